/*
 * Builds the input for an acceptance test of the time-and-attendance calculation engine: an
 * employee, a date range, holidays, events, absences, attendance types and type pairs, all
 * gathered into one TaWorkPeriod that the engine in CalculationEngine is meant to work on. The
 * fixture keeps the raw inputs in private fields, and SetupTest copies them into a fresh
 * WorkPeriod, widening the date range by one day on each side. setupAttendanceTypes fills the
 * attendance-type catalogue with 35 entries, so it has to run before SetupTest for those types to
 * reach the work period. The class is partial, so the other fields are filled elsewhere in the
 * same fixture.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class TorlaVik_AcceptanceTest2014_12_0514_34
    {
        #region TestData
        /// <summary>
        /// Employee whose attendance is calculated; SetupTest hands it to WorkPeriod.Employee as it
        /// is, and it stays null until some code assigns it.
        /// </summary>
        private TaEmployee _employee;

        //  Raster task data
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range, paired with _fromDateTime; SetupTest widens both by a day
        /// instead of using them as stored.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays in the range; passed to WorkPeriod.Holidays at the moment SetupTest runs, so
        /// assigning a new list later does not reach an existing WorkPeriod.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Events for the range; Period attendance types point into these through BeginEventId.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences passed through to WorkPeriod.Absences by SetupTest.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue, rebuilt by setupAttendanceTypes; null until that method runs.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairs of attendance types, handed to WorkPeriod.AttendanceTypesPairs as they are; this
        /// file never assigns it.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        #region CalculationEngine Members using encapsuling

        /// <summary>
        ///     Instance of CalculationEngine class
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        ///     WorkPeriod object, for working calculation engine
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the engine once per fixture instance, not once per test.
        /// </summary>
        public TorlaVik_AcceptanceTest2014_12_0514_34()
        {
            // NUnit by default runs every test of a fixture on one instance, so tests share this
            // engine unless one replaces it through the public setter.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion

        #region Setup test method
        /// <summary>
        ///     Sets up test data into WorkPeriod object
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test, so each call yields a new object that
            // reflects the fields as they are now.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Pads the range by one day on each side, so for a range from 08:00 on day D to 16:00
            // on day D+2 the period runs from 08:00 on D-1 to 16:00 on D+3; the other members take
            // the current field values, so the fields must be set before this call.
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
        #endregion

        #region SetupAttendanceTypes
        /// <summary>
        /// Fills _attendancetypes with the fixed catalogue of 35 entries: ids 1 to 24 and 32 to 42.
        /// Period entries are tied to an event through BeginEventId, and Day entries mostly use -1
        /// there. Every entry sets Holiday and ToLeaveAllowance to false and ShortName to an empty
        /// string, so only ToWorkTime, PeriodType and the ids vary the way the engine treats them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Builds a new list instead of clearing the old one, so a second call gives the same
            // 35 entries, not 70, and a WorkPeriod made earlier keeps the list it was given.
            _attendancetypes = new List<TaAttendancePeriod>();
            // For ids 1 to 11, BeginEventId equals AttendanceTypeId; after that the two split (23
            // uses 12, 24 uses 18, 32 to 36 use 13 to 17), so code that matches an event to a type
            // must compare BeginEventId, never the type id.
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

            // One of only four Period entries with ToWorkTime false, with ids 5, 10 and 11; time
            // under these types is left out of work time while the other Period types count.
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

            // Same shape as id 1 but with its own event 3, so time started by event 3 is still
            // counted as work time.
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

            // Counted as work time, unlike the Period entry with id 5 that follows.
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

            // Period entry with ToWorkTime false; its BeginEventId 5 ties it to event 5 only.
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

            // Ids 6 to 10 carry PredefinedCode OT1 to OT5 and events 6 to 10; of these five only
            // id 10 has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 6,
                Code = "N1",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = 160,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = "OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny sobota",
                ShortName = "",
                Color = 55,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Same flags as ids 6, 7 and 9, so PredefinedCode and event id are what separate them.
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

            // Shares the OT prefix with ids 6 to 9 but is the one in that run that is not counted
            // as work time.
            _attendancetypes.Add(new TaAttendancePeriod()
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

            // Last entry where BeginEventId equals the type id; its ToWorkTime is false.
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

            // First Day entry; for Day entries BeginEventId is -1, so no event id starts them, and
            // only id 38 below departs from this.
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

            // Differs from id 12 in Code, PredefinedCode, Color and ToWorkTime; here ToWorkTime is
            // true, so a day of this type counts toward work time while a day of id 12 does not.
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
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Day entry counted as work time, like most of ids 13 to 22.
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

            // Code and PredefinedCode differ here, so lookups by one will not find it by the
            // other.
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

            // Among Day entries 12 to 22, only this one and id 12 have ToWorkTime false.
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

            // Day entry counted as work time, with Code equal to PredefinedCode.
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

            // Last of the first block of Day entries; id 23 returns to Period.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Period entry again, using event 12; events 12 to 18 go to ids 23, 24 and 32 to 36 in
            // a different order from the ids.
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

            // BeginEventId 18 jumps past 13 to 17, which belong to ids 32 to 36 below.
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

            // Ids jump from 24 to 32 with nothing in between, so this entry sits at list index 24;
            // finding a type by position instead of by AttendanceTypeId would pick the wrong
            // entry.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Przerwa sniadaniowa",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Ids 33 to 36 repeat one pattern: Period, events 14 to 17, Code and PredefinedCode
            // the same, ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Użytkownika2",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
            });

            // Last Period entry; every later entry is a Day type.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Użytkownika5",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // From id 37 to 42 every PredefinedCode is an empty string, so those six entries
            // cannot be told apart by PredefinedCode, only by id or Code.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 37,
                Code = "UT",
                Name = "Urlop tacierzyński",
                ShortName = "",
                Color = 30,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // The only Day entry with a BeginEventId other than -1, and it is not counted as work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 38,
                Code = "POS",
                Name = "Postojowe",
                ShortName = "",
                Color = 141,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = 24,
                PredefinedCode = "",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Day entry with event -1 and ToWorkTime true, the same flags as ids 40 and 42.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 39,
                Code = "WSA",
                Name = "wyjazd służbowy",
                ShortName = "",
                Color = 157,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Counted as work time although PredefinedCode is empty.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 40,
                Code = "DPW",
                Name = "Dzień wolny płatny",
                ShortName = "",
                Color = 162,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Day entry with ToWorkTime false, so a day marked with it adds nothing to work time.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 41,
                Code = "RZ",
                Name = "Godziny z zeszłego mieśiąca",
                ShortName = "",
                Color = 31,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });

            // Last entry, bringing the list to 35; its Code P differs from id 1's PR, so the two
            // stay distinct even though both are counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 42,
                Code = "P",
                Name = "Pracaa",
                ShortName = "",
                Color = 6,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }
        #endregion
    }
}
