/*
 * Acceptance test fixture that gives the Dratara calculation engine two days of entry and exit
 * events for one employee and checks the figures it reports. SetupEmployee builds the shared
 * fields: the time range, an employee whose calendar holds one fixed 8-hour work day, the
 * attendance types, four events and empty absence, holiday and pair lists. SetupTest then packs
 * those fields into a TaWorkPeriod, widened by one day on each side. Each test calls
 * SetupEmployee, then SetupTest, then CalculateWorkResults, and only after that reads WorkHistory
 * and asserts on one value.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// One fixture holds a single engine instance and one set of data fields, and the three tests
    /// reuse them. Each test rebuilds every input list through SetupEmployee before it calculates,
    /// so data built by one test is not carried into the next.
    /// </summary>
    [TestFixture]
    public class LandelinAldetra_AcceptanceTest2015_02_1612_16
    {
        /// <summary>
        /// Public and settable, so another engine can be put in before a test runs. The constructor
        /// always sets it to the Dratara engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest replaces it with a new object on every
        /// call, so no test sees a work period built by an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        /// <summary>
        /// Employee whose calendar, events and identifiers make up the whole test case.
        /// SetupEmployee sets it, and each event keeps a reference back to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test. SetupEmployee sets it to midnight on the day before the
        /// first event, and SetupTest moves it back one more day.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test, at 23:59:59 on the second event day. SetupTest moves it
        /// forward one day, so the work period runs past the last exit.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Always empty in this fixture, so no day in the range counts as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Four clock events, built in time order as entry, exit, entry, exit over two days.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Always an empty list. The engine gets no absences, so only the events can explain time
        /// spent at work.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types that setupAttendanceTypes fills. The engine receives it
        /// through TaWorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Always an empty list in this fixture.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Creates the Dratara engine only. All test data is built later, inside each test, by
        /// SetupEmployee.
        /// </summary>
        public LandelinAldetra_AcceptanceTest2015_02_1612_16()
        {

            // This one engine instance serves every test in the fixture, and a caller can replace
            // it through the property before a test runs.
            CalculationEngine = new RmDrataraTaCalculationEngine();
            
        }

                 /// <summary>
                 /// Builds WorkPeriod from the fields that SetupEmployee sets, so SetupEmployee
                 /// must run first. On a fresh instance the range start is DateTime.MinValue, and
                 /// AddDays(-1) on it throws ArgumentOutOfRangeException.
                 /// </summary>
                 void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The range is padded by one day on both sides. The stored start at midnight becomes
            // midnight a day earlier, and the stored end at 23:59:59 becomes 23:59:59 a day later.
            // The work period holds the same list objects as the fields; they are not copied.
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
        /// Fills _attendancetypes with the full attendance-type catalogue. Every entry has an empty
        /// ShortName, Holiday false and ToLeaveAllowance false. The entries differ in Id, Code,
        /// PeriodType, BeginEventId and ToWorkTime.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calling the method again from another test does not add
            // a second copy of each type.
            _attendancetypes = new List<TaAttendancePeriod>();
            
        // Id 1, with BeginEventId 1. The entry events in this fixture use EventTypeId 1, which
        // matches this value. It also counts toward work time.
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
        // Id 2, with BeginEventId 2. The exit events in this fixture use EventTypeId 2, which
        // matches this value. It does not count toward work time.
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
        // Each Period type here has its own positive BeginEventId, while Day types use -1. This
        // entry pairs Id 3 with event 3.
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
        // Same values as the separate instance attached to the break in the day definition, but
        // that break builds its own object and does not reference this one.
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
        // Period type that is not counted toward work time, like Id 2.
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
        // From Id 6 through Id 9 the BeginEventId equals the AttendanceTypeId, and all four count
        // toward work time.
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
        // Period type counted toward work time, with BeginEventId 8.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 8,
                        Code = "N3",
                        Name = "Odrabianie wyjść prywatnych",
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
        // Period type with ToWorkTime false, although its id sits among the work-time types.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 10,
                        Code = "N5",
                        Name = "Pobyt nie zaliczane do czasu pracy",
                        ShortName = "",
                        Color = 4,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 10,
                        PredefinedCode = "OT5",
                        ToWorkTime = false,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // The last Period type whose BeginEventId equals its AttendanceTypeId. From here the two
        // numberings part ways.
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
        // The first Day type. All Day types in this catalogue carry BeginEventId -1 instead of an
        // event id.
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
        // Day type not counted toward work time.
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
                        ToWorkTime = false,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // Day type counted toward work time, unlike the two before it.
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
        // Day type counted toward work time.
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
        // Day types from here on have a PredefinedCode that differs from their Code, such as "MTL"
        // for "UM".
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
        // Day type counted toward work time.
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
        // The only leave-style Day type in this list with ToWorkTime false.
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
        // Day type counted toward work time.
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
        // Day type counted toward work time.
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
        // Day type whose Code and PredefinedCode are both "ONC".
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
        // Day type counted toward work time.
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
        // Id 23 is a Period type tied to event 12, so ids and event ids no longer line up one to
        // one.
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
        // BeginEventId 18 is higher than the event ids used by the user types that follow (13–17).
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
        // Ids jump from 24 to 32. Lookups must go by AttendanceTypeId, not by list position.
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
        // User type 2, tied to event 14.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 33,
                        Code = "US2",
                        Name = "Użytkownika2",
                        ShortName = "",
                        Color = 86,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 14,
                        PredefinedCode = "US2",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // User type 3, tied to event 15.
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
        // User type 4, tied to event 16.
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
        // The last of five user types, Ids 32–36, with consecutive BeginEventIds 13–17.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 36,
                        Code = "US5",
                        Name = "Użytkownika5",
                        ShortName = "",
                        Color = 94,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 17,
                        PredefinedCode = "US5",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // Ids jump again to 66. This and the later entries have an empty PredefinedCode.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 66,
                        Code = "BL",
                        Name = "Badania lekarskie",
                        ShortName = "",
                        Color = 13,
                        PeriodType = TaAttendancePeriodType.Day,
                        BeginEventId = -1,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // Day type with an empty PredefinedCode.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 67,
                        Code = "BHP",
                        Name = "SZKOLENIE OKRESOWE",
                        ShortName = "",
                        Color = 30,
                        PeriodType = TaAttendancePeriodType.Day,
                        BeginEventId = -1,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // The only lowercase Code in the catalogue. Any code comparison elsewhere sees it as
        // written.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 68,
                        Code = "szn",
                        Name = "Szkolenie pracownika",
                        ShortName = "",
                        Color = 163,
                        PeriodType = TaAttendancePeriodType.Day,
                        BeginEventId = -1,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // Period type with no PredefinedCode. Its BeginEventId 41 is higher than its neighbour's
        // 40.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 70,
                        Code = "SCP",
                        Name = "Skrócenie czasu pracy ",
                        ShortName = "",
                        Color = 73,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 41,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // Period type tied to event 40.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 71,
                        Code = "OWP",
                        Name = "Odrabianie wyjśc prywat",
                        ShortName = "",
                        Color = 45,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 40,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        // The last entry, Id 72, a Day type counted toward work time.
        _attendancetypes.Add(new TaAttendancePeriod
                    {
                        AttendanceTypeId = 72,
                        Code = "OPD",
                        Name = "Zwolnienie lekarskie  na dziecko",
                        ShortName = "",
                        Color = 51,
                        PeriodType = TaAttendancePeriodType.Day,
                        BeginEventId = -1,
                        PredefinedCode = "",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false

                    });
        }

        /// <summary>
        /// Builds all shared inputs, so every test must call it before SetupTest. It replaces each
        /// list and the employee with new objects, which resets anything an earlier test left
        /// behind.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight one day before the first event. After SetupTest pads it, the work period
            // starts two days before the first entry.
            _fromDateTime = new DateTime(2015, 1, 11, 0, 0, 0);
            // 23:59:59 on the second event day, so both pairs of events fall inside this range
            // even before padding.
            _toDateTime = new DateTime(2015, 1, 13, 23, 59, 59);
            // EmploymentDate and DismissDate are both DateTime.MinValue. CalendarDays starts empty
            // and gets exactly one day definition further down.
            _employee = new TaEmployee
            {
                EmployeeId = 13,
                EmployeeTaid = "14",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar()
                {
                    CalendarId = 3,
                    CalendarName = "Ruchomy czas pracy ",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };
            // The only day definition: a fixed 8-hour work day, 07:00 to 15:00, on the first event
            // day. The second event day has no entry in the calendar. All its times are built on
            // one shared base date, so only their time of day differs, and NightTimeEnd at 06:00
            // is earlier in the day than NightTimeBegin at 22:00.
            var wd0 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 12, 0, 0, 0),
                DayDefinitionId = 20,
                Code = "RCZ",
                Name = "Dzień roboczy 8h",
                ColorCode = 48,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 21, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 1, 1, 16, 0, 0),
                EarlierEntryTime = new DateTime(2001, 1, 1, 6, 30, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2000, 1, 1, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()

            };

            // Adds one 15-minute break to the work day, from 14:45 to 15:00, with Trim false. The
            // attendance type is built inline here, as a separate object from the catalogue entry
            // with the same Id 4.
            wd0.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 2, 16, 14, 45, 0),
                EndInterval = new DateTime(2015, 2, 16, 15, 0, 0),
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
                Trim = false,
            }
            );
            // Adds the day to the employee's calendar, the same calendar object the events reach
            // through AnEmployee.
            _employee.Calendar.CalendarDays.Add(wd0);

            // Called after the calendar is built and before the events, so _attendancetypes is
            // fresh whenever SetupEmployee runs.
            setupAttendanceTypes();

            // A new list for each test, so events are never counted twice across tests.
            _events = new List<TaEvent>();
            // First entry, at 06:49:10 on the first event day, before StartWork at 07:00. All four
            // events share identical control-point values.
            var event1 = new TaEvent
            {
                EventID = 9395,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCDv2.16.1665_1/0099/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 12, 6, 49, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }; _events.Add(event1);
            // Exit at 14:58:40 on the same day, inside the 14:45–15:00 break. From 06:49:10 to
            // 14:58:40 is 8h09m30s.
            var event2 = new TaEvent
            {
                EventID = 9412,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCDv2.16.1665_1/0099/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 12, 14, 58, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            }; _events.Add(event2);
            // Entry at 06:47:20 on the second event day, which has no day definition in the
            // calendar.
            var event3 = new TaEvent
            {
                EventID = 9432,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCDv2.16.1665_1/0099/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 13, 6, 47, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }; _events.Add(event3);
            // Exit at 15:02:50. From 06:47:20 to 15:02:50 is 8h15m30s, and together with the first
            // pair the raw total is 16h25m00s.
            var event4 = new TaEvent
            {
                EventID = 9455,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "PR602LCDv2.16.1665_1/0099/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 01, 13, 15, 2, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            }; _events.Add(event4);
           

            // No absences, so events are the only attendance input.
            _absences = new List<TAAbsence>();

            // No holidays fall in the range.
            _holidays = new List<TaHoliday>();
           
            // Empty, so the engine receives no attendance-type pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #region  Testy
        /// <summary>
        /// Checks the calculated work time against 8h15m. That is not the raw 16h25m00s from the
        /// two event pairs, so the expected value comes from the engine's own rules and not from a
        /// plain sum.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_11_2015_01_13IsWorkTimeOK()
        {
            // Must come before SetupTest, which reads the fields set here.
            SetupEmployee();
            SetupTest();

            // Runs the calculation. WorkHistory is read only after this call in every test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod is the calculated period. The second test checks GetTimePeriod
            // against the same 8h15m.
            var res = wh.GetCalcTimePeriod();
            // 8 hours 15 minutes, the same value the total-time test expects.
            var exp = new TimeSpan(8, 15, 0);
            Assert.AreEqual(exp, res);
        }
        /// <summary>
        /// Same inputs as the work-time test, but asserts on GetTimePeriod instead of
        /// GetCalcTimePeriod.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_11_2015_01_13IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Recalculates on the shared engine instance with a freshly built WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            var res = wh.GetTimePeriod();
            // Matches the expected calculated time, so this test and the first pass or fail on the
            // same 8h15m.
            var exp = new TimeSpan(8, 15, 0);
            Assert.AreEqual(exp, res);
        }
        /// <summary>
        /// Every entry in the data is followed by an exit on the same day, and this test expects
        /// the engine to report zero missing exits.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_12_2015_01_14IsNoMissingExit()
        {
            SetupEmployee();
            SetupTest();
            // Calculation must run before the history is asked for missing exits.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            var res = wh.GetHowManyMissingExits();
            // Zero: both entries, at 06:49:10 and 06:47:20, have a later exit in the event list.
            Assert.AreEqual(0, res);
        }
        #endregion

    }
}
