/*
 * Builds the inputs for an acceptance test of the attendance calculation engine. A fixture
 * instance creates one RmDrataraTaCalculationEngine and keeps an employee, a date range, holidays,
 * events, absences, attendance types and type pairs in private fields. setupAttendanceTypes fills
 * the catalogue of 34 attendance types. SetupTest then packs the current field values into a new
 * TaWorkPeriod whose range is one day wider on each side. The two methods share state only through
 * those fields, so setupAttendanceTypes and the assignment of the other fields have to come before
 * SetupTest. A field reassigned after SetupTest is not seen by the work period it has already
 * built.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class WeldeMex_AcceptanceTest2015_01_1909_44 
    {
        /// <summary>
        /// Employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Date from which we are calculating employee's attendances.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Date to which we are calculating employee's attendances.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays for the employee.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// List of events for employee.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for employee.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance types being setup could be used for this test.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Attendance types pairs accessible for calculation engine.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;        

        /// <summary>
        /// Calculation engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Work Period.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        

        /// <summary>
        /// Only the engine is created here. Until they are assigned, the list fields stay null and
        /// the two dates stay at DateTime.MinValue, and WorkPeriod stays null until SetupTest runs.
        /// </summary>
        public WeldeMex_AcceptanceTest2015_01_1909_44()
        {
            // CalculationEngine has a public setter, so a test can put another ICalculationEngine
            // in its place after construction. Otherwise this concrete engine is the one the
            // fixture holds.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Setup the test.
        /// </summary>
        private void SetupTest()
        {
            // Each call ends with WorkPeriod pointing to a newly created TaWorkPeriod rather than
            // an updated one. A second SetupTest after changing the fields therefore gives a
            // period built only from the values the fields hold at that moment.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period runs from one day before _fromDateTime to one day after _toDateTime, and
            // the time of day is kept. For example, day D at 06:00 to day D+4 at 22:00 becomes D-1
            // at 06:00 to D+5 at 22:00. If _fromDateTime is still DateTime.MinValue, or
            // _toDateTime is DateTime.MaxValue, AddDays throws ArgumentOutOfRangeException. The
            // other members receive the field values as they stand, including null.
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
        /// Set default attendance types to use for this test.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so calling the method twice does not duplicate
            // entries. Entries are added in ascending id order: 1–24, 32–36 and 66–70, 34 in all.
            // Every entry has an empty ShortName, and Holiday and ToLeaveAllowance are false for
            // all of them.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Ids 1–11 are Period types whose BeginEventId equals their AttendanceTypeId. For this
            // entry Code and PredefinedCode differ (PR and WRK), so the two codes cannot be used
            // interchangeably.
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
            // One of the six types with ToWorkTime false, namely ids 2, 5, 11, 12, 13 and 18.
            // Every other entry in the list has ToWorkTime true. Its Code PP also differs from its
            // PredefinedCode OWR.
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
            // Here Code and PredefinedCode are the same value, WS, unlike the two entries before
            // it.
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
            // SN and the next entry, PO, are both Period types with their own event ids. Only
            // ToWorkTime separates how they count: true here, false for PO.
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
            // PO pairs with PredefinedCode LN, another case where the two codes differ. ToWorkTime
            // false keeps this period out of work time.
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
            // Ids 6–10 form one run: Codes N1–N5 paired with PredefinedCodes OT1–OT5, and each
            // BeginEventId equals its id. All five count toward work time.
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
                ToLeaveAllowance = false
            });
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
                ToLeaveAllowance = false
            });
            // The third entry of the N/OT run. It follows the same pattern as the entries around
            // it and differs only in id, event, code and color.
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
            // The last entry of the N/OT run. Event 10 is also the last BeginEventId that follows
            // the id one to one before the Day block.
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
            // Id 11 is the last Period type before the Day block. Its Code ZP differs from its
            // PredefinedCode ODL, and ToWorkTime is false.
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
            // Ids 12–22 are Day types. Each has BeginEventId -1 instead of an event id; every Day
            // type in the list uses this value and no Period type does.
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
            // NU matches NN in period type, BeginEventId and flags. The two differ only in id,
            // code, name and color, so anything that tells them apart must use one of those.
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
            // The first Day type with ToWorkTime true. Every later Day type except id 18 also
            // counts toward work time.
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
            // Code and PredefinedCode are both UW, so this Day type can be found by either.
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
            // A Day type whose Code UM differs from its PredefinedCode MTL.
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
            // A Day type whose Code UWY differs from its PredefinedCode PTL; the Code here has
            // three letters.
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
            // The only Day type after id 13 with ToWorkTime false. Its Code UB differs from its
            // PredefinedCode UPL.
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
            // A Day type whose Code UO differs from its PredefinedCode OCL, and ToWorkTime is
            // true.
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
            // Code and PredefinedCode are both CH.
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
            // Code and PredefinedCode are both ONC.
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
            // Id 22 is the last Day type and the last entry with BeginEventId -1. Code and
            // PredefinedCode are both UWZ.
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
            // From id 23 on, BeginEventId no longer equals AttendanceTypeId. This type uses event
            // 12, which no earlier entry uses because the Day types carry -1. Code DYZ differs
            // from PredefinedCode DUT.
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
            // Id 24 takes event 18, after the events 13–17 used by ids 32–36. Events 12–18
            // therefore map to ids 23, 32, 33, 34, 35, 36 and 24, not in id order.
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
            // The ids jump from 24 to 32 here. US1–US5 take ids 32–36 and events 13–17, and each
            // one's Code equals its PredefinedCode.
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
            // US2 has a descriptive Name while US1, US3 and US4 keep a generic one. Lookups by
            // Code or PredefinedCode are unaffected by the Name.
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
            // The fourth entry of the US run, with event 16 and the same flags as its neighbours.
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
            // The Name here is the text "Przerwa" followed by a trailing space. Any comparison
            // against this Name must include that space to match.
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
            // Ids 66–70 use events 39–43 and an empty PredefinedCode; they are the only entries
            // without one. Among themselves they can be told apart only by Code, id, event, name
            // or color.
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
            // S3 completes the S1–S3 set. Ids 66–68 and events 39–41 rise together by one.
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
            // Id 70 is the last entry, and its event 43 is the highest BeginEventId in the list.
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
        }
    }
}
