/*
 * Builds a fixed three-day scenario for one employee (four clock events, one calendar day
 * definition and a catalogue of attendance types), hands it to the calculation engine as a single
 * work period, and checks two totals read back from the engine's work history. Each test calls
 * SetupEmployee, which fills the private fields, and then SetupTest, which copies those fields
 * into WorkPeriod. That order is required because SetupTest only reads what SetupEmployee wrote.
 * CalculateWorkResults must run before WorkHistory is read. Both tests use identical inputs and
 * expect the same 6 h 30 min, differing only in which total they check.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default runs every test of a fixture on one instance, so the engine created in the
    /// constructor and all private fields are shared by both tests; each test therefore rebuilds
    /// the employee, events, lists and WorkPeriod before it calculates.
    /// </summary>
    [TestFixture]
    public class ZBIGNIEWDYBALSKI_AcceptanceTest2015_04_0914_45
    {
        /// <summary>
        /// Employee whose calendar holds the single day definition; the same object is also
        /// assigned to every event's AnEmployee, so period and events point at one instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario, 6 March 2015 00:00; SetupTest moves it back one day when building
        /// the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario, 8 March 2015 23:59; SetupTest moves it forward one day when
        /// building the period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Assigned an empty list in SetupEmployee, so the period carries no holidays but is never
        /// null.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in chronological order, alternating entry (event type 1) and exit (event
        /// type 2): two on 6 March and two on 7 March.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Assigned an empty list, so no absences enter the calculation.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes; it is not referenced by
        /// the calendar day, whose overtime interval carries its own copy of type 6.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned an empty list, so the period defines no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public and settable, so the engine can be swapped before a test runs; the tests call
        /// whatever instance it holds at that moment.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest in every test and passed to CalculateWorkResults; it holds
        /// references to the private lists, not copies made here.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }


        /// <summary>
        /// Runs once per fixture instance, so both tests normally share this one engine object.
        /// </summary>
        public ZBIGNIEWDYBALSKI_AcceptanceTest2015_04_0914_45()
        {
            // The concrete engine used by both tests unless the property is replaced.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Checks the calculated work time for the whole period.
        /// </summary>
        [Test]
        public void ZBIGNIEWDYBALSKI2015_03_06_2015_03_08IsWorkTimeOK()
        {
            // Must come first: it sets the dates, employee, calendar day, attendance types and
            // events that SetupTest reads.
            SetupEmployee();
            // Wraps the freshly built fields into a new WorkPeriod; calling it before
            // SetupEmployee would fail on the unset dates.
            SetupTest();
            // Runs the calculation over the period; the results are kept by the engine rather than
            // returned.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Reads the results produced by the preceding CalculateWorkResults call, so it has to
            // come after it.
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Sum of calculated time in the history. For reference, the 7 March punches 05:33:30
            // to 12:03:00 are 6 h 29 min 30 s apart, and 7 March is the only date with a calendar
            // day definition.
            TimeSpan calcsSum = hist.GetCalcTimePeriod();
            // Expected 6 h 30 min exactly; the assertion compares whole TimeSpan values, so any
            // seconds difference fails it.
            Assert.AreEqual(new TimeSpan(6, 30, 0), calcsSum);
        }

        /// <summary>
        /// Same scenario as the work time test but checks overtime. The expected value equals the
        /// work time, so the whole calculated time on this additional work day is expected to count
        /// as overtime.
        /// </summary>
        [Test]
        public void ZBIGNIEWDYBALSKI2015_03_06_2015_03_08IsOvertimeOK()
        {
            // Rebuilds all inputs because this test may run after the other one on the same
            // fixture instance.
            SetupEmployee();
            // A new WorkPeriod is created here, so nothing from the other test's period object is
            // reused.
            SetupTest();
            // The same engine instance as the other test receives a new period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // History fetched only after the calculation above.
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Total of overtime entries in the history, compared against the same 6 h 30 min as
            // the work time.
            TimeSpan calcsSum = hist.GetOvertimesSum();
            // Must equal the work time total for this scenario; the two assertions differ only in
            // the history method they read.
            Assert.AreEqual(new TimeSpan(6, 30, 0), calcsSum);
        }

        /// <summary>
        /// Assembles WorkPeriod from the private fields. It depends on SetupEmployee having run,
        /// because the dates and lists are read here without any null check.
        /// </summary>
        private void SetupTest()
        {
            // WorkPeriod is unconditionally reassigned on the next line, so this branch does not
            // change the outcome.
            if (WorkPeriod != null) WorkPeriod = null;
            // The window is widened by one day on each side. For example, 6 March 00:00 becomes 5
            // March 00:00 and 8 March 23:59 becomes 9 March 23:59. If _fromDateTime were still
            // DateTime.MinValue, AddDays(-1) would throw ArgumentOutOfRangeException.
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
        /// Fills _attendancetypes with the catalogue of 29 attendance types. Ids run from 1 to 24
        /// and then 32 to 36, so ids are not contiguous and must not be treated as list indexes.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Period-type entries name the event type that starts them through BeginEventId.
            // Day-type entries (ids 12 to 22) use BeginEventId -1 instead. All 29 have Holiday and
            // ToLeaveAllowance set to false.
            _attendancetypes = new List<TaAttendancePeriod>
                {
                    new TaAttendancePeriod {
                    // Type 1 is started by event type 1, the same id used by the entry events
                    // below. ToWorkTime is false only for types 2, 5, 10, 11, 12, 13 and 18; every
                    // other type counts toward work time.
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 1,
                    PredefinedCode =  "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 2,
                    Code = "PP",
                    Name = "Poza pracą",
                    ShortName = "",
                    Color = 154,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 2,
                    PredefinedCode =  "OWR",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 3,
                    Code = "WS",
                    Name = "Wyjście służbowe",
                    ShortName = "",
                    Color = 111,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 3,
                    PredefinedCode =  "WS",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = 76,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 4,
                    PredefinedCode =  "SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = 77,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode =  "LN",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 6,
                    Code = "N1",
                    Name = "Nadgodziny 1",
                    ShortName = "",
                    Color = 165,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode =  "OT1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 7,
                    Code = "N2",
                    Name = "Nadgodziny 2",
                    ShortName = "",
                    Color = 8,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 7,
                    PredefinedCode =  "OT2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 8,
                    Code = "N3",
                    Name = "Nadgodziny 3",
                    ShortName = "",
                    Color = 23,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 8,
                    PredefinedCode =  "OT3",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 9,
                    Code = "N4",
                    Name = "Nadgodziny 4",
                    ShortName = "",
                    Color = 12,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 9,
                    PredefinedCode =  "OT4",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "ponad 8 h",
                    ShortName = "",
                    Color = 4,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode =  "OT5",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 11,
                    Code = "ZP",
                    Name = "Zwolnienie się pracownika",
                    ShortName = "",
                    Color = 82,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 11,
                    PredefinedCode =  "ODL",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 12,
                    Code = "NN",
                    Name = "Nieobecność nieusprawiedliwiona",
                    ShortName = "",
                    Color = 10,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "NN",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 13,
                    Code = "NU",
                    Name = "Nieobecność usprawiedliwiona",
                    ShortName = "",
                    Color = 60,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "NU",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 14,
                    Code = "DE",
                    Name = "Delegacja",
                    ShortName = "",
                    Color = 62,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "DE",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 15,
                    Code = "UW",
                    Name = "Urlop wypoczynkowy",
                    ShortName = "",
                    Color = 113,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "UW",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 16,
                    Code = "UM",
                    Name = "Urlop macierzyński",
                    ShortName = "",
                    Color = 99,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "MTL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 17,
                    Code = "UWY",
                    Name = "Urlop wychowawczy",
                    ShortName = "",
                    Color = 63,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "PTL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 18,
                    Code = "UB",
                    Name = "Urlop bezpłatny",
                    ShortName = "",
                    Color = 115,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "UPL",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 19,
                    Code = "UO",
                    Name = "Urlop okolicznościowy",
                    ShortName = "",
                    Color = 167,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "OCL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 20,
                    Code = "CH",
                    Name = "Zwolnienie chorobowe",
                    ShortName = "",
                    Color = 70,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "CH",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 21,
                    Code = "ONC",
                    Name = "Opieka nad członkiem rodziny",
                    ShortName = "",
                    Color = 136,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "ONC",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 22,
                    Code = "UWZ",
                    Name = "Urlop na żądanie",
                    ShortName = "",
                    Color = 119,
                    PeriodType =  TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode =  "UWZ",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 23,
                    Code = "DYZ",
                    Name = "Dyżur",
                    ShortName = "",
                    Color = 121,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 12,
                    PredefinedCode =  "DUT",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 24,
                    Code = "WSZ",
                    Name = "Wyjście służbowe z automatycznym zamknięciem",
                    ShortName = "",
                    Color = 134,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 18,
                    PredefinedCode =  "WSZ",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 32,
                    Code = "US1",
                    Name = "Użytkownika1",
                    ShortName = "",
                    Color = 84,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 13,
                    PredefinedCode =  "US1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 33,
                    Code = "US2",
                    Name = "Użytkownika2",
                    ShortName = "",
                    Color = 86,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode =  "US2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 34,
                    Code = "US3",
                    Name = "Użytkownika3",
                    ShortName = "",
                    Color = 88,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 15,
                    PredefinedCode =  "US3",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 35,
                    Code = "US4",
                    Name = "Użytkownika4",
                    ShortName = "",
                    Color = 92,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 16,
                    PredefinedCode =  "US4",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    },
                    new TaAttendancePeriod {
                    AttendanceTypeId = 36,
                    Code = "US5",
                    Name = "Użytkownika5",
                    ShortName = "",
                    Color = 94,
                    PeriodType =  TaAttendancePeriodType.Period,
                    BeginEventId = 17,
                    PredefinedCode =  "US5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                    }
            };
        }

        /// <summary>
        /// Sets the scenario dates, builds the employee with a one-day calendar, loads the
        /// attendance catalogue, creates four events and assigns empty lists for absences, holidays
        /// and type pairs. It overwrites every field each time, which is what lets both tests start
        /// from the same data.
        /// </summary>
        private void SetupEmployee()
        {
            // Scenario start at midnight on 6 March; the first event falls on this day.
            _fromDateTime = new DateTime(2015, 03, 06, 0, 0, 0);
            // Scenario end one minute before midnight on 8 March; no event falls on 8 March.
            _toDateTime = new DateTime(2015, 03, 08, 23, 59, 00);
            // EmploymentDate is 2 March, before every event. DismissDate is DateTime.MinValue, the
            // same value used for the other unset dates in this setup.
            _employee =
                new TaEmployee
                {
                    EmployeeId = 63,
                    EmployeeTaid = "450981382850",
                    LastName = "TESTOWSKI",
                    FirstName = "ADAM",
                    Calendar =
                        new TaCalendar()
                        {
                            CalendarId = 4,
                            CalendarName = "zmianowy",
                            CalendarYear = 2015,
                            CalendarDays = new List<TaCalendarWorkDayDef>()
                        },
                    Groupid = 6,
                    EmploymentDate = new DateTime(2015,03,02,11,35,1),
                    DismissDate = DateTime.MinValue
                };

            // The only calendar day: 7 March, an additional work day with flexible working time
            // and an 8 h norm. 6 March and 8 March have no entry in CalendarDays. All time fields
            // use base date 2001-01-01: DayDefBegin 06:00 and DayDefEnd 06:00 the next day span 24
            // hours. NightTimeEnd (06:00) has the same base date as NightTimeBegin (22:00), so its
            // timestamp is the earlier of the two. The precision values 30 and 15 are set while
            // both precision flags are false.
            TaCalendarWorkDayDef t1 =
                                        new TaCalendarWorkDayDef
                                        {
                                            WorkDayDate = new DateTime(2015, 03, 07, 0, 0, 0),
                                            DayDefinitionId = 06,
                                            Code = "DD1",
                                            Name = "nienormowany dod",
                                            ColorCode = 48,
                                            WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                            WorkingTimeType = TaWorkingTimeType.Flexible,
                                            DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
                                            DayDefEnd = new DateTime(2001, 1, 2, 6, 0, 0),
                                            StartWork = new DateTime(2001, 01, 01, 0, 0, 0),
                                            EndWork = new DateTime(2001, 01, 02, 0, 0, 0),
                                            TimeForExit = 90,
                                            LaterExitTime = DateTime.MinValue,
                                            EarlierEntryTime = DateTime.MinValue,
                                            OvertimeCalcType = 1,
                                            WorkHoursNorm = new TimeSpan(08, 00, 00),
                                            NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                                            NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                                            NumberOfShifts = 0,
                                            BegFirstShiftDate = DateTime.MinValue,
                                            BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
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
            // Adds one overtime interval whose begin and end are both 2 March 00:00, so it has
            // zero length and its date is not the calendar day's date. Its attendance type is a
            // new object with the same values as type 6 in the catalogue, not a reference to that
            // list entry.
            t1.Overtimes.Add(new TaAttendanceInterval
                                                 {
                                                     AttType = TaIntervalType.TaOvertime,
                                                     BeginInterval = new DateTime(2015, 03, 02, 0, 0, 0),
                                                     EndInterval = new DateTime(2015, 03, 02, 0, 0, 0),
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
            // CalendarDays was created empty in the employee initializer, so after this add the
            // calendar holds exactly this one day.
            _employee.Calendar.CalendarDays.Add(t1);
            // Called after the employee is built; it is independent of the employee but must
            // finish before SetupTest reads _attendancetypes.
            setupAttendanceTypes();
            // Replacing the list, rather than clearing it, gives each test a fresh event list with
            // no entries from an earlier run.
            _events = new List<TaEvent>();

            // First entry: 6 March 05:45:00 on control point "1", event type 1. 6 March has no
            // calendar day definition.
            _events.Add(new TaEvent
            {
                EventID = 436,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCD TA Reader_1/0001/T0",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 3, 6, 05, 45, 0),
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
            // Exit closing the 6 March pair at 18:02:30 on control point "2", event type 2 with
            // EventCode 16. The raw span from 05:45:00 is 12 h 17 min 30 s.
            _events.Add(new TaEvent
            {
                EventID = 547,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "PR602LCD TA Reader_1/0001/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 3, 6, 18, 02, 30),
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
            // Entry on 7 March 05:33:30, which is before the 06:00 DayDefBegin of that day's
            // definition.
            _events.Add(new TaEvent
            {
                EventID = 559,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCD TA Reader_1/0001/T0",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 3, 7, 05, 33, 30),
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
            // Exit at 12:03:00 on 7 March, 6 h 29 min 30 s after the preceding entry. This is the
            // last event, so every entry in the list has a matching later exit.
            _events.Add(new TaEvent
            {
                EventID = 581,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "PR602LCD TA Reader_1/0001/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 3, 7, 12, 03, 0),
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
            // Empty rather than null, so the engine receives a list with no absences.
            _absences = new List<TAAbsence>();
            // Empty holiday list; 7 March is marked as an additional work day only through the
            // calendar day type, not through a holiday entry.
            _holidays = new List<TaHoliday>();
            // Empty pairs list, assigned last; SetupTest passes it to the period unchanged.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
    }
}
