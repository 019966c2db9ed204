/*
 * Tests a single day's attendance items against the day definition's breaks, its overtimes and its
 * normative minimum and maximum constraints. The break and overtime predicates match one item's
 * start time against configured intervals. All of them except IsWithinBreak first require a
 * rounded first entry and a rounded last exit. The overtime ones hand the lookup to a getter
 * chosen by the floating-overtime option. FillMaxAttendancesValuesForAttendancePeriods writes
 * per-type running sums on TaPeriodItems, which InsertMinAttendanceWarnings then reads to flag
 * shortfalls. InsertMaxAttendanceWarnings flags excess time, can trim the item that exceeds the
 * work limit, and ends with CalculateOvertimes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        #region Specific Breaks Validations

        /// <summary>
        /// Loads AllBreaks through GetBreaks on first use and keeps the result for later calls. If
        /// loading still gives null, the item counts as outside every break. The match is inclusive
        /// at both ends, so for a break from 12:00 to 12:30 a StartDate of exactly 12:00 or 12:30
        /// counts as within it. Unlike IsBeginBreak and IsEndBreak, this reads IntervalBegin and
        /// IntervalEnd of the cached breaks and does not need rounded entry and exit times.
        /// </summary>
        public bool IsWithinBreak(TaAttendancePeriodItem attendancePeriodItem)
        {
            if (AllBreaks == null) AllBreaks = GetBreaks();
            if (AllBreaks == null) return false;
            var actualbrk = AllBreaks.FirstOrDefault(a => attendancePeriodItem.StartDate >= a.IntervalBegin &&
                attendancePeriodItem.StartDate <= a.IntervalEnd);
            return actualbrk != null;
        }

        #endregion Specific Breaks Validations

        #region Overtime Validations

        /// <summary>
        /// Sets ovtime to whatever the getter's GetOvertimeForAttendancePeriod returns for the
        /// item, bounded by the day's rounded first entry and last exit, and reports whether that
        /// result is non-null. When either rounded bound is missing it returns false before
        /// touching ovtime, so the caller's value is left as it was. Otherwise ovtime is always
        /// overwritten, with null when nothing matches.
        /// </summary>
        public bool IsWithinOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            var overtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            // The getter implementation depends on whether floating overtimes are switched on for
            // this work day. Every overtime check in this class makes the same choice, so they all
            // locate overtimes the same way.
            var ovtGtr = new EventsDuringOvertimesHandlerFactory()
                .CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), overtimes);

            ovtime = ovtGtr.GetOvertimeForAttendancePeriod(beginDayAfterRounding,
                endDayAfterRounding,
                attendancePeriodItem);
            return ovtime != null;
        }

        /// <summary>
        /// Same gating and getter choice as IsWithinOvertime, but the result comes from
        /// GetEndingOvertimeForAttendancePeriod. When the rounded entry or exit is missing, the
        /// method returns false and ovtime is not touched.
        /// </summary>
        public bool IsEndOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            var overtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            var ovtGtr = new EventsDuringOvertimesHandlerFactory()
                .CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), overtimes);

            ovtime = ovtGtr.GetEndingOvertimeForAttendancePeriod(beginDayAfterRounding,
                                                                endDayAfterRounding,
                                                                attendancePeriodItem);
            return ovtime != null;
        }

        /// <summary>
        /// Same gating and getter choice as IsWithinOvertime, but the result comes from
        /// GetBeginningOvertimeForAttendancePeriod. When the rounded entry or exit is missing,
        /// ovtime is again left unchanged.
        /// </summary>
        public bool IsBeginOvertime(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval ovtime)
        {
            var overtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            var ovtGtr = new EventsDuringOvertimesHandlerFactory()
                .CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), overtimes);

            ovtime = ovtGtr.GetBeginningOvertimeForAttendancePeriod(beginDayAfterRounding,
                                                                    endDayAfterRounding,
                                                                    attendancePeriodItem);
            return ovtime != null;
        }

        
        /// <summary>
        /// Overload without the ref argument, for callers inside the class that only need a yes or
        /// no answer. It repeats the public version's gating and lookup and throws away the
        /// interval it finds.
        /// </summary>
        private bool IsWithinOvertime(TaAttendancePeriodItem attendancePeriodItem)
        {
            var overtimes = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            var ovtGtr = new EventsDuringOvertimesHandlerFactory()
                .CreateOvertimeGetter(_taWorkDayHelper.HasFloatOvertimesOptionOn(), overtimes);

            var ovtime = ovtGtr.GetOvertimeForAttendancePeriod(beginDayAfterRounding,
                endDayAfterRounding,
                attendancePeriodItem);
            return (ovtime != null);
        }
        #endregion Overtime Validations

        /// <summary>
        /// Looks in the day definition's Breaks for the first break that is open at its begin and
        /// closed at its end around the item's start. For a break from 12:00 to 12:30, a start of
        /// 12:15 or 12:30 matches but 12:00 does not. The rounded first entry and last exit take no
        /// part in the match; they only gate it, so a day without both returns false and leaves
        /// abreak unchanged.
        /// </summary>
        public bool IsEndBreak(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval abreak)
        {
            var breaks = WorkDayDefinitionDescriptor.WorkDayDef.Breaks;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            // An empty break list returns false early, again leaving abreak as it was passed in.
            if (!breaks.Any()) return false;
            abreak = breaks.FirstOrDefault(a => attendancePeriodItem.StartDate > a.BeginInterval &&
                                            attendancePeriodItem.StartDate <= a.EndInterval);
            return abreak != null;
        }
        /// <summary>
        /// Mirror of IsEndBreak with the interval closed at its begin and open at its end: for a
        /// 12:00 to 12:30 break, 12:00 and 12:15 match and 12:30 does not. A start strictly inside
        /// a break therefore satisfies both IsBeginBreak and IsEndBreak, while each boundary
        /// instant satisfies only one of them.
        /// </summary>
        public bool IsBeginBreak(TaAttendancePeriodItem attendancePeriodItem, ref TaAttendanceInterval abreak)
        {
            var breaks = WorkDayDefinitionDescriptor.WorkDayDef.Breaks;
            var beginDayAfterRounding = FindFirstEntryAfterRounding();
            var endDayAfterRounding = FindLastExitAfterRounding();

            if (beginDayAfterRounding == null || endDayAfterRounding == null) return false;

            if (!breaks.Any()) return false;

            abreak = breaks
                .FirstOrDefault(a => attendancePeriodItem.StartDate >= a.BeginInterval && attendancePeriodItem.StartDate < a.EndInterval);
            return abreak != null;
        }

        #region Min Attendances

        /// <summary>
        /// Adds one TaMinConstraintWarning for each normative minimum constraint whose attendance
        /// falls short. Work constraints are compared with the running sum on the last item going
        /// to work time, and other constraints with the last item coming from break time.
        /// AttendanceTypeRunningSum is written in this file only by
        /// FillMaxAttendancesValuesForAttendancePeriods, so the outcome here depends on that method
        /// having run first.
        /// </summary>
        public void InsertMinAttendanceWarnings()
        {
            var list = new List<TaConstraint>();
            // Seeding a null descriptor list with list makes both references point to the same
            // object. If the descriptor already held a list and no warning is added, the final
            // assignment replaces it with the new empty list. Once a warning is added, list refers
            // to the descriptor's list, so its earlier entries are kept.
            if (WorkDayDefinitionDescriptor.ListMinConstraints == null)
                WorkDayDefinitionDescriptor.ListMinConstraints = list;
            foreach (var minconstraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMinConstraints)
            {
                if (AttendancePeriodHelper.IsWork(minconstraint.AttendancePeriod))
                {
                    // LastOrDefault takes the latest item, in TaPeriodItems order, whose period
                    // goes to work time. Its running sum is compared with the required time.
                    var lastEntryPeriod = TaPeriodItems.LastOrDefault(a => (a.AttendancePeriod != null) && (a.AttendancePeriod.ToWorkTime));
                    // When no such item exists, the shortfall is reported against a fresh item
                    // that carries only the constraint's attendance period, so the warning still
                    // has an ActualValue to point to.
                    if (lastEntryPeriod == null)
                    {
                        list = InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                        minconstraint,
                        new TaAttendancePeriodItem { AttendancePeriod = minconstraint.AttendancePeriod });
                    }
                    else
                    {
                        // A null running sum raises no warning. With a 4h minimum, a running sum
                        // of 3h30 adds a warning, while exactly 4h does not.
                        if (lastEntryPeriod.AttendanceTypeRunningSum.HasValue)
                        {
                            if (lastEntryPeriod.AttendanceTypeRunningSum.Value < minconstraint.TimeValue)
                            {
                                list =
                                    InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                        minconstraint,
                                        lastEntryPeriod);
                            }
                        }
                    }
                }
                else
                {
                    // Non-work minimums are checked against the last item whose period comes from
                    // break time, with the same missing-item and running-sum rules as the work
                    // branch above.
                    var lastBreakPeriod = TaPeriodItems.LastOrDefault(a => (a.AttendancePeriod != null) && (a.AttendancePeriod.FromBreakTime));
                    if (lastBreakPeriod == null)
                    {
                        list = InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                minconstraint,
                                new TaAttendancePeriodItem { AttendancePeriod = minconstraint.AttendancePeriod });
                    }
                    else
                    {
                        if (lastBreakPeriod.AttendanceTypeRunningSum.HasValue)
                        {
                            if (lastBreakPeriod.AttendanceTypeRunningSum.Value < minconstraint.TimeValue)
                            {
                                list =
                                    InsertMinAttendanceWarning(WorkDayDefinitionDescriptor.ListMinConstraints,
                                        minconstraint,
                                        lastBreakPeriod);
                            }
                        }
                    }
                }

            }
            WorkDayDefinitionDescriptor.ListMinConstraints = list;

        }

        /// <summary>
        /// Builds the warning from the constraint's period and required time, with ActualValue
        /// pointing at the item that falls short. The same TaConstraint object goes onto that
        /// item's ConstraintList, created on first use, and into the given list, which is created
        /// too when null. Callers must keep the returned list, because a new one is made when null
        /// was passed in.
        /// </summary>
        private List<TaConstraint> InsertMinAttendanceWarning(List<TaConstraint> listConstraints, TaConstraint minconstraint, TaAttendancePeriodItem whichperiod)
        {
            var taminc = new TaConstraint()
            {
                AttendancePeriod = minconstraint.AttendancePeriod,
                TimeValue = minconstraint.TimeValue,
                ActualValue = whichperiod,
                ErrorCode = TaErrorCode.TaMinConstraintWarning
            };
            if (whichperiod.ConstraintList == null)
                whichperiod.ConstraintList = new List<TaConstraint>();
            whichperiod.ConstraintList.Add(taminc);

            if (listConstraints == null) listConstraints = new List<TaConstraint>();
            listConstraints.Add(taminc);
            return listConstraints;
        }
        #endregion Min Attendances
        #region Max Attendances

        /// <summary>
        /// For each normative maximum constraint, walks TaPeriodItems in order and writes a
        /// cumulative total of the matching items' CalcTimePeriod into AttendanceTypeRunningSum. A
        /// missing or MinValue period adds zero but still receives the current total, so items of
        /// 2h, 1h30 and a null period get 2h, 3h30 and 3h30. The total restarts at zero for each
        /// constraint, so an item matched by two constraints keeps the later constraint's sum.
        /// </summary>
        public void FillMaxAttendancesValuesForAttendancePeriods()
        {
            foreach (var maxConstraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints)
            {
                var totaltime = TimeSpan.Zero;
                TimeSpan itemTimeValue;
                foreach (var taItem in TaPeriodItems)
                {
                    // Items without an attendance period are skipped here because
                    // IsAttendanceTheOne reads its AttendanceTypeId.
                    if (taItem.AttendancePeriod == null) continue;

                    if (IsAttendanceTheOne(taItem, maxConstraint))
                    {
                        itemTimeValue = (taItem.CalcTimePeriod.HasValue && taItem.CalcTimePeriod.Value != TimeSpan.MinValue)
                            ? taItem.CalcTimePeriod.Value
                            : TimeSpan.Zero;

                        totaltime += itemTimeValue;
                        taItem.AttendanceTypeRunningSum = totaltime;
                    }
                }
            }
        }

        /// <summary>
        /// An item counts toward a constraint when its attendance type matches, or when its event
        /// triggers the constraint's period as tested in TriggersAttendance.
        /// </summary>
        private bool IsAttendanceTheOne(TaAttendancePeriodItem taitem, TaConstraint constr)
        {
            return (taitem.AttendancePeriod.AttendanceTypeId == constr.AttendancePeriod.AttendanceTypeId ||
                    (TriggersAttendance(taitem.EventId, constr.AttendancePeriod)));
        }

        /// <summary>
        /// Finds the item's event in AllWorkPeriodEventsList by id, taking the first one if ids
        /// repeat, and compares that event's type with the period's BeginEventId. An id that is not
        /// in the list counts as no match.
        /// </summary>
        private bool TriggersAttendance(int evtId, TaAttendancePeriod taAttendancePeriod)
        {
            var evt = AllWorkPeriodEventsList.FirstOrDefault(a => a.EventID == evtId);
            if (evt == null) return false;
            return evt.TaType.EventTypeId == taAttendancePeriod.BeginEventId;
        }

        /// <summary>
        /// Runs the maximum checks in a fixed order. Non-work constraints go first through
        /// CalculateMaxConstraintForOtherAttendanceType, then the work constraint, and
        /// CalculateOvertimes runs last. The first two steps share listConstraints, and it is
        /// stored in ListMaxConstraints after each of them. When several work constraints exist,
        /// only the first is used.
        /// </summary>
        public void InsertMaxAttendanceWarnings()
        {
            var listConstraints = new List<TaConstraint>();

            /// First for Breaks and Overtimes
            foreach (var maxconstraint in WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints)
            {
                if (!(maxconstraint.AttendancePeriod.Code == AttendanceWorkPeriod.Code))
                {
                    CalculateMaxConstraintForOtherAttendanceType(maxconstraint, ref listConstraints);
                }
                // Storing the list inside the loop means the descriptor already holds
                // listConstraints when the work step below passes
                // WorkDayDefinitionDescriptor.ListMaxConstraints on.
                WorkDayDefinitionDescriptor.ListMaxConstraints = listConstraints;
            }
            
            /// Then to Work
            
            var maxWorkConstraint = WorkDayDefinitionDescriptor.WorkDayDef.ListNormativeMaxConstraints
                .FirstOrDefault(wc => wc.AttendancePeriod.Code == AttendanceWorkPeriod.Code);
            // A day definition without a work maximum goes straight to the overtime calculation.
            if (maxWorkConstraint != null)
            {
                CalculateMaxConstraintForWorkAttendanceType(maxWorkConstraint, ref listConstraints);
                WorkDayDefinitionDescriptor.ListMaxConstraints = listConstraints;
            }

            /// Finally Overtimes
            CalculateOvertimes();
        }

        /// <summary>
        /// Finds the first work item, not coming from break time, whose SumCalcTimePeriod is above
        /// the limit, and adds a warning for it. When the constraint has Trim set, that item's
        /// CalcTimePeriod is cut by the excess and its sub-amounts are capped. GetTailOfTheList for
        /// that item is then handed to ProcessWorkMaxConstraintForTail.
        /// </summary>
        private void CalculateMaxConstraintForWorkAttendanceType(TaConstraint maxconstraint, ref List<TaConstraint> maxConstraintList)
        {
            // Called before the search, which then reads SumCalcTimePeriod on each candidate item.
            FillRunningSumResultsForPeriods();
            /// Now iterate TaPeriodsList and get Running Sum result for As to find max constraint violation 
            var lastAttendancePeriodItem = TaPeriodItems
                .FirstOrDefault(pitem => (pitem.AttendancePeriod != null) &&
                                          !pitem.AttendancePeriod.FromBreakTime &&
                                          pitem.AttendancePeriod.ToWorkTime &&
                                          pitem.SumCalcTimePeriod > maxconstraint.TimeValue);
            if (lastAttendancePeriodItem != null)
            {
                if ((lastAttendancePeriodItem.SumCalcTimePeriod != null) && (lastAttendancePeriodItem.SumCalcTimePeriod.Value > maxconstraint.TimeValue))
                {
                    // The warning is recorded through the descriptor's ListMaxConstraints. The
                    // returned list replaces the caller's reference through the ref parameter, so
                    // InsertMaxAttendanceWarnings stores the right list afterwards.
                    maxConstraintList = InsertMaxAttendanceWarning(WorkDayDefinitionDescriptor.ListMaxConstraints,
                        maxconstraint, lastAttendancePeriodItem);
                    if (maxconstraint.Trim)
                    {
                        if (lastAttendancePeriodItem.SumCalcTimePeriod != null && (lastAttendancePeriodItem.SumCalcTimePeriod > maxconstraint.TimeValue))
                        {
                            // The excess is cut from this item alone. With an 8h limit, a
                            // SumCalcTimePeriod of 8h30 and a CalcTimePeriod of 2h, trimmingValue
                            // is 30m and CalcTimePeriod becomes 1h30. A null CalcTimePeriod stays
                            // null.
                            var trimmingValue = TimeSpan.Zero;
                            trimmingValue = (lastAttendancePeriodItem.SumCalcTimePeriod == null)
                                ? TimeSpan.Zero
                                : (lastAttendancePeriodItem.SumCalcTimePeriod.Value - maxconstraint.TimeValue);
                            lastAttendancePeriodItem.CalcTimePeriod = lastAttendancePeriodItem.CalcTimePeriod - trimmingValue;

                            // Re-calculate things after trimming

                            lastAttendancePeriodItem.SunAndHolidaysPeriods =
                                (lastAttendancePeriodItem.SunAndHolidaysPeriods != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.SunAndHolidaysPeriods.Value >
                                       lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.SunAndHolidaysPeriods;

                            // Each sub-amount is capped at the trimmed CalcTimePeriod so that no
                            // part is larger than the item's whole. Continuing the example, night
                            // time of 1h45 drops to 1h30 while 1h stays as it is, and null amounts
                            // stay null. The Sunday and holiday assignment above and Overtime1 to
                            // Overtime5 below follow the same rule.
                            lastAttendancePeriodItem.NightPeriods =
                                (lastAttendancePeriodItem.NightPeriods != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.NightPeriods.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.NightPeriods;

                            lastAttendancePeriodItem.Overtime1 =
                                (lastAttendancePeriodItem.Overtime1 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime1.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime1;

                            lastAttendancePeriodItem.Overtime2 =
                                (lastAttendancePeriodItem.Overtime2 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime2.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime2;

                            lastAttendancePeriodItem.Overtime3 =
                                (lastAttendancePeriodItem.Overtime3 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime3.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime3;

                            lastAttendancePeriodItem.Overtime4 =
                                (lastAttendancePeriodItem.Overtime4 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime4.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime4;

                            lastAttendancePeriodItem.Overtime5 =
                                (lastAttendancePeriodItem.Overtime5 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime5.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime5;
                        }
                        else
                        {
                            TimeSpan? newTimePeriod = (lastAttendancePeriodItem.AttendanceTypeRunningSum - lastAttendancePeriodItem.TimePeriod);
                            lastAttendancePeriodItem.CalcTimePeriod = (maxconstraint.TimeValue - newTimePeriod);

                            // Re-calculate things after trimming

                            lastAttendancePeriodItem.SunAndHolidaysPeriods =
                                (lastAttendancePeriodItem.SunAndHolidaysPeriods != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.SunAndHolidaysPeriods.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.SunAndHolidaysPeriods;

                            lastAttendancePeriodItem.NightPeriods =
                                (lastAttendancePeriodItem.NightPeriods != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.NightPeriods.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.NightPeriods;

                            lastAttendancePeriodItem.Overtime1 =
                                (lastAttendancePeriodItem.Overtime1 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime1.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime1;

                            lastAttendancePeriodItem.Overtime2 =
                                (lastAttendancePeriodItem.Overtime2 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime2.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime2;

                            lastAttendancePeriodItem.Overtime3 =
                                (lastAttendancePeriodItem.Overtime3 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime3.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime3;

                            lastAttendancePeriodItem.Overtime4 =
                                (lastAttendancePeriodItem.Overtime4 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime4.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime4;

                            lastAttendancePeriodItem.Overtime5 =
                                (lastAttendancePeriodItem.Overtime5 != null) &&
                                (lastAttendancePeriodItem.CalcTimePeriod != null) &&
                                (lastAttendancePeriodItem.Overtime5.Value >
                                 lastAttendancePeriodItem.CalcTimePeriod)
                                    ? lastAttendancePeriodItem.CalcTimePeriod
                                    : lastAttendancePeriodItem.Overtime5;
                        }


                        // This step is reached only when Trim is set, and
                        // ProcessWorkMaxConstraintForTail runs only when GetTailOfTheList returns
                        // items. Without Trim, the warning is added but no item time is changed.
                        var tailList = GetTailOfTheList(TaPeriodItems, lastAttendancePeriodItem);
                        if (tailList.Any())
                        {
                            ProcessWorkMaxConstraintForTail(tailList);
                        }
                    }
                }
            }
        }
        #endregion Max Attendances
    }
}
