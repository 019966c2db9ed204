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
		private DateTime zk;

		/// <summary>
		/// Начало на ден
		/// </summary>
		public DateTime StartDateTime
		{
			get { return zk; }
			set { zk = value; }
		}
		
		private TaCalendarWorkDayDef zl;

		/// <summary>
		/// Описание на прилагаясия дневен режим
		/// </summary>
		public TaCalendarWorkDayDef WorkDayDef
		{
			get { return zl; }
			set { zl = value; }
		}


		/// <summary>
		/// Errors found while processing the day, kept apart from the entry-exit warnings in the
		/// next list.
		/// </summary>
		private List<TaError> zm;

		/// <summary>
		/// Colection of errors
		/// </summary>
		public List<TaError> ListStandardErrors
		{
			get { return zm; }
			set { zm = value; }
		}

		private List<TaError> zn;

		/// <summary>
		/// Colection of entry-exit warnings
		/// </summary>
		public List<TaError> ListEntryExitWarnings
		{
			get { return zn; }
			set { zn = value; }
		}


		private TaError zo;

		/// <summary>
		/// Delay error
		/// </summary>
		public TaError Delay
		{
			get { return zo; }
			set { zo = value; }
		}

		private TaError zp;

		/// <summary>
		/// Early exit error
		/// </summary>
		public TaError EarlyExit
		{
			get { return zp; }
			set { zp = value; }
		}

		/// <summary>
		/// Registrations that fall outside the schedule or on a day off are held as errors here
		/// rather than in the standard error list.
		/// </summary>
		private List<TaError> zq;

		/// <summary>
		/// Списък с регистрации извън график и предписание за ГО
		/// </summary>
		public List<TaError> RegistrationsOnDayOff
		{
			get { return zq; }
			set { zq = value; }
		}



		private TaSumResultRecord zr;

		/// <summary>
		/// Резултат на сумиране за деня
		/// </summary>
		public TaSumResultRecord DaySums
		{
			get { return zr; }
			set { zr = value; }
		}

		/// <summary>
		/// One record per work-cycle function, alongside the single whole-day total in DaySums.
		/// </summary>
		private List<TaSumResultRecord> zs;

		/// <summary>
		/// Резултат на сумиране по Функции на Работни Цикли за деня
		/// </summary>
		public List<TaSumResultRecord> AttendancesSums
		{
			get { return zs; }
			set { zs = value; }
		}



		private TAAbsence zt;

		/// <summary>
		/// Информация за отсъствие
		/// </summary>
		public TAAbsence Absence
		{
			get { return zt; }
			set { zt = value; }
		}




		private List<TaConstraint> zu;

		/// <summary>
		/// Колекция от наложени минимални ограничения
		/// </summary>
		public List<TaConstraint> ListMinConstraints
		{
			get { return zu; }
			set { zu = value; }
		}

		private List<TaConstraint> zv;

		/// <summary>
		/// Колекция от наложени максимални ограничения
		/// </summary>
		public List<TaConstraint> ListMaxConstraints
		{
			get { return zv; }
			set { zv = value; }
		}

		/// <summary>
		/// Events assigned to some cycle go here and the rest go to EventsNotAssigned, so together
		/// the two lists hold the day's events.
		/// </summary>
		private List<TaEvent> zw;

		/// <summary>
		/// Колекция от събития, обхванати от определени цикли 
		/// </summary>
		public List<TaEvent> EventsAssigned
		{
			get { return zw; }
			set { zw = value; }
		}



		private List<TaEvent> zx;

		/// <summary>
		/// Колекция от събития, които не са обхванати от никакви работни цикли 
		/// </summary>
		public List<TaEvent> EventsNotAssigned
		{
			get { return zx; }
			set { zx = value; }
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
