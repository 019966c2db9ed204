using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    /// <summary>
    /// Assigns the punches to the work days (implemented by WDToEventAssigner)
    /// </summary>
    public interface IWorkDayToEventsAssigner
    {
        List<TaWorkDay> WorkDaysList { get; set; }
        List<TaEvent> EventList { get; set; }
        List<TaEvent> AssignedEvents { get; set; }
        List<TaEvent> NotAssignedEvents { get; set; }
        void AssignWorkDaysToEvents();
    }
}
