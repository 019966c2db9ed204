/*
 * Builds one employee with three days of entry and exit events and a calendar holding a single
 * flexible work day, runs the calculation engine over them, and checks the total time it computes.
 * SetupEmployee fills the private fields: date range, employee and calendar, attendance types,
 * events, and empty absence, holiday and pair lists. SetupTest then copies those fields into a
 * TaWorkPeriod whose range is widened by one day on each side. The test passes that period to the
 * engine and reads the result back from the same engine's work history. SetupEmployee must run
 * before SetupTest, because SetupTest only reads the fields that SetupEmployee assigns.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture for one acceptance scenario. The engine instance is created in the
    /// constructor, so every test in this fixture shares that one engine object. The test rebuilds
    /// the employee, events and work period each time it runs.
    /// </summary>
    [TestFixture]
    public class KrystynaDąbkowska_AcceptanceTest2014_08_2714_15
    {
        /// <summary>
        /// Scenario inputs that SetupEmployee fills and SetupTest copies into WorkPeriod. They stay
        /// null or default until SetupEmployee runs.
        /// </summary>
        private TaEmployee _employee;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #region properties

        /// <summary>
        /// Typed as the interface, so any ICalculationEngine implementation can be assigned. The
        /// test only calls CalculateWorkResults and then WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest on each run from the scenario fields. It is the single object
        /// handed to the engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region test initialization

        public KrystynaDąbkowska_AcceptanceTest2014_08_2714_15()
        {
            // The engine is created once per fixture instance, not per test. Any state it keeps
            // between calls would carry over if more tests were added to this class.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Copies the scenario fields into a new TaWorkPeriod. It depends on SetupEmployee having
        /// run first: if _fromDateTime were still default(DateTime), which is DateTime.MinValue,
        /// AddDays(-1.0) would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range handed to the engine runs from midnight of the day before the first day to
            // 23:59:59 of the day after the last day. For example, a first day starting at
            // 00:00:00 becomes 00:00:00 one day earlier.
            var adjustedFromDateTime = _fromDateTime.AddDays(-1.0);
            var adjustedToDateTime = _toDateTime.AddDays(1.0);

            // The lists are assigned by reference, so WorkPeriod shares the same list instances
            // that SetupEmployee created. Changing a field's list after this point would also
            // change what WorkPeriod holds.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = _employee,

                                 FromDateTime = adjustedFromDateTime,
                                 ToDateTime = adjustedToDateTime,

                                 Holidays = _holidays,
                                 EventsList = _events,
                                 Absences = _absences,
                                 AttendanceTypes = _attendancetypes,
                                 AttendanceTypesPairs = _attendanceTypesPairs
                             };
        }

        /// <summary>
        /// Fills the attendance-type catalogue that goes into WorkPeriod.AttendanceTypes.
        /// Period-type entries carry a positive BeginEventId. Most Day-type entries carry -1, but
        /// the entry with id 60 carries 32. Ids are not contiguous: they jump from 24 to 32 and
        /// from 36 to 59.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Id 1 has the same values as the attendance type built inline for the calendar shift
            // in SetupEmployee. The two are separate objects, so any comparison between them by
            // reference would not match.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            // The last three entries (ids 59, 60 and 61) have an empty PredefinedCode, unlike
            // every earlier entry. Code that looks types up by predefined code would not find
            // them.
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 59, Code = "UPK", Name = "Opieka nad dzieckiem (zdrowym)", ShortName = "", Color = 2, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod{AttendanceTypeId = 60, Code = "OD", Name = "Wolne (odbior dnia)", ShortName = "", Color = 38, PeriodType = TaAttendancePeriodType.Day, BeginEventId = 32, PredefinedCode = "", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 61, Code = "UMO", Name = "Urlop ojcowski", ShortName = "", Color = 31, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});

        }

        /// <summary>
        /// Sets the scenario range, builds the employee with its calendar, fills the attendance
        /// types and events, and creates empty absence, holiday and pair lists. Those lists are
        /// empty rather than null.
        /// </summary>
        private void SetupEmployee()
        {
            // The range starts at midnight of the first day and ends at 23:59:59 of the third.
            // SetupTest then widens it by one day on each side.
            _fromDateTime = new System.DateTime(2014, 07, 11, 00, 00, 00);
            _toDateTime = new System.DateTime(2014, 07, 13, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list. Only the single day added below
            // is ever put into it, so the first and third days of the range have no calendar
            // definition. EmploymentDate and DismissDate are both left at DateTime.MinValue.
            _employee = new TaEmployee { EmployeeId = 54, EmployeeTaid = "20089", LastName = @"Nowak", FirstName = @"Anna", Calendar = new TaCalendar { CalendarId = 5, CalendarName = "Zmianowy", CalendarYear = 2014, CalendarDays = new List<TaCalendarWorkDayDef>() }, Groupid = 6, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue };

            // The calendar definition for the second day only. DayDefBegin and DayDefEnd sit on a
            // reference date from a different year and carry times of day: the day runs from 05:00
            // to 06:00 the next morning, 25 hours in all. WorkHoursNorm is 8 hours. Both precision
            // flags are false, so the precision values next to them are set but disabled.
            var calendarDay8861 = new TaCalendarWorkDayDef { WorkDayDate = new System.DateTime(2014, 07, 12, 00, 00, 00), DayDefinitionId = 13, Code = "DZD", Name = "Dzień zmienny dodatkowy", ColorCode = 100, WorkDayType = TaWorkDayType.AdditionalWorkDay, WorkingTimeType = TaWorkingTimeType.Flexible, DayDefBegin = new System.DateTime(2006, 11, 20, 05, 00, 00), DayDefEnd = new System.DateTime(2006, 11, 21, 06, 00, 00), StartWork = DateTime.MinValue, EndWork = new DateTime(1, 1, 2, 0, 0, 0), TimeForExit = 10, LaterExitTime = DateTime.MinValue, EarlierEntryTime = DateTime.MinValue, OvertimeCalcType = 0, WorkHoursNorm = new System.TimeSpan(0, 8, 0, 0), NightTimeBegin = new System.DateTime(2006, 11, 20, 22, 00, 00), NightTimeEnd = new System.DateTime(2006, 11, 20, 06, 00, 00), NumberOfShifts = 0, BegFirstShiftDate = DateTime.MinValue, BegEndWorkHour = new DateTime(2001, 1, 1, 0, 1, 0), BeginWorkPrecisionEnabled = false, EndWorkPrecisionEnabled = false, BeginWorkPresision = 30, EndWorkPrecision = 15, BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>(), };

            // One shift from 05:00 to 13:00 on the same reference date, which is 8 hours and
            // matches WorkHoursNorm. Its attendance type is a fresh object with the same values as
            // catalogue entry id 1, not the instance stored in _attendancetypes.
            calendarDay8861.Shifts.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaShift, BeginInterval = new DateTime(2006, 11, 20, 05, 00, 00), EndInterval = new DateTime(2006, 11, 20, 13, 00, 00), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false });
            
            // The day is added after it is fully built, including its shift. The employee's
            // calendar therefore holds exactly one day with exactly one shift.
            _employee.Calendar.CalendarDays.Add(calendarDay8861);

            // Called here so that _attendancetypes is filled before SetupTest copies it into
            // WorkPeriod.
            setupAttendanceTypes();

            // Twelve events in time order. They alternate between an entry type (EventTypeId 1,
            // controller "10") and an exit type (EventTypeId 2, controller "9"), and each one
            // references the same _employee instance.
            _events = new List<TaEvent>();

            // First day, two pairs: 13:52:40 to 17:05:30 is 3:12:50, and 17:30:30 to 21:57:50 is
            // 4:27:20. Together that is 7:40:10 of raw presence.
            _events.Add(new TaEvent { EventID = 115228, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 11, 13, 52, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115322, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 11, 17, 05, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });
            _events.Add(new TaEvent { EventID = 115327, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 11, 17, 30, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115403, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 11, 21, 57, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });

            // Second day, three pairs: 05:49:30 to 07:09:50 is 1:20:20, 07:27:30 to 10:08:20 is
            // 2:40:50, and 10:30:10 to 13:57:50 is 3:27:40. Together that is 7:28:50, starting
            // 10:30 after the 05:00 shift start.
            _events.Add(new TaEvent { EventID = 115496, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 05, 49, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115543, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 07, 09, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });
            _events.Add(new TaEvent { EventID = 115545, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 07, 27, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115592, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 10, 08, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });
            _events.Add(new TaEvent { EventID = 115596, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 10, 30, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115674, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 13, 57, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });
            // This entry at 21:52:40 on the second day pairs with the exit at 05:59:10 on the
            // third day. That pair crosses midnight and lasts 8:06:30.
            _events.Add(new TaEvent { EventID = 115813, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "10", Address = 0, Name = "RCP SOC WEJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 12, 21, 52, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = @"Wejście", Predefined = true, PredefinedCode = @"WE" } });
            _events.Add(new TaEvent { EventID = 115927, AnEmployee = _employee, EventController = new TaControlPoint() { ControlPointId = 0, ControlPointTaid = "9", Address = 0, Name = "RCP SOC WYJ", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new System.DateTime(2014, 07, 13, 05, 59, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = @"Wyjście", Predefined = true, PredefinedCode = @"WY" } });

            // No absences, holidays or attendance-type pairs are defined. The engine receives
            // empty lists, not nulls, for all three.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        /// <summary>
        /// Runs the full flow: build the inputs, build the work period, calculate, and read the
        /// total from the work history. The expected value is compared exactly, as a TimeSpan
        /// including seconds.
        /// </summary>
        [Test]
        public void KrystynaDąbkowska2014_07_11_2014_07_13IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // The calculation must run before WorkHistory is read. The history is taken from this
            // same engine instance afterwards.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var aWorkHistory = CalculationEngine.WorkHistory();
            var aResult = aWorkHistory.GetCalcTimePeriod();
            // TimeSpan(15, 35, 00) is 15 hours 35 minutes with zero seconds. The raw pair
            // durations above add up to 7:40:10 on the first day, 7:28:50 on the second day and
            // 8:06:30 overnight. So the expected total is not the plain sum of all pairs, which
            // would be 23:15:30.
            Assert.AreEqual(new TimeSpan(15,35,00), aResult);
        }
    }
}
