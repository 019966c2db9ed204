/*
 * Acceptance tests that run the time-and-attendance calculation engine on a three-day scenario for
 * one employee and check the Sunday-and-holiday time it reports. SetupEmployee fills the private
 * fields with the scenario inputs: a calendar holding one night-shift day on 4 January 2013, five
 * door events, a holiday on 5 January and the attendance type catalogue. SetupTest then wraps
 * those fields in a TaWorkPeriod. Each test calls the two setup methods in that order, passes the
 * period to CalculateWorkResults, reads the work history and compares one of four
 * Sunday-and-holiday figures with a fixed TimeSpan.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default builds one instance of this fixture for all its tests, so the engine
    /// created in the constructor is shared by them, while every test rebuilds the input fields and
    /// the work period itself.
    /// </summary>
    [TestFixture]
    public class MaciejŚwiąteczny_AcceptanceTest2014_12_1610_32
    {
        #region Members

        /// <summary>
        /// Employee built by SetupEmployee; the same instance is set as AnEmployee on every event,
        /// so all events belong to this employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario (3 January 2013, 00:00); SetupTest moves it one day earlier when
        /// building the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario (5 January 2013, 23:59:59); SetupTest moves it one day later when
        /// building the work period.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays passed to the engine; SetupEmployee fills it with a single holiday on 5 January
        /// 2013.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Door events in time order, alternating exit and entry from the first one, an exit at
        /// 07:00:05 on 3 January.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences passed to the engine; left empty in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue built by setupAttendanceTypes and passed to the engine as
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs passed to the engine; left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        #region Properties

        /// <summary>
        /// Engine under test; the tests call CalculateWorkResults on it and then read its results
        /// through WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input handed to the engine; rebuilt by SetupTest on every test from the current field
        /// values.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the engine once per fixture instance; no state is reset between tests here, so
        /// each test relies on CalculateWorkResults to produce results for the period it is given.
        /// </summary>
        public MaciejŚwiąteczny_AcceptanceTest2014_12_1610_32()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds WorkPeriod from the fields, so SetupEmployee must run first: with unset fields
        /// _fromDateTime is DateTime.MinValue and AddDays(-1) would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test before the new one is assigned.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period runs from 2 January 00:00 to 6 January 23:59:59, one day wider on each
            // side than the scenario. This keeps the night shift that starts on 4 January and ends
            // on 5 January fully inside it, along with the exit at 06:30 on 5 January.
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
        /// Fills the catalogue of attendance types that the engine uses to classify presence and
        /// absence. Ids are not contiguous (24 is followed by 32, 36 by 66). Types with
        /// PeriodType.Period name the BeginEventId that starts them. Types with PeriodType.Day use
        /// -1 there.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on each call, so calling SetupEmployee again replaces the
            // catalogue rather than appending duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Id 1 with predefined code WRK counts toward work time; id 2 (OWR) below does not.
            // These two are the basic present and away states that the scenario's entry and exit
            // events move between.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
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
            // First of the day-based types. Ids 12 to 22 have BeginEventId -1, so no event in this
            // list starts them, and none appear in the scenario's events.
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
            { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 23 and 24 are period types started by events 12 and 18; the event ids do not
            // follow the attendance type ids, as 24 maps to event 18.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 32 to 36 map to events 13 to 17 in order.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 66 to 70 carry an empty PredefinedCode and map to events 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod
            { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Fills every scenario field apart from WorkPeriod. It defines the date range, an employee
        /// whose calendar has one working day, five alternating exit and entry events, no absences,
        /// one holiday and no attendance type pairs. The catalogue is built through
        /// setupAttendanceTypes. SetupTest reads these fields, so this method must run before it.
        /// </summary>
        private void SetupEmployee()
        {
            // Scenario start at midnight on 3 January 2013.
            _fromDateTime = new DateTime(2013, 1, 3, 0, 0, 0);
            // Scenario end one second before midnight on 5 January, so the range covers three
            // whole days.
            _toDateTime = new DateTime(2013, 1, 5, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list, and only the single day
            // definition added below fills it. The 3rd and 5th have no calendar entry, while
            // events still occur on those dates.
            _employee = new TaEmployee()
            {
                EmployeeId = 20,
                EmployeeTaid = "200",
                LastName = "Świąteczny",
                FirstName = "Maciej",
                Calendar = new TaCalendar() { CalendarId = 21, CalendarName = "Tygodniowy 8:00 - 17:00", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 12,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Night-shift day definition for 4 January. Its times use 1 January 2001 as the
            // shift's own day and 2 January 2001 for times after midnight. The day window runs
            // 20:00 to 09:00 the next morning, scheduled work is 22:00 to 06:00 and the norm is 8
            // hours. Sunday and holiday counting begins at 05:00 on the day after the shift
            // starts. Both precision flags are false, so the precision values set beside them are
            // inert if the engine honours those flags.
            TaCalendarWorkDayDef d = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                DayDefinitionId = 13,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = 77,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 20, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 2, 9, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 22, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 6, 0, 0),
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
                SunAndHolidayCountBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Attaches the day definition to the employee's calendar, which is the engine's only
            // source of the planned shift.
            _employee.Calendar.CalendarDays.Add(d);

            // The catalogue is rebuilt here, so each test that calls SetupEmployee gets a fresh
            // list.
            setupAttendanceTypes();

            // The five events all use the same control point and describe two night-time
            // presences. They run from 21:45 on the 3rd to 06:10 on the 4th, and from 21:40 on the
            // 4th to 06:30 on the 5th.
            _events = new List<TaEvent>();

            // Exit (predefined code WY) at 07:00:05 on 3 January, with no earlier entry in the
            // list, so the scenario opens with the employee leaving.
            _events.Add(new TaEvent
                            {
                                EventID = 826,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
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
                                EventDate = new DateTime(2013, 1, 3, 7, 0, 5, 0),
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

            // Entry (WE) at 21:45 on 3 January, the start of a night presence on a date with no
            // calendar day definition.
            _events.Add(new TaEvent
            {
                EventID = 827,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 3, 21, 45, 0, 0),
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

            // Exit at 06:10 on 4 January, ending the presence that began at 21:45 the evening
            // before.
            _events.Add(new TaEvent
            {
                EventID = 828,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 4, 6, 10, 0, 0),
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

            // Entry at 21:40 on 4 January, 20 minutes before the 22:00 scheduled start of the
            // defined night shift.
            _events.Add(new TaEvent
            {
                EventID = 829,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 4, 21, 40, 0, 0),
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

            // Exit at 06:30 on 5 January, the holiday, 30 minutes after the 06:00 scheduled end.
            // The extra time past the shift end is what separates the 1-hour results from the
            // 1-hour-30 totals.
            _events.Add(new TaEvent
            {
                EventID = 830,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 5, 6, 30, 0, 0),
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

            // No absences, so only the events and the calendar shape the results.
            _absences = new List<TAAbsence>();

            // A new holiday list on each call keeps repeated setups from stacking duplicate
            // holidays.
            _holidays = new List<TaHoliday>();
            // Marks 5 January 2013 as a holiday. The shift that starts on the 4th runs into this
            // date, which is the only holiday time in the scenario.
            _holidays.Add(new TaHoliday() { HolidayName = "", HolidayDate = new DateTime(2013, 1, 5, 0, 0, 0) });

            // Empty list of attendance type pairs; the engine receives it as AttendanceTypesPairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Checks the Sunday-and-holiday time across the whole period. The expected 1 hour equals
        /// the span from 05:00, the count start, to 06:00, the scheduled end, on 5 January.
        /// </summary>
        [TestAttribute]
        public void MaciejŚwiąteczny2013_01_03_2013_01_05IsSunAndholidayOK()
        {
            // Builds the input fields before SetupTest reads them.
            SetupEmployee();
            SetupTest();
            // Runs the calculation; the work history is read only after this call so it reflects
            // this period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Fetches the history produced by the preceding CalculateWorkResults call.
            TaWorkHistory workHist = CalculationEngine.WorkHistory();
            
            // Whole-period Sunday-and-holiday time, as opposed to the date-specific and total
            // variants checked by the other tests.
            TimeSpan sunholiday = workHist.GetSunAndHolidays();

            // One hour is expected, with no allowance for the 30 minutes worked after the
            // scheduled 06:00 end.
            Assert.AreEqual(new TimeSpan(1, 0, 0), sunholiday);
        }

        /// <summary>
        /// Same scenario and expected value as the whole-period test, but the figure is requested
        /// for one date.
        /// </summary>
        [TestAttribute]
        public void MaciejŚwiąteczny2013_01_03_2013_01_05IsSunAndholidayOKForDate()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHist = CalculationEngine.WorkHistory();

            // The date asked for is 4 January, the day the night shift starts, even though the
            // counted time falls on the 5th. The history therefore ties this time to the shift's
            // start day.
            TimeSpan sunholiday = workHist.GetSundayAndHolidaysForDate(new DateTime(2013,1,4));

            // One hour, matching the whole-period figure because the night shift of the 4th is the
            // only one that reaches the holiday.
            Assert.AreEqual(new TimeSpan(1, 0, 0), sunholiday);
        }

        /// <summary>
        /// Checks the total Sunday-and-holiday figure across the whole period.
        /// </summary>
        [TestAttribute]
        public void MaciejŚwiąteczny2013_01_03_2013_01_05IsSunAndholidayTotalOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHist = CalculationEngine.WorkHistory();

            // Total variant of the whole-period figure, checked against a larger value than
            // GetSunAndHolidays.
            TimeSpan sunholiday = workHist.GetSunAndHolidaysTotal();

            // The expected 1 hour 30 equals the span from 05:00 to the actual exit at 06:30 on 5
            // January, so this total includes the time past the 06:00 scheduled end.
            Assert.AreEqual(new TimeSpan(1, 30, 0), sunholiday);
        }

        /// <summary>
        /// Total figure for one date, expected to equal the whole-period total.
        /// </summary>
        [TestAttribute]
        public void MaciejŚwiąteczny2013_01_03_2013_01_05IsSunAndholidayTotalOKForDate()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHist = CalculationEngine.WorkHistory();

            // Asked for 4 January, the start day of the shift, as in the other date-specific test.
            TimeSpan sunholiday = workHist.GetSundaysAndHolidaysTotalForDate(new DateTime(2013, 1, 4));

            // One hour 30 minutes, the same as GetSunAndHolidaysTotal, since the only holiday time
            // in the period comes from the shift that starts on the 4th.
            Assert.AreEqual(new TimeSpan(1, 30, 0), sunholiday);
        }

        #endregion
    }
}
