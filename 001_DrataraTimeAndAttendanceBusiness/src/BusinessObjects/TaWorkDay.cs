using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
	/// <summary>
	/// Ден - основен клас за представяне на работен ден. Съдържа цялата информация за този ден. Всяка колекция, която може да съдържа дял от дневните данни има свой с 
	/// времяна иманачимост изключително за изчислителния процес.
	/// </summary>
	public class TaWorkDay: ICloneable,ITaWorkDay
	{


		/// <summary>
		/// Backing fields have no initializer, so every list property starts as null until a caller
		/// assigns it.
		/// </summary>
		private DateTime _startDateTime;

		/// <summary>
		/// Начало на ден
		/// </summary>
		public DateTime StartDateTime
		{
			get { return _startDateTime; }
			set { _startDateTime = value; }
		}
		
		private TaCalendarWorkDayDef _workDayDef;

		/// <summary>
		/// Описание на прилагаясия дневен режим
		/// </summary>
		public TaCalendarWorkDayDef WorkDayDef
		{
			get { return _workDayDef; }
			set { _workDayDef = value; }
		}


		/// <summary>
		/// Errors found while processing the day, kept apart from the entry-exit warnings in the
		/// next list.
		/// </summary>
		private List<TaError> _listStandardErrors;

		/// <summary>
		/// Colection of errors
		/// </summary>
		public List<TaError> ListStandardErrors
		{
			get { return _listStandardErrors; }
			set { _listStandardErrors = value; }
		}

		private List<TaError> _listEntryExitWarnings;

		/// <summary>
		/// Colection of entry-exit warnings
		/// </summary>
		public List<TaError> ListEntryExitWarnings
		{
			get { return _listEntryExitWarnings; }
			set { _listEntryExitWarnings = value; }
		}


		private TaError _delay;

		/// <summary>
		/// Delay error
		/// </summary>
		public TaError Delay
		{
			get { return _delay; }
			set { _delay = value; }
		}

		private TaError _earlyExit;

		/// <summary>
		/// Early exit error
		/// </summary>
		public TaError EarlyExit
		{
			get { return _earlyExit; }
			set { _earlyExit = value; }
		}

		/// <summary>
		/// Registrations that fall outside the schedule or on a day off are held as errors here
		/// rather than in the standard error list.
		/// </summary>
		private List<TaError> _registrationsOnDayOff;

		/// <summary>
		/// Списък с регистрации извън график и предписание за ГО
		/// </summary>
		public List<TaError> RegistrationsOnDayOff
		{
			get { return _registrationsOnDayOff; }
			set { _registrationsOnDayOff = value; }
		}



		private TaSumResultRecord _daySums;

		/// <summary>
		/// Резултат на сумиране за деня
		/// </summary>
		public TaSumResultRecord DaySums
		{
			get { return _daySums; }
			set { _daySums = value; }
		}

		/// <summary>
		/// One record per work-cycle function, alongside the single whole-day total in DaySums.
		/// </summary>
		private List<TaSumResultRecord> _attendancesSums;

		/// <summary>
		/// Резултат на сумиране по Функции на Работни Цикли за деня
		/// </summary>
		public List<TaSumResultRecord> AttendancesSums
		{
			get { return _attendancesSums; }
			set { _attendancesSums = value; }
		}



		private TAAbsence _absence;

		/// <summary>
		/// Информация за отсъствие
		/// </summary>
		public TAAbsence Absence
		{
			get { return _absence; }
			set { _absence = value; }
		}




		private List<TaConstraint> _listMinConstraints;

		/// <summary>
		/// Колекция от наложени минимални ограничения
		/// </summary>
		public List<TaConstraint> ListMinConstraints
		{
			get { return _listMinConstraints; }
			set { _listMinConstraints = value; }
		}

		private List<TaConstraint> _listMaxConstraints;

		/// <summary>
		/// Колекция от наложени максимални ограничения
		/// </summary>
		public List<TaConstraint> ListMaxConstraints
		{
			get { return _listMaxConstraints; }
			set { _listMaxConstraints = value; }
		}

		/// <summary>
		/// Events assigned to some cycle go here and the rest go to EventsNotAssigned, so together
		/// the two lists hold the day's events.
		/// </summary>
		private List<TaEvent> _eventsAssigned;

		/// <summary>
		/// Колекция от събития, обхванати от определени цикли 
		/// </summary>
		public List<TaEvent> EventsAssigned
		{
			get { return _eventsAssigned; }
			set { _eventsAssigned = value; }
		}



		private List<TaEvent> _eventsNotAssigned;

		/// <summary>
		/// Колекция от събития, които не са обхванати от никакви работни цикли 
		/// </summary>
		public List<TaEvent> EventsNotAssigned
		{
			get { return _eventsNotAssigned; }
			set { _eventsNotAssigned = value; }
		}


		#region ICloneable Members
		/// <summary>
		/// Клонира обекта
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Shallow copy: the clone shares the same lists, errors, sums and absence objects, so
			// changing a list through the clone also changes the original.
			return this.MemberwiseClone();
		}

		#endregion


	}




}
