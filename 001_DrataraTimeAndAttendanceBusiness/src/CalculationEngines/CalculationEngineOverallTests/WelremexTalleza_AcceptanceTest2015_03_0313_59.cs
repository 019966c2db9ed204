/*
 * Runs the calculation engine over three days of entry and exit events for one employee and checks
 * the totals it reports. SetupEmployee fills the fixture fields: an employee whose calendar holds
 * one day definition, the attendance-type table, six events, and empty absence, holiday and pair
 * lists. SetupTest then wraps those fields into a TaWorkPeriod widened by a day at each end. Each
 * test runs both setups in that order, calls CalculateWorkResults, and only then reads
 * WorkHistory. The four expected values agree with one another: 6:00 of PR plus 2:15 of N1 makes
 * up the 8:15 total.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of a fixture for all its tests, so these fields and
    /// the engine are shared between test methods. Every test calls SetupEmployee and SetupTest
    /// again, so each one gets new lists and a new work period.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_03_0313_59
    {
        #region Parameters for tests

        /// <summary>
        /// The same employee object is referenced by the work period and by the AnEmployee field of
        /// every event.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// The first and last day covered by the events, before SetupTest widens them by one day on
        /// each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// These lists are handed to the work period as references, not copies, so the engine
        /// receives the very objects built in SetupEmployee.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type table that supplies the codes the tests query, such as "PR" and
        /// "N1".
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        /// <summary>
        /// Public and settable, so another ICalculationEngine can be assigned before a test runs;
        /// otherwise the constructor's choice is used.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by every SetupTest call and passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public WelremexTalleza_AcceptanceTest2015_03_0313_59()
        {
            // One engine instance is created per fixture instance, so the same object handles
            // every test in this class.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Requires SetupEmployee to have run first. Otherwise _fromDateTime still holds
        /// DateTime.MinValue, AddDays(-1) throws ArgumentOutOfRangeException, and the list fields
        /// are still null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The window is widened by a day at each end. Midnight of the first event day becomes
            // midnight of the day before, and 23:59 of the last day becomes 23:59 of the day
            // after, giving a span of 4 days 23:59 instead of 2 days 23:59.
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
        /// Builds 34 attendance types with non-contiguous ids: 1–24, 32–36 and 66–70. Period-type
        /// entries carry a positive BeginEventId, while the Day-type entries (ids 12–22) all use
        /// -1.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Id 1 carries code "PR", the code whose summed time IsWorkTimeAttendanceOK expects to
            // be 6:00.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            // ToWorkTime is false only for ids 2, 5, 11, 12 and 18; every other type is flagged as
            // counting towards work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = (false), ToLeaveAllowance = (false) });
            // Id 6 carries code "N1", which IsOvertimeN1OK queries. The day definition's overtime
            // interval builds its own object with these same field values.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = (false), ToLeaveAllowance = (false) });
            // The first of eleven Day-type entries. Each of them has BeginEventId -1, whereas
            // every Period-type entry names a positive event id.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            // This initializer merely continues on the next line; it is a single Add call like the
            // others.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136
                , PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            // Ids 23 and 24 return to the Period type, with begin event ids 12 and 18.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            // Ids 66–70 are the only entries with an empty PredefinedCode, so they are
            // distinguishable solely by Code and id.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) });
        }

        /// <summary>
        /// Fills every field that SetupTest reads, including the attendance types through
        /// setupAttendanceTypes, so calling it first is enough to make SetupTest safe.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers three calendar days of events.
            _fromDateTime = new DateTime(2013, 1, 7, 0, 0, 0);
            // The end is 23:59:00, not 23:59:59, so the final seconds of the last day fall outside
            // this bound before widening.
            _toDateTime = new DateTime(2013, 1, 9, 23, 59, 00);
            // The calendar starts with an empty CalendarDays list; the single day definition is
            // appended after it is built.
            this._employee = new TaEmployee
                             {
                                 EmployeeId = 5,
                                 EmployeeTaid = "006",
                                 LastName = "Testowy",
                                 FirstName = "Jan",
                                 Calendar = new TaCalendar
                                            {
                                                CalendarId = 16,
                                                CalendarName = "Produkcja II",
                                                CalendarYear = 2013,
                                                CalendarDays = new List<TaCalendarWorkDayDef>()
                                            },
                                Groupid = 3,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                             };


            // This is the only calendar entry, for the middle event day; the first and third event
            // days have no definition in this list. Times sit on a fixed base day: DayDefBegin at
            // 12:00 to the next base midnight spans 12 hours, and StartWork to EndWork spans the
            // full 24 hours against an 8-hour WorkHoursNorm. The precision and margin values
            // (30/15 and 5/3) are handed to the engine unchanged.
            TaCalendarWorkDayDef temp1 = new TaCalendarWorkDayDef
                                         {
                                             WorkDayDate = new DateTime(2013, 1, 8, 0, 0, 0),
                                             DayDefinitionId = 12,
                                             Code = "Z2",
                                             Name = "Zmiana 14:00-22:00",
                                             ColorCode = 76,
                                             WorkDayType = TaWorkDayType.WorkDay,
                                             WorkingTimeType = TaWorkingTimeType.Flexible,
                                             DayDefBegin = new DateTime(2001, 1, 1, 12, 0, 0),
                                             DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
                                             StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                                             EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                                             TimeForExit = 90,
                                             LaterExitTime = DateTime.MinValue,
                                             EarlierEntryTime = DateTime.MinValue,
                                             OvertimeCalcType = 1,
                                             WorkHoursNorm = new TimeSpan(8, 0, 0),
                                             NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                                             NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                                             NumberOfShifts = 0,
                                             BegFirstShiftDate = DateTime.MinValue,
                                             BegEndWorkHour = new DateTime(2001, 1, 1, 05, 0, 0),
                                             BeginWorkPrecisionEnabled = true,
                                             EndWorkPrecisionEnabled = true,
                                             BeginWorkPresision = 30,
                                             EndWorkPrecision = 15,
                                             BeginWorkMargin = 5,
                                             EndWorkMargin = 3,
                                             DelayAfterTime = DateTime.MinValue,
                                             EarlierExitBeforeTime = DateTime.MinValue,
                                             SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                             Breaks = new List<TaAttendanceInterval>(),
                                             Overtimes = new List<TaAttendanceInterval>(),
                                             Shifts = new List<TaAttendanceInterval>(),
                                             ListNormativeMinConstraints = new List<TaConstraint>(),
                                             ListNormativeMaxConstraints = new List<TaConstraint>()
                                         };

            // Adds a single overtime interval tagged with an N1 attendance type whose begin and
            // end are the same instant. The attendance type is a separate object, not the instance
            // held in _attendancetypes, even though its field values match id 6.
            temp1.Overtimes.Add(
                new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 03, 3, 6, 0, 0),
                    EndInterval = new DateTime(2015, 03, 3, 6, 0, 0),
                    AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = (false), ToLeaveAllowance = (false) },
                    Trim = false,
                });

            // Attached only after temp1 is fully built, including its overtime interval.
            this._employee.Calendar.CalendarDays.Add(temp1);

            // Builds the type table here so that one call to SetupEmployee prepares everything
            // SetupTest copies.
            setupAttendanceTypes();
            // Six events in time order, alternating entry type 1 ("WE", point "1") and exit type 2
            // ("WY", point "2"). The raw spans are 14:00:50–22:17:00 = 8:16:10, 13:58:10–22:20:40
            // = 8:22:30, and 13:51:10–22:27:10 = 8:36:00. Each of them is longer than the 8:15
            // total asserted.
            this._events = new List<TaEvent>();
           this._events.Add(new TaEvent { EventID = 239, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 7, 14, 0, 50), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = (true), PredefinedCode = "WE" } });
            this._events.Add(new TaEvent { EventID = 240, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 7, 22, 17, 0), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = (true), PredefinedCode = "WY" } });
            // The middle day's pair, the only one falling on a date that has a calendar
            // definition.
            this._events.Add(new TaEvent { EventID = 241, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 8, 13, 58, 10), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = (true), PredefinedCode = "WE" } });
            this._events.Add(new TaEvent { EventID = 242, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 8, 22, 20, 40), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = (true), PredefinedCode = "WY" } });
            // The third day's pair starts earliest and ends latest of the three, giving the
            // longest raw span.
            this._events.Add(new TaEvent { EventID = 243, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 9, 13, 51, 10), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = (true), PredefinedCode = "WE" } });
            this._events.Add(new TaEvent { EventID = 244, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = (false), AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 9, 22, 27, 10), IsDeleted = (false), TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = (true), PredefinedCode = "WY" } });
            // Absences, holidays and attendance-type pairs are supplied as empty lists rather than
            // null, so the work period carries none of them.
            this._absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();

         }

        /// <summary>
        /// Checks the overall calculated time for the whole period.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_07_2013_01_09IsWorkTimeOK()
        {
            // Both setups are repeated in this order in every test, so no test depends on another
            // having run first.
            SetupEmployee();
            SetupTest();

            // Must run before WorkHistory is read; the history is taken from the engine after this
            // call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workH = CalculationEngine.WorkHistory();
            TimeSpan res = workH.GetCalcTimePeriod();
            // 8:15 equals the PR figure of 6:00 plus the N1 figure of 2:15 asserted in the other
            // tests.
            Assert.AreEqual(new TimeSpan(8, 15, 0), res);
        }

        /// <summary>
        /// Checks the time summed for attendance code "PR" alone.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_07_2013_01_09IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workH = CalculationEngine.WorkHistory();
            // The string must match a Code in the type table; "PR" is id 1 there.
            TimeSpan res = workH.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(6, 0, 0), res);
        }

        /// <summary>
        /// Checks the total of all overtime across the period.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_07_2013_01_09IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workH = CalculationEngine.WorkHistory();
            TimeSpan res = workH.GetOvertimesSum();
            // Equals the N1 figure asserted in the next test, so these expectations assign the
            // whole 2:15 of overtime to N1 and none to N2–N5.
            Assert.AreEqual(new TimeSpan(2, 15, 0), res);
        }

        /// <summary>
        /// Checks the time summed for attendance code "N1".
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_07_2013_01_09IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory workH = CalculationEngine.WorkHistory();
            // "N1" is the code of id 6, the same values used for the overtime interval in the day
            // definition.
            TimeSpan res = workH.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(2, 15, 0), res);
        }
    }
}
