/*
 * Holds one employee's day of attendance items and the passes the calculation engine runs over
 * them: finding the first entry, last exit and last final exit, adding end-of-day rounding
 * markers, applying rounding effects, fixing break and overtime types, and totalling times. The
 * methods share the TaPeriodItems list, reading it and changing its items in place. Assigning that
 * list drops null entries and clears the PaidBreaks cache. InsertEndRounding adds marker clones
 * and sorts the list. CalculateRoundings then changes the items next to each marker by index, so
 * it relies on that sorted order. Entry and final-exit checks look events up in
 * AllWorkPeriodEventsList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region private props
        /// <summary>
        /// Backing list for TaPeriodItems; it is only assigned through the property setter, so it
        /// never holds null entries.
        /// </summary>
        private List<TaAttendancePeriodItem> _taPeriodItems;
        private readonly TaWorkDayHelper _taWorkDayHelper;

        #endregion

        #region ISingleDayWorkHistory properties

        /// <summary>
        /// definition of the employee's workday
        /// </summary>
        public TaWorkDay WorkDayDefinitionDescriptor { get; set; }

        /// <summary>
        /// descriptor of Work attendance period.
        /// </summary>
        public TaAttendancePeriod AttendanceWorkPeriod { get; set; }

        /// <summary>
        /// default work type for period between 'Entry' and 'Exit'
        /// </summary>
        public TaAttendancePeriod WSZWorkPeriod { get; set; }

        /// <summary>
        /// List of all events, occured within day.
        /// </summary>
        public List<TaEvent> AllWorkPeriodEventsList { get; set; }

        public List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }

        public TaWorkPeriod WorkPeriodRecord { get; set; }

        /// <summary>
        /// Attendance events to be placed in calc period slot. 
        /// </summary>
        public List<TaAttendancePeriodItem> TaPeriodItems
        {
            get => _taPeriodItems;
            set
            {
                // Every assignment, including the internal ones in FindFirstEntry and
                // FillRunningSumResultsForPeriods, goes through validation. The cached PaidBreaks
                // is reset because it was built for the previous list.
                _taPeriodItems = ValidateTaPeriodItems(value);
                PaidBreaks = null;
            }
        }

        /// <summary>
        /// Null input becomes an empty list, so later code can use Count and Any without a null
        /// check. Otherwise null entries are removed from the caller's own list, not from a copy.
        /// </summary>
        private List<TaAttendancePeriodItem> ValidateTaPeriodItems(List<TaAttendancePeriodItem> value)
        {
            if (value == null)
                return new List<TaAttendancePeriodItem>();
            else
                for (var a = value.Count - 1; a >= 0; a--)
                {
                    if (value[a] == null)
                        value.RemoveAt(a);
                }
            return value;
        }

        /// <summary>
        /// ctor
        /// </summary>
        public SingleDayWorkHistory()
        {
            _taWorkDayHelper = new TaWorkDayHelper();
        }

        /// <summary>
        /// Lazy cache that GetLastPaidBreakEnd fills from GetPaidBreaks. It becomes null again each
        /// time TaPeriodItems is assigned.
        /// </summary>
        public List<TaAttendancePeriodItem> PaidBreaks { get; set; }
        public List<TaAttendancePeriodItem> FixedOvertimes { get; set; }
        public List<TaAttendancePeriodItem> AllBreaks { get; set; }

        #endregion ISingleDayWorkHistory properties

        #region ISingleDayWorkHistory methods

        /// <summary>
        /// Scans from the end for an item that is a final exit by its event and has no
        /// IntervalBegin. When the day has an entry, the item must also have an entry before it;
        /// with no entry, the first matching item from the end is taken. ThereIsNotAnyEntry runs
        /// FindFirstEntry, which reassigns TaPeriodItems and so clears PaidBreaks.
        /// </summary>
        public TaAttendancePeriodItem FindLastFinalExit()
        {
            if (TaPeriodItems == null) return null;
            int attperiodindex;
            if (!ThereIsNotAnyEntry())
            {
                for (attperiodindex = TaPeriodItems.Count - 1; attperiodindex >= 0; attperiodindex--)
                {
                    // The day's event list is handed to AttendancePeriodHelper before each
                    // IsFinalExit query.
                    AttendancePeriodHelper.AllWorkPeriodEventsList = AllWorkPeriodEventsList;
                    if ((AttendancePeriodHelper.IsFinalExit(TaPeriodItems[attperiodindex].EventId) &&
                         !TaPeriodItems[attperiodindex].IntervalBegin.HasValue) &&
                        TaPeriodItems[attperiodindex].HasItEntryBefore)
                    {
                        return TaPeriodItems[attperiodindex];
                    }
                }
            }
            else
            {
                for (attperiodindex = TaPeriodItems.Count - 1; attperiodindex >= 0; attperiodindex--)
                {
                    AttendancePeriodHelper.AllWorkPeriodEventsList = AllWorkPeriodEventsList;
                    if (AttendancePeriodHelper.IsFinalExit(TaPeriodItems[attperiodindex].EventId) &&
                        !TaPeriodItems[attperiodindex].IntervalBegin.HasValue)
                    {
                        return TaPeriodItems[attperiodindex];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reports whether any item from index i to the end of the given list has an entry type.
        /// The check includes item i itself.
        /// </summary>
        private bool IsAnyEntryLater(List<TaAttendancePeriodItem> TaPeriodItems, int i)
        {
            for (var x = i; x < TaPeriodItems.Count; x++)
            {
                if (AttendancePeriodHelper.IsEntry(TaPeriodItems[x].AttendancePeriod))
                    return true;
            }
            return false;
        }

        public TaAttendancePeriodItem FindWsz()
        {
            // Returns the first item whose type AttendancePeriodHelper treats as a duty exit with
            // close, or null when there is none.
            return TaPeriodItems.FirstOrDefault(attp => AttendancePeriodHelper.IsDutyExitWithClose(attp.AttendancePeriod));
        }

        /// <summary>
        /// Takes the last exit-type item that has an entry before it. If that exit falls inside a
        /// paid break, the matching paid-break end item is returned in its place; if no break
        /// matches, the result is null.
        /// </summary>
        public TaAttendancePeriodItem FindLastExit()
        {
            TaAttendancePeriodItem possibleExit = TaPeriodItems.LastOrDefault(attperiod => attperiod.HasItEntryBefore && AttendancePeriodHelper.IsExit(attperiod.AttendancePeriod));
            if (possibleExit != null && !IsWithinPaidBreak(possibleExit)) return possibleExit;

            return (possibleExit != null && IsWithinPaidBreak(possibleExit)) ? GetLastPaidBreakEnd(possibleExit) : null;
        }

        /// <summary>
        /// Builds PaidBreaks on first use. It then returns the last paid-break item that is an
        /// interval end and whose span runs from IntervalBegin to its own StartDate, bounds
        /// included, and contains the exit's start. Example: a break from 12:00 with end item at
        /// 12:30 and an exit at 12:15 returns that break item. A null IntervalBegin makes the
        /// comparison false, so that item is skipped.
        /// </summary>
        private TaAttendancePeriodItem GetLastPaidBreakEnd(TaAttendancePeriodItem possibleExit)
        {
            if (PaidBreaks == null) PaidBreaks = GetPaidBreaks();
            if (PaidBreaks != null)
            {
                var paidbreak = PaidBreaks.LastOrDefault(br => br.IsIntervalEnd.HasValue == true &&
                        br.IsIntervalEnd.Value && possibleExit.StartDate.HasValue &&
                        possibleExit.StartDate.Value >= br.IntervalBegin &&
                        possibleExit.StartDate.Value <= br.StartDate);

                if (paidbreak != null)
                {
                    return paidbreak;
                }
            }

            return null;
        }

        /// <summary>
        /// Reassigning TaPeriodItems removes null items before the predicate runs, so the EventId
        /// branch never meets a null item. An item counts as an entry by its attendance type or,
        /// failing that, by the type of its event.
        /// </summary>
        public TaAttendancePeriodItem FindFirstEntry()
        {
            if (TaPeriodItems == null) return null;

            TaPeriodItems = ValidateTaPeriodItems(TaPeriodItems);

            if (!TaPeriodItems.Any()) return null;
            return TaPeriodItems.FirstOrDefault(p => (p != null && p.AttendancePeriod != null && AttendancePeriodHelper.IsEntry(p.AttendancePeriod)) ||
                                                            (p.EventId > 0 && WasEntry(p.EventId)));
        }

        /// <summary>
        /// Looks the event up by ID in AllWorkPeriodEventsList and compares its type's
        /// PredefinedCode with the fixed set of codes listed. An unknown ID gives false.
        /// </summary>
        private bool WasEntry(int evId)
        {
            var ev = AllWorkPeriodEventsList.FirstOrDefault(iev => iev.EventID == evId);
            if (ev == null) return false;
            return ev.TaType.PredefinedCode == ("WE") || 
                   ev.TaType.PredefinedCode == ("CEN") || 
                   ev.TaType.PredefinedCode == ("CE0") || 
                   ev.TaType.PredefinedCode == ("CE1") || 
                   ev.TaType.PredefinedCode == ("CE2") || 
                   ev.TaType.PredefinedCode == ("CE3");
        }

        /// <summary>
        /// Walks from the last item back towards the start and returns the first payable item it
        /// meets. The loop condition i &gt; 0 leaves the item at index 0 unchecked. When nothing
        /// qualifies the result is null.
        /// </summary>
        public TaAttendancePeriodItem FindLastWorkPeriod()
        {
            for (var i = TaPeriodItems.Count - 1; i > 0; i--)
            {
                if (AttendancePeriodHelper.IsPayable(TaPeriodItems[i].AttendancePeriod))
                {
                    return TaPeriodItems[i];
                }
            }

            return null;
        }

        /// <summary>
        /// DateTime.MinValue stands for both "no entry" and "entry without a start date".
        /// ThereIsNotAnyEntry relies on that value.
        /// </summary>
        public DateTime GetFirstEntryDate()
        {
            var apMIN = FindFirstEntry();

            if (apMIN == null) return DateTime.MinValue;

            return apMIN.StartDate != null ? apMIN.StartDate.Value : DateTime.MinValue;
        }

        public bool ThereIsNotAnyEntry()
        {
            return GetFirstEntryDate() == DateTime.MinValue;
        }

        /// <summary>
        /// A day has an exit only when FindLastFinalExit finds one, so plain exits that are not
        /// final do not count.
        /// </summary>
        public bool ThereIsNotAnyExit()
        {
            return (FindLastFinalExit() == null);
        }

        /// <summary>
        /// Uses attendancePeriods to calculate 'Rounding Convertions'
        /// </summary>
        /// <param name="rDn">[out] overall RoundingDown time</param>
        public void CalculateRoundings(ref TimeSpan rDn)
        {
            // Items without an IsRounded value or a RoundType are skipped. The switch acts on the
            // items next to each rounding marker, so the list order set by the sort in
            // InsertEndRounding decides which items change.
            for (var index = 0; index <= TaPeriodItems.Count - 1; index++)
            {
                var apPeriod = TaPeriodItems[index];

                if (apPeriod.IsRounded == null) continue;

                if (apPeriod.RoundType == null) continue;
                    switch ((RmDrataraTaCalculationEngine.RoundType) apPeriod.RoundType.Value)
                    {
                        // A begin-up marker changes nothing here.
                        case RmDrataraTaCalculationEngine.RoundType.BeginUp:
                            break;
                        case RmDrataraTaCalculationEngine.RoundType.BeginDown:
                            //set previos period as 0
                            if (index > 0)
                            {
                                // The item before the marker no longer counts toward calculated
                                // time, and its raw span is added to the rounding-down total.
                                // Example: a previous item from 08:00 to 08:07 adds 7 minutes to
                                // rDn. When that item has no end or start date, its calculated
                                // time is zeroed but nothing is added.
                                TaPeriodItems[index - 1].CalcTimePeriod = TimeSpan.Zero;
                                var end = TaPeriodItems[index - 1].EndDate;
                                if (end != null)
                                {
                                    var origStart = TaPeriodItems[index - 1].StartDate;
                                    if (origStart != null)
                                        rDn += end.Value - origStart.Value;
                                }
                            }
                            break;
                        // With an item after the marker, that item is retyped when it lies in
                        // overtime. A marker that ends the day gives the item before it, from the
                        // exit up to the rounded exit, the type of the item two places before.
                        case RmDrataraTaCalculationEngine.RoundType.EndUp:
                            //Very Important!!!
                            //up round the last work period,which should be "Exit"
                            if (index > 0 && index < TaPeriodItems.Count - 1)
                            {
                                // The interval is created beforehand so the ref argument starts
                                // non-null. IsWithinOvertime can set it to null, and that is what
                                // selects the copy-from-two-back branch.
                                var interval = new TaAttendanceInterval();
                                if (IsWithinOvertime(TaPeriodItems[index + 1], ref interval))
                                {
                                    if (interval != null)
                                    {
                                        TaPeriodItems[index + 1].AttendancePeriod = interval.AttendanceType;
                                    }
                                    else
                                    {
                                        if (index > 1)
                                        {
                                            TaPeriodItems[index - 1].AttendancePeriod =
                                                TaPeriodItems[index - 2].AttendancePeriod;
                                        }
                                    }
                                }
                            }
                            else if (index > 1)
                            {
                                TaPeriodItems[index - 1].AttendancePeriod =
                                    TaPeriodItems[index - 2].AttendancePeriod;
                            }
                            break;
                        // The item before the marker takes the overtime interval's type when it
                        // lies in overtime and an interval is returned; in overtime without one it
                        // copies the type of the item two places before it. Outside overtime it
                        // keeps its own type.
                        case RmDrataraTaCalculationEngine.RoundType.EndDown:
                            //up round last exit
                            if (index > 0)
                            {
                                // As in EndUp, a null interval left by IsWithinOvertime means
                                // overtime without a matching interval.
                                var interval = new TaAttendanceInterval();
                                if (IsWithinOvertime(TaPeriodItems[index - 1], ref interval))
                                {
                                    if (interval != null)
                                    {
                                        TaPeriodItems[index - 1].AttendancePeriod = interval.AttendanceType;
                                    }
                                    else
                                    {
                                        if (index > 1)
                                        {
                                            TaPeriodItems[index - 1].AttendancePeriod =
                                                TaPeriodItems[index - 2].AttendancePeriod;
                                        }
                                    }
                                }
                            }
                            break;
                    }
            }
        }

        /// <summary>
        /// For each duty-exit-with-close item that has a real end date, the period is recomputed
        /// from the start and end after SecondsTrimmer.TrimSeconds. A negative result becomes zero,
        /// and the calculated period is set to the same value.
        /// </summary>
        public void UpdateExitWithClose(TimeSpan roundDown, TimeSpan roundUp)
        {
            for (var i = 0; i <= TaPeriodItems.Count - 1; i++)
            {
                if (!AttendancePeriodHelper.IsDutyExitWithClose(TaPeriodItems[i].AttendancePeriod)) continue;

                if (TaPeriodItems[i].EndDate != null && TaPeriodItems[i].EndDate > DateTime.MinValue)
                {
                    TaPeriodItems[i].EndDate = TaPeriodItems[i].EndDate;
                    var timePeriod = SecondsTrimmer.TrimSeconds(TaPeriodItems[i].EndDate) - SecondsTrimmer.TrimSeconds(TaPeriodItems[i].StartDate);
                    TaPeriodItems[i].TimePeriod = timePeriod > TimeSpan.Zero ? SecondsTrimmer.TrimSeconds(TaPeriodItems[i].EndDate) - SecondsTrimmer.TrimSeconds(TaPeriodItems[i].StartDate) : TimeSpan.Zero;
                    TaPeriodItems[i].CalcTimePeriod = TaPeriodItems[i].TimePeriod;
                }
            }
        }

        /// <summary>
        /// Each item gets its calculated time in the Overtime slot whose OT or N code matches its
        /// type, and zero in every other slot. Each run overwrites the values from a previous run.
        /// </summary>
        public void CalculateOvertimes()
        {
            foreach (var p in TaPeriodItems)
            {
                p.Overtime1 = (AttendancePeriodHelper.IsPredefined("OT1", p.AttendancePeriod) ||
                               AttendancePeriodHelper.IsPredefined("N1", p.AttendancePeriod))
                    ? p.CalcTimePeriod
                    : TimeSpan.Zero;
                p.Overtime2 = (AttendancePeriodHelper.IsPredefined("OT2", p.AttendancePeriod) ||
                               AttendancePeriodHelper.IsPredefined("N2", p.AttendancePeriod))
                    ? p.CalcTimePeriod
                    : TimeSpan.Zero;
                p.Overtime3 = (AttendancePeriodHelper.IsPredefined("OT3", p.AttendancePeriod) ||
                               AttendancePeriodHelper.IsPredefined("N3", p.AttendancePeriod))
                    ? p.CalcTimePeriod
                    : TimeSpan.Zero;
                p.Overtime4 = (AttendancePeriodHelper.IsPredefined("OT4", p.AttendancePeriod) ||
                               AttendancePeriodHelper.IsPredefined("N4", p.AttendancePeriod))
                    ? p.CalcTimePeriod
                    : TimeSpan.Zero;
                p.Overtime5 = (AttendancePeriodHelper.IsPredefined("OT5", p.AttendancePeriod) ||
                               AttendancePeriodHelper.IsPredefined("N5", p.AttendancePeriod))
                    ? p.CalcTimePeriod
                    : TimeSpan.Zero;
            }
        }

        #endregion ISingleDayWorkHistory methods

        /// <summary>
        /// Builds a running total of calculated time in list order, counting null or
        /// TimeSpan.MinValue as zero. Example: items of 2h, null and 1h30 get sums of 2h, 2h and
        /// 3h30. Assigning the new list at the end also clears PaidBreaks.
        /// </summary>
        public void FillRunningSumResultsForPeriods()
        {
            var sumTimespan = TimeSpan.Zero;
            var newTaPeriodItemList = new List<TaAttendancePeriodItem>();
            foreach (var tpitem in TaPeriodItems)
            {
                sumTimespan = sumTimespan + (tpitem.CalcTimePeriod.HasValue && tpitem.CalcTimePeriod.Value != TimeSpan.MinValue
                    ? tpitem.CalcTimePeriod.Value
                    : TimeSpan.Zero);

                tpitem.SumCalcTimePeriod = sumTimespan;
                newTaPeriodItemList.Add(tpitem);
            }

            TaPeriodItems = newTaPeriodItemList;
        }

        /// <summary>
        /// Sorts first so interval begin and end items pair up in time order. The loop bound Count
        /// - 1 leaves the final item unvisited.
        /// </summary>
        public void UpdateBreaksAttendanceTypes()
        {
            if (!TaPeriodItems.Any()) return;
            TaPeriodItems.Sort();
            TaAttendancePeriodItem prevWork = null;
            for (var i = 0; i < TaPeriodItems.Count - 1; i++)
            {
                if (TaPeriodItems[i] == null)
                    continue;

                if (TaPeriodItems[i].IsIntervalBegin != null)
                {
                    if (TaPeriodItems[i].IsIntervalBegin.Value)
                    {
                        // The item just before a break begin is remembered. If it is overtime, it
                        // is switched back to the normal work type, because the break interrupts
                        // regular work.
                        prevWork = i > 0 ? TaPeriodItems[i - 1] : null;
                        if (prevWork != null && AttendancePeriodHelper.IsOvertime(prevWork.AttendancePeriod))
                        {
                            prevWork.AttendancePeriod = AttendanceWorkPeriod;
                        }
                    }
                }
                if (TaPeriodItems[i].IsIntervalEnd == true)
                {
                    // prevWork carries over between iterations, so a break end takes the type of
                    // the item in front of the most recent break begin. Before any break begin has
                    // been seen, the end keeps its own type.
                    if (prevWork != null)
                    {
                        TaPeriodItems[i].AttendancePeriod = prevWork.AttendancePeriod;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts rounding items for the last exit
        /// </summary>
        /// <param name="precision">rounding precision</param>
        /// <param name="margin">rounding margin</param>
        public void InsertEndRounding(int precision, int margin)
        {
            // Does nothing for an empty day or a day without a last exit. It also does nothing
            // when the last exit's type code is WSZ or WS.
            if (TaPeriodItems.Count == 0) return;

            var lastExit = FindLastExit();
            if (lastExit == null) return;

            if (lastExit.AttendancePeriod.PredefinedCode == "WSZ" ||
                lastExit.AttendancePeriod.PredefinedCode == "WS") return;

            if (lastExit.StartDate != null)
            {
                // The exit time is rounded after trimming seconds, but it is compared with the
                // untrimmed start, so seconds alone can make the two differ.
                var adjustedTime = TaRoundingEngine.RoundEndWorkDateTime(SecondsTrimmer.TrimSeconds(lastExit.StartDate).Value, precision, margin);
                if (adjustedTime != lastExit.StartDate.Value)
                {
                    // A rounded time earlier than the exit makes this clone an EndDown marker.
                    // Flags 32768 marks it as a rounding item.
                    var rndp = (TaAttendancePeriodItem) lastExit.Clone();

                    rndp.StartDate = adjustedTime;
                    if (rndp.StartDate != null && lastExit.StartDate != null && adjustedTime < lastExit.StartDate.Value)
                    {
                        rndp.IsRounded = true;
                        rndp.RoundType = (int) RmDrataraTaCalculationEngine.RoundType.EndDown;
                        rndp.EventName = String.Empty;
                        rndp.ControllerName = string.Empty;
                        rndp.Flags = 32768; //Rounding flag
                    }
                    else
                    {
                        // When the exit lies inside the interval of the last payable item, the
                        // exit first takes that item's type.
                        var workitem = FindLastWorkPeriod();
                        if (workitem != null) {
                            if (IsInterval(workitem)) {
                                if (IsWithinInterval(workitem, lastExit)) {
                                    lastExit.AttendancePeriod = workitem.AttendancePeriod;
                                }
                            }
                        }

                        // The clone is taken again so the marker carries any type just given to
                        // lastExit.
                        rndp = (TaAttendancePeriodItem) lastExit.Clone();

                        rndp.StartDate = adjustedTime;
                        rndp.IsRounded = true;
                        rndp.RoundType = (int) RmDrataraTaCalculationEngine.RoundType.EndUp;
                        rndp.EventName = string.Empty;
                        rndp.ControllerName = string.Empty;
                        rndp.Flags = 32768; //Rounding flag
                    }
                    if (rndp != null) TaPeriodItems.Add(rndp);
                }
                else
                {
                    // No marker is added when rounding leaves the time unchanged; the exit itself
                    // is only flagged as rounded.
                    lastExit.Flags = 32768; //Rounding flag
                }
            }

            // An exit with a full interval also gets an EndUp marker placed at the interval end.
            if (lastExit.IntervalBegin != null && lastExit.IntervalEnd != null)
            {
                var rndi = (TaAttendancePeriodItem)lastExit.Clone();
                rndi.StartDate = lastExit.IntervalEnd;
                rndi.StartDate = lastExit.IntervalEnd;

                rndi.IsRounded = true;
                rndi.RoundType = (int)RmDrataraTaCalculationEngine.RoundType.EndUp;
                rndi.EventName = String.Empty;
                rndi.ControllerName = string.Empty;
                rndi.Flags = 32768; //Rounding flag

                if (rndi != null) TaPeriodItems.Add(rndi);

            }

            // Sorting puts the new markers in time order, which the index-based neighbour logic of
            // CalculateRoundings depends on.
            TaPeriodItems.Sort();
            
        }

        /// <summary>
        /// Both bounds are inclusive. If any of the dates is null, the lifted comparison gives
        /// false.
        /// </summary>
        private bool IsWithinInterval(TaAttendancePeriodItem workitem, TaAttendancePeriodItem lastExit)
        {
            return (lastExit.StartDate >= workitem.IntervalBegin &&
                    lastExit.StartDate <= workitem.IntervalEnd);
        }
    }
}
