/*
 * Supplies the begin and end of a day definition's window, taking both from the stored definition
 * and moving the begin earlier only for fixed overtime that starts before the work start.
 */
using System;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
	/// <summary>
	/// Fixed day definition begin/end calculator.
	/// </summary>
	public class FixedDayDefBeginEndCalculator : IDayDefBeginEndCalculator
	{
		public TaWorkDay WorkDayDefinition { get; set; }
		public IRawEventAnalyzer EventAnalyzer { get; set; }

		public void CalculatorSetup()
		{
            
		}

		public DateTime DayDefBegin()
		{
            // The Any check is needed because Min on an empty sequence throws
            // InvalidOperationException.
            if (WorkDayDefinition.WorkDayDef.OvertimeCalcType == TaOvertimeCalcType.Fixed && WorkDayDefinition.WorkDayDef.Overtimes.Any())
            {
                var minTime = WorkDayDefinition.WorkDayDef.Overtimes.Min(p => p.BeginInterval);
                // Only overtime beginning before StartDateTime moves the begin; it then becomes
                // that time minus 30 minutes, unless DayDefBegin is already earlier. Example:
                // begin 5:00 and start 7:00; overtime from 5:15 gives 4:45, while overtime from
                // 6:00 gives 5:30, so 5:00 is kept.
                if (minTime < WorkDayDefinition.StartDateTime)
                {
                    var overtimeBegin = minTime.AddMinutes(-30);
                    return overtimeBegin < WorkDayDefinition.WorkDayDef.DayDefBegin ? overtimeBegin : WorkDayDefinition.WorkDayDef.DayDefBegin;
                }
            }
            return WorkDayDefinition.WorkDayDef.DayDefBegin;
		}

		public DateTime DayDefEnd()
		{
            // The end is taken unchanged, with no adjustment for overtime.
            return WorkDayDefinition.WorkDayDef.DayDefEnd;
		}
	}
}
