/*
 * Runs one acceptance scenario through the calculation engine. The scenario has one employee with
 * a single flexible-hours calendar day, seven badge events on the middle day of a three-day range
 * (one of them flagged deleted), a holiday on the first day, no absences and a full table of
 * attendance types. Every test calls SetupEmployee and then SetupTest, which rebuild all inputs
 * and wrap them in a fresh work period. Each test then runs CalculateWorkResults on the shared
 * engine and reads one figure from the returned work history. The expected figures are 5:30 of
 * work, all of it under code PR, and zero for night time, overtime, codes N1 to N5, Sundays and
 * holidays, delays and earlier exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Tests in this fixture share the instance fields below, so each test rebuilds them itself
    /// rather than relying on what an earlier test left behind.
    /// </summary>
    [TestFixture]
    public class DemelzaCorpuz_AcceptanceTest2014_09_1610_19
    {
        /// <summary>
        /// Built by SetupEmployee; every event in _events points at this same instance through
        /// AnEmployee.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range; SetupTest opens the work period one day before it.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the range; SetupTest closes the work period one day after it.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Holds one entry, on the first day of the range, a day with no events.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// Seven events, all on the middle day; see SetupEmployee for how they pair up.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Left empty, so no day-based absence type has an absence record to match.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes and passed to the work period unchanged.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in this scenario.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Public and settable, so another engine implementation can be swapped in before the tests
        /// run.
        /// </summary>
        public Dratara.TimeAndAttendance.BusinessLogicEngine.ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced on every SetupTest call; it carries all the input the engine receives.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once per fixture instance; each test reads WorkHistory() right after
        /// its own CalculateWorkResults call on this same object.
        /// </summary>
        public DemelzaCorpuz_AcceptanceTest2014_09_1610_19()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the fields filled by SetupEmployee into a new work period, so it must run after
        /// SetupEmployee. On a fresh instance _fromDateTime is still DateTime.MinValue, and
        /// AddDays(-1) would then throw ArgumentOutOfRangeException. The period is widened by a day
        /// on each side, running from midnight the day before the range to 23:59:59 the day after
        /// it.
        /// </summary>
        private void SetupTest()
        {
            // remove workperiod from previous tests
            if (WorkPeriod != null)
                WorkPeriod = null;
            // workperiod
            WorkPeriod = new TaWorkPeriod()
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Rebuilds the attendance type list from scratch on each call. Period types carry, in
        /// BeginEventId, the event type id that opens them; day types (PeriodType.Day) use -1
        /// there. ToWorkTime is false for PP, PO, N3, ZP, NN, NU and UB and true for all the
        /// others. Holiday and ToLeaveAllowance are false for every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code the work-time test queries; its BeginEventId of 1 equals the
            // EventTypeId of every entry event built in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 1,
Code = "PR",
Name= "Praca",
ShortName = "",
Color = 17,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 1,
PredefinedCode = "WRK",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
// BeginEventId 2 equals the EventTypeId of the exit events, and unlike PR this type has ToWorkTime
// false.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 2,
Code = "PP",
Name= "Poza pracą",
ShortName = "",
Color = 154,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 2,
PredefinedCode = "OWR",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 3,
Code = "WS",
Name= "Wyjście służbowe",
ShortName = "",
Color = 111,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 3,
PredefinedCode = "WS",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 4,
Code = "SN",
Name= "Śniadanie",
ShortName = "",
Color = 76,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 4,
PredefinedCode = "SN",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 5,
Code = "PO",
Name= "Przerwa obiadowa",
ShortName = "",
Color = 77,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 5,
PredefinedCode = "LN",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
// N1 through N5 are the five codes queried by the per-code overtime tests, each expected to total
// zero.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 6,
Code = "N1",
Name= "Praca BHP 1",
ShortName = "",
Color = 165,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 6,
PredefinedCode = "OT1",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 7,
Code = "N2",
Name= "Praca Nadzór budowlany 1",
ShortName = "",
Color = 8,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 7,
PredefinedCode = "OT2",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
// N3 is the only one of the N codes with ToWorkTime false.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 8,
Code = "N3",
Name= "Czas na wyjście",
ShortName = "",
Color = 23,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 8,
PredefinedCode = "OT3",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 9,
Code = "N4",
Name= "Nadgodziny 4",
ShortName = "",
Color = 12,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 9,
PredefinedCode = "OT4",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 10,
Code = "N5",
Name= "Nadgodziny 5",
ShortName = "",
Color = 4,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 10,
PredefinedCode = "OT5",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 11,
Code = "ZP",
Name= "Zwolnienie się pracownika",
ShortName = "",
Color = 82,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 11,
PredefinedCode = "ODL",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
// NN through UWZ are day types with BeginEventId -1; none of the tests queries them.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 12,
Code = "NN",
Name= "Nieobecność nieusprawiedliwiona",
ShortName = "",
Color = 10,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "NN",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 13,
Code = "NU",
Name= "Nieobecność usprawiedliwiona",
ShortName = "",
Color = 60,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "NU",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 14,
Code = "DE",
Name= "Delegacja",
ShortName = "",
Color = 62,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "DE",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 15,
Code = "UW",
Name= "Urlop wypoczynkowy",
ShortName = "",
Color = 113,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UW",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 16,
Code = "UM",
Name= "Urlop macierzyński",
ShortName = "",
Color = 99,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "MTL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 17,
Code = "UWY",
Name= "Urlop wychowawczy",
ShortName = "",
Color = 63,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "PTL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 18,
Code = "UB",
Name= "Urlop bezpłatny",
ShortName = "",
Color = 115,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UPL",
ToWorkTime = false,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 19,
Code = "UO",
Name= "Urlop okolicznościowy",
ShortName = "",
Color = 167,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "OCL",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 20,
Code = "CH",
Name= "Zwolnienie chorobowe",
ShortName = "",
Color = 70,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "CH",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 21,
Code = "ONC",
Name= "Opieka nad członkiem rodziny",
ShortName = "",
Color = 136,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "ONC",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 22,
Code = "UWZ",
Name= "Urlop na żądanie",
ShortName = "",
Color = 125,
PeriodType = TaAttendancePeriodType.Day,
BeginEventId = -1,
PredefinedCode = "UWZ",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
// Period types resume here, opened by event type ids 12 and 18.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 23,
Code = "DYZ",
Name= "Dyżur",
ShortName = "",
Color = 121,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 12,
PredefinedCode = "DUT",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 24,
Code = "WSZ",
Name= "Wyjście służbowe z automatycznym zamknięciem",
ShortName = "",
Color = 134,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 18,
PredefinedCode = "WSZ",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
// AttendanceTypeId jumps from 24 to 32 here and later skips 72, so ids are not positions in the
// list.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 32,
Code = "US1",
Name= "Użytkownika1",
ShortName = "",
Color = 84,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 13,
PredefinedCode = "US1",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 33,
Code = "US2",
Name= "Przerwa na karmienie",
ShortName = "",
Color = 86,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 14,
PredefinedCode = "US2",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 34,
Code = "US3",
Name= "Użytkownika3",
ShortName = "",
Color = 88,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 15,
PredefinedCode = "US3",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 35,
Code = "US4",
Name= "Użytkownika4",
ShortName = "",
Color = 92,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 16,
PredefinedCode = "US4",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 36,
Code = "US5",
Name= "Przerwa ",
ShortName = "",
Color = 94,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 17,
PredefinedCode = "US5",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
// S1, S2, S3, PNP, P15 and BUD are the entries with an empty PredefinedCode.
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 66,
Code = "S1",
Name= "Praca na Stanowisku 1",
ShortName = "",
Color = 49,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 39,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 67,
Code = "S2",
Name= "Praca na Stanowisku 2",
ShortName = "",
Color = 66,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 40,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 68,
Code = "S3",
Name= "Praca na Stanowisku 3",
ShortName = "",
Color = 80,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 41,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 69,
Code = "PNP",
Name= "Przerwa na papierosa",
ShortName = "",
Color = 52,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 42,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 70,
Code = "P15",
Name= "Przerwa do 15 min",
ShortName = "",
Color = 51,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 43,
PredefinedCode = "",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 71,
Code = "BHP",
Name= "Praca BHP",
ShortName = "",
Color = 146,
PeriodType = TaAttendancePeriodType.Period,
BeginEventId = 45,
PredefinedCode = "CEN",
ToWorkTime = true,
Holiday = false,
ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod
            {
AttendanceTypeId = 73,
Code = "BUD",
Name= "Praca Nadzór budowlany",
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
        /// Rebuilds every scenario input except the work period: the range, the employee and their
        /// one-day calendar, the attendance types, the events, the empty absences, the holiday and
        /// the empty type pairs. Because it assigns new lists each time, a test never sees events
        /// or types added by an earlier test.
        /// </summary>
        private void SetupEmployee()
        {
 // Range start, at midnight on the first of three days.
 _fromDateTime = new DateTime(2013, 1, 1, 0,0,0);
// Range end, one second before midnight on the third day, so the range spans 2 days 23:59:59.
_toDateTime = new System.DateTime(2013, 1, 3, 23,59,59);
            
// Employment and dismissal dates stay at DateTime.MinValue. The calendar starts with an empty day
// list and receives its only day further down.
_employee = new TaEmployee
{
 EmployeeId = 13,
 EmployeeTaid = @"011",
 LastName = @"Testowa",
 FirstName = @"Anna",

Calendar = new TaCalendar()
  {
  CalendarId = 13,
  CalendarName = @"Nienormowany",
  CalendarYear = 2013,
  CalendarDays = new List<TaCalendarWorkDayDef>()
  },
 Groupid = 0,
 EmploymentDate = DateTime.MinValue,
 DismissDate = DateTime.MinValue
};
// Defines only the middle day of the range, the one that holds every event; the first and third
// days have no calendar entry. The working time is Flexible, StartWork is DateTime.MinValue, and
// the tests expect zero delays and earlier exits. WorkHoursNorm is 8:00, above the expected 5:30
// of work, which fits the zero overtime asserted. The night window reads 22:00 to 06:00 as times
// of day. Rounding is disabled through both PrecisionEnabled flags.
TaCalendarWorkDayDef CalendarDay_1 = new TaCalendarWorkDayDef
{
 WorkDayDate = new DateTime(2013, 1, 2,0,0,0 ),
 DayDefinitionId = 16,
 Code = @"ND",
 Name = @"Nienormowany dzień",
 ColorCode = 64,
 WorkDayType = TaWorkDayType.WorkDay,
 WorkingTimeType = TaWorkingTimeType.Flexible,
 DayDefBegin = new DateTime(2007, 6, 5,0,0,0),
 DayDefEnd = new System.DateTime(2007, 06,05,23,59,0),
 StartWork = DateTime.MinValue,
 EndWork = new DateTime(01,01,02,0,0,0),
 TimeForExit = 90,
 LaterExitTime = DateTime.MinValue,
 EarlierEntryTime = System.DateTime.MinValue,
 OvertimeCalcType = 0,
 WorkHoursNorm = new System.TimeSpan(8,0,0),
 NightTimeBegin = new DateTime(2006, 11, 20,22,0,0),
 NightTimeEnd = new DateTime(2006, 11, 20,6,0,0),
 NumberOfShifts = 0,
 BegFirstShiftDate = DateTime.MinValue,
 BegEndWorkHour = new System.DateTime(2006, 11, 20,5,0,0),
 BeginWorkPrecisionEnabled = false,
 EndWorkPrecisionEnabled = false,
 BeginWorkPresision = 30,
 EndWorkPrecision = 30,
 BeginWorkMargin = 5,
 EndWorkMargin = 5,
 DelayAfterTime = DateTime.MinValue,
 EarlierExitBeforeTime = DateTime.MinValue,
 Breaks = new List<TaAttendanceInterval>(),
 Overtimes = new List<TaAttendanceInterval>(),
 Shifts = new List<TaAttendanceInterval>(),
 ListNormativeMinConstraints = new List<TaConstraint>(),
 ListNormativeMaxConstraints = new List<TaConstraint>()
};
// CalendarDays was created empty in the employee initializer, so this becomes its only entry.
_employee.Calendar.CalendarDays.Add(CalendarDay_1);

            // Runs here so the attendance types are rebuilt with the other inputs before SetupTest
            // reads _attendancetypes.
            setupAttendanceTypes();

// Events are listed in ascending time, though their EventIDs are not ascending. Taken as entry and
// exit pairs they give 06:54:30 to 08:05:30 (1:11:00), 08:09:30 to 10:58:00 (2:48:30) and 20:03:00
// to 21:33:40 (1:30:40), 5:30:10 in all. The tests expect 5:30:00, so the asserted value is ten
// seconds under this raw sum.
_events = new List<TaEvent>();
// First entry of the day, EventTypeId 1 with PredefinedCode WE, read at control point 1.
_events.Add(new TaEvent
{
 EventID = 734,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"1",
 Address = 0,
 Name = @"Wejście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 6,54,30),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 1,
    EventCode = 0,
    EventName = @"Wejście",
    Predefined = true,
    PredefinedCode = @"WE"
 }
});
// First exit, 1:11:00 after entry; the next entry comes four minutes later.
_events.Add(new TaEvent
{
 EventID = 858,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"1",
 Address = 0,
 Name = @"Wejście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 8,5,30),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 2,
    EventCode = 16,
    EventName = @"Wyjście",
    Predefined = true,
    PredefinedCode = @"WY"
 }
});
_events.Add(new TaEvent
{
 EventID = 859,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"1",
 Address = 0,
 Name = @"Wejście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 8,9,30),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 1,
    EventCode = 0,
    EventName = @"Wejście",
    Predefined = true,
    PredefinedCode = @"WE"
 }
});
// Exit at 10:58:00; the employee then stays out until 20:03:00, a gap of 9:05:00.
_events.Add(new TaEvent
{
 EventID = 860,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"1",
 Address = 0,
 Name = @"Wejście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 10,58,0),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 2,
    EventCode = 16,
    EventName = @"Wyjście",
    Predefined = true,
    PredefinedCode = @"WY"
 }
});
_events.Add(new TaEvent
{
 EventID = 861,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"1",
 Address = 0,
 Name = @"Wejście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 20,3,0),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 1,
    EventCode = 0,
    EventName = @"Wejście",
    Predefined = true,
    PredefinedCode = @"WE"
 }
});
// Flagged IsDeleted and read at control point 2. If this exit closed the evening stretch, that
// stretch would last 0:57:40 and the pairs would sum to 4:57:10, so the expected 5:30 fits only
// the later exit.
_events.Add(new TaEvent
{
 EventID = 735,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"2",
 Address = 0,
 Name = @"Wyjście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 21,0,40),
 IsDeleted = true,
 TaType = new TaEventType
 {
   EventTypeId = 2,
    EventCode = 16,
    EventName = @"Wyjście",
    Predefined = true,
    PredefinedCode = @"WY"
 }
});
// Last exit, 1:30:40 after the 20:03:00 entry and 26:20 before the 22:00 start of the night
// window.
_events.Add(new TaEvent
{
 EventID = 864,
 AnEmployee = _employee,
 EventController = new TaControlPoint   
{
 ControlPointId = 0,
 ControlPointTaid = @"2",
 Address = 0,
 Name = @"Wyjście Biuro",
 IsActive = false,
 AttypeId = 0,
 IpAddress = @"",
 IpPort = 0},
 EventDate = new DateTime(2013, 1, 2, 21,33,40),
 IsDeleted = false,
 TaType = new TaEventType
 {
   EventTypeId = 2,
    EventCode = 16,
    EventName = @"Wyjście",
    Predefined = true,
    PredefinedCode = @"WY"
 }
});
 
// no absences
_absences = new List<TAAbsence>();
            
// The holiday falls on the first day of the range, which has no events; the Sundays-and-holidays
// test expects zero.
_holidays = new List<TaHoliday>();
_holidays.Add(new TaHoliday
{
 HolidayName = "",
 HolidayDate = new DateTime(2013, 1, 1, 0,0,0)
});
            
            // Assigned as an empty list so the work period receives a list rather than null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time against 5:30. Every test below repeats the same rebuild,
        /// calculate and read sequence and asserts one figure.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan calc = WorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(5, 30, 0), calc);
        }

        /// <summary>
        /// The total from GetTimePeriod is expected to equal the calculated time, 5:30, with
        /// nothing outside work time counted.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan total = WorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(5, 30, 0), total);
        }

        /// <summary>
        /// All 5:30 is expected under PR, the type whose BeginEventId matches the entry events.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan worktime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"PR");
            Assert.AreEqual(new TimeSpan(5, 30, 0), worktime);
        }

        /// <summary>
        /// Zero is expected because every event time lies between 06:54:30 and 21:33:40, outside
        /// the 22:00 to 06:00 window.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan nighttime = WorkHistory.GetNightTime();
            Assert.AreEqual(new TimeSpan(0, 0, 0), nighttime);
        }

        /// <summary>
        /// Zero is expected: 5:30 of work stays under the 8:00 WorkHoursNorm of the only calendar
        /// day.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// N1 has a BeginEventId of 6, and no event in the scenario has that type, so zero is
        /// expected.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Zero is expected, as for N1; N2 opens on event type 7.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Zero is expected; N3 opens on event type 8 and is also excluded from work time.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Zero is expected; N4 opens on event type 9.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Zero is expected; N5 opens on event type 10.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan overtime = WorkHistory.GetAttendanceSumCalcTimePeriod(@"N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), overtime);
        }

        /// <summary>
        /// Zero is expected: the holiday day has no events, and the worked day is not in the
        /// holiday list.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sunandholiday = WorkHistory.GetSunAndHolidays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunandholiday);
        }

        /// <summary>
        /// Zero is expected for a Flexible day whose StartWork and DelayAfterTime are
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sunandholiday = WorkHistory.GetDelays();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunandholiday);
        }

        /// <summary>
        /// Zero is expected for the same Flexible day, whose EarlierExitBeforeTime is
        /// DateTime.MinValue.
        /// </summary>
        [Test]
        public void DemelzaCorpuz2013_01_01_2013_01_03IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sunandholiday = WorkHistory.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sunandholiday);
        }
    }
}
