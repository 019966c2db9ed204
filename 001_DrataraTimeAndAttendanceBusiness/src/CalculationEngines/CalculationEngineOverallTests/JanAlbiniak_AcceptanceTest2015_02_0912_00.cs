/*
 * Builds one employee's time-and-attendance data in memory, passes it to the
 * RmDrataraTaCalculationEngine and checks the Sunday-and-holiday time that the engine reports.
 * SetupEmployee fills the date range, the employee with a single calendar day, 40 attendance
 * types, four gate events, an empty absence list and one holiday. SetupTest then packs those
 * fields into a TaWorkPeriod that is widened by one day on each side. Each test calls
 * SetupEmployee, then SetupTest, then CalculateWorkResults, then WorkHistory, because each step
 * reads what the step before it stored. Both tests expect zero Sunday-and-holiday time: the only
 * holiday is the first day of the range, and no event falls on that day.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture whose private fields are the inputs for one calculation run. Both tests
    /// rebuild those fields from scratch, so neither test depends on data left behind by the other.
    /// The engine object, however, is created in the constructor and is reused by every test that
    /// runs on the same fixture instance.
    /// </summary>
    [TestFixture]
    public class JanAlbiniak_AcceptanceTest2015_02_0912_00
    {
        #region variables

        /// <summary>
        /// The single employee whose calendar and events are calculated. SetupEmployee assigns it,
        /// and every TaEvent built in SetupEmployee points back to this same object through
        /// AnEmployee.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, set to midnight of the first day. SetupTest subtracts one day
        /// from it, so the engine's window begins at midnight of the previous day.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, set to 23:59:59 of the third day. SetupTest adds one day, so
        /// the window closes at 23:59:59 of the following day and still includes the last second of
        /// that day.
        /// </summary>
        DateTime _toDateTime;

        /// <summary>
        /// Holiday dates handed to the engine. Only one entry is added, on the first day of the
        /// range, and it is the only day the engine is told to treat as a holiday.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Gate events in time order: an entry and an exit on the second day, then an entry and an
        /// exit on the third day. The first day has no events at all.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. This list stays empty, so every attendance type in the data
        /// comes from events or calendar days and none comes from a recorded absence.
        /// </summary>
        List<TAAbsence> _absences;

        /// <summary>
        /// Attendance type definitions filled by setupAttendanceTypes. Their ids are not
        /// contiguous: they run from 1 to 24 and then from 32 to 47.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs passed to the engine. The list is created empty in SetupEmployee
        /// and nothing is ever added to it.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Backing field for CalculationEngine. It is created once in the constructor and is not
        /// reset between tests.
        /// </summary>
        ICalculationEngine we;
        /// <summary>
        /// Backing field for WorkPeriod. SetupTest replaces it with a new object on each call.
        /// </summary>
        TaWorkPeriod wf;

        /// <summary>
        /// The engine under test. Tests call CalculateWorkResults on it first and only then read
        /// the result through WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return we; }
            set { we = value; }
        }

        /// <summary>
        /// The input handed to the engine. It holds references to the fixture's lists, not copies
        /// of them, so it reflects whatever SetupEmployee last assigned.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return wf; }
            set { wf = value; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Chooses the concrete engine implementation. Every test in this fixture therefore runs
        /// against RmDrataraTaCalculationEngine.
        /// </summary>
        public JanAlbiniak_AcceptanceTest2015_02_0912_00()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        #endregion
        #region methods



        /// <summary>
        /// Assembles the TaWorkPeriod from the fields that SetupEmployee filled. If it runs first,
        /// the employee and the lists are still null and both dates hold the DateTime default. The
        /// range is widened by one day on each side. For example, a start at midnight of the first
        /// day becomes midnight of the day before, and an end at 23:59:59 of the third day becomes
        /// 23:59:59 of the fourth day, so the engine sees the whole tested range plus one margin
        /// day on each side.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            WorkPeriod = new TaWorkPeriod
            {
                Employee = this._employee,
                FromDateTime = this._fromDateTime.AddDays(-1),
                ToDateTime = this._toDateTime.AddDays(1),
                Holidays = this._holidays,
                EventsList = this._events,
                Absences = this._absences,
                AttendanceTypes = this._attendancetypes,
                AttendanceTypesPairs = this._attendanceTypesPairs,

            };


        }

        /// <summary>
        /// Builds the full list of attendance types: 40 entries in all, each with an id, a code, a
        /// predefined code, a colour and a period type. Entries with PeriodType Period are tied to
        /// an event through BeginEventId. Most Day entries use BeginEventId -1, meaning no start
        /// event; id 46 is the one Day entry with a real event id, 24. The ToWorkTime flag varies
        /// between entries, while Holiday and ToLeaveAllowance are false on every entry. The
        /// holiday therefore reaches the engine only through _holidays and never through an
        /// attendance type.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so running this method a second time replaces
            // the old definitions instead of adding duplicates to them.
            this._attendancetypes = new List<TaAttendancePeriod>();
            // Day type with BeginEventId 1, the same number as the EventTypeId carried by the
            // entry events built in SetupEmployee. It counts toward work time.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 30,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // Period type with ToWorkTime false. Whatever the engine classifies under it is kept
            // out of work time.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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

            // One of the Period types with ToWorkTime false, unlike the entries on either side of
            // it, which count as work time.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            // The overtime-style Period types start here. Each one from this entry onward has its
            // own BeginEventId, and the ids run upward in step with the type ids (6, 7, 8, 9, 10,
            // 11).
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "N1",
                Name = "Nadgodziny 50%",
                ShortName = "",
                Color = 165,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = "OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny 100%",
                ShortName = "",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // Predefined codes in this run count upward (OT3 and onward) even though the display
            // names differ from those of the preceding entries.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "N3",
                Name = "zmiana II",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "N4",
                Name = "zmiana III",
                ShortName = "",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // ToWorkTime is false here, so time under this type does not add to work time,
            // although it belongs to the same numbered run as the entries before it.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "CZAS NA WYJŚCIE",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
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


            // Day types with BeginEventId -1 start here. They have no start event of their own and
            // cover whole days instead of measured intervals.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona niepłatna",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // Day type that counts toward work time despite having no start event.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = 166,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = 118,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UPL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = 155,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UWŻ",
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


            // Period type with BeginEventId 12. This continues the event ids that stopped at 11,
            // even though the type id jumps to 23.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            // BeginEventId is 18, not the 13 that would follow 12. Ids 13 to 17 are used by the
            // next five entries.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            // Type ids jump from 24 to 32 here. The five entries starting at this line take event
            // ids 13 to 17 in order.
            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            this._attendancetypes.Add(new TaAttendancePeriod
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


            // From this entry onward the predefined code is empty. These types can be matched by
            // Code but not by PredefinedCode.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 37,
                Code = "T",
                Name = "URLOP TACIERZYŃSKI",
                ShortName = "",
                Color = 107,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 38,
                Code = "pk",
                Name = "pobieranie krwi",
                ShortName = "",
                Color = 141,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 39,
                Code = "OD",
                Name = "Opieka nad dzieckiem",
                ShortName = "",
                Color = 145,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 40,
                Code = "OND",
                Name = "Opieka n/chorym dzieckiem",
                ShortName = "",
                Color = 97,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 41,
                Code = "ŚR",
                Name = "świadczenia rehabilitacyjne",
                ShortName = "",
                Color = 50,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 42,
                Code = "CHs",
                Name = "pobyt w szpitalu- chorobowe",
                ShortName = "",
                Color = 31,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 43,
                Code = "CHw",
                Name = "zwolnienie lekarskie-wypadek w pracy",
                ShortName = "",
                Color = 131,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 44,
                Code = "PPr",
                Name = "poszukiwanie pracy",
                ShortName = "",
                Color = 116,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 45,
                Code = "BO",
                Name = "Badania profilaktyczne",
                ShortName = "",
                Color = 138,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // The only Day type in the list with a real BeginEventId (24) instead of -1.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 46,
                Code = "DWP",
                Name = "dzień wolny płatny",
                ShortName = "",
                Color = 140,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = 24,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });


            // The last entry, and a Day type with ToWorkTime false. Its name keeps a trailing
            // space, so any comparison by Name has to match that space exactly.
            this._attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 47,
                Code = "DWN",
                Name = "dzień wolny ",
                ShortName = "",
                Color = 16,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });


        }

        /// <summary>
        /// Fills every input field: the range, the employee and its one calendar day, the
        /// attendance types, the events, the absences, the holidays and the pairs. It must run
        /// before SetupTest, which only copies these fields into the work period.
        /// </summary>
        private void SetupEmployee()
        {
            // The range starts at midnight of the first day. That day is a Sunday and is also the
            // single holiday entry, yet it has no calendar definition and no events.
            this._fromDateTime = new DateTime(2015, 1, 11, 0, 0, 0);
            // 23:59:59 instead of midnight of the next day, so the range ends on the third day and
            // does not spill into the fourth.
            this._toDateTime = new DateTime(2015, 1, 13, 23, 59, 59);


            // Employee with an empty CalendarDays list that is filled just below. EmploymentDate
            // and DismissDate are both DateTime.MinValue.
            this._employee = new TaEmployee
            {
                EmployeeId = 157,
                EmployeeTaid = "21169",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 12,
                    CalendarName = "Spawalnia ",
                    CalendarYear = 2015
                    ,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 10,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue

            };

            // Defines the middle day as a fixed-time working day with work from 07:00 to 15:00 and
            // an 8-hour norm. The day's window runs from 06:00 to 18:00. Every clock field uses
            // the same anchor date, which differs from WorkDayDate, so only the time of day
            // relates these fields to one another. NightTimeBegin 23:00 is later than NightTimeEnd
            // 07:00, so the night span crosses midnight. The precision and margin values, for
            // example 30 and 15 minutes of precision and 5 and 3 of margin, are passed as given;
            // their effect depends on the engine.
            TaCalendarWorkDayDef cd = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 12, 0, 0, 0),
                DayDefinitionId = 8,
                Code = "Z1P",
                Name = "ZMIANA I norm",
                ColorCode = 60,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 23, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 7, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2014, 9, 8, 7, 0, 0),
                Breaks = new List<TaAttendanceInterval>()
                ,
                Overtimes = new List<TaAttendanceInterval>()
                ,
                Shifts = new List<TaAttendanceInterval>()
                ,
                ListNormativeMinConstraints = new List<TaConstraint>()
                ,
                ListNormativeMaxConstraints = new List<TaConstraint>()

            };

            // Only this one day is added to the calendar, so the first and third days of the range
            // have no day definition.
            _employee.Calendar.CalendarDays.Add(cd);

            // Must run before the work period is built, because SetupTest reads _attendancetypes.
            setupAttendanceTypes();
            //setup events
            _events = new List<TaEvent>();

            // Entry at 06:33:10 on the defined working day. It lies inside the 06:00–18:00 window
            // and about 27 minutes before the 07:00 StartWork.
            _events.Add(new TaEvent
            {
                EventID = 16388,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "13",
                    Address = 0,
                    Name = "Wejście przez bramę główną",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 12, 6, 33, 10),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "WEJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 15:02:30, which is 2 minutes 30 seconds after the 15:00 EndWork, so the
            // day's presence span is 06:33:10 to 15:02:30. This is a different control point from
            // the entry, and the event has type id 2 with predefined code WY.
            _events.Add(new TaEvent
            {
                EventID = 16745,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Wyjście przez brame główną",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 12, 15, 2, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Entry at 06:36:30 on the third day. That day has no calendar definition, so whatever
            // rule the engine applies to it does not come from the day defined above.
            _events.Add(new TaEvent
            {
                EventID = 17157,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "13",
                    Address = 0,
                    Name = "Wejście przez bramę główną",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 13, 6, 36, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "WEJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 15:02:30 on the third day, the same time as the exit on the second day. This
            // closes the second and last entry/exit pair. No event lies on the holiday.
            _events.Add(new TaEvent
            {
                EventID = 17504,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Wyjście przez brame główną",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015, 1, 13, 15, 2, 30),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // An empty absence list is passed rather than null, so the engine receives an empty
            // collection instead of a missing one.
            _absences = new List<TAAbsence>();

            // Holidays are only used inside this fixture, to place the one holiday on the Sunday
            // at the start of the range.
            _holidays = new List<TaHoliday>();
            // The holiday falls on the first day of the range, and that day has no events. So even
            // if the engine counts both Sundays and holidays, it finds no worked time on that day,
            // which is why both tests expect zero.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2015, 1, 11, 0, 0, 0) });
            // Created empty so the work period receives a list instead of null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        #region tests

        /// <summary>
        /// Checks the Sunday-and-holiday total over the whole calculated range. Worked time exists
        /// only on the second and third days, which are neither a Sunday nor in _holidays, so the
        /// expected total is 00:00:00.
        /// </summary>
        [Test]
        public void JanAlbiniak2015_01_11_2015_01_13IsSunAndholidayOK()
        {
            // Fills the fields first; SetupTest would otherwise build the work period from nulls.
            SetupEmployee();
            SetupTest();

            // Runs the calculation over the widened window, and the result is kept inside the
            // engine.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Reads the history produced by the CalculateWorkResults call just before. That call
            // has to come first.
            TaWorkHistory result = CalculationEngine.WorkHistory();
            // Total Sunday-and-holiday time summed across all days in the history.
            TimeSpan tsSundayAndHolidays = result.GetSunAndHolidays();
            // Zero, because the only Sunday and the only holiday in the range are the same day,
            // and no events fall on it.
            Assert.AreEqual(new TimeSpan(00, 00, 00), tsSundayAndHolidays);
        }


        /// <summary>
        /// Checks the same quantity for a single day only: the one day that has a calendar
        /// definition and gate events.
        /// </summary>
        [Test]
        public void JanAlbiniak2015_01_11_2015_01_13IsSunAndholidayOn12_JanuaryOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            // Asks for the defined working day alone. Its presence from 06:33:10 to 15:02:30 is
            // ordinary working time, not Sunday-and-holiday time.
            TimeSpan tsSundayAndHolidays = result.GetSundayAndHolidaysForDate(new DateTime(2015, 1, 12));
            // Expected zero: the presence on that day should not be reported as Sunday-and-holiday
            // time, even though it falls on the day right after the holiday.
            Assert.AreEqual(new TimeSpan(00, 00, 00), tsSundayAndHolidays);

        }

        #endregion
        #endregion

    }
}
