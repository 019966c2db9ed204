/*
 * Runs the time-and-attendance calculation engine on a fixed three-day scenario for one employee
 * and checks four figures in the resulting work history: calculated work time, total time,
 * overtime and the count of missing exits. SetupEmployee fills the fields with the employee, its
 * one calendar day definition, the attendance-type catalogue and six entry/exit events. SetupTest
 * then copies those fields into a new TaWorkPeriod whose range is widened by one day at each end.
 * Each test calls SetupEmployee, then SetupTest, then CalculateWorkResults, and only then reads
 * WorkHistory, so that order must be kept.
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
    /// NUnit creates one instance of a fixture by default, so the engine built in the constructor
    /// is reused by all four tests, while the input fields are rebuilt inside each test.
    /// </summary>
    [TestFixture]
    public class LandelinAldetra_AcceptanceTest2015_02_1611_36
    {

        /// <summary>
        /// The same object is put into the work period and into every event's AnEmployee, so both
        /// refer to one employee instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight of the first scenario day. SetupTest moves it back one day before handing it to
        /// the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// 23:59:59 of the last scenario day, so that day is covered up to its final second.
        /// SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Set to an empty list, so no holiday entries are supplied to the engine.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw entry and exit readings that the engine works from. The missing-exit test relies on
        /// each entry here having a later exit on the same day.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Set to an empty list, not null, so the work period always carries a collection.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue, rebuilt by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Set to an empty list, so the work period gets no type pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. Each test reads its results through WorkHistory, which is only
        /// meaningful after CalculateWorkResults has run on the current WorkPeriod.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to the engine. SetupTest replaces it with a new object on each call, so no
        /// test reuses an earlier test's period object.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public LandelinAldetra_AcceptanceTest2015_02_1611_36()
        {
            // Only ICalculationEngine members are used afterwards, so a different implementation
            // could be swapped in here without touching the tests.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee because it copies the current field values. Before that
        /// call the list and employee fields are still null and the dates are default.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // The range given to the engine is one day wider on each side than the scenario. It
            // runs from midnight of the day before the first day to 23:59:59 of the day after the
            // last. Those extra days have neither events nor calendar definitions.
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
        /// Starts a new list on every call, so repeated calls across tests don't accumulate
        /// duplicate types.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Period types carry a positive BeginEventId. The values 1 and 2 used here and on the
            // next line equal the EventTypeId values of the entry and exit events below.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // ToWorkTime is false here, while the preceding type has it true.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Of the period types with positive BeginEventId, this one and ids 2, 10 and 11 have
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Odrabianie wyjść prywatnych", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Id 10 is the same type that the overtime interval in SetupEmployee embeds as a
            // separate object with identical values. Both have ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Pobyt nie zaliczane do czasu pracy", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // Day-type entries use BeginEventId -1, and no event in this scenario has that type
            // id.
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
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids jump from 24 to 32 here, and later to 66, so a type's AttendanceTypeId is not
            // its position in the list.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // This entry and the custom entries after it have an empty PredefinedCode, unlike the
            // predefined types above.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "BL", Name = "Badania lekarskie", ShortName = "", Color = 13, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "BHP", Name = "SZKOLENIE OKRESOWE", ShortName = "", Color = 30, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "szn", Name = "Szkolenie pracownika", ShortName = "", Color = 163, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // This entry is a period type with an empty PredefinedCode and BeginEventId 41. None
            // of the events in this scenario uses that type id.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "SCP", Name = "Skrócenie czasu pracy ", ShortName = "", Color = 73, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 71, Code = "OWP", Name = "Odrabianie wyjśc prywat", ShortName = "", Color = 45, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 72, Code = "OPD", Name = "Zwolnienie lekarskie  na dziecko", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Rebuilds every scenario field from scratch. Each test calls it first, so no test starts
        /// from objects changed by an earlier test.
        /// </summary>
        private void SetupEmployee()
        {
            // The scenario covers three whole days, from midnight of the first to 23:59:59 of the
            // third.
            _fromDateTime = new DateTime(2015, 01, 12, 0, 0, 0);
            _toDateTime = new DateTime(2015, 01, 14, 23, 59, 59);
            // EmploymentDate and DismissDate stay at DateTime.MinValue. The calendar starts with
            // an empty CalendarDays list, and exactly one day is added to it below.
            _employee = new TaEmployee
            {
                EmployeeId = 13,
                EmployeeTaid = "14",
                LastName = "Aldetra",
                FirstName = "Landelin",
                Calendar = new TaCalendar
                {
                    CalendarId = 3,
                    CalendarName = "Ruchomy czas pracy ",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Only the middle scenario day gets a definition: a fixed window from 07:00 to 15:00
            // with an 8-hour norm, 15-minute precision and 5-minute margins at both ends. Its
            // readings at 06:47:20 and 15:02:50 fall inside the 04:00–21:00 day bounds but fall
            // outside the work window. The entry is 12 min 40 s early and the exit 2 min 50 s
            // late. The time fields share one date and differ only in time of day. NightTimeEnd at
            // 06:00 comes before NightTimeBegin at 22:00 on the clock.
            var day1 = new TaCalendarWorkDayDef
            {
 WorkDayDate = new DateTime(2015, 01, 13, 0, 0, 0),
                DayDefinitionId = 20,
                Code = "RCZ",
                Name = "Dzień roboczy 8h",
                ColorCode = 48,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 01, 01, 4, 00, 0),
                DayDefEnd = new DateTime(2001, 01, 01, 21, 00, 0),
                StartWork = new DateTime(2001, 01, 01, 7, 00, 0),
                EndWork = new DateTime(2001, 01, 01, 15, 00, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 01, 01, 16, 00, 0),
                EarlierEntryTime = new DateTime(2001, 01, 01, 6, 30, 0),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 00, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 00, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 6, 00, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2000, 01, 01, 6, 00, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds one overtime interval whose begin and end are equal, so it spans zero time. Its
            // date is not the day definition's date, and it embeds its own TaAttendancePeriod copy
            // of type 10 rather than the catalogue object.
            day1.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2015, 01, 29, 8, 0, 0),
                EndInterval = new DateTime(2015, 01, 29, 8, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "Pobyt nie zaliczane do czasu pracy",
                    ShortName = "",
                    Color = 4,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "OT5",
                    ToWorkTime = false,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // After this the calendar holds exactly one day definition, so the first and last
            // scenario days have events but no day definition.
            _employee.Calendar.CalendarDays.Add(day1);

            // The catalogue is built here because SetupTest, which runs next in every test, copies
            // _attendancetypes into the work period.
            setupAttendanceTypes();
            //setup events
            _events = new List<TaEvent>();
            // One entry and one exit per day, listed in time order. Entries use EventTypeId 1 and
            // exits EventTypeId 2. This first-day pair spans 06:49:10 to 14:58:40, which is 8 h 9
            // min 30 s.
            _events.Add(new TaEvent { EventID = 9395, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 12, 6, 49, 10), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 9412, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 12, 14, 58, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Middle-day pair, the only day with a calendar definition. From 06:47:20 to 15:02:50
            // is 8 h 15 min 30 s of raw presence.
            _events.Add(new TaEvent { EventID = 9432, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 13, 6, 47, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 9455, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 13, 15, 2, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Last-day pair from 06:57:20 to 14:40:40, which is 7 h 43 min 20 s. The three raw
            // spans add up to 24 h 8 min 20 s.
            _events.Add(new TaEvent { EventID = 9479, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 14, 6, 57, 20), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // EventID 130 is smaller than every earlier event's id, although this reading has the
            // latest EventDate of all six.
            _events.Add(new TaEvent { EventID = 130, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "PR602LCDv2.16.1665_1/0099/T1", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 01, 14, 14, 40, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
                        
            // The remaining inputs are empty lists rather than null, so SetupTest hands the engine
            // collections with no entries.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Calculated work time for the whole period is expected to be exactly 8 hours. That equals
        /// the middle day's WorkHoursNorm, far below the 24 h 8 min 20 s of the three raw pairs.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_12_2015_01_14IsWorkTimeOK()
        {
            // Order matters: first the fields, then the work period built from them, then the
            // calculation, and only then the history.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory th = CalculationEngine.WorkHistory();
            // The result is compared as a TimeSpan with exact equality, so any difference of even
            // one second fails the assertion.
            var time = th.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), time);
        }

        /// <summary>
        /// Total time is expected as 8 h 17 min. That is neither the middle pair's raw 8 h 15 min
        /// 30 s nor the calculated 8 hours, nor the three-day raw sum.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_12_2015_01_14IsTotalTimeOK(){
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory th = CalculationEngine.WorkHistory();
            // GetTimePeriod is a different figure from GetCalcTimePeriod in the first test, and
            // the two expected values differ by 17 minutes.
            var time = th.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 17, 0), time);

        }

        /// <summary>
        /// Zero overtime is expected although the day definition carries one overtime interval,
        /// which spans no time.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_12_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory th = CalculationEngine.WorkHistory();
            var time = th.GetOvertimesSum();
            // TimeSpan.Parse reads "0" as a whole number of days, so the expected value is
            // TimeSpan.Zero.
            Assert.AreEqual(TimeSpan.Parse("0"), time);

        }
        /// <summary>
        /// Each of the three entry events is followed by an exit event later the same day, so the
        /// expected count is 0.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_12_2015_01_14IsNoMissingExit()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory th = CalculationEngine.WorkHistory();
            // Returns a count that is compared with the integer 0, so any unmatched entry reported
            // by the history fails this test.
            var num = th.GetHowManyMissingExits();
            Assert.AreEqual(0, num);
        }
    }
}
