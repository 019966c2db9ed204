/*
 * Fills the shared fields of this partial class with one fixed scenario. The scenario has one
 * employee whose calendar holds 29 fixed 07:00-15:00 day definitions for days 2 to 31 of one
 * month, with no entry for the 6th. It also has 46 entry and exit events, two holidays, and empty
 * lists of absences and attendance type pairs. SetupEmployee builds everything in one pass in this
 * order: the date range, the employee and calendar, the setupAttendanceTypes call, then events,
 * holidays and lists. Every event refers to the same _employee instance, so the employee is
 * assigned before any event is built.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class PrireRex_CalculationEngineOverallTest2014_07_18
    {
        /// <summary>
        /// Stores all of its results in fields of the class instead of returning them, so anything
        /// that reads _employee, _events, _holidays, _absences or _attendanceTypesPairs has to run
        /// after this method. Each call assigns new objects to every one of those fields, so a
        /// second call keeps nothing of the first call's employee, events or lists. The order of
        /// steps matters where a later object refers to an earlier one: every event's AnEmployee is
        /// _employee, so the employee block has to come first.
        /// </summary>
        private void SetupEmployee()
        {
            // Lower bound of the range: midnight at the start of the day before the 1st. That is
            // two days ahead of the first WorkDayDate (the 2nd), so the range also covers the
            // holiday on the 1st, which has no calendar entry.
            _fromDateTime = new DateTime(2012, 12, 31, 0, 0,0);
            // Upper bound at 23:59:59 of the day after the 31st, not midnight of the following
            // day, so the last covered second still belongs to that day. With the lower bound this
            // spans 33 days: one before the month, the month's 31 days and one after. Every
            // WorkDayDate and every EventDate below lies strictly inside it.
            _toDateTime = new DateTime(2013, 02, 01, 23, 59,59);

            // Creates the single employee and a calendar whose CalendarDays list starts empty.
            // Every Add call below appends to this one list instance. EmploymentDate and
            // DismissDate are both DateTime(1,1,1), which is DateTime.MinValue, the same value
            // several day-definition fields use. CalendarYear 2013 matches the year of every
            // WorkDayDate added below. Groupid is 1.
            _employee = new TaEmployee
                {
                EmployeeId = 2,
                EmployeeTaid = "003",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                    {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>(),
                    },
                Groupid= 1,
                EmploymentDate= new DateTime(1,1,1, 0, 0,0),
                DismissDate= new DateTime(1,1,1, 0, 0,0),
                };

            // One variable serves every calendar entry. Add stores the reference before the next
            // assignment, so giving the variable a new object does not change the entry already in
            // the list.
            TaCalendarWorkDayDef day;
            // Template for a fixed working day. The other 28 entries repeat it field for field,
            // changing only WorkDayDate and, on the seven additional days, DayDefinitionId, Code,
            // Name, ColorCode and WorkDayType. The time fields all share one fixed date that
            // differs from WorkDayDate, so only their clock times carry meaning here. DayDefBegin
            // to DayDefEnd spans 16 h (03:00-19:00), and StartWork to EndWork spans 8 h, equal to
            // WorkHoursNorm. NightTimeEnd (06:00) is earlier than NightTimeBegin (22:00) on that
            // same date. Both precision flags are false while both precision values stay 30.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,2, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Entries are added in ascending WorkDayDate order with never two on one date. The
            // list order therefore matches calendar order, and a lookup by date in CalendarDays
            // finds at most one entry.
            _employee.Calendar.CalendarDays.Add(day);
            // The 3rd, the same WorkDay definition as the 2nd (DayDefinitionId 2, Code "DR7"). Its
            // events 53 and 54 give a span of 8h11m10s, 10m10s before StartWork to 1m after
            // EndWork.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,3, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Each entry owns its own Breaks, Overtimes, Shifts and constraint lists. Adding items
            // to one day's lists later would not affect any other day.
            _employee.Calendar.CalendarDays.Add(day);
            // The 4th, a WorkDay. Its events 55 and 56 span 9h00m10s, the same clock times the
            // 31st repeats. They are the longest WorkDay spans in the data, 1h00m10s over the 8 h
            // norm.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,4, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // After this Add the list holds the three WorkDay entries for the 2nd to the 4th.
            _employee.Calendar.CalendarDays.Add(day);
            // The 5th, a Saturday, is the first AdditionalWorkDay. It uses DayDefinitionId 4, Code
            // "DD7", ColorCode 78 and WorkDayType AdditionalWorkDay. Its times, norm, margins and
            // precision values are the same as on a WorkDay. No event is dated on the 5th, so it
            // is the first calendar entry without any punches.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,5, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // The next entry is the 7th, not the 6th. The 6th has no calendar definition and
            // appears only in _holidays.
            _employee.Calendar.CalendarDays.Add(day);
            // The 7th, a Monday WorkDay directly after the 5th in the list. Events 57 and 58 span
            // 8h14m10s and end 7 minutes after EndWork.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,7, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Eight entries so far: six WorkDay entries and the additional 5th.
            _employee.Calendar.CalendarDays.Add(day);
            // The 8th, a WorkDay whose exit event 60 comes 39m20s before EndWork. The recorded
            // span of 7h28m30s falls 31m30s short of the 8 h WorkHoursNorm.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,8, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Each Add appends at the end, so no sorting is needed to keep date order as long as
            // new entries keep rising dates.
            _employee.Calendar.CalendarDays.Add(day);
            // The 9th, a WorkDay whose events lie well before the planned hours. Entry 61 at
            // 05:21:10 is 2h21m10s after DayDefBegin, 21m10s after BegEndWorkHour and 1h38m50s
            // before StartWork. Exit 62 is 1h32m50s before EndWork, for a span of 8h06m.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,9, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            _employee.Calendar.CalendarDays.Add(day);
            // The 10th, a WorkDay with the latest entry in the data: event 63 at 07:29:10, 29m10s
            // after StartWork. Exit 64 is 27m10s after EndWork, so the span is 7h58m, two minutes
            // under the norm.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,10, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Nine entries now, with the 10th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 11th, a WorkDay whose events 65 and 66 stay close to the plan. Entry is 50 s
            // before StartWork and exit 2m10s after EndWork, a span of 8h03m.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,11, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // The next two entries are consecutive additional days, the 12th and the 13th.
            _employee.Calendar.CalendarDays.Add(day);
            // The 12th, a Saturday AdditionalWorkDay with the same definition as the 5th and no
            // events dated on it.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,12, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Eleven entries at this point, two of them AdditionalWorkDay.
            _employee.Calendar.CalendarDays.Add(day);
            // The 13th, a Sunday AdditionalWorkDay without events. In the data a weekend's Sunday
            // differs from its Saturday only in WorkDayDate.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,13, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twelve entries now. Each additional-day entry so far falls on a Saturday or Sunday.
            _employee.Calendar.CalendarDays.Add(day);
            // The 14th, an ordinary WorkDay in the calendar. Its closing event 68 is EventTypeId
            // 18 ("WSZ") at 12:21:20, not the usual type-2 exit, 2h38m40s before EndWork. The day
            // spans 5h27m from entry 67.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,14, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Thirteen entries, the 14th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 15th, a WorkDay whose entry 69 at 06:51:20 and exit 70 at 15:51:20 are exactly 9
            // h apart. The exit comes 51m20s after EndWork.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,15, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Fourteen entries, the 15th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 16th, a WorkDay with events 71 and 72: entry 9m30s before StartWork and exit 40
            // s after EndWork, the same exit clock time as on the 2nd. Span 8h10m10s.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,16, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Fifteen entries, the 16th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 17th, a WorkDay and the second day closed by a type-18 ("WSZ") event, number 74
            // at 10:09:00, 4h51m before EndWork. Entry 73 at 07:00:50 is 50 s after StartWork, so
            // the day spans 3h08m10s, the shortest in the data.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,17, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Sixteen entries, the 17th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 18th, a WorkDay. Entry 75 is one minute after StartWork and exit 76 is 41m10s
            // after EndWork, so the span is 8h40m10s.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,18, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Seventeen entries, the 18th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 19th, a Saturday AdditionalWorkDay with no events dated on it.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,19, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Eighteen entries, the 19th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 20th, a Sunday AdditionalWorkDay with no events, the same definition as the
            // 19th.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,20, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Nineteen entries: fifteen WorkDay and four AdditionalWorkDay.
            _employee.Calendar.CalendarDays.Add(day);
            // The 21st, a WorkDay. Events 77 and 78 run from 50 s after StartWork to 2 minutes
            // after EndWork, for a span of 8h01m10s.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,21, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty entries, the 21st last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 22nd, a WorkDay whose events 79 and 80 run from 5m50s before StartWork to 2m40s
            // after EndWork, a span of 8h08m30s.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,22, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-one entries, the 22nd last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 23rd, a WorkDay. Entry 81 at 06:21:10 is 38m50s early, and exit 82 at 14:56:10
            // is 3m50s before EndWork. The span is still 8h35m.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,23, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-two entries, the 23rd last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 24th, a WorkDay whose events 83 and 84 run from 14m50s before StartWork to
            // 21m10s after EndWork, a span of 8h36m.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,24, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-three entries, the 24th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 25th, a WorkDay with events 85 and 86 from 9m50s before StartWork to 4m10s after
            // EndWork, a span of 8h14m. The 27th repeats these clock times.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,25, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-four entries, the 25th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 26th, a Saturday AdditionalWorkDay with no events dated on it.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,26, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-five entries, the 26th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 27th, a Sunday AdditionalWorkDay and the only additional day that has events.
            // Events 87 and 88 at 06:50:10 and 15:04:10 are the same clock times as the 25th, so
            // both days span 8h14m under different WorkDayType values.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,27, 0, 0,0),
                DayDefinitionId= 4,
                Code= "DD7",
                Name= "Dodatkowy roboczy 7-15",
                ColorCode= 78,
                WorkDayType= TaWorkDayType.AdditionalWorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-six entries, the 27th last; every additional day is now in the list.
            _employee.Calendar.CalendarDays.Add(day);
            // The 28th, a WorkDay. Events 89 and 90 span 8h20m, 18m40s before StartWork to 1m20s
            // after EndWork.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,28, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-seven entries, the 28th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 29th, a WorkDay whose events 91 and 92 have exactly the clock times of the 28th.
            // The two days differ only in WorkDayDate and EventDate dates.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,29, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-eight entries, the 29th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 30th, a WorkDay. Events 93 and 94 run from 14m10s before StartWork to 9 minutes
            // after EndWork, a span of 8h23m10s.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,30, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Twenty-nine entries, the 30th last.
            _employee.Calendar.CalendarDays.Add(day);
            // The 31st, the final calendar entry and a WorkDay. Events 95 and 96 repeat the 4th's
            // clock times, 06:01:00 to 15:01:10.
            day = new TaCalendarWorkDayDef
                {
                WorkDayDate= new DateTime(2013,1,31, 0, 0,0),
                DayDefinitionId= 2,
                Code= "DR7",
                Name= "Dzień roboczy 7-15",
                ColorCode= 143,
                WorkDayType= TaWorkDayType.WorkDay,
                WorkingTimeType= TaWorkingTimeType.Fixed,
                DayDefBegin= new DateTime(2006,11,20, 3, 0,0),
                DayDefEnd= new DateTime(2006,11,20, 19, 0,0),
                StartWork= new DateTime(2006,11,20, 7, 0,0),
                EndWork= new DateTime(2006,11,20, 15, 0,0),
                TimeForExit= 90,
                LaterExitTime= new DateTime(1,1,1, 0, 0,0),
                EarlierEntryTime= new DateTime(1,1,1, 0, 0,0),
                OvertimeCalcType= 0,
                WorkHoursNorm= new TimeSpan(8, 0, 0),
                NightTimeBegin= new DateTime(2006,11,20, 22, 0,0),
                NightTimeEnd= new DateTime(2006,11,20, 6, 0,0),
                NumberOfShifts= 0,
                BegFirstShiftDate= new DateTime(1,1,1, 0, 0,0),
                BegEndWorkHour= new DateTime(2006,11,20, 5, 0,0),
                BeginWorkPrecisionEnabled= false,
                EndWorkPrecisionEnabled= false,
                BeginWorkPresision= 30,
                EndWorkPrecision= 30,
                BeginWorkMargin= 5,
                EndWorkMargin= 3,
                DelayAfterTime= new DateTime(1,1,1, 0, 0,0),
                EarlierExitBeforeTime= new DateTime(1,1,1, 0, 0,0),
                Breaks= new List<TaAttendanceInterval>(),
                Overtimes= new List<TaAttendanceInterval>(),
                Shifts= new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints= new List<TaConstraint>(),
                ListNormativeMaxConstraints= new List<TaConstraint>(),
                };
            // Last Add. CalendarDays now holds 29 entries, 22 WorkDay and 7 AdditionalWorkDay,
            // covering every day from the 2nd to the 31st except the 6th.
            _employee.Calendar.CalendarDays.Add(day);

            // Called only after _employee and all 29 calendar entries are assigned, and before
            // _events exists. At this point the employee's calendar is complete and no events are
            // set yet.
            setupAttendanceTypes();

            // Creates a new event list on each call. Events go in ascending EventDate order with
            // consecutive EventID values from 51 to 96, two per day on 23 days. Each day's entry
            // comes before its exit. Every WorkDay has exactly one such pair; of the additional
            // days only the 27th has one.
            _events = new List<TaEvent>();
            // Template for every entry event: a new TaControlPoint with ControlPointTaid "1" and a
            // new TaEventType with EventTypeId 1, EventCode 0 and PredefinedCode "WE". Each event
            // builds its own objects, so no two events share a control point or type instance and
            // they match only by field values such as EventTypeId. AnEmployee is the shared
            // _employee. This entry on the 2nd is 5m30s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=51,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,2, 6,54,30),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Template for the usual closing event: ControlPointTaid "2" with EventTypeId 2,
            // EventCode 16 and PredefinedCode "WY". Across the whole list every control point has
            // ControlPointId 0, Address 0, IpPort 0 and IsActive false, so only ControlPointTaid
            // and Name distinguish the two points. With event 51 the 2nd spans 8h06m10s.
            _events.Add(new TaEvent
            {
               EventID=52,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,2, 15,0,40),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 3rd at 06:49:50, 10m10s before StartWork, the same type-1 setup as
            // event 51.
            _events.Add(new TaEvent
            {
               EventID=53,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,3, 6,49,50),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 3rd at 15:01:00. With event 53 the day spans 8h11m10s.
            _events.Add(new TaEvent
            {
               EventID=54,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,3, 15,1,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 4th at 06:01:00, 59 minutes before StartWork and 1h01m after
            // BegEndWorkHour (05:00).
            _events.Add(new TaEvent
            {
               EventID=55,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,4, 6,1,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 4th at 15:01:10. With event 55 the span is 9h00m10s, exactly repeated by
            // events 95 and 96 on the 31st.
            _events.Add(new TaEvent
            {
               EventID=56,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,4, 15,1,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 7th at 06:52:50, 7m10s before StartWork. It follows event 56 directly
            // because no event is dated on the 5th or 6th.
            _events.Add(new TaEvent
            {
               EventID=57,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,7, 6,52,50),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 7th at 15:07:00, 7 minutes after EndWork. The day spans 8h14m10s.
            _events.Add(new TaEvent
            {
               EventID=58,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,7, 15,7,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 8th at 06:52:10, 7m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=59,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,8, 6,52,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 8th at 14:20:40, 39m20s before EndWork. Span 7h28m30s, the shortest of
            // the days that close with a type-2 exit.
            _events.Add(new TaEvent
            {
               EventID=60,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,8, 14,20,40),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 9th at 05:21:10, the earliest entry in the data. It falls 2h21m10s
            // after DayDefBegin (03:00) and 1h38m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=61,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,9, 5,21,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 9th at 13:27:10, 1h32m50s before EndWork. With event 61 the span is
            // 8h06m, above the 8 h norm although the exit is early.
            _events.Add(new TaEvent
            {
               EventID=62,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,9, 13,27,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 10th at 07:29:10, the only entry more than a minute after StartWork
            // (29m10s late).
            _events.Add(new TaEvent
            {
               EventID=63,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,10, 7,29,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 10th at 15:27:10, 27m10s after EndWork. The span is 7h58m: the late
            // entry outweighs the late exit by 2 minutes.
            _events.Add(new TaEvent
            {
               EventID=64,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,10, 15,27,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 11th at 06:59:10, 50 s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=65,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,11, 6,59,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 11th at 15:02:10, 2m10s after EndWork, giving 8h03m.
            _events.Add(new TaEvent
            {
               EventID=66,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,11, 15,2,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 14th at 06:54:20, 5m40s before StartWork. No events are dated on the
            // 12th or 13th.
            _events.Add(new TaEvent
            {
               EventID=67,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,14, 6,54,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Closing event on the 14th, not a type-2 exit. It has EventTypeId 18, EventCode 150
            // and PredefinedCode "WSZ" at 12:21:20, 2h38m40s before EndWork. It still uses exit
            // control point "2", and with event 67 the span is 5h27m.
            _events.Add(new TaEvent
            {
               EventID=68,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,14, 12,21,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=18,
                  EventCode=150,
                  EventName="Wyjście służbowe z automatycznym zamknięciem",
                  Predefined=true,
                  PredefinedCode="WSZ",
               },
            });
            // Entry on the 15th at 06:51:20, 8m40s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=69,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,15, 6,51,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 15th at 15:51:20, exactly 9 h after event 69 and 51m20s after EndWork.
            _events.Add(new TaEvent
            {
               EventID=70,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,15, 15,51,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 16th at 06:50:30, 9m30s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=71,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,16, 6,50,30),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 16th at 15:00:40, the same clock time as event 52. Span 8h10m10s.
            _events.Add(new TaEvent
            {
               EventID=72,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,16, 15,0,40),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 17th at 07:00:50, 50 s after StartWork.
            _events.Add(new TaEvent
            {
               EventID=73,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,17, 7,0,50),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Second type-18 ("WSZ") closing event, at 10:09:00 on the 17th through exit control
            // point "2". With event 73 the day spans 3h08m10s, the shortest span in the data,
            // 4h51m before EndWork.
            _events.Add(new TaEvent
            {
               EventID=74,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,17, 10,9,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=18,
                  EventCode=150,
                  EventName="Wyjście służbowe z automatycznym zamknięciem",
                  Predefined=true,
                  PredefinedCode="WSZ",
               },
            });
            // Entry on the 18th at 07:01:00, exactly one minute after StartWork.
            _events.Add(new TaEvent
            {
               EventID=75,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,18, 7,1,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 18th at 15:41:10, 41m10s after EndWork. Span 8h40m10s.
            _events.Add(new TaEvent
            {
               EventID=76,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,18, 15,41,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 21st at 07:00:50, 50 s after StartWork, the same clock time as event
            // 73. No events fall on the 19th or 20th.
            _events.Add(new TaEvent
            {
               EventID=77,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,21, 7,0,50),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 21st at 15:02:00, 2 minutes after EndWork. Span 8h01m10s.
            _events.Add(new TaEvent
            {
               EventID=78,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,21, 15,2,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 22nd at 06:54:10, 5m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=79,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,22, 6,54,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 22nd at 15:02:40, 2m40s after EndWork. Span 8h08m30s.
            _events.Add(new TaEvent
            {
               EventID=80,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,22, 15,2,40),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 23rd at 06:21:10, 38m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=81,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,23, 6,21,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 23rd at 14:56:10, 3m50s before EndWork. Even so, the span with event 81
            // is 8h35m.
            _events.Add(new TaEvent
            {
               EventID=82,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,23, 14,56,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 24th at 06:45:10, 14m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=83,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,24, 6,45,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 24th at 15:21:10, 21m10s after EndWork. Span 8h36m.
            _events.Add(new TaEvent
            {
               EventID=84,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,24, 15,21,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 25th at 06:50:10, 9m50s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=85,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,25, 6,50,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 25th at 15:04:10, 4m10s after EndWork. Span 8h14m.
            _events.Add(new TaEvent
            {
               EventID=86,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,25, 15,4,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 27th, an AdditionalWorkDay, at 06:50:10, the same clock time as event
            // 85. No event is dated on the 26th.
            _events.Add(new TaEvent
            {
               EventID=87,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,27, 6,50,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 27th at 15:04:10. This pair matches the 25th second for second, so any
            // difference between the two days comes only from their calendar entries.
            _events.Add(new TaEvent
            {
               EventID=88,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,27, 15,4,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 28th at 06:41:20, 18m40s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=89,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,28, 6,41,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 28th at 15:01:20, 1m20s after EndWork. Span 8h20m.
            _events.Add(new TaEvent
            {
               EventID=90,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,28, 15,1,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 29th at 06:41:20, repeating event 89's clock time.
            _events.Add(new TaEvent
            {
               EventID=91,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,29, 6,41,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 29th at 15:01:20. The pair is identical in clock times to the 28th's,
            // span 8h20m.
            _events.Add(new TaEvent
            {
               EventID=92,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,29, 15,1,20),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 30th at 06:45:50, 14m10s before StartWork.
            _events.Add(new TaEvent
            {
               EventID=93,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,30, 6,45,50),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Exit on the 30th at 15:09:00, 9 minutes after EndWork. Span 8h23m10s.
            _events.Add(new TaEvent
            {
               EventID=94,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,30, 15,9,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });
            // Entry on the 31st at 06:01:00, 59 minutes before StartWork, the same as event 55.
            _events.Add(new TaEvent
            {
               EventID=95,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="1",
                  Address=0,
                  Name="Wejście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,31, 6,1,0),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=1,
                  EventCode=0,
                  EventName="Wejście",
                  Predefined=true,
                  PredefinedCode="WE",
               },
            });
            // Last event and exit on the 31st at 15:01:10, for a span of 9h00m10s. No event falls
            // on the day after the 31st, although the range still covers it.
            _events.Add(new TaEvent
            {
               EventID=96,
               AnEmployee=_employee,
               EventController = new TaControlPoint
               {
                  ControlPointId=0,
                  ControlPointTaid="2",
                  Address=0,
                  Name="Wyjście Biuro",
                  IsActive=false,
                  AttypeId=0,
                  IpAddress="",
                  IpPort=0,
               },
               EventDate= new DateTime(2013,1,31, 15,1,10),
               IsDeleted=false,
               TaType= new TaEventType
               {
                  EventTypeId=2,
                  EventCode=16,
                  EventName="Wyjście",
                  Predefined=true,
                  PredefinedCode="WY",
               },
            });

            // An empty, non-null list. A foreach over it runs zero times, and no absence covers
            // any day of the range.
            _absences = new List<TAAbsence>();

            // Two holidays, the 1st and the 6th. Neither has a calendar entry or an event, and
            // both lie inside the range. HolidayName is left empty in both, so only HolidayDate
            // tells them apart.
            _holidays = new List<TaHoliday>();
            // The 1st lies after the range's lower bound but before the first WorkDayDate.
            _holidays.Add(new TaHoliday
            {
               HolidayName="",
               HolidayDate= new DateTime(2013,1,1, 0, 0,0),
            });
            // The 6th, a Sunday that year, is the only day between the 2nd and the 31st with no
            // calendar entry.
            _holidays.Add(new TaHoliday
            {
               HolidayName="",
               HolidayDate= new DateTime(2013,1,6, 0, 0,0),
            });

            // An empty, non-null list of attendance type pairs, created anew on each call like
            // _events, _absences and _holidays.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
    }
}
