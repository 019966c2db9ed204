/*
 * Ends an exit-on-demand attendance period at the next period's start or the planned day end, and
 * stores its length clamped at zero.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorExitOnDemand : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        public void CalculateWorkTime()
        {
            // Without a next period, the planned day end closes this one.
            ThisAttendancePeriod.EndDate = NextAttendancePeriod != null ? NextAttendancePeriod.StartDate : PlannedDayEnd;
            // A flexible period starting after the end of work is collapsed to zero length.
            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible &&
                     ThisAttendancePeriod.StartDate > WorkDayDef.WorkDayDef.EndWork)
                ThisAttendancePeriod.EndDate = ThisAttendancePeriod.StartDate;
            LastExitAfterRounding = PlannedDayEnd;

            TimeSpan? endStartdiff = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                     SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);
            // Negative differences, and null ones (a lifted comparison with null is false), become
            // zero.
            ThisAttendancePeriod.TimePeriod = endStartdiff > TimeSpan.Zero ? endStartdiff : TimeSpan.Zero;
            ThisAttendancePeriod.CalcTimePeriod = new TimeSpan(0);

        }
    }
}
