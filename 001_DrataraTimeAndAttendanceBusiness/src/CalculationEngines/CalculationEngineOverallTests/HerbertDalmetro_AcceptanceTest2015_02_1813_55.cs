/*
 * Builds one employee with a single-day work calendar, a catalogue of attendance types and three
 * days of entry and exit events, then runs the calculation engine over them and checks overtime
 * totals. SetupEmployee fills the shared fields and calls setupAttendanceTypes itself. SetupTest
 * then copies those fields into a new TaWorkPeriod, so it has to run second. Each test follows
 * that order, calls CalculateWorkResults on WorkPeriod, reads WorkHistory() and asserts that a
 * summed TimeSpan is zero. The engine is created once in the constructor and both tests share it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit creates one instance of a fixture by default, so both tests share these fields and the
    /// engine. Each test overwrites every input field through SetupEmployee before it calculates,
    /// so neither test relies on data left by the other.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_1813_55
    {
        /// <summary>
        /// The employee being calculated. Every event below points back to this same object through
        /// AnEmployee, and its Calendar holds the only day definition in the scenario.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the first test day. SetupTest moves it one day earlier before
        /// passing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// The last second, 23:59:59, of the third test day. SetupTest adds a day, so the work
        /// period ends at 23:59:59 on the day after it.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so the engine gets no holiday input for any day in range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Ten clock events across the three days. They are handed to the engine as EventsList in
        /// the order they are added, and that order is also time order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty, so none of the Day-type attendance types is applied through an absence.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance type catalogue from setupAttendanceTypes. Its Code values, for example
        /// "N1", are the keys the tests sum by.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Backing field for CalculationEngine. The constructor sets it and nothing in this class
        /// clears it.
        /// </summary>
        private ICalculationEngine fn;

        /// <summary>
        /// Public so the engine can be swapped before a test runs. Both tests call it only through
        /// the ICalculationEngine interface.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return fn; }
            set { fn = value; }
        }

        /// <summary>
        /// Backing field for WorkPeriod. SetupTest replaces it with a new object on every call.
        /// </summary>
        private TaWorkPeriod fp;

        /// <summary>
        /// The input passed to CalculateWorkResults. It is null until SetupTest has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return fp; }
            set { fp = value; }
        }

        /// <summary>
        /// Creates the concrete engine once per fixture instance, so both tests run their
        /// calculations on the same engine object.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_1813_55()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod. It must run after SetupEmployee:
        /// with the fields at their defaults, _fromDateTime is DateTime.MinValue, and AddDays(-1)
        /// on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The range is one day wider on each side than the test days. Midnight at the start of
            // the first day becomes midnight a day earlier, and 23:59:59 on the third day becomes
            // 23:59:59 a day later. The lists are assigned by reference, so later changes to the
            // fields' lists would show through WorkPeriod.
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
        /// Rebuilds the catalogue from scratch with 34 entries. Period entries carry a BeginEventId
        /// that matches an event type's EventTypeId. Day entries carry -1. Every entry has Holiday
        /// and ToLeaveAllowance set to false.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1, PR, counts toward work time and begins on event type 1. Every entry event
            // below has EventTypeId 1.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 2 begins on event type 2, which is the EventTypeId of every exit event below.
            // It is one of only five entries with ToWorkTime false; the others are ids 5, 11, 12
            // and 18.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 4 has ToWorkTime true, unlike type 5 below, so the two period types differ only
            // in whether their time counts toward work time.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 5 has ToWorkTime false. No event in this scenario uses its begin event type 5.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 6, code N1, begins on event type 6. That is the type of the ND1 event at
            // 15:21:39 on the middle day, and the second test sums this Code.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Types 7 to 10 follow the same pattern as type 6, with BeginEventId equal to
            // AttendanceTypeId. No event in this scenario uses event types 7 to 10.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 11 closes the run where BeginEventId equals AttendanceTypeId, from 1 through
            // 11, and has ToWorkTime false.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // From id 12 through id 22 every type is a Day period with BeginEventId -1, so none of
            // them is tied to an event type. With _absences empty, they are only part of the
            // catalogue here.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 13 is a Day period with ToWorkTime true, while type 12 above has it false.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Type 18 is the only Day period from 12 to 22, other than type 12, with ToWorkTime
            // false.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Period types resume here, and from now on BeginEventId no longer equals
            // AttendanceTypeId: type 23 begins on event type 12 and type 24 on event type 18.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // AttendanceTypeId jumps from 24 to 32 here, and later from 36 to 66. Lookups must
            // therefore go by the id value, not by list position. Types 32 to 36 begin on event
            // types 13 to 17.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Name ends with a trailing space, so a comparison against this Name must include the
            // space to match.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // From id 66 to 70 PredefinedCode is the empty string, so these entries can only be
            // told apart by Code or id. They begin on event types 39 to 43.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
            // Last entry. Type 70 begins on event type 43, the highest BeginEventId in the list.
            _attendancetypes.Add(
 new TaAttendancePeriod()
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
 }
            );
        }

        /// <summary>
        /// Resets every input field for one scenario: the test date range, the employee with a
        /// one-day calendar, the attendance catalogue, ten events and three empty lists. Tests call
        /// it before SetupTest, which reads everything set here.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 7, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 9, 23, 59, 59);
            // CalendarDays starts empty and receives exactly one definition below, for the middle
            // test day only. The first and third days have no calendar entry, although events are
            // recorded on both.
            _employee = new TaEmployee
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "002",
                                LastName = "Nowicki",
                                FirstName = "Jan",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 15,
                                                   CalendarName = "Tygodniowy 7:00 - 15:00",
                                                   CalendarYear = 2013,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 1,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // Fixed working time from 07:00 to 15:00 with an 8 hour norm. On the middle day the
            // entry at 06:58:10 is 1 min 50 s before StartWork, and the last exit at 16:59:00 is 1
            // h 59 min after EndWork. That exit falls one minute before LaterExitTime, 17:00, and
            // inside DayDefEnd, also 17:00.
            TaCalendarWorkDayDef cwd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 1, 1, 17, 0, 0),
                EarlierEntryTime = new DateTime(2001, 1, 1, 6, 0, 0),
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
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Caps PR time on this day at 8 hours with Trim set. The TaAttendancePeriod here is a
            // separate object with the same values as catalogue type 1, not a reference to it, so
            // changing one does not change the other.
            cwd.ListNormativeMaxConstraints.Add(
                new TaConstraint
                {
                    AttendancePeriod = new TaAttendancePeriod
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
                    },
                    TimeValue = new TimeSpan(8, 0, 0),
                    ActualValue = null,
                    Trim = true
                }
                );
            // Attaching the definition after adding its constraint means the calendar holds the
            // day with the cap already in place.
            _employee.Calendar.CalendarDays.Add(cwd);

            // Fills _attendancetypes. The call can go anywhere before SetupTest, because the
            // calendar above builds its own constraint period rather than reading the catalogue.
            setupAttendanceTypes();

            // Events are added in time order: four on the first day, four on the middle day and
            // two on the third day.
            _events = new List<TaEvent>();
            // First day entry at 06:58:50. This day has no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 103,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 7, 6, 58, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WE",
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście"
                },
            });

            // Exit at 11:00:59 followed by re-entry at 11:07:59, a gap of exactly 7 minutes. The
            // exit's EventTypeId 2 is the BeginEventId of catalogue type 2.
            _events.Add(new TaEvent()
            {
                EventID = 829,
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
                EventDate = new DateTime(2013, 1, 7, 11, 0, 59),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WY",
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście"
                },
            });
            // Re-entry at 11:07:59. The first day's two stretches are 4 h 02 min 09 s and 4 h 09
            // min 01 s, for 8 h 11 min 10 s in total.
            _events.Add(new TaEvent()
            {
                EventID = 830,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 7, 11, 7, 59),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WE",
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście"
                },
            });
            // First day final exit at 15:17:00, 17 minutes after the 15:00 EndWork used on the
            // middle day.
            _events.Add(new TaEvent()
            {
                EventID = 104,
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
                EventDate = new DateTime(2013, 1, 7, 15, 17, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WY",
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście"
                },
            });
            // Middle day entry at 06:58:10. This is the only day with a calendar definition and
            // the 8 hour PR cap.
            _events.Add(new TaEvent()
            {
                EventID = 105,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 8, 6, 58, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WE",
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście"
                },
            });
            // Exit at 15:20:40 flagged IsDeleted = true. The middle day's only exit without the
            // flag is at 16:59:00.
            _events.Add(new TaEvent()
            {
                EventID = 106,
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
                EventDate = new DateTime(2013, 1, 8, 15, 20, 40),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WY",
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście"
                },
            });
            // Event type 6 (ND1) at 15:21:39 on the entry controller. That matches BeginEventId 6
            // of catalogue type N1. From here to the 16:59:00 exit is 1 h 37 min 21 s, and entry
            // to this event is 8 h 23 min 29 s.
            _events.Add(new TaEvent()

            {
                EventID = 831,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 8, 15, 21, 39),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "ND1",
                    EventTypeId = 6,
                    EventCode = 20,
                    EventName = "Nadgodziny 1"
                },
            });
            // Middle day exit at 16:59:00. Entry at 06:58:10 to here spans 10 h 00 min 50 s,
            // against an 8 hour norm and cap.
            _events.Add(new TaEvent()
            {
                EventID = 832,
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
                EventDate = new DateTime(2013, 1, 8, 16, 59, 00),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WY",
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście"
                },
            });
            // Third day entry at 06:51:10, 8 min 50 s before the 07:00 StartWork used on the
            // middle day. This day has no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 107,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 9, 6, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WE",
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście"
                },
            });
            // Third day exit at 15:27:10, which gives 8 h 36 min 00 s on site for the day.
            _events.Add(new TaEvent()
            {
                EventID = 108,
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
                EventDate = new DateTime(2013, 1, 9, 15, 27, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    Predefined = true,
                    PredefinedCode = "WY",
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście"
                },
            });
            // The last three inputs are set to empty lists rather than left null, so SetupTest
            // hands the engine empty collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Expects no overtime in total across the widened period, despite the ND1-type event on
        /// the middle day and the time past EndWork on all three days.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_07_2013_01_09IsOvertimeOK()
        {
            // Setup comes first, because SetupTest reads the fields it fills.
            SetupEmployee();

            SetupTest();

            // Runs the calculation on the WorkPeriod built just above. The engine object is the
            // one shared with the other test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is read only after CalculateWorkResults has run on this test's
            // WorkPeriod.
            TaWorkHistory workhistory = CalculationEngine.WorkHistory();
            // Sums all overtime in the history into one TimeSpan, which the assertion compares
            // with zero.
            var work = workhistory.GetOvertimesSum();
            // TimeSpan equality is exact, so even one second of overtime anywhere in the range
            // fails the test.
            Assert.AreEqual(new TimeSpan(0, 0, 0), work);
        }

        /// <summary>
        /// Expects zero time under attendance code N1, the type whose BeginEventId 6 matches the
        /// ND1 event at 15:21:39 on the middle day.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_07_2013_01_09IsOvertimeN1OK()
        {
            // Rebuilds all inputs, so this test does not depend on which test NUnit runs first.
            SetupEmployee();

            SetupTest();

            // Same calculation on the same engine object as the first test, with freshly built
            // input.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistory = CalculationEngine.WorkHistory();
            // Looks up the sum by attendance Code "N1", not by PredefinedCode "OT1" or by the
            // event's "ND1".
            var work = workhistory.GetAttendanceSumCalcTimePeriod("N1");
            // Expects exactly zero, so the 1 h 37 min 21 s between the ND1 event and the 16:59:00
            // exit must not be counted under N1.
            Assert.AreEqual(new TimeSpan(0, 0, 0), work);
        }


    }
}
