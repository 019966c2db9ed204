/*
 * Acceptance test fixture that builds one employee's calendar, a list of attendance types and nine
 * entry and exit events by hand, runs them through RmDrataraTaCalculationEngine, and checks the
 * durations it reports. SetupEmployee fills the private fields: the date range, the employee with
 * a one-day calendar, the attendance types through setupAttendanceTypes, the events, and empty
 * absence, holiday and type-pair lists. SetupTest then packs those fields into the WorkPeriod
 * property, so the two must run in that order. Each test repeats that setup, calls
 * CalculateWorkResults, reads the summary back through WorkHistory and asserts one duration:
 * calculated time, raw time, PR time, overtime or N4 time.
 */
using System;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// By default NUnit creates one instance of this fixture and runs every [Test] method on it.
    /// The fields, the WorkPeriod property and the engine made in the constructor therefore carry
    /// over from one test to the next, which is why each test rebuilds the fields and the work
    /// period before it calls the engine.
    /// </summary>
    [TestFixture]
    public class ZenveZa_AcceptanceTest2014_09_1808_39
    {
        #region Fields

        /// <summary>
        /// Employee handed to the engine as WorkPeriod.Employee. Every event built in SetupEmployee
        /// also stores this reference as AnEmployee, so the employee has to be created before the
        /// event list; reassigning it afterwards would leave the events pointing at the old object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range under test, set to midnight by SetupEmployee. SetupTest passes the
        /// engine a start one day earlier than this.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range under test, set to 23:59:59 so that the whole last day is included.
        /// SetupTest passes the engine an end one day later than this.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list for the work period. SetupEmployee leaves it empty, so no holidays reach
        /// the engine.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Entry and exit readings in time order, passed to the engine as WorkPeriod.EventsList.
        /// These are the only attendance input the scenario contains.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence list for the work period. It is empty in this scenario but is still a non-null
        /// list.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type list filled by setupAttendanceTypes. The codes queried by the tests,
        /// "PR" and "N4", are entries of this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs for the work period. SetupEmployee sets this to an empty, non-null
        /// list.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Engine under test. The constructor assigns it and every test calls it. The setter is
        /// public, so code holding the fixture could replace the engine before a test runs, but
        /// nothing in this fixture does that.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input for CalculateWorkResults. It stays null until SetupTest runs for the first time,
        /// and each later SetupTest call replaces it with a new object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once per fixture instance, so all tests share the same engine object. Each test
        /// calls CalculateWorkResults before it reads WorkHistory.
        /// </summary>
        public ZenveZa_AcceptanceTest2014_09_1808_39()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds WorkPeriod from the private fields, so SetupEmployee has to run first. If this
        /// ran on a new fixture before SetupEmployee, the employee and lists would be null and both
        /// dates would be default(DateTime), which is DateTime.MinValue. Calling AddDays(-1) on
        /// MinValue throws ArgumentOutOfRangeException, so the method would fail before the engine
        /// is ever called.
        /// </summary>
        private void SetupTest()
        {
            // Drops the period left by an earlier test. The assignment that follows replaces it in
            // any case.
            if (WorkPeriod != null) WorkPeriod = null;
            // The range given to the engine is one day wider on each side than the fields. It runs
            // from midnight one day before _fromDateTime to 23:59:59 one day after _toDateTime,
            // which is five calendar days against the three days of the fields. Changing this
            // padding changes which days the engine is asked to work over.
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
        /// Fills _attendancetypes with 36 attendance types: ids 1 to 24, 32 to 36, 66 to 71, and
        /// 73. The 11 types with ids 12 to 22 use PeriodType Day and BeginEventId -1. All other
        /// types use PeriodType Period with a positive BeginEventId. Every entry sets Holiday and
        /// ToLeaveAllowance to false and ShortName to "".
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Starts from a new list, so repeated calls from several tests replace the previous
            // catalogue instead of adding duplicates to it.
            _attendancetypes=new List<TaAttendancePeriod>();
            // Type 1, "PR", is the code summed by the PR assertion. The three shift intervals in
            // the calendar each hold their own TaAttendancePeriod with these same field values.
            // Those copies are separate objects, so changing this entry does not change them. For
            // ids 1 to 11, BeginEventId equals AttendanceTypeId; from id 23 onward the two values
            // differ.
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
            // Type 2 is one of seven entries with ToWorkTime = false, namely ids 2, 5, 8, 11, 12,
            // 13 and 18. Every other entry in the list sets ToWorkTime to true.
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
            // Type 5 is another Period entry with ToWorkTime = false. Like types 1 to 11, its
            // BeginEventId equals its id.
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
            // Type 8 has ToWorkTime = false even though its PredefinedCode follows the same "OT"
            // pattern as the overtime types on either side of it.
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
            // Type 9, "N4", is the code summed by the N4 test. The first overtime interval in the
            // calendar carries its own TaAttendancePeriod with exactly these values. A change here
            // has to be repeated there to keep the two matching.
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
            // Type 10, "N5", is copied field for field into the second overtime interval of the
            // calendar. No test in this fixture reads the N5 sum directly.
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
            // Type 11 is the last entry whose BeginEventId equals its AttendanceTypeId. It is also
            // a Period entry with ToWorkTime = false.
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
            // Types 12 to 22 are Day types. They carry BeginEventId -1 instead of a positive event
            // id. In this scenario the events and the empty absence list do not refer to any of
            // them.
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
            // Type 18 is the only Day type with ToWorkTime = false apart from types 12 and 13.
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
            // Type 23 returns to PeriodType Period. Its BeginEventId of 12 is the first positive
            // value not already used by types 1 to 11.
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
            // Type 24 takes BeginEventId 18, while types 32 to 36 that follow take 13 to 17. As a
            // result, BeginEventId does not rise in list order.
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
            // Ids jump from 24 to 32 here and from 36 to 66 below. An entry's position in the list
            // therefore does not match its AttendanceTypeId.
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
            // The Name string of type 36 ends with a space. Code that compares names exactly would
            // need to include that trailing space.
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
            // Types 66 to 70 and 73 set PredefinedCode to "", while type 71 sets "CEN". Their
            // BeginEventIds are 39 to 43, then 45 and 47.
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
            // BeginEventId skips 44 here and 46 at the next entry, so the event ids for these
            // types are not consecutive.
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
            // Last entry in the list. Id 72 does not appear, so the ids end 70, 71, 73.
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
        /// Builds the whole scenario into the private fields. It sets up a three-day range, one
        /// employee whose calendar defines only the middle day, the attendance-type list, nine
        /// events spread over the middle and last days, and empty absence, holiday and type-pair
        /// lists. It must run before SetupTest. The order inside it also matters: _employee is
        /// assigned before the events because every event stores that reference.
        /// </summary>
        private void SetupEmployee()
        {
            // First day of the range, starting at midnight.
            _fromDateTime = new DateTime(2014, 8, 4, 0, 0, 0);
            // Third day of the range, ending at 23:59:59, so the fields cover three whole days.
            // SetupTest widens this to five days for the engine.
            _toDateTime = new DateTime(2014, 8, 6, 23, 59, 59);
            // The employee's only employment data are Groupid 1 and DateTime.MinValue for
            // EmploymentDate and DismissDate. Its calendar holds a single day definition.
            _employee = new TaEmployee
            {
                EmployeeId = 22,
                EmployeeTaid = "1234",
                LastName = "Kowalska",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                                   {
                                       new TaCalendarWorkDayDef
                                       {
                                           // The only calendar day is the middle of the three days
                                           // in the range; the first and third days have no entry,
                                           // although events fall on the third. StartWork 14:00 to
                                           // EndWork 22:00 is 8 hours, equal to WorkHoursNorm.
                                           // NightTimeBegin 22:00 is later than NightTimeEnd
                                           // 06:00, so the night window spans midnight.
                                           // DayDefBegin and DayDefEnd are both 05:00. The
                                           // precision fields are 30 at both ends, and the margins
                                           // are 5 at the start and 3 at the end.
                                           WorkDayDate = new DateTime(2014,8,5,0, 0, 0),
                                           DayDefinitionId = 30,
                                           Code = "abc",
                                           Name = "stały +nadgodziny",
                                           ColorCode = 2,
                                           WorkDayType = TaWorkDayType.WorkDay,
                                           WorkingTimeType = TaWorkingTimeType.Fixed,
                                           DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                                           DayDefEnd = new DateTime(2000, 1, 1, 5, 0, 0),
                                           StartWork = new DateTime(2000, 1, 1, 14, 0, 0),
                                           EndWork = new DateTime(2000, 1, 1, 22, 0, 0),
                                           TimeForExit = 10,
                                           LaterExitTime = new DateTime(2000, 1, 1, 1, 0, 0),
                                           EarlierEntryTime = new DateTime(2000, 1, 1, 6, 0, 0),
                                           OvertimeCalcType = 0,
                                           WorkHoursNorm = new TimeSpan(8, 0, 0),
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
                                           EarlierExitBeforeTime = DateTime.MinValue,
                                           Breaks = new List<TaAttendanceInterval>(),
                                           Overtimes = new List<TaAttendanceInterval>
                                                       {
                                                           new TaAttendanceInterval
                                                               {
                                                                   // The first overtime interval runs 06:00 to 14:00,
                                                                   // which is 8 hours, and is typed N4. The second runs
                                                                   // 22:00 to 23:30, which is 1.5 hours, and is typed
                                                                   // N5. Both set Trim = false, and their dates lie
                                                                   // outside the five days given to the engine. The N4
                                                                   // window ends at StartWork and the N5 window begins
                                                                   // at EndWork, so together they surround the
                                                                   // scheduled 14:00 to 22:00 work.
                                                                   AttType = TaIntervalType.TaOvertime,
                                                                   BeginInterval =
                                                                       new DateTime(2014, 9, 11, 6, 0, 0),
                                                                   EndInterval =
                                                                       new DateTime(2014, 9, 11, 14, 0, 0),
                                                                   AttendanceType = new TaAttendancePeriod
                                                                                        {
                                                                                            AttendanceTypeId = 9,
                                                                                            Code = "N4",
                                                                                            Name = "Nadgodziny 4",
                                                                                            ShortName = "",
                                                                                            Color = 12,
                                                                                            PeriodType =
                                                                                                TaAttendancePeriodType.
                                                                                                Period,
                                                                                            BeginEventId = 9,
                                                                                            PredefinedCode = "OT4",
                                                                                            ToWorkTime = true,
                                                                                            Holiday = false,
                                                                                            ToLeaveAllowance = false
                                                                                        },
                                                                   Trim = false
                                                               },
                                                           new TaAttendanceInterval
                                                               {
                                                                   AttType = TaIntervalType.TaOvertime,
                                                                   BeginInterval =
                                                                       new DateTime(2014, 9, 12, 22, 0, 0),
                                                                   EndInterval =
                                                                       new DateTime(2014, 9, 12, 23, 30, 0),
                                                                   AttendanceType = new TaAttendancePeriod
                                                                                        {
                                                                                            AttendanceTypeId = 10,
                                                                                            Code = "N5",
                                                                                            Name = "Nadgodziny 5",
                                                                                            ShortName = "",
                                                                                            Color = 4,
                                                                                            PeriodType =
                                                                                                TaAttendancePeriodType
                                                                                                .
                                                                                                Period,
                                                                                            BeginEventId = 10,
                                                                                            PredefinedCode = "OT5",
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
                                                                   // Three shift intervals of 8 hours each: 05:00 to
                                                                   // 13:00, 13:00 to 21:00, and 21:00 to 05:00 the next
                                                                   // day. Together they cover 24 hours with no gap and
                                                                   // no overlap. Each is typed with its own copy of the
                                                                   // PR type, and their dates lie years before the
                                                                   // range under test.
                                                                   AttType = TaIntervalType.TaShift,
                                                                   BeginInterval =
                                                                       new DateTime(2006, 11, 20, 5, 0, 0),
                                                                   EndInterval =
                                                                       new DateTime(2006, 11, 20, 13, 0, 0),
                                                                   AttendanceType = new TaAttendancePeriod
                                                                                        {
                                                                                            AttendanceTypeId = 1,
                                                                                            Code = "PR",
                                                                                            Name = "Praca",
                                                                                            ShortName = "",
                                                                                            Color = 17,
                                                                                            PeriodType =
                                                                                                TaAttendancePeriodType
                                                                                                .
                                                                                                Period,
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
                                                                   BeginInterval =
                                                                       new DateTime(2006, 11, 20, 13, 0, 0),
                                                                   EndInterval =
                                                                       new DateTime(2006, 11, 20, 21, 0, 0),
                                                                   AttendanceType = new TaAttendancePeriod
                                                                                        {
                                                                                            AttendanceTypeId = 1,
                                                                                            Code = "PR",
                                                                                            Name = "Praca",
                                                                                            ShortName = "",
                                                                                            Color = 17,
                                                                                            PeriodType =
                                                                                                TaAttendancePeriodType
                                                                                                .
                                                                                                Period,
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
                                                                   BeginInterval =
                                                                       new DateTime(2006, 11, 20, 21, 0, 0),
                                                                   EndInterval =
                                                                       new DateTime(2006, 11, 21, 5, 0, 0),
                                                                   AttendanceType = new TaAttendancePeriod
                                                                                        {
                                                                                            AttendanceTypeId = 1,
                                                                                            Code = "PR",
                                                                                            Name = "Praca",
                                                                                            ShortName = "",
                                                                                            Color = 17,
                                                                                            PeriodType =
                                                                                                TaAttendancePeriodType
                                                                                                .
                                                                                                Period,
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
                                       }
                                   }
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };


            // Builds the attendance types after the employee. Their order relative to the events
            // does not matter, because no event refers to the attendance-type list.
            setupAttendanceTypes();

            // Nine events in time order, each with its own TaControlPoint and TaEventType objects.
            // Entries use type 1 ("WE") at control point "1", and exits use type 2 ("WY") at
            // control point "2". On the calendar day the employee comes in at 06:00:30, leaves at
            // 10:00:30 (4 h), comes in at 14:00:30 and leaves at 21:58:30 (7 h 58 min). On the
            // next day the readings are in at 05:50, out at 13:00, in at 14:00, out at 14:50, and
            // out at 22:32:30.
            _events = new List<TaEvent>
                      {
                          new TaEvent
                              {
                                  // Event ids are unique but not consecutive: 829 to 832, 844 to
                                  // 846, 860 and 863. It is the list order, not the id order, that
                                  // follows the event times.
                                  EventID = 829,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="1",
        Address=0,
        Name="Wejście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 5,6, 0,30),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 830,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="2",
        Address=0,
        Name="Wyjście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 5, 10, 0,30),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 831,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="1",
        Address=0,
        Name="Wejście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 5, 14,0,30),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 832,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="2",
        Address=0,
        Name="Wyjście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 5, 21,58,30),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 844,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="1",
        Address=0,
        Name="Wejście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 6, 5, 50,0),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 845,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="2",
        Address=0,
        Name="Wyjście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 6, 13, 0,0),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 846,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="1",
        Address=0,
        Name="Wejście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 6, 14,0,0),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 860,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="2",
        Address=0,
        Name="Wyjście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 6, 14, 50, 0),
                                  IsDeleted = false,
                                  TaType = new TaEventType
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
                                  EventID = 863,
                                  AnEmployee = _employee,
                                  EventController = new TaControlPoint(){
        ControlPointId=0,
        ControlPointTaid="2",
        Address=0,
        Name="Wyjście Biuro",
        IsActive=false,
        AttypeId=0,
        IpAddress="",
        IpPort=0},
                                  EventDate = new DateTime(2014, 8, 6, 22,32,30),
                                  IsDeleted = false,
                                  TaType = new TaEventType
                                               {
            EventTypeId = 2,
            EventCode = 16,
            EventName = "Wyjście",
            Predefined = true,
            PredefinedCode = "WY"
        }
                              },
                      };
            // Absences are left empty, so the events are the only source of presence data in this
            // scenario.
            _absences = new List<TAAbsence>();
            // Holidays are left empty, so none of the five days in the work period is listed as a
            // holiday.
            _holidays = new List<TaHoliday>();



            // The type pairs are empty as well. All three empty collections are real objects
            // rather than null, so SetupTest hands the engine non-null lists.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion Private Methods

        #region Tests

        /// <summary>
        /// Checks the calculated total. GetCalcTimePeriod is expected to return 12 hours, which
        /// equals the 8 PR hours plus the 4 N4 hours asserted by the tests below. None of the next
        /// day's readings is therefore expected to add to this sum.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_03_2014_08_06IsWorkTimeOK()
        {
            // Setup order is required: SetupEmployee fills the fields that SetupTest copies into
            // WorkPeriod.
            SetupEmployee();
            SetupTest();

            // Runs the calculation on the freshly built work period. Every test reads WorkHistory
            // only after this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory returns the summary object. Its methods supply every duration that these
            // tests assert.
            var resultsSum = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod gives the calculated time. The next test checks GetTimePeriod on
            // the same data instead.
            TimeSpan timesum = resultsSum.GetCalcTimePeriod();

            // NUnit's AreEqual takes the expected value first. TimeSpan equality is exact to the
            // tick, so a result of 11:59:30 would fail even though it differs by only the 30
            // seconds present in the raw entry times.
            Assert.AreEqual(new TimeSpan(12, 0, 0), timesum);
        }

        /// <summary>
        /// Same setup and calculation as the test above, but it asserts GetTimePeriod. It also
        /// expects 12 hours, so for this data the raw sum and the calculated sum have to agree.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_03_2014_08_06IsTotalTimeOK()
        {
            // Rebuilds every field, because the shared fixture instance still holds the objects
            // made by the previous test.
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var resultsSum = CalculationEngine.WorkHistory();
            // GetTimePeriod is the uncalculated counterpart of GetCalcTimePeriod, read from the
            // same summary.
            TimeSpan timesum = resultsSum.GetTimePeriod();

            // The expected 12 hours is the same value as in the calculated-time test. Changing the
            // data would normally mean updating both assertions together.
            Assert.AreEqual(new TimeSpan(12, 0, 0), timesum);
        }

        /// <summary>
        /// Sums only the time recorded under the attendance code "PR", the type with
        /// AttendanceTypeId 1.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_03_2014_08_06IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var resultsSum = CalculationEngine.WorkHistory();
            // Raw presence from 14:00:30 to 21:58:30 is 7 h 58 min, yet 8 hours is expected. That
            // matches the 14:00 to 22:00 span of StartWork and EndWork. The 2-minute difference
            // has to come from the engine's handling of this day definition, which sets the
            // precision flags, the precision values of 30 and the margins of 5 and 3.
            var timesum = resultsSum.GetAttendanceSumCalcTimePeriod("PR"); //8

            // Expected PR time equals WorkHoursNorm and the StartWork to EndWork span, both 8
            // hours. Changing either of those in the calendar would change what this test expects.
            Assert.AreEqual(new TimeSpan(8, 0, 0), timesum);
        }
        /// <summary>
        /// Expects a total overtime of 4 hours, the same as the N4-only sum in the last test. No N5
        /// overtime is expected: the afternoon exit at 21:58:30 comes before the N5 window opens at
        /// 22:00.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_03_2014_08_06IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var resultsSum = CalculationEngine.WorkHistory();
            // GetOvertimesSum is read from the same summary as the N4 sum below, and both are
            // expected to be 4 hours.
            TimeSpan timesum = resultsSum.GetOvertimesSum();

            // 4 hours is the expected overtime. Together with the 8 PR hours, it makes up the
            // 12-hour totals asserted by the first two tests.
            Assert.AreEqual(new TimeSpan(4, 0, 0), timesum);
        }
        /// <summary>
        /// Checks the N4 code alone. The morning presence from 06:00:30 to 10:00:30 is exactly 4
        /// hours and lies inside the 06:00 to 14:00 time-of-day window of the N4 interval, which
        /// gives the expected 4 hours.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_03_2014_08_06IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var resultsSum = CalculationEngine.WorkHistory();
            // Sums only time recorded under code "N4", the type with AttendanceTypeId 9 that the
            // first overtime interval also carries.
            var timesum = resultsSum.GetAttendanceSumCalcTimePeriod("N4"); //4

            // A mismatch here while the overtime-sum test passes would point to the 4 hours being
            // booked under a code other than N4.
            Assert.AreEqual(new TimeSpan(4, 0, 0), timesum);
        }
        #endregion Tests
    }
}
