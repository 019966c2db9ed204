/*
 * Builds the in-memory data for one attendance calculation scenario. It creates a single employee
 * whose calendar holds twenty-one day definitions in four blocks: fixed 10–18 days, fixed 8–16
 * additional work days, flexible days and three-shift days. It also builds a chronological list of
 * twenty-four alternating entry and exit reader events, two holidays, and empty absence and
 * attendance-pair lists. SetupEmployee writes everything into instance fields, so it must run
 * before anything reads _employee, _events or _holidays. Overtime and shift intervals are attached
 * through index Count-1, which ties each one to whichever day was added just before it.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class GarvoVex_AcceptanceTest2015_01_2309_47
    {
		/// <summary>
		/// Fills the scenario fields from scratch by assigning new objects to _employee, _events,
		/// _absences, _holidays and _attendanceTypesPairs, so a second call replaces those fields
		/// rather than extending them. The steps run in a fixed order: the employee with an empty
		/// calendar, then each day entry immediately followed by its intervals, then
		/// setupAttendanceTypes, then the events, which all point at the finished _employee, and
		/// last the holidays and pair list. Reordering the day and interval blocks changes which
		/// day each interval lands on.
		/// </summary>
		private void SetupEmployee()
		{
			// Lower bound of the period, at midnight two days before the first calendar entry's
			// WorkDayDate. The first holiday added at the end of the method therefore falls inside
			// the period even though no calendar entry exists for it.
			_fromDateTime = new DateTime(2014, 12, 31, 0, 0, 0);
			// Upper bound, one second before midnight and two days after the last calendar entry.
			// From the lower bound this spans 32 days minus one second, so every day entry, every
			// event and both holidays lie inside it.
			_toDateTime = new DateTime(2015, 2, 1, 23, 59, 59);

			// EmployeeId and Groupid are both 1, and EmploymentDate and DismissDate are both
			// DateTime.MinValue. CalendarDays starts as an empty list and must exist before the
			// first Add below. Every interval block later indexes it with Count-1, so that index
			// is only valid once at least one day has been added. The calendar object is owned by
			// this employee, and every event below refers back to the same _employee reference.
			_employee = new TaEmployee
			{
				EmployeeId = 1,
				EmployeeTaid = "1234567891011",
				LastName = "Nowak",
				FirstName = "Anna",

				Calendar = new TaCalendar
				{
					CalendarId = 1,
					CalendarName = "test godziny nocne",
					CalendarYear = 2015,

					CalendarDays = new System.Collections.Generic.List<TaCalendarWorkDayDef>(),
				},

				Groupid = 1,
				EmploymentDate = DateTime.MinValue,
				DismissDate = DateTime.MinValue,
			};
			// First of six fixed 10–18 entries (DayDefinitionId 2). Time-of-day fields share one
			// reference day, so only their clock part varies between entries. StartWork 10:00 to
			// EndWork 18:00 is 8h, equal to WorkHoursNorm. DayDefBegin 06:00 to DayDefEnd 23:59
			// gives a 17h59m window. NightTimeEnd 06:00 is earlier on the clock than
			// NightTimeBegin 22:00, so the night window wraps midnight and lasts 8h. On this day
			// the events show 09:45–23:15: 13h30m present, 15 minutes before StartWork and 1h15m
			// past 22:00.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 2, 0, 0, 0),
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Attaches an N1 overtime interval (AttendanceTypeId 6, PredefinedCode OT1) to the day
			// just added, because Count-1 is that entry's index. The interval runs 18:00–23:59,
			// which is 5h59m. It starts at the clock time of EndWork. Its date is the third DD7
			// entry's day, not this entry's WorkDayDate. A new TaAttendancePeriod is built inline
			// rather than shared, so each day's overtime has its own type object.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second fixed 10–18 entry, with every field the same as the first except WorkDayDate.
			// Its events form three sessions: 10:15–18:10, 18:20–22:10 and 22:20–23:30. Two
			// 10-minute gaps separate them, and the total present time is 7h55m + 3h50m + 1h10m =
			// 12h55m. The first entry is 15 minutes after both StartWork and DelayAfterTime, which
			// are both 10:00 here.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Same N1 interval as the previous day, again created as new objects. Compared by
			// clock time only, this day's sessions inside the 18:00–23:59 span are 18:20–22:10 and
			// 22:20–23:30. That is 3h50m + 1h10m = 5h of the interval's 5h59m, because the
			// 18:10–18:20 and 22:10–22:20 gaps and the minutes after 23:30 are not covered.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Third fixed 10–18 entry. It falls on the same day as the second holiday in _holidays
			// while still typed WorkDayType.WorkDay, so this day is both scheduled and listed as a
			// holiday. Its events run from exactly 10:00 to 23:15, which is 13h15m present and
			// 1h15m inside the night window.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 6, 0, 0, 0),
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// N1 overtime for the holiday entry. Count-1 resolves to that entry only because its
			// Add call sits directly above this one. Putting another CalendarDays.Add between them
			// would move this interval onto the new day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Fourth fixed 10–18 entry. No event in _events falls on this day, so it has a
			// schedule and an overtime interval but no recorded presence. BeginWorkMargin 5 and
			// EndWorkMargin 3 match the other entries in this block, and both precision flags are
			// false even though their values are set to 30.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 7, 0, 0, 0),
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// N1 overtime for the fourth fixed 10–18 day. TimeForExit is 90 on this entry, as on
			// every calendar entry in the method. Changing the interval here changes only this
			// day's data because the objects are not shared.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Fifth fixed 10–18 entry, again with no matching events. Days that have a calendar
			// entry but no events give the scenario scheduled days without presence, alongside the
			// days that have presence.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 8, 0, 0, 0),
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// N1 overtime for the fifth fixed 10–18 day. Trim is false on every interval built in
			// this method, both overtime and shift.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Last of the fixed 10–18 entries, with no events. In this block EarlierExitBeforeTime
			// equals EndWork at 18:00 and DelayAfterTime equals StartWork at 10:00.
			// SunAndHolidayCountBegin carries a 06:00 clock time here, while the DR8 and DD8
			// entries use midnight.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 9, 0, 0, 0),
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
					LaterExitTime = DateTime.MinValue,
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

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// N1 overtime for the last fixed 10–18 day. This is the sixth identical 18:00–23:59
			// interval, one per DR7 entry. All six share the same date and clock span.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 21, 18, 0, 0),
					EndInterval = new DateTime(2015, 1, 21, 23, 59, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// First of five 8–16 entries (DayDefinitionId 3), typed AdditionalWorkDay with
			// OvertimeCalcType 1. StartWork 08:00 to EndWork 16:00 is 8h. DayDefBegin 07:00 to
			// DayDefEnd at midnight of the following reference day is a 17h window. LaterExitTime
			// 19:00 is 3h after EndWork. The events show 07:55–23:00: 15h05m present, 5 minutes
			// before StartWork, 55 minutes after DayDefBegin and 1h after NightTimeBegin.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 12, 0, 0, 0),
					DayDefinitionId = 3,
					Code = "DR8",
					Name = "roboczy 8-16(nadg zm)",
					ColorCode = 158,
					WorkDayType = TaWorkDayType.AdditionalWorkDay,
					WorkingTimeType = TaWorkingTimeType.Fixed,
					DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
					StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
					EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
					TimeForExit = 90,
					LaterExitTime = new DateTime(2001, 1, 1, 19, 0, 0),
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 1,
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
					DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// First of two overtime intervals for this DR8 day. BeginInterval and EndInterval are
			// both 08:00, so the interval spans zero minutes. Its date is the fourth DD7 entry's
			// day. Code N1, id 6, matches the type used on the fixed 10–18 days.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second overtime interval for the same DR8 day, of type N2 (AttendanceTypeId 7,
			// PredefinedCode OT2, Color 8). It spans 08:00–10:00, which is 2h. It is added after
			// the N1 interval, so Overtimes holds N1 at index 0 and N2 at index 1. Both start at
			// 08:00, the clock time of StartWork.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 10, 0, 0),

					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 7,
						Code = "N2",
						Name = "Nadgodziny 2",
						ShortName = "",
						Color = 8,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 7,
						PredefinedCode = "OT2",
						ToWorkTime = true,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second 8–16 entry. Unlike the other four DR8 entries, LaterExitTime is
			// DateTime.MinValue here instead of 19:00. The events are 12:00–22:10 and 22:20–23:30,
			// giving 10h10m + 1h10m = 11h20m. The first entry is 4h after StartWork, and 1h20m of
			// the time falls after 22:00 (10 minutes plus 1h10m).
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 13, 0, 0, 0),
					DayDefinitionId = 3,
					Code = "DR8",
					Name = "roboczy 8-16(nadg zm)",
					ColorCode = 158,
					WorkDayType = TaWorkDayType.AdditionalWorkDay,
					WorkingTimeType = TaWorkingTimeType.Fixed,
					DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
					StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
					EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 1,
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
					DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 interval at 08:00 for the second DR8 day. It is again dated on the
			// fourth DD7 entry's day, not this entry's WorkDayDate.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// 2h N2 interval for the second DR8 day. Every DR8 entry ends up with exactly this
			// N1-then-N2 pair in the same order.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 10, 0, 0),

					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 7,
						Code = "N2",
						Name = "Nadgodziny 2",
						ShortName = "",
						Color = 8,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 7,
						PredefinedCode = "OT2",
						ToWorkTime = true,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Third 8–16 entry, with LaterExitTime back at 19:00 and no events on its day.
			// EarlierExitBeforeTime is DateTime.MinValue on all DR8 entries, while DelayAfterTime
			// is 08:00, equal to StartWork.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 14, 0, 0, 0),
					DayDefinitionId = 3,
					Code = "DR8",
					Name = "roboczy 8-16(nadg zm)",
					ColorCode = 158,
					WorkDayType = TaWorkDayType.AdditionalWorkDay,
					WorkingTimeType = TaWorkingTimeType.Fixed,
					DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
					StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
					EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
					TimeForExit = 90,
					LaterExitTime = new DateTime(2001, 1, 1, 19, 0, 0),
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 1,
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
					DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the third DR8 day. It starts and ends at the same 08:00
			// instant, like every other N1 interval outside the fixed 10–18 block.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// N2 overtime of 2h for the third DR8 day. These are new objects, so they are
			// independent of the identical pairs on the other DR8 days.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 10, 0, 0),

					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 7,
						Code = "N2",
						Name = "Nadgodziny 2",
						ShortName = "",
						Color = 8,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 7,
						PredefinedCode = "OT2",
						ToWorkTime = true,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Fourth 8–16 entry, with no events. DayDefEnd is midnight of the day after the
			// reference day, so the window closes at 24:00 rather than 23:59 as on the DR7
			// entries.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 15, 0, 0, 0),
					DayDefinitionId = 3,
					Code = "DR8",
					Name = "roboczy 8-16(nadg zm)",
					ColorCode = 158,
					WorkDayType = TaWorkDayType.AdditionalWorkDay,
					WorkingTimeType = TaWorkingTimeType.Fixed,
					DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
					StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
					EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
					TimeForExit = 90,
					LaterExitTime = new DateTime(2001, 1, 1, 19, 0, 0),
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 1,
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
					DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the fourth DR8 day, attached through Count-1 to the
			// entry added just above.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// N2 overtime of 2h for the fourth DR8 day. Begin and end differ by exactly two hours
			// on the same date.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 10, 0, 0),

					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 7,
						Code = "N2",
						Name = "Nadgodziny 2",
						ShortName = "",
						Color = 8,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 7,
						PredefinedCode = "OT2",
						ToWorkTime = true,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Last 8–16 entry, with no events. After it, the DR8 block has contributed five days
			// and ten overtime intervals, two per day.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 16, 0, 0, 0),
					DayDefinitionId = 3,
					Code = "DR8",
					Name = "roboczy 8-16(nadg zm)",
					ColorCode = 158,
					WorkDayType = TaWorkDayType.AdditionalWorkDay,
					WorkingTimeType = TaWorkingTimeType.Fixed,
					DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
					StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
					EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
					TimeForExit = 90,
					LaterExitTime = new DateTime(2001, 1, 1, 19, 0, 0),
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 1,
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
					DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the last DR8 day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// N2 overtime of 2h for the last DR8 day, which completes that day's N1/N2 pair.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 10, 0, 0),

					AttendanceType = new TaAttendancePeriod
					{
						AttendanceTypeId = 7,
						Code = "N2",
						Name = "Nadgodziny 2",
						ShortName = "",
						Color = 8,
						PeriodType = TaAttendancePeriodType.Period,
						BeginEventId = 7,
						PredefinedCode = "OT2",
						ToWorkTime = true,
						Holiday = false,
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// First of five flexible entries (DayDefinitionId 4, WorkingTimeType.Flexible,
			// OvertimeCalcType 1). StartWork 00:00 to EndWork 00:00 on the next reference day is
			// 24h. DayDefBegin 06:00 to DayDefEnd 06:00 on the next day is a 24h window shifted by
			// 6h. Both precision flags are true here with values 30, and DelayAfterTime and
			// EarlierExitBeforeTime are MinValue. The events show 15:15–23:59: 8h44m, which is 44
			// minutes over the 8h norm, with 1h59m after 22:00.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 19, 0, 0, 0),
					DayDefinitionId = 4,
					Code = "DD7",
					Name = "nienormowany(nadg zm)",
					ColorCode = 78,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Flexible,
					DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 6, 0, 0),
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
					BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// The flexible days get only the zero-length N1 interval at 08:00 and no N2 interval,
			// so each DD7 entry's Overtimes list has a single element.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second flexible entry. Unlike the others, its DayDefBegin and DayDefEnd carry this
			// entry's own date and the next day's date instead of the reference day. They run
			// 06:00 to 07:00 the next morning, a 25h window. The events show 22:15 to 06:15 the
			// next morning, exactly 8h. Of that, 7h45m lies in the 22:00–06:00 night window, and
			// the exit is 45 minutes before DayDefEnd.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 20, 0, 0, 0),
					DayDefinitionId = 4,
					Code = "DD7",
					Name = "nienormowany(nadg zm)",
					ColorCode = 78,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Flexible,
					DayDefBegin = new DateTime(2015, 1, 20, 6, 0, 0),
					DayDefEnd = new DateTime(2015, 1, 21, 7, 0, 0),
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
					BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the second flexible day, dated on the fourth DD7 entry's
			// day like the others in this block.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Third flexible entry, with the usual 06:00-to-06:00 window. The six DR7 overtime
			// intervals are dated on this entry's day, 18:00–23:59, although they sit in DR7
			// entries' lists. The events here run 16:30 to 01:00 the next day: 8h30m present, 3h
			// of it after 22:00. The 01:00 exit is five hours before the 06:00 DayDefEnd clock
			// time.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 21, 0, 0, 0),
					DayDefinitionId = 4,
					Code = "DD7",
					Name = "nienormowany(nadg zm)",
					ColorCode = 78,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Flexible,
					DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 6, 0, 0),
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
					BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the third flexible day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Fourth flexible entry. The zero-length N1 and 2h N2 intervals on the DR8, DD7 and
			// DD8 entries are all dated on this day at 08:00. The events here are 21:00 to 03:00
			// the next day: 6h present, 2h under the 8h norm, with 5h in the night window
			// (22:00–03:00).
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 22, 0, 0, 0),
					DayDefinitionId = 4,
					Code = "DD7",
					Name = "nienormowany(nadg zm)",
					ColorCode = 78,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Flexible,
					DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 6, 0, 0),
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
					BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the fourth flexible day. Its date equals this entry's
			// WorkDayDate, unlike the copies on the other days.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Last flexible entry. The only event dated on this day is the 03:00 exit that follows
			// the previous evening's 21:00 entry in the list. No entry event falls on this day.
			// The 03:00 exit is three hours before this entry's 06:00 DayDefBegin clock time.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 23, 0, 0, 0),
					DayDefinitionId = 4,
					Code = "DD7",
					Name = "nienormowany(nadg zm)",
					ColorCode = 78,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Flexible,
					DayDefBegin = new DateTime(2001, 1, 1, 6, 0, 0),
					DayDefEnd = new DateTime(2001, 1, 2, 6, 0, 0),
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
					BegEndWorkHour = new DateTime(2001, 1, 1, 0, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 6, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the last flexible day. This completes the DD7 block's
			// five single-interval Overtimes lists.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// First of five three-shift entries (DayDefinitionId 5, WorkingTimeType.Shifted,
			// OvertimeCalcType 0). DayDefBegin and DayDefEnd are DateTime.MinValue. StartWork to
			// EndWork is again 24h. BegEndWorkHour is 06:00, the same clock time as the first
			// shift's start. Both precision flags are true. No events fall on any DD8 day, so
			// these entries carry schedule and shift data only.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 26, 0, 0, 0),
					DayDefinitionId = 5,
					Code = "DD8",
					Name = "3 zmiany",
					ColorCode = 102,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Shifted,
					DayDefBegin = DateTime.MinValue,
					DayDefEnd = DateTime.MinValue,
					StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
					EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 0,
					WorkHoursNorm = new TimeSpan(8, 0, 0),
					NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
					NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
					NumberOfShifts = 0,
					BegFirstShiftDate = DateTime.MinValue,
					BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the first shift day, added before the shifts. Overtimes
			// and Shifts are separate lists, so this order does not affect shift indices.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// First shift, 06:00–14:00, which is 8h, equal to WorkHoursNorm. Its type is PR
			// (AttendanceTypeId 1, PredefinedCode WRK, ToWorkTime true). It is dated on the day of
			// this entry's SunAndHolidayCountBegin, not WorkDayDate, so only the clock times line
			// up with the working day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 6, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 14, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second shift, 14:00–22:00, also 8h. It starts at the same instant the first ends,
			// with no gap or overlap between them.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 14, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 22, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Third shift, 22:00 to 06:00 the next day. It crosses midnight and matches the
			// 22:00–06:00 night window exactly. Together the three shifts cover 24h without gaps
			// and end where the first one began. They are stored in Shifts in start-time order.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 22, 0, 0),
					EndInterval = new DateTime(2008, 10, 31, 6, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Second three-shift entry, identical to the first apart from WorkDayDate. Its
			// overtime and shift intervals below are new objects, so editing them leaves the other
			// shift days unchanged.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 27, 0, 0, 0),
					DayDefinitionId = 5,
					Code = "DD8",
					Name = "3 zmiany",
					ColorCode = 102,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Shifted,
					DayDefBegin = DateTime.MinValue,
					DayDefEnd = DateTime.MinValue,
					StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
					EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 0,
					WorkHoursNorm = new TimeSpan(8, 0, 0),
					NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
					NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
					NumberOfShifts = 0,
					BegFirstShiftDate = DateTime.MinValue,
					BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the second shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Morning shift 06:00–14:00 for the second shift day, at index 0 of Shifts.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 6, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 14, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Afternoon shift 14:00–22:00 for the second shift day, at index 1.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 14, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 22, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Night shift 22:00–06:00 for the second shift day, at index 2. The end date is one
			// day after the begin date, which is what gives the 8h length.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 22, 0, 0),
					EndInterval = new DateTime(2008, 10, 31, 6, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Third three-shift entry. SunAndHolidayCountBegin here is at midnight, the same date
			// on which the shift intervals are stamped.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 28, 0, 0, 0),
					DayDefinitionId = 5,
					Code = "DD8",
					Name = "3 zmiany",
					ColorCode = 102,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Shifted,
					DayDefBegin = DateTime.MinValue,
					DayDefEnd = DateTime.MinValue,
					StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
					EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 0,
					WorkHoursNorm = new TimeSpan(8, 0, 0),
					NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
					NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
					NumberOfShifts = 0,
					BegFirstShiftDate = DateTime.MinValue,
					BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the third shift day, dated on the fourth DD7 entry's day
			// like all the others outside the DR7 block.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Morning shift for the third shift day. Each shift day repeats this 06:00–14:00,
			// 14:00–22:00, 22:00–06:00 set in the same order.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 6, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 14, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Afternoon shift for the third shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 14, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 22, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Night shift for the third shift day. It spans midnight into the following date.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 22, 0, 0),
					EndInterval = new DateTime(2008, 10, 31, 6, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Fourth three-shift entry. NightTimeBegin and NightTimeEnd are 22:00 and 06:00 on
			// every entry in the calendar, so each day's night window is the same 8h wrap-around
			// period.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 29, 0, 0, 0),
					DayDefinitionId = 5,
					Code = "DD8",
					Name = "3 zmiany",
					ColorCode = 102,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Shifted,
					DayDefBegin = DateTime.MinValue,
					DayDefEnd = DateTime.MinValue,
					StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
					EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 0,
					WorkHoursNorm = new TimeSpan(8, 0, 0),
					NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
					NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
					NumberOfShifts = 0,
					BegFirstShiftDate = DateTime.MinValue,
					BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the fourth shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Morning shift for the fourth shift day, attached through Count-1 to the entry added
			// just above.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 6, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 14, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Afternoon shift for the fourth shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 14, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 22, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Night shift for the fourth shift day. This completes its 24h of contiguous shift
			// coverage.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 22, 0, 0),
					EndInterval = new DateTime(2008, 10, 31, 6, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Last three-shift entry and last calendar entry overall. After it, CalendarDays holds
			// 21 entries: six DR7, five DR8, five DD7 and five DD8, added in WorkDayDate order.
			_employee.Calendar.CalendarDays.Add
			(
				new TaCalendarWorkDayDef
				{
					WorkDayDate = new DateTime(2015, 1, 30, 0, 0, 0),
					DayDefinitionId = 5,
					Code = "DD8",
					Name = "3 zmiany",
					ColorCode = 102,
					WorkDayType = TaWorkDayType.WorkDay,
					WorkingTimeType = TaWorkingTimeType.Shifted,
					DayDefBegin = DateTime.MinValue,
					DayDefEnd = DateTime.MinValue,
					StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
					EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
					TimeForExit = 90,
					LaterExitTime = DateTime.MinValue,
					EarlierEntryTime = DateTime.MinValue,
					OvertimeCalcType = 0,
					WorkHoursNorm = new TimeSpan(8, 0, 0),
					NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
					NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
					NumberOfShifts = 0,
					BegFirstShiftDate = DateTime.MinValue,
					BegEndWorkHour = new DateTime(2001, 1, 1, 6, 0, 0),
					BeginWorkPrecisionEnabled = true,
					EndWorkPrecisionEnabled = true,
					BeginWorkPresision = 30,
					EndWorkPrecision = 30,
					BeginWorkMargin = 5,
					EndWorkMargin = 3,
					DelayAfterTime = DateTime.MinValue,
					EarlierExitBeforeTime = DateTime.MinValue,
					SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

					Breaks = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Overtimes = new System.Collections.Generic.List<TaAttendanceInterval>(),
					Shifts = new System.Collections.Generic.List<TaAttendanceInterval>(),

					ListNormativeMinConstraints = new System.Collections.Generic.List<TaConstraint>(),
					ListNormativeMaxConstraints = new System.Collections.Generic.List<TaConstraint>(),
				}
			);
			// Zero-length N1 overtime for the last shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Overtimes.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaOvertime,
					BeginInterval = new DateTime(2015, 1, 22, 8, 0, 0),
					EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Morning shift for the last shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 6, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 14, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Afternoon shift for the last shift day.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 14, 0, 0),
					EndInterval = new DateTime(2008, 10, 30, 22, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);
			// Night shift for the last shift day. It is the final interval attached to any
			// calendar entry before events are built.
			_employee.Calendar.CalendarDays[_employee.Calendar.CalendarDays.Count-1].Shifts.Add
			(
				new TaAttendanceInterval
				{
					AttType = TaIntervalType.TaShift,
					BeginInterval = new DateTime(2008, 10, 30, 22, 0, 0),
					EndInterval = new DateTime(2008, 10, 31, 6, 0, 0),

					AttendanceType = new TaAttendancePeriod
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
						ToLeaveAllowance = false,
					},
					Trim = false,
				}
			);

			//setup attendance types for the test
            setupAttendanceTypes();


            // setup dual events
			_events = new System.Collections.Generic.List<TaEvent>();
			// The event list runs in EventDate order and strictly alternates entry (WE,
			// EventTypeId 1, EventCode 0, reader TAID 1) and exit (WY, EventTypeId 2, EventCode
			// 16, reader TAID 2). This gives twelve pairs. Each event builds its own
			// TaControlPoint and TaEventType, so events never share those objects by reference.
			// This first entry is at 09:45 on the first DR7 day, 15 minutes before StartWork.
			_events.Add
			(
				new TaEvent
				{
					EventID = 1,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 2, 9, 45, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 23:15 on the first DR7 day. With the 09:45 entry this closes a 13h30m
			// session that extends 5h15m past EndWork and 1h15m into the night window, while
			// staying before the 23:59 DayDefEnd.
			_events.Add
			(
				new TaEvent
				{
					EventID = 2,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 2, 23, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 10:15 on the second DR7 day. EventIDs are not in list order: IDs 11 to 14
			// follow this one, and ID 4 closes the day. The list position, not the ID, gives the
			// chronological order.
			_events.Add
			(
				new TaEvent
				{
					EventID = 3,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 10, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// First exit on the second DR7 day, at 18:10, ten minutes after EndWork. It ends a
			// 7h55m session that began at 10:15.
			_events.Add
			(
				new TaEvent
				{
					EventID = 11,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 18, 10, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Re-entry at 18:20, ten minutes after the previous exit, which opens the second
			// session of the day.
			_events.Add
			(
				new TaEvent
				{
					EventID = 12,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 18, 20, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 22:10, ending a 3h50m session, ten minutes of which fall after
			// NightTimeBegin.
			_events.Add
			(
				new TaEvent
				{
					EventID = 13,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 22, 10, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Re-entry at 22:20, ten minutes after the previous exit, which opens the third
			// session.
			_events.Add
			(
				new TaEvent
				{
					EventID = 14,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 22, 20, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Final exit on the second DR7 day, at 23:30. It ends a 1h10m session inside the night
			// window and brings the day's presence to 12h55m across three sessions.
			_events.Add
			(
				new TaEvent
				{
					EventID = 4,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 5, 23, 30, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at exactly 10:00 on the holiday DR7 day, matching StartWork to the minute.
			_events.Add
			(
				new TaEvent
				{
					EventID = 5,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 6, 10, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 23:15 on the holiday DR7 day, giving 13h15m present. No events follow until
			// the first DR8 day, so the remaining DR7 days have none.
			_events.Add
			(
				new TaEvent
				{
					EventID = 6,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 6, 23, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 07:55 on the first DR8 day, 5 minutes before StartWork and 55 minutes after
			// DayDefBegin.
			_events.Add
			(
				new TaEvent
				{
					EventID = 15,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 12, 7, 55, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 23:00 on the first DR8 day. It ends a 15h05m session that runs 7h past
			// EndWork and 4h past LaterExitTime 19:00, with the last hour in the night window.
			_events.Add
			(
				new TaEvent
				{
					EventID = 16,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 12, 23, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 12:00 on the second DR8 day, four hours after StartWork. That day's
			// LaterExitTime is MinValue.
			_events.Add
			(
				new TaEvent
				{
					EventID = 17,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 13, 12, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 22:10, ending a 10h10m session. The ID is 19 while the day's final exit
			// below is 18.
			_events.Add
			(
				new TaEvent
				{
					EventID = 19,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 13, 22, 10, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Re-entry at 22:20, ten minutes after the previous exit.
			_events.Add
			(
				new TaEvent
				{
					EventID = 20,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 13, 22, 20, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Final exit at 23:30 on the second DR8 day, ending a 1h10m session. The day totals
			// 11h20m, 1h20m of it after 22:00.
			_events.Add
			(
				new TaEvent
				{
					EventID = 18,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 13, 23, 30, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 15:15 on the first flexible day. DD7 StartWork is at midnight and there is
			// no DelayAfterTime, so this is the only entry on this day.
			_events.Add
			(
				new TaEvent
				{
					EventID = 21,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 19, 15, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 23:59 on the first flexible day, ending 8h44m of presence one minute before
			// EndWork's midnight and well inside the 06:00-next-day DayDefEnd.
			_events.Add
			(
				new TaEvent
				{
					EventID = 22,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 19, 23, 59, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 22:15 on the second flexible day, fifteen minutes after NightTimeBegin.
			// This session runs past midnight.
			_events.Add
			(
				new TaEvent
				{
					EventID = 23,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 20, 22, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 06:15 the next morning. The session lasts exactly 8h, and 7h45m of it falls
			// in the 22:00–06:00 window. The exit is dated on the third flexible day but is 45
			// minutes before the second day's 25h window closes at 07:00.
			_events.Add
			(
				new TaEvent
				{
					EventID = 24,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 21, 6, 15, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 16:30 on the third flexible day, the same day the DR7 overtime intervals
			// are dated on.
			_events.Add
			(
				new TaEvent
				{
					EventID = 25,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 21, 16, 30, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 01:00 on the fourth flexible day's date, ending an 8h30m session with 3h
			// after 22:00. The ID 28 comes before IDs 27 and 26 in the list.
			_events.Add
			(
				new TaEvent
				{
					EventID = 28,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 22, 1, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);
			// Entry at 21:00 on the fourth flexible day, one hour before NightTimeBegin.
			_events.Add
			(
				new TaEvent
				{
					EventID = 27,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "1",
						Address = 0,
						Name = "Wejście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 22, 21, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 1,
						EventCode = 0,
						EventName = "Wejście",
						Predefined = true,
						PredefinedCode = "WE",
					},
				}
			);
			// Exit at 03:00 on the last flexible day's date, and the last event in the list. It
			// ends a 6h session with 5h in the night window. No events fall on any three-shift
			// day.
			_events.Add
			(
				new TaEvent
				{
					EventID = 26,
					AnEmployee = _employee,
					EventController = new TaControlPoint
					{
						ControlPointId = 0,
						ControlPointTaid = "2",
						Address = 0,
						Name = "Wyjście",
						IsActive = false,
						AttypeId = 0,
						IpAddress = "",
						IpPort = 0,
					},
					EventDate = new DateTime(2015, 1, 23, 3, 0, 0),
					IsDeleted = false,

					TaType = new TaEventType
					{
						EventTypeId = 2,
						EventCode = 16,
						EventName = "Wyjście",
						Predefined = true,
						PredefinedCode = "WY",
					},
				}
			);

			// No absences in this scenario. The list is empty rather than null, so code that
			// iterates it finds nothing to process.
			_absences = new System.Collections.Generic.List<TAAbsence>();

			//holidays
			_holidays = new System.Collections.Generic.List<TaHoliday>();
			// First holiday. It falls one day after the period starts and has no calendar entry of
			// its own. HolidayName is an empty string on both holidays.
			_holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2015, 1, 01) });
			// Second holiday. It lands on the same day as the third DR7 entry, which stays typed
			// WorkDayType.WorkDay and has 13h15m of recorded presence, so the scenario includes
			// presence on a listed holiday.
			_holidays.Add(new TaHoliday { HolidayName = "", HolidayDate = new DateTime(2015, 1, 6) });

			// attendance types pairs
			_attendanceTypesPairs = new System.Collections.Generic.List<TaAttendanceTypesPair>();

		}
    }
}
