/*
 * Runs acceptance checks of RmDrataraTaCalculationEngine for one employee over 3 to 5 January
 * 2013. The input is built by hand: a calendar with a single fixed 06:00–14:00 working day on 4
 * January, a 34-entry attendance type catalogue, and nine clock events, three of them marked
 * deleted. SetupEmployee fills the shared private fields. SetupTest packs those fields into a
 * TaWorkPeriod whose range is widened by a day on each side. Each test then calls
 * CalculateWorkResults, reads WorkHistory and asserts one total. SetupEmployee has to run before
 * SetupTest, because SetupTest only copies whatever the fields hold when it is called.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture with two tests. Both tests use the engine created in the constructor, and each
    /// rebuilds all of its input itself. With NUnit's default of one fixture instance, the second
    /// test's setup calls replace every field with new objects rather than clearing them.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_02_1912_05
    {
        /// <summary>
        /// Engine under test. It is public and has a setter, so another ICalculationEngine can be
        /// assigned in place of the one the constructor creates before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Employee placed in the work period and in every event's AnEmployee, so all nine events
        /// refer to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range. SetupTest subtracts a day from it, so it must already hold a
        /// real date: at its default DateTime.MinValue, AddDays(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, set to 23:59:59 of the last day. SetupTest adds a day, giving
        /// 2013-01-06 23:59:59 as the period end.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and attendance type pairs all stay empty in this scenario. They are
        /// set to new lists rather than left null before SetupTest passes them on.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events, kept in EventDate order and built by SetupEmployee.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue filled by setupAttendanceTypes. The work period receives this
        /// list as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Input for CalculateWorkResults. Each SetupTest call rebuilds it from the fields above.
        /// It is public, so it can be inspected or replaced between setup and calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the one engine instance the fixture uses. Nothing in the fixture resets it
        /// between tests; each test only passes it a freshly built work period.
        /// </summary>
        public WelremexTalleza_AcceptanceTest2015_02_1912_05()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod and widens the range by one day
        /// on each side. For example, 2013-01-03 00:00:00 to 2013-01-05 23:59:59 becomes 2013-01-02
        /// 00:00:00 to 2013-01-06 23:59:59. It reads every field, so SetupEmployee must have run
        /// first.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // Every property comes from the fields. Employee is the same object the events
            // reference through AnEmployee.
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
        /// Builds the 34-entry attendance type catalogue. Entries with PeriodType.Period give the
        /// event that opens them in BeginEventId. The eleven PeriodType.Day entries, ids 12 to 22,
        /// carry BeginEventId -1. The ids are not contiguous: they run 1–24, 32–36 and 66–70.
        /// Holiday and ToLeaveAllowance are false on every entry.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list on each call, so calling this method twice replaces the catalogue instead
            // of duplicating its entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // For ids 1 to 11, BeginEventId equals AttendanceTypeId. From id 23 on, the two
            // numbers differ.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
                ToLeaveAllowance = false
            });
            // One of five entries with ToWorkTime false; the others are ids 5, 11, 12 and 18.
            // Every other entry has ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // Same values as the AttendanceType attached to the calendar day's break in
            // SetupEmployee, but that break gets its own separate instance.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // Ids 6 to 10 form a run with PredefinedCode OT1 to OT5 and BeginEventId 6 to 10.
            _attendancetypes.Add(new TaAttendancePeriod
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
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Last entry of the 1–11 run where BeginEventId equals the id. It also has ToWorkTime
            // false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // First Day-type entry. From here to id 22 every entry has PeriodType.Day and
            // BeginEventId -1 instead of an event id.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Differs from id 12 only in codes, name, colour and ToWorkTime, which is true here
            // and false there.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // Besides id 12, the only Day-type entry with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // Ids 23 and 24 take BeginEventId 12 and 18, while ids 32 to 36 take 13 to 17. The
            // begin event numbers therefore do not follow the id order.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            // Ids 66 to 70 are the only entries with an empty PredefinedCode. They open on
            // BeginEventId 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
            _attendancetypes.Add(new TaAttendancePeriod
            {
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
        /// Builds every input except the work period itself. That covers the dates, the employee
        /// and its calendar, the attendance catalogue through setupAttendanceTypes, the nine
        /// events, and the empty holiday, absence and pair lists. It must run before SetupTest.
        /// Calling it again replaces all of these with new objects.
        /// </summary>
        private void SetupEmployee()
        {

            // The scenario spans 3 to 5 January 2013, but only 4 January gets a calendar day, and
            // no event falls on 5 January.
            _fromDateTime = new DateTime(2013, 1, 3, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 05, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list, and the single working day
            // below is added afterwards. EmploymentDate and DismissDate are left at
            // DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar()
                {
                    CalendarId = 16,
                    CalendarName = "Produkcja II",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
                };
            // Fixed-time working day for 4 January only. Its time-of-day fields carry the date
            // 2001-01-01, while WorkDayDate holds the real day. The day window is 05:00–16:00 and
            // planned work is 06:00–14:00, which matches the 8-hour WorkHoursNorm. The night
            // window, 22:00–06:00, crosses midnight. Both precision flags are off even though
            // precision values 30 and 15 are set.
            TaCalendarWorkDayDef wd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 04, 0, 0, 0),
                DayDefinitionId = 11,
                Code = "Z1",
                Name = "Zmiana 06:00 - 14:00",
                ColorCode = 86,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 16, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 14, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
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
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>()
            };
            // One breakfast break, 09:00–09:15 (15 minutes), dated 2010-03-03. Its attendance type
            // repeats the values of id 4 from the catalogue. The Overtimes, Shifts and constraint
            // lists stay empty.
            wd.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2010, 3, 3, 9, 0, 0),
                EndInterval = new DateTime(2010, 3, 3, 9, 15, 0),
                AttendanceType = new TaAttendancePeriod
                {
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
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // Adds the day to the list the calendar already holds, so the calendar ends up with
            // exactly one day.
            _employee.Calendar.CalendarDays.Add(wd);
            // Fills _attendancetypes here, so it is ready before SetupTest copies it into the work
            // period.
            setupAttendanceTypes();
            // Events are added in EventDate order, but their EventIDs are not in order. Events
            // 235, 236 and 237 are marked deleted; the other six are not.
            _events = new List<TaEvent>();
            // Entry at 05:59:50 on 3 January, marked IsDeleted.
            _events.Add(new TaEvent
            {
                EventID = 235,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0x0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 3, 5, 59, 50),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Undeleted entry at 06:12 on 3 January. Together with the 13:15 exit below, it spans
            // 7 h 03 min.
            _events.Add(new TaEvent
            {
                EventID = 827,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0x0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 03, 6, 12, 0),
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
            // Exit typed WY (EventTypeId 2, EventCode 16), although it is recorded on controller
            // "1", which carries the entry events elsewhere in this data.
            _events.Add(new TaEvent
            {
                EventID = 828,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0x0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 03, 13, 15, 0),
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
            // Deleted exit at 14:11, one minute before the next entry.
            _events.Add(new TaEvent
            {
                EventID = 236,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0x0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 3, 14, 11, 0),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Undeleted entry at 14:12. Together with the 15:12 exit below, it spans exactly 1 h.
            _events.Add(new TaEvent
            {
                EventID = 825,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0x0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 03, 14, 12, 0),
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
            // Last undeleted event on 3 January. No event is dated 3 January after it.
            _events.Add(new TaEvent
            {
                EventID = 826,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0x0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 03, 15, 12, 0),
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
            // Deleted entry at 06:01 on 4 January, one minute after the planned 06:00 start.
            _events.Add(new TaEvent
            {
                EventID = 237,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0x0,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 04, 6, 1, 0),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Entry typed WE (EventTypeId 1) at 14:02 on 4 January, although it is recorded on
            // controller "2". It falls 2 minutes after the planned 14:00 end and inside the
            // 05:00–16:00 day window.
            _events.Add(new TaEvent
            {
                EventID = 829,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0x0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 04, 14, 2, 0),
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
            // Exit at 15:51:10, which is 1 h 49 min 10 s after the 14:02 entry and before the
            // 16:00 DayDefEnd.
            _events.Add(new TaEvent
            {
                EventID = 238,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0x0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0x0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 01, 04, 15, 51, 10),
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
            // Absences, holidays and attendance type pairs reach the work period as empty lists,
            // not null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks that GetCalcTimePeriod returns zero for the range. The only undeleted events on
        /// the calendar's single working day are the 14:02 entry and the 15:51:10 exit, and both
        /// come after the 14:00 planned end.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_03_2013_01_05IsWorkTimeOK()
        {
            // Order matters here: SetupEmployee fills the fields that SetupTest reads.
            SetupEmployee();
            SetupTest();
            // Calculates on the period built just above. WorkHistory is read only after this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // History object after the calculation. The two tests read different totals from it.
            var wh = CalculationEngine.WorkHistory();
            // retLCD holds GetCalcTimePeriod's result here and GetTimePeriod's in the other test.
            var retLCD = wh.GetCalcTimePeriod();
            // TimeSpan(0, 0, 0) is zero. AreEqual takes the expected value first and the actual
            // value second.
            Assert.AreEqual(new TimeSpan(0, 0, 0), retLCD);
        }
        /// <summary>
        /// Checks GetTimePeriod for the same input. The expected TimeSpan(1, 49, 0) is 1 h 49 min.
        /// For comparison, the 14:02 entry and 15:51:10 exit on 4 January are 1 h 49 min 10 s
        /// apart, while the undeleted pairs on 3 January span 7 h 03 min and 1 h.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_03_2013_01_05IsTotalTimeOK()
        {
            // Same setup order as the other test, so this test does not depend on state left by
            // it.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var retLCD = wh.GetTimePeriod();
            // An exact TimeSpan comparison, so a result differing by even one second fails the
            // assertion.
            Assert.AreEqual(new TimeSpan(1, 49, 0), retLCD);
        }
    }

}
