/*
 * Acceptance tests that build one employee's calendar, attendance-type table, clock events and
 * holiday in memory, run them through RmDrataraTaCalculationEngine and assert the totals it
 * reports. Each test calls SetupEmployee to fill the private fields, then SetupTest to wrap them
 * in the shared WorkPeriod, then CalculateWorkResults, and finally reads one figure from the
 * TaWorkHistory returned by WorkHistory. The order matters because SetupTest only copies whatever
 * the fields hold when it runs. All clock events fall on the middle day of a three-day range. The
 * tests expect 5:50 of work, and zero overtime, zero for codes N1 to N5, zero Sunday and holiday
 * time, zero delays and zero earlier exits.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit runs every [Test] method below against this fixture. The engine is created in the
    /// constructor, but each test rebuilds all input data and runs its own calculation, so no test
    /// relies on another having run first.
    /// </summary>
    [TestFixture]
    public class DemelzaCorpuz_AcceptanceTest2014_09_1610_24
    {

        /// <summary>
        /// The employee whose calendar and events are evaluated. Each TaEvent points back to this
        /// same object through AnEmployee, so it must exist before the events list is built.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the range under test, midnight of its first day. SetupTest moves the work
        /// period one day earlier than this.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the range, at 23:59:59 on its last day so that whole day is inside. SetupTest
        /// moves the work period one more day past it.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Holidays handed to the engine. Here it holds a single unnamed entry on the first day of
        /// the range, a day with no clock events.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events in time order, including one marked IsDeleted, all on the middle day of
        /// the range.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absence list. It is kept empty rather than null, so the work period always receives a
        /// list object.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type table filled by setupAttendanceTypes. The tests look up sums by its Code
        /// values, such as PR or N1, not by PredefinedCode.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairs of attendance types, left empty in this scenario and passed through unchanged.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;


        /// <summary>
        /// Typed as the interface, so the tests touch only CalculateWorkResults and WorkHistory.
        /// The constructor fills it with the concrete engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Only creates the engine. The input fields stay unset until SetupEmployee fills them
        /// inside each test.
        /// </summary>
        public DemelzaCorpuz_AcceptanceTest2014_09_1610_24()
        {
            // Created once here, so every test in the fixture uses this single engine. Each test
            // passes it a newly built WorkPeriod.
            CalculationEngine = new RmDrataraTaCalculationEngine();

        }


        /// <summary>
        /// Input bundle passed to CalculateWorkResults. SetupTest rebuilds it for each test from
        /// the current field values.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Must follow SetupEmployee. Before that the list fields are null and _fromDateTime is
        /// DateTime.MinValue, and AddDays(-1) on DateTime.MinValue throws
        /// ArgumentOutOfRangeException, so calling this first fails at once.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;

            // The period is padded by one day on each side of the range. It runs from midnight of
            // the day before the first day to 23:59:59 of the day after the last, which is five
            // calendar days in all. The lists are assigned by reference, so the period shares the
            // same List objects that SetupEmployee just created.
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
        /// Assigns a fresh list on each call, so repeated calls do not pile up duplicate types.
        /// Each entry follows a key=value line it mirrors. Lines with type=0 become Period entries
        /// with a positive BeginEventId, and lines with type=1 become Day entries with BeginEventId
        /// -1. Ids jump from 24 to 32, from 36 to 66 and from 71 to 73, so an entry's list position
        /// is not its id minus one. Holiday and ToLeaveAllowance are false on every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            //id=1;code=PR;name=Praca;shortName=;color=17;type=0
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code the work-time tests sum, and it counts toward work time. Its
            // BeginEventId 1 equals the EventTypeId of the entry events below, and PP's
            // BeginEventId 2 equals that of the exit events. Only PP, PO, N3, ZP, NN, NU and UB
            // have ToWorkTime false. S1, S2, S3, PNP, P15 and BUD carry an empty PredefinedCode.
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

            //id=2;code=PP;name=Poza pracą;shortName=;color=154;type=0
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
            //id=3;code=WS;name=Wyjście służbowe;shortName=;color=111;type=0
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
                ToLeaveAllowance = false
            });
            //id=4;code=SN;name=Śniadanie;shortName=;color=76;type=0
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
            //id=5;code=PO;name=Przerwa obiadowa;shortName=;color=77;type=0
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
            //id=6;code=N1;name=Praca BHP 1;shortName=;color=165;type=0
            _attendancetypes.Add(new TaAttendancePeriod()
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
            //id=7;code=N2;name=Praca Nadzór budowlany 1;shortName=;color=8;type=0
            _attendancetypes.Add(new TaAttendancePeriod()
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
            //id=8;code=N3;name=Czas na wyjście;shortName=;color=23;type=0
            _attendancetypes.Add(new TaAttendancePeriod()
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
            //id=9;code=N4;name=Nadgodziny 4;shortName=;color=12;type=0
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
            //id=10;code=N5;name=Nadgodziny 5;shortName=;color=4;type=0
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
            //id=11;code=ZP;name=Zwolnienie się pracownika;shortName=;color=82;type=0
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
            //id=12;code=NN;name=Nieobecność nieusprawiedliwiona;shortName=;color=10;type=1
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
            //id=13;code=NU;name=Nieobecność usprawiedliwiona;shortName=;color=60;type=1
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
            //id=14;code=DE;name=Delegacja;shortName=;color=62;type=1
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
            //id=15;code=UW;name=Urlop wypoczynkowy;shortName=;color=113;type=1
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
            //id=16;code=UM;name=Urlop macierzyński;shortName=;color=99;type=1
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
            //id=17;code=UWY;name=Urlop wychowawczy;shortName=;color=63;type=1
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
            //id=18;code=UB;name=Urlop bezpłatny;shortName=;color=115;type=1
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
            //id=19;code=UO;name=Urlop okolicznościowy;shortName=;color=167;type=1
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
            //id=20;code=CH;name=Zwolnienie chorobowe;shortName=;color=70;type=1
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
            //id=21;code=ONC;name=Opieka nad członkiem rodziny;shortName=;color=136;type=1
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
            //id=22;code=UWZ;name=Urlop na żądanie;shortName=;color=125;type=1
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
            //id=23;code=DYZ;name=Dyżur;shortName=;color=121;type=0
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
            //id=24;code=WSZ;name=Wyjście służbowe z automatycznym zamknięciem;shortName=;color=134;type=0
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
            //id=32;code=US1;name=Użytkownika1;shortName=;color=84;type=0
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
            //id=33;code=US2;name=Przerwa na karmienie;shortName=;color=86;type=0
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
            //id=34;code=US3;name=Użytkownika3;shortName=;color=88;type=0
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
            //id=35;code=US4;name=Użytkownika4;shortName=;color=92;type=0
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
            //id=36;code=US5;name=Przerwa ;shortName=;color=94;type=0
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
            //id=66;code=S1;name=Praca na Stanowisku 1;shortName=;color=49;type=0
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
            //id=67;code=S2;name=Praca na Stanowisku 2;shortName=;color=66;type=0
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
            //id=68;code=S3;name=Praca na Stanowisku 3;shortName=;color=80;type=0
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
            //id=69;code=PNP;name=Przerwa na papierosa;shortName=;color=52;type=0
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
            //id=70;code=P15;name=Przerwa do 15 min;shortName=;color=51;type=0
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
            //id=71;code=BHP;name=Praca BHP;shortName=;color=146;type=0
            _attendancetypes.Add(new TaAttendancePeriod()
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
            //id=73;code=BUD;name=Praca Nadzór budowlany;shortName=;color=163;type=0
            _attendancetypes.Add(new TaAttendancePeriod()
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
        /// Rebuilds every input except the work period: the range dates, the employee with its
        /// calendar, the attendance types, events, absences, holidays and type pairs. Every call
        /// assigns new objects, so each test starts from its own copies and none sees objects
        /// handed to the engine by an earlier test.
        /// </summary>
        private void SetupEmployee()
        {
            // With _toDateTime, the range spans three whole days. Only the middle day has clock
            // events and a calendar definition.
            _fromDateTime = new DateTime(2013, 1, 01);
            // One second before midnight, so the last day is fully covered without reaching the
            // next day's midnight.
            _toDateTime = new DateTime(2013, 1, 03, 23, 59, 59);

            #region _employee

            // EmploymentDate and DismissDate are both DateTime.MinValue, and CalendarYear matches
            // the year of the range. CalendarDays starts empty and receives one definition just
            // below, for the middle day only. That definition is a WorkDay with WorkingTimeType
            // Flexible, an eight-hour WorkHoursNorm, TimeForExit 90, begin and end precision
            // disabled with values 30 and margins 5, and empty lists of breaks, overtimes, shifts
            // and constraints.
            _employee = new TaEmployee()
            {
                EmployeeId = 13,
                EmployeeTaid = "011",
                LastName = "Testowa",
                FirstName = "Anna",
                Calendar = new TaCalendar()
                {
                    CalendarId = 13,
                    CalendarName = "Nienormowany",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 0,
                EmploymentDate = DateTime.MinValue, // 0001-01-01
                DismissDate = DateTime.MinValue // 0001-01-01

            };
            #endregion

            #region calendar
            //occurTime=2013-01-02 00:00:00|dayTypeId=16|dayDefinitionId=16|endWork=0001-01-02 00:00:00|startWork=0001-01-01 00:00:00|flexWorkBreak=90|laterComesTime=0001-01-01 00:00:00|earlierLeavesTime=0001-01-01 00:00:00|workingTimeType=1|overtimeCalcType=0|dayDefBegin=2007-06-05 00:00:00|dayDefEnd=2007-06-05 23:59:00|nightTimeBegin=2006-11-20 22:00:00|nightTimeEnd=2006-11-20 06:00:00|numberOfShifts=0|begFirstShiftDate=0001-01-01 00:00:00|begEndWorkHour=2006-11-20 05:00:00|tmeIsPrecision=0|ednIsPrecision=0|begPrecision=30|endPrecision=30|begMargin=5|endMargin=5|delayAfterTime=0001-01-01 00:00:00|earlierExitBeforeTime=0001-01-01 00:00:00|name=Nienormowany dzień|code=ND|colorCode=64|workDuration=8:00:00|overtimeAfter=00:00:00|overtimeDuration=00:00:00|
            _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 02),
                DayDefinitionId = 16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = 64,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2007, 6, 05),
                DayDefEnd = new DateTime(2007, 6, 05, 23, 59, 00),
                StartWork = DateTime.MinValue, // 0001-01-01
                EndWork = new DateTime(0001, 1, 2), // 0001-01-02
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue, // 0001-01-01
                EarlierEntryTime = DateTime.MinValue, // 0001-01-01
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(0, 8, 00, 00, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 00, 00),
                NightTimeEnd = new DateTime(2006, 11, 20, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue, // 0001-01-01
                BegEndWorkHour = new DateTime(2006, 11, 20, 05, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue, // 0001-01-01
                EarlierExitBeforeTime = DateTime.MinValue, // 0001-01-01
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            });
            #endregion

            // Called here so that SetupEmployee alone prepares every list SetupTest reads.
            setupAttendanceTypes();

            // Nine events, listed in time order although their EventID values are not in order.
            // Setting aside the deleted 21:00:40 exit, entries (EventTypeId 1, code WE) and exits
            // (EventTypeId 2, code WY) alternate in four pairs. 06:54:30 to 08:05:30 is 1:11:00,
            // 08:09:30 to 10:58:00 is 2:48:30, 18:03 to 18:23 is 0:20:00, and 22:03 to 23:33:40 is
            // 1:30:40. The pairs total 5:50:10, against the 5:50:00 the tests expect.
            _events = new List<TaEvent>()
            {
                new TaEvent()
                {
                    // Each event gets its own TaControlPoint and TaEventType instances rather than
                    // shared ones. ControlPointTaid is "1" on all but events 735 and 864, which
                    // use "2" with a different Name. Event 735 is the only one with IsDeleted
                    // true. If it were taken as a live exit, the 18:23 exit would be followed
                    // directly by a second exit.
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 6, 54, 30),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
                },
                new TaEvent()
                {
                    EventID = 858,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 8, 5, 30),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                },
                 new TaEvent()
                {
                    EventID = 859,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 8, 9, 30),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
                },
                 new TaEvent()
                {
                    EventID = 860,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 10, 58, 0),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                },
                 new TaEvent()
                {
                    EventID = 861,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 18, 3, 0),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
                },
                 new TaEvent()
                {
                    EventID = 865,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 18, 23, 0),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                },
                new TaEvent()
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 21, 0, 40),
                    IsDeleted = true,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                },
                new TaEvent()
                {
                    EventID = 866,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 22, 3, 0),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
                },
                new TaEvent()
                {
                    EventID = 864,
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
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 23, 33, 40),
                    IsDeleted = false,
                    TaType = new TaEventType()
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                }
      
            };

            // No absences are supplied, so none of the Day-type codes is backed by an absence
            // record in this scenario.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            // Holiday on the first day of the range, with an empty name. That day has neither
            // clock events nor a calendar definition.
            _holidays.Add(new TaHoliday() { HolidayName = "", HolidayDate = new DateTime(2013, 1, 1) });

            // Empty rather than null, like the absence list.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the engine's calculated work time over the whole period. The event pairs add up
        /// to 5:50:10, so the expected 5:50:00 holds only if the engine's result leaves out those
        /// ten seconds.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsWorkTimeOK()
        {
            // Inputs first, then the period wrapper, then the calculation. Every test below
            // repeats this order.
            SetupEmployee();
            SetupTest();
            // Runs the calculation on the freshly built period. The history is read only after
            // this returns.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Calculated time for the whole padded period. Only the middle day contributes events
            // to it.
            TimeSpan tsWorkTime = w.GetCalcTimePeriod();

            // 5:50 is 2:10 below the middle day's eight-hour WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(05, 50, 00), tsWorkTime);

        }

        /// <summary>
        /// Expects from GetTimePeriod the same 5:50 that the previous test expects from
        /// GetCalcTimePeriod, so in this scenario the two totals must agree.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsTotalTimeOK()
        {
            // Same setup sequence as every other test, repeated so this test does not depend on
            // state from another.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Same history object as the previous test, read through a different accessor.
            TimeSpan tsTotalTime = w.GetTimePeriod();

            // Fails if the two accessors diverge for this data, even when the calculated time
            // alone is right.
            Assert.AreEqual(new TimeSpan(05, 50, 00), tsTotalTime);

        }




        /// <summary>
        /// Sums only the time booked under code PR. Because the expected value equals the whole
        /// work time, all 5:50 must land on PR and none on another code.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // The argument is the attendance-type Code; this type's PredefinedCode is WRK.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("PR");

            // Matches the totals in the two tests above for the same input.
            Assert.AreEqual(new TimeSpan(05, 50, 00), ts);


        }

        /// <summary>
        /// Expects no overtime at all. The only calendar day has OvertimeCalcType 0, an empty
        /// Overtimes list and an eight-hour norm that the expected work time does not reach.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Overall overtime sum, separate from the per-code sums checked for N1 to N5.
            TimeSpan ts = w.GetOvertimesSum();
            

            // A nonzero result here would mean time was classed as overtime although the expected
            // work time stays below the norm.
            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// N1 is a Period type with BeginEventId 6. No event in the list has EventTypeId 6, and the
        /// test expects its sum to be zero.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Looked up by Code N1; its PredefinedCode is OT1.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("N1");

            // Zero even though N1 has ToWorkTime true, because the test expects no time to be
            // booked under it.
            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// N2 is a Period type with BeginEventId 7, which none of the events carries as
        /// EventTypeId. The test expects zero for it.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Looked up by Code N2; its PredefinedCode is OT2.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("N2");

            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// N3 is a Period type with BeginEventId 8. Unlike N1, N2, N4 and N5, it has ToWorkTime
        /// false. The expected sum is zero.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Looked up by Code N3; its PredefinedCode is OT3.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }


        /// <summary>
        /// N4 is a Period type with BeginEventId 9, not matched by any event's EventTypeId. The
        /// expected sum is zero.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Looked up by Code N4; its PredefinedCode is OT4.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// N5 is a Period type with BeginEventId 10, the last of the N codes. No event carries that
        /// EventTypeId, and zero is expected.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Looked up by Code N5; its PredefinedCode is OT5.
            TimeSpan ts = w.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// The holiday sits on the first day, which has no events. All recorded time falls on the
        /// middle day, whose calendar entry is a WorkDay, so zero is expected.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Covers both Sunday and holiday time in one figure.
            TimeSpan ts = w.GetSunAndHolidays();

            // Moving any event onto the first day of the range would put it on the listed holiday
            // and should change this figure.
            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// The middle day is Flexible, with StartWork at DateTime.MinValue and begin precision
        /// disabled. The test expects no delay, even though the first entry is at 06:54:30.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Total delay over the whole period.
            TimeSpan ts = w.GetDelays();

            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }

        /// <summary>
        /// Expects zero earlier-exit time for the Flexible middle day. That day's last live exit is
        /// at 23:33:40, and EarlierExitBeforeTime is DateTime.MinValue.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory w = CalculationEngine.WorkHistory();
            // Total earlier-exit time over the whole period.
            TimeSpan ts = w.GetEarlierExits();

            // Together with the delay test, this confirms the two gaps between pairs, 10:58 to
            // 18:03 and 18:23 to 22:03, are not counted as lateness or early leaving.
            Assert.AreEqual(new TimeSpan(00, 00, 00), ts);


        }
    }
}
