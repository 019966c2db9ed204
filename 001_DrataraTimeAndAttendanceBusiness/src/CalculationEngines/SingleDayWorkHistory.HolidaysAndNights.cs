/*
 * Works through the day's attendance items (TaPeriodItems) to enforce per-type maximum-time
 * constraints and to work out each item's Sunday/holiday time and night time. For a maximum
 * constraint, the first item whose running sum passes the limit gets a warning on the item and in
 * the constraint list. When the constraint trims, that item's CalcTimePeriod is cut and its
 * component amounts are clamped to it, and later items of the same attendance type are set to
 * zero. Holiday time comes from a validator and one of three calculators, chosen by whether the
 * item starts or ends on a holiday. Night time is measured against a night window built from
 * WorkDayDefinitionDescriptor. Night amounts are capped at CalcTimePeriod when computed, and a
 * trim clamps night and holiday amounts afterwards, so results depend on which runs first.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// TaReportDetailsForDayHistory class for the particular day to have history of joined punches 
    /// </summary>
    public partial class SingleDayWorkHistory : ISingleDayWorkHistory
    {
        /// <summary>
        /// Finds the first item over the constraint's limit, records a warning for it, and, when
        /// Trim is set, reduces its counted time to what still fits and zeroes counted time of
        /// same-type items after it. maxConstraintList is replaced by the list the warning was
        /// added to.
        /// </summary>
        private void CalculateMaxConstraintForOtherAttendanceType(TaConstraint maxconstraint, ref List<TaConstraint> maxConstraintList)
        {
            // The item checked is the first item counted for the constraint (by its type or by
            // the event that began it) whose running sum passes the maximum.
            var period = TaPeriodItems.FirstOrDefault(p => p.AttendancePeriod != null && IsAttendanceTheOne(p, maxconstraint) &&
                                                          p.AttendanceTypeRunningSum > maxconstraint.TimeValue);

            // With no item over the maximum, nothing is recorded and no item is changed.
            if (period != null && period.AttendanceTypeRunningSum > maxconstraint.TimeValue)
            {
                // generating max constraint warning
                maxConstraintList = InsertMaxAttendanceWarning(WorkDayDefinitionDescriptor.ListMaxConstraints, maxconstraint, period);

                //if trim option == true set CalcPeriod and maxCalcPeriod
                if (maxconstraint.Trim)
                {
                    if (period.AttendanceTypeRunningSum > maxconstraint.TimeValue)
                    {

                        //calculate overtime before max constraint
                        TimeSpan overTimeBeforeConstraint = TimeSpan.Zero;

                        // Only items that are neither overtime nor work carry the time summed
                        // before them into the trim; for overtime and work items this stays zero.
                        if ((!AttendancePeriodHelper.IsOvertime(period.AttendancePeriod))
                            && (!AttendancePeriodHelper.IsWork(period.AttendancePeriod)))
                        {
                            // The time counted before this item is its running sum minus its own
                            // length.
                            overTimeBeforeConstraint = period.AttendanceTypeRunningSum == null
                                ? TimeSpan.Zero
                                : period.AttendanceTypeRunningSum.Value - period.TimePeriod.Value;
                        }

                        // Nullable arithmetic: this is null if either the running sum or the
                        // item's TimePeriod is null.
                        TimeSpan? runningTimeBeforeContraints = period.AttendanceTypeRunningSum - period.TimePeriod;

                        // Only an item with no MaxCalcTimePeriod is re-cut. An item that was
                        // already trimmed keeps its CalcTimePeriod, but the clamps below still
                        // run.
                        if (period.MaxCalcTimePeriod == null)
                        {
                            // Example: a limit of 8h, a running sum of 10h and an item of 3h give
                            // 7h counted before, so CalcTimePeriod becomes 8h - 7h = 1h, the part
                            // that still fits under the limit.
                            period.CalcTimePeriod = maxconstraint.TimeValue - overTimeBeforeConstraint;

                            // For the item equal to AttendanceWorkPeriod, the time summed before
                            // it is subtracted as well. With overTimeBeforeConstraint at zero and
                            // the same numbers, this gives 8h - 7h = 1h.
                            if (period.AttendancePeriod == AttendanceWorkPeriod)
                            {
                                period.CalcTimePeriod = period.CalcTimePeriod - runningTimeBeforeContraints;
                            }

                            if (period.MaxCalcTimePeriod == null)
                            {
                                // The trimmed value is stored as MaxCalcTimePeriod, which is what
                                // keeps the block above from running again for this item.
                                period.MaxCalcTimePeriod = period.CalcTimePeriod;
                            }
                        }

                        // No component amount may exceed the trimmed counted time. If
                        // CalcTimePeriod is null, each comparison is false and the amounts stay
                        // unchanged.
                        period.SunAndHolidaysPeriods = period.SunAndHolidaysPeriods > period.CalcTimePeriod ? period.CalcTimePeriod : period.SunAndHolidaysPeriods;
                        period.NightPeriods = period.NightPeriods > period.CalcTimePeriod ? period.CalcTimePeriod : period.NightPeriods;
                        period.Overtime1 = period.Overtime1 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime1;
                        period.Overtime2 = period.Overtime2 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime2;
                        period.Overtime3 = period.Overtime3 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime3;
                        period.Overtime4 = period.Overtime4 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime4;
                        period.Overtime5 = period.Overtime5 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime5;
                    }
                    else
                    {
                        TimeSpan? runningTimeBeforeContraints = period.AttendanceTypeRunningSum - period.TimePeriod;

                        period.CalcTimePeriod = maxconstraint.TimeValue - runningTimeBeforeContraints;

                        period.SunAndHolidaysPeriods = period.SunAndHolidaysPeriods > period.CalcTimePeriod ? period.CalcTimePeriod : period.SunAndHolidaysPeriods;
                        period.NightPeriods = period.NightPeriods > period.CalcTimePeriod ? period.CalcTimePeriod : period.NightPeriods;
                        period.Overtime1 = period.Overtime1 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime1;
                        period.Overtime2 = period.Overtime2 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime2;
                        period.Overtime3 = period.Overtime3 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime3;
                        period.Overtime4 = period.Overtime4 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime4;
                        period.Overtime5 = period.Overtime5 > period.CalcTimePeriod ? period.CalcTimePeriod : period.Overtime5;
                    }

                    //put period calc time period on zero for all periods after the one who breaks the constraint
                    List<TaAttendancePeriodItem> tail = GetTailOfTheList(TaPeriodItems, period);

                    // tail is not null here because period was found. It is empty when the
                    // violating item is the last one.
                    if (tail.Any())
                    {
                        // Items of the same attendance type that come after the violator count
                        // nothing toward the day.
                        ProcessMaxConstraintForTail(maxconstraint, tail);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a warning that carries the constraint's type and limit, plus the violating item
        /// as ActualValue. It adds the warning to both the item's own list and the shared list,
        /// then returns the shared list.
        /// </summary>
        private List<TaConstraint> InsertMaxAttendanceWarning(List<TaConstraint> listConstraints, TaConstraint maxconstraint, TaAttendancePeriodItem whichperiod)
        {
            //insert max constraint warning exception 
            TaConstraint constr = new TaConstraint
            {
                AttendancePeriod = maxconstraint.AttendancePeriod,
                TimeValue = maxconstraint.TimeValue,
                ActualValue = whichperiod,
                ErrorCode = TaErrorCode.TaMaxConstraintWarning
            };

            // A null shared list is replaced by a new one here. Only the returned reference holds
            // it, because the parameter is passed by value.
            if (listConstraints == null) listConstraints = new List<TaConstraint>();
            if (whichperiod.ConstraintList == null) whichperiod.ConstraintList = new List<TaConstraint>();

            // don't add max double attendance type violations
            var sameErrorForGivenPeriodItem = whichperiod.ConstraintList.FirstOrDefault(c => c.AttendancePeriod == constr.AttendancePeriod);
            // Only one warning per attendance type is kept on an item. A repeat violation of that
            // type is left out of both lists.
            if (sameErrorForGivenPeriodItem == null)
            {
                whichperiod.ConstraintList.Add(constr);
                listConstraints.Add(constr);
            }

            return listConstraints;
        }

        /// <summary>
        /// Returns the items that follow the given one. Example: with 5 items and the violator at
        /// index 2, this is GetRange(3, 2), the last two items.
        /// </summary>
        public static List<TaAttendancePeriodItem> GetTailOfTheList(List<TaAttendancePeriodItem> list, TaAttendancePeriodItem whichPeriodViolates)
        {
            // A null violator gives null rather than an empty list.
            if (whichPeriodViolates == null) return null;

            // If the item is not in the list, IndexOf gives -1 and the range covers the whole
            // list.
            return list.GetRange(list.IndexOf(whichPeriodViolates) + 1, list.Count - (list.IndexOf(whichPeriodViolates) + 1));
        }

        /// <summary>
        /// Matches items by AttendanceTypeId, not by reference to the constraint's
        /// AttendancePeriod. Each item must therefore have a non-null AttendancePeriod.
        /// </summary>
        private void ProcessMaxConstraintForTail(TaConstraint maxconstraint, IEnumerable<TaAttendancePeriodItem> tail)
        {
            foreach (var item in tail)
            {
                if (item.AttendancePeriod.AttendanceTypeId == maxconstraint.AttendancePeriod.AttendanceTypeId)
                {
                    item.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Zeroes the counted time of every payable item in the tail, whatever its attendance type.
        /// </summary>
        private void ProcessWorkMaxConstraintForTail(IEnumerable<TaAttendancePeriodItem> tail)
        {
            foreach (var item in tail)
            {
                if (AttendancePeriodHelper.IsPayable(item.AttendancePeriod))
                {
                    item.CalcTimePeriod = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// calculate holiday,sunday times for each apItem 
        /// </summary>
        /// <param name="wrkPeriod">work period</param>
        public void CalculateSunAndHolidays(TaWorkPeriod wrkPeriod)
        {
            // Each item's holiday amount is overwritten on every call. An item for which no
            // calculator applies ends with zero for both the work-time part and the total.
            foreach (TaAttendancePeriodItem att in TaPeriodItems)
            {
                TimeSpan? sp = TimeSpan.Zero;
                TimeSpan? spTotal = TimeSpan.Zero;

                // A missing start or end of work becomes DateTime.MinValue instead of failing.
                // Seconds are dropped, so comparisons run at minute precision.
                DateTime startwork = SecondsTrimmer.TrimSeconds(GetStartWork()) ?? DateTime.MinValue;
                DateTime endwork = SecondsTrimmer.TrimSeconds(GetEndWork()) ?? DateTime.MinValue;
                // Handles a shift that crosses midnight: a start at 22:00 and an end at 06:00 on
                // the same date move the end to 06:00 on the next day.
                if (endwork < startwork) endwork = endwork.AddDays(1);

                // sp holds the holiday time falling within counted work, and spTotal the whole
                // holiday time of the item. Both are reset for each item.
                att.SunAndHolidaysPeriods = HasHolidayOrSundayPeriods(att, startwork, endwork, ref sp, ref spTotal, wrkPeriod) ? sp : TimeSpan.Zero; //for this periods ->fill SunAndHolidaysPeriod
                att.SunAndHolidaysPeriodsTotal = spTotal;
            }
        }

        /// <summary>
        /// calculate holiday,sunday times for each apItem 
        /// </summary>
        public bool HasHolidayOrSundayPeriods(TaAttendancePeriodItem att, DateTime startwork, DateTime endwork, ref TimeSpan? sunHolidayPeriod, ref TimeSpan? sunHolidayPeriodTotal, TaWorkPeriod wrkPeriod)
        {
            // The validator carries the moment holiday counting starts, the work period and the
            // item. The calculator chosen below reads its inputs from it.
            IHolidayAndSundayAttendancePeriodItemValidator validator = new HolidayAndSundayAttendancePeriodItemValidator
            {
                StartSundayOrHoliday = GetStartSunday(),
                WorkPeriod = wrkPeriod,
                AttendancePeriodItem = att
            };

            // Only the work-time result is reset here. The total keeps whatever value the caller
            // passed in when false is returned.
            sunHolidayPeriod = TimeSpan.Zero;

            // An item the validator rejects gets no holiday time at all.
            if (!validator.IsAttendancePeriodValidInTermsOfHolidayAndSundays())
                return false;

            IHolidayAndSundayAttendancePeriodCalculator holidayAndSundayCalculator = GetHolidayAndSundayCalculator(startwork, endwork, validator);

            if (holidayAndSundayCalculator == null)
                return false;
            else
            {
                // The total and the work-time part come from separate calculator calls. Each is
                // floored at zero, so a window that ends before it starts counts as nothing.
                sunHolidayPeriodTotal = holidayAndSundayCalculator.CalculateHolidayAndSundayPeriod();

                if (sunHolidayPeriodTotal < TimeSpan.Zero)
                    sunHolidayPeriodTotal = TimeSpan.Zero;

                sunHolidayPeriod = holidayAndSundayCalculator.CalculateHolidayAndSundayWorkTimePeriod();

                if (sunHolidayPeriod < TimeSpan.Zero)
                    sunHolidayPeriod = TimeSpan.Zero;

                return true;
            }
        }

        private IHolidayAndSundayAttendancePeriodCalculator GetHolidayAndSundayCalculator(DateTime startwork, DateTime endwork, IHolidayAndSundayAttendancePeriodItemValidator validator)
        {
            // The choice depends on whether the item's start and end dates are holidays. If both
            // are, the whole-span calculator is used; if only the start is, the start-only one; if
            // only the end is, the end-only one. Every calculator gets the same work bounds,
            // CalcTimePeriod, holiday start and item bounds.
            if (validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue &&
               validator.AttendancePeriodItem.StartDate.HasValue && validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) && validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value))
                return new StartAndEndPeriodsWithinHolidayCalculator
                {
                    StartWork = startwork,
                    EndWork = endwork,
                    CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                    StartHolidayOrSunday = validator.StartSundayOrHoliday,
                    StartPeriod = validator.GetStartPeriod(),
                    EndPeriod = validator.GetEndPeriod()
                };
            else
                if (validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue &&
               validator.AttendancePeriodItem.StartDate.HasValue && validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) && !validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value))
                return new StartPeriodOnlyWithinHolidayCalculator
                {
                    StartWork = startwork,
                    EndWork = endwork,
                    CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                    StartHolidayOrSunday = validator.StartSundayOrHoliday,
                    StartPeriod = validator.GetStartPeriod(),
                    EndPeriod = validator.GetEndPeriod()
                };
            else
                    if (validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue && validator.AttendancePeriodItem.EndDate.HasValue &&
               validator.AttendancePeriodItem.StartDate.HasValue && !validator.IsHoliday(validator.AttendancePeriodItem.StartDate.Value) && validator.IsHoliday(validator.AttendancePeriodItem.EndDate.Value))
                return new EndPeriodOnlyWithinHolidayCalculator
                {
                    StartWork = startwork,
                    EndWork = endwork,
                    CalcTimePeriod = validator.AttendancePeriodItem.CalcTimePeriod,
                    StartHolidayOrSunday = validator.StartSundayOrHoliday,
                    StartPeriod = validator.GetStartPeriod(),
                    EndPeriod = validator.GetEndPeriod()
                };

            // Reached when neither date is a holiday or either date is missing. The caller then
            // reports no holiday time.
            return null;
        }
        /// <summary>
        /// Builds the moment holiday counting begins on the work day: the work day's date with an
        /// hour and minute taken from configuration, and seconds set to zero.
        /// </summary>
        private DateTime GetStartSunday()
        {
            // DateTime.MinValue marks an unset SunAndHolidayCountBegin. In that case
            // BegEndWorkHour supplies the time instead.
            DateTime userDefinedTime = WorkDayDefinitionDescriptor.WorkDayDef.SunAndHolidayCountBegin == DateTime.MinValue ?
                WorkDayDefinitionDescriptor.WorkDayDef.BegEndWorkHour
                : WorkDayDefinitionDescriptor.WorkDayDef.SunAndHolidayCountBegin;

            // Only Hour and Minute of the configured time are used. A configured 06:30 gives the
            // work day's date at 06:30:00.
            return
                new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day,
                userDefinedTime.Hour,
                userDefinedTime.Minute,
                0);
        }


        /// <summary>
        /// determines night time peeriod for each apItem
        /// </summary>
        /// <param name="zeroOption">
        /// If not true take night periods time if exist
        /// </param>
        public void CalculateNightPeriods(bool zeroOption)
        {
            // With zeroOption set, every item's night time is cleared. Otherwise it is computed,
            // floored at zero and capped at the item's current CalcTimePeriod.
            foreach (TaAttendancePeriodItem att in TaPeriodItems)
            {
                if (zeroOption)
                {
                    att.NightPeriods = TimeSpan.Zero;
                    continue;
                }

                // A null CalcTimePeriod makes the cap below compare false, so the computed value
                // stays.
                att.NightPeriods = GetNightTimeForAttPeriod(att);

                if (att.NightPeriods < TimeSpan.Zero)
                {
                    att.NightPeriods = TimeSpan.Zero;
                }

                //Ova gore i dole stavljam da mi ne se nastaje situacija da NightPeriod bude veci od CalcTimePeriod
                if (att.NightPeriods > att.CalcTimePeriod) att.NightPeriods = att.CalcTimePeriod;
            }
        }

        /// <summary>
        /// Measures how much of an item falls inside the night window. The window start comes from
        /// the day's start time and configured night begin; its end is the configured night end
        /// moved forward by whole days until it is not before the start.
        /// </summary>
        private TimeSpan? GetNightTimeForAttPeriod(TaAttendancePeriodItem att)
        {
            TimeSpan mPeriod = TimeSpan.Zero;

            // Items with this predefined code never accrue night time.
            if (att.AttendancePeriod.PredefinedCode == "OWR")
                return TimeSpan.Zero;

            // determine the night start and end time using startwork
            DateTime nightSt = ShiftNightStartUntilAfterStartWork(WorkDayDefinitionDescriptor.StartDateTime, WorkDayDefinitionDescriptor.WorkDayDef.NightTimeBegin);
            // After this call nightEnd is never earlier than nightSt.
            DateTime nightEnd = ShiftNightEndUntilAfterStartWork(nightSt, WorkDayDefinitionDescriptor.WorkDayDef.NightTimeEnd);

            // shift dates one day back if they're the next days while 
            // keeping within ranges
            if (nightSt > WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd && nightEnd > WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd)
            {
                // When both ends of the window lie past the day definition's end, the whole window
                // moves back one day and keeps its length.
                nightSt = nightSt.AddDays(-1);
                nightEnd = nightEnd.AddDays(-1);
            }
            // The window length is used below as the upper bound for every overlap.
            TimeSpan nightperiod = nightEnd - nightSt;

            // A window longer than 24h is shortened by moving its start forward a day at a time. A
            // start of 22:00 against an end of 06:00 two days later ends up at 8h.
            while (nightperiod > new TimeSpan(24, 0, 0))
            {
                nightSt = nightSt.AddDays(1);
                nightperiod = nightEnd - nightSt;
            }

            //possible values
            DateTime ps1 = nightSt.AddDays(1);
            // ps1 is the next window's start and pe1 the previous window's end. These are used for
            // items that run from the end of one night into the start of the next.
            DateTime pe1 = nightEnd.AddDays(-1);

            // An item without a start date gets no night time.
            if (att.StartDate != null)
            {
                DateTime attSt = SecondsTrimmer.TrimSeconds(att.StartDate.Value).Value;

                // The item's start is clamped to the planned day's beginning, so time before the
                // planned day is never counted.
                DateTime plannDayBegin = CalculatePlannedDayBegin();


                DateTime realPlannedTime = System.DateTime.Now;
                // realPlannedTime starts at the current clock time and is passed by ref. If the
                // value coming back is later than the planned end, it replaces that end.
                DateTime plannDayEnd = CalculatePlannedDayEnd(ref realPlannedTime, TimeSpan.Zero);

                if (realPlannedTime > plannDayEnd)
                    plannDayEnd = realPlannedTime;

                attSt = ((attSt > plannDayBegin) ? attSt : plannDayBegin);

                if (att.EndDate != null)
                {
                    DateTime attEnd = SecondsTrimmer.TrimSeconds(att.EndDate.Value).Value;

                    // For fixed working time, the item's end is capped at the planned day end.
                    // Other working-time types keep their recorded end.
                    if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                        attEnd = attEnd < plannDayEnd ? attEnd : plannDayEnd;

                    // When neither end of the item lies inside the window, an item that crosses
                    // midnight is given the full window length, and any other item gets zero.
                    if (!IsWithinNightTime(attSt, nightSt, nightEnd) &&
                        !IsWithinNightTime(attEnd, nightSt, nightEnd))
                    {
                        if (attEnd.Date > attSt.Date)
                            return SecondsTrimmer.TrimSeconds(nightEnd) - SecondsTrimmer.TrimSeconds(nightSt);
                        return TimeSpan.Zero;
                    }

                    // The item covers the tail of the previous night and the head of the next one.
                    // Example: an item from 04:00 with pe1 at 06:00, ending at 23:00 with ps1 at
                    // 22:00, gets 2h + 1h = 3h.
                    if (attEnd >= ps1 && attSt <= pe1)
                    {
                        pe1 = SecondsTrimmer.TrimSeconds(pe1).Value;
                        ps1 = SecondsTrimmer.TrimSeconds(ps1).Value;

                        attSt = SecondsTrimmer.TrimSeconds(attSt).Value;
                        attEnd = SecondsTrimmer.TrimSeconds(attEnd).Value;

                        mPeriod = (pe1 - attSt) + (attEnd - ps1);
                    }
                    else
                        if (attSt >= nightSt && attEnd <= nightEnd)
                        {
                            attEnd = SecondsTrimmer.TrimSeconds(attEnd).Value;
                            attSt = SecondsTrimmer.TrimSeconds(attSt).Value;

                            // Item lies wholly inside the window. Its own length is counted,
                            // capped at the window length.
                            mPeriod = attEnd - attSt;

                            if (mPeriod > nightperiod) mPeriod = nightperiod;

                        }
                        else // beginning or end are in in night range
                            if (attEnd >= nightSt && attSt <= nightSt)
                            {

                                attEnd = SecondsTrimmer.TrimSeconds(attEnd).Value;
                                nightSt = SecondsTrimmer.TrimSeconds(nightSt).Value;

                                // Item starts at or before the window start and ends after it.
                                // Time from the window start to the item's end is counted.
                                mPeriod = attEnd - nightSt;

                                if (mPeriod > nightperiod) mPeriod = nightperiod;

                            }
                            else
                                if (attSt >= nightSt && attSt <= nightEnd)
                                {
                                    nightEnd = SecondsTrimmer.TrimSeconds(nightEnd).Value;
                                    attSt = SecondsTrimmer.TrimSeconds(attSt).Value;

                                    // Item starts inside the window. Time from the item's start to
                                    // the window end is counted, and a result over a day loses one
                                    // day before the cap.
                                    mPeriod = nightEnd - attSt;

                                    if (mPeriod > new TimeSpan(1, 0, 0, 0, 0)) mPeriod -= new TimeSpan(1, 0, 0, 0, 0);

                                    if (mPeriod > nightperiod) mPeriod = nightperiod;

                                }
                                else
                                    mPeriod = TimeSpan.Zero;

                }
            }
            else
                mPeriod = TimeSpan.Zero;

            // fix to get rid of 1 day lenght when the night period does not match
            if (mPeriod.Days > 0)
            {
                // get rid of one day
                mPeriod = mPeriod.Subtract(new TimeSpan(1, 0, 0, 0));
            }

            // A negative result, for instance an item ending before the window starts, becomes
            // zero.
            if (mPeriod < TimeSpan.Zero)
                mPeriod = TimeSpan.Zero;

            return mPeriod;
        }

        /// <summary>
        /// Adds whole days to dateTime until it is not earlier than nightSt, and returns a value
        /// that is already late enough unchanged. Example: nightSt at 22:00 and an end at 06:00 on
        /// the same date gives 06:00 on the next date.
        /// </summary>
        private DateTime ShiftNightEndUntilAfterStartWork(DateTime nightSt, DateTime dateTime)
        {
            DateTime result = dateTime;

            while (result < nightSt)
            {
                result = result.AddDays(1);
            }

            return result;
        }

        /// <summary>
        /// Calls the two-argument overload with true as its second argument.
        /// </summary>
        public void CalculateWorkTimeResults(TaWorkPeriod workPeriod)
        {
            CalculateWorkTimeResults(workPeriod, true);
        }
    }
}
