/*
 * Runs NUnit acceptance checks of RmDrataraTaCalculationEngine on a four-day window of night-shift
 * clock events for one employee. SetupEmployee fills the fixture's fields: the window, a calendar
 * with two three-shift work days, the attendance-type catalog, the event list and empty absence,
 * holiday and pair lists. SetupTest then packs those fields into a TaWorkPeriod, so it must run
 * second. Each test builds that input from scratch, calls CalculateWorkResults, reads one total
 * from WorkHistory() and compares it with a fixed TimeSpan. The totals checked are work time,
 * total time, night time, overtime and the sums for the PR and PPP codes.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default makes one instance of the fixture for all its tests, so the engine made in
    /// the constructor is shared by every test. Only the input fields are rebuilt per test.
    /// </summary>
    [TestFixture]
    public class TeresaChryczyk_AcceptanceTest2014_08_0608_09
    {
        /// <summary>
        /// Holds the calendar as well as identity, and every event in _events points back to this
        /// same object through AnEmployee.
        /// </summary>
        TaEmployee _employee;
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// These three lists stay empty in this scenario, so the results depend only on the
        /// calendar, the events and the attendance-type catalog.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Clock readings in time order; each event's TaType.EventTypeId is matched against
        /// BeginEventId in _attendancetypes.
        /// </summary>
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Catalog of attendance types, filled by setupAttendanceTypes and passed to the engine as
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in SetupEmployee, so no attendance-type pairs are in the input.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

		/// <summary>
		/// Picks the concrete engine once; the tests reach it only through the ICalculationEngine
		/// property, so swapping this line runs the same scenario against another engine.
		/// </summary>
		public TeresaChryczyk_AcceptanceTest2014_08_0608_09()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}
		/// <summary>
		/// Backing field for CalculationEngine; set only by the constructor here.
		/// </summary>
		private ICalculationEngine _calculationEngine;
		/// <summary>
		/// Settable so another ICalculationEngine can be put in before a test runs; the tests call
		/// CalculateWorkResults and then WorkHistory on it in that order.
		/// </summary>
		public ICalculationEngine CalculationEngine
		{
			get
			{
				return _calculationEngine;
			}
			set
			{
				_calculationEngine = value;
			}
		}
		/// <summary>
		/// Backing field for WorkPeriod, replaced on every SetupTest call.
		/// </summary>
		private TaWorkPeriod _workPeriod;
		/// <summary>
		/// The input handed to CalculateWorkResults; it holds references to the fixture's lists,
		/// not copies made here.
		/// </summary>
		public TaWorkPeriod WorkPeriod
		{
			get
			{
				return _workPeriod;
			}
			set
			{
				_workPeriod = value;
			}
		}
        /// <summary>
        /// Must run after SetupEmployee, because it reads _employee, the window and the lists that
        /// method fills; run first, it would build a period with null lists and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period passed on is one day wider on each side than the fields: a window from
            // 00:00:00 of its first day to 23:59:59 of its fourth day becomes 00:00:00 of the day
            // before to 23:59:59 of the day after.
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
        /// Builds a new catalog list on each call, so running SetupEmployee again never adds
        /// duplicate types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // AttendanceTypeId values run 1 to 24 and then 32 to 37, so a type cannot be found by
            // its position in the list; look it up by id, Code or BeginEventId.
            _attendancetypes = new List<TaAttendancePeriod>();
// Type 1 (Code PR) has BeginEventId 25, the EventTypeId of the work-start events in _events, and
// type 2 (Code PP) has 26, the EventTypeId of the work-end events.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1,  Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2,  Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 26, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3,  Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
// Type 4 (Code SN) has BeginEventId 28, the EventTypeId of the break-start events, and it is the
// type limited to 17 minutes by each calendar day's max constraint.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4,  Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 28, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5,  Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6,  Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7,  Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8,  Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9,  Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10,  Code = "N5", Name = "Czas na wyjście", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11,  Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
// From here to type 22, every entry is PeriodType.Day with BeginEventId -1, so no event in _events
// links to these whole-day types.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12,  Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13,  Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14,  Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15,  Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16,  Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17,  Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18,  Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19,  Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20,  Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21,  Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22,  Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day,  BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23,  Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24,  Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32,  Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33,  Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34,  Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35,  Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36,  Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
// Type 37 (Code PPP) has BeginEventId 29, the EventTypeId of the break-end events; its
// PredefinedCode is empty, so only its Code "PPP" names it, and that is the string the PPP test
// passes to GetAttendanceSumCalcTimePeriod.
_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 37,  Code = "PPP", Name = "praca po przerwie", ShortName = "", Color = 15, PeriodType = TaAttendancePeriodType.Period,  BeginEventId = 29, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }
        /// <summary>
        /// Fills every input field for the scenario and must be called before SetupTest. The
        /// calendar covers only the second and third days of the window, while events run across
        /// all four days.
        /// </summary>
        private void SetupEmployee()
        {
            // The window ends one second before midnight of its fourth day, so it takes in the
            // whole last day.
            _fromDateTime = new DateTime(2014, 7, 2, 0, 0, 0);
            _toDateTime = new DateTime(2014, 7, 5, 23, 59, 59);
            // EmploymentDate and DismissDate are DateTime.MinValue. CalendarDays starts empty and
            // gets the two work days added further down.
            _employee = new TaEmployee { EmployeeId = 293, EmployeeTaid = "2044", LastName = "Kowalska", FirstName = "Ewa", Calendar = new TaCalendar { CalendarId = 4, CalendarName = "Produkcja", CalendarYear = 2014, CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 24, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue };
            // One variable is reused for both day definitions; each is added to CalendarDays
            // before the next object is assigned, so the two entries are separate objects.
            TaCalendarWorkDayDef workDay;
// Three-shift work day with an 8-hour WorkHoursNorm. NightTimeBegin is 23:00 and NightTimeEnd is
// 07:00 on the same day, so as a time-of-day range it wraps midnight and is 8 hours long. Begin
// and end precision are 15 with a margin of 1. EndWork is one day past DateTime.MinValue.
workDay = new TaCalendarWorkDayDef
{
	WorkDayDate = new DateTime(2014, 7, 3, 0, 0, 0), DayDefinitionId = 6, Code = "3Z", Name = "3-zmianowy roboczy", ColorCode = 39,
	WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = DateTime.MinValue,
	DayDefEnd = DateTime.MinValue, StartWork = DateTime.MinValue, EndWork = new DateTime(1, 1, 2, 0, 0, 0),
	TimeForExit = 10, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue,
	OvertimeCalcType = 1, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
	NightTimeEnd = new DateTime(2006, 11, 20, 7, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue,
	BegEndWorkHour = new DateTime(2001, 1, 1, 7, 0, 0), BeginWorkPrecisionEnabled = true,
	EndWorkPrecisionEnabled = true, BeginWorkPresision = 15, EndWorkPrecision = 15, BeginWorkMargin = 1,
	EndWorkMargin = 1, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue,
	Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(),
	Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(),
	ListNormativeMaxConstraints = new List<TaConstraint>()
};
// A single overtime interval of 30 minutes (08:00 to 08:30) with type N1. The expected overtime
// sum in IsOvertimeOK is zero.
workDay.Overtimes.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2014, 8, 5, 8, 0, 0),
	EndInterval = new DateTime(2014, 8, 5, 8, 30, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
// Shift times sit on a fixed reference day with their time of day set. The three shifts,
// 07:00–15:00, 15:00–23:00 and 23:00–07:00, are each 8 hours and together cover 24 hours.
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 7, 0, 0),
	EndInterval = new DateTime(2001, 1, 1, 15, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 15, 0, 0),
	EndInterval = new DateTime(2001, 1, 1, 23, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
// The night shift ends on the day after the reference day, so its end stays later than its begin
// across midnight. The clock events (entry near 22:51, exit near 07:01) fall around this shift.
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 23, 0, 0),
	EndInterval = new DateTime(2001, 1, 2, 7, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
// Caps the SN type at 17 minutes per day. The breaks on the third and fourth days last 15 min 30 s
// (02:59:40–03:15:10) and 15 min 40 s (02:57:30–03:13:10), both below it.
workDay.ListNormativeMaxConstraints.Add(new TaConstraint {
	AttendancePeriod = new TaAttendancePeriod {
		AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 28, PredefinedCode = "SN", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	TimeValue = new TimeSpan(0, 17, 0)
});
// First work day stored; the block below builds an identical definition for the next calendar day.
_employee.Calendar.CalendarDays.Add(workDay);
// Same settings as the previous day definition; only WorkDayDate moves forward by one day.
workDay = new TaCalendarWorkDayDef
{
	WorkDayDate = new DateTime(2014, 7, 4, 0, 0, 0), DayDefinitionId = 6, Code = "3Z", Name = "3-zmianowy roboczy", ColorCode = 39,
	WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = DateTime.MinValue,
	DayDefEnd = DateTime.MinValue, StartWork = DateTime.MinValue, EndWork = new DateTime(1, 1, 2, 0, 0, 0),
	TimeForExit = 10, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue,
	OvertimeCalcType = 1, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
	NightTimeEnd = new DateTime(2006, 11, 20, 7, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue,
	BegEndWorkHour = new DateTime(2001, 1, 1, 7, 0, 0), BeginWorkPrecisionEnabled = true,
	EndWorkPrecisionEnabled = true, BeginWorkPresision = 15, EndWorkPrecision = 15, BeginWorkMargin = 1,
	EndWorkMargin = 1, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue,
	Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(),
	Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(),
	ListNormativeMaxConstraints = new List<TaConstraint>()
};
workDay.Overtimes.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2014, 8, 5, 8, 0, 0),
	EndInterval = new DateTime(2014, 8, 5, 8, 30, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 7, 0, 0),
	EndInterval = new DateTime(2001, 1, 1, 15, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 15, 0, 0),
	EndInterval = new DateTime(2001, 1, 1, 23, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
workDay.Shifts.Add(new TaAttendanceInterval {
	AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2001, 1, 1, 23, 0, 0),
	EndInterval = new DateTime(2001, 1, 2, 7, 0, 0),
	AttendanceType = new TaAttendancePeriod {
		AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WRK", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	Trim = false
});
// Nested TaAttendancePeriod objects here are new instances with the same values as the catalog
// entries, not the catalog objects themselves, so code comparing by reference would not find them
// equal.
workDay.ListNormativeMaxConstraints.Add(new TaConstraint {
	AttendancePeriod = new TaAttendancePeriod {
		AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76,
		PeriodType = TaAttendancePeriodType.Period, BeginEventId = 28, PredefinedCode = "SN", ToWorkTime = true,
		Holiday = false, ToLeaveAllowance = false
	},
	TimeValue = new TimeSpan(0, 17, 0)
});
_employee.Calendar.CalendarDays.Add(workDay);

            // Called here so the catalog is rebuilt together with the rest of the input on every
            // test.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
// The first three events fall on the first day of the window, before any defined calendar day. The
// break there lasts 19 minutes (03:00:30–03:19:30), longer than the 17-minute SN cap set on the
// defined days.
_events.Add(new TaEvent { EventID = 152860, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 2, 3, 0, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 28, EventCode = 53, EventName = "Poczatek przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 152875, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 2, 3, 19, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 29, EventCode = 54, EventName = "Koniec przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 152951, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 2, 7, 1, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 26, EventCode = 51, EventName = "RCP - Koniec pracy", Predefined = true, PredefinedCode = "CEX" } });
// Work start at 22:51 on the first day; the night shift it opens runs into the first defined
// calendar day.
_events.Add(new TaEvent { EventID = 153151, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 2, 22, 51, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 25, EventCode = 50, EventName = "RCP - Poczatek pracy", Predefined = true, PredefinedCode = "CEN" } });
// This break-end event (EventTypeId 29) has no break-start event (28) before it since the 22:51
// entry, so the scenario includes an unmatched break end.
_events.Add(new TaEvent { EventID = 153215, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 3, 3, 17, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 29, EventCode = 54, EventName = "Koniec przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 153289, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 3, 7, 1, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 26, EventCode = 51, EventName = "RCP - Koniec pracy", Predefined = true, PredefinedCode = "CEX" } });
// Each later night follows the same pattern: entry shortly before 23:00, a break of about 15
// minutes near 03:00, and exit just after 07:00.
_events.Add(new TaEvent { EventID = 153490, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 3, 22, 50, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 25, EventCode = 50, EventName = "RCP - Poczatek pracy", Predefined = true, PredefinedCode = "CEN" } });
_events.Add(new TaEvent { EventID = 153540, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 4, 2, 59, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 28, EventCode = 53, EventName = "Poczatek przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 153553, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 4, 3, 15, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 29, EventCode = 54, EventName = "Koniec przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 153635, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 4, 7, 1, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 26, EventCode = 51, EventName = "RCP - Koniec pracy", Predefined = true, PredefinedCode = "CEX" } });
_events.Add(new TaEvent { EventID = 153820, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 4, 22, 51, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 25, EventCode = 50, EventName = "RCP - Poczatek pracy", Predefined = true, PredefinedCode = "CEN" } });
_events.Add(new TaEvent { EventID = 153868, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 5, 2, 57, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 28, EventCode = 53, EventName = "Poczatek przerwy", Predefined = false, PredefinedCode = "" } });
_events.Add(new TaEvent { EventID = 153880, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 5, 3, 13, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 29, EventCode = 54, EventName = "Koniec przerwy", Predefined = false, PredefinedCode = "" } });
// The last exit, at 07:00:10 on the fourth day, closes the night shift that started at 22:51:30
// the evening before. That evening falls on the second defined calendar day.
_events.Add(new TaEvent { EventID = 153932, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "43", Address = 0, Name = "RCP-Nadruki", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 7, 5, 7, 0, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 26, EventCode = 51, EventName = "RCP - Koniec pracy", Predefined = true, PredefinedCode = "CEX" } });

            // The three remaining inputs are empty, non-null lists, so the engine gets collections
            // with nothing in them rather than nulls.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        /// <summary>
        /// Expects 16 hours of calculated work, equal to twice the 8-hour WorkHoursNorm of the two
        /// defined calendar days.
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsWorkTimeOK()
        {
            //Arrange
            SetupEmployee();
            // Order matters: SetupEmployee fills the fields that SetupTest copies into WorkPeriod.
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read after CalculateWorkResults; every test here uses that order.
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            TimeSpan workHours = Wholeday.GetCalcTimePeriod();

            //Assert
			 Assert.AreEqual(new TimeSpan(16, 0, 00),  workHours);
        }
        /// <summary>
        /// Expects 16 h 20 min from GetTimePeriod, 20 minutes more than the 16 hours the work-time
        /// test expects from GetCalcTimePeriod on the same history.
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsTotalTimeOK()
        {
            //Arrange
            SetupEmployee();
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            TimeSpan totaltime = Wholeday.GetTimePeriod();

            //Assert
			 Assert.AreEqual(new TimeSpan(16, 20, 00),  totaltime);
        }
        /// <summary>
        /// Expects 7 h 56 min for Code PR. Together with the 7 h 32 min expected for PPP this is 15
        /// h 28 min, 32 minutes under the 16-hour work total.
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsWorkTimeAttendanceOK()
        {
            //Arrange
            SetupEmployee();
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            // The argument is the catalog's Code value for type 1, not its PredefinedCode "WRK".
            TimeSpan worktimeattendance = Wholeday.GetAttendanceSumCalcTimePeriod("PR");

            //Assert
			 Assert.AreEqual(new TimeSpan(7, 56, 00),  worktimeattendance);
        }
        /// <summary>
        /// Expects 16 hours of night time, equal to two full 23:00–07:00 ranges of 8 hours each.
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsNightTimeOK()
        {
            //Arrange
            SetupEmployee();
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            TimeSpan nighttime = Wholeday.GetNightTime();

            //Assert
			 Assert.AreEqual(new TimeSpan(16, 0, 00),  nighttime);
        }
        /// <summary>
        /// Expects a zero overtime sum even though each calendar day carries one 30-minute N1
        /// overtime interval.
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsOvertimeOK()
        {
            //Arrange
            SetupEmployee();
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            TimeSpan overtimes = Wholeday.GetOvertimesSum();

            //Assert
			 Assert.AreEqual(new TimeSpan(0, 0, 0),  overtimes);
        }
        /// <summary>
        /// Expects 7 h 32 min for the PPP type, the type linked to the break-end events
        /// (EventTypeId 29).
        /// </summary>
        [Test]
        public void TeresaChryczyk2014_07_02_2014_07_05IsPPPOK()
        {
            //Arrange
            SetupEmployee();
            SetupTest();
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Wholeday = CalculationEngine.WorkHistory();
            // "PPP" is the Code of type 37; its PredefinedCode is empty, so this Code is the only
            // string that identifies it.
            TimeSpan pppHours = Wholeday.GetAttendanceSumCalcTimePeriod("PPP");

            //Assert
			 Assert.AreEqual(new TimeSpan(7, 32, 00),  pppHours);
        }
    }
}
