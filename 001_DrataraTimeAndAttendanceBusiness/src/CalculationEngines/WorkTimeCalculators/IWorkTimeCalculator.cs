/*
 * Declares a calculator configured entirely through properties: the work day, the item being
 * calculated with its previous and next items, rounded first entry and last exit, planned day
 * ends, and break and fixed-overtime flags. CalculateWorkTime takes no arguments and returns
 * nothing, so it reads its inputs from these properties, which are set before the call.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators
{
    /// <summary>
    /// Calculates the counted time of one attendance item (implemented on WorkTimeCalculatorBase)
    /// </summary>
    public interface IWorkTimeCalculator
    {
        TaWorkDay WorkDayDef { get; set; }
        TaAttendancePeriodItem ThisAttendancePeriod { get; set; }
        TaAttendancePeriodItem NextAttendancePeriod { get; set; }
        TaAttendancePeriodItem PreviousAttendancePeriod { get; set; }
        DateTime LastExitAfterRounding { get; set; }
        DateTime FirstEntryAfterRounding { get; set; }
        DateTime PlannedDayEnd { get; set; }
        DateTime PlannedDayEndWithOvertimes { get; set; }
        bool IsItemWithinPaidBreak { get; set; }
        bool IsTheBreakInterruptedByWSZ { get; set; }
        bool IsItemWithinFixedOvertime { get; set; }
        DateTime FixedOvertimeEndDate { get; set; }
        void CalculateWorkTime();
    }
}
