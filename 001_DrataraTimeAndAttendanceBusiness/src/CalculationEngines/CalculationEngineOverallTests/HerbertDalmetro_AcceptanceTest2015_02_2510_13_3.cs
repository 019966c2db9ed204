/*
 * Builds a three-day time-and-attendance scenario for one employee, runs it through
 * RmDrataraTaCalculationEngine and checks the totals the engine reports. SetupEmployee fills the
 * fixture fields: the date range, the employee and its one-day calendar, the attendance type
 * catalogue, the clock events, and empty absence, holiday and pair lists. SetupTest then copies
 * those fields into a new TaWorkPeriod. Each test calls the two setups in that order, runs
 * CalculateWorkResults on WorkPeriod, reads WorkHistory from the same engine and compares one sum
 * with a fixed TimeSpan. The fields, the period and the engine are instance state, so a test that
 * skipped SetupEmployee would build its period from whatever an earlier test left or from unset
 * fields.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {

    // General TestCase
    // 
    // CalendarName: 'Tygodniowy 7:00 - 15:00'
    // DayDef : 'Dzień roboczy 7-15'
    // CalendarDate: 2013-01-08 - 2013-01-10
    //  

    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2510_13_3 {

        #region Fields

        /// <summary>
        /// The employee whose calendar holds the scenario's only day definition; SetupTest passes
        /// it to the work period as it is.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range, midnight of 2013-01-08; SetupTest moves the work period
        /// start one day earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario range, midnight of 2013-01-10; SetupTest moves the work period end
        /// one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Created empty by SetupEmployee, so the scenario supplies no holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in the order they are added: an entry and an exit on 2013-01-08, then an
        /// entry, a lunch-break event and an exit on 2013-01-09, all for _employee.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Created empty by SetupEmployee, so the scenario supplies no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue built by setupAttendanceTypes. The tests request sums by the
        /// Code values set there, such as "PR" and "N5", so those codes must stay in the list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty by SetupEmployee, so the scenario supplies no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion Fields


        #region Ctor

        /// <summary>
        /// Creates the engine once for each fixture instance. By default NUnit runs all five tests
        /// of a fixture on one instance, so this single engine object serves every
        /// CalculateWorkResults call. Each test reads WorkHistory right after its own calculation.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2510_13_3() {
             CalculationEngine = new RmDrataraTaCalculationEngine();

        }

        #endregion Ctor



        #region Properties
        /// <summary>
        /// The engine under test, held through the interface. The tests use only
        /// CalculateWorkResults and WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest rebuilds it for every test, so no test reuses
        /// a period object built by another.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion Properties


        #region Methods

        /// <summary>
        /// Wraps the current fixture fields in a new TaWorkPeriod, so SetupEmployee must run first
        /// or the period gets default dates and null lists.
        /// </summary>
        private void SetupTest() {
            
            if (WorkPeriod != null) WorkPeriod = null;
            // AddDays(-1) and AddDays(1) pad the range by a day on each side. 2013-01-08 00:00
            // becomes 2013-01-07 00:00 and 2013-01-10 00:00 becomes 2013-01-11 00:00, so the
            // period spans four whole days around the events.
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
        /// Replaces _attendancetypes with a new list, so calling it again starts over rather than
        /// adding duplicates. Every Period type has a positive BeginEventId and every Day type uses
        /// -1. ToWorkTime is false for exactly six entries: PP, PO, N5, ZP, NN and UB. Holiday and
        /// ToLeaveAllowance are false on every entry.
        /// </summary>
        private void setupAttendanceTypes() {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR, the work type, has ToWorkTime true. Its BeginEventId 1 equals the EventTypeId of
            // the entry events (WE) in _events. The attendance test sums by this code and expects
            // the same 7 h 51 min as the overall calculated time.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false});
            // PP has ToWorkTime false. Its BeginEventId 2 equals the EventTypeId of the exit
            // events (WY) in _events.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                PredefinedCode = "OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false});
            // WS has ToWorkTime true. No event in this scenario uses EventTypeId 3, the
            // BeginEventId here.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = 111,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                PredefinedCode = "WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false });
            // PO has ToWorkTime false. Its BeginEventId 5 equals the EventTypeId of the 14:51
            // event on 2013-01-09 (predefined code OBD), the only event of that type in the
            // scenario.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = 77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                PredefinedCode = "LN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // N1 to N4 (ids 6 to 9) are Period types with ToWorkTime true. The same N1 values
            // appear again on the 30-minute overtime interval of the day definition.
            _attendancetypes.Add(new TaAttendancePeriod {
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
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny 2",
                ShortName = "",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 8,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 9,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Unlike N1 to N4, N5 has ToWorkTime false. Its values are repeated on the zero-length
            // overtime interval of the day definition, and the last test expects its sum to be
            // zero.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // ZP has ToWorkTime false. Its BeginEventId 11 is the last of the consecutive ids 1 to
            // 11 that match AttendanceTypeId one for one.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 11,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = 82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                PredefinedCode = "ODL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // From here through id 22 every type is PeriodType.Day with BeginEventId -1, so none
            // shares an id with an event type in _events. Among these, NN and UB have ToWorkTime
            // false and the rest true.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 12,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =  -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 14,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = 62,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 15,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = 113,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 16,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = 99,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "MTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 17,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = 63,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "PTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 18,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = 115,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UPL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 19,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = 167,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "OCL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = 70,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = 136,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // DYZ returns to PeriodType.Period with BeginEventId 12, the next after the 1 to 11
            // used by ids 1 to 11.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 23,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = 121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                PredefinedCode = "DUT",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // WSZ takes BeginEventId 18, while ids 32 to 36 below take 13 to 17. The BeginEventId
            // order therefore differs from the list order.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 24,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = 134,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Indexes 0 to 23 hold ids 1 to 24, but index 24 holds id 32, and ids later jump from
            // 36 to 66. From here on, the list position and AttendanceTypeId no longer line up, so
            // look entries up by id or Code.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 34,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = 88,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                PredefinedCode = "US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 35,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = 92,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                PredefinedCode = "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false

            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false

            });
            // S1 to S3 and the two breaks after them (ids 66 to 70) have an empty PredefinedCode.
            // Every earlier entry has a non-empty one.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 66,
                Code = "S1",
                Name = "Praca na Stanowisku 1",
                ShortName = "",
                Color = 49,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 39,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false

            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 67,
                Code = "S2",
                Name = "Praca na Stanowisku 2",
                ShortName = "",
                Color = 66,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 40,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 68,
                Code = "S3",
                Name = "Praca na Stanowisku 3",
                ShortName = "",
                Color = 80,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 41,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false

            });
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 69,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = 52,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 42,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // P15 is the last of 34 entries: ids 1 to 24, 32 to 36 and 66 to 70.
            _attendancetypes.Add(new TaAttendancePeriod {
                AttendanceTypeId = 70,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = 51,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 43,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Builds every input except the work period: the date range, the employee and its one
        /// calendar day with two overtime intervals, the attendance catalogue and the five events.
        /// Every collection and object is created anew on each call, so each test starts from
        /// identical data whatever an earlier test did with the previous objects.
        /// </summary>
        private void SetupEmployee() {
            // Only the date is set, so both bounds fall at midnight. The range covers 2013-01-08
            // to 2013-01-10 before SetupTest pads it.
            _fromDateTime = new DateTime(2013, 01, 08);
            _toDateTime = new DateTime(2013, 01, 10);

            // The calendar starts with an empty CalendarDays list, and only 2013-01-09 is added
            // below. So 2013-01-08 has clock events but no day definition, and 2013-01-10 has
            // neither.
            _employee = new TaEmployee {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate =DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Day definition for 2013-01-09. StartWork 7:00 to EndWork 15:00 is 8 hours, equal to
            // WorkHoursNorm, and DayDefBegin 5:00 to DayDefEnd 18:00 encloses it. NightTimeEnd
            // (6:00) is earlier than NightTimeBegin (22:00). Begin and end precision are both 30
            // with both margins 5, TimeForExit is 90, and LaterExitTime is 16:00.
            var taCalendarWorkDay1 = new TaCalendarWorkDayDef {
                WorkDayDate = new DateTime(2013, 01, 09),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001,1,1,5,0,0),
                DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 1, 1, 16, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8,0,0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5 ,
                DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(), 
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // First overtime interval: BeginInterval and EndInterval are both 08:00, so it spans
            // zero minutes. Its attendance type is a separate object with the same values as N5 in
            // the catalogue.
            taCalendarWorkDay1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 02, 25,8,0,0),
                EndInterval = new DateTime(2015, 02, 25,8,0,0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "Czas na wyjście",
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
            // Second overtime interval, 08:00 to 08:30, which spans 30 minutes and is typed as a
            // separate copy of N1. The overtime test still expects a total of zero for the period.
            taCalendarWorkDay1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 02, 25, 8, 0, 0),
                EndInterval = new DateTime(2015, 02, 25, 8, 30, 0),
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


            // Attaches the day only after both overtimes are added to it, leaving CalendarDays
            // with this single entry.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDay1);
            // SetupTest reads _attendancetypes, so this call must stay inside SetupEmployee or
            // otherwise run before SetupTest.
            setupAttendanceTypes();
            // The events below reference _employee, so this block must come after the employee is
            // built.
            _events = new List<TaEvent>();
            // Entry on 2013-01-08 at 06:58:10 with EventTypeId 1 (WE). Up to the 15:20:40 exit
            // below, the raw span is 8 h 22 min 30 s, on a date with no day definition.
            _events.Add(new TaEvent {EventID = 105, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0 , ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 01, 08,06,58,10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Exit on 2013-01-08 at 15:20:40 with EventTypeId 2 (WY), recorded on controller "2".
            _events.Add(new TaEvent {EventID = 106, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0 , ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 01, 8, 15, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }  });

            // Entry on 2013-01-09 at 06:51:10, which is 8 min 50 s before StartWork 7:00 and 1 h
            // 51 min 10 s after DayDefBegin 5:00.
            _events.Add(new TaEvent {EventID = 107, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0 , ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 01, 9,06,51,10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }});
            // Lunch-break event with EventTypeId 5, equal to PO's BeginEventId, recorded on the
            // entry controller "1". From StartWork 7:00 to 14:51 is 7 h 51 min, the value the
            // work-time tests expect.
            _events.Add(new TaEvent {EventID = 826, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0 , ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
                EventDate = new DateTime(2013, 01, 9, 14, 51, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 5, EventCode = 19, EventName = "Przerwa obiadowa", Predefined = true, PredefinedCode = "OBD" } });
            // Exit at 15:27:10, which is 27 min 10 s after EndWork 15:00 and before LaterExitTime
            // 16:00. From the 06:51:10 entry the raw span is 8 h 36 min, three minutes short of
            // the 8 h 39 min the total-time test expects.
            _events.Add(new TaEvent {EventID = 108, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0 , ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro",IsActive = false, AttypeId = 0, IpAddress = "", IpPort=0},
                EventDate = new DateTime(2013, 01, 9,15, 27,10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }});


            // The three remaining lists are created empty rather than left null, so SetupTest
            // never passes null for absences, holidays or pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
 
        #endregion Methods

        /// <summary>
        /// Checks the calculated work time over the whole period against 7 h 51 min.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeOK() {

            // Order matters: SetupEmployee fills the fields that SetupTest copies into WorkPeriod.
            SetupEmployee();
            SetupTest();
            var result = CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is taken from the same engine right after CalculateWorkResults for this
            // test's period.
            var taWorkHistory = CalculationEngine.WorkHistory();
            var actualWorkTime = taWorkHistory.GetCalcTimePeriod();
            // 7 h 51 min is 14:51 minus StartWork 7:00 on 2013-01-09.
            Assert.AreEqual(new TimeSpan(7, 51, 0), actualWorkTime);
        }

        /// <summary>
        /// Checks the total time through GetTimePeriod, the method without the Calc prefix used in
        /// the first test.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsTotalTimeOK() {
            SetupEmployee();
            SetupTest();

            var result = CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var actualTotalTime = taWorkHistory.GetTimePeriod();
            // The expected 8 h 39 min is three minutes more than the raw 06:51:10 to 15:27:10 span
            // of 8 h 36 min on 2013-01-09.
            Assert.AreEqual(new TimeSpan(8, 39, 0), actualTotalTime);
        }

        /// <summary>
        /// Checks that the calculated time for attendance code "PR" alone matches the overall
        /// calculated time.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeAttendanceOK() {

            SetupEmployee();
            SetupTest();
            var result = CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // Sums the calculated time for the catalogue entry with Code "PR".
            var actualWorkTimePR = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Same 7 h 51 min as the first test, so the expected calculated time is all PR.
            Assert.AreEqual(new TimeSpan(7, 51, 0), actualWorkTimePR);
        }

        /// <summary>
        /// Checks the overtime total for the period.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeOK() {

            SetupEmployee();
            SetupTest();
            var result = CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            var actualWorkTimeN1 = taWorkHistory.GetOvertimesSum();
            // Zero is expected, although the day definition lists a 30-minute N1 interval and the
            // exit is 27 min 10 s after EndWork.
            Assert.AreEqual(new TimeSpan(00, 00, 0), actualWorkTimeN1);
        }

        /// <summary>
        /// Checks the time summed for code "N5", the type with ToWorkTime false whose overtime
        /// interval spans zero minutes.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeN5OK() {

            SetupEmployee();
            SetupTest();
            var result = CalculationEngine.CalculateWorkResults(WorkPeriod);
            var taWorkHistory = CalculationEngine.WorkHistory();
            // Uses GetAttendanceSumTimePeriod, the method without the Calc prefix, unlike the PR
            // test.
            var actualWorkTimeN1 = taWorkHistory.GetAttendanceSumTimePeriod("N5");
            // Zero is expected for N5.
            Assert.AreEqual(new TimeSpan(00, 00, 0), actualWorkTimeN1);
        }
    }
}
