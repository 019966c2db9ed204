/*
 * Checks what the calculation engine reports for one employee between _fromDateTime and
 * _toDateTime against fixed expected times. SetupEmployee fills the shared fields: the dates, an
 * employee whose calendar has a single day definition, the attendance-type catalogue (through
 * setupAttendanceTypes), five clock events, and empty absence, holiday and pair lists. SetupTest
 * then wraps these fields into WorkPeriod, so the two must run in that order. Every test rebuilds
 * this state, runs CalculateWorkResults on the fixture's engine and only then reads WorkHistory,
 * asserting a single time figure taken from that history.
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
    /// All five tests use the same scenario and differ only in which figure they read from the work
    /// history. The expected values are consistent with one another: total 8:39 is work 7:51 plus
    /// PO 0:39 plus 9 minutes before the 7:00 start.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2510_13
    {
        #region Tests variables

        /// <summary>
        /// Built by SetupEmployee. Every event's AnEmployee points to this same object, so the
        /// events and the period refer to one employee instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start bound of the scenario, at midnight. SetupTest moves it one day earlier. If
        /// SetupEmployee has not run, this still holds default(DateTime), which is
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End bound at midnight, two days after _fromDateTime. SetupTest extends it by one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays an empty but non-null list in this scenario, so the period carries a list with no
        /// holidays rather than null.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in time order. The lunch event is what splits the second day into a work
        /// span and a PO span.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Empty, non-null list: the scenario has no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue rebuilt by setupAttendanceTypes. The Code strings of its
        /// entries ("PR", "PO") are the values the tests pass to the history's attendance-sum
        /// methods.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty, non-null list: the scenario defines no attendance-type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine under test. Because it has a public setter, any other ICalculationEngine can
        /// be assigned before the tests run. The tests only call CalculateWorkResults and then
        /// WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// The input the engine calculates from. SetupTest replaces it with a new object in every
        /// test, built from the current field values.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Creates the concrete engine once per fixture instance. Under NUnit's default of one
        /// instance per fixture, every test shares this engine, and each test relies on its own
        /// CalculateWorkResults call coming before the WorkHistory read.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2510_13()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region Data setup function
        /// <summary>
        /// Packs the fields into a new TaWorkPeriod. The lists are assigned by reference, so the
        /// period holds the same list objects SetupEmployee created. It must run after
        /// SetupEmployee; otherwise the lists are null and the date arithmetic below throws.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The window is one day wider on each side than the scenario bounds, so the two-day
            // gap between _fromDateTime and _toDateTime becomes four days. Both ends still fall on
            // midnight because each is shifted by exactly 24 hours.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee ,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events ,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Fills the catalogue with 34 entries. Period-typed entries carry a positive BeginEventId.
        /// Day-typed entries (ids 12 to 22) carry -1. The ids are not contiguous.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Assigning a new list drops the previous catalogue instead of appending to it.
            // Without this, each test's call through SetupEmployee would add another 34 entries to
            // the list.
            _attendancetypes = new List<TaAttendancePeriod>();
            // BeginEventId 1 matches EventTypeId 1 on the entry events. ToWorkTime is true, and
            // the PR sum expected by the tests is the same 7:51 as the calculated work time.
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
            // BeginEventId 2 matches EventTypeId 2 on the exit events. This is the first entry
            // with ToWorkTime false.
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
            // Counted toward work time like PR, with its own event id 3. No event in this scenario
            // uses id 3.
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
            // Also flagged ToWorkTime, unlike the PO entry that follows. The scenario's break
            // comes from the event-type-5 record, not from id 4.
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
            // BeginEventId 5 matches EventTypeId 5 of the lunch event at 14:51. ToWorkTime is
            // false, which fits the expected figures: the 0:39 PO sum is not part of the 7:51 work
            // time but is part of the 8:39 total.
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
            // Entries 6 to 9 follow the same pattern, with BeginEventId equal to AttendanceTypeId.
            // The values of this entry are repeated in the second overtime interval attached to
            // the day definition.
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
            // Unlike N1 to N4, this entry has ToWorkTime false. Its values are repeated in the
            // zero-length overtime interval os.
            _attendancetypes.Add(new TaAttendancePeriod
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
                                     });
            // Last entry of the 1 to 11 run, where BeginEventId equals AttendanceTypeId.
            // ToWorkTime is false.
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
            // First of the Day-typed entries. Ids 12 through 22 are all Day-typed, and each
            // carries BeginEventId -1 instead of an event type id. Every other entry in the list
            // is Period-typed with a positive BeginEventId.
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
            // Among the flags, this entry differs from NN only in ToWorkTime, which is true here
            // and false for NN.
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
            // Day-typed and counted toward work time. The scenario has no absences, so no day uses
            // it.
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
            // Day-typed, ToWorkTime true, like most of the Day entries.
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
            // Together with NN, this is one of only two Day-typed entries with ToWorkTime false.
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
            // Day-typed, counted toward work time.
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
            // Last Day-typed entry. The entries after it return to Period type.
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
            // From here on, BeginEventId no longer equals AttendanceTypeId: 23 maps to 12, 24 to
            // 18, 32 to 36 to 13 to 17, and 66 to 70 to 39 to 43. A new entry needs its own
            // BeginEventId chosen separately from its id.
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
            // Takes BeginEventId 18, after the 13 to 17 range used by the US entries further down
            // the list.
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
            // The ids jump from 24 to 32 and later from 36 to 66, so an entry's position differs
            // from its id. The entry with id 32 is the 25th in the list, at index 24.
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
            // BeginEventId values run 13, 14, 15, 16, 17 across the five US entries in list order.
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
            // Entries 66 to 70 close the list, with BeginEventId 39 to 43 in the same order. All
            // five count toward work time.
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
            // Counted toward work time, unlike PO. None of the events uses its BeginEventId 42.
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
            // Last of the 34 entries. No entry in the catalogue is flagged Holiday or
            // ToLeaveAllowance, so the scenario exercises neither flag.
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
        /// Builds every piece of scenario data except WorkPeriod: the bounds, the employee and
        /// calendar, the catalogue and the events. Each list is newly assigned, so calling it again
        /// in the next test replaces earlier data rather than adding to it.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight of the day of the first two events.
            _fromDateTime = new DateTime(2013, 1, 8, 0, 0, 0);
            // Midnight two days later. The last event falls on the day before this bound.
            _toDateTime = new DateTime(2013, 1, 10, 0, 0, 0);

            // The employee's calendar starts with an empty CalendarDays list. Below, it receives
            // exactly one day definition.
            _employee = new TaEmployee
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "002",
                                LastName = "Nowak",
                                FirstName = "Jan",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 15,
                                                   CalendarName = "Tygodniowy 7:00 - 15:00",
                                                   CalendarYear = 2013,
                                                   CalendarDays = new List
                                                                      <TaCalendarWorkDayDef>(),
                                               },
                                Groupid = 1,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // The only day definition, dated the day after _fromDateTime, so the first day's
            // events have no definition of their own. WorkHoursNorm of 8 hours equals EndWork
            // 15:00 minus StartWork 7:00. DelayAfterTime and EarlierExitBeforeTime equal StartWork
            // and EndWork. NightTimeEnd 6:00 lies before NightTimeBegin 22:00, so the night range
            // crosses midnight. Breaks stays empty, so the lunch break in this scenario comes only
            // from the event.
            var t1 = new TaCalendarWorkDayDef
                         {
                             WorkDayDate = new DateTime(2013, 1, 9, 0, 0, 0),
                             DayDefinitionId = 2,
                             Code = "DR7",
                             Name = "Dzień roboczy 7-15",
                             ColorCode = 143,
                             WorkDayType = TaWorkDayType.WorkDay,
                             WorkingTimeType = TaWorkingTimeType.Fixed,
                             DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                             DayDefEnd = new DateTime(2001, 1, 1, 18, 00, 0),
                             StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                             EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                             TimeForExit = 90,
                             LaterExitTime = new DateTime(2001, 1, 1, 16, 0, 0),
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
                             EndWorkPrecision = 30,
                             BeginWorkMargin = 5,
                             EndWorkMargin = 5,
                             DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                             EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                             SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                             Breaks = new List<TaAttendanceInterval>(),
                             Overtimes = new List<TaAttendanceInterval>(),
                             Shifts = new List<TaAttendanceInterval>(),
                             ListNormativeMinConstraints = new List<TaConstraint>(),
                             ListNormativeMaxConstraints = new List<TaConstraint>()
                         };

            // A zero-length overtime interval whose begin and end are both 8:00. Its
            // AttendanceType is a separate object repeating the values of catalogue entry 10. It
            // is not taken from _attendancetypes, which is rebuilt only later at the
            // setupAttendanceTypes call.
            var os = new TaAttendanceInterval
                         {
                             AttType = TaIntervalType.TaOvertime,
                             BeginInterval = new DateTime(2015, 2, 25, 8, 0, 0),
                             EndInterval = new DateTime(2015, 2, 25, 8, 0, 0),
                             AttendanceType =
                                 new TaAttendancePeriod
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
                         };
            // Added first, so the Overtimes list holds os before os2.
            t1.Overtimes.Add(os);

            // A 30-minute interval, 8:00 to 8:30, starting at the same moment as os. It carries a
            // separate copy of the N1 catalogue values.
            var os2 = new TaAttendanceInterval
                          {
                              AttType = TaIntervalType.TaOvertime,
                              BeginInterval = new DateTime(2015, 2, 25, 8, 0, 0),
                              EndInterval = new DateTime(2015, 2, 25, 8, 30, 0),
                              AttendanceType =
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
                                      },
                              Trim = false
                          };
            // After this line, t1 has two overtime intervals. The overtime test still expects a
            // total of zero.
            t1.Overtimes.Add(os2);

            // After this line, the calendar holds exactly one day definition.
            _employee.Calendar.CalendarDays.Add(t1);
            // Builds the catalogue here so that _attendancetypes exists before SetupTest copies it
            // into the period.
            setupAttendanceTypes();

            // The events are added in time order, while their EventIDs are not: 826 sits between
            // 107 and 108.
            _events = new List<TaEvent>();

            // First day's entry at 6:58:10, with event type 1.
            _events.Add(new TaEvent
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
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            });
            // First day's exit at 15:20:40. Its pair with the entry spans 8:22:30. The expected
            // total of 8:39 is fully explained by the second day alone, so this pair's time does
            // not appear in any expected figure.
            _events.Add(new TaEvent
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
            // Second day's entry at 6:51:10, before the 7:00 StartWork. The expected figures leave
            // 6:51 to 7:00, nine minutes, outside work time: 8:39 total minus 7:51 work minus 0:39
            // PO equals 0:09.
            _events.Add(new TaEvent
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
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            });
            // The lunch event at 14:51:00 is type 5, matching PO's BeginEventId. In the expected
            // figures, the work span runs from 7:00 to this event (7:51), and the PO span runs
            // from this event to 15:30 (0:39).
            _events.Add(new TaEvent
                            {
                                EventID = 826,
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
                                EventDate = new DateTime(2013, 1, 9, 14, 51, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 5,
                                                 EventCode = 19,
                                                 EventName = "Przerwa obiadowa",
                                                 Predefined = true,
                                                 PredefinedCode = "OBD"
                                             }
                            });
            // Second day's exit at 15:27:10, before the 16:00 LaterExitTime. The expected figures
            // end at 15:30, the first half-hour mark after this exit, rather than at 15:27:10.
            _events.Add(new TaEvent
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
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true,
                                                 PredefinedCode = "WY"
                                             }
                            });

            // The scenario has no absences, holidays or attendance-type pairs. These lists are
            // still created so that SetupTest passes non-null lists to the period.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        #region Test functions
        /// <summary>
        /// Checks the calculated work time across the whole period.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeOK()
        {
            // SetupEmployee must come first, because SetupTest reads the fields it fills.
            SetupEmployee();
            SetupTest();

            // The calculation must run before WorkHistory is read. Otherwise the history would
            // reflect whatever the shared engine last calculated.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            // The calculated-time reading. The total-time test reads GetTimePeriod instead and
            // expects 48 minutes more.
            TimeSpan reportedWorktime = result.GetCalcTimePeriod();

            // 7:51 equals the span from the 7:00 StartWork to the 14:51 lunch event on the second
            // day.
            Assert.AreEqual(new TimeSpan(7, 51, 00), reportedWorktime);
        }

        /// <summary>
        /// Checks the total time, which unlike the work time includes the lunch and the minutes
        /// before StartWork.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan reportedWorktime = result.GetTimePeriod();

            // 8:39 equals 6:51 to 15:30 on the second day. The entry's ten seconds do not show:
            // 6:51:10 to 15:30 would be 8:38:50.
            Assert.AreEqual(new TimeSpan(8, 39, 00), reportedWorktime);
        }

        /// <summary>
        /// Checks the work time summed for attendance code "PR".
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            // The argument is the catalogue's Code string, not its AttendanceTypeId or
            // PredefinedCode.
            TimeSpan reportedWorktime = result.GetAttendanceSumCalcTimePeriod("PR");

            // Same 7:51 as the calculated work time, so all of the second day's counted work falls
            // under PR in the expected result.
            Assert.AreEqual(new TimeSpan(7, 51, 00), reportedWorktime);
        }

        /// <summary>
        /// Checks the time summed for attendance code "PO", the entry whose BeginEventId matches
        /// the lunch event's type.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsLunchBreakOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            // The non-calculated sum variant, read for PO, whose entry has ToWorkTime false.
            TimeSpan reportedWorktime = result.GetAttendanceSumTimePeriod("PO");

            // 0:39 equals 14:51 to 15:30. The raw span from 14:51 to the 15:27:10 exit would be
            // 36:10.
            Assert.AreEqual(new TimeSpan(0, 39, 00), reportedWorktime);
        }

        /// <summary>
        /// Checks that no overtime is reported, even though the day definition carries two overtime
        /// intervals.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            TimeSpan reportedWorktime = result.GetOvertimesSum();

            // Zero is expected. The exit at 15:27:10 comes before the 16:00 LaterExitTime, and
            // neither overtime interval is expected to add time in this scenario.
            Assert.AreEqual(new TimeSpan(0, 0, 00), reportedWorktime);
        }
        #endregion
    }
}
