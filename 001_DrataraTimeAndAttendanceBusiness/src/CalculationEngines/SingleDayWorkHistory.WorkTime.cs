/*
 * Trims one day's attendance items to the span between the first entry and the final exit, then
 * works out the time each item counts for. CalculateWorkTimeResults is the entry point. It removes
 * interval items outside that span, sorts TaPeriodItems, and passes each item up to the last one
 * through CalcWorkTime, which picks a calculator by period type and gives it the planned day end,
 * rounding bounds, paid-break context and fixed-overtime context. Paid breaks, fixed overtimes and
 * breaks are filtered from TaPeriodItems and cached in PaidBreaks, FixedOvertimes and AllBreaks on
 * first use. The removal and calculation methods change the shared TaPeriodItems list and its
 * items in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// Collects the begin items of break intervals whose period counts toward work time and
        /// whose interval has both a begin and an end, so that a time can be tested against the
        /// whole interval.
        /// </summary>
        public List<TaAttendancePeriodItem> GetPaidBreaks()
        {
            List<TaAttendancePeriodItem> attendancePeriodItems =
                (
                from attPeriodItem in TaPeriodItems
                where attPeriodItem.IntervalType.HasValue && attPeriodItem.IntervalType.Value == TaIntervalType.TaBreak && attPeriodItem.IsIntervalBegin.HasValue && attPeriodItem.IsIntervalBegin.Value && attPeriodItem.AttendancePeriod.ToWorkTime && attPeriodItem.IntervalBegin.HasValue && attPeriodItem.IntervalEnd.HasValue
                select attPeriodItem
                ).ToList();
            // An empty result comes back as null, so callers test for null; the lazy caches then
            // stay null and the query runs again on the next call.
            if (attendancePeriodItems.Any())
            {
                return attendancePeriodItems;
            }
            return null;
        }
        /// <summary>
        /// Same filter as GetPaidBreaks but for overtime intervals. When the float overtimes option
        /// is on, there are no fixed overtimes and the result is null.
        /// </summary>
        public List<TaAttendancePeriodItem> GetFixedOvertimes()
        {
            if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                return null;
            List<TaAttendancePeriodItem> attendancePeriodItems =
                (
                from attPeriodItem in TaPeriodItems
                where attPeriodItem.IntervalType.HasValue && attPeriodItem.IntervalType.Value == TaIntervalType.TaOvertime && attPeriodItem.IsIntervalBegin.HasValue && attPeriodItem.IsIntervalBegin.Value && attPeriodItem.AttendancePeriod.ToWorkTime && attPeriodItem.IntervalBegin.HasValue && attPeriodItem.IntervalEnd.HasValue
                select attPeriodItem
                ).ToList();
            if (attendancePeriodItems.Any())
            {
                return attendancePeriodItems;
            }
            return null;
        }
        /// <summary>
        /// Like GetPaidBreaks but without the work-time condition, so unpaid breaks are included
        /// too.
        /// </summary>
        public List<TaAttendancePeriodItem> GetBreaks()
        {
            List<TaAttendancePeriodItem> attendancePeriodItems =
                (
                from attPeriodItem in TaPeriodItems
                where attPeriodItem.IntervalType.HasValue && attPeriodItem.IntervalType.Value == TaIntervalType.TaBreak && attPeriodItem.IsIntervalBegin.HasValue && attPeriodItem.IsIntervalBegin.Value && attPeriodItem.IntervalBegin.HasValue && attPeriodItem.IntervalEnd.HasValue
                select attPeriodItem
                ).ToList();
            if (attendancePeriodItems.Any())
            {
                return attendancePeriodItems;
            }
            return null;
        }

        /// <summary>
        /// Walks the items in order with a small state machine (duringBreak). Items inside a break
        /// take the period type of that break. The item that ends a break takes back the period of
        /// the last work-time event seen.
        /// </summary>
        public void ReplaceAttendancePeriodTypesForBreaks()
        {
            // AllBreaks is filled once. If no breaks exist, nothing is relabelled.
            if (AllBreaks == null)
                AllBreaks = GetBreaks();
            if (AllBreaks == null)
                return;
            if (TaPeriodItems == null)
                return;

            TaAttendancePeriodItem previousEntry = null;
            TaAttendancePeriod previousPeriod = null;
            bool duringBreak = false;

            for (int i = 0; i < TaPeriodItems.Count; i++)
            {
                // Updated before the break checks, so when the item itself is a work-time event it
                // counts as the previous entry for its own end-of-break step.
                if (TaPeriodItems[i].EventId > 0 && TaPeriodItems[i].AttendancePeriod.ToWorkTime)
                {
                    previousEntry = TaPeriodItems[i];
                }
                var taAttendanceInterval = new TaAttendanceInterval();
                var taAttendanceInterval2 = new TaAttendanceInterval();
                // A begin item found while a break is already open does not restart the break. It
                // falls through to the within-break and end-break tests below.
                if (!duringBreak && IsBeginBreak(TaPeriodItems[i], ref taAttendanceInterval))
                {
                    duringBreak = true;
                    if (i > 0)
                        previousPeriod = TaPeriodItems[i - 1].AttendancePeriod;
                }
                else if (!IsEndBreak(TaPeriodItems[i], ref taAttendanceInterval) && IsWithinBreak(TaPeriodItems[i]))
                {
                    // Items carrying a duty-exit-with-close event keep their own type, even inside
                    // a break.
                    TaAttendancePeriod breakFor = GetBreakFor(TaPeriodItems[i]);
                    if (!AttendancePeriodHelper.IsDutyExitWithClose(TaPeriodItems[i].EventId))
                        ReplaceAttendancePeriodTypeFor(TaPeriodItems[i], breakFor);
                }
                else if (IsEndBreak(TaPeriodItems[i], ref taAttendanceInterval))
                {
                    // An item that ends one break and also begins another leaves duringBreak set,
                    // so the next break goes on without returning to the previous period.
                    var isBeginBreak = IsBeginBreak(TaPeriodItems[i], ref taAttendanceInterval2);
                    if (isBeginBreak)
                        continue;
                    duringBreak = false;
                    // Rounded items that close a break keep the type they already have.
                    if (TaPeriodItems[i].IsRounded.HasValue && TaPeriodItems[i].IsRounded.Value)
                        continue;
                    // When no work-time event has been seen before the break ends, the item keeps
                    // its own period type.
                    if (previousEntry != null)
                        ReplaceAttendancePeriodTypeFor(TaPeriodItems[i], previousEntry.AttendancePeriod);
                }
            }
        }

        /// <summary>
        /// Removes interval items that start after the last exit found after rounding, measured
        /// against an end date that is pushed out when that exit falls inside a paid break or a
        /// fixed overtime. With no such exit, it falls back to the last exit found from the
        /// beginning of the list.
        /// </summary>
        public void RemoveItemsAfterFinalExit()
        {
            TaAttendancePeriodItem finalExit = FindLastExitAfterRounding();
            if (finalExit != null)
            {
                DateTime? endDate = finalExit.StartDate;
                // Inside a paid break, the cut moves to the end of the break (exit 12:10 inside a
                // 12:00–12:30 break gives 12:30). The fixed-overtime check comes second, so its
                // end wins when both apply.
                if (IsWithinPaidBreak(finalExit))
                    endDate = GetPaidBreakEndDate(finalExit);
                if (IsWithinFixedOvertime(finalExit))
                    endDate = GetFixedOvertimeEndDate(finalExit);
                if (TaPeriodItems.Any())
                {
                    // Runs backwards so RemoveAt does not shift items still to be visited. Index 0
                    // is never removed. Items without an IntervalType are kept whatever their
                    // time, and a null endDate matches nothing because a lifted comparison with
                    // null is false.
                    for (int i = TaPeriodItems.Count - 1; i > 0; i--)
                    {
                        if (TaPeriodItems[i].StartDate > endDate && TaPeriodItems[i].IntervalType.HasValue)
                            TaPeriodItems.RemoveAt(i);
                    }
                }

                TaAttendancePeriodItem dutyExitWithinOvertime = FindDutyExitWithinOvertime();
                if (dutyExitWithinOvertime != null)
                {
                    // The duty exit is moved to one second after the cut-off and relabelled with
                    // WSZWorkPeriod. It is appended at the end, and CalculateWorkTimeResults sorts
                    // the list afterwards.
                    dutyExitWithinOvertime.AttendancePeriod = WSZWorkPeriod;
                    dutyExitWithinOvertime.StartDate = endDate.Value.AddSeconds(1);
                    TaPeriodItems.Add(dutyExitWithinOvertime);
                }
            }
            else
            {
                TaAttendancePeriodItem lastExitFromTheBeginning = FindLastExit();
                if (lastExitFromTheBeginning != null)
                {
                    // Only the part of the list from the last exit on has its interval items
                    // removed.
                    List<TaAttendancePeriodItem> tail = GetTailOfTheList(TaPeriodItems, lastExitFromTheBeginning);
                    RemovePeriodsFromTail(tail);
                }
                else
                {
                    // No exit of any kind exists, so the whole list is treated as tail, keeping
                    // only its first item and the items without an IntervalType.
                    RemovePeriodsFromTail(TaPeriodItems);
                }
            }
        }

        /// <summary>
        /// Removes interval items that start before the first entry found after rounding. Unlike
        /// the final-exit trim, this loop reaches index 0, so the first item can be removed too.
        /// </summary>
        public void RemoveItemsBeforeFirstEntry()
        {
            TaAttendancePeriodItem firstEntry = FindFirstEntryAfterRounding();
            if (firstEntry != null)
            {
                DateTime? beginDate = firstEntry.StartDate;
                if (TaPeriodItems.Any())
                {
                    for (int i = TaPeriodItems.Count - 1; i >= 0; i--)
                    {
                        if (TaPeriodItems[i].StartDate < beginDate && TaPeriodItems[i].IntervalType.HasValue)
                            TaPeriodItems.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the end of the paid break that contains the exit, with both bounds inclusive. It
        /// returns null when there are no paid breaks at all and DateTime.MinValue when none of
        /// them contains the exit.
        /// </summary>
        private DateTime? GetPaidBreakEndDate(TaAttendancePeriodItem finalExit)
        {
            if (PaidBreaks == null)
                PaidBreaks = GetPaidBreaks();
            if (PaidBreaks == null)
                return null;

            TaAttendancePeriodItem taAttendancePeriodItem =
                PaidBreaks.FirstOrDefault(
                    att => att.IntervalBegin <= finalExit.StartDate && att.IntervalEnd >= finalExit.StartDate);

            return taAttendancePeriodItem != null ? taAttendancePeriodItem.IntervalEnd : DateTime.MinValue;
        }

        /// <summary>
        /// Same lookup as GetPaidBreakEndDate over the fixed overtimes, with the same null and
        /// DateTime.MinValue results.
        /// </summary>
        private DateTime? GetFixedOvertimeEndDate(TaAttendancePeriodItem finalExit)
        {
            if (FixedOvertimes == null)
                FixedOvertimes = GetFixedOvertimes();
            if (FixedOvertimes == null)
                return null;

            TaAttendancePeriodItem taAttendancePeriodItem =
                FixedOvertimes.FirstOrDefault(
                    att => att.IntervalBegin <= finalExit.StartDate && att.IntervalEnd >= finalExit.StartDate);

            return taAttendancePeriodItem != null ? taAttendancePeriodItem.IntervalEnd : DateTime.MinValue;
        }

        /// <summary>
        /// Removes every item with an IntervalType from the given list except its first element,
        /// going backwards so that the indices stay valid.
        /// </summary>
        private void RemovePeriodsFromTail(List<TaAttendancePeriodItem> tail)
        {
            for (int i = tail.Count - 1; i > 0; i--)
            {
                if (tail[i].IntervalType.HasValue)
                {
                    tail.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Drops every item that follows the WSZ item in list order and starts strictly later.
        /// Items after it that have the same timestamp remain. Unlike the other trims, this one
        /// does not look at IntervalType.
        /// </summary>
        public void RemoveItemsAfterWsz()
        {
            TaAttendancePeriodItem wsz = FindWsz();
            if (wsz != null)
            {
                DateTime? endDate = wsz.StartDate;

                int index = TaPeriodItems.IndexOf(wsz);

                if (TaPeriodItems.Any())
                {
                    for (int i = TaPeriodItems.Count - 1; i > index; i--)
                    {
                        if (TaPeriodItems[i].StartDate > endDate)
                            TaPeriodItems.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the day lacks a usable final exit. It returns true when none is found,
        /// and false when the final exit is the last item or shares the last item's start time.
        /// </summary>
        public bool ThereIsNotFinalExit()
        {
            TaAttendancePeriodItem finalExit = FindLastFinalExit();
            if (finalExit == null)
                return true;

            if (!(finalExit != TaPeriodItems.Last() && finalExit.StartDate != TaPeriodItems.Last().StartDate))
                return false;

            List<TaAttendancePeriodItem> periods = GetTailOfTheList(TaPeriodItems, finalExit);
            // Past the final exit, any item with an entry before it that either has a period or is
            // not an interval item shows that work went on after the exit.
            bool thereIsNotFinalExit = periods.FirstOrDefault(
                att => (att.AttendancePeriod != null || !att.IntervalType.HasValue) && att.HasItEntryBefore) != null;

            // The tail also counts as open when its first item is an entry.
            bool isFirstItemEntry = periods != null && AttendancePeriodHelper.IsEntry(periods[0].AttendancePeriod);

            return thereIsNotFinalExit || isFirstItemEntry;
        }

        /// <summary>
        /// Builds and runs the calculator for one item, and the results are written onto the item.
        /// The next item may be null only when the item already has an EndDate and the calculator
        /// handles that case.
        /// </summary>
        private TaAttendancePeriodItem CalcWorkTime(TaAttendancePeriodItem thisitem, TaAttendancePeriodItem nextitem, TaAttendancePeriodItem previtem, DateTime plannedDayEnd, DateTime plannedEndWithOvertimes, bool withinpaidbreak, bool withinfixedovertime, DateTime fixedOvertimeEndDatetime)
        {
            // Reset first, so an item calculated twice (the last exit can be) does not keep an old
            // value.
            thisitem.CalcTimePeriod = TimeSpan.Zero;

            IWorkTimeCalculator calculator = GetCalculator(thisitem.AttendancePeriod);
            // The duty-exit-with-close check overrides the calculator chosen by period type.
            if (AttendancePeriodHelper.IsDutyExitWithClose(thisitem))
                calculator = new WorkTimeCalculatorDutyExitWithClose();
            
            
            calculator.WorkDayDef = WorkDayDefinitionDescriptor;
            calculator.ThisAttendancePeriod = thisitem;
            calculator.NextAttendancePeriod = nextitem;
            calculator.PreviousAttendancePeriod = previtem;
            calculator.PlannedDayEnd = plannedDayEnd;
            calculator.PlannedDayEndWithOvertimes = plannedEndWithOvertimes;

            // The rounding bounds and the fixed-overtime inputs are only passed when a last exit
            // after rounding exists. The overtime inputs also need a first entry after rounding,
            // so otherwise the calculator keeps its defaults for them.
            TaAttendancePeriodItem lastExitAfterRounding = FindLastExitAfterRounding();
            if (lastExitAfterRounding != null)
            {
                calculator.LastExitAfterRounding = lastExitAfterRounding.StartDate.HasValue ? lastExitAfterRounding.StartDate.Value : DateTime.MaxValue;
                TaAttendancePeriodItem firstEntryAfterRounding = FindFirstEntryAfterRounding();
                if (firstEntryAfterRounding != null)
                {
                    calculator.FirstEntryAfterRounding = firstEntryAfterRounding.StartDate.HasValue ? firstEntryAfterRounding.StartDate.Value : DateTime.MinValue;

                    if (!thisitem.EndDate.HasValue)
                    {
                        // An item without an end is closed at the start of the next item, and only
                        // in that case does the calculator get the fixed overtime end date.
                        thisitem.EndDate = nextitem.StartDate;
                        calculator.IsItemWithinFixedOvertime = withinfixedovertime;
                        calculator.FixedOvertimeEndDate = fixedOvertimeEndDatetime;
                    }
                    else
                    {
                        calculator.IsItemWithinFixedOvertime = withinfixedovertime;
                    }
                }
            }

            calculator.IsItemWithinPaidBreak = withinpaidbreak;
            if (withinpaidbreak)
            {
                calculator.IsTheBreakInterruptedByWSZ = IncludesWSZ(thisitem);
                // Inside a paid break, the planned day end replaces the rounded last exit as the
                // upper bound for the calculation.
                calculator.LastExitAfterRounding = plannedDayEnd;
            }

            calculator.CalculateWorkTime();

            return calculator.ThisAttendancePeriod;
        }

        /// <summary>
        /// True when an item with a duty-exit-with-close event starts inside the item's interval,
        /// with both bounds inclusive.
        /// </summary>
        private bool IncludesWSZ(TaAttendancePeriodItem taAttendancePeriod)
        {
            for (int i = 0; i < TaPeriodItems.Count; i++)
            {
                if (TaPeriodItems[i].StartDate >= taAttendancePeriod.IntervalBegin && TaPeriodItems[i].StartDate <= taAttendancePeriod.IntervalEnd && AttendancePeriodHelper.IsDutyExitWithClose(TaPeriodItems[i].EventId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Trimming happens before the day-off check, so a day off still loses its stray interval
        /// items while its delay and early exit are cleared.
        /// </summary>
        public void CalculateWorkTimeResults(TaWorkPeriod workPeriod, bool dorounding)
        {
            RemoveItemsBeforeFirstEntry();

            RemoveItemsAfterFinalExit();
            RemoveItemsAfterWsz();

            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff)
            {
                WorkDayDefinitionDescriptor.Delay = null;
                WorkDayDefinitionDescriptor.EarlyExit = null;
                return;
            }

            TimeSpan outside = TimeSpan.Zero;

            TaAttendancePeriodItem lastExit = FindLastExitAfterRounding();

            if (lastExit == null && !TaPeriodItems.Any())
                return;

            // The exit found after rounding only serves the emptiness test. The item used as the
            // last exit is the list's final item before sorting, and lastIdx is where that item
            // lands after Sort.
            lastExit = TaPeriodItems.Last();
            if (!TaPeriodItems.Any())
                return;

            TaPeriodItems.Sort();
            int lastIdx = TaPeriodItems.IndexOf(lastExit);
            var calculated = new List<TaAttendancePeriodItem>();

            DateTime outsideWorkTime = DateTime.MinValue;

            // Starts from no outside-work time. The planned end is recomputed each time an
            // outside-work item adds to the total.
            DateTime planneddayEnd = CalculatePlannedDayEnd(ref outsideWorkTime, outside);

            TimeSpan wszTimeSpan = TimeSpan.Zero;
            TimeSpan servicePeriod = TimeSpan.Zero;

            // Roundings are applied before any item is calculated, so the calculators see rounded
            // times.
            if (dorounding)
                CalculateRoundings(ref servicePeriod);

            var currentThreshold = new TaAttendanceInterval();
            // Every item before the last exit is calculated with its successor as the next item.
            // The last exit is handled after the loop.
            for (int i = 0; i <= lastIdx - 1; i++)
            {
                TaAttendancePeriodItem previtem = i > 0 ? TaPeriodItems[i - 1] : null;
                TaAttendancePeriodItem thisitem = TaPeriodItems[i];
                TaAttendancePeriodItem nextitem = TaPeriodItems[i + 1];

                // For Accounts days the later exit time, when set, becomes the end including
                // overtimes, and otherwise the current planned day end is used. Other day types
                // keep the value CalculatePlannedDayEnd wrote through ref.
                if ((WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Accounts && WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime == DateTime.MinValue))
                {
                    outsideWorkTime = planneddayEnd;
                }
                else if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Accounts && WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > DateTime.MinValue)
                {
                    outsideWorkTime = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
                }

                // IsWithinOvertime updates currentThreshold, and its end is passed on as the fixed
                // overtime end. Items outside an overtime get DateTime.MinValue.
                var isItemWithinOvertime = IsWithinOvertime(thisitem, ref currentThreshold);
                DateTime fixedOvertimeEndDatetime = isItemWithinOvertime ? currentThreshold.EndInterval : DateTime.MinValue;
                TaAttendancePeriodItem period = CalcWorkTime(thisitem, nextitem, previtem, planneddayEnd, outsideWorkTime, IsWithinPaidBreak(thisitem), isItemWithinOvertime, fixedOvertimeEndDatetime);
                calculated.Add(period);


                // The duration of each outside-work item is added up (30 minutes gives outside =
                // 0:30), and the planned end for later items is recalculated from that total.
                if (AttendancePeriodHelper.IsOutsideWork(period.AttendancePeriod))
                {
                    TimeSpan res = TimeSpan.Zero;
                    if (period.StartDate != null && period.EndDate != null)
                        res = period.EndDate.Value - period.StartDate.Value;
                    outside += res;
                    planneddayEnd = CalculatePlannedDayEnd(ref outsideWorkTime, outside);
                }
            }

            if (AttendancePeriodHelper.IsDutyExitWithClose(lastExit.AttendancePeriod) || AttendancePeriodHelper.IsOnDemandExit(lastExit.AttendancePeriod))
            {
                // The closing exit is stretched to the planned day end. An exit at 15:00 with a
                // planned end of 16:00 gets EndDate 16:00 and 1:00, while an exit at 17:00 keeps
                // 17:00 and gets zero. EndDate is set here because CalcWorkTime is called with no
                // next item and reads the next item's start only when EndDate is empty.
                lastExit.EndDate = planneddayEnd > lastExit.StartDate ? planneddayEnd : lastExit.StartDate;
                lastExit.TimePeriod = lastExit.EndDate - lastExit.StartDate;
                if (lastExit.TimePeriod < TimeSpan.Zero)
                    lastExit.TimePeriod = TimeSpan.Zero;

                TaAttendancePeriodItem prev = lastIdx > 0 ? TaPeriodItems[lastIdx - 1] : null;

                var isWithinOvertimeLiseljuk = IsWithinOvertime(lastExit, ref currentThreshold);
                DateTime fixedOvertimeEndDatetime1 = isWithinOvertimeLiseljuk
                    ? currentThreshold.EndInterval
                    : DateTime.MinValue;

                var pr = CalcWorkTime(lastExit, null, prev, planneddayEnd, outsideWorkTime, IsWithinPaidBreak(lastExit), isWithinOvertimeLiseljuk, fixedOvertimeEndDatetime1);
                lastExit.CalcTimePeriod = pr.CalcTimePeriod;
                // A negative result is moved onto the previous item, so -0:10 turns a previous
                // 2:00 into 1:50, and the exit itself is set to zero.
                if (lastExit.CalcTimePeriod < TimeSpan.Zero)
                {
                    if (lastIdx - 1 >= 0)
                        TaPeriodItems[lastIdx - 1].CalcTimePeriod = TaPeriodItems[lastIdx - 1].CalcTimePeriod +
                                                                    lastExit.CalcTimePeriod;
                    lastExit.CalcTimePeriod = TimeSpan.Zero;
                }
            }

            // When sorting left the last exit at the end, its value is taken as it is. Otherwise
            // it is calculated again with its real successor.
            if (lastIdx == TaPeriodItems.Count - 1)
            {
                calculated.Add(lastExit);
            }
            else
            {
                TaAttendancePeriodItem lastIndexOffTaPeriodItems = TaPeriodItems[lastIdx];
                var isWithinOvertimeSzerv = IsWithinOvertime(lastIndexOffTaPeriodItems, ref currentThreshold);
                DateTime ftDt = isWithinOvertimeSzerv ? currentThreshold.EndInterval : DateTime.MinValue;
                TaAttendancePeriodItem next = TaPeriodItems[lastIdx + 1];
                TaAttendancePeriodItem prev = lastIdx > 0 ? TaPeriodItems[lastIdx - 1] : null;
                calculated.Add(CalcWorkTime(lastIndexOffTaPeriodItems, next, prev, planneddayEnd, outsideWorkTime, IsWithinPaidBreak(lastIndexOffTaPeriodItems), isWithinOvertimeSzerv, ftDt));
            }

            // Items after the last exit are not calculated and keep whatever values they already
            // had.
            for (int i = lastIdx + 1; i < TaPeriodItems.Count; i++)
                calculated.Add(TaPeriodItems[i]);

            // Overtimes, Sunday and holiday time, and night periods are worked out only after
            // every item's work time has been set.
            CalculateOvertimes();

            CalculateSunAndHolidays(workPeriod);

            CalculateNightPeriods(WorkDayDefinitionDescriptor.WorkDayDef.NightTimeAllwaysZero);
        }
    }
}
