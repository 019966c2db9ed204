/*
 * Reproduces a reported scenario for one employee over 1–3 January 2014 and checks the calculation
 * engine's totals against fixed expected values. Each test first calls SetupEmployee, which builds
 * the employee, one calendar day, the attendance-type catalogue and six clock events. It then
 * calls SetupTest, which packs those fields into a TaWorkPeriod, and only after that runs
 * CalculateWorkResults and reads WorkHistory. The private fields are the only state passed between
 * these steps, so SetupTest must come after SetupEmployee. The four tests build the same inputs
 * and differ only in which history total they assert.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// AcceptanceTest 2015-01-12_10_58 reported by a user.
    /// User sent files with scenario to reproduce the error described as "Kod1";
    /// then we ran this scenario on our tests environment.
    /// </summary>
    [TestFixture]
    public class LanridorJalvitix_AcceptanceTest2015_01_1210_58
    {
        #region fields

        /// <summary>
        /// Scenario inputs filled by SetupEmployee and read by SetupTest. Until SetupEmployee has
        /// run they hold null or default dates.
        /// </summary>
        private TaEmployee _employee = null;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set to an empty list by SetupEmployee, so the work period gets no type pairs rather than
        /// null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs = null; //typy oddzielone
        /// <summary>
        /// Assigned once in the constructor. Every test calls CalculateWorkResults on it before
        /// reading WorkHistory.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Replaced by SetupTest in every test. It is the single argument handed to
        /// CalculateWorkResults.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        #endregion

        #region Properties

        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Exposes the TaWorkPeriod that SetupTest builds from the private fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        #endregion

        #region Test Methods

        public LanridorJalvitix_AcceptanceTest2015_01_1210_58()
	    {
            // The concrete engine under test. The tests only reach it through the
            // ICalculationEngine members CalculateWorkResults and WorkHistory.
            CalculationEngine = new RmDrataraTaCalculationEngine();
	    }

        /// <summary>
        /// Test Setup.
        /// </summary>
        private void SetupTest()
        {
            if(WorkPeriod!=null) WorkPeriod = null;
            // The period reaches one day past the scenario on each side, from 2013-12-31 00:00:00
            // to 2014-01-04 23:59:59. Every other member is taken straight from the fields set by
            // SetupEmployee.
            WorkPeriod = new 
                 TaWorkPeriod() { Employee = _employee, FromDateTime = _fromDateTime.AddDays(-1), ToDateTime = _toDateTime.AddDays(1), Holidays = _holidays,
                     EventsList = _events, Absences = _absences, AttendanceTypes = _attendancetypes, AttendanceTypesPairs=_attendanceTypesPairs }; 
           
        }

        /// <summary>
        /// Setup basic attendancetypes used four employee
        /// </summary>
        private void setupAttendanceTypes()
        {
            // In the Period entries, BeginEventId lines up with event type ids: the events below
            // use EventTypeId 1, 4 and 2, which equal the BeginEventId of PR, SN and PP.
            // ToWorkTime is true for PR and SN and false for PP.
            _attendancetypes = new List<TaAttendancePeriod>();
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // The Day entries from here to UWZ use BeginEventId -1. None of them matches an event
            // type used in this scenario.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId is not in AttendanceTypeId order: DYZ uses 12, WSZ uses 18 and US1–US5
            // use 13–17. Type ids then jump from 24 to 32.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Setup of basic environment for tests
        /// </summary>
        private void SetupEmployee()
        {
            // The range spans three days, but only 2 January gets a calendar day and events. 1 and
            // 3 January have neither.
            _fromDateTime = new DateTime(2014, 1, 1, 0, 0, 0);
            _toDateTime = new DateTime(2014, 1, 3, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list; the single day is added below.
            // EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 3,
                EmployeeTaid = "3",
                LastName = "Jalvitix",
                FirstName = "Lanridor",
                Calendar = new TaCalendar { CalendarId = 1, CalendarName = "Kalendarz 8-16", CalendarYear = 2014, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 2,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The only day definition, for 2 January: work from 8:00 to 16:00 with an 8-hour norm,
            // inside a day window from 3:00 to 20:00. The time fields carry the placeholder date
            // 2001-01-01, while WorkDayDate carries the real day. Breaks, Overtimes and Shifts are
            // empty lists, so no overtime interval is defined for the day.
            TaCalendarWorkDayDef cwd =new TaCalendarWorkDayDef{ WorkDayDate = new DateTime(2014, 1, 2, 0, 0, 0), DayDefinitionId = 3, Code = "DR8", Name = "Dzień roboczy 8-16", ColorCode = 158, WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0), DayDefEnd = new DateTime(2001, 1, 1, 20, 0, 0), StartWork = new DateTime(2001, 1, 1, 8, 0, 0), EndWork = new DateTime(2001, 1, 1, 16, 0, 0), TimeForExit = 90, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0), NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0), NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue, BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 30, BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0), Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>() };
            // Caps SN at 30 minutes with Trim set. The scenario's breakfasts add up to 70 minutes
            // (9:00–9:10 and 10:00–11:00), and the SN test expects 0:30, so the extra 40 minutes
            // are expected to be cut. The AttendancePeriod here is a separate object whose fields
            // equal catalogue entry 4.
            cwd.ListNormativeMaxConstraints.Add(
                new TaConstraint
                {
                    AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                    TimeValue = new TimeSpan(0, 30, 0),
                    ActualValue = null,
                    Trim = true
                }
                );

            // Attaches the definition, so the calendar holds exactly one day.
            _employee.Calendar.CalendarDays.Add(cwd);

    
            // Fills _attendancetypes, which SetupTest then places on the work period.
            setupAttendanceTypes();

            // Six events, all on 2 January and listed in time order: entry 7:55, breakfast 9:00,
            // entry 9:10, breakfast 10:00, entry 11:00, exit 17:10. EventID does not follow time:
            // the exit is 298 and comes last. Sorting by EventID would give a different sequence
            // from sorting by EventDate.
            _events = new List<TaEvent>();
            _events.Add(new TaEvent { EventID = 297, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 7, 55, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 299, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 9, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true, PredefinedCode = "SN" } });
            _events.Add(new TaEvent { EventID = 300, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 9, 10, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 301, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 10, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true, PredefinedCode = "SN" } });
            _events.Add(new TaEvent { EventID = 302, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 11, 0, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 298, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Rcp Point (ID 13)/0013/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 1, 2, 17, 10, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });

            // Absences, holidays and type pairs take no part in the scenario. They are empty lists
            // rather than null.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>(); 
        }

        #endregion

        #region Test Queries

        /// <summary>
        /// Each test rebuilds all inputs itself, so the order in which the tests run does not
        /// change what they see.
        /// </summary>
        [Test]
        public void LanridorJalvitix2014_01_01_2014_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // The calculation must run before WorkHistory is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan time = wh.GetCalcTimePeriod();
            // 7:20 is 440 minutes. That equals the PR 6:50 plus the SN 0:30 asserted in the tests
            // below.
            Assert.AreEqual(new TimeSpan(7, 20, 0), time);
        }

        [Test]
        public void LanridorJalvitix2014_01_01_2014_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan time = wh.GetTimePeriod();
            // 9:15 is 555 minutes, the span from the first entry at 7:55 to the exit at 17:10,
            // with both breakfasts inside it.
            Assert.AreEqual(new TimeSpan(9, 15, 0), time);
        }

        [Test]
        public void LanridorJalvitix2014_01_01_2014_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan time = wh.GetAttendanceSumCalcTimePeriod("PR");
            // 6:50 is 410 minutes. That equals the PR stretches clipped to the 8:00–16:00
            // schedule: 8:00–9:00 (60), 9:10–10:00 (50) and 11:00–16:00 (300). The unclipped
            // stretches 7:55–9:00, 9:10–10:00 and 11:00–17:10 would give 485 minutes, which is
            // 8:05.
            Assert.AreEqual(new TimeSpan(6, 50, 0), time);
        }

        [Test]
        public void LanridorJalvitix2014_01_01_2014_01_03IsBreakfastTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();

            TimeSpan time = wh.GetAttendanceSumCalcTimePeriod("SN");
            // Raw breakfast time is 10 + 60 = 70 minutes. The expected 0:30 is the TimeValue of
            // the SN maximum constraint set on the calendar day.
            Assert.AreEqual(new TimeSpan(0, 30, 0), time);
        }
        #endregion
    }
}
