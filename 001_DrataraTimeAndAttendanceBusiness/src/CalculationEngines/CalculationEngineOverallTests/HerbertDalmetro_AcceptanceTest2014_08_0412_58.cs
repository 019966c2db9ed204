/*
 * Acceptance fixture that runs one hand-built scenario through RmDrataraTaCalculationEngine and
 * checks the totals it computes. Every test follows the same sequence. SetupEmployee fills the
 * private fields with an employee, a single fixed-hours day definition, the attendance type
 * catalogue, two clock events on that day and one holiday. SetupTest packs those fields into a
 * TaWorkPeriod. CalculateWorkResults runs the engine, and WorkHistory returns the result that the
 * assertions read. The tests differ only in which TaWorkHistory figure they compare against an
 * expected TimeSpan.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit builds one instance of this class for all of its tests, so the engine created in the
    /// constructor is shared between them. Each test therefore rebuilds all input and reruns the
    /// calculation instead of relying on a previous test's state.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2014_08_0412_58
    {
        #region Variables

        /// <summary>
        /// Employee that owns the calendar and is also set as AnEmployee on every event, so events
        /// and work period point at the same object.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Scenario range as built by SetupEmployee; SetupTest does not use it directly but widens
        /// it before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Inputs rebuilt by SetupEmployee on every call; SetupTest only stores these list
        /// references in the work period and does not copy them.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;

        /// <summary>
        /// Left as an empty list rather than null, so the engine receives a list with no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Also created empty; no attendance type pairs take part in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion

        #region Properties
        /// <summary>
        /// Engine under test, created once in the constructor and reused by every test through
        /// CalculateWorkResults followed by WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the next calculation; SetupTest replaces it with a new object each time it
        /// runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion

        /// <summary>
        /// Only the engine is created here; all scenario data is built per test by SetupEmployee.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2014_08_0412_58()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields set by SetupEmployee, so it must be called after it; called first, it
        /// would pass null lists, a null employee and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;

            // The range handed to the engine starts one day before _fromDateTime and ends one day
            // after _toDateTime. With the values from SetupEmployee it covers six calendar days,
            // of which only one has a day definition and events.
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
        /// Builds the attendance type catalogue handed to the engine as AttendanceTypes;
        /// SetupEmployee calls it so the list exists before SetupTest reads it.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so repeated runs within the shared fixture do not add
            // duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Entries with PeriodType Period name the BeginEventId that opens them. Code PR is the
            // one the attendance-sum test queries, and it has ToWorkTime set.
            _attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 1 , Code = "PR", Name = "Praca", ShortName = "", Color = 17 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1 , PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 2 , Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2 , PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 3 , Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3 , PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 4 , Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4 , PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 5 , Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5 , PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 6 , Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6 , PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 7 , Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7 , PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 8 , Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8 , PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 9 , Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9 , PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 10 , Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10 , PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 11 , Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11 , PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
// Entries with PeriodType Day carry BeginEventId -1 rather than an event id.
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 12 , Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 13 , Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 14 , Code = "DE", Name = "Delegacja", ShortName = "", Color = 62 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 15 , Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 16 , Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 17 , Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 18 , Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 19 , Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 20 , Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 21 , Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 22 , Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125 , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1 , PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 23 , Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12 , PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 24 , Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18 , PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 32 , Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13 , PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 33 , Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14 , PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 34 , Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15 , PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 35 , Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16 , PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 36 , Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17 , PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
// These last entries have an empty PredefinedCode, unlike the entries above them.
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 66 , Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39 , PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 67 , Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40 , PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 68 , Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41 , PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 69 , Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42 , PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
_attendancetypes.Add(new TaAttendancePeriod {AttendanceTypeId = 70 , Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51 , PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43 , PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
        }

        /// <summary>
        /// Builds every input of the scenario: the range, the employee and calendar, the attendance
        /// types, the events, absences, holidays and pairs. It overwrites all fields, so the result
        /// does not depend on what an earlier test left behind.
        /// </summary>
        private void SetupEmployee()
        {
            // The range starts at midnight of its first day, and the end below is one second
            // before midnight of the last day, so the four days are covered whole.
            _fromDateTime = new DateTime(2012, 12, 31);
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 59);

            // EmploymentDate and DismissDate are both DateTime.MinValue. The calendar starts with
            // an empty CalendarDays list that is filled below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },

                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // The only day definition, attached to the day carrying both events. StartWork 7:00 to
            // EndWork 15:00 gives 8 hours, equal to WorkHoursNorm. DayDefBegin 3:00 and DayDefEnd
            // 19:00 enclose both event times. The time fields are set on a date part different
            // from WorkDayDate. Both precision flags are false, while the precision and margin
            // values are still filled in.
            var dayDefs0 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013,1,2),
                DayDefinitionId	=2	,
Code	="DR7"	,
Name	="Dzień roboczy 7-15"	,
ColorCode	=143	,
WorkDayType	=TaWorkDayType.WorkDay	,
WorkingTimeType	=TaWorkingTimeType.Fixed	,
DayDefBegin	=new DateTime(2006,11,20,3,00,00)	,
DayDefEnd	=new DateTime(2006,11,20,19,00,00)	,
StartWork	=new DateTime(2006,11,20,7,0,0)	,
EndWork	=new DateTime(2006,11,20,15,0,0)	,
TimeForExit	=90	,
LaterExitTime	=DateTime.MinValue	,
EarlierEntryTime	=DateTime.MinValue	,
OvertimeCalcType	=0	,
WorkHoursNorm	=new TimeSpan(8,0,0)	,
NightTimeBegin	=new DateTime(2006,11,20,22,0,0)	,
NightTimeEnd	=new DateTime(2006,11,20,6,0,0)	,
NumberOfShifts	=0	,
BegFirstShiftDate	=DateTime.MinValue	,
BegEndWorkHour	=new DateTime(2006,11,20,5,0,0)	,
BeginWorkPrecisionEnabled	=false	,
EndWorkPrecisionEnabled	=false	,
BeginWorkPresision	=30	,
EndWorkPrecision	=30	,
BeginWorkMargin	=5	,
EndWorkMargin	=3	,
DelayAfterTime	=DateTime.MinValue	,
EarlierExitBeforeTime	=DateTime.MinValue	,
Breaks = new List<TaAttendanceInterval>(),
Overtimes = new List<TaAttendanceInterval>(),
Shifts = new List<TaAttendanceInterval>(),
ListNormativeMinConstraints = new List<TaConstraint>(),
ListNormativeMaxConstraints = new List<TaConstraint>()

            };
            // Without this entry the calendar would have no day definitions at all; the other days
            // in the range get none.
            _employee.Calendar.CalendarDays.Add(dayDefs0);

            // Must run here because SetupTest reads _attendancetypes, and a fresh list replaces
            // the previous one.
            setupAttendanceTypes();

            _events = new List<TaEvent>();
            // Event with PredefinedCode WE at 06:51:30, before the 7:00 StartWork of the day
            // definition.
            _events.Add(new TaEvent
            {
                EventID = 97,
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
                EventDate = new DateTime(2013, 1, 2, 06, 51, 30),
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
            // Event with PredefinedCode WY at 15:20:40, after the 15:00 EndWork. From the first
            // event to this one is 8 h 29 min 10 s.
            _events.Add(new TaEvent
            {
                EventID = 98,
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
                EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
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

            // Empty rather than null; no absences are booked in this scenario.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            // The only holiday, the day after the first day of the range, so it falls inside the
            // calculated period but not on the day that has events.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2013, 1, 1) });

            // Empty pairs list, matching the empty assignment for _attendanceTypesPairs in the
            // work period.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Each test repeats SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that
        /// order and differs only in the figure it reads from the history.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();

            SetupTest();

            // The calculation must run before WorkHistory is read; otherwise the history would not
            // reflect this test's work period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory myHistory  = CalculationEngine.WorkHistory();

            TimeSpan calcTimePeriod = myHistory.GetCalcTimePeriod();

            // Expects the 8-hour norm even though the events span 8 h 29 min 10 s, so time before
            // 7:00 and after 15:00 must not be counted here.
            Assert.AreEqual(new TimeSpan(08, 00, 00), calcTimePeriod);
        }

        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory myHistory  = CalculationEngine.WorkHistory();

            // Unlike GetCalcTimePeriod above, this figure is expected to include the time outside
            // StartWork and EndWork.
            TimeSpan calcTimePeriod = myHistory.GetTimePeriod();

            // 06:51:30 to 15:20:40 is 8 h 29 min 10 s; the expected value has whole minutes and no
            // seconds part.
            Assert.AreEqual(new TimeSpan(08, 29, 00), calcTimePeriod);
        }

        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory myHistory  = CalculationEngine.WorkHistory();

            // Sums the calculated time booked to attendance code PR, the entry with
            // AttendanceTypeId 1 in the catalogue.
            TimeSpan sumHistoryTime = myHistory.GetAttendanceSumCalcTimePeriod("PR");

            // All 8 calculated hours are expected under PR, matching the calculated work time test
            // above.
            Assert.AreEqual(new TimeSpan(08, 0, 0), sumHistoryTime);
        }

        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsDelaysOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory myHistory  = CalculationEngine.WorkHistory();

            // Entry at 06:51:30 is before the 7:00 StartWork, so no delay is expected.
            TimeSpan delaysTimeSpan = myHistory.GetDelays();

            Assert.AreEqual(new TimeSpan(0, 0, 00), delaysTimeSpan);
        }

        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsEarlierExitsOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory myHistory  = CalculationEngine.WorkHistory();

            // Exit at 15:20:40 is after the 15:00 EndWork, so no earlier exit is expected.
            TimeSpan exitsTimeSpan = myHistory.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 00), exitsTimeSpan);
        }
    }
}
