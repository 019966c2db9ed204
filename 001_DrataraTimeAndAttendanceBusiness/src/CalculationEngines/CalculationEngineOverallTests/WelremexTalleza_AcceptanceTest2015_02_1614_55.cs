/*
 * Runs one acceptance scenario for the time-and-attendance calculation engine under NUnit, with
 * one employee over 3 to 5 January 2013. SetupEmployee fills the private fields with a calendar
 * that defines only 4 January (a 06:00–14:00 shift with one break and a 6-hour cap on PR), the
 * attendance-type catalogue, and four entry/exit events. SetupTest then wraps those fields in a
 * TaWorkPeriod, so it must run after SetupEmployee. Each test runs both setups, passes the period
 * to CalculateWorkResults, and reads one total from WorkHistory(). The three expected totals are
 * 6:00 overall, 5:45 for PR and 0:15 for SN.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {
    /// <summary>
    /// Every test rebuilds all of its input through the two setup methods, so no test relies on
    /// data left by another test's setup.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_02_1614_55
    {
        /// <summary>
        /// Holds the employee, whose Calendar carries the only day definition in the scenario;
        /// SetupEmployee assigns it.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the scenario range, midnight on 3 January 2013; SetupTest moves it back one day
        /// when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// End of the scenario range, 23:59:59 on 5 January 2013; SetupTest moves it forward one
        /// day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Stays an empty list here, so no day in the range is a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Holds the raw entry/exit events that the engine turns into attendance; all four belong
        /// to _employee.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Stays empty, so the scenario has no absences.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Holds the catalogue filled by setupAttendanceTypes; PR and SN in it are the codes the
        /// tests query.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Stays empty; it is still a real list so the period never carries null here.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Holds the engine under test; the constructor sets it, and the setter lets another
        /// ICalculationEngine be swapped in.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Holds the input period that SetupTest builds and CalculateWorkResults consumes.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once for the fixture instance; the tests reuse this same
        /// engine object.
        /// </summary>
        public WelremexTalleza_AcceptanceTest2015_02_1614_55()
        {
            this.CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Combines the fields into a new TaWorkPeriod; fields that SetupEmployee has not yet set
        /// would be passed in as null or default values.
        /// </summary>
        private void SetupTest()
        {
            // Any earlier period is dropped, and every call ends with a fresh object.
            if (this.WorkPeriod != null)
                this.WorkPeriod = null;
            // The range is widened by one day on each side, from 2 January 00:00 to 6 January
            // 23:59:59, so the period runs past the three scenario days.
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
        /// Builds the attendance-type catalogue from scratch, so calling it again replaces the list
        /// instead of adding to it.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // PR (type 1, event 1) and SN (type 4, event 4) below are the types the tests total;
            // SN has ToWorkTime true and PO has ToWorkTime false.
            this._attendancetypes = new List<TaAttendancePeriod>();
            // Period-type entries are started by the event id in BeginEventId; PredefinedCode is
            // the engine-side code, and Code is what GetAttendanceSumCalcTimePeriod is queried
            // with.
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode="WRK",ToWorkTime=true,Holiday=false,ToLeaveAllowance=false});
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime=false, Holiday=false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here to type 22 the entries are whole-day types, each with BeginEventId -1 and
            // not tied to any event.
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The ids then jump to 23, 24 and 32–36, and later to 66–70; their BeginEventId values
            // are 12 to 18 and 39 to 43.
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The last five entries have an empty PredefinedCode, so only Code and BeginEventId
            // tell them apart.
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Sets the date range, the employee and calendar, the catalogue, the events and the empty
        /// lists; SetupTest depends on every one of these.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight on 3 January, so the entry at 05:59:50 that day falls inside the range.
            this._fromDateTime = new DateTime(2013, 1, 3);
            this._toDateTime = new DateTime(2013, 1, 5, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list, and only the 4 January
            // definition is added to it below.
            this._employee = new TaEmployee()
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Nowakowski",
                FirstName = "Adam",
                Calendar = new TaCalendar { CalendarId = 16, CalendarName = "Produkcja II", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 3,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };


            // Defines 4 January as a fixed-time workday: the day window runs 05:00–16:00 around
            // the 06:00–14:00 shift, with an 8-hour norm. Night time runs from 22:00 to 06:00,
            // across midnight. The precision flags are false, so their 30 and 15 values are set
            // but switched off.
            TaCalendarWorkDayDef wd = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 4),
                DayDefinitionId = 11,
                Code = "Z1",
                Name = "Zmiana 06:00 - 14:00",
                ColorCode = 86,
                WorkDayType =TaWorkDayType.WorkDay,
                WorkingTimeType =TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd= new DateTime(2001, 1, 1, 16, 0, 0),
                StartWork= new DateTime(2001, 1, 1, 6, 0, 0),
                EndWork= new DateTime(2001, 1, 1, 14, 0, 0),
                TimeForExit=90,
                LaterExitTime=DateTime.MinValue,
                EarlierEntryTime=DateTime.MinValue,
                OvertimeCalcType=0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts=0,
                BegFirstShiftDate=DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled=false,
                EndWorkPrecisionEnabled=false,
                BeginWorkPresision=30,
                EndWorkPrecision=15,
                BeginWorkMargin=5,
                EndWorkMargin=3,
                DelayAfterTime=DateTime.MinValue,
                EarlierExitBeforeTime=DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The one break is an SN interval from 09:00 to 09:15, 15 minutes long, which matches
            // the 0:15 that the SN test expects. Trim is false here, unlike the constraint below.
            wd.Breaks.Add(new TaAttendanceInterval() {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 2, 16, 9, 0, 0),
                EndInterval= new DateTime(2015, 2, 16, 9, 15, 0),
                AttendanceType = new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false},
                Trim=false
            });
            // Caps PR on this day at 6 hours, with Trim set and ActualValue left null; the
            // expected PR 5:45 plus SN 0:15 adds up to exactly this 6:00.
            wd.ListNormativeMaxConstraints.Add(new TaConstraint() {
                AttendancePeriod= new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                TimeValue=new TimeSpan(6, 0, 0),
                ActualValue=null,
                Trim=true
            });

            // Attaches the day to the calendar; 3 and 5 January get no definition.
            _employee.Calendar.CalendarDays.Add(wd);
            
            // The catalogue is built here and not in SetupTest, so SetupEmployee alone supplies
            // every field that SetupTest reads.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
            
            // The first pair is entry 235 at 05:59:50 on 3 January, a day with no calendar
            // definition; event type 1 (WE) marks entry, and control point "1" is the entry
            // reader.
            this._events.Add(new TaEvent() { EventID = 235, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate =new DateTime(2013, 1, 3, 5, 59, 50),IsDeleted=false, TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            
            // The matching exit 236 at 14:11:00 closes 3 January after 8h11m10s; event type 2 (WY)
            // marks exit.
            this._events.Add(new TaEvent() { EventID = 236, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 14, 11, 0), IsDeleted = false, TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // The second pair opens with entry 237 at 06:01, one minute after the 06:00 start,
            // with BeginWorkPrecisionEnabled false.
            this._events.Add(new TaEvent() { EventID = 237, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 6, 1, 0), IsDeleted = false, TaType = new TaEventType() { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // The exit at 15:51:10 makes 9h50m10s of presence on 4 January, well above the 6-hour
            // PR cap, and still inside the 16:00 day end.
            this._events.Add(new TaEvent() { EventID = 238, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 15, 51, 10), IsDeleted = false, TaType = new TaEventType() { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // These lists are empty rather than null, so the period gets real empty lists.
            this._absences = new List<TAAbsence>();

            this._holidays = new List<TaHoliday>();
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            
        }

        /// <summary>
        /// Checks the total calculated time for the whole period against 6 hours, the same amount
        /// as the PR cap.
        /// </summary>
        [Test()]
        public void WelremexTalleza2013_01_03_2013_01_05IsWorkTimeOK()
        {
            // SetupEmployee must come first, because SetupTest copies the fields it sets.
            this.SetupEmployee();
            this.SetupTest();

            // The results are read back afterwards through WorkHistory() and not from a return
            // value.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var wh = this.CalculationEngine.WorkHistory();
            // The expected 6:00 equals the PR 5:45 plus the SN 0:15 asserted in the other two
            // tests.
            TimeSpan actualTS = wh.GetCalcTimePeriod();
            var expectedTS = new TimeSpan(6, 0, 0);
            Assert.AreEqual(expectedTS, actualTS);
        }


        /// <summary>
        /// Checks that PR work time adds up to 5:45, which is the 6-hour total minus the 15-minute
        /// SN break.
        /// </summary>
        [Test()]
        public void WelremexTalleza2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var wh = this.CalculationEngine.WorkHistory();
            
            // The lookup key is the catalogue Code "PR", not the PredefinedCode "WRK".
            TimeSpan actualTS = wh.GetAttendanceSumCalcTimePeriod("PR");
            var expectedTS = new TimeSpan(5, 45, 0);
            Assert.AreEqual(expectedTS, actualTS);
        }


        /// <summary>
        /// Checks that the SN attendance adds up to the full 09:00–09:15 break from the 4 January
        /// definition.
        /// </summary>
        [Test()]
        public void WelremexTalleza2013_01_03_2013_01_05IsBreakfastAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();

            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var wh = this.CalculationEngine.WorkHistory();
            
            // The lookup key is the catalogue Code "SN"; its PredefinedCode happens to be the same
            // string.
            TimeSpan actualTS = wh.GetAttendanceSumCalcTimePeriod("SN");
            // This is 15 minutes, the length of the single break interval.
            var expectedTS = new TimeSpan(0, 15, 0);
            Assert.AreEqual(expectedTS, actualTS);
        }


    }

}
