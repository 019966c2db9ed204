/*
 * Acceptance test fixture that builds one employee's work calendar, attendance types, holiday and
 * clock events in memory, runs the calculation engine over them and checks the time computed for
 * single days. SetupEmployee fills the private fields with the test data, and SetupTest wraps
 * those fields into a TaWorkPeriod. Each test then calls CalculateWorkResults, reads the result
 * through WorkHistory and compares one day's total with a fixed TimeSpan. SetupEmployee must run
 * before SetupTest, and both before the engine call, because the period captures whatever the
 * fields hold at that moment. The three tests share one data set and differ only in the day and
 * the query they assert.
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
	/// Every test rebuilds all of its input from scratch through SetupEmployee and SetupTest, so no
	/// test depends on data left behind by another.
	/// </summary>
	[TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_1013_06
	{
        /// <summary>
        /// The employee under test; its Calendar carries the per-day definitions, and every event's
        /// AnEmployee points back at this same object.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the tested range, at midnight on the holiday. SetupTest moves it one day
        /// earlier before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range, set to 23:59:59 so that the last day is covered to its final second.
        /// SetupTest moves it one day later.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holds a single entry, for the first day of the range, which has no calendar day
        /// definition.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events for the three workdays, added day by day in time order.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Lookup table of attendance types. Period-type entries are tied to event types through
        /// BeginEventId, which matches an event type's EventTypeId.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
		/// <summary>
		/// Left empty by SetupEmployee, so the engine receives no attendance type pairs.
		/// </summary>
		private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The public setter lets a caller assign another ICalculationEngine after construction;
        /// the constructor assigns the default engine.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        public HerbertDalmetro_AcceptanceTest2015_02_1013_06()
		{
            // Under NUnit's default lifecycle one fixture instance runs all tests, so this single
            // engine object handles each test's CalculateWorkResults call in turn.
            CalculationEngine = new RmDrataraTaCalculationEngine();
		}

        /// <summary>
        /// Input for the engine, rebuilt by SetupTest before each calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Builds the period from the current field values and widens the range by one day on each
        /// side. Example: 00:00 on the first day to 23:59:59 on the fifth becomes 00:00 on the day
        /// before to 23:59:59 on the day after. SetupEmployee has to run first: otherwise
        /// _fromDateTime is still default(DateTime), which equals DateTime.MinValue, and
        /// AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

                // The lists are reference types, so the period shares the field lists themselves.
                // A later change to a field's list contents would show up in the period.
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
        /// Replaces the list on each call, so repeated SetupEmployee calls do not pile up
        /// duplicates. Day-type entries use BeginEventId -1 because no clock event opens them,
        /// while period-type entries name the event type that starts them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the code that the first two tests sum. Its BeginEventId 1 matches the event
            // type with id 1 used by the entry events, and ToWorkTime is true.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 4 matches the event type with id 4 logged at 12:00 on the second
            // workday. Unlike the lunch break below, this type has ToWorkTime true.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Lunch break, with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // First of the Day-type entries. From here on, entries with PeriodType Day carry
            // BeginEventId -1.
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
            // The link ids are not contiguous with the attendance type ids: this entry uses 12,
            // the next uses 18, and the user types 32 to 36 use 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 13 matches the event type with id 13 logged at 12:00 on the third
            // workday.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 15 matches the event type with id 15 logged at 14:30 on the third
            // workday.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The entries from here on have an empty PredefinedCode and BeginEventId values 39 to
            // 43. No entry in this list has BeginEventId 44, which is the event type logged at
            // 14:00 on the third workday.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

        }

	    /// <summary>
	    /// Resets every input field to a fresh data set. The employee is created first because each
	    /// day definition is added to its calendar and each event references it.
	    /// </summary>
	    private void SetupEmployee()
        {
            // Five days starting at midnight: the holiday, three workdays and a final day without
            // a calendar definition.
            _fromDateTime = new DateTime(2013, 01, 01, 0, 0, 0);
            _toDateTime = new DateTime(2013, 01, 05, 23, 59, 59);

            // CalendarDays starts as an empty list and receives one definition for each of the
            // three workdays below. Employment and dismissal dates are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Przykładowy",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {CalendarId = 15, CalendarName = "Tygodniowy 7:00 - 15:00", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };
            // The definition for the first workday. Its window runs from 04:00 to 18:00 and work
            // from 07:00 to 15:00, so the 8-hour WorkHoursNorm equals EndWork minus StartWork.
            // Night time runs from 22:00 to 06:00 across midnight. The 30-minute precision values
            // are set while both precision flags are false.
            TaCalendarWorkDayDef taCalendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013,01,02),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001,01,01,4,0,0),
                DayDefEnd = new DateTime(2001,01,01,18,0,0),
                StartWork = new DateTime(2001,01,01,7,0,0),
                EndWork = new DateTime(2001,01,01,15,00,0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm 		= new TimeSpan(8,0,0),
				NightTimeBegin 		= new DateTime(2001,01,01,22,0,0),
				NightTimeEnd 		= new DateTime(2001,01,01,6,0,0),
				NumberOfShifts 		= 0,
				BegFirstShiftDate 	= DateTime.MinValue,
				BegEndWorkHour 		= new DateTime(2001,01,01,5,0,0),
				BeginWorkPrecisionEnabled = false,
				EndWorkPrecisionEnabled = false,
				BeginWorkPresision 	= 30,
				EndWorkPrecision 	= 30,
				BeginWorkMargin 	= 5,
				EndWorkMargin 		= 3,
				DelayAfterTime 		= DateTime.MinValue,
				EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006,11,20,5,0,0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Definitions are added in date order: first, second and third workday.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);
            // Same values as the first definition except WorkDayDate. Because this is a new
            // object, its Breaks, Overtimes, Shifts and constraint lists are separate instances
            // and are not shared.
            taCalendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 03),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 01, 01, 4, 0, 0),
                DayDefEnd = new DateTime(2001, 01, 01, 18, 0, 0),
                StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                EndWork = new DateTime(2001, 01, 01, 15, 00, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Second workday added to the calendar.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);
            // Third workday definition, again identical apart from WorkDayDate.
            taCalendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 04),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 01, 01, 4, 0, 0),
                DayDefEnd = new DateTime(2001, 01, 01, 18, 0, 0),
                StartWork = new DateTime(2001, 01, 01, 7, 0, 0),
                EndWork = new DateTime(2001, 01, 01, 15, 00, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 01, 01, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };
            // Third workday added; the last day of the range is left without a definition.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);

            // The attendance types are built here, so each SetupEmployee call rebuilds them along
            // with the rest of the data.
            setupAttendanceTypes();

            // On each workday the exit event (type id 2) is flagged IsDeleted = true. As a result,
            // the last non-deleted event of the day is the one at midday or in the afternoon.
            _events = new List<TaEvent>();
            // Entry at 06:51:30, 8.5 minutes before StartWork and inside the 04:00 day window.
            _events.Add(new TaEvent { EventID=97, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="1",Address=0,Name="Wejście Biuro",IsActive=false,AttypeId=0,IpAddress="",IpPort=0}, EventDate=new DateTime(2013, 01, 02, 06, 51,30), IsDeleted=false,TaType=new TaEventType{EventTypeId=1,EventCode=0,EventName="Wejście",Predefined=true,PredefinedCode="WE"}});
            // A second entry event of the same type at 12:00, with no exit event between it and
            // the first one.
            _events.Add(new TaEvent { EventID = 825, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 02, 12, 00, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Exit at 15:20:40, flagged as deleted.
            _events.Add(new TaEvent { EventID=98, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="2",Address=0,Name="Wyjście Biuro",IsActive=false,AttypeId=0,IpAddress="",IpPort=0}, EventDate=new DateTime(2013, 01, 02, 15,20,40), IsDeleted=true,TaType=new TaEventType{EventTypeId=2,EventCode=16,EventName="Wyjście",Predefined=true,PredefinedCode="WY"}});
                        // Second workday entry at 06:59:50, ten seconds before StartWork.
                        _events.Add(new TaEvent { EventID=99, AnEmployee=_employee, EventController=new TaControlPoint {ControlPointId=0, ControlPointTaid="1",Address=0,Name="Wejście Biuro",IsActive=false,AttypeId=0,IpAddress="",IpPort=0}, EventDate=new DateTime(2013, 01, 03, 06, 59,50), IsDeleted=false,TaType=new TaEventType{EventTypeId=1,EventCode=0,EventName="Wejście",Predefined=true,PredefinedCode="WE"}});
            // Event type 4 at 12:00, which links to the attendance type with BeginEventId 4.
            _events.Add(new TaEvent { EventID = 826, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 03, 12, 00, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 4, EventCode = 18, EventName = "Przerwa śniadaniowa", Predefined=true, PredefinedCode="SN"} });
            // Exit at 15:11, flagged as deleted.
            _events.Add(new TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 03, 15, 11,0), IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined=true, PredefinedCode="WY"} }); 
            // Third workday entry at 06:31, 29 minutes before StartWork.
            _events.Add(new TaEvent { EventID = 101, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 04, 06, 31,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Event type 13 at 12:00, which links to the attendance type with BeginEventId 13.
            _events.Add(new TaEvent { EventID = 827, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 04, 12, 00, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 13, EventCode = 101, EventName = "Użytkownika1", Predefined=true,PredefinedCode="US1"} });
            // Event type 44 at 14:00, with Predefined false and an empty PredefinedCode. No
            // attendance type in the list names 44 as its BeginEventId.
            _events.Add(new TaEvent { EventID = 828, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 04, 14, 00, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 44, EventCode = 38, EventName = "Przerwa na karmienie", Predefined = false, PredefinedCode = "", } });
            // Event type 15 at 14:30, which links to the attendance type with BeginEventId 15.
            _events.Add(new TaEvent { EventID = 829, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 04, 14, 30, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 15, EventCode = 103, EventName = "Użytkownika3", Predefined=true,PredefinedCode="US3"} });
            // Exit at 15:51:10, flagged as deleted.
            _events.Add(new TaEvent { EventID = 102, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 01, 04, 15, 51,10), IsDeleted = true,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined=true, PredefinedCode="WY"} }); 


            // No absences are supplied.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            // The holiday falls at midnight on the first day of the range, which has no work day
            // definition.
            _holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2013, 01,01, 0, 0, 0) });
			// Empty list, so no attendance type pairs take part in the calculation.
			_attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }



        /// <summary>
        /// The expected 5 hours equals the span from StartWork at 07:00 to the 12:00 event. The raw
        /// span from the 06:51:30 entry to 12:00 would be 5:08:30.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_02IsWorkTimeOK()
        {
            // The order matters: data first, then the period built from it, then the calculation,
            // then the history read from the engine.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Read only after CalculateWorkResults, because the history comes from that
            // calculation.
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // Sums only periods with attendance code PR for the given day; the date is passed at
            // midnight.
            var sumWorkTime = taWorkHistory.GetAttendanceSumCalcTimePeriodForDate
                                         ("PR", new DateTime(2013, 1, 2));
            // TimeSpan equality is exact to the tick, so even a difference of a few seconds fails
            // the test.
            Assert.AreEqual(new TimeSpan(5, 0, 0), sumWorkTime);
        }


        /// <summary>
        /// The expected 5 hours again equals 07:00 to 12:00. The raw span from the 06:59:50 entry
        /// to the 12:00 event would be 5:00:10.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // The query is again restricted to code PR, so only PR periods on the second workday
            // count towards the total.
            var sumWorkTime = taWorkHistory.GetAttendanceSumCalcTimePeriodForDate
                                         ("PR", new DateTime(2013, 1, 3));
            // Both the entry and the 12:00 event differ from the first workday, yet the expected
            // PR total is the same.
            Assert.AreEqual(new TimeSpan(5, 0, 0), sumWorkTime);
        }

        /// <summary>
        /// The third workday is checked with GetCalcTimePeriodForDate, which takes no attendance
        /// code, so the total is not limited to PR. The expected 7:30 equals the span from 07:00 to
        /// the 14:30 event. The raw span from the 06:31 entry to 14:30 would be 7:59.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_04IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Same sequence as the other tests: calculate first, then read the history.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // Only the date is passed, at midnight, with no code filter.
            var sumWorkTime = taWorkHistory.GetCalcTimePeriodForDate(new DateTime(2013, 1, 4));
            // The 7:30 total is 30 minutes short of the 8-hour WorkHoursNorm set for this day.
            Assert.AreEqual(new TimeSpan(7, 30, 0), sumWorkTime);
        }
	}
}
