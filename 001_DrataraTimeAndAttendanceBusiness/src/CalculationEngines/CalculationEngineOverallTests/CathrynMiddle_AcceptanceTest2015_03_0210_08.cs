/*
 * Builds one fixed scenario for the time-and-attendance calculation engine and checks the totals
 * it reports. SetupEmployee fills the private fields with an employee whose calendar holds a
 * single work-day definition for 2013-01-02, 34 attendance types, four entry and exit events
 * across 2 and 3 January, one holiday, and empty absence and pair lists. SetupTest then wraps
 * those fields in a TaWorkPeriod. Each test calls SetupEmployee, then SetupTest, then
 * CalculateWorkResults, and reads one sum through WorkHistory(). The order matters because
 * SetupTest copies field references that stay null until SetupEmployee has run.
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
    /// NUnit fixture in which every test rebuilds all input data, so the tests do not depend on one
    /// another's order, though they all use the engine created in the constructor.
    /// </summary>
    [TestFixture]
    public class CathrynMiddle_AcceptanceTest2015_03_0210_08
    {
        /// <summary>
        /// Input state that SetupEmployee fills and SetupTest reads; each call of SetupEmployee
        /// replaces every one of these fields with a new instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// First and last instants of the scenario; SetupTest widens both by one day when it builds
        /// the period.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types, filled by setupAttendanceTypes, which SetupEmployee
        /// calls.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        
		/// <summary>
		/// Engine under test, set once in the constructor and reused by each test, which reads its
		/// results through WorkHistory() after CalculateWorkResults.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input of the latest calculation, rebuilt by SetupTest before each run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
		
		/// <summary>
		/// Chooses the concrete engine for the whole fixture; the public setter lets it be replaced
		/// before the tests run.
		/// </summary>
		public CathrynMiddle_AcceptanceTest2015_03_0210_08() {
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}

		/// <summary>
		/// standard preparation for SetupTests
		/// </summary>
		private void SetupTest()
		{
			if (WorkPeriod != null)
				WorkPeriod = null;
			// The period is one day wider than the scenario on each side, from 2012-12-31 00:00 to
			// 2013-01-04 23:59. The lists are assigned as references, so they must already be
			// filled by SetupEmployee, or the period carries nulls.
			WorkPeriod = new TaWorkPeriod()
			                  {
			                  	Employee = _employee,
			                  	FromDateTime = _fromDateTime.AddDays(-1),
			                  	ToDateTime = _toDateTime.AddDays(+1),
			                  	Holidays = _holidays,
			                  	EventsList = _events,
			                  	Absences = _absences,
			                  	AttendanceTypes = _attendancetypes,
			                  	AttendanceTypesPairs = _attendanceTypesPairs
			                  };
		}

        /// <summary>
        /// Fills the attendance-type catalogue with 34 entries whose ids are 1–24, 32–36 and 66–70.
        /// Period types carry a positive BeginEventId and whole-day types carry -1. The tests pass
        /// each entry's Code (PR, SN, PO, US2) to the GetAttendanceSum methods.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is made on each call, so running the setup again does not duplicate
            // entries.
            _attendancetypes = new List<TaAttendancePeriod>();
			// BeginEventId 1 here, and 2 on the next entry, equal the EventTypeId values of the
			// entry and exit events built in SetupEmployee.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 1,
			Code = "PR",
			Name = "Praca",
			ShortName = "",
			Color = 17,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 1,
			PredefinedCode = "WRK",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 2,
			Code = "PP",
			Name = "Poza pracą",
			ShortName = "",
			Color = 154,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 2,
			PredefinedCode = "OWR",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 3,
			Code = "WS",
			Name = "Wyjście służbowe",
			ShortName = "",
			Color = 111,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 3,
			PredefinedCode = "WS",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 4,
			Code = "SN",
			Name = "Śniadanie",
			ShortName = "",
			Color = 76,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 4,
			PredefinedCode = "SN",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			// PO is one of six types here with ToWorkTime false. The same definition is repeated
			// inline for the third calendar break, and the lunch test reads its sum with the
			// non-Calc method.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 5,
			Code = "PO",
			Name = "Przerwa obiadowa",
			ShortName = "",
			Color = 77,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 5,
			PredefinedCode = "LN",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 6,
			Code = "N1",
			Name = "Nadgodziny 1",
			ShortName = "",
			Color = 165,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 6,
			PredefinedCode = "OT1",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 7,
			Code = "N2",
			Name = "Nadgodziny 2",
			ShortName = "",
			Color = 8,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 7,
			PredefinedCode = "OT2",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 8,
			Code = "N3",
			Name = "Nadgodziny 3",
			ShortName = "",
			Color = 23,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 8,
			PredefinedCode = "OT3",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 9,
			Code = "N4",
			Name = "Nadgodziny 4",
			ShortName = "",
			Color = 12,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 9,
			PredefinedCode = "OT4",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 10,
			Code = "N5",
			Name = "Czas na wyjście",
			ShortName = "",
			Color = 4,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 10,
			PredefinedCode = "OT5",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 11,
			Code = "ZP",
			Name = "Zwolnienie się pracownika",
			ShortName = "",
			Color = 82,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 11,
			PredefinedCode = "ODL",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			// From here through id 22 the entries are whole-day types (PeriodType.Day,
			// BeginEventId -1); no absence in this scenario uses them, since _absences stays
			// empty.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 12,
			Code = "NN",
			Name = "Nieobecność nieusprawiedliwiona",
			ShortName = "",
			Color = 10,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "NN",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 13,
			Code = "NU",
			Name = "Nieobecność usprawiedliwiona",
			ShortName = "",
			Color = 60,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "NU",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 14,
			Code = "DE",
			Name = "Delegacja",
			ShortName = "",
			Color = 62,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "DE",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 15,
			Code = "UW",
			Name = "Urlop wypoczynkowy",
			ShortName = "",
			Color = 113,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "UW",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 16,
			Code = "UM",
			Name = "Urlop macierzyński",
			ShortName = "",
			Color = 99,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "MTL",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 17,
			Code = "UWY",
			Name = "Urlop wychowawczy",
			ShortName = "",
			Color = 63,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "PTL",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 18,
			Code = "UB",
			Name = "Urlop bezpłatny",
			ShortName = "",
			Color = 115,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "UPL",
			ToWorkTime = false,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 19,
			Code = "UO",
			Name = "Urlop okolicznościowy",
			ShortName = "",
			Color = 167,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "OCL",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 20,
			Code = "CH",
			Name = "Zwolnienie chorobowe",
			ShortName = "",
			Color = 70,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "CH",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 21,
			Code = "ONC",
			Name = "Opieka nad członkiem rodziny",
			ShortName = "",
			Color = 136,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "ONC",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 22,
			Code = "UWZ",
			Name = "Urlop na żądanie",
			ShortName = "",
			Color = 125,
			PeriodType = TaAttendancePeriodType.Day,
			BeginEventId = -1,
			PredefinedCode = "UWZ",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			// From id 23 on the entries are Period types again, each with its own begin event. The
			// ids jump from 24 to 32 and from 36 to 66, so they cannot serve as list indexes.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 23,
			Code = "DYZ",
			Name = "Dyżur",
			ShortName = "",
			Color = 121,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 12,
			PredefinedCode = "DUT",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 24,
			Code = "WSZ",
			Name = "Wyjście służbowe z automatycznym zamknięciem",
			ShortName = "",
			Color = 134,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 18,
			PredefinedCode = "WSZ",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 32,
			Code = "US1",
			Name = "Użytkownika1",
			ShortName = "",
			Color = 84,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 13,
			PredefinedCode = "US1",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			// US2 is the type of the first calendar break (14:00–15:00), whose one hour the US2
			// test expects.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 33,
			Code = "US2",
			Name = "Przerwa na karmienie",
			ShortName = "",
			Color = 86,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 14,
			PredefinedCode = "US2",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 34,
			Code = "US3",
			Name = "Użytkownika3",
			ShortName = "",
			Color = 88,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 15,
			PredefinedCode = "US3",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 35,
			Code = "US4",
			Name = "Użytkownika4",
			ShortName = "",
			Color = 92,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 16,
			PredefinedCode = "US4",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 36,
			Code = "US5",
			Name = "Przerwa ",
			ShortName = "",
			Color = 94,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 17,
			PredefinedCode = "US5",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			// The last five types have an empty PredefinedCode, so only their Code and ids tell
			// them apart.
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 66,
			Code = "S1",
			Name = "Praca na Stanowisku 1",
			ShortName = "",
			Color = 49,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 39,
			PredefinedCode = "",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 67,
			Code = "S2",
			Name = "Praca na Stanowisku 2",
			ShortName = "",
			Color = 66,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 40,
			PredefinedCode = "",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 68,
			Code = "S3",
			Name = "Praca na Stanowisku 3",
			ShortName = "",
			Color = 80,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 41,
			PredefinedCode = "",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 69,
			Code = "PNP",
			Name = "Przerwa na papierosa",
			ShortName = "",
			Color = 52,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 42,
			PredefinedCode = "",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
			_attendancetypes.Add(new TaAttendancePeriod() {AttendanceTypeId = 70,
			Code = "P15",
			Name = "Przerwa do 15 min",
			ShortName = "",
			Color = 51,
			PeriodType = TaAttendancePeriodType.Period,
			BeginEventId = 43,
			PredefinedCode = "",
			ToWorkTime = true,
			Holiday = false,
			ToLeaveAllowance = false});
        }

        /// <summary>
        /// Builds the whole scenario and must run before SetupTest. It calls setupAttendanceTypes
        /// itself, so the catalogue is rebuilt along with the rest.
        /// </summary>
        private void SetupEmployee()
        {
            // Covers 1–3 January 2013. 1 January is the holiday added at the end, 2 January is the
            // only day with a calendar definition, and 3 January has events but no definition.
            _fromDateTime = new DateTime(2013, 1, 1, 0, 0, 0);
			_toDateTime = new DateTime(2013, 1, 3, 23, 59, 00);
		
            // CalendarDays starts empty and receives the single definition built below;
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 18,
                EmployeeTaid = "456",
                LastName = "Tester",
                FirstName = "Jane",
                Calendar = new TaCalendar
                {
                    CalendarId = 22,
                    CalendarName = "Matki kamiące",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 9,
                EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue
            };
            // Times of day are written on 2001-01-01 dates, while WorkDayDate gives the day the
            // definition applies to. Work runs 07:00–15:00, an 8-hour span that equals
            // WorkHoursNorm, inside a day definition of 05:00–16:00. Night time 22:00–06:00
            // crosses midnight, so its end is earlier than its begin. The precision and margin
            // values are set next to precision flags that are both false.
            var calendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 27,
                Code = "MK",
                Name = "Matka karmiąca",
                ColorCode = 97,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 16, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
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
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // The three breaks are US2 14:00–15:00 (60 min), SN 10:00–10:15 (15 min) and PO
            // 10:15–10:30 (15 min); these durations equal the values the US2, breakfast and lunch
            // tests assert. Each break's AttendanceType is a new object with the same values as
            // the catalogue entry, not a reference into _attendancetypes.
            calendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 2, 20, 14, 0, 0),
                EndInterval = new DateTime(2013, 2, 20, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod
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
                },
                Trim = false
            });
            // SN and PO are back to back, so the PO break begins exactly where SN ends, at 10:15.
            calendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 3, 2, 10, 0, 0),
                EndInterval = new DateTime(2015, 3, 2, 10, 15, 0),
                AttendanceType = new TaAttendancePeriod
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
                Trim = false
            });
            calendarWorkDayDef.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 3, 2, 10, 15, 0),
                EndInterval = new DateTime(2015, 3, 2, 10, 30, 0),
                AttendanceType = new TaAttendancePeriod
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
                },
                Trim = false
            });
            // The definition is added only after its breaks are filled; the list holds a
            // reference, so any later change to calendarWorkDayDef would also show in the
            // calendar.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
            setupAttendanceTypes();
            // Four events, two per day, alternating an entry (EventTypeId 1, code WE, control
            // point "1") with an exit (EventTypeId 2, code WY, control point "2"). Every event
            // points at the same _employee instance.
            _events = new List<TaEvent>();
            // Raw presence on 2 January runs from 06:54:30 to 14:00:40, which is 7 h 6 min 10 s.
            // It starts before StartWork at 07:00 and ends before EndWork at 15:00.
            _events.Add(new TaEvent
            {
                EventID = 547,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            _events.Add(new TaEvent
            {
                EventID = 548,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 2, 14, 0, 40),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Raw presence on 3 January runs from 06:49:50 to 14:01:00, which is 7 h 11 min 10 s,
            // on a day with no calendar definition.
            _events.Add(new TaEvent
            {
                EventID = 549,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 3, 6, 49, 50),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            _events.Add(new TaEvent
            {
                EventID = 550,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 3, 14, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });

            // Absences and type pairs stay empty; only the holiday list gets an entry.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
			// The holiday falls on 1 January, the first day of the scenario, which has no events.
			_holidays.Add(new TaHoliday { HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0)});
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Each test repeats the same three steps and differs only in which WorkHistory sum it
        /// reads and which TimeSpan it expects.
        /// </summary>
        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Runs the engine over WorkPeriod; the next line reads the results through
            // WorkHistory().
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var CalcTime = wh.GetCalcTimePeriod();
			// The Calc total for the whole period must be 7 h 45 min. GetCalcTimePeriod and
			// GetTimePeriod are checked in separate tests, so either can fail on its own.
			Assert.AreEqual(new TimeSpan(7, 45, 0), CalcTime);
		}

        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var CalcTime = wh.GetTimePeriod();
			// The non-Calc total is expected to be 8 h 6 min, which is 21 minutes more than the
			// Calc total in the work-time test.
			Assert.AreEqual(new TimeSpan(8, 6, 0), CalcTime);
		}

        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            // Sums by attendance Code. PR is expected at 6 h 30 min, which together with SN at 15
            // min and US2 at 60 min gives 7 h 45 min, the Calc work total.
            var CalcTime = wh.GetAttendanceSumCalcTimePeriod("PR");
			Assert.AreEqual(new TimeSpan(6, 30, 0), CalcTime);
		}

        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsBreakfastAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var CalcTime = wh.GetAttendanceSumCalcTimePeriod("SN");
			// SN, the 10:00–10:15 break in the calendar, is expected at its full 15 minutes.
			Assert.AreEqual(new TimeSpan(0, 15, 0), CalcTime);
		}

        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsLunchBreakOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var CalcTime = wh.GetAttendanceSumTimePeriod("PO");
			// Unlike the other attendance checks, this one reads GetAttendanceSumTimePeriod rather
			// than the Calc variant. PO, the break type marked ToWorkTime = false, is expected at
			// 15 minutes (10:15–10:30).
			Assert.AreEqual(new TimeSpan(0, 15, 0), CalcTime);
		}

        [Test]
        public void CathrynMiddle2013_01_01_2013_01_03IsUs2BreakOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var wh = CalculationEngine.WorkHistory();
            var CalcTime = wh.GetAttendanceSumCalcTimePeriod("US2");
			// US2 is expected at the full hour of its 14:00–15:00 calendar break.
			Assert.AreEqual(new TimeSpan(1, 0, 0), CalcTime);
		}

    }
}
