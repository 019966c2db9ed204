/*
 * Builds about a month of attendance input for one employee and checks the night time a
 * calculation engine reports for four chosen days. SetupEmployee fills the private fields with a
 * calendar of 13 day definitions (ZI, ZII and TN), 34 attendance types, 26 WE/WY events, two
 * holidays and a date window. SetupTest then copies those fields by reference into a new
 * TaWorkPeriod. Every test runs the same chain: SetupEmployee, SetupTest, CalculateWorkResults on
 * the engine created in the constructor, WorkHistory, then GetNightTimeForDate. Three tests expect
 * 12 hours on ZII days whose events span the 18:00–06:00 night window, and one expects zero on the
 * TN day.
 */
#region // using directives...

using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// 
	/// Used for testing.
	/// Actually suffers from duplicates of properties (such as WorkPeriod
	/// that can be assigned to this calculation object instead of assigning to the
	/// engine. They are useful to show what to assign in initialization)
	/// 
	/// </summary>
	[TestFixture]
	public class TobyMorgan_AcceptanceTest2015_01_2111_42
	{
		/// <summary>
		/// By default NUnit creates one instance of a fixture for all of its tests. So this
		/// constructor runs once, and the four tests share one engine object, while SetupEmployee
		/// and SetupTest rebuild only the input data for each test.
		/// </summary>
		public TobyMorgan_AcceptanceTest2015_01_2111_42()
		{
			// The engine is held through ICalculationEngine, so the tests reach it only through
			// CalculateWorkResults and WorkHistory. Assigning another implementation here runs the
			// same expectations against it.
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		#region Properties
		
		/// <summary>
		/// Settable, so a different engine can be assigned before a test runs. The tests read it
		/// without a null check and rely on the constructor having set it.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }

		/// <summary>
		/// Stays null until SetupTest has run once. After that, each SetupTest call replaces it
		/// with a new object, which the tests pass unchanged to CalculateWorkResults.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }

		/// <summary>
		/// The single employee object. SetupEmployee stores it here and also sets it as AnEmployee
		/// on every event, so the period's Employee and each event's employee are one and the same
		/// instance.
		/// </summary>
		private TaEmployee _employee;
		/// <summary>
		/// Start of the data window, set to midnight. SetupTest moves it one day earlier when it
		/// copies the value into WorkPeriod.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// End of the data window, one second before midnight. SetupTest moves it one day later, so
		/// the period ends one second before midnight of the following day.
		/// </summary>
		private DateTime _toDateTime;
		/// <summary>
		/// Two entries with dates and empty HolidayName. Neither date has an entry in the
		/// employee's CalendarDays.
		/// </summary>
		private List<TaHoliday> _holidays;
		/// <summary>
		/// Entry (WE) and exit (WY) events, added in EventDate order. EventID does not follow that
		/// order: 849 and 850 come between 528 and 529.
		/// </summary>
		private List<TaEvent> _events;
		/// <summary>
		/// Filled with an empty list, so the period carries no absences.
		/// </summary>
		private List<TAAbsence> _absences;
		/// <summary>
		/// Holds the 34 types that setupAttendanceTypes builds. SetupTest copies it into the
		/// WorkPeriod property AttendanceTypes, whose name differs from this field's.
		/// </summary>
		private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Set to an empty list rather than null, so WorkPeriod.AttendanceTypesPairs is an empty
		/// collection, not a missing one.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// Must run after SetupEmployee. Before that, _fromDateTime still holds default(DateTime),
		/// which is DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException;
		/// the list fields would also still be null.
		/// </summary>
		private void SetupTest()
		{
 
			if (WorkPeriod != null)
				WorkPeriod = null;

			// The lists are assigned by reference, so WorkPeriod and the private fields point at
			// the same List objects. The period is widened by one day on each side of the field
			// values, so every calendar day, event and holiday built in SetupEmployee lies inside
			// it with a day to spare at both ends.
			WorkPeriod = new TaWorkPeriod
			             	{
			             		Employee = _employee,
			             		FromDateTime = _fromDateTime.AddDays(-1),
			             		ToDateTime = _toDateTime.AddDays(+1),
			             		Holidays = _holidays,
			             		EventsList = _events,
			             		Absences = _absences,
			             		AttendanceTypes = _attendancetypes,
			             		AttendanceTypesPairs = _attendanceTypesPairs
			             	};
		}

		/// <summary>
		/// Fills _attendancetypes with 34 types: 23 of kind Period, each with its own positive
		/// BeginEventId, and 11 of kind Day (IDs 12 to 22), each with BeginEventId -1. The list is
		/// replaced, not appended to, so calling this twice does not duplicate entries.
		/// </summary>
		private void setupAttendanceTypes()
		{
			// A new list on every call. A second SetupEmployee in the same fixture instance
			// therefore keeps nothing from the first.
			_attendancetypes = new List<TaAttendancePeriod>();
			// For the Period types with IDs 1 to 11, BeginEventId equals AttendanceTypeId. From ID
			// 23 on the two values diverge.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = @"", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = @"WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// ID 2 is one of seven types with ToWorkTime false (IDs 2, 5, 10, 11, 12, 13 and 18);
			// the other 27 are true. Holiday and ToLeaveAllowance are false on all 34.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = @"PP", Name = @"Poza pracą", ShortName = @"", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = @"OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = @"WS", Name = @"Wyjście służbowe", ShortName = @"", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = @"WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = @"SN", Name = @"Śniadanie", ShortName = @"", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = @"SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// Second Period type with ToWorkTime false. Like ID 2, it is not counted as work time,
			// unlike IDs 3 and 4 around it.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = @"PO", Name = @"Przerwa obiadowa", ShortName = @"", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = @"LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = @"N1", Name = @"Nadgodziny 1", ShortName = @"", Color = 145, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = @"OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = @"N2", Name = @"Nadgodziny 2", ShortName = @"", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = @"OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = @"N3", Name = @"Nadgodziny 3", ShortName = @"", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = @"OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = @"N4", Name = @"Nadgodziny 4", ShortName = @"", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = @"OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// ID 10 is a Period type with ToWorkTime false, while IDs 6 to 9 just above it are
			// true.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = @"N5", Name = @"Czas na wyjście", ShortName = @"", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = @"OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = @"ZP", Name = @"Zwolnienie się pracownika", ShortName = @"", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = @"ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			// First of the 11 Day types. None of them has a begin event, which is why BeginEventId
			// is -1. NN, NU and UB are the only Day types with ToWorkTime false.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = @"NN", Name = @"Nieobecność nieusprawiedliwiona", ShortName = @"", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = @"NU", Name = @"Nieobecność usprawiedliwiona", ShortName = @"", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = @"DE", Name = @"Delegacja", ShortName = @"", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// A Day type with ToWorkTime true, like IDs 14, 16, 17 and 19 to 22.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = @"UW", Name = @"Urlop wypoczynkowy", ShortName = @"", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = @"UM", Name = @"Urlop macierzyński", ShortName = @"", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = @"UWY", Name = @"Urlop wychowawczy", ShortName = @"", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = @"UB", Name = @"Urlop bezpłatny", ShortName = @"", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = @"UO", Name = @"Urlop okolicznościowy", ShortName = @"", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = @"CH", Name = @"Zwolnienie chorobowe", ShortName = @"", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = @"ONC", Name = @"Opieka nad członkiem rodziny", ShortName = @"", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = @"UWZ", Name = @"Urlop na żądanie", ShortName = @"", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = @"UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// ID 23 returns to kind Period, with BeginEventId 12. The remaining Period types use
			// 13 to 18 and 39 to 43, so no two types in the list share a begin event.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = @"DYZ", Name = @"Dyżur", ShortName = @"", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = @"DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// BeginEventId 18 here is higher than the 13 to 17 used by IDs 32 to 36 below, so
			// begin events do not rise with AttendanceTypeId.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = @"WSZ", Name = @"Wyjście służbowe z automatycznym zamknięciem", ShortName = @"", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = @"WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// IDs jump from 24 to 32. A lookup in this list by AttendanceTypeId 25 to 31 finds
			// nothing.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = @"US1", Name = @"Użytkownika1", ShortName = @"", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = @"US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = @"US2", Name = @"Przerwa na karmienie", ShortName = @"", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = @"US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = @"US3", Name = @"Użytkownika3", ShortName = @"", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = @"US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = @"US4", Name = @"Użytkownika4", ShortName = @"", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = @"US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = @"US5", Name = @"Przerwa ", ShortName = @"", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = @"US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// IDs 66 to 70 are the only entries with an empty PredefinedCode. Code, Name and
			// BeginEventId (39 to 43) are what set them apart.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = @"S1", Name = @"Praca na Stanowisku 1", ShortName = @"", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = @"S2", Name = @"Praca na Stanowisku 2", ShortName = @"", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = @"S3", Name = @"Praca na Stanowisku 3", ShortName = @"", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// ID 69 (Code PNP) is the type named by the max constraint on every ZI calendar day.
			// That constraint uses a separate object with the same field values.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// Last entry. All five IDs from 66 to 70 are Period types with ToWorkTime true.
			_attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = @"P15", Name = @"Przerwa do 15 min", ShortName = @"", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
		}
		#endregion

		/// <summary>
		/// Builds all test input: the employee with 13 calendar days, then the attendance types, 26
		/// events, holidays, an empty pairs list and the date window. Each field gets a new object,
		/// so calling it again replaces earlier data instead of extending it. SetupTest reads every
		/// field set here.
		/// </summary>
		private void SetupEmployee()
		{
			// Local handle used while filling the employee. The same object is later stored in
			// _employee and set on each event.
			TaEmployee _e = new TaEmployee();
			_e.EmployeeId = 9;
			_e.FirstName = @"Toby";
			_e.LastName = @"Morgan";
			// EmployeeTaid is a string and is kept separate from the integer EmployeeId 9.
			_e.EmployeeTaid = @"754";
			// The calendar starts with an empty CalendarDays list, and 13 day definitions are
			// appended below. Dates with no entry, including both holiday dates, get no day
			// definition at all.
			_e.Calendar = new TaCalendar();
			_e.Calendar.CalendarId = 18;
			_e.Calendar.CalendarName = @"Produkcja IV";
			_e.Calendar.CalendarYear = 2013;
			_e.Calendar.CalendarDays = new List<TaCalendarWorkDayDef>();
			_e.Groupid = 5;
			// EmploymentDate and DismissDate both hold DateTime.MinValue. This setup uses that
			// same value for every date field that is not given a real time.
			_e.EmploymentDate = DateTime.MinValue;
			_e.DismissDate = DateTime.MinValue;
			// Assigned before CalendarDays is filled. Because _employee and _e are the same
			// object, the days added below are also visible through _employee.
			_employee = _e;
			// Reused for every day. Each block assigns a new TaCalendarWorkDayDef, fills it and
			// adds it, so the list ends up with 13 distinct objects.
			TaCalendarWorkDayDef _cd;


			// First ZI definition (DayDefinitionId 14). Its times sit on a fixed template date
			// unrelated to WorkDayDate. StartWork 06:00 to EndWork 18:00 is 12 hours, equal to
			// WorkHoursNorm, inside a DayDefBegin–DayDefEnd window of 03:00 to 21:00.
			// NightTimeBegin 22:00 and NightTimeEnd 06:00 span 8 hours when read across midnight.
			// The precision values 30 and 15 and the margins 5 and 3 are set even though both
			// precision flags are false.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				// Adds a 15-minute max constraint for type 69 (PNP), with Trim true and
				// ActualValue null. The AttendancePeriod is a new object with the field values of
				// the ID 69 list entry, not that entry itself; setupAttendanceTypes has not run
				// yet at this point. Every ZI day gets an identical constraint, and the ZII and TN
				// days get none.
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			// Days are appended in WorkDayDate order, so the list stays sorted by date.
			_e.Calendar.CalendarDays.Add(_cd);


			// Same ZI definition as the day before; only WorkDayDate differs. On this day the
			// employee enters at exactly 06:00:00, equal to StartWork, and leaves at 18:59:10,
			// which is 59 minutes 10 seconds after EndWork.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				// Identical PNP constraint, again held in its own objects.
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			// The next two dates have no definition; one of them is a holiday.
			_e.Calendar.CalendarDays.Add(_cd);


			// First ZII definition (DayDefinitionId 15). StartWork 18:00 to EndWork 06:01 one
			// template day later gives 12 hours 1 minute, matching WorkHoursNorm 12:01.
			// DayDefBegin 15:00 to DayDefEnd 10:00 the next template day spans 19 hours.
			// NightTimeBegin 18:00 to NightTimeEnd 06:00, read across midnight, is 12 hours.
			// LaterExitTime is 10:00, whereas the ZI days leave it at DateTime.MinValue.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 7, 0, 0, 0),
			      		DayDefinitionId = 15,
			      		Code = @"ZII",
			      		Name = @"Zmiana 18:00 - 06:00",
			      		ColorCode = 38,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 2, 10, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		EndWork = new DateTime(2001, 1, 2, 6, 1, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = new DateTime(2001, 1, 1, 10, 0, 0),
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 1, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
			// This day's events are an entry at 17:50:50, 9 minutes 10 seconds before StartWork,
			// and an exit at 06:18:00 on the following date. Presence therefore covers the whole
			// 12-hour night window, and the first test expects 12 hours here.
			_e.Calendar.CalendarDays.Add(_cd);


			// TN definition (DayDefinitionId 28), the only day with entries in Shifts. StartWork
			// 09:00 to EndWork 17:00 is 8 hours, matching WorkHoursNorm 8:00. Its night window,
			// 18:00 to 06:00, is the same as on ZII days. SunAndHolidayCountBegin is
			// DateTime.MinValue here, while the other 12 days share one fixed value.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
			      		DayDefinitionId = 28,
			      		Code = @"TN",
			      		Name = @"Noce - Test",
			      		ColorCode = 146,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(1899, 12, 30, 0, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 9, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 17, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(8, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = DateTime.MinValue,
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				// Three TaShift intervals follow: 05:00–13:00, 13:00–21:00 and 21:00–05:00 on the
				// next template day. Each lasts 8 hours, and together they cover 24 hours with no
				// gap or overlap. They use a different template date from the day's other times,
				// and each interval gets its own PR (ID 1) TaAttendancePeriod object.
				_cd.Shifts.Add(new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2000, 1, 1, 5, 0, 0),
					EndInterval = new DateTime(2000, 1, 1, 13, 0, 0),
					AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = @"", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = @"WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					Trim = false
				});
			
			
				// The second shift starts exactly where the first ends, at 13:00. Trim is false on
				// all three shifts.
				_cd.Shifts.Add(new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2000, 1, 1, 13, 0, 0),
					EndInterval = new DateTime(2000, 1, 1, 21, 0, 0),
					AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = @"", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = @"WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					Trim = false
				});
			
			
				// The third shift ends at 05:00 on the next template day, the start time of the
				// first shift, which closes the 24-hour cycle.
				_cd.Shifts.Add(new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2000, 1, 1, 21, 0, 0),
					EndInterval = new DateTime(2000, 1, 2, 5, 0, 0),
					AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = @"PR", Name = @"Praca", ShortName = @"", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = @"WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					Trim = false
				});
			
			
			// Three events fall on this date: the 06:18:00 exit that closes the previous ZII
			// night, then an entry at 15:00 and an exit at 18:30 through control point 4. The last
			// test expects zero night time for this date.
			_e.Calendar.CalendarDays.Add(_cd);


			// Second ZII day, identical field for field to the first except for WorkDayDate. Entry
			// at 17:40:10 and exit at 06:17:10 on the following date again cover 18:00 to 06:00,
			// and the second test expects 12 hours here.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 10, 0, 0, 0),
			      		DayDefinitionId = 15,
			      		Code = @"ZII",
			      		Name = @"Zmiana 18:00 - 06:00",
			      		ColorCode = 38,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 2, 10, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		EndWork = new DateTime(2001, 1, 2, 6, 1, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = new DateTime(2001, 1, 1, 10, 0, 0),
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 1, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
			// The next date has no definition, so the event after the 06:17:10 exit belongs to the
			// following ZII day.
			_e.Calendar.CalendarDays.Add(_cd);


			// Third ZII day. Entry is at 17:58:20, and the exit comes at 06:51:20 on the following
			// date, 51 minutes past NightTimeEnd. The third test still expects 12 hours, which is
			// the length of the night window rather than the full time present.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 13, 0, 0, 0),
			      		DayDefinitionId = 15,
			      		Code = @"ZII",
			      		Name = @"Zmiana 18:00 - 06:00",
			      		ColorCode = 38,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 2, 10, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		EndWork = new DateTime(2001, 1, 2, 6, 1, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = new DateTime(2001, 1, 1, 10, 0, 0),
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 1, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
			// The two dates after this one have no definitions, so the next event pair after the
			// 06:51:20 exit belongs to the following ZI day.
			_e.Calendar.CalendarDays.Add(_cd);


			// ZI day with the earliest ZI entry, 05:10:50, which is 49 minutes 10 seconds before
			// StartWork and after DayDefBegin 03:00. The exit is at 18:29:00.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 16, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				// Same 15-minute PNP max constraint as on the other ZI days.
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			_e.Calendar.CalendarDays.Add(_cd);


			// ZI day: entry at 05:35:10 and exit at 18:12:40, which is 24 minutes 50 seconds early
			// and 12 minutes 40 seconds late against 06:00–18:00.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 18, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			_e.Calendar.CalendarDays.Add(_cd);


			// ZI day: entry at 05:51:10 and exit at 18:22:40.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 20, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			_e.Calendar.CalendarDays.Add(_cd);


			// ZII day: entry at 17:51:10 and exit at 06:00:10 on the following date. The exit is
			// ten seconds after NightTimeEnd and 50 seconds before EndWork 06:01.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 22, 0, 0, 0),
			      		DayDefinitionId = 15,
			      		Code = @"ZII",
			      		Name = @"Zmiana 18:00 - 06:00",
			      		ColorCode = 38,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 2, 10, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		EndWork = new DateTime(2001, 1, 2, 6, 1, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = new DateTime(2001, 1, 1, 10, 0, 0),
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 1, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
			_e.Calendar.CalendarDays.Add(_cd);


			// ZII day with the earliest ZII entry, 17:21:20, and an exit at 06:11:20 on the
			// following date. No test checks this day or the previous ZII day.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 25, 0, 0, 0),
			      		DayDefinitionId = 15,
			      		Code = @"ZII",
			      		Name = @"Zmiana 18:00 - 06:00",
			      		ColorCode = 38,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 15, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 2, 10, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		EndWork = new DateTime(2001, 1, 2, 6, 1, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = new DateTime(2001, 1, 1, 10, 0, 0),
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 1, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 18, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
			_e.Calendar.CalendarDays.Add(_cd);


			// ZI day: entry at 05:48:50 and exit at 18:08:00. The last ZI day repeats exactly
			// these clock times.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 28, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			_e.Calendar.CalendarDays.Add(_cd);


			// Last calendar day. The window set in _toDateTime continues past it with no further
			// definitions or events.
			_cd = new TaCalendarWorkDayDef
			      	{
			      		WorkDayDate = new DateTime(2013, 1, 30, 0, 0, 0),
			      		DayDefinitionId = 14,
			      		Code = @"ZI",
			      		Name = @"Zmiana 06:00 - 18:00",
			      		ColorCode = 80,
			      		WorkDayType = TaWorkDayType.WorkDay,
			      		WorkingTimeType = TaWorkingTimeType.Fixed,
			      		DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
			      		DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
			      		StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
			      		EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
			      		TimeForExit = 90,
			      		LaterExitTime = DateTime.MinValue,
			      		EarlierEntryTime = DateTime.MinValue,
			      		OvertimeCalcType = 0,
			      		WorkHoursNorm =new TimeSpan(12, 0, 0),
			      		NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
			      		NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
			      		NumberOfShifts = 0,
			      		BegFirstShiftDate = DateTime.MinValue,
			      		BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
			      		BeginWorkPrecisionEnabled = false,
			      		EndWorkPrecisionEnabled = false,
			      		BeginWorkPresision = 30,
			      		EndWorkPrecision = 15,
			      		BeginWorkMargin = 5,
			      		EndWorkMargin = 3,
			      		DelayAfterTime = DateTime.MinValue,
			      		EarlierExitBeforeTime = DateTime.MinValue,
			      		SunAndHolidayCountBegin = new DateTime(+2006,11,20, 5,0,0),
			      		Breaks = new List<TaAttendanceInterval>(),
			      		Overtimes = new List<TaAttendanceInterval>(),
			      		Shifts = new List<TaAttendanceInterval>(),
			      		ListNormativeMinConstraints = new List<TaConstraint>(),
			      		ListNormativeMaxConstraints = new List<TaConstraint>()
			      	};
				// The last of seven identical PNP constraints, one per ZI day.
				_cd.ListNormativeMaxConstraints.Add(new TaConstraint()
				{
					AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 69, Code = @"PNP", Name = @"Przerwa na papierosa", ShortName = @"", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = @"", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
					TimeValue = new TimeSpan(0,15,0),
					ActualValue = null,
					Trim = true
				});
			
			
			// After this, CalendarDays holds 13 entries: 7 ZI, 5 ZII and 1 TN.
			_e.Calendar.CalendarDays.Add(_cd);
			
			// Attendance types are built only after the calendar. The constraint and shift periods
			// above are therefore independent objects and not entries of this list.
			setupAttendanceTypes();

			// The 26 events that follow each get new TaControlPoint and TaEventType objects.
			// Entries use EventTypeId 1 (EventCode 0, WE) and exits use EventTypeId 2 (EventCode
			// 16, WY). Every control point has ControlPointId 0, IsActive false, an empty
			// IpAddress and port 0; only ControlPointTaid and Name vary.
			_events = new List<TaEvent>();
			// Entry on the first ZI day at 05:57:30, two and a half minutes before StartWork 06:00
			// and after DayDefBegin 03:00.
			_events.Add(new TaEvent
			{
				EventID = 523,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 2, 5, 57, 30),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:24:40 on the same date, 24 minutes 40 seconds after EndWork 18:00 and
			// before DayDefEnd 21:00.
			_events.Add(new TaEvent
			{
				EventID = 524,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 2, 18, 24, 40),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at exactly 06:00:00, the StartWork of the ZI day.
			_events.Add(new TaEvent
			{
				EventID = 525,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 4, 6, 0, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:59:10, the latest ZI exit in this data and still before DayDefEnd 21:00.
			_events.Add(new TaEvent
			{
				EventID = 526,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 4, 18, 59, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry on the first ZII day at 17:50:50. It falls after DayDefBegin 15:00 and before
			// StartWork 18:00, so the employee is already in when the night window opens.
			_events.Add(new TaEvent
			{
				EventID = 527,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 7, 17, 50, 50),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 06:18:00 on the next date, 18 minutes after NightTimeEnd 06:00 and before
			// the ZII DayDefEnd of 10:00. The 18:00–06:00 stretch between this pair is 12 hours,
			// the value the first test expects.
			_events.Add(new TaEvent
			{
				EventID = 528,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 8, 6, 18, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 15:00 on the TN date. IDs 849 and 850 break the otherwise consecutive
			// 523–546 run, but the list stays in time order.
			_events.Add(new TaEvent
			{
				EventID = 849,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 8, 15, 0, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:30 through control point 4, the only event on neither control point 1 nor
			// 2. It lies 30 minutes after the TN NightTimeBegin of 18:00, yet the last test
			// expects zero night time for this date.
			_events.Add(new TaEvent
			{
				EventID = 850,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "4",
					Address = 0,
					Name = "Wyjście Produkcja",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 8, 18, 30, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 17:40:10 on the second ZII day, 19 minutes 50 seconds before StartWork.
			_events.Add(new TaEvent
			{
				EventID = 529,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 10, 17, 40, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 06:17:10 on the next date. The pair spans the full 18:00–06:00 window that
			// the second test relies on.
			_events.Add(new TaEvent
			{
				EventID = 530,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 11, 6, 17, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 17:58:20 on the third ZII day, 1 minute 40 seconds before StartWork.
			_events.Add(new TaEvent
			{
				EventID = 531,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 13, 17, 58, 20),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 06:51:20 on the next date. The event type is WY (EventTypeId 2), while the
			// control point fields repeat those of the entry point with ControlPointTaid 1.
			_events.Add(new TaEvent
			{
				EventID = 532,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 14, 6, 51, 20),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 05:10:50, the earliest entry on any ZI day.
			_events.Add(new TaEvent
			{
				EventID = 533,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 16, 5, 10, 50),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:29:00 on the same date.
			_events.Add(new TaEvent
			{
				EventID = 534,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 16, 18, 29, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 05:35:10.
			_events.Add(new TaEvent
			{
				EventID = 535,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 18, 5, 35, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:12:40.
			_events.Add(new TaEvent
			{
				EventID = 536,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 18, 18, 12, 40),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 05:51:10.
			_events.Add(new TaEvent
			{
				EventID = 537,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 20, 5, 51, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:22:40.
			_events.Add(new TaEvent
			{
				EventID = 538,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 20, 18, 22, 40),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 17:51:10 on the fourth ZII day.
			_events.Add(new TaEvent
			{
				EventID = 539,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 22, 17, 51, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 06:00:10 on the next date: 10 seconds past NightTimeEnd but 50 seconds
			// before EndWork 06:01.
			_events.Add(new TaEvent
			{
				EventID = 540,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 23, 6, 0, 10),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 17:21:20 on the last ZII day, 38 minutes 40 seconds before StartWork.
			_events.Add(new TaEvent
			{
				EventID = 541,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 25, 17, 21, 20),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 06:11:20 on the next date.
			_events.Add(new TaEvent
			{
				EventID = 542,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 26, 6, 11, 20),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 05:48:50.
			_events.Add(new TaEvent
			{
				EventID = 543,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 28, 5, 48, 50),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:08:00.
			_events.Add(new TaEvent
			{
				EventID = 544,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 28, 18, 8, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
		
		
			// Entry at 05:48:50, the same clock time as the previous ZI entry.
			_events.Add(new TaEvent
			{
				EventID = 545,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "1",
					Address = 0,
					Name = "Wejście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 30, 5, 48, 50),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 1,
					EventCode = 0,
					EventName = "Wejście",
					Predefined = true,
					PredefinedCode = "WE"
				}
			});
		
		
			// Exit at 18:08:00, the last event. Nothing later falls inside the window.
			_events.Add(new TaEvent
			{
				EventID = 546,
				AnEmployee = _e,
				EventController = new TaControlPoint
				{
					ControlPointId = 0,
					ControlPointTaid = "2",
					Address = 0,
					Name = "Wyjście Biuro",
					IsActive = false,
					AttypeId = 0,
					IpAddress = "",
					IpPort = 0
				},
				EventDate = new DateTime(2013, 1, 30, 18, 8, 0),
				IsDeleted = false,
				TaType = new TaEventType
				{
					EventTypeId = 2,
					EventCode = 16,
					EventName = "Wyjście",
					Predefined = true,
					PredefinedCode = "WY"
				}
			});
			
			// An empty list rather than null, so WorkPeriod.Absences is a usable collection that
			// holds no absences.
			_absences = new List<TAAbsence>();
			// Holidays get a new list on each call, like every other collection built here.
			_holidays = new List<TaHoliday>();
			// First holiday: one day after _fromDateTime and before the first calendar day.
			// HolidayName is empty.
			_holidays.Add(new TaHoliday()
			{
				HolidayName = "",
				HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0)
			});
			// Second holiday. It falls on a date with no calendar definition, between the second
			// ZI day and the first ZII day.
			_holidays.Add(new TaHoliday()
			{
				HolidayName = "",
				HolidayDate = new DateTime(2013, 1, 6, 0, 0, 0)
			});
			

			

			// No attendance-type pairs are defined for this data.
			_attendanceTypesPairs  = new  List<TaAttendanceTypesPair>();

			// Midnight at the start of the window. SetupTest subtracts one more day.
			_fromDateTime = new DateTime(2012, 12, 31, 0, 0, 0);
			// One second short of the next midnight. With SetupTest's extra day, the period ends
			// at 23:59:59 a day later.
			_toDateTime = new DateTime(2013, 2, 1, 23, 59, 59);

		}


		/// <summary>
		/// there should not be empty dependency between YesterdayNightTime and overtime 
		/// -- tak to jest przypadek tzw nocek dwudniowych
		/// </summary>
		[Test]
		public void TobyMorgan2012_12_31_2013_02_01IsNightTimeOn07_01OK()
		{
			// SetupEmployee must come first because SetupTest reads every field it fills. In the
			// reverse order, AddDays(-1) on the default _fromDateTime throws before the engine is
			// reached.
			SetupEmployee();
			SetupTest();
			// Any return value is ignored. The test reads the result afterwards through
			// WorkHistory on the same engine.
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			// The date is passed at midnight, matching the midnight WorkDayDate of the first ZII
			// definition.
			var ret = wh.GetNightTimeForDate(new DateTime( 2013, 1, 7));
			// 12 hours equals the ZII night span from 18:00 to 06:00. The entry at 17:50:50 and
			// exit at 06:18:00 cover that span fully.
			Assert.AreEqual(new TimeSpan(12, 0, 0), ret);
		}
		
		/// <summary>
		/// Same chain as the test above, applied to the second ZII day.
		/// </summary>
		[Test]
		public void TobyMorgan2012_12_31_2013_02_01IsNightTimeOn10_01OK()
		{
			SetupEmployee();
			SetupTest();
			// The input was rebuilt just above, but the engine object is the one shared by every
			// test in this fixture.
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			// The date is given at midnight, matching that day's WorkDayDate.
			var ret = wh.GetNightTimeForDate(new DateTime( 2013, 1, 10));
			// Expects 12:00 because presence from 17:40:10 to 06:17:10 covers the whole
			// 18:00–06:00 window.
			Assert.AreEqual(new TimeSpan(12, 0, 0), ret);
		}

		/// <summary>
		/// Third ZII day. Presence runs well past the window's end, at 06:51:20.
		/// </summary>
		[Test]
		public void TobyMorgan2012_12_31_2013_02_01IsNightTimeOn13_01OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			// Reads the history for the third ZII day's midnight WorkDayDate.
			var ret = wh.GetNightTimeForDate(new DateTime( 2013, 1, 13));
			// Still 12 hours, the length of the night window, not the nearly 12 hours 53 minutes
			// between entry and exit.
			Assert.AreEqual(new TimeSpan(12, 0, 0), ret);
		}

		/// <summary>
		/// TN day, the only day with Shifts and a 09:00–17:00 work time. Its events are the 06:18
		/// exit from the previous night and a 15:00–18:30 visit.
		/// </summary>
		[Test]
		public void TobyMorgan2012_12_31_2013_02_01IsNightTimeOn08_01OK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var wh = CalculationEngine.WorkHistory();
			// Reads the history for the TN definition's midnight WorkDayDate.
			var ret = wh.GetNightTimeForDate(new DateTime( 2013, 1, 8));
			// new TimeSpan(0) is zero ticks, the same as TimeSpan.Zero. Zero is expected even
			// though the 18:30 exit is 30 minutes past this day's NightTimeBegin of 18:00.
			Assert.AreEqual(new TimeSpan(0), ret);
		}
		
	}
}
