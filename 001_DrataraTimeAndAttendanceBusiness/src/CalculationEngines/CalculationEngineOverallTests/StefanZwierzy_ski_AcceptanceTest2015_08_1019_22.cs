/*
 * Builds a fixed attendance scenario for one employee and runs it through the calculation engine
 * created in the constructor. It then checks the N1 total the engine reports for the one day that
 * has a calendar definition. SetupEmployee fills every private field: the range, the employee with
 * its single calendar day, the attendance type catalogue, the reader events, an empty absence
 * list, one holiday and an empty pair list. SetupTest then copies those fields into a TaWorkPeriod
 * whose window is widened by one day on each side. The test calls the two setup methods in that
 * order, runs CalculateWorkResults, reads WorkHistory and compares a single TimeSpan.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {
    /// <summary>
    /// NUnit creates one instance of the fixture for its tests, so the private fields persist
    /// between test methods. The single test rebuilds every one of them through SetupEmployee
    /// before it reads them, so nothing it depends on comes from an earlier run.
    /// </summary>
    [TestFixture]
    public class StefanZwierzyński_AcceptanceTest2015_08_1019_22 {
        /// <summary>
        /// The engine under test, typed by its interface. The constructor assigns the concrete
        /// engine, and the public setter lets another ICalculationEngine be put in before the test
        /// runs. The test reads WorkHistory only after CalculateWorkResults has been called with
        /// the work period.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
	
	/// <summary>
	/// The employee the scenario is about. It also carries the calendar whose single day definition
	/// supplies the norm, the shifts and the break caps. Every event below points back to this same
	/// instance through AnEmployee.
	/// </summary>
	private TaEmployee _employee;
	/// <summary>
	/// Start of the requested range, at midnight of its first day; SetupTest moves it back one day
	/// when it builds the work period. Until SetupEmployee runs, the field holds DateTime.MinValue,
	/// and AddDays(-1) on that value throws ArgumentOutOfRangeException, so SetupEmployee has to
	/// come first.
	/// </summary>
	private DateTime _fromDateTime;
	/// <summary>
	/// End of the requested range, at 23:59 of its third day. SetupTest moves it forward one day,
	/// so the widened window ends at 23:59 of the day after the range.
	/// </summary>
	private DateTime _toDateTime;
    
        /// <summary>
        /// Holidays handed to the work period; SetupEmployee puts a single entry on the first day
        /// of the range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Reader events, stored in time order across five days: the three days of the range plus
        /// the day before and the day after, both of which the widened window still covers.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences handed to the work period; the scenario leaves this list empty.
        /// </summary>
        private List<TAAbsence> _absences;
	/// <summary>
	/// Attendance type catalogue, filled by setupAttendanceTypes. Each entry ties a Code to a
	/// BeginEventId and states whether its time counts toward work time through ToWorkTime.
	/// </summary>
	private List<TaAttendancePeriod> _attendancetypes;
	/// <summary>
	/// Attendance type pairs for the work period; created empty at the end of SetupEmployee.
	/// </summary>
	private List<TaAttendanceTypesPair> _attendanceTypesPairs;
	

	/// <summary>
	/// The input object handed to the engine. SetupTest replaces it with a new instance built from
	/// the current field values each time it runs.
	/// </summary>
	public TaWorkPeriod WorkPeriod { get; set; }
	
	/// <summary>
	/// Creates the concrete engine once per fixture instance. All scenario data is left to
	/// SetupEmployee, so the constructor does nothing else.
	/// </summary>
	public StefanZwierzyński_AcceptanceTest2015_08_1019_22() {
	    CalculationEngine = new RmDrataraTaCalculationEngine();
	}

	/// <summary>
	/// Packs the scenario fields into a new TaWorkPeriod. The lists are handed over exactly as they
	/// sit in the fields, so this must run after SetupEmployee has filled them.
	/// </summary>
	private void SetupTest() {
	    if (WorkPeriod != null) { WorkPeriod = null; }
	    // Widens the window by one day on each side. A range from midnight of the first day to
	    // 23:59 of the third day becomes midnight of the day before to 23:59 of the day after,
	    // five days in all. This is why the events recorded on the day before and the day after
	    // lie inside the period handed to the engine.
	    WorkPeriod = new TaWorkPeriod { Employee = _employee, FromDateTime = _fromDateTime.AddDays(-1), ToDateTime = _toDateTime.AddDays(1), Holidays = _holidays, EventsList = _events, Absences = _absences, AttendanceTypes = _attendancetypes, AttendanceTypesPairs = _attendanceTypesPairs };
	}

	/// <summary>
	/// Rebuilds the attendance type catalogue from scratch. Entries of PeriodType Period carry in
	/// BeginEventId the id of the event type that begins them. Entries of PeriodType Day carry
	/// BeginEventId -1, an id that no event in the scenario uses.
	/// </summary>
	private void setupAttendanceTypes()
	{
// A new list is created rather than the old one cleared, so a second call starts from an empty
// catalogue and never duplicates entries.
_attendancetypes  = new List<TaAttendancePeriod>();
 // PR is begun by event type 1, the type of every WE event below, and its time counts toward work
 // time. The same field values are repeated in the three shift intervals of the calendar day.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=17,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,PredefinedCode="WRK",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // PP is begun by event type 2, the type of the WY event that closes each day, and its time does
 // not count toward work time.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=2,Code="PP",Name="Poza pracą",ShortName="",Color=154,PeriodType=TaAttendancePeriodType.Period,BeginEventId=2,PredefinedCode="OWR",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // WS counts toward work time, but no event in the scenario carries type 3, so no event below
 // begins it.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=3,Code="WS",Name="Wyjście służbowe",ShortName="",Color=111,PeriodType=TaAttendancePeriodType.Period,BeginEventId=3,PredefinedCode="WS",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // SN is begun by event type 4, the type of the SN events below, and its time counts toward work
 // time. The calendar day also caps SN at 30 minutes through ListNormativeMaxConstraints.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=4,Code="SN",Name="Śniadanie",ShortName="",Color=76,PeriodType=TaAttendancePeriodType.Period,BeginEventId=4,PredefinedCode="SN",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // PO does not count toward work time, and no event of type 5 appears among the events below.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=5,Code="PO",Name="Przerwa obiadowa",ShortName="",Color=77,PeriodType=TaAttendancePeriodType.Period,BeginEventId=5,PredefinedCode="LN",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // N1 is the code the test sums. Its BeginEventId 6 matches no event below, and the calendar day
 // lists a TaOvertime interval carrying a copy of this entry, so no N1 period is opened directly
 // by a reader event.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=6,Code="N1",Name="Nadgodziny dni robocze",ShortName="",Color=165,PeriodType=TaAttendancePeriodType.Period,BeginEventId=6,PredefinedCode="OT1",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // N2 to N5, this entry and the next three, follow the same layout as N1 with PredefinedCode OT2
 // to OT5. None of their BeginEventId values (7, 176, 9 and 10) occurs among the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=7,Code="N2",Name="Nadgodziny 2",ShortName="",Color=8,PeriodType=TaAttendancePeriodType.Period,BeginEventId=7,PredefinedCode="OT2",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=8,Code="N3",Name="Swieta",ShortName="",Color=23,PeriodType=TaAttendancePeriodType.Period,BeginEventId=176,PredefinedCode="OT3",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=9,Code="N4",Name="Praca w sobotę",ShortName="",Color=12,PeriodType=TaAttendancePeriodType.Period,BeginEventId=9,PredefinedCode="OT4",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=10,Code="N5",Name="Niedziele",ShortName="",Color=4,PeriodType=TaAttendancePeriodType.Period,BeginEventId=10,PredefinedCode="OT5",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // ZP is begun by type 11 and does not count toward work time; type 11 does not occur among the
 // events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=11,Code="ZP",Name="Zwolnienie się pracownika",ShortName="",Color=82,PeriodType=TaAttendancePeriodType.Period,BeginEventId=11,PredefinedCode="ODL",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // From here through UWZ the entries are whole-day types: PeriodType Day with BeginEventId -1. No
 // reader event can begin them, and the absence list in this scenario is empty.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=12,Code="NN",Name="Nieobecność nieusprawiedliwiona",ShortName="",Color=10,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="NN",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // NU, like NN just above and UB further down, has ToWorkTime false. The other whole-day entries
 // in this block have it true.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=13,Code="NU",Name="Nieobecność usprawiedliwiona",ShortName="",Color=60,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="NU",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // DE counts toward work time, like UW, UM, UWY, UO, CH, ONC and UWZ that follow.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=14,Code="DE",Name="Delegacja",ShortName="",Color=62,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="DE",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=15,Code="UW",Name="Urlop wypoczynkowy",ShortName="",Color=113,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UW",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=16,Code="UM",Name="Urlop macierzyński",ShortName="",Color=99,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="MTL",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=17,Code="UWY",Name="Urlop wychowawczy",ShortName="",Color=63,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="PTL",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // UB is the only whole-day entry after NN and NU with ToWorkTime false.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=18,Code="UB",Name="Urlop bezpłatny",ShortName="",Color=115,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UPL",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=19,Code="UO",Name="Urlop okolicznościowy",ShortName="",Color=167,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="OCL",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=20,Code="CH",Name="Zwolnienie chorobowe",ShortName="",Color=70,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="CH",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=21,Code="ONC",Name="Opieka nad członkiem rodziny",ShortName="",Color=136,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="ONC",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=22,Code="UWZ",Name="Urlop na żądanie",ShortName="",Color=125,PeriodType=TaAttendancePeriodType.Day,BeginEventId=-1,PredefinedCode="UWZ",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // DYZ and the WSZ entry after it return to period types, begun by event types 12 and 18. Neither
 // of those types occurs among the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=23,Code="DYZ",Name="Dyżur",ShortName="",Color=121,PeriodType=TaAttendancePeriodType.Period,BeginEventId=12,PredefinedCode="DUT",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=24,Code="WSZ",Name="Wyjście służbowe z automatycznym zamknięciem",ShortName="",Color=134,PeriodType=TaAttendancePeriodType.Period,BeginEventId=18,PredefinedCode="WSZ",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // US1 is begun by event type 76, the type of the entry event at the start of each day, and does
 // not count toward work time. On the middle day that event comes 5 min 50 s before the first WE
 // (5:34:30 to 5:40:20).
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=32,Code="US1",Name="Przygotowanie do pracy",ShortName="",Color=84,PeriodType=TaAttendancePeriodType.Period,BeginEventId=76,PredefinedCode="US1",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 // US2 is begun by event type 77, the type of the events named "Wejście do szatni". Its time
 // counts toward work time, and the calendar day caps it at 10 minutes.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=33,Code="US2",Name="Obecność w szatni",ShortName="",Color=141,PeriodType=TaAttendancePeriodType.Period,BeginEventId=77,PredefinedCode="US2",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // US3 to US5, this entry and the next two, are begun by event types 15, 16 and 17. None of those
 // types occurs among the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=34,Code="US3",Name="Użytkownika3",ShortName="",Color=88,PeriodType=TaAttendancePeriodType.Period,BeginEventId=15,PredefinedCode="US3",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=35,Code="US4",Name="Użytkownika4",ShortName="",Color=92,PeriodType=TaAttendancePeriodType.Period,BeginEventId=16,PredefinedCode="US4",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=36,Code="US5",Name="Przerwa ",ShortName="",Color=94,PeriodType=TaAttendancePeriodType.Period,BeginEventId=17,PredefinedCode="US5",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // S1 and the S2 entry after it use event types 39 and 40, which do not occur among the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=66,Code="S1",Name="Zakończenie pracy biuro",ShortName="",Color=49,PeriodType=TaAttendancePeriodType.Period,BeginEventId=39,PredefinedCode="CEX",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=67,Code="S2",Name="Rozpoczęcie pracy biuro",ShortName="",Color=107,PeriodType=TaAttendancePeriodType.Period,BeginEventId=40,PredefinedCode="CE1",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // S3, PNP and P15 count toward work time and use event types 41 to 43, none of which occurs among
 // the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=68,Code="S3",Name="Praca na Stanowisku 3",ShortName="",Color=80,PeriodType=TaAttendancePeriodType.Period,BeginEventId=41,PredefinedCode="",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=69,Code="PNP",Name="Przerwa na papierosa",ShortName="",Color=52,PeriodType=TaAttendancePeriodType.Period,BeginEventId=42,PredefinedCode="",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=70,Code="P15",Name="Przerwa do 15 min",ShortName="",Color=51,PeriodType=TaAttendancePeriodType.Period,BeginEventId=43,PredefinedCode="",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false}
);

 // PDP and the OWS entry after it do not count toward work time. Their event types, 57 and 149, do
 // not occur among the events.
 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=71,Code="PDP",Name="Przygotowanie do pracy st",ShortName="",Color=174,PeriodType=TaAttendancePeriodType.Period,BeginEventId=57,PredefinedCode="",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);

 _attendancetypes.Add(
new TaAttendancePeriod()
{AttendanceTypeId=72,Code="OWS",Name="Obecność w szatni st",ShortName="",Color=47,PeriodType=TaAttendancePeriodType.Period,BeginEventId=149,PredefinedCode="",ToWorkTime=false, Holiday=false,ToLeaveAllowance=false}
);


	}


	/// <summary>
	/// Builds the whole scenario in a fixed order. First the range, then the employee with its one
	/// calendar day and that day's intervals and caps, then the attendance catalogue, the events,
	/// and finally the empty absences, the holiday and the empty pairs. Every list is created anew,
	/// so a second call resets the data rather than adding to it. It must run before SetupTest,
	/// which only reads these fields.
	/// </summary>
	private void SetupEmployee() {
// The range starts at midnight of the first day. With SetupTest's one-day shift, the window handed
// to the engine opens at midnight of the day before.
_fromDateTime= new DateTime(year:2015, month:01, day:06, hour:00, minute:00, second:00);

// The range ends one minute before midnight of the third day, so that day is covered up to 23:59.
_toDateTime= new DateTime(year:2015, month:01, day:08, hour:23, minute:59, second:00);

// The employee is created with an empty list of calendar days, filled just below. EmploymentDate
// and DismissDate are left at DateTime.MinValue.
_employee=new TaEmployee{EmployeeId=65, EmployeeTaid="46", LastName="Kowalski", FirstName="Jan", Calendar=new TaCalendar{CalendarId=31, CalendarName="Drukarnia wszyscy 2015", CalendarYear=2015, CalendarDays=new List<TaCalendarWorkDayDef>() }, Groupid=23, EmploymentDate=DateTime.MinValue, DismissDate=DateTime.MinValue}; 

// The only calendar day, for the middle day of the range, which is also the day the test queries.
// The first day, the third day and the holiday have no entry. StartWork to EndWork spans 24 hours
// (00:00 to 00:00 of the next day), and the night window runs from 22:00 to 06:00 across midnight.
// Both are given on a reference day of their own, not on the calendar day. The work norm is 8
// hours, and both precision flags are off.
_employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef{WorkDayDate=new DateTime(year:2015, month:01, day:07, hour:00, minute:00, second:00), DayDefinitionId=18, Code="NZN", Name="Nienormowany z nadgodzinami", ColorCode=149, WorkDayType=TaWorkDayType.WorkDay, WorkingTimeType=TaWorkingTimeType.Shifted, DayDefBegin=DateTime.MinValue, DayDefEnd=DateTime.MinValue, StartWork=new DateTime(year:2001, month:01, day:01, hour:00, minute:00, second:00), EndWork=new DateTime(year:2001, month:01, day:02, hour:00, minute:00, second:00), TimeForExit=90, LaterExitTime=DateTime.MinValue, EarlierEntryTime=DateTime.MinValue, OvertimeCalcType=1, WorkHoursNorm=new TimeSpan(hours:8, minutes:00, seconds:0), NightTimeBegin=new DateTime(year:2001, month:01, day:01, hour:22, minute:00, second:00), NightTimeEnd=new DateTime(year:2001, month:01, day:01, hour:06, minute:00, second:00), NumberOfShifts=0, BegFirstShiftDate=DateTime.MinValue, BegEndWorkHour=new DateTime(year:2001, month:01, day:01, hour:06, minute:00, second:00), BeginWorkPrecisionEnabled=false, EndWorkPrecisionEnabled=false, BeginWorkPresision=5, EndWorkPrecision=05, BeginWorkMargin=1, EndWorkMargin=1, DelayAfterTime=DateTime.MinValue, EarlierExitBeforeTime=DateTime.MinValue, SunAndHolidayCountBegin=new DateTime(year:2006, month:11, day:20, hour:06, minute:00, second:00)
,Breaks = new List<TaAttendanceInterval>()
,Overtimes = new List<TaAttendanceInterval>()
,Shifts = new List<TaAttendanceInterval>()
,ListNormativeMinConstraints = new List<TaConstraint>()
,ListNormativeMaxConstraints = new List<TaConstraint>()
});

_employee.Calendar.CalendarDays[0].Overtimes.Add(new TaAttendanceInterval
{
AttType = TaIntervalType.TaOvertime,BeginInterval=new DateTime(year:2015, month:8, day:6, hour:8, minute:0, second:0), EndInterval=new DateTime(year:2015, month:8, day:6, hour:8, minute:0, second:0), AttendanceType=new TaAttendancePeriod
{
AttendanceTypeId=6,Code="N1",Name="Nadgodziny dni robocze",ShortName="",Color=165,PeriodType=TaAttendancePeriodType.Period,BeginEventId=6,PredefinedCode="OT1",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}, Trim = false
});
// First of three consecutive 8-hour shifts, 06:00 to 14:00, each carrying a copy of the PR entry.
// The shifts are dated on the same day as SunAndHolidayCountBegin.
_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
{
AttType = TaIntervalType.TaShift,BeginInterval=new DateTime(year:2006, month:11, day:20, hour:6, minute:0, second:0), EndInterval=new DateTime(year:2006, month:11, day:20, hour:14, minute:0, second:0), AttendanceType=new TaAttendancePeriod
{
AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=17,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,PredefinedCode="WRK",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}, Trim = false
});
// The second shift runs 14:00 to 22:00, starting exactly where the first ends, so there is no gap
// between them.
_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
{
AttType = TaIntervalType.TaShift,BeginInterval=new DateTime(year:2006, month:11, day:20, hour:14, minute:0, second:0), EndInterval=new DateTime(year:2006, month:11, day:20, hour:22, minute:0, second:0), AttendanceType=new TaAttendancePeriod
{
AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=17,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,PredefinedCode="WRK",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}, Trim = false
});
// The third shift runs from 22:00 to 06:00 of the next day. Together the three shifts cover 24
// hours, the same length as the StartWork to EndWork span.
_employee.Calendar.CalendarDays[0].Shifts.Add(new TaAttendanceInterval
{
AttType = TaIntervalType.TaShift,BeginInterval=new DateTime(year:2006, month:11, day:20, hour:22, minute:0, second:0), EndInterval=new DateTime(year:2006, month:11, day:21, hour:6, minute:0, second:0), AttendanceType=new TaAttendancePeriod
{
AttendanceTypeId=1,Code="PR",Name="Praca",ShortName="",Color=17,PeriodType=TaAttendancePeriodType.Period,BeginEventId=1,PredefinedCode="WRK",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}, Trim = false
});
// Caps SN at 30 minutes with Trim set. On the middle day each SN event is followed by a WE: 19 min
// 30 s later (10:30:30 to 10:50:00) and 19 min 40 s later (14:00:30 to 14:20:10). That is 39 min
// 10 s in all, 9 min 10 s over the cap. ActualValue starts as null.
_employee.Calendar.CalendarDays[0].ListNormativeMaxConstraints.Add(new TaConstraint
{
AttendancePeriod =new TaAttendancePeriod
{
AttendanceTypeId=4,Code="SN",Name="Śniadanie",ShortName="",Color=76,PeriodType=TaAttendancePeriodType.Period,BeginEventId=4,PredefinedCode="SN",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}
,TimeValue=new TimeSpan(0, 30, 0),ActualValue=null, Trim=true
});

// Caps US2 at 10 minutes with Trim set. On the middle day the gaps from each US2 event to the next
// event are 2 min 10 s, 50 s, 50 s and 9 min 10 s. That is 13 min in all, 3 min over the cap.
_employee.Calendar.CalendarDays[0].ListNormativeMaxConstraints.Add(new TaConstraint
{
AttendancePeriod =new TaAttendancePeriod
{
AttendanceTypeId=33,Code="US2",Name="Obecność w szatni",ShortName="",Color=141,PeriodType=TaAttendancePeriodType.Period,BeginEventId=77,PredefinedCode="US2",ToWorkTime=true, Holiday=false,ToLeaveAllowance=false
}
,TimeValue=new TimeSpan(0, 10, 0),ActualValue=null, Trim=true
});

// The catalogue is built after the calendar day. The calendar day holds its own separate copies of
// the PR, N1, SN and US2 entries, created above, rather than references into this list.
setupAttendanceTypes();



// Each event gets its own TaControlPoint and TaEventType instances, so two events of the same kind
// share field values but never an instance. Each day follows the same shape: a type-76 entry, a
// WE, then US2 or SN events each followed by a WE, and finally a US2 and a WY.
_events= new List<TaEvent>();
// Day before the range: inside the widened window but outside the requested range. It follows the
// same pattern as the other days and closes with a WY at 16:33:40.
_events.Add(new TaEvent{EventID=159232, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="26",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 5, 31, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=76,EventCode=151,EventName="Wejście do drukarni",Predefined=false,PredefinedCode="CEN" } });
_events.Add(new TaEvent{EventID=159235, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 5, 38, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159365, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 8, 35, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=159366, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 8, 36, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159446, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 10, 29, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=159448, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 10, 30, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159451, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 10, 30, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=159470, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 10, 50, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159613, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 14, 1, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=159655, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 14, 20, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159657, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 14, 20, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=159658, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 14, 23, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159702, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 16, 24, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=159704, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="30",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 5, 16, 33, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=2,EventCode=16,EventName="WYJŚCIE",Predefined=true,PredefinedCode="WY" } });
// First day of the range, which is also the holiday date; the calendar has no day definition for
// it.
_events.Add(new TaEvent{EventID=159980, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="26",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 33, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=76,EventCode=151,EventName="Wejście do drukarni",Predefined=false,PredefinedCode="CEN" } });
// The start of this day is crowded: six events between 5:39:20 and 5:42:10, alternating WE with SN
// and US2.
_events.Add(new TaEvent{EventID=159982, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 39, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159983, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 39, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=159984, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 41, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=159985, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 41, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=159988, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 41, 50), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// The second SN of the morning, at 5:42:10, is followed by a WE 17 minutes later, at 5:59:10. The
// day has three SN events in all.
_events.Add(new TaEvent{EventID=159989, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 42, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=160039, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 5, 59, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160100, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 7, 45, 50), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160102, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 7, 47, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160198, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 26, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160200, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 27, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160204, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 30, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=160224, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 58, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// Same timestamp as the WE just above (10:58:40), so two events share one instant, and only their
// order in the list separates them.
_events.Add(new TaEvent{EventID=160226, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 58, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160228, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 10, 59, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160315, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 14, 0, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
// The first day closes earlier than the others, with a WY at 14:10:30.
_events.Add(new TaEvent{EventID=160342, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="30",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 6, 14, 10, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=2,EventCode=16,EventName="WYJŚCIE",Predefined=true,PredefinedCode="WY" } });
// Middle day, the one with the calendar definition and the one the test queries. From the type-76
// entry at 5:34:30 to the WY at 16:12:20 is 10 h 37 min 50 s. From the first WE at 5:40:20 it is
// 10 h 32 min, against the 8-hour norm.
_events.Add(new TaEvent{EventID=160565, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="26",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 5, 34, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=76,EventCode=151,EventName="Wejście do drukarni",Predefined=false,PredefinedCode="CEN" } });
_events.Add(new TaEvent{EventID=160571, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 5, 40, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160697, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 8, 45, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160698, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 8, 47, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160790, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 10, 29, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160793, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 10, 30, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// First SN of the middle day, 30 seconds after a WE. It lasts until the WE at 10:50:00.
_events.Add(new TaEvent{EventID=160796, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 10, 30, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=160818, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 10, 50, 0), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// Second SN of the middle day. It lasts until the WE at 14:20:10, which is followed 10 seconds
// later by a US2.
_events.Add(new TaEvent{EventID=160941, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 14, 0, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=160968, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 14, 20, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=160970, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 14, 20, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=160972, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 14, 21, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161023, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 16, 3, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
// The WY has event type 2, the BeginEventId of PP, and closes the middle day 9 min 10 s after the
// last US2.
_events.Add(new TaEvent{EventID=161031, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="30",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 7, 16, 12, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=2,EventCode=16,EventName="WYJŚCIE",Predefined=true,PredefinedCode="WY" } });
// Third day of the range, which has no calendar definition; the requested range covers it up to
// 23:59.
_events.Add(new TaEvent{EventID=161324, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="26",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 5, 44, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=76,EventCode=151,EventName="Wejście do drukarni",Predefined=false,PredefinedCode="CEN" } });
_events.Add(new TaEvent{EventID=161335, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 5, 49, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161440, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 7, 58, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=161443, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 8, 0, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161555, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 10, 30, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=161561, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 10, 32, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161564, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 10, 32, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=161589, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 10, 53, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161725, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 14, 4, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=161761, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 14, 25, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161762, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 14, 25, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=161767, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 14, 27, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=161808, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 16, 0, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=161815, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="30",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 8, 16, 9, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=2,EventCode=16,EventName="WYJŚCIE",Predefined=true,PredefinedCode="WY" } });
// Day after the range: it lies inside the widened window only, which reaches 23:59 of this day.
_events.Add(new TaEvent{EventID=162090, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="26",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 5, 35, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=76,EventCode=151,EventName="Wejście do drukarni",Predefined=false,PredefinedCode="CEN" } });
_events.Add(new TaEvent{EventID=162096, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 5, 40, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162222, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 8, 36, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=162223, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 8, 38, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162299, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 10, 30, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=162305, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 10, 31, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162307, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 10, 31, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=162332, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 10, 51, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162475, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="24",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 2, 20), IsDeleted=false, TaType=new TaEventType {EventTypeId=4,EventCode=18,EventName="Przerwa śniadaniowa",Predefined=true,PredefinedCode="SN" } });
_events.Add(new TaEvent{EventID=162506, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 20, 50), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// A second WE 10 seconds after the one above, from the same control point, so two WE events arrive
// with no other event between them.
_events.Add(new TaEvent{EventID=162507, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="28",Address=0,Name="PR602LCDv2.16.1665/0001/0534_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 21, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162509, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 21, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=162513, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 24, 40), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
// An extra US2 and WE pair around 14:50, which the other days lack.
_events.Add(new TaEvent{EventID=162528, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 50, 00), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=162531, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="29",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 14, 51, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=1,EventCode=0,EventName="WEJŚCIE",Predefined=true,PredefinedCode="WE" } });
_events.Add(new TaEvent{EventID=162570, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="25",Address=0,Name="PR602LCDv2.16.1665/0002/1537_T1",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 16, 3, 10), IsDeleted=false, TaType=new TaEventType {EventTypeId=77,EventCode=152,EventName="Wejście do szatni",Predefined=false,PredefinedCode="" } });
_events.Add(new TaEvent{EventID=162583, AnEmployee=_employee, EventController=new TaControlPoint{ControlPointId=0,ControlPointTaid="30",Address=0,Name="PR602LCDv2.16.1665/0003/253A_T0",IsActive=false,AttypeId=0,IpAddress="",IpPort=0 }, EventDate=new DateTime(2015, 1, 9, 16, 11, 30), IsDeleted=false, TaType=new TaEventType {EventTypeId=2,EventCode=16,EventName="WYJŚCIE",Predefined=true,PredefinedCode="WY" } });

// No absences are recorded for any day of the window.
_absences=new List<TAAbsence>();

// One holiday, on the first day of the range, a day that has events but no calendar day
// definition.
_holidays = new List<TaHoliday>();
_holidays.Add(new TaHoliday{HolidayName="Święto Trzech Króli", HolidayDate=new DateTime(year:2015, month:01, day:06, hour:00, minute:00, second:00)});
// Empty pair list, created last. SetupTest passes it as AttendanceTypesPairs.
_attendanceTypesPairs = new List<TaAttendanceTypesPair>();
	}
        /// <summary>
        /// Checks the N1 total for the middle day against a fixed expected value after the whole
        /// five-day window has been calculated.
        /// </summary>
        [Test]
        public void StefanZwierzyński2015_01_06_2015_01_08IsOvertimeN1OK() {
            // Must precede SetupTest. With unset fields, _fromDateTime is DateTime.MinValue, and
            // AddDays(-1) on it throws.
            SetupEmployee();
            // Wraps the freshly built fields into WorkPeriod, with a one-day margin on each side
            // of the range.
            SetupTest();
            // Runs the calculation over the whole five-day window. The results are read back
            // through WorkHistory rather than from a return value.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The result store filled by the CalculateWorkResults call just before.
            var workHistory = CalculationEngine.WorkHistory();
            // Sums the time of code N1 for the middle day, with the date given at midnight.
            var overtimeSum = workHistory.GetAttendanceSumCalcTimePeriodForDate("N1", new DateTime(2015, 1, 7));
            // Expects 2 h 19 min, compared as an exact TimeSpan, so a result carrying any extra
            // seconds would not match.
            Assert.AreEqual(new TimeSpan(2, 19, 0), overtimeSum);
        }
    }
}
