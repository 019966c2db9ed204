using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter
{
    /// <summary>
    /// Works out where a work day begins and ends from its definition and the punches
    /// </summary>
    public interface IDayDefBeginEndCalculator
    {
        TaWorkDay WorkDayDefinition { get; set; }
        IRawEventAnalyzer EventAnalyzer { get; set; }
        void CalculatorSetup();
        DateTime DayDefBegin();
        DateTime DayDefEnd();
    }
}
