/*
 * Acceptance test that builds one employee's scenario in memory and checks the totals the
 * calculation engine reports for it. The scenario has an attendance type catalogue, a calendar
 * with a single fixed work day, five clock events over two days, and empty absence, holiday and
 * pair lists. Every test runs the same sequence. SetupEmployee fills the private fields and calls
 * setupAttendanceTypes partway through, SetupTest copies those fields into a new TaWorkPeriod,
 * CalculateWorkResults processes it, and WorkHistory returns the object the assertion reads. The
 * private fields are the state shared between these steps, so SetupTest must always follow
 * SetupEmployee.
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
    /// NUnit by default creates one instance of a fixture for all its tests, so the engine and the
    /// private fields carry over from test to test. Each test therefore rebuilds the fields and
    /// WorkPeriod itself before calculating, and none depends on what an earlier test left behind.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2511_24
    {
        #region Private Members
        /// <summary>
        /// Built by SetupEmployee and also set as AnEmployee on every event, so the work period and
        /// all events refer to this same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range, 2013-01-08 00:00. SetupTest widens it by one day before
        /// handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario range, 2013-01-10 00:00, also widened by one day in SetupTest.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Empty in this scenario but assigned a list rather than left null, so the work period
        /// receives a collection.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        /// <summary>
        /// Empty list as well: no absences are recorded for the employee.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes. The tests look totals up
        /// by the Code values held here, such as "PR" and "N5".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty list: no attendance type pairs are defined in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
	    #endregion

        /// <summary>
        /// Engine under test, typed by interface. The public setter lets another implementation be
        /// swapped in before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. It is replaced by a new object on every SetupTest
        /// call rather than modified.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }


        #region Constructor - GeneralTests
        /// <summary>
        /// Creates the engine once per fixture instance. Every test reuses it and recalculates
        /// before reading WorkHistory.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2511_24()
		{
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps the current field values in a new TaWorkPeriod whose range is one day wider on
        /// each side. Example: 2013-01-08 and 2013-01-10 become 2013-01-07 00:00 to 2013-01-11
        /// 00:00. The lists are assigned by reference, so the work period and the fields share the
        /// same list objects. If SetupEmployee has not run, _fromDateTime is still
        /// DateTime.MinValue and AddDays(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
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
        /// Builds 34 attendance types. Ids 1 to 11 are clock-driven Period types and ids 12 to 22
        /// are Day types. Ids 23 and 24, 32 to 36 and 66 to 70 are further Period types. Every Day
        /// type has BeginEventId -1, while every Period type has a positive one. From US1 on, the
        /// third field in the region labels no longer matches AttendanceTypeId, so go by the
        /// initializer values.
        /// </summary>
        private void setupAttendanceTypes()
        {
            #region ClockAttendences
            // A new list is created here, so a repeated call replaces the catalogue instead of
            // appending duplicates.
            this._attendancetypes = new List<TaAttendancePeriod>();

            #region TaAttendancePeriod:-1,PR,1,17,WRK,True,False,Praca,Period
            // Its BeginEventId 1 equals the EventTypeId of the "WE" entry events below. It counts
            // toward work time, and the PR attendance test queries this code.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,PP,2,154,OWR,False,False,Poza pracą,Period
            // Its BeginEventId 2 equals the EventTypeId of the "WY" exit events below. ToWorkTime
            // is false, so it is the non-work counterpart of PR.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,WS,3,111,WS,True,False,Wyjście służbowe,Period
            // Counts toward work time like PR but has its own begin event id, 3.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,SN,4,76,SN,True,False,Śniadanie,Period
            // Its BeginEventId 4 equals the EventTypeId of event 830. The same field values are
            // repeated in a separate object inside the calendar day's max constraint.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,PO,5,77,LN,False,False,Przerwa obiadowa,Period
            // Unlike SN, this break type has ToWorkTime false.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,N1,6,165,OT1,True,False,Nadgodziny 1,Period
            // The same field values are repeated in a new object for the second overtime interval
            // of the calendar day.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,N2,7,8,OT2,True,False,Nadgodziny 2,Period
            // Overtime types N2 to N4 differ from N1 only in id, code, name, color, begin event id
            // and predefined code.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,N3,8,23,OT3,True,False,Nadgodziny 3,Period
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,N4,9,12,OT4,True,False,Nadgodziny 4,Period
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,N5,10,4,OT5,False,False,Czas na wyjście,Period
            // Despite the N prefix shared with the overtime codes, ToWorkTime is false here. The
            // first calendar overtime interval repeats these values, with Color written there in
            // hex as 0x04. The N5 test queries this code.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,ZP,11,82,ODL,False,False,Zwolnienie się pracownika,Period
            // Last of the clock-driven types. ToWorkTime is false.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion
            #endregion

            #region Absences
            #region TaAttendancePeriod:-1,NN,12,10,NN,False,False,Nieobecność nieusprawiedliwiona,Day
            // First of the Day types. It uses BeginEventId -1 like every other Day type in this
            // list, and ToWorkTime is false.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,NU,13,60,NU,True,False,Nieobecność usprawiedliwiona,Day
            // This Day type and most of those that follow count toward work time. Among the Day
            // types only NN and UB do not.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,DE,14,62,DE,True,False,Delegacja,Day
            // Day type with ToWorkTime true.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UW,15,113,UW,True,False,Urlop wypoczynkowy,Day
            // Day type with ToWorkTime true. ToLeaveAllowance stays false here as it does for
            // every entry in the catalogue.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UM,16,99,MTL,True,False,Urlop macierzyński,Day
            // Day type whose PredefinedCode, MTL, differs from its Code, UM.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UWY,17,63,PTL,True,False,Urlop wychowawczy,Day
            // Day type whose PredefinedCode, PTL, differs from its Code, UWY.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UB,18,115,UPL,False,False,Urlop bezpłatny,Day
            // Together with NN, the only Day type here with ToWorkTime false.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UO,19,167,OCL,True,False,Urlop okolicznościowy,Day
            // Day type whose PredefinedCode, OCL, differs from its Code, UO.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,CH,20,70,CH,True,False,Zwolnienie chorobowe,Day
            // Day type with ToWorkTime true.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,ONC,21,136,ONC,True,False,Opieka nad członkiem rodziny,Day
            // Day type with ToWorkTime true.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,UWZ,22,125,UWZ,True,False,Urlop na żądanie,Day
            // Last Day type, id 22.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,DYZ,23,121,DUT,True,False,Dyżur,Period
            // Period type again, with BeginEventId 12. Begin event ids from here on do not follow
            // id order: WSZ uses 18 while US1 to US5 use 13 to 17.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,WSZ,24,134,WSZ,True,False,Wyjście służbowe z automatycznym zamknięciem,Period
            // Period type with id 24 and BeginEventId 18.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,US1,25,84,US1,True,False,Użytkownika1,Period
            // Ids jump from 24 to 32 here, so ids in this catalogue are not contiguous.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,US2,26,86,US2,True,False,Przerwa na karmienie,Period
            // Period type with id 33 and BeginEventId 14, counted as work time.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,US3,27,88,US3,True,False,Użytkownika3,Period
            // Period type with id 34 and BeginEventId 15.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,US4,28,92,US4,True,False,Użytkownika4,Period
            // Period type with id 35 and BeginEventId 16.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,US5,29,94,US5,True,False,Przerwa ,Period
            // The Name has a trailing space. Any lookup by name would have to include it.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,S1,30,49,,True,False,Praca na Stanowisku 1,Period
            // From here PredefinedCode is an empty string, unlike every earlier entry. Ids restart
            // at 66 and begin event ids at 39.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,S2,31,66,,True,False,Praca na Stanowisku 2,Period
            // Same shape as S1, with id 67 and BeginEventId 40.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,S3,32,80,,True,False,Praca na Stanowisku 3,Period
            // Same shape as S1, with id 68 and BeginEventId 41.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,PNP,33,52,,True,False,Przerwa na papierosa ,Period
            // The region label has a trailing space in the name, but the Name value here does not.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #region TaAttendancePeriod:-1,P15,34,51,,True,False,Przerwa do 15 min ,Period
            // Last catalogue entry, id 70, BeginEventId 43. It is counted as work time.
            this._attendancetypes.Add(new TaAttendancePeriod()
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
            #endregion

            #endregion
        }

        /// <summary>
        /// Fills every private field that SetupTest reads: the date range, the employee with its
        /// calendar, the attendance type catalogue, the five events and the empty absence, holiday
        /// and pair lists. It must run before SetupTest in each test.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers 8 and 9 January 2013. The 10th starts at midnight, and SetupTest
            // extends the range further.
            this._fromDateTime = new DateTime(2013, 1, 08, 0, 0, 0);
            this._toDateTime = new DateTime(2013, 1, 10, 0, 0, 0);

            // The employee's calendar holds exactly one day definition. EmploymentDate and
            // DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",

                Calendar = new TaCalendar()
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,

                    #region DayWorkDefinations
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                    {
# region TaCalendarDay: 09/01/2013 00:00:00,2,8:00-16:00,Dzień roboczy 7-15

                        new TaCalendarWorkDayDef
                        {
                            // This is the calendar's only day, 2013-01-09, so the 8 January events
                            // have no day definition in this list. Time-of-day fields below carry
                            // a 2001-01-01 date, except SunAndHolidayCountBegin. StartWork 07:00
                            // to EndWork 15:00 gives 8 hours, equal to WorkHoursNorm. The
                            // DayDefBegin 05:00 to DayDefEnd 18:00 window contains all three 9
                            // January events, 06:51:10 to 15:27:10. NightTimeBegin 22:00 to
                            // NightTimeEnd 06:00 crosses midnight.
                            WorkDayDate = new DateTime(2013, 1, 9, 0, 0, 0),
                            DayDefinitionId = 2,
                            Code = "DR7",
                            Name = "Dzień roboczy 7-15",
                            ColorCode = 143,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Fixed,
                            DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                            DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                            StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                            EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                            TimeForExit = 90,
                            LaterExitTime =new DateTime(2001, 1, 1, 16, 0, 0),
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
                            Overtimes=new List<TaAttendanceInterval>(){

                         new TaAttendanceInterval
                                {

                            // Two TaOvertime intervals dated 2015-02-25, both with Trim false. The
                            // first, typed N5, begins and ends at 08:00 and so has zero length.
                            // The second, typed N1, runs 08:00 to 08:30, which is 30 minutes.
                            // Their AttendanceType objects are new instances whose fields match
                            // catalogue entries but are not the same objects held in
                            // _attendancetypes.
                            AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2015, 02, 25, 08, 00, 00),
                                    EndInterval = new DateTime(2015, 02, 25, 08, 00, 00),
                                    AttendanceType = new TaAttendancePeriod
                                    {

                                        AttendanceTypeId = 10,
                                        Code = "N5",
                                        Name = "Czas na wyjście",
                                        ShortName = "",
                                        Color = 0x04,
                                        PeriodType = TaAttendancePeriodType.Period,
                                        BeginEventId = 10,
                                        PredefinedCode = "OT5",
                                        ToWorkTime = false,
                                        Holiday = false,
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
             },
                              new TaAttendanceInterval
                                {

                            AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2015, 02, 25, 08, 00, 00),
                                    EndInterval = new DateTime(2015, 02, 25, 08, 30, 00),
                                    AttendanceType = new TaAttendancePeriod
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
             }

                            },

                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>{




                            },


                            ListNormativeMaxConstraints = new List<TaConstraint>{

                                new TaConstraint
                                {

                                    // The minimum constraint list above is empty. This single
                                    // maximum constraint caps SN at 10 minutes with Trim true, and
                                    // ActualValue starts null. On 9 January the SN event at
                                    // 14:52:10 comes 35 minutes before the exit at 15:27:10. The
                                    // attendance period is a new object that only repeats the
                                    // catalogue's SN values.
                                    AttendancePeriod = new TaAttendancePeriod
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
                                    },
                                    TimeValue = new TimeSpan(0, 10, 0),
                                    ActualValue = null,
                                    Trim = true
                                }
                            }


                        }
                        #endregion


                    }
                    #endregion
                },

                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate =DateTime.MinValue
            };

            // The events below do not reference the catalogue, so this call only needs to happen
            // before SetupTest.
            setupAttendanceTypes();

            #region Events
            // Five events in chronological order: entry and exit on 8 January, then entry, SN and
            // exit on 9 January.
            this._events = new List<TaEvent>();
            #region TaEvent
            #region TaEvent:105,08/01/2013 06:58:10,Wejście Biuro,-1,6,0.0.0.0,0,WeIn WejścieTaEvent

            // 8 January entry at 06:58:10 through controller "1". EventTypeId 1 with
            // PredefinedCode "WE".
            this._events.Add(new TaEvent()
            {
                EventID = 105,
                AnEmployee = this._employee,
                EventController =
                    new TaControlPoint()
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "0.0.0.0",
                        IpPort = 0
                    },
                EventDate =new DateTime(2013,1,8,6,58,10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                   EventTypeId = 1,
                   EventCode = 0,
                   EventName = "Wejście",
                   Predefined = true,
                   PredefinedCode = "WE"
                
                }
            });
            #endregion
            #region TaEvent:106,08/01/2013 15:20:40,Wyjście Biuro,17,8,0.0.0.0,0,WyIn WyjścieTaEvent
            // 8 January exit at 15:20:40 through controller "2". That is 8h22m30s after the entry,
            // on a date with no calendar day definition.
            this._events.Add(new TaEvent()
            {
                EventID = 106,
                AnEmployee = this._employee,
                EventController =
                    new TaControlPoint()
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "2",
                        Address = 0,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "0.0.0.0",
                        IpPort = 0
                    },
                EventDate =new DateTime(2013,1,8,15,20,40),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                   EventTypeId = 2,
                   EventCode = 16,
                   EventName = "Wyjście",
                   Predefined = true,
                   PredefinedCode = "WY"
                
                }
            });
            #endregion
            #region TaEvent:107,09/01/2013 06:51:10,Wejście Biuro,-1,6,0.0.0.0,0,WeIn WejścieTaEvent
            // 9 January entry at 06:51:10, 8 min 50 s before the day's StartWork of 07:00.
            this._events.Add(new TaEvent()
            {
                EventID = 107,
                AnEmployee = this._employee,
                EventController =
                    new TaControlPoint()
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "0.0.0.0",
                        IpPort = 0
                    },
                EventDate =new DateTime(2013,1,9,6,51,10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                   EventTypeId = 1,
                   EventCode = 0,
                   EventName = "Wejście",
                   Predefined = true,
                   PredefinedCode = "WE"
                
                }
            });
            #endregion

            #region TaEvent:830,09/01/2013 14:52:10,Wejście Biuro,-1,6,0.0.0.0,0,SNIn WejścieTaEvent
            // The SN event is recorded at entry controller "1" at 14:52:10, 8h01m after the entry.
            // Its EventTypeId 4 equals the SN attendance type's BeginEventId.
            this._events.Add(new TaEvent()
            {
                EventID = 830,
                AnEmployee = this._employee,
                EventController =
                    new TaControlPoint()
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "0.0.0.0",
                        IpPort = 0
                    },
                EventDate =new DateTime(2013,1,9,14,52,10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                   EventTypeId = 4,
                   EventCode = 18,
                   EventName = "Przerwa śniadaniowa",
                   Predefined = true,
                   PredefinedCode = "SN"
                
                }
            });
            #endregion
            #region TaEvent:108,09/01/2013 15:27:10,Wyjście Biuro,17,8,0.0.0.0,0,WyIn WyjścieTaEvent
            // 9 January exit at 15:27:10, 27 min 10 s after EndWork and before LaterExitTime
            // 16:00. Entry to exit spans 8h36m.
            this._events.Add(new TaEvent()
            {
                EventID = 108,
                AnEmployee = this._employee,
                EventController =
                    new TaControlPoint()
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "2",
                        Address = 0,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "0.0.0.0",
                        IpPort = 0
                    },
                EventDate =new DateTime(2013,1,9,15,27,10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                   EventTypeId = 2,
                   EventCode = 16,
                   EventName = "Wyjście",
                   Predefined = true,
                   PredefinedCode = "WY"
                
                }
            });
            #endregion

            #endregion

            #endregion

            #region Absences
            // No absences: the list is empty but not null.
            this._absences = new List<TAAbsence>();
            #endregion

            #region Holidays
            // No holidays: the list is empty but not null.
            this._holidays = new List<TaHoliday>();
            #endregion

            #region TaAttendanceTypesPairs
            // No attendance type pairs: the list is empty but not null.
            this._attendanceTypesPairs=new List<TaAttendanceTypesPair>();
            #endregion

        }

        #endregion

            #region Unit Tests
            /// <summary>
            /// Expects the calculated time for the period to be exactly 8 hours, the same as the
            /// day's WorkHoursNorm and its 07:00 to 15:00 span.
            /// </summary>
            [Test]
            public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeOK()
            {

                SetupEmployee();
                SetupTest();
                // Runs the engine on the freshly built period. WorkHistory is read only
                // afterwards, so the result reflects this call.
                CalculationEngine.CalculateWorkResults(WorkPeriod);

                TaWorkHistory _wh = CalculationEngine.WorkHistory();
                TimeSpan _ac = _wh.GetCalcTimePeriod();
                // GetCalcTimePeriod is compared against the plain GetTimePeriod total in the next
                // test: 8:00 here against 8:39 there.
                Assert.AreEqual(new TimeSpan(8, 00, 00), _ac);
            }
           

            /// <summary>
            /// Expects a total time of 8 hours 39 minutes. This is read with GetTimePeriod rather
            /// than the calculated-time accessor used in the first test.
            /// </summary>
            [Test]
            public void HerbertDalmetro2013_01_08_2013_01_10IsTotalTimeOK()
            {


                SetupEmployee();
                SetupTest();
                CalculationEngine.CalculateWorkResults(WorkPeriod);

                TaWorkHistory _wh = CalculationEngine.WorkHistory();
                TimeSpan _ac = _wh.GetTimePeriod();
                // For reference, raw entry-to-exit spans are 8h22m30s on 8 January and 8h36m on 9
                // January.
                Assert.AreEqual(new TimeSpan(8, 39, 00), _ac);
            }

            /// <summary>
            /// Expects 7 hours 52 minutes in PR, found by the attendance code "PR" from the
            /// catalogue.
            /// </summary>
            [Test]
            public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeAttendanceOK()
            {


                SetupEmployee();
                SetupTest();
                CalculationEngine.CalculateWorkResults(WorkPeriod);

                TaWorkHistory _wh = CalculationEngine.WorkHistory();
                // Uses the calculated-time variant of the attendance sum, as opposed to the plain
                // GetAttendanceSumTimePeriod used for N5.
                TimeSpan _ac = _wh.GetAttendanceSumCalcTimePeriod("PR");
                Assert.AreEqual(new TimeSpan(7, 52,0), _ac);
            }

            /// <summary>
            /// Expects the overtime sum to be zero, even though the calendar day defines two
            /// TaOvertime intervals.
            /// </summary>
            [Test]
            public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeOK()
            {

                SetupEmployee();
                SetupTest();
                CalculationEngine.CalculateWorkResults(WorkPeriod);

                TaWorkHistory _wh = CalculationEngine.WorkHistory();
                TimeSpan _ac = _wh.GetOvertimesSum();
                Assert.AreEqual(new TimeSpan(0, 00, 00), _ac);
            }


            /// <summary>
            /// Expects 30 minutes attributed to code N5. The sum is read with
            /// GetAttendanceSumTimePeriod, not the calculated-time variant used for PR.
            /// </summary>
            [Test]
            public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeN5OK()
            {

                SetupEmployee();
                SetupTest();
                CalculationEngine.CalculateWorkResults(WorkPeriod);

                TaWorkHistory _wh = CalculationEngine.WorkHistory();
                TimeSpan _ac = _wh.GetAttendanceSumTimePeriod("N5");
                // 30 minutes equals the length of the 08:00 to 08:30 interval defined in the
                // calendar day's overtime list.
                Assert.AreEqual(new TimeSpan(0, 30, 0), _ac);
            }
            #endregion



	}
}
