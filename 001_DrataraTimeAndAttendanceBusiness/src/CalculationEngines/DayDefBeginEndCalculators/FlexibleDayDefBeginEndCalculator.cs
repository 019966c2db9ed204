using System;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
    /// <summary>
    ///     Calculates the beginning and the ending of a flexible day definition
    ///     from the day definition of the work day.
    /// </summary>
    public class FlexibleDayDefBeginEndCalculator : IDayDefBeginEndCalculator
    {
        /// <summary>
        /// returns work day defintion
        /// </summary>
        public TaWorkDay WorkDayDefinition { get; set; }

        /// <summary>
        /// raw events analyzer used by the calculator
        /// </summary>
        public IRawEventAnalyzer EventAnalyzer { get; set; }

        /// <summary>
        ///  setup current calculator
        /// </summary>
        public void CalculatorSetup()
        {
        }

        /// <summary>
        /// Returns the value that would be set as the beginning of the day definition
        /// </summary>
        /// <returns></returns>
        public DateTime DayDefBegin()
        {
            // The flexible calculator adds no logic of its own. The begin is read straight from
            // the work day definition, so WorkDayDefinition and its WorkDayDef must be set before
            // this call. Otherwise a NullReferenceException is thrown.
            return WorkDayDefinition.WorkDayDef.DayDefBegin; 
        }

        /// <summary>
        /// Returns the value that would be set as the ending of the day definition
        /// </summary>
        /// <returns></returns>
        public DateTime DayDefEnd()
        {
            // The end follows the same rule as the begin: it is returned unchanged from the day
            // definition.
            return WorkDayDefinition.WorkDayDef.DayDefEnd;
        }
    }
}
