/*
 * Builds one employee's three-day attendance scenario in memory, wraps it in a TaWorkPeriod and
 * runs it through RmDrataraTaCalculationEngine. The scenario has a calendar with one additional
 * flexible workday, ten clock events, the attendance-type table, and empty absence, holiday and
 * pair lists. Each test must call SetupEmployee first, because it fills the private fields. It
 * then calls SetupTest, which copies those fields into WorkPeriod, then CalculateWorkResults, and
 * only after that reads WorkHistory. Both tests assert that the night time the engine reports is
 * zero: once over the whole history and once for the middle day.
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
    /// NUnit by default builds one instance of a fixture for all of its tests, so the engine
    /// created in the constructor is shared by both tests, while each test replaces every scenario
    /// field with new objects before calculating.
    /// </summary>
    [TestFixture]
    public class MałgorzataAnkiewicz_AcceptanceTest2015_02_0310_54
    {
        /// <summary>
        /// Scenario inputs stay null until SetupEmployee runs. SetupTest hands these same employee
        /// and list references to WorkPeriod, so changing a list after SetupTest also changes what
        /// the engine receives.
        /// </summary>
        TaEmployee _employee;
        DateTime _fromDateTime;
        DateTime _toDateTime;
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, typed by its interface so another ICalculationEngine could be
        /// assigned before a test runs; the constructor sets the default.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get;
            set;
        }

        /// <summary>
        /// Input passed to CalculateWorkResults; SetupTest replaces it with a new object on every
        /// test.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get;
            set;
        }

        //------------------------------------------------------
        public MałgorzataAnkiewicz_AcceptanceTest2015_02_0310_54()
        {
            // This one engine instance serves every test in the fixture, and each test calls
            // CalculateWorkResults on it before reading WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        //------------------------------------------------------
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // Widens the scenario by one day on each side. The range from midnight of the first
            // day to 23:59:59 of the third becomes midnight of the day before through 23:59:59 of
            // the day after, so the work period spans five calendar days while all events lie in
            // the middle three.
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

        //------------------------------------------------------
        private void setupAttendanceTypes()
        {
            // Builds the attendance-type table of 29 entries with ids 1 to 24 and 32 to 36. Every
            // entry has an empty ShortName and has Holiday and ToLeaveAllowance set to false.
            // ToWorkTime is false only for ids 2, 5, 11, 12, 13 and 18.
            _attendancetypes = new List<TaAttendancePeriod>();
            // BeginEventId 1 here equals the EventTypeId of the events with PredefinedCode WE, and
            // the next entry's BeginEventId 2 equals that of the WY events.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId =1,Code = "PR",Name = "Praca",ShortName = "",Color = 17,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 1,PredefinedCode = "WRK",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 2,Code = "PP",Name = "Poza pracą",ShortName = "",Color = 154,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 2,PredefinedCode = "OWR",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 3,Code = "WS",Name = "Wyjście służbowe",ShortName = "",Color = 111,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 3,PredefinedCode = "WS",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            // BeginEventId 33 equals the EventTypeId of the first event of each break pair in
            // SetupEmployee; no entry has BeginEventId 34, the EventTypeId of the second event of
            // each pair.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 4,Code = "SN",Name = "Śniadanie",ShortName = "",Color = 76,PeriodType = TaAttendancePeriodType.Period,BeginEventId =33,PredefinedCode = "SN",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 5,Code = "PO",Name = "Przerwa obiadowa",ShortName = "",Color = 77,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 5,PredefinedCode = "LN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 6,Code = "N1",Name = "Nadgodziny 1",ShortName = "",Color = 165,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 6,PredefinedCode = "OT1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 7,Code = "N2",Name = "Nadgodziny 2",ShortName = "",Color = 8,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 7,PredefinedCode = "OT2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 8,Code = "N3",Name = "Nadgodziny 3",ShortName = "",Color = 23,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 8,PredefinedCode = "OT3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 9,Code = "N4",Name = "Nadgodziny 4",ShortName = "",Color = 12,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 9,PredefinedCode = "OT4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 10,Code = "N5",Name = "Nadgodziny 5",ShortName = "",Color = 4,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 10,PredefinedCode = "OT5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 11,Code = "ZP",Name = "Zwolnienie się pracownika",ShortName = "",Color = 82,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 11,PredefinedCode = "ODL",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            // First of the Day-type entries, ids 12 to 22, each of which carries BeginEventId -1
            // instead of an event type id.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 12,Code = "NN",Name = "Nieobecność nieusprawiedliwiona",ShortName = "",Color = 10,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "NN",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 13,Code = "NU",Name = "Nieobecność usprawiedliwiona",ShortName = "",Color = 60,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "NU",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 14,Code = "DE",Name = "Delegacja",ShortName = "",Color = 62,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "DE",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 15,Code = "UW",Name = "Urlop wypoczynkowy",ShortName = "",Color = 113,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "UW",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 16,Code = "UM",Name = "Urlop macieżyński",ShortName = "",Color = 99,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "MTL",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 17,Code = "UWY",Name = "Urlop wychowawczy",ShortName = "",Color = 63,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "PTL",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 18,Code = "UB",Name = "Urlop bezpłatny",ShortName = "",Color = 115,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "UPL",ToWorkTime = false,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 19,Code = "UO",Name = "Urlop okolicznościowy",ShortName = "",Color = 167,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "OCL",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 20,Code = "CH",Name = "Zwolnienie chorobowe",ShortName = "",Color = 70,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,PredefinedCode = "CH",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 21,Code = "ONC",Name = "Opieka nad członkiem rodziny",ShortName = "",Color = 136,PeriodType = TaAttendancePeriodType.Day,BeginEventId =-1,PredefinedCode = "ONC",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 22,Code = "UWZ",Name = "Urlop na żądanie",ShortName = "",Color = 119,PeriodType = TaAttendancePeriodType.Day,BeginEventId = -1,PredefinedCode = "UWZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            // From here on the entries are Period types again with positive BeginEventIds, and the
            // ids jump from 24 to 32 with nothing in between.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 23,Code = "DYZ",Name = "Dyżur",ShortName = "",Color = 121,PeriodType = TaAttendancePeriodType.Period,BeginEventId = 12,PredefinedCode = "DUT",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 24,Code = "WSZ",Name = "Wyjście służbowe z automatycznym zamknięciem",ShortName = "",Color = 134,PeriodType = TaAttendancePeriodType.Period,BeginEventId =18,PredefinedCode = "WSZ",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 32,Code = "US1",Name = "Użytkownika1",ShortName = "",Color = 84,PeriodType = TaAttendancePeriodType.Period,BeginEventId =13,PredefinedCode = "US1",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 33,Code = "US2",Name = "Użytkownika2",ShortName = "",Color = 86,PeriodType = TaAttendancePeriodType.Period,BeginEventId =14,PredefinedCode = "US2",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 34,Code = "US3",Name = "Użytkownika3",ShortName = "",Color = 88,PeriodType = TaAttendancePeriodType.Period,BeginEventId =15,PredefinedCode = "US3",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 35,Code = "US4",Name = "Użytkownika4",ShortName = "",Color = 92,PeriodType = TaAttendancePeriodType.Period,BeginEventId =16,PredefinedCode = "US4",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 36,Code = "US5",Name = "Użytkownika5",ShortName = "",Color = 94,PeriodType = TaAttendancePeriodType.Period,BeginEventId =17,PredefinedCode = "US5",ToWorkTime = true,Holiday = false,ToLeaveAllowance = false});
        }

        //------------------------------------------------------
        private void SetupEmployee()
        {
            // The range of interest is three days, from midnight of the first day to one second
            // before midnight of the third; SetupTest later widens it by a day on each side.
            _fromDateTime = new DateTime(2015, 1, 24, 0, 0, 0);
            _toDateTime = new DateTime(2015, 1, 26, 23, 59, 59);

            // The calendar's CalendarDays starts empty and receives exactly one definition below,
            // so the first and third days of the range have no calendar entry. EmploymentDate and
            // DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 34,
                EmployeeTaid = "284",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 10,
                    CalendarName = "norma 4",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 9,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The single day definition, dated the middle day of the range, describes an
            // additional, flexible workday with an eight-hour norm. Its clock fields use dates
            // outside the scenario, and NightTimeEnd at 06:00 lies earlier on the same date than
            // NightTimeBegin at 22:00. Read as times of day, they give a window from 22:00 across
            // midnight to 06:00. Precision values 30 and 15 are set while both precision flags are
            // false, and the break, overtime, shift and constraint lists are empty rather than
            // null.
            TaCalendarWorkDayDef workday = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 25, 0, 0, 0),
                DayDefinitionId = 24,
                Code = "D4",
                Name = "dodatkowe 4",
                ColorCode = 38,
                WorkDayType = TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2000, 1, 1, 0, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 2, 0, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 4, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Only this one definition is added, and every event below references this same
            // _employee object as AnEmployee, so all ten events belong to the employee who owns
            // this calendar.
            _employee.Calendar.CalendarDays.Add(workday);
            // Fills _attendancetypes, which SetupTest reads, so the type table is rebuilt on every
            // SetupEmployee call.
            setupAttendanceTypes();
            // Ten events in chronological order with rising EventIDs. On the first day: entry
            // 05:51:40, break 08:38:00 to 08:58:40, exit 13:58:50, giving 8 h 7 min 10 s from
            // entry to exit. On the middle day: entry 06:00:00 and exit 10:31:40, 4 h 31 min 40 s
            // with no break events. On the third day: entry 12:19:50, break 16:05:50 to 16:25:50,
            // exit 19:55:30, giving 7 h 35 min 40 s.
            _events = new List<TaEvent>();
            // Every control point has ControlPointId 0, IsActive false, an empty IpAddress and
            // port 0, so the points differ only by ControlPointTaid and Name. WE events use
            // EventTypeId 1 and WY events use 2; types 33 and 34 are not predefined and have an
            // empty PredefinedCode.
            _events.Add(new TaEvent{
                EventID = 90284,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "12",
                    Address =0,
                    Name = "START",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,24,5,51,40),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 1,EventCode = 0,EventName = "WEJŚCIE", Predefined = true,PredefinedCode = "WE"}
            });
            // The first-day break pair starts 2 h 46 min 20 s after the entry at 05:51:40, and 20
            // min 40 s pass between its two events.
            _events.Add(new TaEvent{
                EventID = 90556,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "11",
                    Address =0,
                    Name = "Do jadalni",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,24,8,38,0),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 33,EventCode = 50,EventName = "Przerwa WEJŚCIE", Predefined = false,PredefinedCode = ""}
            });
            _events.Add(new TaEvent{
                EventID = 90557,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "26",
                    Address =0,
                    Name = "Z jadalni",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,24,8,58,40),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 34,EventCode = 51,EventName = "Przerwa WYJŚCIE", Predefined = false,PredefinedCode = ""}
            });
            // The first day's exit closes a span of 8 h 7 min 10 s; without the 20 min 40 s
            // between the break events, that leaves 7 h 46 min 30 s.
            _events.Add(new TaEvent{
                EventID = 90965,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "14",
                    Address =0,
                    Name = "Szatnia D wyjście",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,24,13,58,50),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "WYJŚCIE", Predefined = true,PredefinedCode = "WY"}
            });
            // The middle-day entry is at exactly 06:00:00, the same time of day as NightTimeEnd in
            // the day definition, so presence on this day starts at the closing instant of the
            // 22:00 to 06:00 window rather than inside it.
            _events.Add(new TaEvent{
                EventID = 91109,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "12",
                    Address =0,
                    Name = "START",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,25,6,0,0),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 1,EventCode = 0,EventName = "WEJŚCIE", Predefined = true,PredefinedCode = "WE"}
            });
            // The middle-day exit comes 4 h 31 min 40 s after entry, long before 22:00, on the
            // only day that has a calendar day definition.
            _events.Add(new TaEvent{
                EventID = 91250,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "14",
                    Address =0,
                    Name = "Szatnia D wyjście",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,25,10,31,40),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "WYJŚCIE", Predefined = true,PredefinedCode = "WY"}
            });
            // The third-day entry comes 25 h 48 min 10 s after the previous exit at 10:31:40 of
            // the middle day.
            _events.Add(new TaEvent{
                EventID = 92216,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "12",
                    Address =0,
                    Name = "START",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,26,12,19,50),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 1,EventCode = 0,EventName = "WEJŚCIE", Predefined = true,PredefinedCode = "WE"}
            });
            // The third-day break pair runs from 16:05:50 to 16:25:50, exactly 20 minutes.
            _events.Add(new TaEvent{
                EventID = 92625,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "11",
                    Address =0,
                    Name = "Do jadalni",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,26,16,5,50),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 33,EventCode = 50,EventName = "Przerwa WEJŚCIE", Predefined = false,PredefinedCode = ""}
            });
            _events.Add(new TaEvent{
                EventID = 92629,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "26",
                    Address =0,
                    Name = "Z jadalni",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,26,16,25,50),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 34,EventCode = 51,EventName = "Przerwa WYJŚCIE", Predefined = false,PredefinedCode = ""}
            });
            // This is the last event of the scenario: the third day runs 7 h 35 min 40 s from
            // entry to exit and ends before 22:00, so no third-day event falls between 22:00 and
            // 06:00 by time of day.
            _events.Add(new TaEvent{
                EventID = 92753,
                AnEmployee = _employee,
                EventController = new TaControlPoint { 
                    ControlPointId = 0,
                    ControlPointTaid = "14",
                    Address =0,
                    Name = "Szatnia D wyjście",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2015,1,26,19,55,30),
                IsDeleted = false,
                TaType = new TaEventType {EventTypeId = 2,EventCode = 16,EventName = "WYJŚCIE", Predefined = true,PredefinedCode = "WY"}
            });

            // Absences, holidays and type pairs are given as empty lists rather than null, so
            // WorkPeriod carries collections with no items for them.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();//empty list if no holidays in given period
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        //------------------------------------------------------
        [Test]
        public void MałgorzataAnkiewicz2015_01_24_2015_01_26IsNightTimeOK()
        {
            // Order matters here: SetupEmployee fills the fields that SetupTest copies into
            // WorkPeriod. Swapping the two calls would build WorkPeriod from nulls, or from the
            // objects of a test run earlier on the shared fixture.
            SetupEmployee();
            SetupTest();
            // The test reads the results of this calculation through WorkHistory on the same
            // engine, so this call has to come first.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // By time of day, the only event before 06:00 is the first day's entry at 05:51:40, 8
            // min 20 s before the NightTimeEnd time, and that day has no calendar definition. No
            // event falls at or after 22:00. The expected total over the whole history is zero.
            TimeSpan nightTime = history.GetNightTime();

            Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
        }

        /// <summary>
        /// Repeats the same setup and calculation as the test above; only the query on the history
        /// differs.
        /// </summary>
        [Test]
        public void MałgorzataAnkiewicz2015_01_24_2015_01_26IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory history = CalculationEngine.WorkHistory();
            // Asks for the middle day alone, the one day with a calendar definition. Presence
            // there runs from 06:00:00 to 10:31:40, touching the 22:00 to 06:00 window only at its
            // closing instant, and the expected value is zero.
            TimeSpan nightTime = history.GetNightTimeForDate(new DateTime(2015, 1, 25));

            Assert.AreEqual(new TimeSpan(0, 0, 0), nightTime);
        }
    }
}
