/*
 * Acceptance tests that run the time-and-attendance calculation engine on one employee's badge
 * events for 5 to 7 August 2014 and check the totals it reports. Each test first calls
 * SetupEmployee, which fills the shared fields with the employee, a calendar holding one
 * fixed-hours day definition, the attendance-type catalogue and fourteen entry and exit events. It
 * then calls SetupTest, which wraps those fields into a TaWorkPeriod, passes that period to
 * CalculateWorkResults, and reads the resulting TaWorkHistory. Each test compares one figure from
 * that history with an exact TimeSpan or count. The two setup calls must run in that order, and
 * every test rebuilds all input data, so no test relies on data left by another.
 */
using System;
using System.Collections.Generic;
using Dratara;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture whose tests share the engine created in the constructor and the fields below;
    /// each test overwrites those fields through the two setup methods before it calculates.
    /// </summary>
    [TestFixture]
    public class ZenveZa_AcceptanceTest2014_09_1809_00
    {
        #region fields
        /// <summary>
        /// Employee being calculated; the same object is referenced by every event's AnEmployee and
        /// by the work period, so all of them point at one instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range, 5 August 2014 at midnight; SetupTest moves it back one day
        /// before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, 7 August 2014 at 23:59:59; SetupTest moves it forward one day
        /// before handing it to the engine.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list, left empty in this scenario, so no holiday is supplied for any of the
        /// three days.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge events kept in chronological order; their EventID values are not ascending, so the
        /// order of the list follows EventDate, not the ID.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence records, empty in this scenario; set to an empty list because SetupTest assigns
        /// it to the work period as it stands.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes; it contains the codes PR, N4
        /// and N5 that the tests query by name.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs, empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion fields

        #region Constructor

        /// <summary>
        /// Creates only the engine; the work period and all of its input data are built later,
        /// separately inside each test.
        /// </summary>
        public ZenveZa_AcceptanceTest2014_09_1809_00()
        {
            // Concrete engine behind the ICalculationEngine property; every test on this instance
            // runs its calculation through this same object and calls CalculateWorkResults again
            // before reading WorkHistory.
            this.CalculationEngine = new RmDrataraTaCalculationEngine();                      
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Wraps the fields filled by SetupEmployee into the TaWorkPeriod handed to the engine. It
        /// must run after SetupEmployee: with the fields still at their defaults, _fromDateTime is
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // The period is one day wider on each side than the checked range: 5 August 00:00
            // becomes 4 August 00:00, and 7 August 23:59:59 becomes 8 August 23:59:59.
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
        /// Rebuilds the attendance-type catalogue from scratch, so repeated calls never pile up
        /// entries. Period types carry a positive BeginEventId, while the Day types, IDs 12 to 22,
        /// use -1. Every entry has Holiday and ToLeaveAllowance set to false. ToWorkTime is false
        /// only for PP, PO, N3, ZP, NN, NU and UB.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list replaces any catalogue left from an earlier test.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code whose calculated sum the work-attendance test reads; its BeginEventId
            // of 1 equals the EventTypeId of the entry events added in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // PP's BeginEventId of 2 equals the EventTypeId of the exit events added in
            // SetupEmployee; PP is one of the types with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // For types 1 to 11, BeginEventId equals AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // SN counts toward work time, while the PO break below does not.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // PO has ToWorkTime false, unlike the SN entry just above it.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // The N1 to N5 codes map to predefined codes OT1 to OT5 in order.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // Of N1 to N5, only this N3 type has ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // N4 is the type used by the calendar day's first overtime interval, which builds its
            // own TaAttendancePeriod with the same field values instead of reusing this object.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // N5 is the type used by the calendar day's second overtime interval, which again
            // builds a separate object with equal values.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // ZP is the last event-started type before the whole-day block and has ToWorkTime
            // false.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // First of the whole-day types: IDs 12 to 22 all use PeriodType Day and BeginEventId
            // -1, while every Period entry has a positive BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // NU, like NN above, is a Day type with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // DE is a Day type that still has ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // UB is the only Day type after NU with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // IDs 23 and 24 return to Period types with BeginEventId 12 and 18, so from here on
            // BeginEventId no longer equals AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // WSZ takes BeginEventId 18, which lies past the 13 to 17 range used by US1 to US5
            // below.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // IDs jump from 24 to 32; the user types US1 to US5 take BeginEventId 13 to 17 in
            // order.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // IDs jump from 36 to 66; this entry and the following ones leave PredefinedCode
            // empty, except BHP, which uses CEN.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // BHP is the only entry from ID 66 on with a PredefinedCode, and it takes BeginEventId
            // 45.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
            // Last entry, ID 73, with BeginEventId 47; ID 72 and event 46 do not appear in the
            // catalogue.
            _attendancetypes.Add(new TaAttendancePeriod{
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
            ToLeaveAllowance = false});
        }

        /// <summary>
        /// Fills every input field for the scenario and must run before SetupTest. It sets the date
        /// range and builds the employee with a calendar holding one day definition, for 6 August
        /// 2014. It then fills the attendance types, adds the badge events, and finishes with empty
        /// absence, holiday and pair lists. The calendar defines no day for 5 or 7 August, although
        /// events exist on both of those days.
        /// </summary>
        private void SetupEmployee()
        {
            // Start of the range, at midnight on 5 August 2014.
            _fromDateTime = new DateTime(2014,8,5);
            // End set to 23:59:59 rather than midnight of 8 August, so the range covers the whole
            // of 7 August.
            _toDateTime = new DateTime(2014,8,7, 23,59,59);
            // EmploymentDate and DismissDate are DateTime.MinValue, the same as default(DateTime).
            // The calendar starts with an empty day list that is filled below.
            _employee = new TaEmployee
            {
                EmployeeId = 22,
                EmployeeTaid ="1234",
                LastName = "Testowa",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
                // Day definition for 6 August with fixed hours 14:00 to 22:00, eight hours,
                // matching the 8:00 WorkHoursNorm. Every clock value uses the date 1 January 2000
                // and differs only in time of day. DayDefBegin and DayDefEnd are both 05:00. The
                // night span runs from 22:00 past midnight to 06:00, eight hours. OvertimeCalcType
                // is new short(), that is 0. EarlierExitBeforeTime, at 22:00, coincides with
                // EndWork.
                TaCalendarWorkDayDef ca = new TaCalendarWorkDayDef
                    {
                        WorkDayDate = new DateTime(2014, 8, 6),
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
                        OvertimeCalcType = new short(),
                        WorkHoursNorm = new TimeSpan(8, 0, 0),
                        NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                        NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                        NumberOfShifts = 0,
                        BegFirstShiftDate = DateTime.MinValue,
                        BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                        BeginWorkPrecisionEnabled = true,
                        EndWorkPrecisionEnabled = true,
                        BeginWorkPresision = 30,
                        EndWorkPrecision = 30,
                        BeginWorkMargin = 5,
                        EndWorkMargin = 3,
                        DelayAfterTime = DateTime.MinValue,
                        EarlierExitBeforeTime = new DateTime(2000, 1, 1, 22, 0, 0),
                        Breaks = new List<TaAttendanceInterval>(),
                        Overtimes = new List<TaAttendanceInterval>(),
                        Shifts = new List<TaAttendanceInterval>(),
                        ListNormativeMinConstraints = new List<TaConstraint>(),
                        ListNormativeMaxConstraints = new List<TaConstraint>()
                    };
                // First overtime window, 06:00 to 14:00 under N4: eight hours that end exactly
                // where StartWork begins. The interval is dated 11 September 2014, while
                // WorkDayDate is 6 August.
                ca.Overtimes.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2014, 9, 11, 6, 0, 0),
                    EndInterval = new DateTime(2014, 9, 11, 14, 0, 0),
                    AttendanceType = new TaAttendancePeriod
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
                    },
                    Trim = false
                });

                // Second overtime window, 22:00 to 23:30 under N5: ninety minutes starting exactly
                // where EndWork ends. It is dated 12 September 2014, while WorkDayDate is 6
                // August.
                ca.Overtimes.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2014, 9, 12, 22, 0, 0),
                    EndInterval = new DateTime(2014, 9, 12, 23, 30, 0),
                    AttendanceType = new TaAttendancePeriod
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
                    },
                    Trim = false
                });
                // Three shift intervals follow, 05:00–13:00, 13:00–21:00 and 21:00–05:00, each
                // eight hours long, together covering a full day from the 05:00 DayDefBegin. They
                // are dated November 2006.
                ca.Shifts.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaShift,
                    BeginInterval = new DateTime(2006, 11, 20, 5, 0, 0),
                    EndInterval = new DateTime(2006, 11, 20, 13, 0, 0),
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
                // Middle shift, starting at the exact moment the first one ends.
                ca.Shifts.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaShift,
                    BeginInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                    EndInterval = new DateTime(2006, 11, 20, 21, 0, 0),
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
                // The last shift ends on the following date, 21 November, so its end is later than
                // its begin even though its clock time, 05:00, is earlier.
                ca.Shifts.Add(new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaShift,
                    BeginInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                    EndInterval = new DateTime(2006, 11, 21, 5, 0, 0),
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

                // The only calendar day added, so the calendar holds a single definition.
                _employee.Calendar.CalendarDays.Add(ca);

            // Called from here so the catalogue is rebuilt for every test along with the employee.
            setupAttendanceTypes();
            // Entries use control point "1" and event type 1 (WE, EventCode 0); exits use control
            // point "2" and event type 2 (WY, EventCode 16). Each event gets its own
            // TaControlPoint and TaEventType objects even where the values repeat.
            _events = new List<TaEvent>();
            // 5 August: entry at 06:00:30, exit at 10:00:30, entry at 14:00:30, exit at 21:58:30.
            // That gives spans of 4:00 and 7:58 between badge times, with the 30-second offsets
            // still in the raw times.
            _events.Add(new TaEvent
            {
                EventID = 829,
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
                EventDate = new DateTime(2014, 8, 5, 6, 0, 30),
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

            // Exit exactly four hours after the 06:00:30 entry.
            _events.Add(new TaEvent
            {
                EventID = 830,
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
                EventDate = new DateTime(2014, 8, 5, 10, 0, 30),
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

            // Re-entry four hours after the 10:00:30 exit.
            _events.Add(new TaEvent
            {
                EventID = 831,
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
                EventDate = new DateTime(2014, 8, 5, 14, 0, 30),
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

            // Last 5 August exit, 7:58 after the 14:00:30 entry and 1:30 before midnight.
            _events.Add(new TaEvent
            {
                EventID = 832,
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
                EventDate = new DateTime(2014, 8, 5, 21, 58, 30),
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

            // 6 August, the only day with a calendar definition: entry at 05:50, exit at 13:00,
            // entry at 14:00, then exits at 14:50 and at 22:32:30 with no entry between them.
            _events.Add(new TaEvent
            {
                EventID = 844,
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
                EventDate = new DateTime(2014, 8, 6, 5, 50, 0),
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

            // Exit 7:10 after the 05:50 entry.
            _events.Add(new TaEvent
            {
                EventID = 845,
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
                EventDate = new DateTime(2014, 8, 6, 13, 0, 0),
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

            // Entry at 14:00, one hour after the 13:00 exit and exactly at StartWork.
            _events.Add(new TaEvent
            {
                EventID = 846,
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
                EventDate = new DateTime(2014, 8, 6, 14, 0, 0),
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

            // Exit 50 minutes after the 14:00 entry, 7:10 before the 22:00 EndWork.
            _events.Add(new TaEvent
            {
                EventID = 860,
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
            });

            // Second exit in a row on 6 August, 7:42:30 after the 14:50 exit. Its EventID of 863
            // is higher than those of the later 7 August events.
            _events.Add(new TaEvent
            {
                EventID = 863,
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
                EventDate = new DateTime(2014, 8, 6, 22, 32, 30),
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

            // 7 August: entry at 06:03, exit at 12:05, entries at 13:58 and 14:01 with no exit
            // between them, then exit at 22:55.
            _events.Add(new TaEvent
            {
                EventID = 848,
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
                EventDate = new DateTime(2014, 8, 7, 6, 3, 0),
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

            // Exit 6:02 after the 06:03 entry.
            _events.Add(new TaEvent
            {
                EventID = 849,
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
                EventDate = new DateTime(2014, 8, 7, 12, 5, 0),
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

            // Entry 1:53 after the 12:05 exit.
            _events.Add(new TaEvent
            {
                EventID = 852,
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
                EventDate = new DateTime(2014, 8, 7, 13, 58, 0),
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

            // Second entry in a row, three minutes after the 13:58 one. EventID 854 sits before
            // 853 in the list, so the list order again follows time, not ID.
            _events.Add(new TaEvent
            {
                EventID = 854,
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
                EventDate = new DateTime(2014, 8, 7, 14, 1, 0),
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

            // Last event of the range: 8:57 after the 13:58 entry and 8:54 after the 14:01 one.
            _events.Add(new TaEvent
            {
                EventID = 853,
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
                EventDate = new DateTime(2014, 8, 7, 22, 55, 0),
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
            // Absences, holidays and pairs get empty lists rather than null, because SetupTest
            // assigns these fields to the work period as they stand.
            _absences = new List<TAAbsence>();            
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        
        #endregion Methods

        #region properties
        /// <summary>
        /// Engine under test, typed by its interface; set in the constructor and used by every test
        /// both for the calculation and for the WorkHistory read.
        /// </summary>
        public ICalculationEngine CalculationEngine {get;set;}
        /// <summary>
        /// Period built by SetupTest and passed to CalculateWorkResults; each test replaces it with
        /// a new one.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion properties

        #region TestCases

        /// <summary>
        /// Checks the calculated time over the whole period, expected to be exactly 7:30. Like
        /// every test here, it runs SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory
        /// in that order, then reads a single figure.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsWorkTimeOK()
        {
            // Rebuilds every input so this test does not depend on data left by another test.
            SetupEmployee();
            SetupTest();
            // WorkHistory() is read only after this call has run on the freshly built period.
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            TimeSpan  span = workhist.GetCalcTimePeriod();
            // Assert.AreEqual takes the expected value first. TimeSpan equality compares ticks, so
            // a result still carrying the 30-second parts of the raw 5 August badge times would
            // not equal 7:30:00.
            Assert.AreEqual(new TimeSpan(7, 30, 0), span);
        }

        /* Test sprawdzający całkowity czas obecnosci
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // GetTimePeriod is the counterpart of GetCalcTimePeriod without "Calc" in its name;
            // the 8:00 expected here is 30 minutes more than the 7:30 asserted for the calculated
            // figure.
            TimeSpan span = workhist.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), span);
        }

        /* Test sprawdzający czas zarejestrowanej faktycznie pracy
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // Sums the calculated time for the code PR only, expected to be 0:30, while the
            // overall calculated figure is expected to be 7:30.
            TimeSpan span = workhist.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(0, 30, 0), span);
        }

        /* Testy sprawdzające poprawność wszystkich nadgodzin w badanym czasie
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // The 7:00 expected here equals the calculated N4 figure asserted in the next test,
            // with N5 expected to be zero.
            TimeSpan span = workhist.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(7, 0, 0), span);
        }

        /* Test sprawdzający poprawność nadgodzin N4
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // Calculated N4 time, expected to be 7:00; the N4 window in the calendar, 06:00–14:00,
            // is eight hours long.
            TimeSpan span = workhist.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(7, 0, 0), span);
        }

        /* Test sprawdzający całkowity czas nadgodzin N4
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsTotalOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // N4 sum from GetAttendanceSumTimePeriod, expected to be 7:10, ten minutes more than
            // the calculated 7:00 above.
            TimeSpan span = workhist.GetAttendanceSumTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(7, 10, 0), span);
        }

        /* Test sprawdzający poprawność nadgodzin N5
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // N5 covers 22:00–23:30 in the calendar, yet its calculated figure is expected to be
            // zero.
            TimeSpan span = workhist.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), span);
        }

        /* Test sprawdzający całkowity czas nadgodzin N5
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsTotalOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // new TimeSpan(0, 0, 0) equals TimeSpan.Zero; the N5 sum is expected to be zero here
            // as well.
            TimeSpan span = workhist.GetAttendanceSumTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), span);
        }

        /* Test sprawdzający wszystkie wyjścia wcześniej niż powinny być o godzine pracownika
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // Expected to be 7:10, the same value asserted for the N4 sum from
            // GetAttendanceSumTimePeriod.
            TimeSpan span = workhist.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(7, 10, 0), span);
        }

        /* Test zwracający liczbę brakujących wyjść pracownika
         */
        [Test]
        public void ZenveZa2014_08_05_2014_08_07TheresNoMissingExitFlag()
        {
            SetupEmployee();
            SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhist = CalculationEngine.WorkHistory();
            // The count comes back as an int, not a TimeSpan, and exactly one missing exit is
            // expected. The data has two exits in a row on 6 August and two entries in a row, at
            // 13:58 and 14:01, on 7 August.
            int span = workhist.GetHowManyMissingExits();
            Assert.AreEqual(1, span);
        }
        #endregion TestCases
    }
}
