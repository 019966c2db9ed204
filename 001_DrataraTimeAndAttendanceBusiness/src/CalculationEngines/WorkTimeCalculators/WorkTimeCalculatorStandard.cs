/*
 * Computes the raw and counted time of the current attendance period, using the previous, current
 * and next periods that the base class exposes. The current period's end is taken from the next
 * period's start, or from its interval end inside an uninterrupted paid break. The raw length is
 * measured between seconds-trimmed ends. The counted time is either worked out by
 * CalculateTimePeriod or cleared by the final-exit and rounding rules. On every exit path the
 * counted time is then capped at the period's maximum, when one is set.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorStandard : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        public void CalculateWorkTime()
        {
            bool isThisAttendanceFinalExit;
            bool isPreviousAttendancePeriodFinalExit;

            try
            {
                // The next period's start is the default end, and the paid-break rule below may
                // replace it.
                ThisAttendancePeriod.EndDate = NextAttendancePeriod.StartDate;

                isThisAttendanceFinalExit = AttendancePeriodHelper.IsFinalExit(ThisAttendancePeriod.EventId);


                // Inside a paid break that WSZ does not interrupt, the end is cut back to the
                // interval end instead of the next start. The item that ends the break runs on to
                // the next start.
                if (IsItemWithinPaidBreak && ThisAttendancePeriod.IsIntervalEnd != true)
                    if (!IsTheBreakInterruptedByWSZ) 
                        ThisAttendancePeriod.EndDate =
                            ThisAttendancePeriod.IntervalEnd;


                if (ThisAttendancePeriod.AttendancePeriod.PredefinedCode == "OWR")
                {
                    ThisAttendancePeriod.TimePeriod = ThisAttendancePeriod.EndDate - ThisAttendancePeriod.StartDate;
                    ThisAttendancePeriod.CalcTimePeriod = new TimeSpan(0, 0, 0);
                }


                // A final exit followed by a rounded period loses its final-exit status, so it
                // gets the normal calculation further down.
                if (isThisAttendanceFinalExit)
                {
                    if (NextAttendancePeriod.IsRounded.HasValue &&
                        NextAttendancePeriod.IsRounded.Value)
                        isThisAttendanceFinalExit = false;
                }


                // This overwrites any raw length set for OWR above.
                ThisAttendancePeriod.TimePeriod =
                    SecondsTrimmer.TrimSeconds( ThisAttendancePeriod.EndDate) -
                    SecondsTrimmer.TrimSeconds( ThisAttendancePeriod.StartDate);

                isPreviousAttendancePeriodFinalExit =
                               PreviousAttendancePeriod != null &&
                               AttendancePeriodHelper.IsFinalExit(PreviousAttendancePeriod.EventId);

                // When the next period has round type 1, the counted time is zeroed and the method
                // returns early, keeping the raw length. The finally block still runs.
                if (NextAttendancePeriod != null &&
                    NextAttendancePeriod.RoundType.HasValue)
                    if (NextAttendancePeriod.RoundType.Value == 1)
                    {
                        ThisAttendancePeriod.CalcTimePeriod = new TimeSpan();

                        return;
                    }

                // For a final exit, the raw length survives only when IsRounded is explicitly
                // true. It is cleared when IsRounded is false or unset, and the counted time is
                // always cleared.
                if (!isThisAttendanceFinalExit)
                    CalculateTimePeriod();
                else
                {
                    if(ThisAttendancePeriod.IsRounded.HasValue)
                    {
                        if (!ThisAttendancePeriod.IsRounded.Value)
                        {
                            ThisAttendancePeriod.TimePeriod = new TimeSpan();
                        }
                    }
                    else
                    {
                        ThisAttendancePeriod.TimePeriod = new TimeSpan();
                    }

                    ThisAttendancePeriod.CalcTimePeriod = new TimeSpan();
                }

                // A period that follows a final exit and has an interval begin set (later than
                // DateTime.MinValue) counts no time, even if CalculateTimePeriod produced some.
                if (isPreviousAttendancePeriodFinalExit &&
                    ThisAttendancePeriod.IntervalBegin >
                    DateTime.MinValue)
                    ThisAttendancePeriod.CalcTimePeriod =
                        new TimeSpan();
            }
            finally
            {
                // Because this runs in finally, the cap applies after the early return and after
                // an exception too. For example, a counted 5h with a maximum of 4h becomes 4h.
                ThisAttendancePeriod.CalcTimePeriod =
                    ThisAttendancePeriod.MaxCalcTimePeriod.HasValue && ThisAttendancePeriod.CalcTimePeriod > ThisAttendancePeriod.MaxCalcTimePeriod ? ThisAttendancePeriod.MaxCalcTimePeriod : ThisAttendancePeriod.CalcTimePeriod;
            }
        }
    }
}
