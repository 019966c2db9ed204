/*
 * Runs an acceptance check of the calculation engine over a three-day range. Only the middle day
 * has a calendar definition: a flexible working day with 30-minute precision and a trimmed 6-hour
 * cap on regular work. SetupEmployee fills the fixture's private fields with the employee,
 * calendar, attendance types and five clock events. SetupTest then wraps those fields in a
 * TaWorkPeriod widened by a day on each side, so the two must run in that order. Each test repeats
 * both setups, runs CalculateWorkResults, reads the engine's WorkHistory and compares one summed
 * TimeSpan against a fixed value.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Testy akceptacyjne
    /// Okres testowej pracy podawany jest 1 dzień wcześniej oraz 1 dzień później, aby test zweryfikował przypadki brzeżne
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_1808_29 
    {
        /// <summary>
        /// Built in SetupEmployee; the same object is attached to the calendar and referenced by
        /// every event's AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, midnight of the first day; SetupTest passes it moved back one
        /// day.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, one second before midnight of the last day; SetupTest passes it
        /// moved forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and type pairs are left as empty lists, so in this fixture only the
        /// events and the calendar day can produce time.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes, which SetupEmployee calls, so the list is null until
        /// SetupEmployee has run.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Set in the constructor; being a public settable property, it can be replaced before a
        /// test runs, and the tests use it only through ICalculationEngine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced on every SetupTest call, so each test calculates over a period built from the
        /// most recent SetupEmployee data.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// NUnit by default creates one instance per fixture, so the same engine object is used by
        /// all three tests; each test recalculates before reading WorkHistory.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_1808_29()
            : base()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the private fields without checking them, so it must follow SetupEmployee; called
        /// first, Employee and every list would be null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // With the values from SetupEmployee the period runs from midnight one day before the
            // first test day to 23:59:59 one day after the last, giving five days in all.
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
        /// Builds the catalogue of attendance types handed to the engine. Period types name the
        /// event type that opens them through BeginEventId, while Day types carry -1 instead of an
        /// event id. ToWorkTime marks which types count toward work time.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Opens on event type 1, which both entry events use; PR is the code the second test
            // sums.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Opens on event type 2, the type of both exit events, and is not counted as work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Opens on event type 4, the breakfast event's type. Unlike the lunch break below, it
            // counts as work time; the third test sums it.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Excluded from work time; no event in this fixture has event type 5, so it is not
            // reached here.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // First of the Day types; this one and the paid leave types that follow differ mainly
            // in ToWorkTime, which is false only for NN and UB.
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
            // BeginEventId values are not in step with AttendanceTypeId from here on (23 opens on
            // 12, 24 on 18).
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Types 66 to 70 have an empty PredefinedCode, unlike every type above them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Sets the range, the employee with a single calendar day and its cap, the attendance
        /// types and the five events, and empties the remaining lists.
        /// </summary>
        private void SetupEmployee()
        {
            // First day of the tested range, starting at midnight.
            _fromDateTime = new DateTime(2013, 1, 3, 0, 0, 0);
            // Last day, ending one second before midnight; no event falls on this day.
            _toDateTime = new DateTime(2013, 1, 5, 23, 59, 59);

            // EmploymentDate and DismissDate stay at default(DateTime), i.e. DateTime.MinValue.
            // CalendarDays starts empty and receives the one definition below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar { CalendarId = 15, CalendarName = "Tygodniowy 7:00 - 15:00", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = new DateTime(),
                DismissDate = new DateTime()
            };



            // The only day definition, for the middle day, so the first and last days have no
            // calendar entry. The DayDef window is 5:00 to 17:00, and both the entry at 6:31 and
            // the exit at 15:51:10 fall inside it. StartWork to EndWork spans a full 24 hours,
            // ending at midnight of the next day. All time fields carry a fixed 2001 date, so
            // their time of day is what sets them apart. The night window 22:00 to 6:00 wraps past
            // midnight.
            TaCalendarWorkDayDef workdayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(),
                EarlierEntryTime = new DateTime(),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(),
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(),
                EarlierExitBeforeTime = new DateTime(),
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Caps PR at 6 hours with Trim set. The constraint holds a separate TaAttendancePeriod
            // object whose field values match type 1, not the instance stored in _attendancetypes.
            // The first test expects exactly this 6 hours in total.
            workdayDef.ListNormativeMaxConstraints.Add(new TaConstraint
            {
                AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                TimeValue = new TimeSpan(6, 0, 0),
                ActualValue = null,
                Trim = true
            });

            // Adds the definition to the calendar already attached to _employee, so the events
            // created below reference an employee that has this day.
            _employee.Calendar.CalendarDays.Add(workdayDef);
            // Must run before SetupTest, which copies _attendancetypes into the work period.
            setupAttendanceTypes();

            
            // Two events fall on the first day, three on the middle day and none on the last; the
            // list is in time order, not EventID order.
            _events = new List<TaEvent>();

            // First-day entry at 6:59:50, a day with no calendar definition. The expected sums
            // below total only the 6-hour cap, so the assertions expect no separate share from
            // this pair.
            _events.Add(new TaEvent { EventID = 99, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 6, 59, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // First-day exit at 15:11 closes the pair opened above.
            _events.Add(new TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 15, 11, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Middle-day entry at 6:31 with event type 1, which opens PR.
            _events.Add(new TaEvent { EventID = 101, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 6, 31, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Breakfast event at 10:00:59 with event type 4, which opens SN. Its EventID 828 is
            // out of sequence with 99 to 102.
            _events.Add(new TaEvent { EventID = 828, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 10, 0, 59), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true, PredefinedCode = "SN" } });
            // Middle-day exit at 15:51:10. The raw span from entry is 9h20m10s, well above the
            // 6-hour cap on PR.
            _events.Add(new TaEvent { EventID = 102, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 15, 51, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });

            // Empty lists rather than null, so the work period carries collections with no
            // entries.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the total calculated time over the whole widened period.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Each test recalculates on the shared engine before reading results.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Expected 6:00, which equals the cap's TimeValue and the sum of the PR and SN
            // expectations, 3:30 plus 2:30.
            TimeSpan time = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(6, 0, 0), time);
        }


        /// <summary>
        /// Checks the time summed under the PR attendance code.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Raw PR time on the middle day runs from 6:31:00 to the breakfast event at 10:00:59,
            // which is 3h29m59s; the expected sum is 3:30.
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(3, 30, 0), time);
        }


        /// <summary>
        /// Checks the time summed under the SN attendance code.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsBreakfastAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // Raw SN time runs from 10:00:59 to the exit at 15:51:10, which is 5h50m11s. The
            // expected 2:30 is what remains of the 6-hour total after the 3:30 of PR.
            TimeSpan time = workHistory.GetAttendanceSumCalcTimePeriod("SN");
            Assert.AreEqual(new TimeSpan(2, 30, 0), time);
        }
    }
}
