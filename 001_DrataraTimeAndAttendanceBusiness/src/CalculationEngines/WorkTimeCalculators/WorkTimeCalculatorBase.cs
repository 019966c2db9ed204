/*
 * Computes CalcTimePeriod, the part of one attendance period item that counts as work time, by
 * clipping the item against the planned working window of a work day. A derived calculator first
 * sets WorkDayDef, the current, previous and next period items, PlannedDayEnd,
 * PlannedDayEndWithOvertimes, the rounding dates and the paid-break and fixed-overtime flags, and
 * then calls CalculateTimePeriod. That method decides whether the item counts at all, builds the
 * window with GetStartWork and GetEndWork, and widens the window for overtimes and midnight
 * crossings. It then passes the window to DoCalculateWorkTimePeriod, which picks one of four
 * overlap cases.
 */
using System;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public abstract class WorkTimeCalculatorBase
    {
        #region Properties

        public TaWorkDay WorkDayDef { get; set; }
        public TaAttendancePeriodItem ThisAttendancePeriod { get; set; }
        public TaAttendancePeriodItem NextAttendancePeriod { get; set; }
        public TaAttendancePeriodItem PreviousAttendancePeriod { get; set; }

        /// <summary>
        /// DateTime.MinValue means "not set" for both rounding dates. DoCalculateWorkTimePeriod may
        /// replace an unset LastExitAfterRounding with PlannedDayEnd, and that value stays on the
        /// instance.
        /// </summary>
        public DateTime LastExitAfterRounding { get; set; }
        public DateTime FirstEntryAfterRounding { get; set; }

        public DateTime PlannedDayEnd { get; set; }
        public DateTime PlannedDayEndWithOvertimes { get; set; }
        public bool IsItemWithinPaidBreak { get; set; }
        public bool IsTheBreakInterruptedByWSZ { get; set; }
    
        public bool IsItemWithinFixedOvertime { get; set; }
        public DateTime FixedOvertimeEndDate { get; set; }

        #endregion
        #region Internals

        internal void CalculateTimePeriod()
        {
            TaAttendancePeriod tap = ThisAttendancePeriod.AttendancePeriod;

            // An item without an attendance period is left unchanged and keeps whatever
            // CalcTimePeriod it already had.
            if (tap == null)
            {
                return;
            }

            // A break that is not work time, comes after a work-time period and comes before an
            // unrounded ByBegin-rounded period keeps its raw TimePeriod. NextAttendancePeriod is
            // null when there is no next period.
            Boolean isTheBreakInterrupted =
                (!tap.ToWorkTime && NextAttendancePeriod != null && NextAttendancePeriod.IsRounded != null && PreviousAttendancePeriod != null
                 && PreviousAttendancePeriod.AttendancePeriod.ToWorkTime
                 && !NextAttendancePeriod.IsRounded.Value && NextAttendancePeriod.RoundType != null
                 && NextAttendancePeriod.RoundType.Value == TaAttendanceTimeRoundType.ByBegin);

            DateTime startWork, endWork;

            if (isTheBreakInterrupted)
            {
                ThisAttendancePeriod.CalcTimePeriod = ThisAttendancePeriod.TimePeriod;
                return;
            }

            // The item counts if its period type is work time, if it lies within a paid break, or
            // if the item itself is flagged as work time. Any other item gets zero.
            if (tap.ToWorkTime || IsItemWithinPaidBreak || (ThisAttendancePeriod.ToWorkTime != null && ThisAttendancePeriod.ToWorkTime.Value))
            {
                startWork = this.GetStartWork();
                endWork = this.GetEndWork();

                // On a fixed schedule, an item that starts after PlannedDayEnd contributes
                // nothing.
                if (startWork > this.PlannedDayEnd
                    && this.WorkDayDef.WorkDayDef.WorkingTimeType ==
                       TaWorkingTimeType.Fixed)
                {
                    ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
                    return;
                }

                // An end earlier than the start means the window crosses midnight. For example, a
                // start of 22:00 and an end of 06:00 gives an end of 06:00 on the next day.
                if (this.WorkDayDef.WorkDayDef != null && endWork < startWork)
                    endWork = endWork.AddDays(1);

                // If PlannedDayEndWithOvertimes is later, the end moves out to it, so planned
                // overtime after the normal end falls inside the window.
                endWork = endWork > PlannedDayEndWithOvertimes ? endWork : PlannedDayEndWithOvertimes;

                // On non-fixed days that define overtimes, the day definition's end replaces the
                // end computed in the step above.
                if (this.WorkDayDef.WorkDayDef != null && this.WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed &&
                    this.WorkDayDef.WorkDayDef.Overtimes != null && this.WorkDayDef.WorkDayDef.Overtimes.Count > 0)
                    endWork = this.WorkDayDef.WorkDayDef.DayDefEnd;

                //jei ilgis 0, tai gali but nusirengta >23:59
                if (endWork == startWork)
                {
                    // For example, a window starting at 00:00 ends at 23:59 on the same day.
                    endWork = startWork + new TimeSpan(23, 59, 0);
                }
                else if (endWork < startWork)
                {
                    // This check repeats the earlier one because the overtime and day-end
                    // replacements above can move endWork before startWork again.
                    endWork = endWork.AddDays(1);
                }

                DoCalculateWorkTimePeriod(startWork, endWork);
            }
            else ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
        }

        /// <summary>
        /// Compares the item [StartDate, EndDate] with the window [startWork, endWork] through four
        /// cases tested in order. Because the cases are chained with else-if, an item that sits
        /// exactly on a boundary goes to the first case that matches.
        /// </summary>
        private void DoCalculateWorkTimePeriod(DateTime startWork, DateTime endWork)
        {
            if (ThisAttendancePeriod.StartDate >= startWork
                && ThisAttendancePeriod.EndDate <= endWork)
            {
                /**
                 * islaikyti LastExitAfterRounding reiksme, kai nera tokio ivykio
                 * nes kitaip gali netinkamai suskaiciuotis last exit jei pvz begin ivyko duty exit, o po end irasytas 
                 * exit arba pan.
                 * */
                if (LastExitAfterRounding == DateTime.MinValue) LastExitAfterRounding = PlannedDayEnd;

                //rounded reiskia, kad reguliuj tik end ribas
                if (ThisAttendancePeriod.StartDate >= startWork
                    && ThisAttendancePeriod.EndDate >= LastExitAfterRounding)
                {
                    // This case covers an item inside the window that ends at or after the last
                    // exit. On a fixed day the item counts from its start to
                    // LastExitAfterRounding, clamped at zero. For example, start 08:00, last exit
                    // 17:00 and end 17:30 give 9:00.
                    ThisAttendancePeriod.CalcTimePeriod =
                        (SecondsTrimmer.TrimSeconds(LastExitAfterRounding) -
                         SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero
                            ? SecondsTrimmer.TrimSeconds(LastExitAfterRounding) -
                              SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)
                            : TimeSpan.Zero;

                    // Non-fixed days replace that value with the item's own span, so the 17:30 end
                    // in the example above gives 9:30.
                    if (WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed)
                        ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                              SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate) > TimeSpan.Zero
                                                                  ? SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                                    SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)
                                                                  : TimeSpan.Zero;
                }
                else
                    ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                         SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
            }
            else if (ThisAttendancePeriod.StartDate <= startWork
                     && ThisAttendancePeriod.EndDate <= endWork)
            {
                // This case covers an item that starts before the window and ends inside it.
                // Within fixed overtime the item's full span counts. Otherwise only the part from
                // startWork counts, so 07:30–12:00 with startWork 08:00 gives 4:00.
                if (IsItemWithinFixedOvertime)
                {
                    ThisAttendancePeriod.CalcTimePeriod = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                          SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
                }
                else
                {
                    ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                          SecondsTrimmer.TrimSeconds(startWork)) > TimeSpan.Zero ?
                        SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) - SecondsTrimmer.TrimSeconds(startWork) : TimeSpan.Zero;
                }
            }
            else if (ThisAttendancePeriod.StartDate <= startWork
                     && ThisAttendancePeriod.EndDate >= endWork)
            {
                // When the item covers the whole window, it is credited with the window's length,
                // clamped at zero.
                ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(startWork)) > TimeSpan.Zero ?
                    SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(startWork) : TimeSpan.Zero;
            }
            else if (ThisAttendancePeriod.StartDate >= startWork
                     && ThisAttendancePeriod.EndDate >= endWork)
            {
                // This case covers an item that starts inside the window and runs past its end. If
                // there are no overtimes, or overtime uses AllDay calculation, the item is cut at
                // endWork.
                if (WorkDayDef.WorkDayDef.Overtimes == null || !WorkDayDef.WorkDayDef.Overtimes.Any() || WorkDayDef.WorkDayDef.OvertimeCalcType == TaOvertimeCalcType.AllDay)
                {
                    ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero ?
                        SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate) : TimeSpan.Zero;
                }
                else
                {
                    // When overtime is calculated another way, work and overtime items keep their
                    // own end, so time beyond the window still counts. Other item types are still
                    // cut at endWork.
                    if (AttendancePeriodHelper.IsWorkOrOvertime(ThisAttendancePeriod.AttendancePeriod) && ThisAttendancePeriod.EndDate != null)
                    {
                        endWork = ThisAttendancePeriod.EndDate.Value;
                    }

                    ThisAttendancePeriod.CalcTimePeriod = (SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate)) > TimeSpan.Zero ?
                        SecondsTrimmer.TrimSeconds(endWork) - SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate) : TimeSpan.Zero;
                }
            }
            else
            {
                // This branch is reached only when every comparison above fails both ways, for
                // example when EndDate has no value.
                ThisAttendancePeriod.CalcTimePeriod = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Places the hour and minute of EndWork, or of LaterExitTime when that is set, on the work
        /// day's date with seconds set to zero. Non-fixed days use DayDefEnd instead.
        /// </summary>
        private DateTime GetEndWork()
        {
            var end = WorkDayDef.WorkDayDef.EndWork;

            if (WorkDayDef.WorkDayDef.LaterExitTime > DateTime.MinValue)
            {
                end = WorkDayDef.WorkDayDef.LaterExitTime;
            }

            DateTime dateEnd = new DateTime(WorkDayDef.WorkDayDef.WorkDayDate.Year, WorkDayDef.WorkDayDef.WorkDayDate.Month,
                            WorkDayDef.WorkDayDef.WorkDayDate.Day, end.Hour, end.Minute, 0);

            if (WorkDayDef.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed)
            {
                dateEnd = WorkDayDef.WorkDayDef.DayDefEnd;
            }

            return dateEnd;
        }

        /// <summary>
        /// Flexible days return DayDefBegin at once. Other days take EarlierEntryTime when set,
        /// otherwise StartWork, and place it on the work day's date. Shifted days use the work
        /// day's StartDateTime instead.
        /// </summary>
        private DateTime GetStartWork()
        {
            DateTime start = WorkDayDef.WorkDayDef.StartWork;

			if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
			{
				return WorkDayDef.WorkDayDef.DayDefBegin;
			}

			if (WorkDayDef.WorkDayDef.EarlierEntryTime > DateTime.MinValue)
			{
				start = WorkDayDef.WorkDayDef.EarlierEntryTime;
			}

			DateTime dtStartDate = new DateTime(WorkDayDef.WorkDayDef.WorkDayDate.Year, WorkDayDef.WorkDayDef.WorkDayDate.Month,
						 WorkDayDef.WorkDayDef.WorkDayDate.Day, start.Hour, start.Minute, 0);

		    if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
			{
				dtStartDate = WorkDayDef.StartDateTime;
			}

			// A later rounded first entry moves the start forward: a planned 08:00 with a first
			// entry of 08:12 gives 08:12. An earlier entry never moves the start back.
			dtStartDate = FirstEntryAfterRounding > DateTime.MinValue && FirstEntryAfterRounding > dtStartDate
							? FirstEntryAfterRounding
							: dtStartDate;

			return dtStartDate;
        }
        #endregion
    }
}
