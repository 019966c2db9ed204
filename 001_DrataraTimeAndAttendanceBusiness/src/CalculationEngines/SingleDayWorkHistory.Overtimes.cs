/*
 * Builds and adjusts the day's ordered list of attendance items (TaPeriodItems) so that overtime,
 * roundings and missing entry or exit errors show in the work-time results. The planned begin and
 * end of the day come from the work-day definition (WorkDayDefinitionDescriptor) and the first
 * entry found after rounding. Floating overtime keeps running sums of counted time and splits the
 * item that crosses each threshold. Fixed overtime retypes the first entry or last exit, or
 * inserts the defined intervals. _taWorkDayHelper must have its TaWorkDay set to the current
 * descriptor before its options or error methods are used, and CalculateWorkTimeResults is called
 * again after any retyping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// Order matters: a period that is both an on-demand exit and a duty exit with close gets
        /// the on-demand calculator. Any other period gets the standard one. Each call returns a
        /// new instance.
        /// </summary>
        private IWorkTimeCalculator GetCalculator(TaAttendancePeriod taAttendancePeriod)
        {
            if (AttendancePeriodHelper.IsOnDemandExit(taAttendancePeriod))
                return new WorkTimeCalculatorExitOnDemand();

            if (AttendancePeriodHelper.IsDutyExitWithClose(taAttendancePeriod))
                return new WorkTimeCalculatorDutyExitWithClose();

            return new WorkTimeCalculatorStandard();
        }

        /// <summary>
        /// When the new type is not counted as work time, CalcTimePeriod is set to zero so the item
        /// adds nothing to running sums. TimePeriod and the dates are kept.
        /// </summary>
        private void ReplaceAttendancePeriodTypeFor(TaAttendancePeriodItem taperioditem, TaAttendancePeriod tap)
        {
            taperioditem.AttendancePeriod = tap;

            if (!tap.ToWorkTime)
                taperioditem.CalcTimePeriod = TimeSpan.Zero;
        }

        /// <summary>
        /// Loads AllBreaks once through GetBreaks, then returns the attendance period of the first
        /// break in list order that has a start and an end not earlier than the item's start.
        /// Returns null when there are no breaks or none match.
        /// </summary>
        private TaAttendancePeriod GetBreakFor(TaAttendancePeriodItem taperioditem)
        {
            if (AllBreaks == null)
                AllBreaks = GetBreaks();

            // GetBreaks may itself yield null, so the lazy load is checked again.
            if (AllBreaks == null) return null;

            var taearlybreakitem =
                AllBreaks.FirstOrDefault(
                    x => x != null && x.StartDate != null && (x.EndDate != null && x.EndDate.Value >= taperioditem.StartDate));
            
            return taearlybreakitem != null ? taearlybreakitem.AttendancePeriod : null;
        }

        /// <summary>
        /// Adds whole days to nightEnd until it is strictly after nightStart. Example: start day 1
        /// 22:00, end day 1 06:00 gives day 2 06:00. An end already after the start is returned
        /// unchanged.
        /// </summary>
        private DateTime ShiftNightStartUntilAfterStartWork(DateTime nightStart, DateTime nightEnd)
        {
            var begindate = nightEnd;

            for (; begindate <= nightStart; begindate = begindate.AddDays(1))
            {
            }

            return begindate;
        }

        /// <summary>
        /// Compares only the time of day, with both bounds inclusive, so a window that wraps
        /// midnight works. For 22:00 to 06:00, 23:30 and 05:59 are inside and 12:00 is not.
        /// </summary>
        private static bool IsWithinNightTime(DateTime dt, DateTime nightBegin, DateTime nightend)
        {
            return dt.TimeOfDay >= nightBegin.TimeOfDay || dt.TimeOfDay <= nightend.TimeOfDay;
        }

        /// <summary>
        /// For a rounded item, returns its neighbour: the previous item for entry roundings and the
        /// next item for exit roundings. These neighbours must exist in TaPeriodItems. For an
        /// unrounded item, returns the item rounded around entry that starts exactly where this one
        /// ends, or null.
        /// </summary>
        private TaAttendancePeriodItem FindRoundedDescription(TaAttendancePeriodItem perd)
        {
            if (perd.IsRounded != null)
            {
                if (perd.RoundType.Value == (int) TaRounding.AfterEntry ||
                    perd.RoundType.Value == (int) TaRounding.AroundEntry)
                {
                    var i = TaPeriodItems.IndexOf(perd);
                    return TaPeriodItems[i - 1];
                }
                if (perd.RoundType.Value == (int) TaRounding.BeforeExit ||
                    perd.RoundType.Value == (int) TaRounding.AroundExit)
                {
                    var i = TaPeriodItems.IndexOf(perd);
                    return TaPeriodItems[i + 1];
                }
            }
            else
            {
                var t = TaPeriodItems.FirstOrDefault(i => i.RoundType != null && i.RoundType.Value == (int)TaRounding.AroundEntry && i.StartDate == perd.EndDate);
                return t;
            }
            return null;
        }

        /// <summary>
        /// SumCalcTimePeriod is inclusive of the item itself. A null or TimeSpan.MinValue
        /// CalcTimePeriod counts as zero. Example: 2h, null, 1h30 gives sums of 2h, 2h and 3h30.
        /// </summary>
        private void FillRunningSumResultsForPeriods(ref List<TaAttendancePeriodItem> taperditemsToanalise)
        {
            var sum = TimeSpan.Zero;

            var li = new List<TaAttendancePeriodItem>();

            foreach (var item in taperditemsToanalise)
            {
                var calc = item.CalcTimePeriod == null || item.CalcTimePeriod == TimeSpan.MinValue
                    ? TimeSpan.Zero
                    : item.CalcTimePeriod.Value;

                sum += calc;
                item.SumCalcTimePeriod = sum;
                li.Add(item);
            }

            // The caller's reference is replaced by a new list holding the same item objects in
            // the same order.
            taperditemsToanalise = li;
        }

        /// <summary>
        /// Works on a copy of the list but on the same item objects, so changed dates and times are
        /// visible through the input list too. Each rounded item marks its neighbour for removal:
        /// the one before for entry roundings, the one after for exit roundings.
        /// </summary>
        private List<TaAttendancePeriodItem> RemoveRoundings(List<TaAttendancePeriodItem> taPeriodItems, ref List<TaAttendancePeriodItem> removed)
        {
            var result = new List<TaAttendancePeriodItem>();

            foreach (var item in taPeriodItems)
            {
                var rItem = item;
                result.Add(rItem);
            }

            var toRemove = new List<int>();

            foreach (var item in taPeriodItems)
            {
                var ip = item;

                if (ip.IsRounded != null)
                {
                    if (ip.RoundType.Value == (int) TaRounding.AfterEntry ||
                        ip.RoundType.Value == (int) TaRounding.AroundEntry)
                    {
                        var i = taPeriodItems.IndexOf(ip);
                        toRemove.Add(i - 1);
                    }

                    if (ip.RoundType.Value == (int) TaRounding.BeforeExit ||
                        ip.RoundType.Value == (int) TaRounding.AroundExit)
                    {
                        var i = taPeriodItems.IndexOf(ip);
                        toRemove.Add(i + 1);
                    }
                }
            }

            // Walks backwards so RemoveAt does not shift indices still to be checked. Indices of
            // -1 or Count never match j and are ignored. A duplicate index removes the item once.
            // The removed list receives items in descending index order.
            for (var j = result.Count - 1; j >= 0; --j)
            {
                if (toRemove.Contains(j))
                {
                    removed.Add(result[j]);
                    result.RemoveAt(j);
                }
            }

            // Closes the gaps left by removals: each item now ends where the next one starts. The
            // last item keeps its own end.
            for (var j = 0; j < result.Count; j++)
            {
                if (j + 1 < result.Count)
                {
                    result[j].EndDate = result[j + 1].StartDate;

                    // Only work-time types get a recalculated duration, from seconds-trimmed
                    // bounds. Other types keep their CalcTimePeriod.
                    if (result[j].AttendancePeriod.ToWorkTime)
                        result[j].CalcTimePeriod = SecondsTrimmer.TrimSeconds(result[j].EndDate) - SecondsTrimmer.TrimSeconds(result[j].StartDate);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the index of the first item rounded around entry, or -1 when there is none.
        /// </summary>
        private int FindRoundUp(List<TaAttendancePeriodItem> taPeriodItems)
        {
            var t = taPeriodItems.FirstOrDefault(x => x.IsRounded != null && x.RoundType != null && x.RoundType.Value == (int)TaRounding.AroundEntry);

            if (t != null)
                return taPeriodItems.IndexOf(t);
            return -1;
        }

        public void AddMissingKeyEvents()
        {
            bool didMissingEntry = false;
            bool didMissingExit = false;
            // The helper acts on whichever day it holds, so it is pointed at this day before any
            // error is added.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            // Days off never get missing entry or exit errors.
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType != TaWorkDayType.DayOff)
            {
                if (WorkDayDefinitionDescriptor.ListStandardErrors == null)
                    WorkDayDefinitionDescriptor.ListStandardErrors = new List<TaError>();

                if (ThereIsNotAnyEntry())
                {
                    _taWorkDayHelper.AddBeginWorkMissing();
                    didMissingEntry = true;
                }

                if (ThereIsNotFinalExit())
                {
                    _taWorkDayHelper.AddEndWorkMissing();
                    didMissingExit = true;
                }

                // When both events are missing, the combined error is added in addition to the two
                // single errors.
                if (didMissingEntry && didMissingExit)
                {
                    _taWorkDayHelper.AddBeginaAndEndMissing();
                }
            }
        }

        public void RemoveAllMissingEvents()
        {
            // A null error list is left null. Otherwise it is emptied in place.
            if (WorkDayDefinitionDescriptor.ListStandardErrors == null)
                return;
            WorkDayDefinitionDescriptor.ListStandardErrors.Clear();
        }

        /// <summary>
        /// Returns the later of the planned start and the actual first entry after rounding. The
        /// planned start is EarlierEntryTime when set, else StartWork, placed on WorkDayDate with
        /// seconds dropped. Shifted days use StartDateTime instead. Example: StartWork 08:00 and
        /// earlier entry 07:30 with first entry 07:45 gives 07:45; with first entry 07:00 it gives
        /// 07:30.
        /// </summary>
        public DateTime CalculatePlannedDayBegin()
        {
            var dayStarted = WorkDayDefinitionDescriptor.WorkDayDef.StartWork;

            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
            {
                dayStarted = WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime;
            }

            var plannedBegin = new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day,
                dayStarted.Hour, dayStarted.Minute, 0);

            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
                plannedBegin = WorkDayDefinitionDescriptor.StartDateTime;
            }

            var actualAfterRoundingBegin = FindFirstEntryAfterRounding() == null
                ? DateTime.MinValue
                : FindFirstEntryAfterRounding().StartDate.Value;

            // MinValue stands for "no entry", so the planned begin is kept when no entry exists.
            plannedBegin = actualAfterRoundingBegin > DateTime.MinValue && actualAfterRoundingBegin > plannedBegin ? actualAfterRoundingBegin : plannedBegin;
            return plannedBegin;
        }

        /// <summary>
        /// Returns the planned end of normal work and writes the end including overtime into
        /// plannedEndWithOvertimes. Callers must read both values.
        /// </summary>
        public DateTime CalculatePlannedDayEnd(ref DateTime plannedEndWithOvertimes, TimeSpan breaks)
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

            switch (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType)
            {
                case TaWorkingTimeType.Fixed:
                    var earlyBreak = FindWsz();

                    var en = WorkDayDefinitionDescriptor.WorkDayDef.EndWork;
                    var workDayStartDateTime = WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin;

                    // EndWork's clock time is placed on DayDefBegin's date and moved to the next
                    // day when that lands before the day begins. Example: DayDefBegin 22:00 and
                    // EndWork 06:00 give 06:00 the following day.
                    var definedWorkDayEnd = new DateTime(workDayStartDateTime.Year, workDayStartDateTime.Month,
                        workDayStartDateTime.Day, en.Hour, en.Minute, 0);
                    if (definedWorkDayEnd < workDayStartDateTime)
                        definedWorkDayEnd = definedWorkDayEnd.AddDays(1);

                    var workDayEndWithoutOvertime = definedWorkDayEnd;

                    // Without floating overtime, the overtime end is the latest EndInterval of the
                    // defined overtimes.
                    if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Any() && !_taWorkDayHelper.HasFloatOvertimesOptionOn())
                    {
                        var ovtEnd = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Max(ovt => ovt.EndInterval);

                        workDayEndWithoutOvertime = ovtEnd;
                        // Overtime counts only up to the later exit time, as floating overtime does.
                        var laterExitTime = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
                        if (laterExitTime > DateTime.MinValue && laterExitTime < ovtEnd)
                            workDayEndWithoutOvertime = laterExitTime;
                    }
                    else if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                    {
                        // With floating overtime on, the overtime end is the end of the day
                        // definition.
                        workDayEndWithoutOvertime = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
        
                    }

                    plannedEndWithOvertimes = workDayEndWithoutOvertime;
                    
                    // fix if day end delayed
                    definedWorkDayEnd = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > definedWorkDayEnd
                        ? WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime
                        : definedWorkDayEnd;

                    // The end including overtime is never earlier than the end of normal work,
                    // including a delayed exit.
                    plannedEndWithOvertimes = definedWorkDayEnd > plannedEndWithOvertimes
                        ? definedWorkDayEnd
                        : plannedEndWithOvertimes;

                    // When the item found by FindWsz starts before EndWork, the raw EndWork value
                    // is returned. This replaces the next-day and later-exit adjustments above.
                    if (earlyBreak != null)
                    {
                        // fix if work time is end with early break
                        if (earlyBreak.StartDate < en)
                            definedWorkDayEnd = en;
                    }

                    return definedWorkDayEnd;

                case TaWorkingTimeType.Flexible:
                case TaWorkingTimeType.Shifted:
                    
                    // On flexible and shifted days, the end is the first entry plus the hour norm
                    // plus the given break time. Example: 07:10 + 8h + 0:30 gives 15:40.
                    var workHoursNorm = WorkDayDefinitionDescriptor.WorkDayDef.WorkHoursNorm;

                    var startPeriod = FindFirstEntryAfterRounding();

                    if (startPeriod != null)
                    {
                        if (startPeriod.StartDate > DateTime.MinValue)
                        {
                            if (startPeriod.StartDate != null)
                                return startPeriod.StartDate.Value + workHoursNorm + breaks;
                        }
                    }

                    // Without a usable first entry, a begin-missing error is recorded and both
                    // results are MinValue.
                    _taWorkDayHelper.AddBeginWorkMissing();
                    plannedEndWithOvertimes = DateTime.MinValue;
                    return DateTime.MinValue;
                default:
                    // Other working time types use DayDefEnd for both results.
                    plannedEndWithOvertimes = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
                    return WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
            }
        }

        /// <summary>
        /// Floating overtimes: the hour and minute of each overtime interval's BeginInterval is the
        /// counted work after which that overtime begins (08:00 means after eight hours of work).
        /// The item in which the running sum passes the threshold is split in two, and the work
        /// after it takes the overtime type. The thresholds are processed from the earliest on,
        /// each later one retyping the work after it; of several intervals with the same threshold
        /// only the first one counts.
        /// </summary>
        public void InsertFloatOvertimes(TaWorkPeriod workPeriod)
        {
            // Nothing is done without overtime intervals or items.
            if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes == null || !WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Any() ||
                !TaPeriodItems.Any()) return;

            // Sorted in descending order of threshold, so the last index holds the smallest.
            // Reverse also flips ties, which puts the first-listed interval of a tie at the higher
            // index, so it is processed first.
            var ovtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes
                .OrderBy(o => new TimeSpan(o.BeginInterval.Hour, o.BeginInterval.Minute, 0)).Reverse().ToList();
            var idtoprocess = ovtimes.Count - 1;

            // The loop ends when RemoveAllPrevious sets idtoprocess to the list count after the
            // largest threshold.
            while (idtoprocess >= 0 && idtoprocess < ovtimes.Count)
            {
                var ov = ovtimes[idtoprocess];
                var begininterval = new TimeSpan(ov.BeginInterval.Hour, ov.BeginInterval.Minute, 0);

                // Running sums are refilled before each search because earlier splits changed the
                // items.
                FillRunningSumResultsForPeriods();
                // Example: with a threshold of 8h, items of 4h (sum 4h) and 5h (sum 9h) make the
                // 5h item the one that crosses the threshold. Zero-length items are never chosen.
                var whichPeriodViolates = TaPeriodItems.FirstOrDefault(p => p.SumCalcTimePeriod > begininterval && p.CalcTimePeriod > TimeSpan.Zero);

                if (whichPeriodViolates != null)
                {
                    // The tail is read before the crossing item is replaced in the list.
                    var tail = GetTailOfTheList(TaPeriodItems, whichPeriodViolates);
                    var split = SplitOvertimeItemIntoTwo(ov, whichPeriodViolates);
                    // The pieces take the crossing item's position, so the list order is kept.
                    var index = TaPeriodItems.IndexOf(whichPeriodViolates);
                    TaPeriodItems.RemoveAt(index);
                    TaPeriodItems.InsertRange(index, split);
                    ProcessOvertimeForTail(ov, tail);
                }

                ovtimes = RemoveAllPrevious(ovtimes, idtoprocess, begininterval, ref idtoprocess);
            }

            // Recomputes the results from the retyped and split items before the overtime cap is
            // applied.
            CalculateWorkTimeResults(workPeriod, true);

            // Floating overtime counts only up to the later exit time; on a fixed day without one,
            // up to the end of work.
            var overtimeEnd = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
            if (overtimeEnd == DateTime.MinValue && WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                overtimeEnd = WorkDayDefinitionDescriptor.WorkDayDef.EndWork;
            // Any overtime item ending after the cap keeps only its part before the cap. An item
            // starting at or after the cap counts zero. Example: overtime from 16:00 to 18:00 with
            // a later exit time of 17:00 counts 1h.
            foreach (var item in TaPeriodItems.Where(p => AttendancePeriodHelper.IsOvertime(p.AttendancePeriod) &&
                overtimeEnd > DateTime.MinValue && p.StartDate.HasValue && p.EndDate > overtimeEnd))
            {
                var counted = SecondsTrimmer.TrimSeconds(overtimeEnd) - SecondsTrimmer.TrimSeconds(item.StartDate);
                item.CalcTimePeriod = counted > TimeSpan.Zero ? counted : TimeSpan.Zero;
            }

            // The recalculation undoes the maximums, so they are applied again.
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if (_taWorkDayHelper.HasMaxAttendancesOptionOn())
            {
                FillMaxAttendancesValuesForAttendancePeriods();
                InsertMaxAttendanceWarnings();
            }

            // Sums are refilled after the cap and maximums so CalculateOvertimes sees the final
            // values.
            FillRunningSumResultsForPeriods();
            CalculateOvertimes();
        }

        /// <summary>
        /// Because the list is in descending order, the entries below i have equal or larger
        /// thresholds. Equal ones are removed, so only the first-processed interval of a tie
        /// counts. The next index is the first larger threshold. When none is left, idtoprocess
        /// becomes Count, which ends the caller's loop.
        /// </summary>
        private List<TaAttendanceInterval> RemoveAllPrevious(List<TaAttendanceInterval> ovtimes, int i, TimeSpan begininterval, ref int idtoprocess)
        {
            for (int j = i - 1; j >= 0; --j)
            {
                var ovttime = new TimeSpan(ovtimes[j].BeginInterval.Hour, ovtimes[j].BeginInterval.Minute, 0);

                if (ovttime == begininterval)
                {
                    ovtimes.RemoveAt(j);
                }
                else
                {
                    idtoprocess = j;
                    return ovtimes;
                }
            }

            idtoprocess = ovtimes.Count;
            return ovtimes;
        }

        /// <summary>
        /// Only work or overtime items, or items with positive counted time, take the overtime
        /// type. Zero-length items of other types keep theirs.
        /// </summary>
        private void ProcessOvertimeForTail(TaAttendanceInterval ov, IEnumerable<TaAttendancePeriodItem> tail)
        {
            foreach (var item in tail)
            {
                if (AttendancePeriodHelper.IsWorkOrOvertime(item.AttendancePeriod) || item.CalcTimePeriod > TimeSpan.Zero)
                {
                    item.AttendancePeriod = ov.AttendanceType;
                }
            }
        }

        private IEnumerable<TaAttendancePeriodItem> SplitOvertimeItemIntoTwo(TaAttendanceInterval ov, TaAttendancePeriodItem whichPeriodViolates)
        {
            var ovtStart = new TimeSpan(ov.BeginInterval.Hour, ov.BeginInterval.Minute, 0);
            var li = new List<TaAttendancePeriodItem>();
            // Finds the part of the crossing item still below the threshold: the threshold minus
            // the running sum before the item. Example: threshold 8h, item 5h, sum 9h gives 8h -
            // 4h = 4h.
            TimeSpan? forwardOvtValue = ovtStart - (whichPeriodViolates.SumCalcTimePeriod - whichPeriodViolates.CalcTimePeriod);

            // A duty exit with close whose earlier work already passes the threshold is returned
            // whole and unsplit.
            if (AttendancePeriodHelper.IsDutyExitWithClose(whichPeriodViolates.AttendancePeriod) && forwardOvtValue < TimeSpan.Zero)
            {
                li.Add(whichPeriodViolates);
                return li;
            }

            TimeSpan firstSum = ovtStart;

            // When earlier work already passes the threshold, the first piece has zero length. Its
            // running sum drops to the sum before the item (threshold + negative value).
            if (forwardOvtValue < TimeSpan.Zero)
            {
                firstSum += forwardOvtValue.Value;
                forwardOvtValue = TimeSpan.Zero;
            }

            var firstItem = new TaAttendancePeriodItem()
                {
                    Flags = whichPeriodViolates.Flags,
                    IsRounded = whichPeriodViolates.IsRounded,
                    RoundType = whichPeriodViolates.RoundType,
                    Edited = whichPeriodViolates.Edited,
                    EventId = whichPeriodViolates.EventId,
                    EventName = whichPeriodViolates.EventName,
                    AttendancePeriod = whichPeriodViolates.AttendancePeriod,
                    StartDate = whichPeriodViolates.StartDate,
                    HasItEntryBefore = whichPeriodViolates.HasItEntryBefore,

                    EndDate = CalculateStartDate(whichPeriodViolates.StartDate.Value) + forwardOvtValue,
                    CalcTimePeriod = forwardOvtValue,
                    TimePeriod = forwardOvtValue,
                    SumCalcTimePeriod = firstSum
                };

            li.Add(firstItem);

            // The second piece keeps the event data but not the flags, rounding or edited state.
            // Its duration is the clock difference to the original end.
            var secondItem = new TaAttendancePeriodItem()
            {
                AttendancePeriod = ov.AttendanceType,
                StartDate = firstItem.EndDate,
                EndDate = whichPeriodViolates.EndDate,
                EventId = whichPeriodViolates.EventId,
                EventName = whichPeriodViolates.EventName,
                HasItEntryBefore = whichPeriodViolates.HasItEntryBefore,
                CalcTimePeriod = whichPeriodViolates.EndDate - firstItem.EndDate,
                TimePeriod = whichPeriodViolates.EndDate - firstItem.EndDate,
                SumCalcTimePeriod = whichPeriodViolates.SumCalcTimePeriod
            };

            // An empty remainder is dropped, so the result has one or two items.
            if (secondItem.CalcTimePeriod > TimeSpan.Zero)
                li.Add(secondItem);
            return li;
        }

        /// <summary>
        /// Gives the later of the item start and the planned work start.
        /// </summary>
        private DateTime CalculateStartDate(DateTime start)
        {
            return start > GetStartWork() ? start : GetStartWork();
        }

        /// <summary>
        /// Uses the same rule as CalculatePlannedDayBegin. Here a first entry without a start date
        /// is skipped rather than read.
        /// </summary>
        private DateTime GetStartWork()
        {
            var dayStarted = WorkDayDefinitionDescriptor.WorkDayDef.StartWork;

            if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
            {
                dayStarted = WorkDayDefinitionDescriptor.WorkDayDef.EarlierEntryTime;
            }

            var plannedBegin = new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year, WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month, 
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day, dayStarted.Hour, dayStarted.Minute, 0);

            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
            {
                plannedBegin = WorkDayDefinitionDescriptor.StartDateTime;
            }

            var actualAfterRoundingBegin = FindFirstEntryAfterRounding();

            if (actualAfterRoundingBegin != null && actualAfterRoundingBegin.StartDate != null)
            {
                plannedBegin = FindFirstEntryAfterRounding().StartDate.Value > DateTime.MinValue && FindFirstEntryAfterRounding().StartDate.Value > plannedBegin ? FindFirstEntryAfterRounding().StartDate.Value : plannedBegin;
            }
            return plannedBegin;
        }

        public void InsertFixedOvertimesBeforeWork(TaWorkPeriod workPeriod)
        {
            var overtime = new TaAttendanceInterval();
            FillRunningSumResultsForPeriods();

            var firstEntry = FindFirstEntryAfterRounding();

            // IsWithinOvertime fills the overtime interval through ref only when it finds a match.
            // The empty interval created above is otherwise unused.
            if (firstEntry != null && IsWithinOvertime(firstEntry, ref overtime))
            {
                // The swap gives the first entry the overtime type and hands its former type to
                // the interval inserted at the day's start.
                var previousType = firstEntry.AttendancePeriod;
                firstEntry.AttendancePeriod = overtime.AttendanceType;
                overtime.AttendanceType = previousType;

                InsertOvertimeEndInterval(WorkDayDefinitionDescriptor.StartDateTime, overtime);
                // Results are recalculated only when something was retyped.
                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        public void InsertFixedOvertimesAfterWork(TaWorkPeriod workPeriod)
        {
            var overtime = new TaAttendanceInterval();
            FillRunningSumResultsForPeriods();

            var lastExit = FindLastExitAfterRounding();

            // Works like the before-work case, but on the last exit, with the interval inserted at
            // the start of the day definition.
            if (lastExit != null && IsWithinOvertime(lastExit, ref overtime))
            {
                var previousType = lastExit.AttendancePeriod;
                lastExit.AttendancePeriod = overtime.AttendanceType;
                overtime.AttendanceType = previousType;

                InsertOvertimeBeginInterval(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, overtime);
                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        public void InsertFixedOvertimesDuringWork(TaWorkPeriod workPeriod)
        {
            var lastExit = FindLastExitAfterRounding();
            var firstEntry = FindFirstEntryAfterRounding();

            // Both the first entry and the last exit are needed to bound the intervals.
            if (lastExit != null && firstEntry != null)
            {
                InsertOvertimes(firstEntry, lastExit, WorkDayDefinitionDescriptor.StartDateTime, WorkDayDefinitionDescriptor.WorkDayDef.Overtimes);
                CalculateWorkTimeResults(workPeriod, true);
            }
        }

        private void InsertOvertimes(TaAttendancePeriodItem firstEntry, TaAttendancePeriodItem lastexit, DateTime dateTime, List<TaAttendanceInterval> list)
        {
            if (list != null && list.Any())
            {
                // Runs backwards so RemoveAt does not skip entries. Intervals not wholly between
                // the first entry start and the last exit start are dropped. This changes the
                // passed list in place, which for the during-work caller is the day definition's
                // own overtime list.
                for (var i = list.Count - 1; i >= 0; i--)
                {
                    var isInsideWork = lastexit.StartDate != null && firstEntry.StartDate != null &&
                                       list[i].BeginInterval >= firstEntry.StartDate.Value &&
                                       list[i].EndInterval <= lastexit.StartDate.Value;

                    if (!isInsideWork)
                        list.RemoveAt(i);
                }
            }

            if (list != null && list.Any())
            {
                InsertDayDefIntervals(dateTime, list);

                // New intervals are added out of place, so the list is sorted again before the
                // types are replaced.
                if (TaPeriodItems.Any())
                    TaPeriodItems.Sort();

                ReplaceAttendancePeriodTypesForOvertimes();
            }
        }

        public void InsertOvertimeBeginInterval(DateTime date, TaAttendanceInterval interval)
        {
            // The new item is added at the end, and Sort then moves it into place by the items'
            // own comparison.
            TaPeriodItems.Add(CreateBeginIntervalItem(date, interval));

            if (TaPeriodItems.Any())
                TaPeriodItems.Sort();
        }
    }
}
