/*
 * Runs one acceptance scenario through the calculation engine and checks each total that the
 * engine's work history reports. The scenario is a single fixed workday scheduled 03:30–12:00,
 * with two overtime intervals and one entry/exit pair at 02:58 and 16:58. Every test first calls
 * SetupEmployee, which fills the shared fields: the employee and calendar, the attendance type
 * catalog, the events, and empty absences, holidays and pairs. It then calls SetupTest, which
 * wraps those fields into a new TaWorkPeriod. Next it runs CalculateWorkResults on that period,
 * and only then reads WorkHistory and asserts one value. Each test rebuilds all of its inputs
 * before calculating.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Each test checks one figure of the same scenario: calculated work 8:30, total presence
    /// 14:00, PR 7:00, overtime and N1 1:30 each, and zero for N2–N5, night time, Sundays and
    /// holidays, delays and earlier exits.
    /// </summary>
    [TestFixture]
    public class BelraNia_AcceptanceTest2014_10_2711_39
    {
        /// <summary>
        /// Built in SetupEmployee, and the same instance is set as AnEmployee on every event, so
        /// the events and the period refer to one employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range; SetupTest moves it back one day when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario range, at 23:59:59; SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holidays, absences and type pairs are set to empty lists, not left null, before the
        /// period is built.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds the raw clock events; the engine derives the stay from their times and types.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalog of attendance types; the tests look entries up by Code, such as "PR" or "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Created once in the constructor and used by every test in this fixture instance.
        /// </summary>
        private ICalculationEngine calculationEngine;
        /// <summary>
        /// Replaced with a new period each time SetupTest runs.
        /// </summary>
        private TaWorkPeriod workPeriod;


        /// <summary>
        /// Tests reach the engine only through this property, so setting it routes every test to a
        /// different ICalculationEngine.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return calculationEngine; }
            set { calculationEngine = value; }
        }

        /// <summary>
        /// Holds the period most recently built by SetupTest, which is what CalculateWorkResults
        /// receives.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return workPeriod; }
            set { workPeriod = value; }
        }

        /// <summary>
        /// The concrete engine is chosen here, so all assertions in this fixture measure
        /// RmDrataraTaCalculationEngine.
        /// </summary>
        public BelraNia_AcceptanceTest2014_10_2711_39()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, because it only gathers the fields that method fills. If
        /// SetupEmployee has not run, _fromDateTime is still DateTime.MinValue and AddDays(-1)
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period spans from one day before the scenario start to one day after its end.
            // That is 00:00 of the day before the first day through 23:59:59 of the day after the
            // last, so five calendar days in all.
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
        /// The catalog mixes two kinds of entry. Period types carry a positive BeginEventId, while
        /// Day types use -1. ToWorkTime is false for PP, PO, N5, ZP, NN, NU and UB and true for the
        /// rest.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the code the work-time attendance test sums, and it expects 7:00 for it.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // N1 matches the type on the first overtime interval of the day definition (Id 6, OT1,
            // ToWorkTime true).
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // N5 is the only overtime type here with ToWorkTime false, the same as the type on the
            // second overtime interval.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here to Id 22 the entries are Day types with BeginEventId -1, so no clock event
            // opens them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids jump from 24 to 32 and later from 36 to 66, so list position and
            // AttendanceTypeId do not match past this point.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The last five entries have an empty PredefinedCode and are identified only by Code
            // and Id.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

        }

        /// <summary>
        /// Builds every scenario input in dependency order: range, employee and calendar, day
        /// definition with overtimes, attendance catalog, events, then the empty lists.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers three days, but the calendar below defines only the middle one.
            _fromDateTime = new DateTime(2013, 09, 03, 00, 00, 00);
            _toDateTime = new DateTime(2013, 09, 05, 23, 59, 59);

             // Employment and dismissal dates are DateTime.MinValue, and the calendar starts with
             // an empty day list that is filled later in this method.
             _employee = new TaEmployee
            {
                EmployeeId = 12,
                EmployeeTaid = "010",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 21,
                    CalendarName = "Tygodniowy 8:00 - 17:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 0,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The day frame runs 02:00–18:00 and the schedule runs 03:30–12:00. That schedule is 8
            // h 30 min, equal to WorkHoursNorm and to the calculated work time the first test
            // expects. The night window 22:00–01:00 crosses midnight and does not overlap the
            // 02:58–16:58 stay, which fits the expected zero night time.
            var taDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 09, 04, 00, 00, 00),
                DayDefinitionId = 19,
                Code = "DR9",
                Name = "Dzień roboczy 8-17 ",
                ColorCode = 45,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 02, 00, 00),
                DayDefEnd = new DateTime(2000, 1, 1, 18, 00, 00),
                StartWork = new DateTime(2000, 1, 1, 03, 30, 00),
                EndWork = new DateTime(2000, 1, 1, 12, 00, 00),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2000, 1, 1, 12, 00, 00),
                EarlierEntryTime = new DateTime(2000, 1, 1, 03, 30, 00),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 30, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 1, 1, 1, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2000, 1, 1, 05, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // 03:30 to 05:00 is 1:30, the value both the overtime-sum test and the N1 test expect.
            // This interval starts at StartWork and lies inside the scheduled span.
            taDef.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 10, 23, 03, 30, 00),
                EndInterval = new DateTime(2014, 10, 23, 05, 00, 00),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 6,
                    Code = "N1",
                    Name = "Nadgodziny 1",
                    ShortName = "",
                    Color = 165,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "OT1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // 12:00 to 18:00 starts at EndWork and covers the 16:58 exit, yet the tests expect N5
            // to be 0:00 and the overtime sum to be only the 1:30 from N1.
            taDef.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 10, 27, 12, 00, 00),
                EndInterval = new DateTime(2014, 10, 27,18, 00, 00),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = 4,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "OT5",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // Added only after both overtime intervals are attached, so the calendar's single day
            // carries them.
            _employee.Calendar.CalendarDays.Add(taDef);
            // Fills _attendancetypes here so that it is set before SetupTest copies it into the
            // period.
            setupAttendanceTypes();

            // Starts the single stay with the WE-coded entry at 02:58, 32 minutes before StartWork
            // 03:30, which fits the expected zero delays.
            _events = new List<TaEvent>();
              _events.Add(new TaEvent
            {
                EventID = 825,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 09, 04, 02, 58, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 000,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Ends the stay with the WY-coded exit at 16:58. That is 14:00 after the 02:58 entry,
            // the total-time expectation, and 4:58 after EndWork 12:00, which fits zero earlier
            // exits.
            _events.Add(new TaEvent
            {
                EventID = 826,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 09, 04, 16, 58, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 016,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // No absences, holidays or type pairs are given, so only the two events and the day
            // definition feed the results.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Expects 8:30, the length of the 03:30–12:00 schedule.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // CalculateWorkResults runs before WorkHistory is read in every test, so each
            // assertion sees results from this test's freshly built period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 30, 0), timespan);
        }

        /// <summary>
        /// Expects 14:00, which is 16:58 minus 02:58.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(14, 00, 0), timespan);
        }

        /// <summary>
        /// Expects 7:00 for PR, which equals the 8:30 work time less the 1:30 counted as N1.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 00, 0), timespan);
        }

        /// <summary>
        /// Expects zero, as the 02:58–16:58 stay lies wholly outside the 22:00–01:00 night window.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }
        
        /// <summary>
        /// Expects 1:30, the same value the N1 test expects, so the overall overtime sum equals N1
        /// here.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(1, 30, 0), timespan);
        }

        /// <summary>
        /// Expects the full length of the 03:30–05:00 N1 interval, 1:30.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(1, 30, 0), timespan);
        }
        
        /// <summary>
        /// No N2 interval is configured on the day definition, and the test expects zero.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }
              
        /// <summary>
        /// No N3 interval is configured on the day definition, and the test expects zero.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }

        /// <summary>
        /// No N4 interval is configured on the day definition, and the test expects zero.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }

        /// <summary>
        /// Expects zero for N5 even though the stay runs past the 12:00 start of the N5 interval.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }

        /// <summary>
        /// Expects zero, with an empty holiday list and the only calendar day typed
        /// TaWorkDayType.WorkDay.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }

        /// <summary>
        /// Expects zero, as entry at 02:58 comes before StartWork 03:30.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }

        /// <summary>
        /// Expects zero, as exit at 16:58 comes after EndWork 12:00.
        /// </summary>
        [Test]
        public void BelraNia2013_09_03_2013_09_05IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            var timespan = workHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timespan);
        }
    }
}
