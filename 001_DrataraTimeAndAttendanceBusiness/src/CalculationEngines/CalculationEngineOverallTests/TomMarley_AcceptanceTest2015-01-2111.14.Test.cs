/*
 * Runs one calculation through RmDrataraTaCalculationEngine and checks a single figure from its
 * result: the night time for 2013-01-07. SetupEmployee fills the private fields with the scenario:
 * the date range, an employee whose calendar holds twelve two-shift work days in January 2013, a
 * catalogue of 34 attendance types from setupAttendanceTypes, 25 clock events, and empty absence,
 * holiday and pair lists. SetupTest then assigns those fields to a fresh TaWorkPeriod and widens
 * its range by one day at each end. SetupEmployee has to run before SetupTest, because SetupTest
 * only reads the fields. After CalculateWorkResults processes that period, the test asks the
 * engine's WorkHistory for the night time of the chosen day.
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
    /// NUnit creates this fixture and runs its single [Test] method. The scenario is not built by
    /// an NUnit setup hook; the test builds it itself by calling SetupEmployee and then SetupTest,
    /// and every later step reads the fields those two calls assign.
    /// </summary>
    [TestFixture]
    public class TomMarley_AcceptanceTest2015_01_2111_14
    {
        /// <summary>
        /// Built in SetupEmployee together with a calendar of twelve work days. The same instance
        /// is set as AnEmployee on every event and as Employee on the work period.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Scenario start, 2012-12-31 00:00:00. SetupTest moves it one day earlier before handing
        /// it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Scenario end, 2013-02-01 23:59:59. SetupTest moves it one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Assigned an empty list, not null, so the scenario has no holidays.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds 25 entry, exit and other events, listed in time order rather than EventID order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Assigned an empty list, so the scenario has no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Holds the 34-entry attendance type catalogue built by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned an empty list, so the scenario defines no attendance type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, typed by its interface. The constructor installs
        /// RmDrataraTaCalculationEngine, and the public setter lets another ICalculationEngine be
        /// assigned before the test runs. The test calls CalculateWorkResults and then WorkHistory
        /// on this one instance, so the checked value comes from the same engine object that did
        /// the calculation.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Set by SetupTest and passed to CalculateWorkResults. It is null until SetupTest has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates only the engine. All scenario data is built later, when the test calls
        /// SetupEmployee.
        /// </summary>
        public TomMarley_AcceptanceTest2015_01_2111_14()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Wraps the scenario fields in a new TaWorkPeriod and stores it in WorkPeriod. It must run
        /// after SetupEmployee: with the fields still unset, _fromDateTime holds the default
        /// DateTime, which is DateTime.MinValue, and AddDays(-1) on that value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The range is widened by one day on each side. 2012-12-31 00:00:00 becomes 2012-12-30
            // 00:00:00, and 2013-02-01 23:59:59 becomes 2013-02-02 23:59:59. The other properties
            // receive the field values exactly as SetupEmployee left them.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = _employee,
                                 FromDateTime = _fromDateTime.AddDays(-1),
                                 ToDateTime = _toDateTime.AddDays(+1),
                                 Holidays = _holidays,
                                 EventsList = _events,
                                 Absences = _absences,
                                 AttendanceTypes = _attendancetypes,
                                 AttendanceTypesPairs = _attendanceTypesPairs,
                             };
        }
        /// <summary>
        /// Fills _attendancetypes with 34 entries. Twenty-three are Period types, each with a
        /// positive BeginEventId. Eleven are Day types, ids 12 to 22, each with BeginEventId -1.
        /// The list is replaced, not appended to, on each call, so calling it again does not create
        /// duplicates. Holiday and ToLeaveAllowance are false in every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1 is a Period type. Its BeginEventId 1 equals the EventTypeId of every entry
            // event in _events. Each calendar shift carries its own TaAttendancePeriod with
            // exactly these field values, but that is a separate object built in SetupEmployee, so
            // editing this entry does not change the shifts; the two must be kept in step by hand.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   1,
                Code =   "PR",
                Name =   "Praca",
                ShortName =   "",
                Color =   17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   1,
                PredefinedCode =   "WRK",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 2 has BeginEventId 2, the same number as the EventTypeId of the exit events.
            // Its ToWorkTime is false, which makes it the first entry in the list that does not
            // count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   2,
                Code =   "PP",
                Name =   "Poza pracą",
                ShortName =   "",
                Color =   154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   2,
                PredefinedCode =   "OWR",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 3 is a Period type keyed on event type 3 and counted toward work time. Its Code
            // and PredefinedCode are the same string, whereas types 1 and 2 use different strings
            // for the two.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   3,
                Code =   "WS",
                Name =   "Wyjście służbowe",
                ShortName =   "",
                Color =   111,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   3,
                PredefinedCode =   "WS",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 4 has the same shape as type 3, with BeginEventId 4 and ToWorkTime true. No
            // event in _events carries EventTypeId 4.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   4,
                Code =   "SN",
                Name =   "Śniadanie",
                ShortName =   "",
                Color =   76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   4,
                PredefinedCode =   "SN",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 5 is keyed on event type 5 and, like type 2, has ToWorkTime false. Its Code and
            // PredefinedCode differ.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   5,
                Code =   "PO",
                Name =   "Przerwa obiadowa",
                ShortName =   "",
                Color =   77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   5,
                PredefinedCode =   "LN",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 6 has BeginEventId 6, which equals EventTypeId 6 of event 824 on 2013-01-18.
            // That event is the only one in the scenario that is neither type 1 nor type 2.
            // ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   6,
                Code =   "N1",
                Name =   "Nadgodziny 1",
                ShortName =   "",
                Color =   145,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   6,
                PredefinedCode =   "OT1",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 7 repeats the shape of type 6 with BeginEventId 7. No event in the scenario
            // uses event type 7.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   7,
                Code =   "N2",
                Name =   "Nadgodziny 2",
                ShortName =   "",
                Color =   8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   7,
                PredefinedCode =   "OT2",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 8 is again a Period type counted toward work time, keyed on event type 8. It
            // changes only Code, Name, Color and PredefinedCode compared with types 6 and 7.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   8,
                Code =   "N3",
                Name =   "Nadgodziny 3",
                ShortName =   "",
                Color =   23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   8,
                PredefinedCode =   "OT3",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 9 is the last of the run that starts at type 6 and is counted toward work time.
            // BeginEventId is 9.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   9,
                Code =   "N4",
                Name =   "Nadgodziny 4",
                ShortName =   "",
                Color =   12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   9,
                PredefinedCode =   "OT4",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 10 continues the numbering of types 6 to 9 in its Code and PredefinedCode, yet
            // its ToWorkTime is false. It must not be assumed to carry the same flags as its
            // neighbours when the list is edited.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   10,
                Code =   "N5",
                Name =   "Czas na wyjście",
                ShortName =   "",
                Color =   4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   10,
                PredefinedCode =   "OT5",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 11 is the last Period type whose BeginEventId equals its own AttendanceTypeId.
            // From type 23 on, the two numbers differ. ToWorkTime is false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   11,
                Code =   "ZP",
                Name =   "Zwolnienie się pracownika",
                ShortName =   "",
                Color =   82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   11,
                PredefinedCode =   "ODL",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 12 opens a block of eleven Day types, ids 12 to 22. Each of them has PeriodType
            // Day and BeginEventId -1 instead of an event type id. This one has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   12,
                Code =   "NN",
                Name =   "Nieobecność nieusprawiedliwiona",
                ShortName =   "",
                Color =   10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "NN",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 13 is a Day type with ToWorkTime false, like type 12. No other scenario data
            // carries id 13: the events use event types 1, 2 and 6, the shifts embed type 1, and
            // _absences is empty.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   13,
                Code =   "NU",
                Name =   "Nieobecność usprawiedliwiona",
                ShortName =   "",
                Color =   60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "NU",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 14 is the first Day type with ToWorkTime true. Every Day type from here to type
            // 22 counts toward work time, except type 18.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   14,
                Code =   "DE",
                Name =   "Delegacja",
                ShortName =   "",
                Color =   62,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "DE",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 15 is a Day type counted toward work time. Holiday and ToLeaveAllowance are
            // false here, as they are in all 34 entries, so no entry in this scenario sets either
            // flag.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   15,
                Code =   "UW",
                Name =   "Urlop wypoczynkowy",
                ShortName =   "",
                Color =   113,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "UW",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 16 keeps the Day pattern with ToWorkTime true. Its Code UM differs from its
            // PredefinedCode MTL.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   16,
                Code =   "UM",
                Name =   "Urlop macierzyński",
                ShortName =   "",
                Color =   99,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "MTL",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 17 is another Day type counted toward work time. Its Code UWY differs from its
            // PredefinedCode PTL.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   17,
                Code =   "UWY",
                Name =   "Urlop wychowawczy",
                ShortName =   "",
                Color =   63,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "PTL",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 18 is the only Day type among ids 14 to 22 with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   18,
                Code =   "UB",
                Name =   "Urlop bezpłatny",
                ShortName =   "",
                Color =   115,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "UPL",
                ToWorkTime =   false,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 19 is a Day type counted toward work time. Its Code UO differs from its
            // PredefinedCode OCL.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   19,
                Code =   "UO",
                Name =   "Urlop okolicznościowy",
                ShortName =   "",
                Color =   167,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "OCL",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 20 is a Day type counted toward work time. Code and PredefinedCode are both CH.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   20,
                Code =   "CH",
                Name =   "Zwolnienie chorobowe",
                ShortName =   "",
                Color =   70,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "CH",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 21 is a Day type counted toward work time. Code and PredefinedCode are both
            // ONC.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   21,
                Code =   "ONC",
                Name =   "Opieka nad członkiem rodziny",
                ShortName =   "",
                Color =   136,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "ONC",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 22 closes the block of Day types. After it, the list returns to Period types
            // with positive BeginEventId values.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   22,
                Code =   "UWZ",
                Name =   "Urlop na żądanie",
                ShortName =   "",
                Color =   125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId =   -1,
                PredefinedCode =   "UWZ",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 23 is a Period type again, but its BeginEventId 12 no longer equals its
            // AttendanceTypeId 23. From here on, the two ids cannot be used interchangeably when
            // looking up an entry.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   23,
                Code =   "DYZ",
                Name =   "Dyżur",
                ShortName =   "",
                Color =   121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   12,
                PredefinedCode =   "DUT",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 24 takes BeginEventId 18. That is out of step with the 12 of type 23 and the 13
            // to 17 used by types 32 to 36 below, so BeginEventId values are not in ascending list
            // order.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   24,
                Code =   "WSZ",
                Name =   "Wyjście służbowe z automatycznym zamknięciem",
                ShortName =   "",
                Color =   134,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   18,
                PredefinedCode =   "WSZ",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Attendance type ids jump from 24 to 32; ids 25 to 31 are not present in the list.
            // Types 32 to 36 take event type ids 13 to 17 in order.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   32,
                Code =   "US1",
                Name =   "Użytkownika1",
                ShortName =   "",
                Color =   84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   13,
                PredefinedCode =   "US1",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 33 keeps Code US2 and PredefinedCode US2. Its Name does not follow the pattern
            // shared by types 32, 34 and 35.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   33,
                Code =   "US2",
                Name =   "Przerwa na karmienie",
                ShortName =   "",
                Color =   86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   14,
                PredefinedCode =   "US2",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 34 is a Period type keyed on event type 15 and counted toward work time, with
            // the same shape as type 32.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   34,
                Code =   "US3",
                Name =   "Użytkownika3",
                ShortName =   "",
                Color =   88,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   15,
                PredefinedCode =   "US3",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 35 is a Period type keyed on event type 16 and counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   35,
                Code =   "US4",
                Name =   "Użytkownika4",
                ShortName =   "",
                Color =   92,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   16,
                PredefinedCode =   "US4",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 36 has a Name that ends in a space. An exact string comparison on Name would
            // include that trailing character, so AttendanceTypeId or Code is the steadier key for
            // this entry.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   36,
                Code =   "US5",
                Name =   "Przerwa ",
                ShortName =   "",
                Color =   94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   17,
                PredefinedCode =   "US5",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Types 66 to 70 form the last block. They are Period types whose BeginEventId runs 39
            // to 43, in step with their ids, and their PredefinedCode is left empty. The space
            // before the comma after Code sits outside the string literal and does not change the
            // value.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   66,
                Code =   "S1" ,
                Name =   "Praca na Stanowisku 1",
                ShortName =   "",
                Color =   49,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   39,
                PredefinedCode =   "",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 67 is keyed on event type 40, one above type 66, and is counted toward work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   67,
                Code =   "S2" ,
                Name =   "Praca na Stanowisku 2",
                ShortName =   "",
                Color =   66,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   40,
                PredefinedCode =   "",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 68 is keyed on event type 41. It is the last entry whose Code carries a space
            // before the comma in the source.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   68,
                Code =   "S3" ,
                Name =   "Praca na Stanowisku 3",
                ShortName =   "",
                Color =   80,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   41,
                PredefinedCode =   "",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 69 is keyed on event type 42 and is counted toward work time, like every type
            // from 66 on.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   69,
                Code =   "PNP",
                Name =   "Przerwa na papierosa",
                ShortName =   "",
                Color =   52,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   42,
                PredefinedCode =   "",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });
            // Type 70 is keyed on event type 43. It is the final entry, which brings the catalogue
            // to 34 types.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId =   70,
                Code =   "P15",
                Name =   "Przerwa do 15 min",
                ShortName =   "",
                Color =   51,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId =   43,
                PredefinedCode =   "",
                ToWorkTime =   true,
                Holiday =   false,
                ToLeaveAllowance =   false
            });

        }

        /// <summary>
        /// Builds everything except the work period itself: the two scenario dates, the employee
        /// with twelve calendar work days, the attendance type catalogue, the 25 events, and empty
        /// absence, holiday and pair lists. Each call assigns new objects to all of these fields,
        /// so calling it twice rebuilds the scenario rather than adding to it.
        /// </summary>
        private void SetupEmployee()
        {
            // Starts the scenario at 2012-12-31 00:00:00. After SetupTest subtracts a day, the
            // engine receives 2012-12-30 00:00:00.
            _fromDateTime = new DateTime(2012, 12, 31);
            // Ends the scenario one second before the end of 2013-02-01. After SetupTest adds a
            // day, the period ends at 2013-02-02 23:59:59, well past the last event on 2013-01-30.
            _toDateTime = new DateTime(2013, 02, 01, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list, and the twelve work days below
            // are appended to it. Dates not in that list have no day definition in this scenario.
            // CalendarYear is 2013, while _fromDateTime lies in 2012.
            _employee = new TaEmployee
                            {
                                EmployeeId = 14,
                                EmployeeTaid = "567",
                                LastName = "Kowal",
                                FirstName = "Adam",
                                Calendar = new TaCalendar { CalendarId = 19, CalendarName = "Dwuzmianowy", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                                Groupid = 5,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue,
                            };

            // All twelve work-day blocks share DayDefinitionId 26 and identical settings; they
            // differ only in WorkDayDate. Each block is a separate literal, so a change to one
            // setting has to be repeated in all twelve. StartWork and EndWork are exactly 24 hours
            // apart, and WorkHoursNorm is 12 hours, the length of each shift. NightTimeEnd lies
            // before NightTimeBegin on the same date, so the night window wraps midnight and lasts
            // 2 + 6 = 8 hours.
            var workDay = new TaCalendarWorkDayDef
                              {
                                  WorkDayDate = new DateTime(2013, 01, 02),
                                  DayDefinitionId = 26,
                                  Code = "2Z",
                                  Name = "Dwuzmianowy",
                                  ColorCode = 67,
                                  WorkDayType = TaWorkDayType.WorkDay,
                                  WorkingTimeType = TaWorkingTimeType.Shifted,
                                  DayDefBegin = DateTime.MinValue,
                                  DayDefEnd = DateTime.MinValue,
                                  StartWork = new DateTime(2001, 01, 01),
                                  EndWork = new DateTime(2001, 01, 02),
                                  TimeForExit = 90,
                                  LaterExitTime = DateTime.MinValue,
                                  EarlierEntryTime = DateTime.MinValue,
                                  OvertimeCalcType = 0,
                                  WorkHoursNorm = new TimeSpan(12, 0, 0),
                                  NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                                  NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                                  NumberOfShifts = 0,
                                  BegFirstShiftDate = DateTime.MinValue,
                                  BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                                  BeginWorkPrecisionEnabled = true,
                                  EndWorkPrecisionEnabled = true,
                                  BeginWorkPresision = 30,
                                  EndWorkPrecision = 30,
                                  BeginWorkMargin = 5,
                                  EndWorkMargin = 5,
                                  DelayAfterTime = DateTime.MinValue,
                                  EarlierExitBeforeTime = DateTime.MinValue,
                                  SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                  Breaks = new List<TaAttendanceInterval>(),
                                  Overtimes = new List<TaAttendanceInterval>(),
                                  Shifts = new List<TaAttendanceInterval>(),
                                  ListNormativeMinConstraints = new List<TaConstraint>(),
                                  ListNormativeMaxConstraints = new List<TaConstraint>()
                              };
            // The first shift runs 05:00 to 17:00 on the reference date 2006-11-20, not on
            // WorkDayDate. It lasts 12 hours and overlaps the 22:00 to 06:00 night window only
            // from 05:00 to 06:00, which is 1 hour. On 2013-01-02 the employee is present from
            // 05:57:30 to 18:24:40, 12:27:10 in all.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The second shift runs 17:00 to 05:00 the next day. Its end date moves to 2006-11-21
            // so the interval crosses midnight instead of running backwards. It overlaps the night
            // window from 22:00 to 05:00, which is 7 hours, so the two shifts together touch all 8
            // night hours.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The day is added before workDay is reassigned. The next block builds a new
            // TaCalendarWorkDayDef, so this day keeps its own Shifts list and settings in
            // CalendarDays.
            _employee.Calendar.CalendarDays.Add(workDay);

            // Second work day, 2013-01-04. The employee is present from 06:00:00 to 18:59:10,
            // 12:59:10 in all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 04),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Each work day gets new TaAttendanceInterval and TaAttendancePeriod objects, so no
            // shift is shared between days. On 2013-01-04 presence begins at exactly 06:00:00,
            // when the night window ends, so none of this shift's 05:00 to 06:00 night hour is
            // covered.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // Presence on 2013-01-04 ends at 18:59:10. That is 1:59:10 into this shift and before
            // 22:00, so the day has no overlap with the evening part of the night window.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-07, the only date whose result the test asserts. The employee
            // enters at 17:50:50 and leaves at 06:18:00 on 2013-01-08, 12:27:10 in all. No
            // calendar entry exists for 2013-01-08.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 07),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // No clock event falls inside this 05:00 to 17:00 shift on 2013-01-07. The day's first
            // event is the entry at 17:50:50, and the previous exit was on 2013-01-04.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // This shift carries the worked example behind the assertion. Presence from 17:50:50
            // to 06:18:00 covers the whole 22:00 to 06:00 window, which is 8 hours. Clipped to
            // this 17:00 to 05:00 shift alone, the overlap would be 22:00 to 05:00, only 7 hours.
            // The asserted 8 hours therefore requires the hour from 05:00 to 06:00, after the
            // shift ends, to count as night time as well.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-10. The employee enters at 17:40:10 and leaves at 06:17:10 on
            // 2013-01-11, 12:37:00 in all. This overnight presence also spans the full night
            // window, although the test does not check it.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 10),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // No event on 2013-01-10 falls between 05:00 and 17:00. The last event before this day
            // was the exit at 06:18:00 on 2013-01-08.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // On 2013-01-10 presence starts in this shift at 17:40:10. The exit at 06:17:10 lies
            // past the shift's 05:00 end, the same overnight shape as 2013-01-07.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-13. The employee enters at 17:58:20, and the closing event follows
            // at 06:51:20 on 2013-01-14, 12:53:00 in all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 13),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // On 2013-01-13 the first event is at 17:58:20, so this shift has no clock events.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The 2013-01-13 presence runs to 06:51:20, which is 1:51:20 past this shift's 05:00
            // end. That is the latest exit of any overnight day in the scenario.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-16. The employee is present from 05:10:50 to 18:29:00, 13:18:10 in
            // all, the longest single presence in the scenario.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 16),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The entry at 05:10:50 is 10:50 into this shift. Presence overlaps the 05:00 to 06:00
            // night hour from 05:10:50 to 06:00, which is 49:10.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The exit at 18:29:00 lies 1:29:00 into this shift, before the night window opens at
            // 22:00.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });

            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-18, the only day with three events: an entry at 05:35:10, a type 6
            // event at 14:35:00 and an exit at 18:12:40. From the first to the last event is
            // 12:37:30.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 18),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Event 824 at 14:35:00 falls inside this shift, 9:35:00 after its 05:00 start and
            // 2:25:00 before its 17:00 end.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The exit at 18:12:40 on 2013-01-18 is 1:12:40 into this second shift.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });

            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-20. The employee is present from 05:51:10 to 18:22:40, 12:31:30 in
            // all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 20),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The entry at 05:51:10 leaves 8:50 of this shift's 05:00 to 06:00 night hour covered
            // by presence.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The 2013-01-20 exit at 18:22:40 is 1:22:40 past 17:00, the start of this shift.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-22. The employee enters at 17:51:10 and leaves at 06:00:10 on
            // 2013-01-23, ten seconds after the night window ends, 12:09:00 in all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 22),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // On 2013-01-22 no event falls between 05:00 and 17:00.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // Presence from 17:51:10 to 06:00:10 covers all 8 hours of the 22:00 to 06:00 window,
            // with ten seconds to spare at the end.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-25. The employee is present from 17:21:20 to 06:11:20 the next
            // morning, 12:50:00 in all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 25),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // No event on 2013-01-25 falls inside this shift; the day's only entry comes after
            // 17:00.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The entry at 17:21:20 is the earliest overnight entry in the scenario, 21:20 after
            // this shift begins.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-28. The employee is present from 05:48:50 to 18:08:00, 12:19:10 in
            // all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 28),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The entry at 05:48:50 leaves 11:10 of this shift's 05:00 to 06:00 night hour
            // covered.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            // The exit at 18:08:00 is 1:08:00 into this shift.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            _employee.Calendar.CalendarDays.Add(workDay);

            // Work day 2013-01-30, the last one. Its events have the same clock times as
            // 2013-01-28, 05:48:50 to 18:08:00, 12:19:10 in all.
            workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 30),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(2001, 01, 01),
                EndWork = new DateTime(2001, 01, 02),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The 2013-01-30 presence overlaps this shift exactly as on 2013-01-28, starting 48:50
            // after 05:00.
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 00, 00),
                EndInterval = new DateTime(2006, 11, 20, 17, 00, 0),
                AttendanceType = new TaAttendancePeriod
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
            });
            workDay.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 17, 00, 00),
                EndInterval = new DateTime(2006, 11, 21, 5, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
            });
            // This is the twelfth and last calendar day. CalendarDays now runs from 2013-01-02 to
            // 2013-01-30, with consecutive days two or three days apart.
            _employee.Calendar.CalendarDays.Add(workDay);

            // The catalogue is built after the calendar. Nothing in the calendar refers to these
            // list entries, because each shift carries its own TaAttendancePeriod object.
            setupAttendanceTypes();

            // Events are listed by EventDate, not by EventID. Event 824 sits between 511 and 512
            // because its time, 14:35:00 on 2013-01-18, falls between theirs. Each event
            // references the shared _employee instance and gets a new controller object and a new
            // event-type object.
            _events = new List<TaEvent>();
            // Entry event, type 1 on controller 1, at 05:57:30 on 2013-01-02, which is 57:30 after
            // the first shift starts at 05:00.
            _events.Add(new TaEvent
            {
                EventID = 499,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 02, 05, 57, 30),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit event, type 2 on controller 2, at 18:24:40, which is 1:24:40 after the first
            // shift ends at 17:00.
            _events.Add(new TaEvent
            {
                EventID = 500,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 02, 18, 24, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at exactly 06:00:00 on 2013-01-04, one hour after the first shift starts.
            _events.Add(new TaEvent
            {
                EventID = 501,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 04, 06, 00, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 18:59:10 on 2013-01-04, 1:59:10 after the first shift ends.
            _events.Add(new TaEvent
            {
                EventID = 502,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 04, 18, 59, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 17:50:50 on 2013-01-07, 50:50 after the second shift starts. It opens the
            // presence that the test's assertion depends on.
            _events.Add(new TaEvent
            {
                EventID = 503,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 07, 17, 50, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 06:18:00 on 2013-01-08. That is 1:18:00 after the 05:00 shift end and 18
            // minutes after the night window closes, so presence still covers the whole 22:00 to
            // 06:00 window.
            _events.Add(new TaEvent
            {
                EventID = 504,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 08, 06, 18, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 17:40:10 on 2013-01-10, 40:10 after the second shift starts.
            _events.Add(new TaEvent
            {
                EventID = 505,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 10, 17, 40, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 06:17:10 on 2013-01-11, 17:10 after the night window closes.
            _events.Add(new TaEvent
            {
                EventID = 506,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 11, 6, 17, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 17:58:20 on 2013-01-13, the latest overnight entry in the scenario.
            _events.Add(new TaEvent
            {
                EventID = 507,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 13, 17, 58, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Closes the 2013-01-13 presence at 06:51:20 on 2013-01-14. Its TaType is exit type 2,
            // while its controller carries ControlPointTaid 1, the one used by the entry events.
            _events.Add(new TaEvent
            {
                EventID = 508,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 14, 06, 51, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 05:10:50 on 2013-01-16, only 10:50 after 05:00, the earliest entry relative
            // to a shift start.
            _events.Add(new TaEvent
            {
                EventID = 509,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 16, 05, 10, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 18:29:00 on 2013-01-16.
            _events.Add(new TaEvent
            {
                EventID = 510,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 16, 18, 29, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 05:35:10 on 2013-01-18, 35:10 after the first shift starts.
            _events.Add(new TaEvent
            {
                EventID = 511,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 18, 05, 35, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // A type 6 event on controller 4 at 14:35:00, inside the 05:00 to 17:00 shift. Its
            // EventTypeId 6 equals the BeginEventId of attendance type 6, and it is the only event
            // in the scenario that is neither type 1 nor type 2.
            _events.Add(new TaEvent
            {
                EventID = 824,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 18, 14, 35, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 6, EventCode = 20, EventName = "Nadgodziny 1", Predefined = true, PredefinedCode = "ND1" },
            });
            // Exit at 18:12:40, which closes the three-event day of 2013-01-18.
            _events.Add(new TaEvent
            {
                EventID = 512,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 18, 18, 12, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 05:51:10 on 2013-01-20.
            _events.Add(new TaEvent
            {
                EventID = 513,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 20, 05, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 18:22:40 on 2013-01-20.
            _events.Add(new TaEvent
            {
                EventID = 514,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 20, 18, 22, 40),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 17:51:10 on 2013-01-22.
            _events.Add(new TaEvent
            {
                EventID = 515,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 22, 17, 51, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 06:00:10 on 2013-01-23, ten seconds after the night window ends.
            _events.Add(new TaEvent
            {
                EventID = 516,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 23, 06, 00, 10),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 17:21:20 on 2013-01-25, 21:20 after the second shift starts.
            _events.Add(new TaEvent
            {
                EventID = 517,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 25, 17, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 06:11:20 on 2013-01-26.
            _events.Add(new TaEvent
            {
                EventID = 518,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 26, 06, 11, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry at 05:48:50 on 2013-01-28.
            _events.Add(new TaEvent
            {
                EventID = 519,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 28, 05, 48, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Exit at 18:08:00 on 2013-01-28.
            _events.Add(new TaEvent
            {
                EventID = 520,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 28, 18, 08, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });
            // Entry on 2013-01-30 at the same time of day as event 519, 05:48:50.
            _events.Add(new TaEvent
            {
                EventID = 521,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 30, 05, 48, 50),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" },
            });
            // Final event: the exit at 18:08:00 on 2013-01-30, matching event 520.
            _events.Add(new TaEvent
            {
                EventID = 522,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2013, 01, 30, 18, 08, 00),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" },
            });

            // Assigned an empty list rather than null, so the period's Absences property holds a
            // real list with no entries.
            _absences = new List<TAAbsence>();
            // Likewise empty, not null: the scenario has no holidays.
            _holidays = new List<TaHoliday>();
            // Empty, not null: no attendance type pairs are defined.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Runs the full scenario and checks one output: the night time for 2013-01-07 must be
        /// exactly 8 hours. Changing the night window, the 2013-01-07 calendar day, or events 503
        /// and 504 changes the inputs behind the value this assertion compares.
        /// </summary>
        [Test]
        public void TomMarley2012_12_31_2013_02_01IsNightTimeOK()
        {
            // Must run first, because it assigns every field that SetupTest reads.
            SetupEmployee();
            // Builds WorkPeriod from those fields, with the range widened to 2012-12-30 00:00:00
            // through 2013-02-02 23:59:59.
            SetupTest();
            // Any return value is ignored. The test reads the outcome afterwards through
            // WorkHistory on the same engine instance.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Read only after CalculateWorkResults, from the same engine object.
            var wh = CalculationEngine.WorkHistory();
            // The query uses the work-day date 2013-01-07 with no time part, even though that
            // day's presence runs until 06:18 on 2013-01-08.
            var nightTime = wh.GetNightTimeForDate(new DateTime(2013, 01, 07));
            // Expects 8:00:00, the full 22:00 to 06:00 window. Counting only up to the 05:00 shift
            // end would give 7:00:00 and fail this check.
            Assert.AreEqual(new TimeSpan(8, 00, 0), nightTime);

        }


    }
}
