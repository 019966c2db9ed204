/*
 * Acceptance tests for the time-and-attendance calculation engine. They build one employee, a
 * catalogue of attendance types, a single calendar day definition and six clock events, then check
 * the work and overtime totals. SetupEmployee fills the private fields and calls
 * setupAttendanceTypes part-way through. SetupTest then wraps those fields into a new TaWorkPeriod
 * held by the WorkPeriod property. Every test runs the same sequence: SetupEmployee, SetupTest,
 * CalculateWorkResults on the engine created in the constructor, then WorkHistory to read the
 * results. SetupTest depends on SetupEmployee having run first, and results are read only after
 * the calculation.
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
    /// Each test rebuilds every input from scratch before calculating, so no test depends on data
    /// left behind by another. The engine object is created once per fixture instance in the
    /// constructor and is reused by every test that runs on that instance.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_03_0313_12
    {
        #region Data

        /// <summary>
        /// The single employee that the calendar and all six events refer to; each event holds this
        /// same object in AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the employee's range, 2013-01-02 00:00. Until SetupEmployee sets it, it holds
        /// DateTime.MinValue, and SetupTest's AddDays(-1) on that value would throw
        /// ArgumentOutOfRangeException. That is one concrete reason SetupEmployee must run first.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the employee's range, 2013-01-04 23:59; SetupTest moves it one day later when
        /// building the work period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays for the work period; SetupEmployee sets this to an empty list, not null.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events: three entry/exit pairs, one pair for each day from 2 to 4 January
        /// 2013.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the work period; created as an empty list in SetupEmployee.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue filled by setupAttendanceTypes: 34 entries whose ids are not
        /// contiguous (1–24, 32–36, 66–70).
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs; created empty, so the work period carries no pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion
        /// <summary>
        /// Engine under test, held through its interface. The tests call only CalculateWorkResults
        /// and WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Work period handed to the engine. SetupTest replaces it on every call, so each
        /// calculation receives a newly built object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        public WelremexTalleza_AcceptanceTest2015_03_0313_12()
        {
            // The concrete engine is built here once rather than in each test. Every test calls
            // CalculateWorkResults again before WorkHistory, so each assertion reads the result of
            // the calculation that test just ran on this instance.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Wraps the fields set by SetupEmployee into a new TaWorkPeriod. The lists are assigned by
        /// reference, so the work period and the fields point at the same collections.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;

            // The period is one day wider than the employee's range on each side. For example,
            // 2013-01-02 00:00 to 2013-01-04 23:59 becomes 2013-01-01 00:00 to 2013-01-05 23:59.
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
        /// Fills _attendancetypes with 34 attendance types. Types with PeriodType.Period carry a
        /// positive BeginEventId, and no two share one. The PeriodType.Day types (ids 12 to 22) all
        /// have BeginEventId -1. ToWorkTime is false only for ids 2, 5, 11, 12 and 18. Holiday and
        /// ToLeaveAllowance are false on every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so calling this again replaces the catalogue
            // rather than appending duplicates to it.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Id 1, code "PR". Its BeginEventId 1 equals the EventTypeId of every entry event
            // built in SetupEmployee, and it counts toward work time.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 2, code "PP". Its BeginEventId 2 equals the EventTypeId of every exit event, and
            // its ToWorkTime is false.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 3, code "WS": a Period type begun by event id 3 that counts toward work time.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 4, code "SN": a Period type with ToWorkTime true, unlike "PO" at id 5 just below.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 5, code "PO": a Period type with ToWorkTime false.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Ids 6 to 10 are codes N1 to N5, with predefined codes OT1 to OT5 and a BeginEventId
            // equal to their own id. The calendar day's overtime interval in SetupEmployee carries
            // the same field values as this id 6 entry.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 7, code "N2"; the pattern of BeginEventId equal to the id continues.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 11, code "ZP": the last of the contiguous Period types 1 to 11, with ToWorkTime
            // false.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // First of the Day types, ids 12 to 22, which use BeginEventId -1 where Period types
            // use a positive event id. "NN" here has ToWorkTime false, while "NU" at id 13 has it
            // true.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 13, code "NU": a Day type counted toward work time.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 14, code "DE": a Day type with ToWorkTime true.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 15, code "UW": a Day type with PredefinedCode equal to its Code.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 16, code "UM": its PredefinedCode "MTL" differs from its Code.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 18, code "UB": apart from id 12, the only Day type with ToWorkTime false.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 20, code "CH": a Day type with ToWorkTime true.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 22, code "UWZ": the last Day type.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 23 returns to the Period type. Its BeginEventId 12 follows on from the event ids
            // 1 to 11 used by ids 1 to 11.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 24 takes BeginEventId 18 rather than 13, because ids 32 to 36 below use 13 to 17.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Ids jump from 24 to 32 here. Ids 32 to 36 use codes US1 to US5, with PredefinedCode
            // equal to Code and BeginEventId 13 to 17.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 36, code "US5": its Name ends with a trailing space.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Ids 66 to 70 use BeginEventId 39 to 43 and an empty PredefinedCode, unlike every
            // earlier entry.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
            // Id 70, code "P15": the last entry, bringing the catalogue to 34 types.
            _attendancetypes.Add(
                    new TaAttendancePeriod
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
        /// Builds every input except the work period itself. That means the date range, the
        /// employee with a 2013 calendar holding one day definition, the attendance types, six
        /// clock events, and empty absence, holiday and pair lists. SetupTest reads every field set
        /// here, so this must run first.
        /// </summary>
        private void SetupEmployee()
        {
            // Start of the range: midnight on 2 January 2013.
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            // End of the range: 23:59 on 4 January 2013, one minute short of midnight, so the
            // range spans three calendar days.
            _toDateTime = new DateTime(2013, 1, 4, 23, 59, 0);
            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar's day list
            // starts empty and receives its single definition further down.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Testowy",
                FirstName = "Adam",
                Calendar =
                    new TaCalendar
                    {
                        CalendarId = 16,
                        CalendarName = "Produkcja II",
                        CalendarYear = 2013,
                        CalendarDays = new List<TaCalendarWorkDayDef>()
                    },
                Groupid = 3,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
                                                            

            // The only calendar day, for 3 January 2013; 2 and 4 January have events but no day
            // definition. Its time fields share the date 2001-01-01 and differ in time of day. The
            // day window runs 05:00 to 16:00, and work runs 06:00 to 14:00, whose 8 hours equal
            // WorkHoursNorm. Night time runs 22:00 to 06:00, so its end is earlier in the day than
            // its begin. Overtimes and the other lists are created here; Overtimes must exist
            // before the Add below, or that call would throw NullReferenceException.
            var calendarDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 3),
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
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // Adds one overtime interval of type N1, dated 2015-03-03, whose begin and end are
            // both 06:00, so its length is zero. Its AttendanceType is a new object with the same
            // values as catalogue id 6, not the catalogue entry itself.
            calendarDay.Overtimes.Add(
                new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 3, 3, 6, 0, 0),
                    EndInterval = new DateTime(2015, 3, 3, 6, 0, 0),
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

            // Attaches the day definition to the employee's calendar, whose list was created empty
            // above.
            _employee.Calendar.CalendarDays.Add(calendarDay);
            // The attendance catalogue is rebuilt here, so each SetupEmployee call replaces it
            // together with the other fields.
            setupAttendanceTypes();
            // Six events in time order, one entry and one exit per day. On 2 Jan they run 05:51:30
            // to 14:20:40 (8h29m10s), on 3 Jan 05:59:50 to 14:11:00 (8h11m10s), and on 4 Jan
            // 06:01:00 to 15:51:10 (9h50m10s). Entries use EventTypeId 1 with EventCode 0 at
            // control point "1", and exits use EventTypeId 2 with EventCode 16 at control point
            // "2". IsDeleted is false on all six.
            _events = new List<TaEvent>()
                {
                    new TaEvent
                    {
                        // EventIDs run from 233 to 238 in the same order as the event dates.
                        EventID = 233,
                        AnEmployee = _employee,
                        EventController =
                            new TaControlPoint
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
                        EventDate = new DateTime(2013, 1, 2, 5, 51, 30),
                        IsDeleted = false,
                        TaType =
                            new TaEventType
                            {
                                EventTypeId = 1,
                                EventCode = 0,
                                EventName = "Wejście",
                                Predefined = true,
                                PredefinedCode = "WE"
                            }
                    },
                    new TaEvent
                     {
                         EventID = 234,
                         AnEmployee = _employee,
                         EventController =
                             new TaControlPoint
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
                         EventDate = new DateTime(2013, 1, 2, 14, 20, 40),
                         IsDeleted = false,
                         TaType =
                             new TaEventType
                             {
                                 EventTypeId = 2,
                                 EventCode = 16,
                                 EventName = "Wyjście",
                                 Predefined = true,
                                 PredefinedCode = "WY"
                             }
                     },
                     new TaEvent
                     {
                         EventID = 235,
                         AnEmployee = _employee,
                         EventController =
                             new TaControlPoint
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
                         EventDate = new DateTime(2013, 1, 3, 5, 59, 50),
                         IsDeleted = false,
                         TaType =
                             new TaEventType
                             {
                                 EventTypeId = 1,
                                 EventCode = 0,
                                 EventName = "Wejście",
                                 Predefined = true,
                                 PredefinedCode = "WE"
                             }
                     },
                    new TaEvent
                     {
                         EventID = 236,
                         AnEmployee = _employee,
                         EventController =
                             new TaControlPoint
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
                         EventDate = new DateTime(2013, 1, 3, 14, 11, 00),
                         IsDeleted = false,
                         TaType =
                             new TaEventType
                             {
                                 EventTypeId = 2,
                                 EventCode = 16,
                                 EventName = "Wyjście",
                                 Predefined = true,
                                 PredefinedCode = "WY"
                             }
                     },
                     new TaEvent
                     {
                         EventID = 237,
                         AnEmployee = _employee,
                         EventController =
                             new TaControlPoint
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
                         EventDate = new DateTime(2013, 1, 4, 6, 1, 00),
                         IsDeleted = false,
                         TaType =
                             new TaEventType
                             {
                                 EventTypeId = 1,
                                 EventCode = 0,
                                 EventName = "Wejście",
                                 Predefined = true,
                                 PredefinedCode = "WE"
                             }
                     },
                    new TaEvent
                     {
                         EventID = 238,
                         AnEmployee = _employee,
                         EventController =
                             new TaControlPoint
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
                         EventDate = new DateTime(2013, 1, 4, 15, 51, 10),
                         IsDeleted = false,
                         TaType =
                             new TaEventType
                             {
                                 EventTypeId = 2,
                                 EventCode = 16,
                                 EventName = "Wyjście",
                                 Predefined = true,
                                 PredefinedCode = "WY"
                             }
                     }
                };

            // Absences, holidays and pairs are set to empty lists rather than null, so SetupTest
            // hands empty collections to the work period.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects the total calculated work time across the whole history to be 8 hours. That
        /// equals both the 06:00–14:00 span and the WorkHoursNorm of the single calendar day, 3
        /// January.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_02_2013_01_04IsWorkTimeOK()
        {
            // SetupTest copies the fields this call sets, so the two calls cannot be swapped.
            SetupEmployee();
            SetupTest();
            // The calculation must finish before WorkHistory is read, because the history returned
            // reflects this run.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod takes no date, so this checks a total over the whole history
            // rather than a single day.
            TimeSpan workTime = workHistory.GetCalcTimePeriod();
            // TimeSpan equality is exact, so a result such as 8:00:10 would fail. The raw event
            // times carry seconds, for example 05:59:50.
            Assert.AreEqual(new TimeSpan(8, 0, 0), workTime);
        }

        /// <summary>
        /// Expects the sum of all overtime in the history to be exactly 2 hours.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_02_2013_01_04IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Same sequence as the other tests; the calculation reruns on the shared engine
            // instance before results are read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // GetOvertimesSum totals overtime across the whole history, with no date or type
            // filter.
            TimeSpan overtime = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(2, 0, 0), overtime);
        }

        /// <summary>
        /// Expects the same 2 hours when summing only code "N1", so all the overtime the previous
        /// test counts must fall under N1. The calendar day's only overtime interval is of that
        /// type.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_02_2013_01_04IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The argument "N1" equals the Code of catalogue id 6, not its PredefinedCode "OT1".
            TimeSpan overtime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // Matching the previous test's total means no overtime may be found under N2 to N5 or
            // any other code.
            Assert.AreEqual(new TimeSpan(2, 0, 0), overtime);
        }
    }

}
