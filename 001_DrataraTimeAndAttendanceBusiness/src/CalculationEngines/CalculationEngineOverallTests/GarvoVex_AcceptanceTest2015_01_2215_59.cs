/*
 * Checks one time-and-attendance calculation end to end: it builds an employee with a single
 * defined work day, a full list of attendance types, eight entry/exit events over two days and one
 * holiday. It wraps all of these in a work period and runs the calculation engine on it. Each test
 * then reads one figure from the engine's work history and compares it with a fixed expected span.
 * SetupEmployee must run before SetupTest, because SetupTest only copies the fields that
 * SetupEmployee fills. Every test rebuilds all inputs, so no test depends on data left by another.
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
    /// NUnit fixture whose six tests share one input scenario and differ only in which total they
    /// read from the work history. NUnit by default creates one instance of a fixture for all its
    /// tests, so the engine built in the constructor is the same object in every test.
    /// </summary>
    [TestFixture]
    public class GarvoVex_AcceptanceTest2015_01_2215_59
    {
        /// <summary>
        /// Employee the events point back to; it carries the calendar with the only work day
        /// definition. It is filled by SetupEmployee, and SetupTest reads it.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Span under test, Jan 4 00:00:00 to Jan 6 23:59:59. SetupTest widens it by one day on
        /// each side before it goes to the engine.
        /// </summary>
        private DateTime _fromDateTime, _toDateTime;
        /// <summary>
        /// Holiday list, events, absences, attendance types and type pairs are all rebuilt by
        /// SetupEmployee on each test, so one test's changes cannot leak into another.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test, created in the constructor; each test passes it a work period and
        /// then queries WorkHistory for results.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Work period handed to the engine; SetupTest replaces it with a new instance built from
        /// the current fields.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Exposed as a settable property, so a different ICalculationEngine implementation can be
        /// swapped in before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set 
            {
                _workPeriod = value;
            }
        }

        /// <summary>
        /// Fixes the engine implementation for this fixture; every test runs against it unless the
        /// property is reassigned.
        /// </summary>
        public GarvoVex_AcceptanceTest2015_01_2215_59()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Builds the engine input from the fields filled by SetupEmployee; it must be called after
        /// SetupEmployee, or the period would carry nulls and default dates.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) 
                WorkPeriod = null;
            // The window given to the engine runs from Jan 3 00:00:00 to Jan 7 23:59:59. Each end
            // gets one extra day, so events near the edges of the tested span still fall inside
            // it.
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
        /// Fills the attendance type catalogue the engine uses to classify intervals. The tests
        /// look totals up by the Code strings "PR" and "N1" defined here.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setup never adds duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
                                             
            // Type 1 (code PR) counts toward work time; the test on PR attendance reads it back.
            // Period types carry a BeginEventId, and the ids run from 1 to 18 across the list.
            _attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here, entries of PeriodType Day use BeginEventId -1 instead of an event id,
            // unlike the Period entries above.
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids jump from 24 to 32, so AttendanceTypeId is not a dense index and lookups must
            // match on the id or code, not on position.
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            
        }
        /// <summary>
        /// Builds every input for the scenario: employee and calendar, attendance types, the event
        /// list, an empty absence list, one holiday and an empty pair list.
        /// </summary>
        private void SetupEmployee()
        {
            //FirstShift && LastShift
            _fromDateTime = new DateTime(2015, 1, 4, 0, 0, 0);
            // The tested span is Jan 4 to Jan 6, but the calendar defines only Jan 5. Jan 6 is
            // listed as a holiday, and Jan 4 has neither a definition nor events.
            _toDateTime = new DateTime(2015, 1, 6, 23, 59, 59);

            // EmploymentDate and DismissDate are both DateTime.MinValue, and CalendarDays starts
            // empty; the day definition is added to it further down.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "1234567891011",
                LastName = "Testowa",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "test godziny nocne",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Defines Jan 5 as a fixed work day from 10:00 to 18:00 with an 8 h norm. Night time
            // runs from 22:00 to 06:00, wrapping past midnight. Time-of-day fields use placeholder
            // dates such as 2001-01-01, and only WorkDayDate carries the real day. Precision
            // rounding is disabled, so the 30-minute precision values are set but off.
            var calendarWorkDayDef1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 1, 5, 0, 0, 0),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "roboczy 10-18(nadg stałe)",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 23, 59, 0),
                StartWork = new DateTime(2001, 1, 1, 10, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 18, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2000, 1, 1, 23, 59, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001, 1, 1, 10, 0, 0),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 18, 0, 0),
                SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds an N1 overtime window from 18:00 to 23:59. The expected N1 total in the last
            // test, 5 h 10 min, equals the time booked after 18:00 on Jan 5: 18:00–18:10,
            // 18:20–22:10 and 22:20–23:30 give 10 + 230 + 70 = 310 minutes.
            calendarWorkDayDef1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
                EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),
                AttendanceType =
                    new TaAttendancePeriod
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
                    },
                Trim = false
            });
            // Adds the only calendar day; without it the engine would have no definition for Jan 5
            // at all.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef1);

            //AttendanceTypes
            setupAttendanceTypes();

            //Events
            _events = new List<TaEvent>();
            // Events are listed in date order, but EventIDs are not sequential. Controller "1"
            // with PredefinedCode "WE" marks an entry, and controller "2" with "WY" marks an exit.
            // On Jan 5 they form three entry/exit pairs: 10:15–18:10, 18:20–22:10 and 22:20–23:30.
            _events.Add(new TaEvent()
                {EventID = 3, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 10, 15, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
            _events.Add(new TaEvent()
                {EventID = 11, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 18, 10, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});
            _events.Add(new TaEvent()
                {EventID = 12, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 18, 20, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
            _events.Add(new TaEvent()
                {EventID = 13, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 22, 10, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});
            _events.Add(new TaEvent()
                {EventID = 14, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 22, 20, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
            _events.Add(new TaEvent()
                {EventID = 4, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 5, 23, 30, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});
            // The pair on Jan 6, the holiday, runs from 10:00 to 23:15, i.e. 13 h 15 min. None of
            // the expected totals include it: 12 h 55 min is exactly the sum of the three Jan 5
            // pairs.
            _events.Add(new TaEvent()
                {EventID = 5, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 6, 10, 0, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE"}});
            _events.Add(new TaEvent()
                {EventID = 6, AnEmployee = _employee, EventController = new TaControlPoint() {ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0}, 
                    EventDate = new DateTime(2015, 1, 6, 23, 15, 0), IsDeleted = false, TaType = new TaEventType() {EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY"}});

            // No absences, so every figure the tests check comes only from the events.
            _absences = new List<TAAbsence>();

            //Holidays
            _holidays = new List<TaHoliday>();
            // Jan 6 is marked as a holiday; it is the day of the last entry/exit pair.
            _holidays.Add(new TaHoliday {HolidayName = "", HolidayDate = new DateTime(2015, 1, 6, 0, 0, 0)});

            // Empty list of type pairs; it is still set so the work period gets a non-null
            // collection.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Every test repeats the same setup → calculate → query sequence. CalculateWorkResults
        /// must run before WorkHistory is read.
        /// </summary>
        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsWorkTimeOK()
        {
            // SetupEmployee comes first because SetupTest reads the fields it fills.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var calctimeperiod = workHistory.GetCalcTimePeriod();
            // Expected 12 h 55 min equals 7:55 + 3:50 + 1:10, the three Jan 5 pairs (10:15–18:10,
            // 18:20–22:10, 22:20–23:30).
            Assert.AreEqual(new TimeSpan(12, 55, 0), calctimeperiod);
        }

        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var totaltimeperiod = workHistory.GetTimePeriod();
            // The overall time period is expected to equal the calculated work time, 12 h 55 min.
            // The breaks 18:10–18:20 and 22:10–22:20 are excluded from both totals.
            Assert.AreEqual(new TimeSpan(12, 55, 0), totaltimeperiod);
        }
        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var attendance = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // The PR total is 7 h 45 min, from the 10:15 entry to the 18:00 end of the scheduled
            // day. This is 15 minutes short of the 8 h norm because of the late entry.
            Assert.AreEqual(new TimeSpan(7, 45, 0), attendance);
        }

        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var AsNight = workHistory.GetNightTime();
            // The 22:00–06:00 night window covers 22:00–22:10 and 22:20–23:30 on Jan 5, which is
            // 10 + 70 = 80 minutes, or 1 h 20 min.
            Assert.AreEqual(new TimeSpan(1, 20, 0), AsNight);
        }

        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtime = workHistory.GetOvertimesSum();
            // All overtime together is expected to be 5 h 10 min, the time after 18:00 on Jan 5
            // (10 + 230 + 70 minutes).
            Assert.AreEqual(new TimeSpan(5, 10, 0), overtime);
        }

        [Test]
        public void GarvoVex2015_01_04_2015_01_06IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var overtimeN1 = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // The whole overtime sum is expected under code N1, matching the single N1 overtime
            // window in the day definition.
            Assert.AreEqual(new TimeSpan(5, 10, 0), overtimeN1);
        }
    }
}
