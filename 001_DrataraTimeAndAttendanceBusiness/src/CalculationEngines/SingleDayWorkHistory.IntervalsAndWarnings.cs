/*
 * Builds and annotates one day's sorted list of attendance items, TaPeriodItems, from recorded
 * entries and exits and the work-day definition in WorkDayDefinitionDescriptor.
 * InsertPeriodsAndAddRoundings adds items for the breaks and overtimes of the definition and items
 * for begin and end rounding, sorting after each step. Later steps locate the first entry and the
 * last exit in the sorted list, so the sorts are needed. InsertDelayWarning and
 * InsertEarlierExitWarning then attach late-arrival and early-exit warnings to the first work
 * entry and the last final exit. FillMinAttendancesValuesForAttendancePeriods stores running time
 * sums on items for each minimum constraint. Most methods read or change the shared TaPeriodItems
 * list, the descriptor and _taWorkDayHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
  public partial class SingleDayWorkHistory:ISingleDayWorkHistory
  {
    /// <summary>
    /// True only when both interval bounds are set; an item with only one bound is not treated as
    /// an interval.
    /// </summary>
    private bool IsInterval(TaAttendancePeriodItem item)
    {
      return item.IntervalBegin.HasValue && item.IntervalEnd.HasValue;
    }

    /// <summary>
    /// Rounds the start of a recorded entry and records the result. If the rounded time differs
    /// from the start after SecondsTrimmer.TrimSeconds, a separate rounding item is added.
    /// Otherwise the entry itself is marked as rounded. Nothing happens when the list is empty or
    /// the item is null.
    /// </summary>
    public void InsertBeginRounding(TaAttendancePeriodItem roundedItem, DateTime earliestStart, int precision, int margin)
    {
      if (TaPeriodItems.Count == 0 || roundedItem == null) return;

      // The clone is what gets changed and added, so the recorded entry keeps its real time when a
      // separate rounding item is needed.
      var RoundedBeginningItem = (TaAttendancePeriodItem)roundedItem.Clone();

      if (roundedItem.StartDate.HasValue)
      {
        DateTime beginTime = roundedItem.StartDate.Value;
        DateTime roundedTime = TaRoundingEngine.RoundBeginWorkDateTime((DateTime)roundedItem.StartDate, precision, margin);

        // Steps forward in whole precision units until the rounded time is no earlier than the
        // earliest allowed start. With precision 15, a rounded 07:30 and an earliest start of
        // 07:40, this gives 07:45. A precision of zero or less leaves the rounded time as it is.
        while (precision > 0 && roundedTime < earliestStart)
        {
          roundedTime = roundedTime.AddMinutes(precision);
        }

        if (roundedTime != SecondsTrimmer.TrimSeconds(roundedItem.StartDate.Value))
        {
          // A blank event name marks the item as an added rounding; RemoveAllRoundings relies on
          // this when deciding whether it may delete the item at index 0.
          RoundedBeginningItem.EventName = string.Empty;
          RoundedBeginningItem.ControllerName = string.Empty;
          RoundedBeginningItem.StartDate = roundedTime;
          // Compared with the raw start. Rounding to an earlier time is typed as begin rounding,
          // and rounding to the same or a later time as end rounding. For example, an entry at
          // 07:52 rounded to 07:45 is begin rounding, and one pushed to 08:00 is end rounding.
          if (roundedTime < beginTime)
          {
            RoundedBeginningItem.IsRounded = true;
            RoundedBeginningItem.RoundType = TaAttendanceRoundingType.taBeginRounding;
            RoundedBeginningItem.Flags = 32768;
          }
          else
          {
            RoundedBeginningItem.IsRounded = true;
            RoundedBeginningItem.RoundType = TaAttendanceRoundingType.taEndRounding;
            RoundedBeginningItem.Flags = 32768;
          }

          if (RoundedBeginningItem != null) TaPeriodItems.Add(RoundedBeginningItem);
        }
        else
        {
          // Reached when the rounded time equals the trimmed start, so the entry itself carries
          // the rounding marks and no second item appears at the same time.
          if (roundedTime < beginTime)
          {
            roundedItem.IsRounded = true;
            roundedItem.RoundType = TaAttendanceRoundingType.taBeginRounding;
            roundedItem.Flags = 32768;
          }
          else
          {
            roundedItem.IsRounded = true;
            roundedItem.RoundType = TaAttendanceRoundingType.taEndRounding;
            roundedItem.Flags = 32768;
          }
          roundedItem.Flags = 32768;
        }
      }

      // Places an added rounding item by its start time; the sort runs even when nothing was
      // added.
      TaPeriodItems.Sort();
    }

    #region WorkDay manipulating methods

    /// <summary>
    /// The order matters. Breaks that clash with overtimes are dropped first, and then break items
    /// are added. Rounding is recomputed before the break types are replaced. Overtime items are
    /// added only when floating overtimes are off. Each sort keeps the list ordered for the next
    /// step, which searches it by position.
    /// </summary>
    public void InsertPeriodsAndAddRoundings()
    {
      // The helper must hold the current descriptor before HasFloatOvertimesOptionOn is asked.
      _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;

      RemoveBreaksWhichStartEqualWithOvertimes();

      InsertPeriods(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, WorkDayDefinitionDescriptor.WorkDayDef.Breaks);
      if(TaPeriodItems.Any()) TaPeriodItems.Sort();

      InsertRounding();
      if(TaPeriodItems.Any()) TaPeriodItems.Sort();
      
      ReplaceAttendancePeriodTypesForBreaks();

      if (!_taWorkDayHelper.HasFloatOvertimesOptionOn())
      {
        InsertPeriods(WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin, WorkDayDefinitionDescriptor.WorkDayDef.Overtimes);
      }
      if (TaPeriodItems.Any()) TaPeriodItems.Sort();

      ReplaceAttendancePeriodTypesForOvertimes();

      if (TaPeriodItems.Any()) TaPeriodItems.Sort();
    }

    /// <summary>
    /// Changes the descriptor's own break list. A break is dropped when its begin equals an
    /// overtime begin, its end equals an overtime begin, or its end equals an overtime end. For
    /// example, a break from 12:00 to 12:30 is dropped when an overtime runs from 12:30 to 14:00.
    /// </summary>
    private void RemoveBreaksWhichStartEqualWithOvertimes()
    {
      if (!_taWorkDayHelper.HasFloatOvertimesOptionOn())
      {
        if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Count == 0) return;

        // Walks backwards so RemoveAt does not shift the indexes still to be visited.
        for (int i = WorkDayDefinitionDescriptor.WorkDayDef.Breaks.Count - 1; i >= 0; i--)
        {
          TaAttendanceInterval ain;
          var abreak = WorkDayDefinitionDescriptor.WorkDayDef.Breaks[i];
          ain = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(x => x.BeginInterval == abreak.BeginInterval);
          if (ain != null)
          {
            WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
            continue;
          }
          ain = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(x => x.BeginInterval == abreak.EndInterval);
          if (ain != null)
          {
            WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
            continue;
          }
          ain = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.FirstOrDefault(x => x.EndInterval == abreak.EndInterval);
          if (ain != null)
          {
            WorkDayDefinitionDescriptor.WorkDayDef.Breaks.RemoveAt(i);
            continue;
          }
        }
      }
    }

    public void InsertPeriods(DateTime date, List<TaAttendanceInterval> listIntervals)
    {
      InsertDayDefIntervals(date, listIntervals);
    }

    /// <summary>
    /// Appends without sorting; callers sort afterwards.
    /// </summary>
    public void InsertDayDefIntervals(DateTime date, List<TaAttendanceInterval> intervals)
    {
      TaPeriodItems.AddRange(CreateAttendancePeriodItemsFromIntervals(date, intervals));
    }

    /// <summary>
    /// Adds only the end item, with none of the validity checks used for definition intervals, and
    /// re-sorts at once.
    /// </summary>
    public void InsertOvertimeEndInterval(DateTime date, TaAttendanceInterval interval)
    {
      TaPeriodItems.Add(CreateEndIntervalItem(date, interval));
      if (TaPeriodItems.Any()) TaPeriodItems.Sort();
    }

    /// <summary>
    /// Sorts the caller's interval list in place and skips intervals that IsValidInterval rejects.
    /// When an earlier interval already produced an end item at this interval's end time, that item
    /// is replaced rather than duplicated. For example, with A from 12:00 to 12:30 and B from 12:15
    /// to 12:30, A gives 12:00 and 12:30. B then replaces A's 12:30 end with its 12:15 begin and
    /// adds its own 12:30 end. Throws on a null list and returns an empty list for an empty one.
    /// </summary>
    private IEnumerable<TaAttendancePeriodItem> CreateAttendancePeriodItemsFromIntervals(DateTime date, List<TaAttendanceInterval> intervals)
    {
      if (intervals == null) throw new ArgumentNullException("intervals");
      

      var taPeriodItems = new List<TaAttendancePeriodItem>();
      var taTempItems = new List<TaAttendancePeriodItem>();

      if (intervals.Count == 0) return taPeriodItems;

      intervals.Sort();
      DateTime firstDayDefintionBeginTime = intervals[0] != null ? intervals[0].BeginInterval : date;

      foreach (var singleInterval in intervals)
      {
        bool replace = false;
        if (IsValidInterval(singleInterval))
        {
          taTempItems = CreateAttendancePeriodItemFromInterval(date, singleInterval).ToList();
          TaAttendancePeriodItem thePeriodItem = null;
          bool endIntervalExists = ExistEndIntervalOfTheSameDate(taPeriodItems, singleInterval, ref thePeriodItem);
          if (!endIntervalExists)
          {
            replace = false;
          }
          else if (endIntervalExists)
          {
            replace = true;
          }
          if (!replace)
          {
            taPeriodItems.AddRange(taTempItems);
          }
          else if (replace)
          {
            // The temporary items are sorted, so index 0 is the earlier of the two and index 1,
            // when present, is the end item.
            if (thePeriodItem != null)
            {
              int i = taPeriodItems.IndexOf(thePeriodItem);
              taPeriodItems[i] = taTempItems[0];

              if (taTempItems.Count > 1) taPeriodItems.Add(taTempItems[1]);
            }
          }
        }
      }

      return taPeriodItems;
    }

    /// <summary>
    /// Judged against the first entry and the last exit after rounding. An interval that begins at
    /// or before the first entry counts only if it ends after it. Otherwise it counts only if a
    /// last exit exists after the interval begins. For example, with entry 08:00 and exit 16:00, a
    /// break from 12:00 to 12:30 is valid. A break from 07:00 to 07:30 is not, and neither is one
    /// from 17:00 to 18:00.
    /// </summary>
    private bool IsValidInterval(TaAttendanceInterval tainterval)
    {
      DateTime firstEntry = FindFirstEntryAfterRounding() == null ? DateTime.MinValue : FindFirstEntryAfterRounding().StartDate.Value;
      DateTime lastExit = FindLastExitAfterRounding() == null ? DateTime.MinValue : FindLastExitAfterRounding().StartDate.Value;

      if (tainterval.BeginInterval <= firstEntry) return firstEntry < tainterval.EndInterval;
      else if (lastExit > DateTime.MinValue) return lastExit > tainterval.BeginInterval;

      return false;
    }

    /// <summary>
    /// An interval that starts before the first entry gets only its end item. One that ends at or
    /// after the last exit gets only its begin item.
    /// </summary>
    private IEnumerable<TaAttendancePeriodItem> CreateAttendancePeriodItemFromInterval(DateTime date, TaAttendanceInterval tainterval)
    {
      var taPeriodItemList = new List<TaAttendancePeriodItem>();

      TaAttendancePeriodItem beginIntervalItem = CreateBeginIntervalItem(date, tainterval);
      if (IsValidBeginInterval(tainterval)) taPeriodItemList.Add(beginIntervalItem);

      TaAttendancePeriodItem endIntervalItem = CreateEndIntervalItem(date, tainterval);
      if (IsValidEndInterval(tainterval)) taPeriodItemList.Add(endIntervalItem);

      taPeriodItemList.Sort();

      return taPeriodItemList;
    }

    /// <summary>
    /// Matches any interval-end item at that time, whatever its interval type, and returns it
    /// through the ref parameter.
    /// </summary>
    private bool ExistEndIntervalOfTheSameDate(List<TaAttendancePeriodItem> items, TaAttendanceInterval tainterval, ref TaAttendancePeriodItem thePeriodItem)
    {
      var item = items.FirstOrDefault(p => p.IsIntervalEnd != null && p.IsIntervalEnd.Value && p.StartDate == tainterval.EndInterval);
      thePeriodItem = item;
      return item != null;
    }

    /// <summary>
    /// The comparison is strict, so an interval that begins exactly at the first entry gets no
    /// begin item; with no first entry there is none either.
    /// </summary>
    private bool IsValidBeginInterval(TaAttendanceInterval tainterval)
    {
      DateTime firstEntry = FindFirstEntryAfterRounding() == null ? DateTime.MinValue : FindFirstEntryAfterRounding().StartDate.Value;
      return firstEntry > DateTime.MinValue && tainterval.BeginInterval > firstEntry;
    }

    /// <summary>
    /// With no last exit the bound is DateTime.MaxValue, so any end passes as long as a first entry
    /// exists; the comparison is strict.
    /// </summary>
    private bool IsValidEndInterval(TaAttendanceInterval tainterval)
    {
      DateTime firstEntry = FindFirstEntryAfterRounding() == null ? DateTime.MinValue : FindFirstEntryAfterRounding().StartDate.Value;
      DateTime lastExit = FindLastExitAfterRounding() == null ? DateTime.MaxValue : FindLastExitAfterRounding().StartDate.Value;
      return firstEntry > DateTime.MinValue && tainterval.EndInterval < lastExit;
    }

    /// <summary>
    /// Interval fields are filled only when the interval has an attendance type. Without one the
    /// item holds just its start time and a blank controller name. Shift intervals are named
    /// "Shift" instead of taking the type name.
    /// </summary>
    private TaAttendancePeriodItem CreateBeginIntervalItem(DateTime date, TaAttendanceInterval tainterval)
    {
      var periodItem = new TaAttendancePeriodItem
                        {
                          StartDate = tainterval.BeginInterval,
                          ControllerName = string.Empty
                        };

      if (tainterval.AttendanceType != null)
      {
        periodItem.EventName = tainterval.AttType != TaIntervalType.TaShift ? tainterval.AttendanceType.Name : "Shift";
        periodItem.IsIntervalBegin = true;
        periodItem.IntervalBegin = tainterval.BeginInterval;
        periodItem.IntervalEnd = tainterval.EndInterval;
        periodItem.IntervalType = tainterval.AttType;
        periodItem.AttendancePeriod = tainterval.AttendanceType;
      }
      return periodItem;
    }

    /// <summary>
    /// Mirrors CreateBeginIntervalItem but marks IsIntervalEnd. ExistEndIntervalOfTheSameDate only
    /// finds items that went through the typed branch here.
    /// </summary>
    private TaAttendancePeriodItem CreateEndIntervalItem(DateTime date, TaAttendanceInterval tainterval)
    {
      var periodItem = new TaAttendancePeriodItem
                        {
                          StartDate = tainterval.EndInterval,
                          ControllerName = string.Empty
                        };

      if (tainterval.AttendanceType != null)
      {
        periodItem.EventName = tainterval.AttType != TaIntervalType.TaShift ? tainterval.AttendanceType.Name : "Shift";
        periodItem.IntervalBegin = tainterval.BeginInterval;
        periodItem.IntervalEnd = tainterval.EndInterval;
        periodItem.IsIntervalEnd = true;
        periodItem.IntervalType = tainterval.AttType;
        periodItem.AttendancePeriod = tainterval.AttendanceType;
      }
      return periodItem;
    }

    /// <summary>
    /// Clears earlier rounding items first, so repeated calls do not stack roundings. Begin
    /// rounding works on the first entry as found before rounding, limited by the helper's earliest
    /// start, and end rounding uses the end precision and margin.
    /// </summary>
    private void InsertRounding()
    {
      RemoveAllRoundings();
      if (TaPeriodItems.Count == 0) return;

      _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
      if (_taWorkDayHelper.IsRoundingOn())
      {
        if (_taWorkDayHelper.IsBeginRoundingOn())
        {
          DateTime earliestStart = _taWorkDayHelper.GetEarliestStart();
          TaAttendancePeriodItem periodItem = FindFirstEntry();
          InsertBeginRounding(periodItem, earliestStart, WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkPresision, WorkDayDefinitionDescriptor.WorkDayDef.BeginWorkMargin);
        }

        if (_taWorkDayHelper.IsEndRoundingOn())
        {
          InsertEndRounding(WorkDayDefinitionDescriptor.WorkDayDef.EndWorkPrecision, WorkDayDefinitionDescriptor.WorkDayDef.EndWorkMargin);
        }
      }
    }

    /// <summary>
    /// Removes items marked as rounded, walking backwards so removals do not shift the indexes
    /// still to be checked.
    /// </summary>
    private void RemoveAllRoundings()
    {
      if (TaPeriodItems.Count == 0) return;

      int maxIdx = TaPeriodItems.Count - 1;
      // At index 0 only an added rounding item (blank event name) is removed, so a recorded first
      // entry marked as rounded in place stays; after sorting, a begin rounding earlier than the
      // first entry sits at index 0.
      for (int i = maxIdx; i >= 0; i--)
      {
        TaAttendancePeriodItem periodItem = TaPeriodItems[i];
        if (periodItem.IsRounded != null && periodItem.IsRounded.Value && (i > 0 || string.IsNullOrEmpty(periodItem.EventName)))
        {
          TaPeriodItems.RemoveAt(i);
        }
      }
    }
    #endregion

    #region Warnings
    
    /// <summary>
    /// Takes the first item in list order whose period counts as work time and is an entry.
    /// Lateness is counted in whole minutes. It needs a set DelayAfterTime, a raw start after it,
    /// and a positive truncated lateness. The descriptor's Delay is replaced and also added to the
    /// item's warning list.
    /// </summary>
    public void InsertDelayWarning()
    {
      TaAttendancePeriodItem firstWork = TaPeriodItems.FirstOrDefault(p => p.AttendancePeriod != null && p.AttendancePeriod.ToWorkTime && AttendancePeriodHelper.IsEntry(p.AttendancePeriod));
      
      if (firstWork != null)
      {
        if (firstWork.StartDate != null)
        {
          var trimmedActualTime = firstWork.StartDate.Value;
          trimmedActualTime = SecondsTrimmer.TrimSeconds(firstWork.StartDate.Value).Value;
          var trimmedNormalTime = WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime;
          trimmedNormalTime = SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime).Value;
          // The whole-minute truncation means 7.5 minutes late is recorded as 7, and 0.5 minutes
          // late becomes zero and gives no warning.
          var lateness = (trimmedActualTime) - (trimmedNormalTime);         
          var truncatedLateness = lateness.TotalMinutes;          
          truncatedLateness = Math.Truncate(truncatedLateness);           
          lateness = TimeSpan.FromMinutes(truncatedLateness);                 
          
          if (lateness > TimeSpan.Zero)
          {
            // A DelayAfterTime of DateTime.MinValue means no delay limit is set.
            if ((WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime > DateTime.MinValue) && firstWork.StartDate > WorkDayDefinitionDescriptor.WorkDayDef.DelayAfterTime)
            {
              firstWork.LateComings = lateness;
              if (firstWork.CalcTimePeriod == null) firstWork.CalcTimePeriod = TimeSpan.Zero;
              if (WorkDayDefinitionDescriptor.Delay == null) firstWork.StartDate = firstWork.StartDate.Value;

              if (firstWork.WarningList == null) firstWork.WarningList = new List<TaError>();

            WorkDayDefinitionDescriptor.Delay = new TaError
                            {
                              ErrorCode = TaErrorCode.TaDelay,
                              ErrorType = TaErrorType.TaWarning,
                              InDateTime = firstWork.StartDate.Value,
                              TaErrorCalcTimePeriod = TimeSpan.Zero,
                              TaErrorTimePeriod = lateness,
                              RelatesToPeriod = firstWork
                            };
              firstWork.WarningList.Add(WorkDayDefinitionDescriptor.Delay);
            }
          }
        }
      }
    }

    /// <summary>
    /// For each minimum constraint, walks the items in list order and stores a running total of
    /// their calculated time on each matching item. Non-work constraints match by attendance type
    /// id, and work constraints match any period that counts as work time. A missing or
    /// TimeSpan.MinValue calculated time adds zero. For example, work items of 2:00 and 1:30 get
    /// running sums of 2:00 and 3:30. An item matched by several constraints keeps the last sum
    /// written.
    /// </summary>
    public void FillMinAttendancesValuesForAttendancePeriods()
    {
      TimeSpan sum;
      foreach (TaConstraint constraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMinConstraints)
      {
        if (!AttendancePeriodHelper.IsWork(constraint.AttendancePeriod))
        {
          sum = TimeSpan.Zero;
          foreach (var periodItemObj in TaPeriodItems)
          {
            TaAttendancePeriodItem item = periodItemObj;

            if (item.AttendancePeriod != null && item.AttendancePeriod.AttendanceTypeId == constraint.AttendancePeriod.AttendanceTypeId)
            {
              TimeSpan calcTime = (item.CalcTimePeriod != null && item.CalcTimePeriod.HasValue && 
                                         (item.CalcTimePeriod != null && item.CalcTimePeriod.Value != TimeSpan.MinValue)) ? item.CalcTimePeriod.Value : TimeSpan.Zero;

              sum += calcTime;
              item.AttendanceTypeRunningSum = sum;
            }
          }
        }
        else
        {
          sum = TimeSpan.Zero;
          foreach (var periodItemObj in TaPeriodItems)
          {
            TaAttendancePeriodItem item = periodItemObj;

            if (item.AttendancePeriod != null && item.AttendancePeriod.ToWorkTime)
            {
              TimeSpan calcTime = (item.CalcTimePeriod != null && item.CalcTimePeriod.HasValue &&
                                         (item.CalcTimePeriod != null && item.CalcTimePeriod.Value != TimeSpan.MinValue)) ? item.CalcTimePeriod.Value : TimeSpan.Zero;

              sum += calcTime;
              item.AttendanceTypeRunningSum = sum;
            }
          }
        }
      }
    }

    public void InsertEarlierExitWarning()
    {
      // The helper must hold the current work-period events before IsDutyExitWithClose is asked.
      AttendancePeriodHelper.AllWorkPeriodEventsList = AllWorkPeriodEventsList;

      TaAttendancePeriodItem lastfinalExit = FindLastFinalExit();

      if (lastfinalExit != null)
      {
        // A duty exit with close, or an exit inside a paid break, never gets an early-exit
        // warning.
        if (!AttendancePeriodHelper.IsDutyExitWithClose(lastfinalExit.AttendancePeriod) && !IsWithinPaidBreak(lastfinalExit))
        {
          // An exit limit earlier than the day's begin is moved to the next day, for days that
          // cross midnight. For example, a day beginning at 22:00 with a limit of 06:00 on the
          // same date is checked against 06:00 of the next date. This changes the definition
          // itself, and once moved the limit is no longer earlier, so it is moved only once.
          if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime < WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin)
          {
            WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime = WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime.AddDays(1);
          }

          if (WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime > DateTime.MinValue 
            && lastfinalExit.StartDate < WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime)
          {
            // The early-exit time is the difference between the two times after
            // SecondsTrimmer.TrimSeconds, while the test above uses the raw exit time.
            lastfinalExit.EarlierExits = SecondsTrimmer.TrimSeconds(WorkDayDefinitionDescriptor.WorkDayDef.EarlierExitBeforeTime) - SecondsTrimmer.TrimSeconds(lastfinalExit.StartDate);

            if (lastfinalExit.CalcTimePeriod == null) lastfinalExit.CalcTimePeriod = TimeSpan.Zero;

            // Unlike the delay warning, this is created and attached only when the descriptor has
            // no early-exit warning yet, so repeated calls add no second one.
            if (WorkDayDefinitionDescriptor.EarlyExit == null)
            {
              if (lastfinalExit.StartDate != null) WorkDayDefinitionDescriptor.EarlyExit = new TaError
                                                                                   {
                                                                                     ErrorCode = TaErrorCode.TaEarlyExit,
                                                                                     ErrorType = TaErrorType.TaWarning,
                                                                                     TaErrorCalcTimePeriod = TimeSpan.Zero,
                                                                                     TaErrorTimePeriod = lastfinalExit.EarlierExits != null ? lastfinalExit.EarlierExits.Value : TimeSpan.Zero ,
                                                                                     InDateTime = (DateTime)lastfinalExit.StartDate,
                                                                                     RelatesToPeriod = lastfinalExit
                                                                                   };

              if (lastfinalExit.WarningList == null) lastfinalExit.WarningList = new List<TaError>();
              lastfinalExit.WarningList.Add(WorkDayDefinitionDescriptor.EarlyExit);
            }
          }
        }
      }
    }

    /// <summary>
    /// Loads the paid breaks on first use and caches them. A null result gives false and is loaded
    /// again on the next call.
    /// </summary>
    public bool IsWithinPaidBreak(TaAttendancePeriodItem attendancePeriodItem)
    {
      if (PaidBreaks == null) PaidBreaks = GetPaidBreaks();
      if (PaidBreaks == null) return false;

      // Both ends are inclusive, so an exit exactly at the break end still counts as within the
      // paid break. The items of another break (one that starts where this one ends) do not.
      var att = PaidBreaks.FirstOrDefault(p => p.StartDate <= attendancePeriodItem.StartDate && attendancePeriodItem.StartDate <= p.IntervalEnd &&
          (!attendancePeriodItem.IntervalType.HasValue || attendancePeriodItem.IntervalBegin == p.IntervalBegin));

      return att != null;
    }
    /// <summary>
    /// Reloads the fixed overtimes on every call, and both ends count as inside. Unlike
    /// IsWithinPaidBreak, it does not filter by interval begin.
    /// </summary>
    public bool IsWithinFixedOvertime(TaAttendancePeriodItem attendancePeriodItem)
    {
      FixedOvertimes = GetFixedOvertimes();   
      if (FixedOvertimes == null) return false;

      var att = FixedOvertimes.FirstOrDefault(p => p.StartDate <= attendancePeriodItem.StartDate && attendancePeriodItem.StartDate <= p.IntervalEnd);

      return att != null;
    }
    #endregion
  }
}
