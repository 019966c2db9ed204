/*
 * Builds one day of time-and-attendance input, runs it through RmDrataraTaCalculationEngine and
 * asserts totals from the resulting history. SetupEmployee fills the fields with three things: an
 * employee whose calendar holds a single day definition, the attendance types, and entry and exit
 * records spanning the day before and the calculated day. SetupTest then packs those fields into a
 * TaWorkPeriod widened by a day on each side. Each test runs the two setups in that order, calls
 * CalculateWorkResults, reads the engine's TaWorkHistory and checks one total. Four of the five
 * tests expect 6:32, and the PR sum is expected to be zero.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of a fixture and runs all of its tests on it. The
    /// engine made in the constructor is therefore shared by every test, while the fields and
    /// WorkPeriod are rebuilt by each test's own setup calls.
    /// </summary>
    [TestFixture]
    public class MichałBrzeski_AcceptanceTest2014_11_2511_56
    {
        #region variables

        /// <summary>
        /// Set by SetupEmployee. The WorkPeriod and every record's AnEmployee point at this one
        /// object, whose calendar carries the single day definition.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the first and last calculated day; both hold the same day here. SetupTest
        /// widens them by one day on each side instead of using them as given. If SetupTest runs
        /// before SetupEmployee on a fresh fixture, this field still holds DateTime.MinValue and
        /// AddDays(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and attendance-type pairs are all set to empty, non-null lists by
        /// SetupEmployee, so the period carries none of them.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes and handed to the period as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public and settable, so an engine assigned from outside the fixture replaces the one
        /// made in the constructor for every later test.
        /// </summary>
        public ICalculationEngine CalculationEngine { set; get; }
        /// <summary>
        /// The single input passed to CalculateWorkResults. SetupTest replaces it with a new object
        /// on each call, built from whatever the fields hold at that moment.
        /// </summary>
        public TaWorkPeriod WorkPeriod { set; get; }

        public MichałBrzeski_AcceptanceTest2014_11_2511_56()
        {
            // Created only here; no test recreates it, so each CalculateWorkResults call runs on
            // the same engine object as the tests before it.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion 

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. It must run after SetupEmployee,
        /// which sets every field this method reads. Its only change to those values is the one-day
        /// widening of the date range.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;

            // Apart from the two bounds, every property receives the field value unchanged: the
            // employee, records and lists that SetupEmployee just built.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Builds the 33 attendance types, IDs 1 to 33 in order, that the period passes to the
        /// engine. Every entry is a Period type with Holiday and ToLeaveAllowance false; the
        /// entries differ only in code, name, color, ToWorkTime and BeginEventId. The list is
        /// created anew on each call, so calling it again does not duplicate entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
// PR's BeginEventId 1 equals the EventTypeId of all 30 WE records in _events. Even so, the tests
// expect no time of this day under PR.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// PP is one of the eight types here with ToWorkTime false: PP, PO, ZP, PRZ, US1, NN, NU and UB.
// Every other type has ToWorkTime true.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// BeginEventId 14 matches the EventTypeId of 22 records, 8 of them on the calculated day. That
// makes it the most frequent exit type among the records, and it has ToWorkTime true.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 8, Code = "WTS", Name = "Wyjście na teren Stoczni", ShortName = "", Color = -13726889, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "WTS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// BeginEventId 17 matches the EventTypeId of the four WMG exit records: three on the previous day
// and one at 11:23:00 on the calculated day.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 9, Code = "WMG", Name = "Wyjście do Magazynu", ShortName = "", Color = -7357301, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "WMG", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 10, Code = "WŚM", Name = "Wyjście Śmieci", ShortName = "", Color = -9868951, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 19, PredefinedCode = "WŚM", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// The day definition's two breaks carry the same field values as this entry. Those breaks hold
// TaAttendancePeriod objects created separately there, not a reference to this list item.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 11, Code = "PRZ", Name = "Przerwa", ShortName = "", Color = -5192482, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "PRZ", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 12, Code = "US1", Name = "Przerwa na papierosa", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 20, PredefinedCode = "US1", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 13, Code = "US2", Name = "Wyjście do toalety", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 21, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 14, Code = "US3", Name = "Użytkownika 3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 15, Code = "US4", Name = "Użytkownika 4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 16, Code = "US5", Name = "Użytkownika 5", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 24, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 17, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -24454, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 25, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// From NN through UWZ (IDs 18 to 28) BeginEventId is -1. No record in _events uses -1 as its
// EventTypeId, so none of these eleven types matches a record's type.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 18, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 19, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 20, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 21, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 22, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 23, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 24, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 25, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 26, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 27, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 28, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -655366, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// N1 is also the attendance type of the day definition's only overtime interval, rebuilt there
// with identical field values. The last test expects the full 6:32 under this code.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 29, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// BeginEventIds 6 to 10 on N1 to N5 match none of the EventTypeIds the records use, which are 1,
// 2, 14, 16 and 17.
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 30, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 31, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 32, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod(){AttendanceTypeId = 33, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});

        }
        /// <summary>
        /// Fills every input field: the calculated day, the employee with a one-day calendar, the
        /// attendance types (through setupAttendanceTypes), 59 records and empty holiday, absence
        /// and pair lists. It must run before SetupTest. Calling it again replaces every list and
        /// the employee with new objects, so each test starts from identical data.
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are the same midnight, so one day is calculated. SetupTest turns this
            // into a 48-hour period that also takes in the previous day.
            _fromDateTime = new DateTime(2012, 09, 15);
            _toDateTime = new DateTime(2012, 09, 15);

// The calendar starts with an empty CalendarDays list, and only the calculated day's definition is
// appended below. It therefore has no entry for the previous day, even though that day's records
// are also in the period.
_employee = new TaEmployee(){EmployeeId = 168, EmployeeTaid = "1234567890", LastName = "Nowak", FirstName = "Jan", Calendar = new TaCalendar(){CalendarId = 0, CalendarName = "", CalendarYear = 2012, CalendarDays = new List<TaCalendarWorkDayDef>()}, Groupid = 4, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue};
// Marks the calculated day as an AdditionalWorkDay with Flexible working time and a zero
// WorkHoursNorm. The time-of-day fields sit on a fixed reference day, not the calculated day.
// StartWork and EndWork are exactly 24 hours apart, so the work window covers the whole day.
// NightTimeEnd (06:00) is earlier than NightTimeBegin (22:00) on that reference day, so the night
// span crosses midnight. DayDefBegin and DayDefEnd are both 01:00, and both precision flags are
// false.
TaCalendarWorkDayDef workDayDef = new TaCalendarWorkDayDef(){WorkDayDate = new DateTime(2012, 09, 15), DayDefinitionId = 4253, Code = "SOB", Name = "Soboty", ColorCode = -3318692, WorkDayType = TaWorkDayType.AdditionalWorkDay, WorkingTimeType = TaWorkingTimeType.Flexible, DayDefBegin = new DateTime(2000, 01, 01, 01, 00, 00), DayDefEnd = new DateTime(2000, 01, 01, 01, 00, 00), StartWork = new DateTime(2000, 01, 01, 00, 00, 00), EndWork = new DateTime(2000, 01, 02, 00, 00, 00), TimeForExit = 0, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 1, WorkHoursNorm = new TimeSpan(0, 0, 0), NightTimeBegin = new DateTime(2000, 01, 01, 22, 00, 00), NightTimeEnd = new DateTime(2000, 01, 01, 06, 00, 00), NumberOfShifts = 0, BegFirstShiftDate = new DateTime(2012, 09, 15), BegEndWorkHour = new DateTime(2000, 01, 01, 00, 00, 00), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 15, BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()};
// The only overtime interval has BeginInterval equal to EndInterval, both at midnight starting the
// calculated day, so the interval itself has zero length.
workDayDef.Overtimes.Add(new TaAttendanceInterval(){AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2012, 09, 15), EndInterval = new DateTime(2012, 09, 15), AttendanceType = new TaAttendancePeriod(){AttendanceTypeId = 29, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}, Trim = false});
// First of two 15-minute PRZ breaks, 13:30 to 13:45, with the second at 21:30 to 21:45. The
// calculated day's last record is at 12:13:30, so neither break falls between that day's first and
// last record.
workDayDef.Breaks.Add(new TaAttendanceInterval(){AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2012, 09, 15, 13, 30, 00), EndInterval = new DateTime(2012, 09, 15, 13, 45, 00), AttendanceType = new TaAttendancePeriod(){AttendanceTypeId = 11, Code = "PRZ", Name = "Przerwa", ShortName = "", Color = -5192482, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "PRZ", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}, Trim = false});
workDayDef.Breaks.Add(new TaAttendanceInterval(){AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2012, 09, 15, 21, 30, 00), EndInterval = new DateTime(2012, 09, 15, 21, 45, 00), AttendanceType = new TaAttendancePeriod(){AttendanceTypeId = 11, Code = "PRZ", Name = "Przerwa", ShortName = "", Color = -5192482, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "PRZ", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}, Trim = false});
// Attached through the employee field, so the WorkPeriod built later reaches this definition
// through Employee.Calendar.
this._employee.Calendar.CalendarDays.Add(workDayDef);
            


            // Called here so the attendance types are rebuilt together with the employee.
            // SetupTest reads _attendancetypes, so without this call the period would get null on
            // a fresh fixture, or the list from an earlier call.
            setupAttendanceTypes();

            // The 59 records are added in ascending EventDate order: 37 on the previous day and 22
            // on the calculated day. Every WE record comes from a control point whose name ends in
            // _T0, and every other record from one ending in _T1. Each record has IsDeleted false
            // and references _employee.
            _events = new List<TaEvent>();
// The previous day opens with this WE at 05:38:00 and closes with a WY at 14:15:30, a span of
// 8:37:30. The asserted totals match the calculated day alone, so this span is not expected to add
// to them.
_events.Add(new TaEvent(){EventID = 28333, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 05, 38, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// Event types 14, 16 and 17 carry an empty PredefinedCode. Only the WE and WY records have one.
_events.Add(new TaEvent(){EventID = 28483, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 06, 00, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 17, EventCode = 53, EventName = "Wyjście do Magazynu", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28501, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 06, 02, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28610, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 06, 44, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28626, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 06, 49, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28727, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 12, 50), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28732, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "20", Address = 20, Name = "Hala2_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 14, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28751, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 21, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28752, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 22, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28755, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 24, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 17, EventCode = 53, EventName = "Wyjście do Magazynu", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28761, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "20", Address = 20, Name = "Hala2_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 27, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28771, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 33, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28773, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 07, 34, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 28970, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 08, 59, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 28997, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 09, 10, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29001, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 09, 12, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29060, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 09, 45, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29072, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 09, 54, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29075, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 09, 56, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// A second entry, on Magazyn_T0 at 10:00:10, follows the WE at 09:56:00 with no exit between. The
// records therefore do not strictly alternate between entry and exit. This is the only record on
// control point 11.
_events.Add(new TaEvent(){EventID = 29080, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "11", Address = 11, Name = "Magazyn_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 10, 00, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29108, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 10, 26, 50), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// EventTypeId 16 appears only in this record, and no attendance type built in setupAttendanceTypes
// has BeginEventId 16.
_events.Add(new TaEvent(){EventID = 29120, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 10, 31, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 16, EventCode = 52, EventName = "Wyjście na Przerwę", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29128, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 10, 41, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29179, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 19, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 17, EventCode = 53, EventName = "Wyjście do Magazynu", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29181, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 20, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29189, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 29, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29191, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 33, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29198, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 40, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
// The only record on control point 1 (Magazyn_T1). This exit follows the WTS exit at 11:40:00 with
// no entry between them.
_events.Add(new TaEvent(){EventID = 29205, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Magazyn_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 47, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29206, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 11, 48, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29225, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 12, 02, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
// Another pair of exits with no entry between: WTS at 12:02:40 and again at 12:33:00, both on Hala
// 5_T1.
_events.Add(new TaEvent(){EventID = 29250, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 12, 33, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29263, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 12, 38, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 29308, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 13, 13, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 29314, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 13, 18, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// Two entries in a row, at 13:18:00 and 13:42:40, before the day's closing WY.
_events.Add(new TaEvent(){EventID = 29340, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 13, 42, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// The only WY on the previous day, at 14:15:30. No record follows until the calculated day's first
// entry.
_events.Add(new TaEvent(){EventID = 29419, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 14, 14, 15, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});
// The calculated day opens with this WE at 05:41:00 and closes with the WY at 12:13:30, a raw span
// of 6:32:30. The tests assert 6:32:00, 30 seconds less than that span.
_events.Add(new TaEvent(){EventID = 30043, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 05, 41, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30046, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 05, 46, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30068, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 05, 54, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// Short exits and re-entries such as this one (07:03:50 out, 07:08:40 in) are all WTS exits. WTS
// has ToWorkTime true in the attendance list.
_events.Add(new TaEvent(){EventID = 30261, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 07, 03, 50), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30269, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 07, 08, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30297, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 07, 38, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30299, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "20", Address = 20, Name = "Hala2_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 07, 39, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30316, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 03, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30317, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 04, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30319, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 07, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30322, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "20", Address = 20, Name = "Hala2_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 08, 50), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30342, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "10", Address = 10, Name = "Hala2_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 20, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30344, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 08, 21, 40), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30400, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 09, 15, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
// From 09:15:30 the records run one exit, then four entries in a row (09:16:50, 09:24:20,
// 09:30:10, 10:11:20) before the next exit at 11:23:00.
_events.Add(new TaEvent(){EventID = 30403, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "20", Address = 20, Name = "Hala2_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 09, 16, 50), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30407, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 09, 24, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30413, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 09, 30, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
_events.Add(new TaEvent(){EventID = 30433, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 10, 11, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// A WMG exit at 11:23:00 is followed directly by a WTS exit at 11:36:20, with no entry between.
// Both types have ToWorkTime true.
_events.Add(new TaEvent(){EventID = 30510, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 11, 23, 00), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 17, EventCode = 53, EventName = "Wyjście do Magazynu", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30523, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 11, 36, 20), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 14, EventCode = 50, EventName = "Wyjście na teren Stoczni", Predefined = true, PredefinedCode = ""}});
_events.Add(new TaEvent(){EventID = 30524, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "13", Address = 13, Name = "Hala 5_T0", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 11, 38, 10), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
// The last record in the list. No later record lies in the period, so the calculated day's records
// span 05:41:00 to 12:13:30.
_events.Add(new TaEvent(){EventID = 30617, AnEmployee = _employee, EventController = new TaControlPoint(){ControlPointId = 0, ControlPointTaid = "3", Address = 3, Name = "Hala 5_T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, EventDate = new DateTime(2012, 09, 15, 12, 13, 30), IsDeleted = false, TaType = new TaEventType(){EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});

  
            // These lists are created new on every call, empty but not null. Nothing from an
            // earlier test carries over, and the period holds no absences, holidays or pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            
        }


        #region "Tests of WorkResults"

        /// <summary>
        /// Checks GetCalcTimePeriod against 6:32:00, the value the total, overtime and N1 tests
        /// also expect. A change that shifts time between these totals shows up as a disagreement
        /// among those tests.
        /// </summary>
        [Test]
        public void MichałBrzeski2012_11_01_2012_11_30IsWorkTimeOK()
        {
            // Inputs are rebuilt inside each test, not once per fixture. Every test therefore gets
            // fresh lists even though the engine object is shared.
            SetupEmployee();
            // Builds the period from the fields just set, so it must come after SetupEmployee.
            SetupTest();
            // The results are not returned here. The test reads them afterwards through the
            // engine's WorkHistory method, so this calculation must run before that read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan resultPeriod = result.GetCalcTimePeriod();

            // Six hours and 32 minutes with zero seconds; TimeSpan equality also compares seconds
            // and ticks.
            Assert.AreEqual(new TimeSpan(06, 32, 00), resultPeriod);

        }


        /// <summary>
        /// Uses GetTimePeriod instead of the GetCalcTimePeriod of the previous test but expects the
        /// same 6:32:00. For this day the two totals are expected to agree.
        /// </summary>
        [Test]
        public void MichałBrzeski2012_11_01_2012_11_30IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan resultPeriod = result.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(06, 32, 00), resultPeriod);

        }

        /// <summary>
        /// Reads the per-code sum for PR alone and expects zero. The overtime tests expect the full
        /// 6:32 under N1, so together they check that none of this day is filed under PR.
        /// </summary>
        [Test]
        public void MichałBrzeski2012_11_01_2012_11_30IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan resultPeriod = result.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(00, 00, 00), resultPeriod);

        }
        /// <summary>
        /// GetOvertimesSum is expected to return the same 6:32 that the next test expects for N1
        /// alone.
        /// </summary>
        [Test]
        public void MichałBrzeski2012_11_01_2012_11_30IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan resultPeriod = result.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(06, 32, 00), resultPeriod);

        }
        /// <summary>
        /// Uses the same per-code method as the PR test, here for N1. N1 is the attendance type of
        /// the day definition's only overtime interval.
        /// </summary>
        [Test]
        public void MichałBrzeski2012_11_01_2012_11_30IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan resultPeriod = result.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(06, 32, 00), resultPeriod);

        }


        #endregion
    
    }
}
