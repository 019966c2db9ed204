/*
 * NUnit acceptance test for the calculation engine that the constructor creates. It builds one
 * employee whose calendar uses flexible day definitions, together with 34 attendance types, 46
 * badge events, six holidays and empty absence and attendance-pair lists, and keeps them all in
 * private fields. SetupEmployee fills those fields and calls setupAttendanceTypes along the way.
 * SetupTest then wraps the fields into a TaWorkPeriod that is widened by one day at each end. The
 * single test runs that order, passes the period to CalculateWorkResults, reads the engine's
 * WorkHistory and checks the night time for one day. Each step reads state the previous one wrote,
 * so the calls only work in that order.
 */
#region

using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Calculation engine: flexible working hours
    /// </summary>
    [TestFixture]
    public class DemelzaCorpuz_AcceptanceTest2015_01_2112_07
    {
        /// <summary>
        /// Built in SetupEmployee before anything else. Every TaEvent points back at this same
        /// instance through AnEmployee, and SetupTest puts it into the work period, so it has to
        /// exist before the events are created.
        /// </summary>
        private  TaEmployee _employee;

        /// <summary>
        /// Start of the requested range, set to midnight in SetupEmployee. SetupTest moves it back
        /// one day before handing it to the engine. Until SetupEmployee runs it holds
        /// default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private  DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range, set to 23:59:59 of its day in SetupEmployee. SetupTest moves
        /// it forward one day, so the work period closes at 23:59:59 a day later than this value.
        /// </summary>
        private  DateTime _toDateTime;
        /// <summary>
        /// Six public-holiday entries whose names are left blank. Four of those days also have a
        /// WorkDay calendar entry and badge events. The other two have no calendar entry at all.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge events in time order, filled in SetupEmployee. They come in entry/exit pairs, two
        /// pairs on one day, which gives 46 events in total.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. SetupEmployee sets this to a new empty list, so the scenario is
        /// worked out from calendar, events and holidays alone.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type definitions built by setupAttendanceTypes. The numeric link between
        /// these and the events is BeginEventId matched against the events' EventTypeId.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs for the work period. SetupEmployee leaves the list empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Backing field for CalculationEngine. It is assigned in the constructor and read through
        /// the property by the test.
        /// </summary>
        private  ICalculationEngine pn;

        /// <summary>
        /// Backing field for WorkPeriod. SetupTest replaces it with a new TaWorkPeriod each time it
        /// runs.
        /// </summary>
        private TaWorkPeriod po;

        /// <summary>
        /// The setter lets another ICalculationEngine implementation be put in place. The test
        /// always calls whatever instance is held here when it runs, so a swap must happen before
        /// the test method starts.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return pn; }
            set { pn = value; }
        }

        /// <summary>
        /// Holds the TaWorkPeriod last built by SetupTest. The test reads it through this property
        /// when it calls CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return po; }
            set { po = value; }
        }

        /// <summary>
        /// The engine is created once per fixture instance rather than per test. With only one
        /// [Test] here, one CalculateWorkResults call is made on it per instance.
        /// </summary>
        public DemelzaCorpuz_AcceptanceTest2015_01_2112_07()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the engine's input from the current field values. It does not fill the fields
        /// itself, so SetupEmployee must run first. Otherwise _fromDateTime is DateTime.MinValue,
        /// and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // Worked numbers: a _fromDateTime of 00:00:00 becomes 00:00:00 one day earlier, and a
            // _toDateTime of 23:59:59 becomes 23:59:59 one day later. The period handed to the
            // engine is therefore two days longer than the requested range.
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                //extra days so that the overnight calculations are included
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Replaces _attendancetypes with 34 definitions. Their ids run 1–24, 32–36 and 66–70, so
        /// the ids are not a dense index. Eleven entries (ids 12–22) use TaAttendancePeriodType.Day
        /// with BeginEventId -1. All the others are Period types tied to an event type id. Every
        /// entry sets Holiday and ToLeaveAllowance to false, and ShortName to an empty string.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Its BeginEventId of 1 is the EventTypeId that every entry event in _events carries.
            // So this is the Period type that entry events line up with, and it counts toward work
            // time.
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

            // BeginEventId 2 matches the EventTypeId of the ordinary exit events. Unlike type 1 it
            // has ToWorkTime false, so it is one of the Period types kept out of work time.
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

            // For ids 1 to 11, BeginEventId equals the AttendanceTypeId. No event in _events has
            // EventTypeId 3, so this period type never has a matching event in this scenario.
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

            // Counted to work time (ToWorkTime true), like type 3. No event of type 4 is generated
            // below.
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

            // A Period type with ToWorkTime false, like type 2. No event in the list carries
            // EventTypeId 5.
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

            // First of five consecutive Period types (ids 6–10) that share the same flag settings:
            // ToWorkTime true, Holiday false, and BeginEventId equal to the id. No events in this
            // scenario use them.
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


            // Second of the run of five; it differs from its neighbours only in Code, Name, Color
            // and PredefinedCode.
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

            // Third of the run, again with BeginEventId equal to its AttendanceTypeId (8).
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

            // Fourth of the run (id 9, BeginEventId 9).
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

            // Last of the run of five (id 10, BeginEventId 10). After this the flag pattern
            // changes.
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

            // Last entry where BeginEventId equals the id. It has ToWorkTime false, the third
            // Period type excluded from work time.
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


            // First of the eleven Day types (ids 12–22). For these BeginEventId is -1, a value
            // that no event in _events carries, so they cannot be opened by an event from this
            // list. This one is not counted to work time.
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

            // Day type with ToWorkTime false, like type 12. _absences is empty, so no entry in
            // this scenario refers to it.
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

            // The first Day type counted to work time (ToWorkTime true). It is set up the same way
            // as the Day types around it otherwise.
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

            // Day type, BeginEventId -1, ToWorkTime true. Holiday and ToLeaveAllowance stay false
            // here as on every entry.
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

            // Day type counted to work time; its PredefinedCode differs from its Code.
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

            // Day type counted to work time, with PredefinedCode differing from Code, like type
            // 16.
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

            // The only Day type after id 13 with ToWorkTime false. Among Day types, only ids 12,
            // 13 and 18 are excluded from work time.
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

            // Day type counted to work time.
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

            // Day type counted to work time; here Code and PredefinedCode are the same.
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

            // Day type counted to work time.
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

            // Last of the Day types (id 22). From id 23 on, every entry is a Period type again.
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

            // Period type whose BeginEventId (12) no longer equals its id. No event in _events
            // uses EventTypeId 12.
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

            // BeginEventId 18 is the EventTypeId of the two exit-side events of type WSZ (on the
            // 14th and 17th). This is the only attendance type besides 1 and 2 whose begin event
            // actually appears in this scenario's events.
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

            // Start of ids 32–36. Their BeginEventId values run 13 to 17, and the ids 25–31 are
            // not used.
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

            // Id 33, BeginEventId 14, ToWorkTime true. No event in this scenario has that type id.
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

            // Id 34, BeginEventId 15.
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

            // Id 35, BeginEventId 16.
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

            // Id 36, BeginEventId 17, closing the 32–36 block.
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

            // Start of ids 66–70. They have an empty PredefinedCode, so only their Code and ids
            // identify them, and their BeginEventId values run 39 to 43.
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

            // Id 67, BeginEventId 40; flags identical to id 66.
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

            // Id 68, BeginEventId 41.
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

            // Id 69, BeginEventId 42, counted to work time like the rest of this block.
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

            // Last type (id 70, BeginEventId 43). No event in _events carries any of the type ids
            // 39–43.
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
        /// Rebuilds every input field from scratch and replaces each list with a new one, so
        /// calling it twice does not pile up duplicates. The order inside matters in one place:
        /// _employee must exist before the events, because each event stores it in AnEmployee. The
        /// attendance types are built between the calendar and the events; nothing in the event
        /// objects refers to them.
        /// </summary>
        private void SetupEmployee()
        {
            // The requested range runs from midnight on the last day of the previous month to
            // 23:59:59 on the first day of the next month. The calendar below only has entries for
            // days of the month in between.
            _fromDateTime = new DateTime(2012, 12, 31, 0, 0, 0);
            _toDateTime = new DateTime(2013, 2, 1, 23, 59, 59);

            // The employee carries its own calendar. CalendarDays starts empty here and gets one
            // TaCalendarWorkDayDef per date through the Add calls below, in ascending date order.
            // Employment and dismissal dates are left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 13,
                EmployeeTaid = "011",
                LastName = "Brzozowska",
                FirstName = "Halina",
                Calendar = new TaCalendar()
                {
                    CalendarId = 13,
                    CalendarName = "Nienormowany",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 0,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

            // First calendar entry (the 2nd), a flexible WorkDay. Its times sit on a fixed
            // placeholder date. StartWork 00:00 to EndWork 00:00 the next placeholder day spans 24
            // h, and WorkHoursNorm is 8 h. NightTimeBegin 22:00 is later than NightTimeEnd 06:00,
            // so read as clock times the night window wraps past midnight and covers 8 h. Begin
            // and end precision are 30 with margins of 5, both enabled. This day's single pair is
            // 06:54:30 to 21:00:40.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry set up exactly like the 2nd. Its badge pair, 08:49:50 to 20:01:00,
            // lasts 11:11:10.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 3, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 4th, same settings. The events give a 6:00:10 span, 11:01:00
            // to 17:01:10.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // First AdditionalWorkDay (the 5th). It differs from the WorkDay entries in precision:
            // both flags are disabled, EndWorkPrecision is 15 and EndWorkMargin is 3. No badge
            // events fall on this day. The next entry jumps to the 7th, because no calendar entry
            // is added for the 6th.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 5, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision =30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // The 7th has a WorkDay entry and also appears in _holidays. It has one pair of
            // 4:14:10 (08:52:50 to 13:07:00), so this day gives the engine a holiday that also has
            // a working-day definition and attendance.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 7, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 8th. The entry at 06:02:10 is just after the 06:00
            // NightTimeEnd, so no part of this day's 10:18:30 lies in the night window.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 9th. Its entry at 05:21:10 is 38 min 50 s before the 06:00
            // NightTimeEnd, the longest pre-06:00 stretch in the month.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 9, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // The day the test queries, and one of only two entries whose DayDefBegin and
            // DayDefEnd use real dates instead of the placeholder. The day runs from 08:00 to
            // 07:00 the next morning, i.e. 23 h. The badge pair 10:29:10 to 22:27:10 falls wholly
            // inside that window.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 10, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2013, 1, 10, 8, 0, 0),
                DayDefEnd = new DateTime(2013, 1, 11, 7, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });

            // The other entry with real dates: it begins at 07:30 and ends at 08:00 the next day,
            // a 24 h 30 min span. That leaves 07:00 to 07:30 covered by neither this day nor the
            // 10th. The entry punch at 07:59:10 is 29 min 10 s after this day's DayDefBegin.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 11, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2013, 1, 11, 7, 30, 0),
                DayDefEnd = new DateTime(2013, 1, 12, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 12th with the same reduced precision settings as the 5th
            // (disabled, end precision 15, end margin 3). No events.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 12, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 13th, identical to the 12th; no events fall on it.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 13, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 14th. Its pair ends with a WSZ-type event (EventTypeId 18)
            // instead of an ordinary exit.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // The 15th is both a WorkDay here and listed in _holidays, and it has an 8:50:00 pair.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 15, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 16th. The 05:50:30 entry starts 9 min 30 s before the 06:00
            // NightTimeEnd.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 16, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 17th. As on the 14th, its exit-side event is of type WSZ.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 17, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 18th, with a single pair of 6:40:10.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 18, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 19th; no badge events on this day.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 19, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 20th; no badge events.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 20, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 21st, the only day with two entry/exit pairs in _events.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 21, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 22nd. Its pair starts late (11:54:10) and runs to 19:02:40,
            // still before the 22:00 night start.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 22, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 23rd; one pair of 4:35:00.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 23, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 24th; one pair of 8:36:00, just over the 8 h norm.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 24, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // The 25th is a WorkDay here and also a holiday in _holidays, with a 6:14:00 pair.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 25, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 26th, no events.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 26, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // AdditionalWorkDay for the 27th, no events; it is the last of the seven
            // AdditionalWorkDay entries.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 27, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // The 28th is again both a WorkDay and a holiday. Its only pair is 17:41:20 to
            // 19:01:20, a 1:20:00 span.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 28, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 29th; one pair of 11:14:00.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 29, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // WorkDay entry for the 30th; one pair of 5:23:10 starting in the afternoon.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 30, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // Last calendar entry (the 31st), making 29 entries in all: 22 WorkDay and 7
            // AdditionalWorkDay. The first day of the next month, though inside _toDateTime, has
            // no entry.
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 31, 0, 0, 0),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 8, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 8, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            // Fills _attendancetypes before the events are built. The events do not hold these
            // objects; the only link is the numeric match between BeginEventId and each event's
            // EventTypeId.
            setupAttendanceTypes();

            // SETUP EVENTS
            _events = new List<TaEvent>();
            // JANUARY
            _events.Add(new TaEvent
            {
                EventID = 734,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 2, 06, 54, 30), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Closes the first pair: 06:54:30 to 21:00:40 gives 14:06:10. Entry events use
            // ControlPointTaid "1" with EventTypeId 1, and exit events use ControlPointTaid "2"
            // with EventTypeId 2. Every control point has ControlPointId 0, and each event gets
            // its own new TaControlPoint and TaEventType objects.
            _events.Add(new TaEvent
            {
                EventID = 735,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 2, 21, 00, 40), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 3rd at 08:49:50, inside the 08:00 start of the day definition used by
            // the placeholder entries.
            _events.Add(new TaEvent
            {
                EventID =  736,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 3, 08, 49, 50), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 20:01:00; paired with 08:49:50 it spans 11:11:10.
            _events.Add(new TaEvent
            {
                EventID = 737,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 3, 20, 01, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 4th at 11:01:00, the latest start until the 22nd.
            _events.Add(new TaEvent
            {
                EventID =  738,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 4, 11, 01, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 17:01:10, ten seconds past exactly six hours after the 11:01:00 entry.
            _events.Add(new TaEvent
            {
                EventID = 739,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 4, 17, 01, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 7th, a day that is also in _holidays.
            _events.Add(new TaEvent
            {
                EventID =  740,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 7, 08, 52, 50), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 13:07:00; with the 08:52:50 entry the holiday attendance is 4:14:10.
            _events.Add(new TaEvent
            {
                EventID =  741,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 7, 13, 07, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 8th at 06:02:10, 2 min 10 s after the 06:00 NightTimeEnd.
            _events.Add(new TaEvent
            {
                EventID =  742,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 8, 06, 02, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 16:20:40, closing a 10:18:30 pair.
            _events.Add(new TaEvent
            {
                EventID = 743,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 8, 16, 20, 40), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 9th at 05:21:10, before NightTimeEnd 06:00. Worked: 06:00:00 − 05:21:10
            // = 38 min 50 s of this pair falls before 06:00.
            _events.Add(new TaEvent
            {
                EventID =  744,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 9, 05, 21, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 13:27:10, so the 9th's pair lasts 8:06:00.
            _events.Add(new TaEvent
            {
                EventID =  745,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 9, 13, 27, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the day the test checks, at 10:29:10. That is after the 08:00 DayDefBegin
            // of that day's calendar entry.
            _events.Add(new TaEvent
            {
                EventID =  746,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 10, 10, 29, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 22:27:10, the only punch in the month after the 22:00 NightTimeBegin.
            // Worked: 22:27:10 − 22:00:00 = 27 min 10 s of raw overlap with the night window,
            // within a pair of 11:58:00.
            _events.Add(new TaEvent
            {
                EventID =  747,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 10, 22, 27, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 11th at 07:59:10, after the 07:30 DayDefBegin of that day's entry and
            // after the 07:00 DayDefEnd of the previous day.
            _events.Add(new TaEvent
            {
                EventID =  748,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 11, 07, 59, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 11:02:10, so the pair is 3:03:00.
            _events.Add(new TaEvent
            {
                EventID = 749,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 11, 11, 02, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 14th at 05:54:20, 5 min 40 s before 06:00.
            _events.Add(new TaEvent
            {
                EventID =  750,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 14, 05, 54, 20), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit-side event with EventTypeId 18 and PredefinedCode "WSZ" instead of an ordinary
            // exit. Its type id matches BeginEventId of attendance type 24. The elapsed time from
            // the 05:54:20 entry is 6:27:00.
            _events.Add(new TaEvent
            {
                EventID = 751,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 14, 12, 21, 20), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 18,
                        EventCode = 150,
                        EventName = "Wyjście służbowe z automatycznym zamknięciem",
                        Predefined = true,
                        PredefinedCode = "WSZ"
                    }
            });

            // Entry on the 15th, a WorkDay that is also a holiday.
            _events.Add(new TaEvent
            {
                EventID =  752,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 15, 06, 01, 20), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 14:51:20; the holiday pair lasts exactly 8:50:00.
            _events.Add(new TaEvent
            {
                EventID = 753,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 15, 14, 51, 20), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 16th at 05:50:30, 9 min 30 s before NightTimeEnd.
            _events.Add(new TaEvent
            {
                EventID =  754,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 16, 05, 50, 30), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 12:00:40, closing a 6:10:10 pair.
            _events.Add(new TaEvent
            {
                EventID =  755,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 16, 12, 00, 40), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 17th at 09:39:50.
            _events.Add(new TaEvent
            {
                EventID =  756,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 17, 09, 39, 50), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Second WSZ exit-side event (EventTypeId 18). 14:09:00 − 09:39:50 gives 4:29:10 since
            // the entry.
            _events.Add(new TaEvent
            {
                EventID = 757,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 17, 14, 9, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 18,
                        EventCode = 150,
                        EventName = "Wyjście służbowe z automatycznym zamknięciem",
                        Predefined = true,
                        PredefinedCode = "WSZ"
                    }
            });

            // Entry on the 18th at 08:01:00.
            _events.Add(new TaEvent
            {
                EventID =  758,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 18, 08, 01, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 14:41:10, a 6:40:10 pair.
            _events.Add(new TaEvent
            {
                EventID = 759,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 18, 14, 41, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // First entry on the 21st, at 06:01:50.
            _events.Add(new TaEvent
            {
                EventID =  760,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 21, 06, 01, 50), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // First exit on the 21st at 10:02:00, ending a 4:00:10 pair. The employee is then away
            // until 12:01:50, a gap of 1:59:50.
            _events.Add(new TaEvent
            {
                EventID =  761,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 21, 10, 02, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Second entry on the 21st, starting the day's second pair. This is the only day where
            // _events holds more than two events.
            _events.Add(new TaEvent
            {
                EventID =  762,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 21, 12, 01, 50), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Closes the second pair on the 21st (6:00:10). Together with the first pair the day
            // has 10:00:20 between punches.
            _events.Add(new TaEvent
            {
                EventID = 763,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 21, 18, 02, 00), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 22nd at 11:54:10.
            _events.Add(new TaEvent
            {
                EventID =  764,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 22, 11, 54, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 19:02:40, giving 7:08:30.
            _events.Add(new TaEvent
            {
                EventID =  765,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 22, 19, 02, 40), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 23rd at 09:21:10.
            _events.Add(new TaEvent
            {
                EventID =  766,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 23, 09, 21, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 13:56:10; the pair lasts 4:35:00.
            _events.Add(new TaEvent
            {
                EventID =  767,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 23, 13, 56, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 24th at 08:45:10.
            _events.Add(new TaEvent
            {
                EventID =  768,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 24, 8, 45, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 17:21:10, so the pair is 8:36:00, 36 minutes above the 8 h WorkHoursNorm.
            _events.Add(new TaEvent
            {
                EventID = 769,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 24, 17, 21, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 25th, another WorkDay that is also listed as a holiday.
            _events.Add(new TaEvent
            {
                EventID =  770,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 25, 06, 50, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
            });

            // Exit at 13:04:10 after a 6:14:00 pair.
            _events.Add(new TaEvent
            {
                EventID =  771,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 25, 13, 04, 10), IsDeleted = false,
                TaType =
                    new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });

            // Entry on the 28th at 17:41:20. From here on the events set TaType with the
            // initializer on the same line; the values follow the same pattern as before.
            _events.Add(new TaEvent
            {
                EventID = 772,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 28, 17, 41, 20), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 19:01:20, leaving the holiday the 28th with a single 1:20:00 pair.
            _events.Add(new TaEvent
            {
                EventID =  773,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 28, 19, 01, 20), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Entry on the 29th at 06:50:10.
            _events.Add(new TaEvent
            {
                EventID =  774,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 29, 06, 50, 10), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 18:04:10; the pair runs 11:14:00.
            _events.Add(new TaEvent
            {
                EventID =  775,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 29, 18, 04, 10), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Entry on the 30th in the afternoon, 13:45:50.
            _events.Add(new TaEvent
            {
                EventID =  776,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 30, 13, 45, 50), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 19:09:00, closing a 5:23:10 pair.
            _events.Add(new TaEvent
            {
                EventID =  777,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 30, 19, 09, 00), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Entry on the 31st at 06:01:00, one minute after NightTimeEnd.
            _events.Add(new TaEvent
            {
                EventID =  778,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 31, 06, 01, 00), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Last event (id 779): exit at 13:01:10, a 7:00:10 pair. No events fall on the extra
            // days SetupTest adds around the range.
            _events.Add(new TaEvent
            {
                EventID = 779,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 31, 13, 01, 10), IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Left empty, so none of the Day-type attendance types (ids 12–22) is used through an
            // absence here.
            _absences = new List<TAAbsence>();

            // Six holidays, added in date order. They overlap the calendar in two ways: the 1st
            // and 6th have no calendar entry, while the 7th, 15th, 25th and 28th are WorkDay
            // entries with badge events.
            _holidays = new List<TaHoliday>();
            // The first day of the month, before the first calendar entry and before any event.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0)
            });
            // The 6th, the one day between the 2nd and the 31st that has no calendar entry.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 6, 0, 0, 0)
            });
            // The 7th, which also has a WorkDay calendar entry and a 4:14:10 event pair.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 7, 0, 0, 0)
            });
            // The 15th, a WorkDay with an 8:50:00 pair as well as a holiday.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 15, 0, 0, 0)
            });
            // The 25th, a WorkDay with a 6:14:00 pair as well as a holiday.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 25, 0, 0, 0)
            });
            // The 28th, a WorkDay with the month's shortest pair (1:20:00) as well as a holiday.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 28, 0, 0, 0)
            });

            // Kept empty; SetupTest still passes the list to the work period, so the property
            // receives an empty list rather than null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the night time the engine reports for the day whose exit punch is at 22:27:10.
        /// The test does its own setup inside the method, with no [SetUp] attribute, so the data is
        /// rebuilt every time it runs.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2012_12_31_2013_02_01IsNightTimeOK()
        {
            // Must run before SetupTest, which only copies the field values this call produces.
            SetupEmployee();
            // Packs the freshly built fields into WorkPeriod, widened to one extra day at each
            // end.
            SetupTest();

            // The period has to be fully built here, because the engine receives only this one
            // TaWorkPeriod object.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Read after CalculateWorkResults, so it reflects the calculation just run on
            // WorkPeriod.
            var wh = CalculationEngine.WorkHistory();
          // Asks for night time on the day whose only pair is 10:29:10 to 22:27:10. The raw
          // overlap of those punches with the 22:00 NightTimeBegin is 27 min 10 s, and the test
          // expects 30 min. The expected value therefore depends on how the engine treats the exit
          // punch, not on a plain subtraction of the punch times.
          System.TimeSpan devReg = wh.GetNightTimeForDate(new DateTime(2013, 1, 10));
            // Assert.AreEqual compares the two TimeSpan values exactly, to the tick. A result of
            // the raw 27 min 10 s, or anything other than exactly 30 min, fails the test.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 30, 0), devReg);
        }


    }
}
