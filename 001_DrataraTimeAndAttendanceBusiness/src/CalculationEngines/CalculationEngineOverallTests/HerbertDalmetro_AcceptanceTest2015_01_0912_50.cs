/*
 * Runs the time-and-attendance calculation engine once over a fixed month of input and checks two
 * absence-day counts in the resulting work history. SetupEmployee fills every private field: an
 * employee whose calendar holds a fixed 07:00–15:00 day definition for most days of the range, the
 * attendance-type table, the entry and exit readings, two leave absences, two holidays and an
 * empty pairs list. SetupTest then copies those fields into a new TaWorkPeriod whose window is one
 * day wider on each side, so it must run after SetupEmployee. Each test rebuilds this input, calls
 * CalculateWorkResults, reads WorkHistory and asserts on GetHowManyAbsenceDays for one code.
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
    /// NUnit by default creates one instance of a fixture and runs all its tests on it. The engine
    /// made in the constructor is therefore shared by both tests, while SetupEmployee rebuilds
    /// every input list inside each test. The expected counts in the asserts depend on the absence
    /// list and on the event list together, so a change to either set of data means rechecking both
    /// tests.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_01_0912_50
    {
        #region Property

        /// <summary>
        /// The single employee used throughout. It owns the calendar filled in SetupEmployee, every
        /// event refers back to it through AnEmployee, and SetupTest passes the same reference as
        /// WorkPeriod.Employee. If it were replaced after the events are built, those events would
        /// still refer to the earlier object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range, midnight at the start of its day. SetupTest moves it one day
        /// earlier when it builds the work period, so the engine gets one extra day before the day
        /// this value names. Its day has no calendar entry.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range. It is set to 23:59:59 so that the whole last day falls inside
        /// the range at one-second resolution. SetupTest adds one more day, so the work period ends
        /// at 23:59:59 of the following day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays for this run. Neither of its two dates has a calendar day definition, so on
        /// those days the holiday list and the calendar never both describe the same day.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Terminal readings in time order. Each is a new TaEvent with its own TaControlPoint and
        /// TaEventType objects. Most days have one entry (EventTypeId 1) and one exit (EventTypeId
        /// 2), and one day ends with an EventTypeId 3 reading instead. The ids run without gaps
        /// from 97 to 138, which is 42 readings over 21 days.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Whole-day absences. Each one builds its own TaAttendancePeriod and does not refer to an
        /// entry of _attendancetypes. The first test's expected count of 2 equals the number of
        /// entries here whose AttendanceType.Code is "UW".
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type table that SetupTest passes as WorkPeriod.AttendanceTypes.
        /// setupAttendanceTypes assigns a new list on every call, so running the setup again
        /// replaces the 34 entries rather than appending a second copy.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs. SetupEmployee creates this as an empty list and nothing fills it,
        /// so the work period always gets an empty list here, not null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine under test, held through ICalculationEngine, so the tests use only
        /// CalculateWorkResults and WorkHistory. Because the setter is public, another
        /// implementation can be assigned before a test runs. The tests themselves never reassign
        /// it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// The input bundle for one calculation. SetupTest replaces it before each run, and the
        /// tests only hand it to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Runs once for each fixture instance, before either test. The engine therefore exists
        /// before the first SetupEmployee call, and the same object serves both tests.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_01_0912_50()
        {
            // The concrete engine chosen for this fixture. Any state this object keeps after
            // CalculateWorkResults stays with it for the next test, because it is not recreated
            // per test.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        /// <summary>
        /// Builds the TaWorkPeriod from the fields SetupEmployee filled, so SetupEmployee has to
        /// run first. If this ran first, _fromDateTime would still hold default(DateTime), which is
        /// DateTime.MinValue, and AddDays(-1) on that value throws ArgumentOutOfRangeException. The
        /// list fields would also still be null at that point.
        /// </summary>
        private void SetupTest()
        {
            // Clears any period left by an earlier test. A completely new TaWorkPeriod is then
            // assigned, so no property value from a previous period carries into this run.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the window by one day at each end. The unwidened range runs from midnight of
            // the first day to 23:59:59 of the last, a span of 32 days 23:59:59. After widening it
            // starts at midnight one day earlier and ends at 23:59:59 one day later, a span of 34
            // days 23:59:59. Holidays, events, absences and both attendance lists are passed
            // exactly as SetupEmployee left them.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Fills the attendance-type table with 34 entries. Entries with PeriodType.Period have a
        /// positive BeginEventId, and entries with PeriodType.Day use -1. The ids are not
        /// contiguous (1–24, 32–36, 66–70), so from the 25th entry on, list position and
        /// AttendanceTypeId differ. Every entry here has Holiday and ToLeaveAllowance set to false.
        /// ToWorkTime is false for exactly six of them: ids 2, 5, 11, 12, 13 and 18.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calling the method twice replaces the table instead of
            // doubling it.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Id 1 is a Period type with BeginEventId 1, the same number as the EventTypeId of
            // every entry reading in _events, and ToWorkTime is true. Its Code "PR" differs from
            // its PredefinedCode "WRK", so a lookup by Code and a lookup by PredefinedCode need
            // different strings to find this entry.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 2 has BeginEventId 2, the same number as EventTypeId 2 on every plain exit
            // reading in _events. It is the first of the six entries with ToWorkTime false, which
            // makes it the opposite of entry 1 on that flag.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 3 has BeginEventId 3, the EventTypeId of the only reading that ends a day at
            // 10:17:10 instead of after 15:00. Unlike entries 1 and 2, its Code and PredefinedCode
            // are the same, "WS". ToWorkTime is true here, while entry 2, whose BeginEventId
            // matches the plain exits, has it false.
            _attendancetypes.Add(new TaAttendancePeriod()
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
                    ToLeaveAllowance = false,
                });
            // Id 4 has BeginEventId 4. No reading in _events uses EventTypeId 4; only 1, 2 and 3
            // occur there. This entry and every later Period entry therefore have no reading with
            // a matching number in this run.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 5 has BeginEventId 5 and ToWorkTime false. Apart from ids 2 and 11, it is the
            // only Period entry with that flag off. Its Code "PO" and PredefinedCode "LN" differ.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids 6 to 10 form a run of five entries with Codes N1–N5 and PredefinedCodes OT1–OT5.
            // Each has a BeginEventId equal to its own id and ToWorkTime true. Only Name, Color
            // and the trailing digit change between them.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Second of the five. BeginEventId 7 equals its id, as it does for every Period entry
            // from id 1 through id 11.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Third of the five, BeginEventId 8. As with the rest of this run, no reading in
            // _events has EventTypeId 8.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Fourth of the five, BeginEventId 9. Apart from Color, every other field follows the
            // same pattern as ids 6 to 8.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Last of the five, BeginEventId 10. The next entry ends the stretch of Period entries
            // whose BeginEventId equals their id.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 11 has BeginEventId 11, the last entry where the two numbers are the same.
            // ToWorkTime is false, which makes it the third Period entry with that flag off, after
            // ids 2 and 5.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids 12 to 22 are the eleven Day-type entries. Each has BeginEventId -1, a value that
            // no EventTypeId in _events takes, since those are only 1, 2 or 3. The absence list
            // and the tests' GetHowManyAbsenceDays calls use codes from this group, "UW" and "DE".
            // This entry has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with ToWorkTime false, like id 12 before it. Code and PredefinedCode are
            // both "NU".
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 14, Code "DE", is the code the second test counts. It is a Day type with
            // ToWorkTime true. No entry in _absences uses this code, which is the fact behind that
            // test's expected value of 0.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 15, Code "UW", is the code the first test counts. The two absences each build
            // their own TaAttendancePeriod with this id and Code but with Holiday set to true,
            // while this table entry has Holiday false. They are separate objects, so editing one
            // does not change the others.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with BeginEventId -1 and ToWorkTime true. Code "UM" and PredefinedCode
            // "MTL" differ, as they do for several entries in this table.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with Code "UWY" and PredefinedCode "PTL". The remaining flags are the same
            // as for id 16.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with ToWorkTime false, the last of the six entries in the table with that
            // flag off.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with ToWorkTime true. Code "UO" is paired with PredefinedCode "OCL".
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with ToWorkTime true. Code and PredefinedCode are both "CH".
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day type with ToWorkTime true and Code and PredefinedCode both "ONC". Like "UWY" and
            // "UWZ", it shows that codes in this table are not fixed at two characters.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // The last Day-type entry. The entries after it go back to PeriodType.Period with
            // positive BeginEventIds.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 23 is a Period type, but its BeginEventId is 12, so from this entry on the id and
            // BeginEventId must be read separately.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Id 24 has BeginEventId 18, out of step with its neighbours, which use 12 before it
            // and 13 to 17 after it. Its Code "WSZ" starts with the same two letters as entry 3's
            // "WS".
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids 32 to 36 form another run: Codes US1–US5, the same strings as PredefinedCode,
            // and BeginEventIds 13 to 17. The id jumps from 24 to 32 here, so the table has no
            // entries with ids 25 to 31.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Second of the US run, BeginEventId 14, with ToWorkTime true like the rest of the
            // run.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Third of the US run. BeginEventId 15 continues the sequence started at 13.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Fourth of the US run, BeginEventId 16.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Last of the US run, BeginEventId 17. Its Name ends in a space, which is kept exactly
            // as written.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids 66 to 70 form the last run, with BeginEventIds 39 to 43 and an empty
            // PredefinedCode, which no earlier entry has. The id jumps from 36 to 66 here.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Second of the last run, BeginEventId 40 and ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Third of the last run, BeginEventId 41.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Fourth of the last run, BeginEventId 42. Code "PNP" has three letters.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Final entry, BeginEventId 43. It brings the table to 34 entries: 23 Period entries
            // and 11 Day entries.
            _attendancetypes.Add(new TaAttendancePeriod()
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
        /// Fills every data field the tests need and must run before SetupTest. It sets the range,
        /// creates the employee with an empty calendar, appends one TaCalendarWorkDayDef per
        /// covered day in date order, then builds the attendance types, readings, absences,
        /// holidays and the empty pairs list. Every call replaces all of these with new objects, so
        /// the two tests never share input lists even though they share one fixture instance.
        /// </summary>
        private void SetupEmployee()
        {
            // Start of the range at midnight. Every calendar day, reading and absence built below
            // falls after it.
            _fromDateTime = new DateTime(2012, 12, 31);
            // End of the range. Its day has no calendar entry, just like the first day of the
            // range, so both edge days lie inside the work period but outside the calendar.
            _toDateTime = new DateTime(2013, 02, 01, 23, 59, 59);
            // The employee starts with an empty CalendarDays list that the blocks below append to.
            // CalendarYear is the year of those entries, while _fromDateTime lies in the year
            // before, so the range crosses a year boundary. EmploymentDate and DismissDate are
            // both DateTime.MinValue.
            _employee = new TaEmployee
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "002",
                                LastName = "Kowalski",
                                FirstName = "Jan",
                                Calendar = new TaCalendar()
                                               {
                                                   CalendarId = 15,
                                                   CalendarName = "Tygodniowy 7:00 - 15:00",
                                                   CalendarYear = 2013,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>(),
                                               },
                                Groupid = 1,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue,
                            };
            // One variable is reused for every day block. Each block assigns a new object to it
            // and adds that object, so every element of CalendarDays is a separate instance even
            // though the variable name repeats.
            TaCalendarWorkDayDef newTaCalendarWorkDayDef;
            // First calendar entry: a DR7 working day with a fixed 07:00–15:00 schedule and an
            // 8-hour WorkHoursNorm, which equals 15:00 minus 07:00. The time-of-day fields share
            // one date part, so only their clock times differ. DayDefBegin 04:00 and DayDefEnd
            // 18:00 enclose StartWork and EndWork. This day's readings are an entry at 06:51:30
            // and an exit at 15:20:40, 8 h 29 min 10 s apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 02),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Days are appended in ascending date order, and nothing in this method sorts
            // CalendarDays afterwards. A day inserted out of order would stay out of order in the
            // list.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Second DR7 day. NightTimeBegin 22:00 is later than NightTimeEnd 06:00, so that span
            // crosses midnight. Its readings, an entry at 06:59:50 and an exit at 15:11:00, lie
            // entirely outside the 22:00–06:00 span and are 8 h 11 min 10 s apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 03),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // With this add the calendar holds two definitions, both DR7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with the widest readings of the first stretch: entry 06:31:00, 29 min before
            // StartWork, and exit 15:51:10, 51 min 10 s after EndWork. That is 9 h 20 min 10 s in
            // all, 1 h 20 min 10 s over the 8-hour norm.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 04),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Three DR7 days are now in the list, one for each day up to this point that has
            // readings.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // First AdditionalWorkDay, definition 4 with code DD7. Its times, norm, margins and
            // precision fields match DR7; only DayDefinitionId, Code, Name, ColorCode and
            // WorkDayType differ. Nothing in _events or _absences falls on this day, so it is
            // scheduled with nothing recorded.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 05),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // After this add the list holds four definitions. The next day has no definition and
            // is instead listed in _holidays.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day that follows the holiday gap. Breaks, Overtimes and Shifts are new empty
            // lists in every block, so no two days share a list object. Readings run from 06:58:50
            // to 15:17:00, 8 h 18 min 10 s.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 07),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Five definitions so far: four DR7 and one DD7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day whose precision settings, like every day's, are BeginWorkPresision 30 and
            // EndWorkPrecision 30 with both Enabled flags false. Readings at 06:58:10 and 15:20:40
            // are 1 min 50 s early and 20 min 40 s late against the schedule, 8 h 22 min 30 s
            // apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 08),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with BeginWorkMargin 5 and EndWorkMargin 3, the same uneven pair as every
            // day here. Readings run from 06:51:10 to 15:27:10, exactly 8 h 36 min.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 09),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Seven definitions after this add.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day whose only readings are an entry at 07:00:10, 10 s after StartWork, and an
            // EventTypeId 3 exit at 10:17:10, 3 h 17 min later. No reading follows before EndWork
            // 15:00, so 4 h 43 min of the scheduled 8 hours come after the last reading of the
            // day.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 10),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day whose BegEndWorkHour is 05:00, the same clock time as
            // SunAndHolidayCountBegin, although the date part of the latter differs from the one
            // the other time fields share. Readings at 06:59:10 and 15:02:10 are 8 h 3 min apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 11),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Nine definitions after this add, eight of them DR7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Additional day with no readings or absences, the first of two consecutive DD7
            // entries.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 12),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Second of the DD7 pair. As with the first, nothing in _events or _absences falls on
            // it.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 13),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Eleven definitions now: eight DR7 and three DD7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day, the first with readings after the DD7 pair. Entry 06:58:20 and exit
            // 15:21:20 are 8 h 23 min apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 14),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:55:20 and 15:31:20, 8 h 36 min apart, the same span as
            // two other days in this fixture.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 15),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:50:30 and 15:04:40, 9 min 30 s before StartWork and 4
            // min 40 s after EndWork, 8 h 14 min 10 s apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 16),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day whose entry at 07:00:50 is 50 s after StartWork. It is one of only two
            // entries after 07:00 in the whole list; the other, at 07:00:10, is on the day that
            // ends with the business exit. The exit at 15:19:00 gives 8 h 18 min 10 s.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 17),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Fifteen definitions after this add.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with no readings. _absences holds a "UW" entry for this date, the first of
            // the two the first test expects to count.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 18),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Additional day, the first of another consecutive pair, with no readings and no
            // absence.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 19),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Second of that DD7 pair, again with no readings or absences. The days on either side
            // of the pair are the two absence days.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 20),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with no readings and the second "UW" absence. Together with the earlier
            // absence day it gives the count of 2 that the first test asserts. Neither of the two
            // DD7 days between them has an absence.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 21),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Nineteen definitions after this add: fourteen DR7 and five DD7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:54:10 and 15:02:40, 8 h 8 min 30 s apart. These are the
            // first readings after four days without any.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 22),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with the longest span of any day: entry 06:23:10, 36 min 50 s early, and
            // exit 15:56:10, 56 min 10 s late. That is 9 h 33 min in all, 1 h 33 min over the
            // norm.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 23),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:45:10 and 15:21:10, 8 h 36 min apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 24),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:50:10 and 15:04:10, 8 h 14 min apart. The same entry
            // time occurs again on the second DD7 day that follows.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 25),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Twenty-three definitions now. The blank line after this add has no effect on the
            // list.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);


            // Additional day with no readings, the first of the last DD7 pair.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 26),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // The only additional day with readings: entry 06:50:10 and exit 16:04:10, 9 h 14 min
            // apart, 1 h 4 min 10 s past EndWork. It differs from a DR7 day only in the same
            // fields as the other DD7 entries, so the engine sees the same 07:00–15:00 times and
            // 8-hour norm here.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 27),
                                              DayDefinitionId = 4,
                                              Code = "DD7",
                                              Name = "Dodatkowy roboczy 7-15",
                                              ColorCode = 78,
                                              WorkDayType = TaWorkDayType.AdditionalWorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // Twenty-five definitions after this add, seven of them DD7; no further DD7 entries
            // follow.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:21:20 and 15:11:20, 8 h 50 min apart. Its entry is the
            // second earliest in the list.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 28),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:41:20 and 15:13:20, 8 h 32 min apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 29),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // DR7 day with readings at 06:45:50 and 15:09:00, 8 h 23 min 10 s apart.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 30),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // Last calendar entry. Its entry reading is exactly 06:00:00, the same clock time as
            // NightTimeEnd, and its exit is 15:00:10, 10 s after EndWork, 9 h 0 min 10 s in all.
            // The day after it is the end of the range and has no definition.
            newTaCalendarWorkDayDef = new TaCalendarWorkDayDef
                                          {
                                              WorkDayDate = new DateTime(2013, 01, 31),
                                              DayDefinitionId = 2,
                                              Code = "DR7",
                                              Name = "Dzień roboczy 7-15",
                                              ColorCode = 143,
                                              WorkDayType = TaWorkDayType.WorkDay,
                                              WorkingTimeType = TaWorkingTimeType.Fixed,
                                              DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                              DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                              StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                                              EndWork = new DateTime(2001, 01, 01, 15, 0, 0),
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
                                              EndWorkPrecision = 30,
                                              BeginWorkMargin = 5,
                                              EndWorkMargin = 3,
                                              DelayAfterTime = DateTime.MinValue,
                                              EarlierExitBeforeTime = DateTime.MinValue,
                                              SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                              Breaks = new List<TaAttendanceInterval>(),
                                              Overtimes = new List<TaAttendanceInterval>(),
                                              Shifts = new List<TaAttendanceInterval>(),
                                              ListNormativeMinConstraints = new List<TaConstraint>(),
                                              ListNormativeMaxConstraints = new List<TaConstraint>()
                                          };
            // With this add the calendar holds 29 definitions, 22 DR7 and 7 DD7.
            _employee.Calendar.CalendarDays.Add(newTaCalendarWorkDayDef);

            // The attendance types are built after the calendar and before the readings. None of
            // the objects below refers to the table, so their order within this method matters
            // only in that all of it must be done before SetupTest runs.
            setupAttendanceTypes();

            /// setup Events. /// 
            #region Events
            _events = new List<TaEvent>();
            // Every reading has the same shape. Entries come through control point "1" with
            // EventTypeId 1 and code "WE"; exits come through control point "2" with EventTypeId 2
            // and code "WY". All link to _employee and have IsDeleted false. This entry is 8 min
            // 30 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 97,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 2, 6, 51, 30),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit that ends the first working day, 20 min 40 s after EndWork. In every pair the
            // entry comes directly before its exit and the ids rise by one, so list order matches
            // time order.
            _events.Add(new TaEvent
            {
                EventID = 98,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 10 s before StartWork. ControlPointId and Address are 0 on every control
            // point, so readings differ only by ControlPointTaid and Name.
            _events.Add(new TaEvent
            {
                EventID = 99,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 3, 6, 59, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 11 min after EndWork. EventCode is 16 on every plain exit and 0 on every entry.
            _events.Add(new TaEvent
            {
                EventID = 100,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 3, 15, 11, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry at 06:31:00, 2 h 31 min after DayDefBegin 04:00 and 29 min before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 101,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 4, 6, 31, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit at 15:51:10, 2 h 8 min 50 s before DayDefEnd 18:00. Every exit in the list
            // comes before 18:00.
            _events.Add(new TaEvent
            {
                EventID = 102,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 4, 15, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 1 min 10 s before StartWork, the first reading after the additional day and
            // the holiday, neither of which has any.
            _events.Add(new TaEvent
            {
                EventID = 103,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 7, 6, 58, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 17 min after EndWork, closing an 8 h 18 min 10 s span.
            _events.Add(new TaEvent
            {
                EventID = 104,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 7, 15, 17, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 1 min 50 s early. Each TaEventType here is a new object with the same field
            // values, so readings of the same kind match in content but are not the same instance.
            _events.Add(new TaEvent
            {
                EventID = 105,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 8, 6, 58, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 20 min 40 s after EndWork, the same clock time as the first exit in the list.
            _events.Add(new TaEvent
            {
                EventID = 106,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 8, 15, 20, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 8 min 50 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 107,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 9, 6, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 27 min 10 s after EndWork, closing the 8 h 36 min span.
            _events.Add(new TaEvent
            {
                EventID = 108,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 9, 15, 27, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 10 s after StartWork. The reading that follows is not a plain exit.
            _events.Add(new TaEvent
            {
                EventID = 109,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 10, 7, 00, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // The only EventTypeId 3 reading, code "WS" with EventCode 17, 3 h 17 min after the
            // entry. It comes through control point "2" just like plain exits, so only its event
            // type sets it apart. Nothing follows on this day; the next reading is the next day's
            // entry.
            _events.Add(new TaEvent
            {
                EventID = 110,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 10, 10, 17, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 3, EventCode = 17, EventName = "Wyjście służbowe", Predefined = true, PredefinedCode = "WS" }
            });
            // Entry 50 s before StartWork. From here the list goes back to plain entry and exit
            // pairs.
            _events.Add(new TaEvent
            {
                EventID = 111,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 11, 6, 59, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 2 min 10 s after EndWork, the smallest overrun of the stretch. EndWorkMargin
            // for this day is 3.
            _events.Add(new TaEvent
            {
                EventID = 112,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 11, 15, 02, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 1 min 40 s early, the first reading after the two DD7 days that have none.
            _events.Add(new TaEvent
            {
                EventID = 113,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 14, 6, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 21 min 20 s after EndWork, giving 8 h 23 min.
            _events.Add(new TaEvent
            {
                EventID = 114,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 14, 15, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 4 min 40 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 115,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 15, 6, 55, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 31 min 20 s after EndWork, for a span of 8 h 36 min.
            _events.Add(new TaEvent
            {
                EventID = 116,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 15, 15, 31, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 9 min 30 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 117,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 16, 6, 50, 30),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 4 min 40 s after EndWork.
            _events.Add(new TaEvent
            {
                EventID = 118,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 16, 15, 04, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 50 s after StartWork, the later of the two entries past 07:00.
            _events.Add(new TaEvent
            {
                EventID = 119,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 17, 7, 00, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 19 min after EndWork. After this pair the list skips four calendar days: an
            // absence day, two DD7 days and a second absence day.
            _events.Add(new TaEvent
            {
                EventID = 120,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 17, 15, 19, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 5 min 50 s early, the first reading after the four days with none.
            _events.Add(new TaEvent
            {
                EventID = 121,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 22, 6, 54, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 2 min 40 s after EndWork, closing an 8 h 8 min 30 s span.
            _events.Add(new TaEvent
            {
                EventID = 122,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 22, 15, 02, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 36 min 50 s before StartWork. The hour is written as 06, which is the same
            // value as 6.
            _events.Add(new TaEvent
            {
                EventID = 123,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 23, 06, 23, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 56 min 10 s after EndWork, the latest exit on any DR7 day.
            _events.Add(new TaEvent
            {
                EventID = 124,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 23, 15, 56, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Entry 14 min 50 s before StartWork. The blank line above does not break the list.
            _events.Add(new TaEvent
            {
                EventID = 125,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 24, 6, 45, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 21 min 10 s after EndWork.
            _events.Add(new TaEvent
            {
                EventID = 126,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 24, 15, 21, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 9 min 50 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 127,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 25, 6, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 4 min 10 s after EndWork. The next reading skips one DD7 day without readings
            // and falls on the DD7 day after it.
            _events.Add(new TaEvent
            {
                EventID = 128,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 25, 15, 04, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry on an AdditionalWorkDay at 06:50:10. It uses the same event type and control
            // point as entries on DR7 days, so only the calendar entry marks this day as
            // additional.
            _events.Add(new TaEvent
            {
                EventID = 129,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 27, 6, 50, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit at 16:04:10, the latest reading in the list: 1 h 4 min 10 s past EndWork and 1
            // h 55 min 50 s before DayDefEnd.
            _events.Add(new TaEvent
            {
                EventID = 130,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 27, 16, 04, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 38 min 40 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 131,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 28, 6, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 11 min 20 s after EndWork, closing an 8 h 50 min span.
            _events.Add(new TaEvent
            {
                EventID = 132,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 28, 15, 11, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 18 min 40 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 133,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 29, 6, 41, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 13 min 20 s after EndWork.
            _events.Add(new TaEvent
            {
                EventID = 134,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 29, 15, 13, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry 14 min 10 s before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 135,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 30, 06, 45, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Exit 9 min after EndWork.
            _events.Add(new TaEvent
            {
                EventID = 136,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 30, 15, 09, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // Entry at exactly 06:00:00, the earliest reading in the list and equal to the day
            // definition's NightTimeEnd.
            _events.Add(new TaEvent
            {
                EventID = 137,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 31, 06, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Last reading, an exit 10 s after EndWork. The list now holds 42 readings: 21
            // entries, 20 plain exits and the one business exit.
            _events.Add(new TaEvent
            {
                EventID = 138,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 1, 31, 15, 00, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            #endregion

            #region Absence
            /// setup Absences. /// 
            _absences = new List<TAAbsence>();
            // First absence, on a DR7 day with no readings. Its AttendanceType is a new
            // TaAttendancePeriod, not the id-15 object in _attendancetypes, and it sets Holiday to
            // true where that table entry has false. The lower-case name field is set as well.
            _absences.Add(new TAAbsence
            {
                AbsenceDate = new DateTime(2013, 1, 18),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", Holiday = true, ToWorkTime = true, ToLeaveAllowance = false },
                name = ""
            });
            // Second absence, also on a DR7 day with no readings and with the same code "UW". No
            // other absence exists, so every code other than "UW", "DE" included, has no entries
            // in this list.
            _absences.Add(new TAAbsence
            {
                AbsenceDate = new DateTime(2013, 1, 21),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", Holiday = true, ToWorkTime = true, ToLeaveAllowance = false },
                name = ""
            });
            #endregion

            #region Holidaye
            /// setup holidays. /// 
            _holidays = new List<TaHoliday>();
            // First holiday. The calendar has no definition for it, and it falls before the first
            // calendar day.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 01, 01)
            });
            // Second holiday. It falls between the first DD7 day and the next DR7 day, in the one
            // gap inside the calendar list.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 01, 06)
            });
            #endregion

            #region AttendanceTypesPaira
            // Created empty rather than left null, so SetupTest passes the engine a list with no
            // elements.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            #endregion

        }

        /// <summary>
        /// Checks that the run counts exactly two "UW" absence days for the period. The input has
        /// two absences with that code, each on a DR7 day with no readings, and no reading carries
        /// a "UW" event type, so 2 matches the data as built.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_02_01IsAbsenceDaysOK()
        {
            // Rebuilds every input field; this has to happen before SetupTest reads them.
            SetupEmployee();
            // Wraps the new lists in a new WorkPeriod with the widened window.
            SetupTest();
            // Runs the calculation. Its results are read afterwards through WorkHistory, so these
            // two calls must stay in this order.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Takes the history that the preceding CalculateWorkResults call produced for this
            // period.
            TaWorkHistory ret = CalculationEngine.WorkHistory();
            // Counts absence days by code. The argument is the Code string "UW", the same as both
            // absences' AttendanceType.Code.
            int s = ret.GetHowManyAbsenceDays("UW");
            // Assert.AreEqual takes the expected value first and the actual value second, so a
            // failure reports 2 as the expected count.
            Assert.AreEqual(2, s);
        }

        /// <summary>
        /// Checks that the same run reports no "DE" absence days. "DE" is attendance type 14 in the
        /// table, but no absence uses it, so 0 is the count the data supports.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_02_01IsDelegacjaOK()
        {
            // Same setup as the first test. The lists are rebuilt, so nothing from the first
            // test's input carries over, though the engine object does.
            SetupEmployee();
            // A new WorkPeriod replaces whatever period the previous test left behind.
            SetupTest();
            // This calculation runs on the same engine instance the first test used.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Reads the history produced by the calculation just above.
            TaWorkHistory ret = CalculationEngine.WorkHistory();
            // Looks up "DE", attendance type 14, which appears in the type table but in no
            // absence.
            int s = ret.GetHowManyAbsenceDays("DE");
            // Zero is expected. With no "DE" absence in the input, any nonzero result fails this
            // test.
            Assert.AreEqual(0, s);

        }
    }
}
