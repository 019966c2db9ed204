/*
 * Describes one workday's borders within its punches: the date, the first and last entry and exit
 * events, and the longest exit-to-entry gap.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    public interface IWorkDayBorder
    {
        DateTime WorkdayDate { get; set; }
        TaEvent FirstEntry { get; set; }
        TaEvent LastEntry { get; set; }
        TaEvent FirstExit { get; set; }
        TaEvent LastExit { get; set; }
        TimeSpan LongestIntervalBetweenExitAndEntry { get; set; }
    }
}
