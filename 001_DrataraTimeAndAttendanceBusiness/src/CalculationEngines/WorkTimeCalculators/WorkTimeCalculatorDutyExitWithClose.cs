/*
 * Calculates work time for an item whose end is forced to PlannedDayEnd instead of being taken
 * from a recorded exit. It stores the clamped raw span as TimePeriod and then lets the inherited
 * CalculateTimePeriod clip that span to the work window. The caller sets the base-class inputs
 * before calling CalculateWorkTime.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    public class WorkTimeCalculatorDutyExitWithClose : WorkTimeCalculatorBase, IWorkTimeCalculator
    {
        #region WorkTimeCalculatorBase Members

        public void CalculateWorkTime()
        {
            //nesirengiame nuo zenklu, nes reikia skaiciuoti asmenis su priverstinai uzrakintu end
            ThisAttendancePeriod.EndDate = PlannedDayEnd;

            TimeSpan? totalHours;

            // On a fixed day, an item that starts after EndWork gets zero length because its end
            // is set to its start.
            if (WorkDayDef.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed
                && ThisAttendancePeriod.StartDate > WorkDayDef.WorkDayDef.EndWork)
            {
                ThisAttendancePeriod.EndDate = ThisAttendancePeriod.StartDate;
            }

            // Setting LastExitAfterRounding here keeps the base class's first overlap case bounded
            // by PlannedDayEnd.
            LastExitAfterRounding = PlannedDayEnd;

            totalHours = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                  SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);

            ThisAttendancePeriod.TimePeriod = totalHours > TimeSpan.Zero ? totalHours : TimeSpan.Zero;

            // Within fixed overtime, unless overtime counts only late exits, the end moves to
            // FixedOvertimeEndDate and TimePeriod is recomputed. Both branches finish with
            // CalculateTimePeriod.
            if (IsItemWithinFixedOvertime && WorkDayDef.WorkDayDef.OvertimeCalcType != TaOvertimeCalcType.OnlyLate)
            {
                ThisAttendancePeriod.EndDate = FixedOvertimeEndDate;

                totalHours = SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.EndDate) -
                                                      SecondsTrimmer.TrimSeconds(ThisAttendancePeriod.StartDate);

                ThisAttendancePeriod.TimePeriod = totalHours > TimeSpan.Zero ? totalHours : TimeSpan.Zero;

                CalculateTimePeriod();
            }
            else
            {
                CalculateTimePeriod();
            }
        }

        #endregion
    }
}
