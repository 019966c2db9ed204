/*
 * Test fixture state that prepares a calculation engine and the inputs it is given: an employee, a
 * date range, holidays, events, absences, attendance types and attendance type pairs, each held in
 * a private field. The constructor creates an RmDrataraTaCalculationEngine, and SetupTest copies
 * the current field references into a new TaWorkPeriod whose range is widened by one day on each
 * side. setupAttendanceTypes builds the attendance type catalogue: 34 entries, each either an
 * event-driven Period type or a whole-day Day type. The fields must be filled before SetupTest
 * runs, because the work period keeps the list references it sees at that moment.
 */
#region Using directives

using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests.CalculationEngineOverallTest20120726;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Rules;
using Dratara.TimeAndAttendance.BusinessLogic.Schedules;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.Common.CustomExceptions;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{    
    [TestFixture]
    public partial class BelraNia_CalculationEngineOverallTest2014_07_22
    {
        /// <summary>
        /// Employee copied into the work period by SetupTest; nothing in this part of the class
        /// assigns it, so it stays null unless set elsewhere before SetupTest.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test; SetupTest moves it back one day when building the work
        /// period, so this value itself is never passed on unchanged.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test; SetupTest moves it forward one day, mirroring the shift
        /// applied to the start.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list handed to the work period by reference, so items added after SetupTest are
        /// still visible through WorkPeriod.Holidays, but assigning a new list to this field
        /// afterwards is not.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Event list given to the work period as EventsList; the same reference rule applies, so
        /// the list must be assigned before SetupTest.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue, replaced with a new list on every call to
        /// setupAttendanceTypes; call that method before SetupTest, or WorkPeriod keeps the earlier
        /// list (or null).
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the work period unchanged; this part of the class never
        /// fills them.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test, public and settable so another engine can be put in before the
        /// calculation runs; the constructor sets the default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Work period built by SetupTest from the private fields; it is rebuilt from scratch on
        /// each call rather than updated in place.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The fixture creates its engine once in the constructor, so every test using this
        /// instance shares that engine object unless the property is reassigned.
        /// </summary>
        public BelraNia_CalculationEngineOverallTest2014_07_22()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a fresh TaWorkPeriod from whatever the fields hold at call time; because it only
        /// copies references, it belongs after all the list setup methods and after the date fields
        /// are set.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // The range given to the work period is one day wider at each end than the fields,
            // e.g. from day 10 00:00 to day 12 00:00 becomes day 9 00:00 to day 13 00:00, which
            // lets events just outside the range still be part of the period.
            WorkPeriod = new TaWorkPeriod()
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
        /// Fills the catalogue in a fixed pattern: Period types carry a positive BeginEventId and
        /// Day types carry -1. Ids run 1 to 24, then 32 to 36, then 66 to 70, so AttendanceTypeId
        /// is not a list index. Every entry has an empty ShortName and Holiday and ToLeaveAllowance
        /// set to false; only ToWorkTime differs between entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created rather than cleared, so any work period built earlier keeps
            // pointing at the old catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();
            // First Period type, started by event 1 and counted as work time, with predefined code
            // WRK; ids 1 to 11 use the same number for AttendanceTypeId and BeginEventId.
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
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });


            // Started by event 2 and, unlike WRK, not counted as work time (ToWorkTime false),
            // with predefined code OWR.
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
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Period type started by event 3 that counts as work time, with the same code WS in
            // both Code and PredefinedCode.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 3,
                    Code = "WS",
                    Name = "Wyjście służbowe",
                    ShortName = "",
                    Color = 111,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 3,
                    PredefinedCode = "WS",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // SN counts toward work time while the LN entry that follows does not, so a period of
            // the same length gives a different work total depending on which of the two events
            // opened it.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = 76,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 4,
                    PredefinedCode = "SN",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // One of six entries with ToWorkTime false (ids 2, 5, 11, 12, 13 and 18); the rest of
            // the catalogue counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 5,
                    Code = "PO",
                    Name = "Przerwa obiadowa",
                    ShortName = "",
                    Color = 77,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 5,
                    PredefinedCode = "LN",
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // First of five overtime Period types, ids 6 to 10, started by events 6 to 10 with
            // predefined codes OT1 to OT5, all counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 6,
                    Code = "N1",
                    Name = "Nadgodziny 1",
                    ShortName = "",
                    Color = 165,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "OT1",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 7,
                    Code = "N2",
                    Name = "Nadgodziny 2",
                    ShortName = "",
                    Color = 8,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 7,
                    PredefinedCode = "OT2",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 8,
                    Code = "N3",
                    Name = "Nadgodziny 3",
                    ShortName = "",
                    Color = 23,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 8,
                    PredefinedCode = "OT3",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 9,
                    Code = "N4",
                    Name = "Nadgodziny 4",
                    ShortName = "",
                    Color = 12,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 9,
                    PredefinedCode = "OT4",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = 4,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "OT5",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Last Period type whose BeginEventId equals its AttendanceTypeId (11 and 11); it has
            // predefined code ODL and does not count as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 11,
                    Code = "ZP",
                    Name = "Zwolnienie się pracownika",
                    ShortName = "",
                    Color = 82,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 11,
                    PredefinedCode = "ODL",
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // First Day type: PeriodType Day and BeginEventId -1, so no event starts it. Ids 12 to
            // 22 all follow this form; this one and NU are the Day types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 12,
                    Code = "NN",
                    Name = "Nieobecność nieusprawiedliwiona",
                    ShortName = "",
                    Color = 10,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "NN",
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Second Day type with ToWorkTime false; apart from the codes and Color it is set up
            // the same way as the NN entry before it.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 13,
                    Code = "NU",
                    Name = "Nieobecność usprawiedliwiona",
                    ShortName = "",
                    Color = 60,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "NU",
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type that, unlike NN and NU, counts as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 14,
                    Code = "DE",
                    Name = "Delegacja",
                    ShortName = "",
                    Color = 62,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "DE",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type with predefined code UW, counted as work time like DE.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 15,
                    Code = "UW",
                    Name = "Urlop wypoczynkowy",
                    ShortName = "",
                    Color = 113,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "UW",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Code UM and predefined code MTL differ here, so anything matching on Code and
            // anything matching on PredefinedCode see different strings for this entry.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 16,
                    Code = "UM",
                    Name = "Urlop macierzyński",
                    ShortName = "",
                    Color = 99,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "MTL",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Code UWY with predefined code PTL; another entry whose two codes differ.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 17,
                    Code = "UWY",
                    Name = "Urlop wychowawczy",
                    ShortName = "",
                    Color = 63,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "PTL",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type with ToWorkTime false, the last of the six entries that do not count as
            // work time; its predefined code is UPL.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 18,
                    Code = "UB",
                    Name = "Urlop bezpłatny",
                    ShortName = "",
                    Color = 115,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "UPL",
                    ToWorkTime =  false,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type with Code UO and predefined code OCL, counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 19,
                    Code = "UO",
                    Name = "Urlop okolicznościowy",
                    ShortName = "",
                    Color = 167,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "OCL",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type with code CH in both fields, counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 20,
                    Code = "CH",
                    Name = "Zwolnienie chorobowe",
                    ShortName = "",
                    Color = 70,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "CH",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Day type with code ONC in both fields, counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 21,
                    Code = "ONC",
                    Name = "Opieka nad członkiem rodziny",
                    ShortName = "",
                    Color = 136,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "ONC",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Last Day type, id 22; after it, the catalogue returns to Period types driven by
            // events.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 22,
                    Code = "UWZ",
                    Name = "Urlop na żądanie",
                    ShortName = "",
                    Color = 125,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "UWZ",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});
          

            // Period type id 23 started by event 12, so from here on BeginEventId no longer equals
            // AttendanceTypeId; predefined code DUT.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 23,
                    Code = "DYZ",
                    Name = "Dyżur",
                    ShortName = "",
                    Color = 121,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 12,
                    PredefinedCode = "DUT",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Id 24 is started by event 18, out of step with its neighbours, while events 13 to 17
            // belong to ids 32 to 36 below.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 24,
                    Code = "WSZ",
                    Name = "Wyjście służbowe z automatycznym zamknięciem",
                    ShortName = "",
                    Color = 134,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 18,
                    PredefinedCode = "WSZ",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // First of five user-defined Period types, ids 32 to 36, started by events 13 to 17
            // with predefined codes US1 to US5, all counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 32,
                    Code = "US1",
                    Name = "Użytkownika1",
                    ShortName = "",
                    Color = 84,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 13,
                    PredefinedCode = "US1",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Code and predefined code stay US2 here while Name is set separately, so the Name can
            // change without changing the code.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 33,
                    Code = "US2",
                    Name = "Przerwa na karmienie",
                    ShortName = "",
                    Color = 86,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 14,
                    PredefinedCode = "US2",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // User-defined Period type id 34, started by event 15, with code US3 in both fields.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 34,
                    Code = "US3",
                    Name = "Użytkownika3",
                    ShortName = "",
                    Color = 88,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 15,
                    PredefinedCode = "US3",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // User-defined Period type id 35, started by event 16, with code US4 in both fields.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 35,
                    Code = "US4",
                    Name = "Użytkownika4",
                    ShortName = "",
                    Color = 92,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 16,
                    PredefinedCode = "US4",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Last user-defined type, id 36, started by event 17; Name ends with a trailing space,
            // kept exactly as given.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 36,
                    Code = "US5",
                    Name = "Przerwa ",
                    ShortName = "",
                    Color = 94,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 17,
                    PredefinedCode = "US5",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // First of five entries, ids 66 to 70 started by events 39 to 43, whose PredefinedCode
            // is the empty string, so they can only be told apart by Code, id or BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 66,
                    Code = "S1",
                    Name = "Praca na Stanowisku 1",
                    ShortName = "",
                    Color = 49,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 39,
                    PredefinedCode = "",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Same form as S1, with id 67 started by event 40.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 67,
                    Code = "S2",
                    Name = "Praca na Stanowisku 2",
                    ShortName = "",
                    Color = 66,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 40,
                    PredefinedCode = "",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Same form as S1, with id 68 started by event 41.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 68,
                    Code = "S3",
                    Name = "Praca na Stanowisku 3",
                    ShortName = "",
                    Color = 80,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 41,
                    PredefinedCode = "",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Period type with an empty predefined code that, like every entry from id 14 onward,
            // counts as work time.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 69,
                    Code = "PNP",
                    Name = "Przerwa na papierosa",
                    ShortName = "",
                    Color = 52,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 42,
                    PredefinedCode = "",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});


            // Last entry, id 70 started by event 43; after it, every BeginEventId in the catalogue
            // except -1 appears only once.
            _attendancetypes.Add(new TaAttendancePeriod{
                    AttendanceTypeId = 70,
                    Code = "P15",
                    Name = "Przerwa do 15 min",
                    ShortName = "",
                    Color = 51,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 43,
                    PredefinedCode = "",
                    ToWorkTime =  true,
                    Holiday = false,
                    ToLeaveAllowance = false});
        }
    }
}
