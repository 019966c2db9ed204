/*
 * An NUnit acceptance test feeds one employee's calendar, attendance types and clock events into
 * the time and attendance calculation engine and checks the totals it reports. Each test calls
 * SetupEmployee to build the employee, the event list and the empty absence, holiday and pair
 * lists, then SetupTest to pack them into a TaWorkPeriod. It then runs CalculateWorkResults on
 * that period and reads the result back through WorkHistory. The fixture's fields are the shared
 * state between these steps, so the setup methods must run in that order before the engine is
 * called.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using System.Collections.Generic;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Each test rebuilds every input from scratch, so no test depends on data left over by
    /// another; only the engine instance carries across tests.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_1711_01
    {
        /// <summary>
        /// The employee handed to the work period. Its calendar and its limits on time per
        /// attendance type come from SetupEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the span the test covers, set by SetupEmployee. SetupTest moves it back one day
        /// before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the covered span, also set by SetupEmployee. SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// The holiday list given to the engine. SetupEmployee leaves it empty, so no day in the
        /// span is treated as a holiday input.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The raw clock events, in time order. The engine turns these into the periods whose
        /// totals the tests check.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// The absence list. SetupEmployee always leaves it empty, so the results depend only on
        /// the events and the calendar.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The catalogue of attendance types, keyed by AttendanceTypeId and linked to event types
        /// through BeginEventId. It is filled by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// The attendance type pairs passed to the engine. SetupEmployee leaves the list empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// The engine under test, created once in the constructor.
        /// </summary>
        private ICalculationEngine _ce;
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Exposes the engine so the tests call it through the interface rather than the concrete
        /// class.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _ce; }
            set { _ce = value; }
        }

        /// <summary>
        /// The assembled input for the engine. SetupTest replaces it on every test, so a test never
        /// sees the previous test's period.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// NUnit normally runs all tests of a fixture on one instance, so this single engine serves
        /// the three tests in turn. Each test still passes in its own freshly built WorkPeriod.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_1711_01()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        private void SetupTest()
        {
            // Clearing first has no effect on the result, because the property is reassigned just
            // below in every case.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // The window given to the engine is one day wider on each side than the fields. With
            // the values from SetupEmployee it runs from 2 January 2013 00:00:00 to 6 January 2013
            // 23:59:59. The lists are passed by reference, so the period holds the same list
            // objects as the fixture fields. This method must run after SetupEmployee, or the
            // period would get default dates and null lists.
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
        /// Builds the attendance type catalogue. Types with PeriodType Period name a BeginEventId
        /// that ties them to an event type. Types with PeriodType Day use -1 there and have no
        /// starting event. The ToWorkTime flag varies per type, for example true for "PR" and false
        /// for "PP".
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1 "PR" starts on event type 1, the type of the plain entry events in the list
            // below, and counts toward work time. The "PR" tests query their sum by this Code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Type 2 "PP" starts on event type 2, the type of the exit events below. ToWorkTime is
            // false here, unlike type 1.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Type 4 "SN" starts on event type 4, the same EventTypeId as the single mid-morning
            // event on 4 January.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // This is the first of the day-based types. They have BeginEventId -1, so no clock
            // event opens them. Absences would normally supply them, but the absence list here is
            // empty.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // From here on the ids are no longer consecutive (24, then 32 to 36, then 66 to 70).
            // Lookups must use AttendanceTypeId rather than list position.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // These last five entries have an empty PredefinedCode and differ from one another
            // only by their own Code and their BeginEventIds 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Sets the date range and builds the employee with a calendar that has one day definition
        /// and two caps on time per type. It then fills the type catalogue, writes the seven clock
        /// events and creates empty absence, holiday and pair lists. It must run before SetupTest,
        /// which reads every field set here.
        /// </summary>
        private void SetupEmployee()
        {
            // Starts at midnight on 3 January 2013.
            _fromDateTime = new DateTime(2013, 1, 3, 0, 0, 0);
            // Ends one second before midnight on 5 January, so the range holds three calendar
            // days.
            _toDateTime = new DateTime(2013, 1, 5, 23, 59, 59);
            // The calendar holds a day definition only for 4 January 2013. The events on 3 January
            // fall on a date with no entry in CalendarDays.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowicki",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                    {
                        new TaCalendarWorkDayDef
                        {
                            // The times in this definition all sit on the carrier date 2001-01-01,
                            // except EndWork, which is midnight on 2001-01-02, a full day after
                            // StartWork. The day window DayDefBegin to DayDefEnd is 05:00 to
                            // 17:00. The 4 January punches, 06:31 to 15:51:10, lie inside it.
                            // NightTimeEnd (06:00) is earlier than NightTimeBegin (22:00) on the
                            // same date.
                            WorkDayDate = new DateTime (2013,1,4,0,0,0),
                            DayDefinitionId = 2,
                            Code = "DR7",
                            Name = "Dzień roboczy 7-15",
                            ColorCode = 143,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Flexible,
                            DayDefBegin = new DateTime(2001,1,1,5,0,0),
                            DayDefEnd = new DateTime(2001,1,1,17,0,0),
                            StartWork = new DateTime(2001,1,1,0,0,0),
                            EndWork = new DateTime(2001,1,2,0,0,0),
                            TimeForExit = 90,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = DateTime.MinValue,
                            OvertimeCalcType = 0,
                            WorkHoursNorm = new TimeSpan(8,0,0),
                            NightTimeBegin = new DateTime(2001,1,1,22,0,0),
                            NightTimeEnd = new DateTime(2001,1,1,6,0,0),
                            NumberOfShifts = 0,
                            BegFirstShiftDate = DateTime.MinValue,
                            BegEndWorkHour = new DateTime(2001,1,1,5,0,0),
                            BeginWorkPrecisionEnabled = true,
                            EndWorkPrecisionEnabled = true,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = DateTime.MinValue,
                            SunAndHolidayCountBegin = new DateTime(2006,11,20,5,0,0),
                            Breaks = new List<TaAttendanceInterval>()
                            {
                                new TaAttendanceInterval { AttType = TaIntervalType.TaBreak,
                                    BeginInterval = new DateTime (2015,2,16,9,0,0),
                                    EndInterval = new DateTime(2015,2,16,9,15,0),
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
                                },
                            },
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>
                            {
                                new TaConstraint
                                {
                                    // This cap on type "PR" is 6 hours with Trim set. It is a
                                    // separate object that repeats the values of type 1 in the
                                    // catalogue, so a change to one is not seen by the other. The
                                    // 6:00 asserted as the total calculated time equals this
                                    // TimeValue.
                                    AttendancePeriod = new TaAttendancePeriod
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
                                    TimeValue = new TimeSpan(6,0,0),
                                    ActualValue = null,
                                    Trim = true
                                },
                                new TaConstraint
                                {
                                    AttendancePeriod = new TaAttendancePeriod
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
                                    TimeValue = new TimeSpan(0,10,0),
                                    ActualValue = null,
                                    Trim = true
                                }
                            },
                        }
                    }
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The catalogue is built here, after the employee, so both exist before SetupTest
            // reads them.
            setupAttendanceTypes();
            // The events are added in EventDate order, not EventID order (826 to 828 fall between
            // 101 and 102). The entries come on control points "1" and "2". Event type 1 appears
            // on entries and type 2 on exits, with one type 4 event.
            _events = new List<TaEvent>();
            // Generuj zdarzenia na poszczególne dni
            _events.Add(new TaEvent { EventID = 99, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 6, 59, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // On 3 January the entry at 06:59:50 and this exit at 15:11:00 span 8:11:10.
            _events.Add(new TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 15, 11, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // On 4 January the first span runs from this entry at 06:31:00 to the exit at
            // 09:45:50, which is 3:14:50.
            _events.Add(new TaEvent { EventID = 101, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 6, 31, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 826, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 9, 45, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // This event is type 4, "SN", at 10:02:50, 17 minutes after the previous exit. It runs
            // 9 minutes until the entry at 10:11:50, one minute under the 10-minute "SN" cap.
            _events.Add(new TaEvent { EventID = 827, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 10, 2, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined = true, PredefinedCode = "SN" } });
            _events.Add(new TaEvent { EventID = 828, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 10, 11, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // The last span runs from 10:11:50 to this exit at 15:51:10, which is 5:39:20. With
            // the earlier 3:14:50, the 4 January work spans alone come to 8:54:10, well over the
            // 6-hour "PR" cap.
            _events.Add(new TaEvent { EventID = 102, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 4, 15, 51, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // The absence, holiday and pair lists are created empty rather than left null, so
            // SetupTest passes real lists to the engine.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the engine's total calculated time for the whole period against 6:00. The raw
        /// punch spans for the two days add up to more than that.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeOK()
        {
            // The order matters: SetupEmployee fills the fields, SetupTest copies them into
            // WorkPeriod, and only then is the engine run.
            SetupEmployee();
            SetupTest();
            // The results are not returned here. They are read from the engine afterwards through
            // WorkHistory, so this call must come first.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // GetCalcTimePeriod returns the overall calculated time as a TimeSpan, compared
            // exactly, seconds included.
            TimeSpan actualIsBWorktime = workHistory.GetCalcTimePeriod();

            // 6:00 is the same value as the 6-hour TimeValue of the "PR" cap on the 4 January
            // definition.
            Assert.AreEqual(new TimeSpan(6, 0, 0), actualIsBWorktime);
        }

        /// <summary>
        /// Checks only the time assigned to attendance type "PR", as opposed to the overall total
        /// checked above.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // The type is selected by its Code string, so it must match the Code "PR" in the
            // catalogue exactly.
            TimeSpan actualIsBWorktime = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // The expected 5:50 equals the 6:00 total less the 10-minute TimeValue of the "SN"
            // cap.
            Assert.AreEqual(new TimeSpan(5, 50, 0), actualIsBWorktime);
        }

        /// <summary>
        /// Runs the same setup, engine call and "PR" query as the test before, with the same
        /// expected value.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsBWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Same Code lookup as the previous test, with the same inputs, so both tests must
            // change together if the data changes.
            TimeSpan actualIsBWorktime = workHistory.GetAttendanceSumCalcTimePeriod("PR");

            // The value is compared to the exact second, like the other assertions.
            Assert.AreEqual(new TimeSpan(5, 50, 0), actualIsBWorktime);
        }
    }
}
