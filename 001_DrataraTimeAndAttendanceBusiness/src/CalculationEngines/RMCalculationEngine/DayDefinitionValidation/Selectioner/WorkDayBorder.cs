/*
 * Holds, with no logic of its own, one workday's date, its first and last entry and exit events,
 * and its longest exit-to-entry gap.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    public class WorkDayBorder : IWorkDayBorder
    {
        public DateTime WorkdayDate { get; set; }
        public TaEvent FirstEntry { get; set; }
        public TaEvent LastEntry { get; set; }
        public TaEvent FirstExit { get; set; }
        public TaEvent LastExit { get; set; }
        /// <summary>
        /// Stored as assigned; nothing here derives it from or checks it against the four events.
        /// </summary>
        public TimeSpan LongestIntervalBetweenExitAndEntry { get; set; }
    }
}
