/*
 * Declares a step that turns the punches in EventList into per-day border records and returns
 * them, with ResultList as a settable property beside them.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    public interface ISelectioner
    {
        IList<TaEvent> EventList { get; set; }
        List<WorkDayBorder> ResultList { get; set; }
        List<WorkDayBorder> SelectWorkdayBorders();
    }
}
