/*
 * Builds the input for an acceptance test of the time and attendance calculation engine. The
 * private fields hold one test case: employee, date range, holidays, events, absences, attendance
 * type definitions and type pairs. setupAttendanceTypes fills the attendance type catalogue, and
 * SetupTest then packs every field into a new TaWorkPeriod that is one day wider on each side.
 * That period and the engine are exposed as public properties. Call order matters: SetupTest
 * copies the field values and list references as they stand when it runs, so each field must be
 * assigned first, including _attendancetypes through setupAttendanceTypes.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic;

using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class WeldeMex_AcceptanceTest2015_01_2012_35
    {
        /// <summary>
        /// Employee whose attendance is calculated; SetupTest copies this reference into
        /// WorkPeriod.Employee as is.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test; SetupTest moves it one day earlier, so it must be set
        /// first, because AddDays(-1) on the default DateTime.MinValue throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test; SetupTest moves it one day later, which would throw on
        /// DateTime.MaxValue.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list handed to the work period by reference, so changes made after SetupTest are
        /// still seen through WorkPeriod.Holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Recorded events for the test case; each attendance type below names the event that opens
        /// it through BeginEventId, so event ids here should match those values.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences handed to the work period by reference; it stays null unless assigned before
        /// SetupTest.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type definitions, rebuilt from scratch by setupAttendanceTypes and passed to
        /// the work period as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the work period unchanged; setupAttendanceTypes does not
        /// assign this field.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine used to process WorkPeriod; the setter lets a test replace the engine built in
        /// the constructor.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Work period built by SetupTest from the fields; replaced as a whole on every SetupTest
        /// call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// NUnit normally creates one fixture instance per fixture, so the engine built here is
        /// shared by every test in it.
        /// </summary>
        public WeldeMex_AcceptanceTest2015_01_2012_35()
        {
            // Concrete engine implementation under test, stored behind the ICalculationEngine
            // interface.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a fresh TaWorkPeriod; run it after all fields for a
        /// test case are assigned, or the period carries nulls or stale data.
        /// </summary>
        private void SetupTest()
        {
            // Drops the previous period before building the new one, so nothing from an earlier
            // test's WorkPeriod object is reused; the lists inside it are still the same
            // references as the fields.
            if (WorkPeriod != null) WorkPeriod = null;
            // The range is widened by a day on each side: a case from Monday midnight to Friday
            // midnight gives a period from Sunday midnight to Saturday midnight, so events near
            // the edges fall inside it. The list properties receive the field references, not
            // copies.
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
        /// Fills _attendancetypes with 34 definitions (ids 1 to 24, 32 to 36 and 66 to 70); every
        /// entry has Holiday and ToLeaveAllowance false, so the entries differ only in id, codes,
        /// names, color, period type, opening event and ToWorkTime.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call replaces any earlier catalogue, so calling this twice never
            // doubles the entries; a work period built before the call keeps the old list.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Id 1 is opened by event 1 and counts toward work time; for ids 1 to 11 BeginEventId
            // equals AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 1,
                    Code = @"PR",
                    Name = @"Praca",
                    ShortName = @"",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 1,
                    PredefinedCode = @"WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 2 is opened by event 2 and is one of the period types excluded from work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 2,
                    Code = @"PP",
                    Name = @"Poza pracą",
                    ShortName = @"",
                    Color = 154,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 2,
                    PredefinedCode = @"OWR",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 3 counts toward work time, like id 1, while having its own event and codes.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 3,
                    Code = @"WS",
                    Name = @"Wyjście służbowe",
                    ShortName = @"",
                    Color = 111,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 3,
                    PredefinedCode = @"WS",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 4 counts toward work time, unlike id 5 that follows, which is also a break-like
            // period but has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 4,
                    Code = @"SN",
                    Name = @"Śniadanie",
                    ShortName = @"",
                    Color = 76,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 4,
                    PredefinedCode = @"SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 5 has ToWorkTime false, so time spent in it is not counted as work, and its
            // PredefinedCode LN differs from its Code PO.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 5,
                    Code = @"PO",
                    Name = @"Przerwa obiadowa",
                    ShortName = @"",
                    Color = 77,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = @"LN",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Ids 6 to 9 form a series with PredefinedCode OT1 to OT4, each opened by the event
            // with its own id and each counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 6,
                    Code = @"N1",
                    Name = @"Nadgodziny 1",
                    ShortName = @"",
                    Color = 145,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = @"OT1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Second entry of the OT series, opened by event 7.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 7,
                    Code = @"N2",
                    Name = @"Nadgodziny 2",
                    ShortName = @"",
                    Color = 8,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 7,
                    PredefinedCode = @"OT2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Third entry of the OT series, opened by event 8.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 8,
                    Code = @"N3",
                    Name = @"Nadgodziny 3",
                    ShortName = @"",
                    Color = 23,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 8,
                    PredefinedCode = @"OT3",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Fourth entry of the OT series, opened by event 9.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 9,
                    Code = @"N4",
                    Name = @"Nadgodziny 4",
                    ShortName = @"",
                    Color = 12,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 9,
                    PredefinedCode = @"OT4",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 10 continues the code series as N5 with PredefinedCode OT5, but unlike ids 6 to 9
            // it has ToWorkTime false, so its time is excluded.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 10,
                    Code = @"N5",
                    Name = @"Czas na wyjście",
                    ShortName = @"",
                    Color = 4,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = @"OT5",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 11 is the last type with BeginEventId equal to its id; it is excluded from work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 11,
                    Code = @"ZP",
                    Name = @"Zwolnienie się pracownika",
                    ShortName = @"",
                    Color = 82,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 11,
                    PredefinedCode = @"ODL",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Ids 12 to 22 are whole-day types: PeriodType Day with BeginEventId -1, so no event
            // opens them. Ids 12 and 13 are excluded from work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 12,
                    Code = @"NN",
                    Name = @"Nieobecność nieusprawiedliwiona",
                    ShortName = @"",
                    Color = 10,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"NN",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type with ToWorkTime false, like id 12.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 13,
                    Code = @"NU",
                    Name = @"Nieobecność usprawiedliwiona",
                    ShortName = @"",
                    Color = 60,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"NU",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // First whole-day type counted toward work time; ids 14 to 17 and 19 to 22 all have
            // ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 14,
                    Code = @"DE",
                    Name = @"Delegacja",
                    ShortName = @"",
                    Color = 62,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"DE",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type counted toward work time, with Code and PredefinedCode both UW.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 15,
                    Code = @"UW",
                    Name = @"Urlop wypoczynkowy",
                    ShortName = @"",
                    Color = 113,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"UW",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type whose PredefinedCode MTL differs from its Code UM.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 16,
                    Code = @"UM",
                    Name = @"Urlop macierzyński",
                    ShortName = @"",
                    Color = 99,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"MTL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type whose PredefinedCode PTL differs from its Code UWY.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 17,
                    Code = @"UWY",
                    Name = @"Urlop wychowawczy",
                    ShortName = @"",
                    Color = 63,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"PTL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 18 is the only whole-day type from 14 to 22 with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 18,
                    Code = @"UB",
                    Name = @"Urlop bezpłatny",
                    ShortName = @"",
                    Color = 115,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"UPL",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type counted toward work time, PredefinedCode OCL.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 19,
                    Code = @"UO",
                    Name = @"Urlop okolicznościowy",
                    ShortName = @"",
                    Color = 167,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"OCL",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type counted toward work time, with Code and PredefinedCode both CH.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 20,
                    Code = @"CH",
                    Name = @"Zwolnienie chorobowe",
                    ShortName = @"",
                    Color = 70,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"CH",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Whole-day type counted toward work time, with Code and PredefinedCode both ONC.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 21,
                    Code = @"ONC",
                    Name = @"Opieka nad członkiem rodziny",
                    ShortName = @"",
                    Color = 136,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"ONC",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 22 is the last whole-day type; types from here on are periods again.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 22,
                    Code = @"UWZ",
                    Name = @"Urlop na żądanie",
                    ShortName = @"",
                    Color = 125,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = @"UWZ",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 23 returns to PeriodType Period; from here BeginEventId no longer equals the id,
            // as id 23 is opened by event 12.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 23,
                    Code = @"DYZ",
                    Name = @"Dyżur",
                    ShortName = @"",
                    Color = 121,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 12,
                    PredefinedCode = @"DUT",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 24 is opened by event 18, a higher event id than ids 32 to 36 use, so event ids
            // are not in the same order as type ids.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 24,
                    Code = @"WSZ",
                    Name = @"Wyjście służbowe z automatycznym zamknięciem",
                    ShortName = @"",
                    Color = 134,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 18,
                    PredefinedCode = @"WSZ",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Ids 32 to 36 are opened by events 13 to 17 in turn, and each has Code and
            // PredefinedCode US1 to US5.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 32,
                    Code = @"US1",
                    Name = @"Użytkownika1",
                    ShortName = @"",
                    Color = 84,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 13,
                    PredefinedCode = @"US1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 14, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 33,
                    Code = @"US2",
                    Name = @"Przerwa na karmienie",
                    ShortName = @"",
                    Color = 86,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode = @"US2",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 15, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 34,
                    Code = @"US3",
                    Name = @"Użytkownika3",
                    ShortName = @"",
                    Color = 88,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 15,
                    PredefinedCode = @"US3",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 16, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 35,
                    Code = @"US4",
                    Name = @"Użytkownika4",
                    ShortName = @"",
                    Color = 92,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 16,
                    PredefinedCode = @"US4",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Id 36 is opened by event 17, the last of the 13 to 17 run used by ids 32 to 36.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 36,
                    Code = @"US5",
                    Name = @"Przerwa ",
                    ShortName = @"",
                    Color = 94,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 17,
                    PredefinedCode = @"US5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Ids 66 to 70 are opened by events 39 to 43 in turn, all count toward work time, and
            // each has an empty PredefinedCode, unlike every entry above.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 66,
                    Code = @"S1",
                    Name = @"Praca na Stanowisku 1",
                    ShortName = @"",
                    Color = 49,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 39,
                    PredefinedCode = @"",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 40, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 67,
                    Code = @"S2",
                    Name = @"Praca na Stanowisku 2",
                    ShortName = @"",
                    Color = 66,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 40,
                    PredefinedCode = @"",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 41, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 68,
                    Code = @"S3",
                    Name = @"Praca na Stanowisku 3",
                    ShortName = @"",
                    Color = 80,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 41,
                    PredefinedCode = @"",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Opened by event 42, counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 69,
                    Code = @"PNP",
                    Name = @"Przerwa na papierosa",
                    ShortName = @"",
                    Color = 52,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 42,
                    PredefinedCode = @"",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
            // Last entry, id 70, opened by event 43; the list now holds 34 types, ready for
            // SetupTest to pass on.
            _attendancetypes.Add(new TaAttendancePeriod
                {
                    AttendanceTypeId = 70,
                    Code = @"P15",
                    Name = @"Przerwa do 15 min",
                    ShortName = @"",
                    Color = 51,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 43,
                    PredefinedCode = @"",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });
        }
    }
}
