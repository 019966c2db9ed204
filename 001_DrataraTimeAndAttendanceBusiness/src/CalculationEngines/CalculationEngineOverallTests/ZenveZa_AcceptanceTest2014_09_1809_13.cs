/*
 * Builds a fixed three-day scenario for one employee and checks the totals the calculation engine
 * reports for it. The inputs are a catalogue of attendance types, a single calendar day definition
 * with shift and overtime intervals, and thirteen badge events. Each test calls SetupEmployee to
 * fill the private fields, then SetupTest to wrap them in a TaWorkPeriod, then passes that period
 * to CalculateWorkResults and reads one figure from WorkHistory. The engine instance is created
 * once in the constructor, while every input object is rebuilt on each test. The five assertions
 * pin the calculated total, the raw total, the "PR" share and two views of overtime.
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
    /// The class has no [SetUp] method, so each of the five tests builds its own inputs by calling
    /// SetupEmployee and then SetupTest itself, in that order.
    /// </summary>
    [TestFixture]
    public class ZenveZa_AcceptanceTest2014_09_1809_13
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced. NUnit normally uses a single
        /// fixture instance, so all tests call CalculateWorkResults and WorkHistory on the same
        /// engine object; only the inputs are new per test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Null until the first SetupTest call and replaced by every later call, so
        /// CalculateWorkResults must not be reached before SetupTest has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public ZenveZa_AcceptanceTest2014_09_1809_13()
        {
            // The concrete engine under test; the tests reach it only through the
            // ICalculationEngine members CalculateWorkResults and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Filled by SetupEmployee. It holds the calendar with the single day definition, and the
        /// same instance is set as AnEmployee on every event, so the events and the work period
        /// refer to one employee object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the first test day, set by SetupEmployee; SetupTest moves it one day
        /// earlier. If it is left at its default DateTime.MinValue, AddDays(-1) in SetupTest throws
        /// ArgumentOutOfRangeException, which is why SetupEmployee has to run first.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// 23:59:59 on the third test day; SetupTest moves it one day later.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Set to an empty list, not null, at the end of SetupEmployee: the scenario has no
        /// holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Thirteen badge events, added in EventDate order. EventID values do not follow that order
        /// (863 sits between 846 and 848, and 854 comes before 853), so any code that orders these
        /// events must sort by date, not by ID.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty list at run time: the scenario has no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue built by setupAttendanceTypes. The intervals in the calendar day carry their
        /// own TaAttendancePeriod objects with equal values, not references to entries of this
        /// list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list at run time: no attendance type pairs are defined.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Copies the fields into a new TaWorkPeriod and widens the date range by one day on each
        /// side. The lists are passed by reference, so the work period holds the same list objects
        /// that SetupEmployee filled. Example: midnight of the first test day minus one day gives
        /// midnight of the day before, and 23:59:59 of the last test day plus one day gives
        /// 23:59:59 of the day after, a window of five calendar days around three days of events.
        /// </summary>
        private void SetupTest()
        {
            // Drops the reference left by a previous test before the new period is assigned below.
            if (WorkPeriod != null)
                WorkPeriod = null;
            
            // No event falls in the added day before or after, and the calendar defines only the
            // middle day of the three.
            WorkPeriod = new TaWorkPeriod
                {
                    Employee = _employee,
                    FromDateTime = _fromDateTime.AddDays(-1),
                    ToDateTime = _toDateTime.AddDays(+1),
                    Holidays = _holidays,
                    EventsList = _events,
                    Absences = _absences,
                    AttendanceTypes = _attendancetypes,
                    AttendanceTypesPairs = _attendanceTypesPairs
                };
        }

        /// <summary>
        /// Builds the 36 attendance types. IDs run 1–24, 32–36, 66–71 and 73, so list position is
        /// not an index by ID. Entries with PeriodType.Day (IDs 12–22) use BeginEventId -1, and
        /// every Period entry has a positive BeginEventId. That value equals the type ID for IDs
        /// 1–11 and differs after that, for example 23→12, 24→18 and 66→39. Holiday and
        /// ToLeaveAllowance are false in every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated SetupEmployee calls never accumulate duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();
            
            // ID 1, Code "PR", the code queried by the attendance test. Its PredefinedCode is
            // "WRK", so the string that test passes matches this entry's Code, not its
            // PredefinedCode.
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
            // ToWorkTime is false here. It is false for seven types in total (IDs 2, 5, 8, 11, 12,
            // 13 and 18) and true for the other 29.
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
            // ID 3 keeps Code and PredefinedCode equal ("WS"), unlike types 1 and 2, and counts
            // toward work time.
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
            // ID 4 "SN" counts toward work time, while type 5 right after it does not.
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
            // Code "PO" with PredefinedCode "LN". Like type 2, it is a Period type with ToWorkTime
            // false.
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
            // IDs 6–10 form a run with Codes N1–N5 and PredefinedCodes OT1–OT5, and each
            // BeginEventId still equals its ID.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 6,
                    Code = "N1",
                    Name = "Praca BHP 1",
                    ShortName = "",
                    Color = 165,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "OT1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // ID 7 "N2" counts toward work time like N1, N4 and N5.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 7,
                    Code = "N2",
                    Name = "Praca Nadzór budowlany 1",
                    ShortName = "",
                    Color = 8,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 7,
                    PredefinedCode = "OT2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // ID 8 "N3" is the only type in the N1–N5 run with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 8,
                    Code = "N3",
                    Name = "Czas na wyjście",
                    ShortName = "",
                    Color = 23,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 8,
                    PredefinedCode = "OT3",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // ID 9, Code "N4". The same values are repeated in the calendar day's overtime
            // interval, and the N4 test sums calculated time under this code.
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
            // ID 10 closes the N-series run, with PredefinedCode "OT5" and ToWorkTime true.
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
            // ID 11 is the last type whose BeginEventId equals its ID, and it is excluded from
            // work time.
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
            // First Day-type entry. IDs 12 to 22 all use PeriodType.Day with BeginEventId -1, so
            // none is linked to a begin event ID the way the Period types are.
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
            // Type 13 matches type 12 in every flag; only ID, code, name and colour differ.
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
            // Day type that counts toward work time. Among the Day types, only IDs 12, 13 and 18
            // have ToWorkTime false.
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
            // ID 15 "UW" has ToWorkTime true and ToLeaveAllowance false.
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
            // Code "UM" differs from its PredefinedCode "MTL", as do 17 and 18 below.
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
            // ID 18 "UB" is the only Day type from ID 14 to 22 that is excluded from work time.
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
            // Code "UO" with PredefinedCode "OCL"; counts toward work time.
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
            // First Period type after the Day block. Its BeginEventId 12 no longer equals its type
            // ID 23.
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
            // BeginEventId 18 lies outside the 13–17 run that IDs 32–36 below use.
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
            // IDs jump from 24 to 32 here. IDs 32–36 take BeginEventId 13 to 17 in order, and each
            // keeps Code equal to PredefinedCode.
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
            // ID 33 with BeginEventId 14; counts toward work time like the rest of the 32–36 run.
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
            // IDs 66–70 and 73 leave PredefinedCode empty. In this tail only ID 71 has one, "CEN".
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
            // BeginEventId 40, one more than ID 66's value; the 39–43 run continues through ID 70.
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
            // ID 69 counts toward work time, as every type from 32 to 73 does.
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
            // ID 70 takes BeginEventId 43. The next value used is 45, so 44 is skipped.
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
            // ID 71 is followed by 73; the list has no ID 72 and no BeginEventId 46.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 71,
                    Code = "BHP",
                    Name = "Praca BHP",
                    ShortName = "",
                    Color = 146,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 45,
                    PredefinedCode = "CEN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Last catalogue entry: ID 73 with BeginEventId 47 and an empty PredefinedCode.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 73,
                    Code = "BUD",
                    Name = "Praca Nadzór budowlany",
                    ShortName = "",
                    Color = 163,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 47,
                    PredefinedCode = "",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
        }

        /// <summary>
        /// Builds every input of the scenario in a fixed order: dates and employee, the single
        /// calendar day, the attendance-type catalogue, thirteen events, then empty absence,
        /// holiday and pair lists. Each call replaces every field with new objects, so tests never
        /// share input objects even though they share the engine. It must run before SetupTest,
        /// which reads each field set here.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight at the start of the first of three test days.
            _fromDateTime = new DateTime(2014, 8, 5);
            // The last second of the third test day; together with the line above it spans all
            // three days that carry events.
            _toDateTime = new DateTime(2014, 8, 7, 23, 59, 59);                       
            
            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar starts with
            // an empty CalendarDays list and gets its one day from the Add call further down.
            _employee = new TaEmployee
            {
                EmployeeId = 22,
                EmployeeTaid = "1234",
                LastName = "Nowakowska",
                FirstName = "Anna",
                Calendar = new TaCalendar()
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>() 
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The only calendar day defined, the middle of the three test days. StartWork 14:00 to
            // EndWork 22:00 is 8 hours, equal to WorkHoursNorm. The time fields share one date, so
            // only their time of day differs. NightTimeBegin 22:00 is later than NightTimeEnd
            // 06:00, so that range crosses midnight. DayDefBegin and DayDefEnd are both 05:00, and
            // EarlierExitBeforeTime equals EndWork.
            var calendarDay = new TaCalendarWorkDayDef
                {
                    WorkDayDate = new DateTime(2014, 8, 6),
                    DayDefinitionId = 30,
                    Code = "abc",
                    Name = "stały +nadgodziny",
                    ColorCode = 2,
                    WorkDayType = TaWorkDayType.WorkDay,
                    WorkingTimeType = TaWorkingTimeType.Fixed,
                    DayDefBegin = new DateTime(2000, 1, 1, 05, 0, 0),
                    DayDefEnd = new DateTime(2000, 1, 1, 05, 0, 0),
                    StartWork = new DateTime(2000, 1, 1, 14, 0, 0),
                    EndWork = new DateTime(2000, 1, 1, 22, 0, 0),
                    TimeForExit = 10,
                    LaterExitTime = new DateTime(2000, 1, 1, 23, 59, 0),
                    EarlierEntryTime = new DateTime(2000, 1, 1, 6, 0, 0),
                    OvertimeCalcType = 0,
                    WorkHoursNorm = new TimeSpan(08, 0, 0),
                    NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                    NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = DateTime.MinValue,
                    BegEndWorkHour = new DateTime(2000, 1, 1, 05, 0, 0),
                    BeginWorkPrecisionEnabled = true,
                    EndWorkPrecisionEnabled = true,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 30,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 3,
                    DelayAfterTime = DateTime.MinValue,
                    EarlierExitBeforeTime = new DateTime(2000, 1, 1, 22, 0, 0),
                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>
                        {
                            new TaAttendanceInterval
                                {
                                    // The only overtime interval runs 06:00–14:00 (8 hours) with
                                    // type N4 (ID 9) and Trim false. Its date is not this day's
                                    // WorkDayDate. Its 06:00 start equals EarlierEntryTime and its
                                    // 14:00 end equals StartWork, and both overtime tests expect 7
                                    // hours, one less than its length.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2014, 9, 11, 6, 0, 0),
                                    EndInterval = new DateTime(2014, 9, 11, 14, 0, 0),
                                    AttendanceType =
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
                                            },
                                    Trim = false
                                }
                        },
                    Shifts = new List<TaAttendanceInterval>
                        {
                            new TaAttendanceInterval
                                {
                                    // Three contiguous 8-hour shifts: 05:00–13:00, 13:00–21:00 and
                                    // 21:00–05:00 on the next day. Together they cover 24 hours
                                    // from the 05:00 that DayDefBegin also uses. Each carries an
                                    // inline type 1 "PR" object, and none matches the 14:00–22:00
                                    // StartWork–EndWork window.
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006, 11, 20, 05, 0, 0),
                                    EndInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                                     AttendanceType =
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
                                            },
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                                    EndInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                                    AttendanceType =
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
                                            },
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                                    EndInterval = new DateTime(2006, 11, 21, 05, 0, 0),
                                    AttendanceType =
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
                                            },
                                    Trim = false
                                }
                        },
                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>()
                };

            // Works only because the calendar initializer above set CalendarDays to a new list;
            // with a null list this call would throw NullReferenceException.
            _employee.Calendar.CalendarDays.Add(calendarDay);
            
            // Fills _attendancetypes. It does not depend on the employee, but it must run before
            // SetupTest reads the field.
            setupAttendanceTypes();

            // Entries use event type 1 ("WE", EventCode 0) at control point "1", and exits use
            // type 2 ("WY", EventCode 16) at control point "2". Each event creates its own
            // TaControlPoint and TaEventType objects with equal values, and every control point
            // has ControlPointId 0.
            _events = new List<TaEvent>();
            // First day, which has no calendar definition: entry 06:00:30, exit 10:00:30 (4 h),
            // entry 14:00:30 and exit 21:58:30 (7 h 58 min).
            _events.Add(new TaEvent
                {
                    EventID = 829,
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
                            IpPort = 0,
                        },
                    EventDate = new DateTime(2014, 8, 5, 6, 0, 30),
                    IsDeleted = false,
                    TaType = new TaEventType
                        {
                            EventTypeId = 1,
                            EventCode = 0,
                            EventName = "Wejście",
                            Predefined = true,
                            PredefinedCode = "WE",
                        }
                });

            // Exit exactly four hours after the entry above.
            _events.Add(new TaEvent
                {
                    EventID = 830,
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
                        IpPort = 0,
                    },
                    EventDate = new DateTime(2014, 8, 5, 10, 0, 30),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY",
                    }
                });

            // Re-entry at 14:00:30, four hours after the exit at 10:00:30.
            _events.Add(new TaEvent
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 14, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Exit at 21:58:30, 1 min 30 s before the 22:00 that the middle day uses for EndWork.
            _events.Add(new TaEvent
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 5, 21, 58, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });

            // Middle day, the one with a calendar definition. The entry at 05:50 is ten minutes
            // before EarlierEntryTime 06:00 and fifty minutes after DayDefBegin 05:00.
            _events.Add(new TaEvent
            {
                EventID = 844,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 6, 5, 50, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Exit at 13:00, the end of the first shift interval; the raw span from 05:50 is 7 h
            // 10 min.
            _events.Add(new TaEvent
            {
                EventID = 845,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 6, 13, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });

            // Re-entry at 14:00, equal to StartWork and to the end of the overtime interval.
            _events.Add(new TaEvent
            {
                EventID = 846,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 6, 14, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Exit at 22:32:30, which is 32 min 30 s after EndWork 22:00 and before LaterExitTime
            // 23:59. The raw span from 14:00 is 8 h 32 min 30 s.
            _events.Add(new TaEvent
            {
                EventID = 863,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 6, 22, 32, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });
            // Third day, which has no calendar definition: entry at 06:03.
            _events.Add(new TaEvent
            {
                EventID = 848,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 7, 6, 3, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Exit at 12:05, giving a raw morning span of 6 h 2 min from 06:03.
            _events.Add(new TaEvent
            {
                EventID = 849,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 7, 12, 5, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });

            // Entry at 13:58, followed by a second entry at 14:01 with no exit between them, then
            // a single exit at 22:55. The engine therefore receives two consecutive entries to
            // pair.
            _events.Add(new TaEvent
            {
                EventID = 852,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 7, 13, 58, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // The second of the two consecutive entries, three minutes after the one at 13:58.
            // EventID 854 precedes 853 because the list follows EventDate.
            _events.Add(new TaEvent
            {
                EventID = 854,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 7, 14, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE",
                }
            });

            // Last event: exit at 22:55, which is 8 h 54 min after 14:01 and 8 h 57 min after
            // 13:58.
            _events.Add(new TaEvent
            {
                EventID = 853,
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
                    IpPort = 0,
                },
                EventDate = new DateTime(2014, 8, 7, 22, 55, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY",
                }
            });


            // Empty lists rather than null, so the work period receives usable empty collections
            // for absences, holidays and type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Every test repeats the same steps: build the inputs, wrap them, calculate, then read one
        /// figure from WorkHistory. The 15:30 expected here equals the "PR" sum (8:30) plus the
        /// "N4" sum (7:00) asserted by the tests below.
        /// </summary>
        [Test]
        public void
            ZenveZa2014_08_05_2014_08_07IsWorkTimeOK()
        {
            // Must come before SetupTest; the reverse order would call AddDays(-1) on
            // DateTime.MinValue and throw.
            SetupEmployee();
            SetupTest();

            // Calculates over the whole widened period. Results are read afterwards through
            // WorkHistory, so this call must come first.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults; each test takes its single
            // figure from the returned object.
            var workHist = CalculationEngine.WorkHistory();
            var timeSum = workHist.GetCalcTimePeriod();
            // Expects 15 h 30 min of calculated time across the three days.
            Assert.AreEqual(new TimeSpan(15, 30, 0), timeSum);
            
        }

        /// <summary>
        /// Same inputs and steps, but reads GetTimePeriod instead of GetCalcTimePeriod.
        /// </summary>
        [Test]
        public void
            ZenveZa2014_08_05_2014_08_07IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHist = CalculationEngine.WorkHistory();
            // Reads the raw period total from the same history object.
            var timeSum = workHist.GetTimePeriod();
            // Expects 15 h 42 min, which is 12 minutes more than the 15 h 30 min expected from
            // GetCalcTimePeriod for the same run.
            Assert.AreEqual(new TimeSpan(15, 42, 0), timeSum);

        }
        /// <summary>
        /// Sums calculated time for a single attendance code.
        /// </summary>
        [Test]
        public void
            ZenveZa2014_08_05_2014_08_07IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHist = CalculationEngine.WorkHistory();
            // "PR" is the Code of type 1, the type set on all three shift intervals of the
            // calendar day.
            var timeSum = workHist.GetAttendanceSumCalcTimePeriod("PR");
            // Expects 8 h 30 min, which with the 7 h asserted for "N4" adds up to the 15 h 30 min
            // calculated total.
            Assert.AreEqual(new TimeSpan(8, 30, 0), timeSum);

        }

        /// <summary>
        /// Sums all overtime without a code filter.
        /// </summary>
        [Test]
        public void
            ZenveZa2014_08_05_2014_08_07IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHist = CalculationEngine.WorkHistory();
            // Overtime total, independent of which attendance type it was booked under.
            var timeSum = workHist.GetOvertimesSum();
            // Expects 7 hours, one hour less than the 06:00–14:00 overtime interval in the
            // calendar day.
            Assert.AreEqual(new TimeSpan(7, 0, 0), timeSum);

        }
        /// <summary>
        /// Checks the same overtime figure again, this time read through the attendance code.
        /// </summary>
        [Test]
        public void
            ZenveZa2014_08_05_2014_08_07IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHist = CalculationEngine.WorkHistory();
            // "N4" is the Code of type 9, the type on the calendar day's only overtime interval.
            var timeSum = workHist.GetAttendanceSumCalcTimePeriod("N4");
            // Expects 7 hours under N4, the same value asserted for GetOvertimesSum, since no
            // other type is used by any overtime interval.
            Assert.AreEqual(new TimeSpan(7, 0, 0), timeSum);

        }
        
    }
}
