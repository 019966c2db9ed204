/*
 * Runs one acceptance scenario for a single employee on two twelve-hour shifts through
 * RmDrataraTaCalculationEngine and checks the totals the engine reports afterwards. SetupEmployee
 * fills the private fields with all the input: a calendar of twelve two-shift work days, 34
 * attendance types, 25 clock events, and empty absence, holiday and pair lists. SetupTest then
 * wraps those fields in a TaWorkPeriod whose window is one day wider at each end. Every test
 * repeats the same steps: SetupEmployee, SetupTest, CalculateWorkResults on WorkPeriod, then a
 * single query on WorkHistory() compared with a fixed TimeSpan or count. The engine is created
 * once in the constructor, so every test that runs on the same fixture instance uses that one
 * engine object.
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
    /// Klasa Acceptance Testu rekomendowanego do uwzględnienia w analizie danych z RCP zarejestrowanych przez
    /// Controler, wchodzący w skład Systemu RCP.
    /// Opracowana w dniu 23.07.2014 r. </summary>
    [TestFixture]
    // ReSharper disable once InconsistentNaming
    public class TomMarley_AcceptanceTest2014_07_2311_27
    {
        /// <summary>
        /// Employee built by SetupEmployee. Every TaEvent in _events points to this same object
        /// through AnEmployee, and SetupTest hands it on to the work period, so rebuilding it means
        /// the event list must be rebuilt too.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the analysed range, set to midnight of the first day by SetupEmployee.
        /// SetupTest subtracts one day from it, so it must be set before SetupTest runs.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the analysed range, one second before midnight of the last day. SetupTest adds
        /// one day to it when it builds the work period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list handed to the work period. SetupEmployee leaves it empty, so the scenario
        /// has no holiday input from this field.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the scenario, listed in time order. EventID does not follow that order,
        /// because event 824 sits between 511 and 512.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence list for the work period. It is empty, so no day in the range gets its
        /// attendance from an absence record.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes. The tests query totals by
        /// the Code values defined here, for example "PR" and "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs for the work period. Like absences and holidays, this list is
        /// created empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test. The constructor creates it and the CalculationEngine property reads
        /// and writes it.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Input container for the engine. SetupTest replaces it with a new instance before each
        /// calculation.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Public read/write access to the engine, so another ICalculationEngine can be assigned
        /// before the tests run. Every test calls CalculateWorkResults and WorkHistory through this
        /// property, not through the field.
        /// </summary>
        public ICalculationEngine CalculationEngine { get { return _calculationEngine; } set { _calculationEngine = value; } }
        /// <summary>
        /// Exposes the current work period. It is null until SetupTest first runs, and each test
        /// passes it to CalculateWorkResults right after SetupTest.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get { return _workPeriod; } set { _workPeriod = value; } }

        /// <summary>
        /// Only constructor. It fixes the concrete engine type that every test in this class checks
        /// unless the CalculationEngine property is reassigned.
        /// </summary>
        public TomMarley_AcceptanceTest2014_07_2311_27()
        {
            // Assigning through the property rather than the field keeps a single path for setting
            // the engine.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the TaWorkPeriod from the fields that SetupEmployee filled, so it has to be
        /// called after SetupEmployee. If it ran first, _fromDateTime would still be
        /// DateTime.MinValue, and AddDays(-1) on that value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Clears any period left by an earlier call before the new one is assigned. The
            // assignment just below replaces the reference either way.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The window runs from one day before _fromDateTime to one day after _toDateTime. With
            // the values set in SetupEmployee, it starts at midnight the day before the first day
            // and ends at 23:59:59 the day after the last day. The lists are passed by reference,
            // so the period shares the same list objects as the fields.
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
        /// Fills _attendancetypes with a new list of 34 types. Each call drops the previous list.
        /// SetupEmployee calls it after the calendar is built and before the events are created.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list on every call, so repeated setup never leaves duplicate type IDs in the
            // catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Type 1, code "PR", counts toward work time. Its BeginEventId of 1 equals the
            // EventTypeId of every entry event in _events. The test that sums attendance calls
            // GetAttendanceSumCalcTimePeriod with "PR", which is this Code, not the PredefinedCode
            // "WRK".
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
                ToLeaveAllowance = false,
            });


            // Type 2, code "PP", is one of the six types with ToWorkTime false. Its BeginEventId
            // of 2 equals the EventTypeId used by every exit event in the scenario.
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
                ToLeaveAllowance = false,
            });


            // Type 3, code "WS", is a Period type counted toward work time. No event in _events
            // carries EventTypeId 3.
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


            // Type 4, code "SN", is counted toward work time and begins with event type 4, which
            // no clock event in this scenario uses.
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
                ToLeaveAllowance = false,
            });


            // Type 5, code "PO", has ToWorkTime false, unlike the other break-like entries further
            // down, which all have ToWorkTime true.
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
                ToLeaveAllowance = false,
            });


            // Type 6, code "N1", has BeginEventId 6. That matches the EventTypeId of event 824,
            // the only event in the list that is neither an entry nor an exit. The N1 test queries
            // by this Code, not by the PredefinedCode "OT1".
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
                ToLeaveAllowance = false,
            });


            // Types 7 to 10 (codes N2 to N5) begin with event IDs 7 to 10. No event in _events has
            // any of those type IDs, and the tests for these codes each expect a zero TimeSpan.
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
                ToLeaveAllowance = false,
            });


            // Code "N3" with BeginEventId 8; its test expects zero.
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
                ToLeaveAllowance = false,
            });


            // Code "N4" with BeginEventId 9; its test expects zero.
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
                ToLeaveAllowance = false,
            });


            // Code "N5" with BeginEventId 10, the last of the numbered overtime types; its test
            // expects zero.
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
                ToLeaveAllowance = false,
            });


            // Type 11, code "ZP", is a Period type with ToWorkTime false and begins with event
            // type 11.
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
                ToLeaveAllowance = false,
            });


            // Type 12, code "NN", is the first Day type. Every Day type in the list has
            // BeginEventId -1 instead of an event type ID. The Period types all use positive IDs.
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
                ToLeaveAllowance = false,
            });


            // Type 13, code "NU", is a Day type with ToWorkTime false. The only other Day types
            // with ToWorkTime false are NN and UB.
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
                ToLeaveAllowance = false,
            });


            // Type 14, code "DE", is a Day type with ToWorkTime true. With no absences in this
            // scenario, no day in the range is assigned a Day type from the absence list.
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
                ToLeaveAllowance = false,
            });


            // Types 15 to 22 are Day types with BeginEventId -1. All of them except UB have
            // ToWorkTime true.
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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


            // Type 18, code "UB", is the only type in the 15 to 22 range with ToWorkTime false.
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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


            // Type 23, code "DYZ", goes back to a Period type with BeginEventId 12, continuing the
            // event numbering that stopped at 11 before the Day types.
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
                ToLeaveAllowance = false,
            });


            // Type 24, code "WSZ", uses BeginEventId 18, which is out of step with its position.
            // Event IDs 13 to 17 are taken by the US1 to US5 types below.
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
                ToLeaveAllowance = false,
            });

            // The type IDs jump from 24 to 32 here. Lookups must therefore go by AttendanceTypeId
            // or Code, never by position in the list.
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
                ToLeaveAllowance = false,
            });


            // Type 33, code "US2", keeps the US2 code and PredefinedCode while its Name differs
            // from the naming pattern of US1, US3 and US4.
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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


            // Type 36, code "US5", has a Name with a trailing space. Any comparison by Name has to
            // match that string exactly.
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
                ToLeaveAllowance = false,
            });


            // Types 66 to 70 have an empty PredefinedCode. Only their Code values ("S1", "S2",
            // "S3", "PNP", "P15") tell them apart by string.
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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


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
                ToLeaveAllowance = false,
            });


            // Type 70, code "P15", is the last entry. Its BeginEventId of 43 continues the run
            // that starts at 39 for type 66.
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
                ToLeaveAllowance = false,
            });
        }

        /// <summary>
        /// Builds all scenario input into the fields: the date range, the employee with a
        /// twelve-entry calendar, the attendance types (by calling setupAttendanceTypes), the
        /// events, and empty absence, holiday and pair lists. Each call replaces every one of these
        /// objects, so a test that runs it starts from fresh data.
        /// </summary>
        private void SetupEmployee()
        {
            // First day of the range at 00:00:00. SetupTest later moves it one day earlier.
            _fromDateTime = new DateTime(2012, 12, 31, 0, 0, 0);
            // Last day at 23:59:59, so the whole final day is inside the range before SetupTest
            // adds one more day.
            _toDateTime = new DateTime(2013, 2, 1, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list. The twelve day definitions
            // below are appended one by one. EmploymentDate and DismissDate are both year 1, which
            // equals DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 14,
                EmployeeTaid = "567",
                LastName = "Marley",
                FirstName = "Tom",
                Calendar = new TaCalendar { CalendarId = 19, CalendarName = "Dwuzmianowy", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 5,
                EmploymentDate = new DateTime(1, 1, 1, 0, 0, 0),
                DismissDate = new DateTime(1, 1, 1, 0, 0, 0)

            };

            // First calendar day. Every day definition in this method has the same settings: a
            // WorkDay of the Shifted kind with a 12-hour WorkHoursNorm and two shifts. The events
            // for this day are an entry at 05:57:30 and an exit at 18:24:40, a span of 12 h 27 min
            // 10 s. That fits the 06:00 to 18:00 shift with the entry before its start and the
            // exit after its end.
            TaCalendarWorkDayDef day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift from 06:00 to 18:00 on a fixed anchor day, twelve hours long. Its
            // AttendanceType is a new TaAttendancePeriod with the same values as type 1 in
            // _attendancetypes, but it is a separate object, so editing the catalogue entry does
            // not change this shift.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });
            // Night shift from 18:00 on the anchor day to 06:00 on the following day. Its end date
            // is one day after its begin date, so the interval is twelve hours and not negative.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });

            // Appends the finished definition. The next block reuses the same local variable for a
            // new object, so this list entry is not affected.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Second calendar day, with the same settings as the first. Its events are an entry at
            // exactly 06:00:00 and an exit at 18:59:10, a span of 12 h 59 min 10 s. The entry
            // matches the day shift's start to the second.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Same day-shift interval and duplicate type-1 attendance object as the first day.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });
            // Same overnight shift, ending at 06:00 on the day after the anchor.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });

            // Second entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Third calendar day. Here the entry comes at 17:50:50 and the exit at 06:18:00 the
            // next morning, a span of 12 h 27 min 10 s. That fits the overnight shift, since the
            // entry is before 18:00 and the exit after 06:00.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 7, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the third definition. The employee's events for this day fall on the
            // night shift instead.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });
            // Night shift. The exit for this day's entry is stamped on the following calendar
            // date, which has no definition of its own.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod 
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
                ToLeaveAllowance = false,
            }, Trim = false, });

            // Third entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Fourth calendar day. The entry at 17:40:10 and the exit at 06:17:10 the next morning
            // give 6 h 19 min 50 s before midnight plus 6 h 17 min 10 s after it, 12 h 37 min in
            // total.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 10, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the fourth definition, written on one line with the same values as the
            // multi-line form above.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the fourth definition, also 18:00 to 06:00 the next day.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Fourth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Fifth calendar day. The entry at 17:58:20 and the exit at 06:51:20 the next morning
            // give a span of exactly 12 h 53 min. The exit is event 508, which has EventTypeId 2
            // but is recorded on the controller with ControlPointTaid 1, the one every entry event
            // uses.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 13, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the fifth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the fifth definition. This day's events follow this shift.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Fifth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Sixth calendar day. The entry at 05:10:50 and the exit at 18:29:00 give 13 h 18 min
            // 10 s, the longest span in the scenario and the earliest entry before a day shift.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 16, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the sixth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the sixth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Sixth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Seventh calendar day, the only one with three events. The entry is at 05:35:10, the
            // type-6 event 824 at 14:35:00, and the exit at 18:12:40. From 14:35:00 to 18:12:40 is
            // 3 h 37 min 40 s. The N1 and overtime tests expect 3 h 37 min, which is that span
            // without its seconds.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 18, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the seventh definition. Its 18:00 end comes 2 min 40 s before this
            // day's exit.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the seventh definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Seventh entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Eighth calendar day. The entry at 05:51:10 and the exit at 18:22:40 give 12 h 31 min
            // 30 s.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 20, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the eighth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the eighth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Eighth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Ninth calendar day. The entry at 17:51:10 and the exit at 06:00:10 the next morning
            // give 12 h 9 min. The exit is only ten seconds after the night shift ends.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 22, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the ninth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the ninth definition. This day's events follow this shift.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Ninth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Tenth calendar day. The entry at 17:21:20 and the exit at 06:11:20 the next morning
            // give 12 h 50 min. The entry is the furthest ahead of a night-shift start in the
            // scenario, at 38 min 40 s.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 25, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the tenth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the tenth definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Tenth entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Eleventh calendar day. The entry at 05:48:50 and the exit at 18:08:00 give 12 h 19
            // min 10 s. The last day has exactly the same stamps.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 28, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the eleventh definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the eleventh definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Eleventh entry in CalendarDays.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Twelfth and last calendar day. It has the same 05:48:50 to 18:08:00 pair as the
            // eleventh, 12 h 19 min 10 s. Twelve definitions with a 12-hour norm each add up to
            // 144 hours of norm.
            day = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 30, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Day shift for the last definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 6, 0, 0), EndInterval = new DateTime(2006, 11, 20, 18, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });
            // Night shift for the last definition.
            day.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 18, 0, 0), EndInterval = new DateTime(2006, 11, 21, 6, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false, }, Trim = false, });

            // Twelfth and final entry in CalendarDays. Dates in the range with no definition have
            // no calendar entry at all.
            _employee.Calendar.CalendarDays.Add(day);
            
            // Attendance types are rebuilt here, after the calendar and before the events. Nothing
            // in the event objects refers to the catalogue entries directly.
            setupAttendanceTypes();

            #region events

            // Twenty-five events: twelve entries of type 1, twelve exits of type 2, and event 824
            // of type 6. Every entry is followed by an exit of type 2 before the next entry, and
            // the zero expected by the missing-exits test agrees with that. No entry falls after
            // its shift's start and no exit falls before its shift's end, which matches the zero
            // expected for delays and earlier exits. Each event builds its own TaControlPoint and
            // TaEventType objects, so equal-looking controllers are separate instances.
            _events = new List<TaEvent> { 
            new TaEvent { EventID = 499, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 2, 5, 57, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 500, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 2, 18, 24, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 501, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 4, 6, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 502, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 4, 18, 59, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 503, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 7, 17, 50, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 504, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 8, 6, 18, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 505, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 10, 17, 40, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 506, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 11, 6, 17, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 507, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 13, 17, 58, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 508, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 14, 6, 51, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 509, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 16, 5, 10, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 510, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 16, 18, 29, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 511, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 18, 5, 35, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 824, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "4", Address = 0, Name = "Wyjście Produkcja", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 18, 14, 35, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 6, EventCode = 20, EventName = "Nadgodziny 1", Predefined = true, PredefinedCode = "ND1", }, },
            new TaEvent { EventID = 512, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 18, 18, 12, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 513, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 20, 5, 51, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 514, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 20, 18, 22, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 515, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 22, 17, 51, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 516, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 23, 6, 0, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 517, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 25, 17, 21, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 518, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 26, 6, 11, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 519, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 28, 5, 48, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 520, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 28, 18, 8, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            new TaEvent { EventID = 521, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 30, 5, 48, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }, },
            new TaEvent { EventID = 522, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2013, 1, 30, 18, 8, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }, },
            };
            #endregion

            // Empty absence list. Changing it would add input that none of the asserted totals
            // below account for.
            _absences = new List<TAAbsence> {
            };

            // Empty holiday list. Whatever the engine reports for Sundays and holidays cannot come
            // from entries in this list.
            _holidays = new List <TaHoliday> {
            };

            // Empty list of attendance type pairs, passed unchanged to the work period.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>
            {
            };
        }

        /// <summary>
        /// Checks the calculated total time over the scenario. It expects 151 h 30 min, which
        /// equals the "PR" expectation of 147 h 53 min plus the "N1" expectation of 3 h 37 min.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsWorkTimeOK()
        {
            // Fresh input on every run. A test that skipped this would use whatever the previous
            // call left in the fields.
            SetupEmployee();
            // Must follow SetupEmployee, because it copies the fields that SetupEmployee just set.
            SetupTest();

            // Runs the engine on the period just built. The WorkHistory call below reads its
            // results.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the last calculation on this engine instance.
            var wh = CalculationEngine.WorkHistory();

            // The calculated-time total is compared with the same 151 h 30 min that the
            // GetTimePeriod test expects.
            TimeSpan actual = wh.GetCalcTimePeriod();
            // 151 hours for twelve shifts averages just over 12 h 37 min per shift, above the
            // 12-hour norm of each day.
            Assert.AreEqual(new TimeSpan(151, 30, 0), actual);
        }

        /// <summary>
        /// Same scenario, but reads GetTimePeriod instead of GetCalcTimePeriod. It expects the same
        /// 151 h 30 min, so the two totals must agree for this data.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsTotalTimeOK()
        {
            // Rebuilds the employee, calendar, types and events from scratch.
            SetupEmployee();
            // Wraps the fresh fields into a new WorkPeriod one day wider at each end.
            SetupTest();

            // Calculation over the same input as the work-time test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object read by the assertion below.
            var wh = CalculationEngine.WorkHistory();

            // Total from GetTimePeriod, the counterpart of GetCalcTimePeriod in the test above.
            TimeSpan actual = wh.GetTimePeriod();
            // Same expected value as the calculated total: 151 h 30 min.
            Assert.AreEqual(new TimeSpan(151, 30, 0), actual);
        }

        /// <summary>
        /// Checks the time booked under attendance code "PR". It expects 147 h 53 min, which is the
        /// 151 h 30 min total minus the 3 h 37 min expected under "N1".
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsWorkTimeAttendanceOK()
        {
            // Fresh scenario data for this test.
            SetupEmployee();
            // New work period built from that data.
            SetupTest();

            // Engine run whose per-code sums are queried below.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // The argument "PR" is the Code of attendance type 1, not its PredefinedCode "WRK".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("PR");
            // 147 h 53 min covers all attended time except the span after event 824 on the seventh
            // day.
            Assert.AreEqual(new TimeSpan(147, 53, 0), actual);
        }

        /// <summary>
        /// Checks the overall overtime sum. The only non-entry, non-exit event is of type 6, and
        /// the expected overtime equals the "N1" expectation.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeOK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the overtime query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Overtime total across all overtime codes.
            TimeSpan actual = wh.GetOvertimesSum();
            // 3 h 37 min, which matches the 14:35:00 to 18:12:40 stretch on the seventh calendar
            // day without its 40 seconds.
            Assert.AreEqual(new TimeSpan(3, 37, 0), actual);
        }

        /// <summary>
        /// Checks overtime booked under code "N1", whose type begins with event type 6, the type of
        /// event 824.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeN1OK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the N1 query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // "N1" is the Code of attendance type 6; its PredefinedCode is "OT1".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N1");
            // Equal to the overall overtime expectation, so in this scenario all overtime falls
            // under N1.
            Assert.AreEqual(new TimeSpan(3, 37, 0), actual);
        }

        /// <summary>
        /// Checks that nothing is booked under "N2". No event has type 7, the BeginEventId of N2.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeN2OK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the N2 query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Sum for code "N2".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N2");
            // Zero, consistent with N1 holding the whole overtime total.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Same check for "N3", whose BeginEventId 8 matches no event type in the list.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeN3OK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the N3 query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Sum for code "N3".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N3");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Same check for "N4", whose BeginEventId is 9.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeN4OK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the N4 query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Sum for code "N4".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N4");
            // Zero expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Same check for "N5", whose BeginEventId is 10.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsOvertimeN5OK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the N5 query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Sum for code "N5".
            TimeSpan actual = wh.GetAttendanceSumCalcTimePeriod("N5");
            // Zero expected. With N2 to N5 all zero and N1 equal to the overall sum, the overtime
            // expectations are consistent with each other.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Checks the Sunday and holiday total. The holiday list is empty, so the expected value
        /// cannot come from holiday entries in this input.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsSunAndholidayOK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the Sunday and holiday query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Total from GetSunAndHolidays.
            TimeSpan actual = wh.GetSunAndHolidays();
            // Expected 23 h 33 min, just under two full twelve-hour shifts.
            Assert.AreEqual(new TimeSpan(23, 33, 0), actual);
        }

        /// <summary>
        /// Checks that no delays are reported. Each entry stamp is at or before its shift's start;
        /// the closest is the second day's entry at exactly 06:00:00.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsDelaysOK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the delay query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Total from GetDelays.
            TimeSpan actual = wh.GetDelays();
            // Zero expected. Moving any entry past 06:00 or 18:00 on its day would give the engine
            // a late arrival to report.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Checks that no early exits are reported. Each exit is after its shift's end; the closest
        /// is the ninth day's exit at 06:00:10, ten seconds after the night shift ends.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01IsEarlierExitsOK()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the early-exit query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Total from GetEarlierExits.
            TimeSpan actual = wh.GetEarlierExits();
            // Zero expected, in line with every exit stamp falling after its shift's end.
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Checks the count of missing exits. The events give twelve entries and twelve type-2
        /// exits, each exit after its own entry.
        /// </summary>
        [Test]
        // ReSharper disable once InconsistentNaming
        public void TomMarley2012_12_31_2013_02_01HasFiveMissingExits()
        {
            // Fresh scenario data.
            SetupEmployee();
            // New work period.
            SetupTest();

            // Engine run for the missing-exit query.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Result object of the calculation.
            var wh = CalculationEngine.WorkHistory();

            // Count from GetHowManyMissingExits, an int rather than a TimeSpan.
            int actual = wh.GetHowManyMissingExits();
            // Expected count is 0, matching one exit for each of the twelve entries in the event
            // list.
            Assert.AreEqual(0, actual);
        }
    }
}
