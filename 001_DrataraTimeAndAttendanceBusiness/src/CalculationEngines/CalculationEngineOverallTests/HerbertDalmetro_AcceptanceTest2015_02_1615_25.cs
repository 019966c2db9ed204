/*
 * Acceptance test that feeds a fixed three-day scenario to the calculation engine and checks the
 * calculated work time. SetupEmployee fills the private fields with an employee whose calendar
 * defines one flexible work day, which carries a six-hour maximum constraint on the PR type. It
 * also builds the attendance type list, four entry and exit events, and empty absence, holiday and
 * pair lists. SetupTest then packs those fields into a TaWorkPeriod widened by one day on each
 * side. Each test runs the two setup methods in that order, calculates, reads the engine's work
 * history and compares a summed duration against six hours.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
	/// <summary>
	/// NUnit by default creates one fixture instance for all its tests, so both tests use the
	/// engine built in the constructor; each test rebuilds every input field before calculating, so
	/// no list filled for one test is reused by the next.
	/// </summary>
	[TestFixture]
	public class HerbertDalmetro_AcceptanceTest2015_02_1615_25
	{
		/// <summary>
		/// Settable from outside, so the engine can be replaced after construction; the tests only
		/// call CalculateWorkResults and then WorkHistory on it.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
		/// <summary>
		/// Rebuilt by SetupTest from the private fields on every run and handed to the engine as
		/// its only input.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }
		
		private Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEmployee _employee;
		/// <summary>
		/// Midnight of the first day of the scenario, set in SetupEmployee; until then it holds
		/// DateTime.MinValue.
		/// </summary>
		private DateTime _fromDateTime;
		/// <summary>
		/// 23:59:59 of the third day, so the range covers three whole days.
		/// </summary>
		private DateTime _toDateTime;

		/// <summary>
		/// All five lists are created anew in SetupEmployee; holidays, absences and attendance type
		/// pairs stay empty, so the engine gets no holidays, absences or pairs in this scenario.
		/// </summary>
		private List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaHoliday> _holidays;
		private List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent> _events;
		private List<TAAbsence> _absences;
		private List<TaAttendancePeriod> _attendancetypes;
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;

		/// <summary>
		/// The concrete engine is fixed here and is not created again between tests.
		/// </summary>
		public HerbertDalmetro_AcceptanceTest2015_02_1615_25()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// Creates a work period to be sent to the calculation engine for analysis
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;
			// The window handed to the engine starts one day before the first day and ends one day
			// after the last. SetupTest reads the fields SetupEmployee fills, so it must run after
			// it; run first, it would call AddDays(-1) on DateTime.MinValue, which throws
			// ArgumentOutOfRangeException.
			WorkPeriod = new TaWorkPeriod
			{
				Employee = _employee,
				FromDateTime = _fromDateTime.AddDays(-1),
				ToDateTime = _toDateTime.AddDays(1),
				Holidays = _holidays,
				EventsList = _events,
				Absences = _absences,
				AttendanceTypes = _attendancetypes,
				AttendanceTypesPairs = _attendanceTypesPairs
			};
		}

		/// <summary>
		/// create all attendance types
		/// </summary>
		private void setupAttendanceTypes()
		{
			// Recreated on each call, so repeated setup never duplicates entries. Period types
			// name the event that starts them through BeginEventId, while Day types hold -1 there
			// and are tied to no event; ToWorkTime marks which types count toward work time.
			_attendancetypes = new List<TaAttendancePeriod>();
			// PR, id 1, is the type the day's maximum constraint refers to and the code the second
			// test sums.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// PP, PO and ZP are the Period types with ToWorkTime false; every other Period type
			// counts toward work time.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			// From here on come the Day types; NN and UB are the only ones among them with
			// ToWorkTime false.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// Ids jump from 24 to 32 here and from 36 to 66 further down, so an id cannot serve as
			// an index into this list.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// The last five types have an empty PredefinedCode, unlike all entries before them.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
		}

		#region test setup

		/// <summary>
		/// Fills every input field the tests need; each call replaces every list, so both tests
		/// start from identical data.
		/// </summary>
		private void SetupEmployee()
		{
			_fromDateTime = new DateTime(2013, 01, 03, 0,0,0);
			_toDateTime = new DateTime(2013, 01, 05, 23, 59, 59);

			// The calendar starts with an empty day list; only the single day added below gives
			// the calendar a definition, so the first and third days of the range have none.
			_employee = new TaEmployee
			{
				EmployeeId = 1,
				EmployeeTaid = "002",
				LastName = "Testowy",
				FirstName = "Jan",
				Calendar = new TaCalendar
				{
					CalendarId = 15,
					CalendarName = "Tygodniowy 7:00 - 15:00",
					CalendarYear = 2013,
					CalendarDays = new List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaCalendarWorkDayDef>()
				},
				Groupid = 1,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue
			};

			// A flexible day with an eight-hour norm and a 5:00 to 17:00 window; StartWork at
			// midnight and EndWork at the next midnight span a full 24 hours. Breaks, overtimes
			// and shifts are empty lists rather than null.
			var day1 = new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaCalendarWorkDayDef
			{
				WorkDayDate = new DateTime(2013, 01, 04, 0,0,0),
				DayDefinitionId = 2,
				Code = "DR7",
				Name = "Dzień roboczy 7-15",
				ColorCode = 143,
				WorkDayType = TaWorkDayType.WorkDay,
				WorkingTimeType = TaWorkingTimeType.Flexible,
				DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0), // only time is relevant
				DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0), // only time is relevant
				StartWork = new DateTime(2001, 1, 1, 0, 0, 0), // only time is relevant
				EndWork = new DateTime(2001, 1, 2, 0, 0, 0), // only time is relevant
				TimeForExit = 90,
				LaterExitTime = DateTime.MinValue,
				EarlierEntryTime = DateTime.MinValue,
				OvertimeCalcType = 0,
				WorkHoursNorm = new TimeSpan(8, 0, 0),
				NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0), // only time is relevant
				NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0), // only time is relevant
				NumberOfShifts = 0,
				BegFirstShiftDate = DateTime.MinValue,
				BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
				// only time is relevant
				BeginWorkPrecisionEnabled = true,
				EndWorkPrecisionEnabled = true,
				BeginWorkPresision = 30,
				EndWorkPrecision = 30,
				BeginWorkMargin = 5,
				EndWorkMargin = 3,
				DelayAfterTime = DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
				SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
				Breaks = new List<TaAttendanceInterval>(),
				Overtimes = new List<TaAttendanceInterval>(),
				Shifts = new List<TaAttendanceInterval>(),
				ListNormativeMinConstraints = new List<TaConstraint>(),
				ListNormativeMaxConstraints = new List<TaConstraint>()
			};
			// Caps PR time on this day at six hours with Trim set. The period here is a separate
			// object carrying the same values as PR in the type list. The day's presence, 6:31:00
			// to 15:51:10, is 9 h 20 min 10 s, well above the cap, so both tests expect exactly
			// six hours.
			day1.ListNormativeMaxConstraints.Add(new TaConstraint
			{
				AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
				TimeValue = new TimeSpan(6, 0, 0),
				ActualValue = null,
				Trim = true
			});
			_employee.Calendar.CalendarDays.Add(day1);

			// create all att types
			setupAttendanceTypes();

			#region events
			// Two entry and exit pairs: entries use event type 1 with code WE at control point 1,
			// exits use type 2 with code WY at control point 2.
			_events = new List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent>();

			// The first pair, 6:59:50 to 15:11:00, falls on the first day of the range, which has
			// no calendar day; since the expected total is six hours, the tests pass only if this
			// pair adds nothing to the summed time.
			_events.Add(new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent { EventID = 99, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013,1,3,6,59,50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
			_events.Add(new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013,1,3,15,11,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });

			// The second pair, 6:31:00 to 15:51:10, falls on the calendar's single work day,
			// inside its 5:00 to 17:00 window.
			_events.Add(new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent { EventID = 101, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 06, 31, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
			_events.Add(new Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEvent { EventID = 102, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 15, 51, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
			#endregion
			// Lists are created empty rather than left null, so the work period always receives
			// list instances.
			_absences = new List<TAAbsence>();

			_holidays = new List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaHoliday>();

			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
		}

		#endregion

		#region calculation results test

		/// <summary>
		/// Checks the total calculated time over the whole work history, which must equal the
		/// six-hour cap.
		/// </summary>
		[Test]
		public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeOK()
		{
			// SetupEmployee must come before SetupTest, because SetupTest copies the fields
			// SetupEmployee fills.
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			// The history is read from the same engine instance, after the calculation has run on
			// this test's work period.
			var workhist = CalculationEngine.WorkHistory();
			var sum = workhist.GetCalcTimePeriod();
			var expected = new TimeSpan(6,0,0);
			Assert.AreEqual(expected, sum);
		}

		/// <summary>
		/// Same scenario as the previous test, but sums only the time recorded under code PR; the
		/// cap applies to PR, so this sum must also be six hours.
		/// </summary>
		[Test]
		public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
		{
			SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workhist = CalculationEngine.WorkHistory();
			// PR matches the Code of attendance type 1 and of the constraint's period.
			var sum = workhist.GetAttendanceSumCalcTimePeriod("PR");
			var expected = new TimeSpan(6,0,0);
			Assert.AreEqual(expected, sum);
		}

		#endregion
	}
}
