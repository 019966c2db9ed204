/*
 * Acceptance test that runs one calculation engine over three days of clock events for one
 * employee and checks the summed work time and per-attendance-code times it reports. SetupEmployee
 * fills the fixture's fields: the period bounds, an employee whose calendar defines only the
 * middle day, the attendance type table, seven events and empty absence, holiday and pair lists.
 * SetupTest then wraps those fields into a TaWorkPeriod, so it must run after SetupEmployee. Each
 * test calls both, passes WorkPeriod to CalculateWorkResults and reads the totals back through
 * WorkHistory().
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test rebuilds the input from scratch, so no test depends on another having run first,
    /// but all of them share the single engine instance made in the constructor.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_01_2010_06
    {
        /// <summary>
        /// Set by SetupEmployee and copied into WorkPeriod by SetupTest; the event list holds the
        /// same instance in each event's AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the tested range (midnight of the first day); SetupTest moves it back one day
        /// before passing it on.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// End of the tested range (23:59:59 of the last day); SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;

        private List<TaHoliday> _holidays;

        private List<TaEvent> _events;

        private List<TAAbsence> _absences;

        /// <summary>
        /// Attendance type table; period types are tied to event types through BeginEventId, and
        /// the tests look up totals by its Code values.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test; its results are read back through WorkHistory() after
        /// CalculateWorkResults.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input built by SetupTest from the private fields; it holds references to those lists,
        /// not copies.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The concrete engine is created once here, so any other ICalculationEngine assigned to
        /// the property afterwards is used by every test in place of it.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_01_2010_06()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee: it only reads the fields, and with nothing set up it would
        /// pass default dates and null lists to the engine.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range is widened by a day on both sides, so the engine's window runs from the
            // day before the first event day to just before the end of the day after the last one.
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
        /// Builds the attendance type table. Types with PeriodType.Period carry a BeginEventId
        /// matching an event type's EventTypeId; types with PeriodType.Day use -1 and have no
        /// starting event.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated setups do not accumulate duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is started by event type 1, the entry event used in this test, and counts toward
            // work time; the third test sums time under this code.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            // WS is started by event type 3, the single business-exit event on the middle day; it
            // also counts toward work time, and the fourth test sums it.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            // Unlike breakfast (SN) above, this break type has ToWorkTime false, so it is one of
            // the period types that do not count as work.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            // First of the day-based types: BeginEventId -1 means no event opens it, and no
            // absence in this test uses it.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            // From here the BeginEventId values no longer follow the AttendanceTypeId values (23
            // maps to 12, 24 to 18), so the link must be read per entry, not derived from the id.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            // The last five types have an empty PredefinedCode and are reached only through their
            // Code and BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false}); 
        }

        /// <summary>
        /// Sets the period bounds, the employee with its calendar, the attendance types and the
        /// event stream. It leaves absences, holidays and type pairs as empty lists rather than
        /// null.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 09, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 11, 23, 59, 59);
            // EmploymentDate and DismissDate are both DateTime.MinValue; the calendar's
            // CalendarDays starts empty and gets exactly one day definition below.
            _employee = new TaEmployee { EmployeeId = 1, EmployeeTaid = "002", LastName = "Nowak", FirstName = "Adam",
                Calendar = new TaCalendar { CalendarId = 15, CalendarName = "Tygodniowy 7:00 - 15:00", CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 1, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue};

            // The only calendar day, for the middle day: a fixed 07:00–15:00 work day with an
            // 8-hour norm. The first and last days have events but no definition. All time-of-day
            // fields share one base date, so only their clock times differ. The day window
            // (DayDefBegin 04:00 to DayDefEnd 18:00) spans every event of that day. The night span
            // runs from 22:00 to 06:00, so its end is earlier than its begin.
            TaCalendarWorkDayDef daydef = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 10), DayDefinitionId = 2, Code = "DR7", Name = "Dzień roboczy 7-15",
                ColorCode = 143, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, DayDefBegin = new DateTime(2000, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 0, 0), StartWork = new DateTime(2000, 1, 1, 7, 0, 0), EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                TimeForExit = 90, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2000, 1, 1, 06, 0, 0),
                NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue, BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30,
                BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue, Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Attaches the day definition; without it the calendar has no days at all.
            _employee.Calendar.CalendarDays.Add(daydef);
                      

            // Called here so that every test setup also rebuilds the type table.
            setupAttendanceTypes();

            // Seven events, two or three per day, given in time order. Entries use event type 1
            // (WE) at control point "1"; exits use type 2 (WY) or type 3 (WS) at control point
            // "2".
            _events = new List<TaEvent>();
            // First day: entry 06:51:10 and exit 15:27:10, a raw span of 8:36:00 on a day with no
            // calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 107, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 09, 06, 51, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            _events.Add(new TaEvent()
            {
                EventID = 108, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 09, 15, 27, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Middle day, entry at 07:00:10, ten seconds after the defined start.
            _events.Add(new TaEvent()
            {
                EventID = 109, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 10, 07, 0, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Business exit at 10:17:10 on the middle day. From the 07:00:10 entry this gives
            // exactly 3:17:00, the PR total expected by the third test.
            _events.Add(new TaEvent()
            {
                EventID = 110, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 10, 10,17, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" }
            });

            // End of the middle day at exactly 15:00, the defined EndWork. From the 10:17:10
            // business exit the raw span is 4:42:50, and the fourth test expects 4:43. Across the
            // whole day the raw span from 07:00:10 is 7:59:50, and the expected PR and WS totals
            // add up to the 8:00 norm.
            _events.Add(new TaEvent()
            {
                EventID = 825, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 10, 15, 0, 0), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Last day: entry 06:59:10 and exit 15:02:10, a raw span of 8:03:00, again on a day
            // with no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 111, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 11, 6, 59, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });

            _events.Add(new TaEvent()
            {
                EventID = 112, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 1, 11, 15, 2, 10), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // The remaining inputs are empty lists rather than null; the test covers no absences,
            // holidays or attendance type pairs.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects a calculated work time of 8 hours over the three days. That equals the middle
        /// day's norm, not the raw spans of all three days (8:36, 7:59:50 and 8:03), so only the
        /// defined day contributes to the expected total.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_09_2013_01_11IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Results are read only after CalculateWorkResults; WorkHistory() is the engine's view
            // of that last calculation.
            var workHistory = CalculationEngine.WorkHistory();
            var sumCalcTimePeriod = workHistory.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 0, 0), sumCalcTimePeriod);
        }


        /// <summary>
        /// Same setup as the previous test but checks GetTimePeriod instead of GetCalcTimePeriod;
        /// both are expected to give the same 8 hours here.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_09_2013_01_11IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            var sumTimePeriod = workHistory.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 0, 0), sumTimePeriod);
        }

        /// <summary>
        /// Checks the time summed under attendance code PR, the ordinary work opened by the entry
        /// event.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_09_2013_01_11IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            var sumAttendancePeriod = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // 3:17:00 is the span from the 07:00:10 entry to the 10:17:10 business exit on the
            // middle day.
            Assert.AreEqual(new TimeSpan(3, 17, 0), sumAttendancePeriod);
        }

        /// <summary>
        /// Checks the time summed under attendance code WS, opened by the type-3 exit event.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_09_2013_01_11IsExitOnDutyAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            var sumAttendancePeriod = workHistory.GetAttendanceSumCalcTimePeriod("WS");

            // The expected 4:43 plus the PR 3:17 give 8:00, the middle day's WorkHoursNorm. The
            // raw event gap from 10:17:10 to 15:00:00 is ten seconds shorter.
            Assert.AreEqual(new TimeSpan(4, 43, 0), sumAttendancePeriod);
        }

    }

}
