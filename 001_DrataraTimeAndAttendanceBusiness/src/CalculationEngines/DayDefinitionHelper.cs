/*
 * Pins a workday definition's time-of-day fields onto actual calendar dates so later calculations
 * can compare real DateTime values. ValidateDayDefinition is the entry point. It first calls
 * AssignWorkDayDate, which moves every time field onto WorkDayDate's date and, for shifted days,
 * lays the shifts end to end. It then pushes night time, breaks and fixed overtimes past midnight
 * where needed. Each step mutates the passed definition and the interval objects in its lists,
 * keeping only hour and minute from the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public static class DayDefinitionHelper
    {
        /// <summary>
        /// Returns the same definition it was given, after AssignWorkDayDate has anchored the
        /// fields to the work date and the night, break and overtime intervals have been rolled
        /// forward where they cross midnight.
        /// </summary>
        public static TaCalendarWorkDayDef ValidateDayDefinition(TaCalendarWorkDayDef daydefinition)
        {
            AssignWorkDayDate(ref daydefinition);

            daydefinition.NightTimeBegin = new DateTime(daydefinition.WorkDayDate.Year, daydefinition.WorkDayDate.Month, daydefinition.WorkDayDate.Day, daydefinition.NightTimeBegin.Hour,
                                                        daydefinition.NightTimeBegin.Minute, 0);
            // After anchoring, NightTimeEnd only moves here if its date is still earlier than
            // WorkDayDate.
            if (daydefinition.NightTimeEnd.Date<daydefinition.WorkDayDate) daydefinition.NightTimeEnd = new DateTime(daydefinition.WorkDayDate.Year, daydefinition.WorkDayDate.Month, daydefinition.WorkDayDate.Day, daydefinition.NightTimeEnd.Hour,
                                                                                                                     daydefinition.NightTimeEnd.Minute, 0);
            // A night window like 22:00–06:00 ends on the next day. On date D the end becomes D+1
            // 06:00, because 06:00 is earlier than 22:00.
            if (daydefinition.NightTimeEnd.TimeOfDay < daydefinition.NightTimeBegin.TimeOfDay)
            {
                daydefinition.NightTimeEnd = daydefinition.NightTimeEnd.AddDays(1);
            }
            daydefinition.Breaks = ValidateFixedIntervals(daydefinition, daydefinition.WorkDayDate, daydefinition.Breaks);
            // Overtimes are only re-dated for the Fixed calculation type; other types keep their
            // stored interval dates.
            if (daydefinition.OvertimeCalcType==TaOvertimeCalcType.Fixed) daydefinition.Overtimes = ValidateFixedIntervals(daydefinition, daydefinition.WorkDayDate, daydefinition.Overtimes);


            return daydefinition;
        }

        /// <summary>
        /// Mutates each interval in place and returns the same list. A null list gives null, and an
        /// empty list comes back unchanged.
        /// </summary>
        public static List<TaAttendanceInterval> ValidateFixedIntervals(TaCalendarWorkDayDef daydef, DateTime date, List<TaAttendanceInterval> list)
        {
            if (list == null) return null;
            else
            {
                if (list.Any())
                {
                    foreach (var interval in list)
                    {
                        // An interval whose begin time of day is later than its end time of day
                        // wraps midnight, so its end is placed on the following date before the
                        // duration is measured. For example, 23:00–01:00 gives 2 hours.
                        if (interval.BeginInterval.TimeOfDay > interval.EndInterval.TimeOfDay)
                        {
                            interval.BeginInterval = new DateTime(date.Year, date.Month, date.Day, interval.BeginInterval.Hour,
                                                                  interval.BeginInterval.Minute, 0);
                            interval.EndInterval = new DateTime(date.AddDays(1).Year, date.AddDays(1).Month, date.AddDays(1).Day, interval.EndInterval.Hour,
                                                                  interval.EndInterval.Minute, 0);
                        }

                        // Duration is taken before Begin is re-anchored, so End can be rebuilt
                        // from it later.
                        var duration = interval.EndInterval - interval.BeginInterval;

                        interval.BeginInterval = new DateTime(date.Year, date.Month, date.Day,
                                                              interval.BeginInterval.Hour, interval.BeginInterval.Minute, 0);

                        if (interval.AttType == TaIntervalType.TaBreak)
                        {
                            if (daydef.WorkingTimeType == TaWorkingTimeType.Fixed)
                            {
                                // For fixed working time, a break earlier than StartWork belongs
                                // to the next day. With StartWork at D 08:00, a 02:00–02:30 break
                                // becomes D+1 02:00–02:30.
                                if (interval.BeginInterval < daydef.StartWork) interval.BeginInterval = interval.BeginInterval.AddDays(1);
                            }
                            else
                            {
                                if (interval.BeginInterval < daydef.DayDefBegin) interval.BeginInterval = interval.BeginInterval.AddDays(1);
                            }

                        }
                        if (interval.AttType == TaIntervalType.TaOvertime)
                        {
                            if (interval.BeginInterval < daydef.DayDefBegin) interval.BeginInterval = interval.BeginInterval.AddDays(1);
                        }


                        // End is rebuilt from the possibly shifted Begin, so rolling Begin forward
                        // a day also moves End.
                        interval.EndInterval = interval.BeginInterval + duration;
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Keeps only the date part of WorkDayDate and rebuilds each time field on that date from
        /// its own hour and minute, with seconds set to zero.
        /// </summary>
        private static void AssignWorkDayDate(ref TaCalendarWorkDayDef workdaydescr)
        {
            var date = workdaydescr.WorkDayDate.Date;
            // These flags are true when the field holds a value later than DateTime.MinValue.
            // Unset optional times stay at MinValue instead of being moved onto the work date.
            bool noDelay = workdaydescr.DelayAfterTime > DateTime.MinValue;
            bool noEEXbT = workdaydescr.EarlierExitBeforeTime > DateTime.MinValue;
            bool noEE = workdaydescr.EarlierEntryTime > DateTime.MinValue;
            bool noLE = workdaydescr.LaterExitTime > DateTime.MinValue;

            
            workdaydescr.StartWork = new DateTime(date.Year, date.Month, date.Day, workdaydescr.StartWork.Hour,
                                                  workdaydescr.StartWork.Minute, 0);
            workdaydescr.EndWork = new DateTime(date.Year, date.Month, date.Day, workdaydescr.EndWork.Hour,
                                                workdaydescr.EndWork.Minute, 0);
            workdaydescr.NightTimeBegin = new DateTime(date.Year, date.Month, date.Day, workdaydescr.NightTimeBegin.Hour,
                                                       workdaydescr.NightTimeBegin.Minute, 0);
            workdaydescr.NightTimeEnd = new DateTime(date.Year, date.Month, date.Day, workdaydescr.NightTimeEnd.Hour,
                                                     workdaydescr.NightTimeEnd.Minute, 0);
            workdaydescr.BegEndWorkHour = new DateTime(date.Year, date.Month, date.Day,
                                                       workdaydescr.BegEndWorkHour.Hour, workdaydescr.BegEndWorkHour.Minute, 0);
            workdaydescr.DelayAfterTime = !noDelay ? DateTime.MinValue :
                                            new DateTime(date.Year, date.Month, date.Day, workdaydescr.DelayAfterTime.Hour,
                                                  workdaydescr.DelayAfterTime.Minute, 0);
            workdaydescr.EarlierExitBeforeTime = !noEEXbT ? DateTime.MinValue :
                                                    new DateTime(date.Year, date.Month, date.Day,
                                                              workdaydescr.EarlierExitBeforeTime.Hour, workdaydescr.EarlierExitBeforeTime.Minute, 0);
            workdaydescr.EarlierEntryTime = !noEE ? DateTime.MinValue :
                                                    new DateTime(date.Year, date.Month, date.Day,
                                                              workdaydescr.EarlierEntryTime.Hour, workdaydescr.EarlierEntryTime.Minute, 0);
            workdaydescr.LaterExitTime = !noLE ? DateTime.MinValue :
                                                new DateTime(date.Year, date.Month, date.Day,
                                                              workdaydescr.LaterExitTime.Hour, workdaydescr.LaterExitTime.Minute, 0);
            // WorkDayDate keeps its own hour and minute; only the seconds are dropped.
            workdaydescr.WorkDayDate = new DateTime(date.Year, date.Month, date.Day, workdaydescr.WorkDayDate.Hour,
                                                           workdaydescr.WorkDayDate.Minute, 0);
            workdaydescr.BegFirstShiftDate = new DateTime(date.Year, date.Month, date.Day, workdaydescr.BegFirstShiftDate.Hour,
                                                   workdaydescr.BegFirstShiftDate.Minute, 0);

            
            
            if (workdaydescr.WorkingTimeType != TaWorkingTimeType.Shifted)
            {
                // A zero or negative span between DayDefBegin and DayDefEnd is treated as a full
                // 24-hour day.
                var dayDefDur = workdaydescr.DayDefEnd - workdaydescr.DayDefBegin;
                if (dayDefDur <= TimeSpan.Zero) dayDefDur = new TimeSpan(24, 0, 0);
                int beginAdd = 0;
                // A stored span that touches three calendar dates makes the rebuilt begin start
                // one day before the work date.
                if (workdaydescr.DayDefEnd.Date - workdaydescr.DayDefBegin.Date == new TimeSpan(48, 0, 0))
                {
                    beginAdd = -1;
                }
                // DayDefBegin is only rebuilt when begin equals end or the stored begin lies more
                // than a day before the work date. Otherwise the stored begin and end stay as they
                // are. For example, stored 06:00 Jan 1 to 06:00 Jan 2 on work date Mar 5 becomes
                // Mar 5 06:00 to Mar 6 06:00.
                if (workdaydescr.DayDefBegin == workdaydescr.DayDefEnd || date-workdaydescr.DayDefBegin> new TimeSpan(24,0,0))
                {
                    workdaydescr.DayDefBegin =
                    (new DateTime(date.Year, date.Month, date.Day, workdaydescr.DayDefBegin.Hour, 
                                 workdaydescr.DayDefBegin.Minute, 0)).AddDays(beginAdd);

                    // DayDefBeginInDB is set to the same rebuilt value as DayDefBegin.
                    workdaydescr.DayDefBeginInDB = workdaydescr.DayDefBegin;

                    workdaydescr.DayDefEnd = workdaydescr.DayDefBegin + dayDefDur;
                }

            }

            if (workdaydescr.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
                // The shift count is taken from the list itself before the shifts are laid out.
                workdaydescr.NumberOfShifts = workdaydescr.Shifts.Count;
                AssignWorkDayDateForShifts(workdaydescr);

            }
        }

        /// <summary>
        /// Lays the shifts end to end from BegFirstShiftDate. Each shift takes its date from a
        /// running cursor but its hour and minute from its own stored begin.
        /// </summary>
        private static void AssignWorkDayDateForShifts(TaCalendarWorkDayDef workdaydescr)
        {
            var beginShiftDate = workdaydescr.BegFirstShiftDate;

            if (workdaydescr.NumberOfShifts == 0) return;
            // Integer division: 3 shifts give 8 hours each, and 5 shifts give 4 hours, dropping
            // the remainder.
            var shiftLength = 24 / workdaydescr.NumberOfShifts;

            foreach (var shift in workdaydescr.Shifts)
            {
                shift.BeginInterval = new DateTime(beginShiftDate.Year, beginShiftDate.Month, beginShiftDate.Day,
                                                          shift.BeginInterval.Hour, shift.BeginInterval.Minute, 0);
                shift.EndInterval = shift.BeginInterval + new TimeSpan(shiftLength, 0, 0);

                // The cursor advances by one shift length per shift. With 06:00, 14:00 and 22:00
                // shifts from D 06:00, the third shift runs from D 22:00 to D+1 06:00.
                beginShiftDate += new TimeSpan(shiftLength, 0, 0);
            }
        }


        /// <summary>
        /// Returns WorkDayDate unchanged, including any hour and minute it carries.
        /// </summary>
        public static DateTime GetStartDateTime(TaCalendarWorkDayDef daydef)
        {
            return daydef.WorkDayDate;
            
        }



    }
}
