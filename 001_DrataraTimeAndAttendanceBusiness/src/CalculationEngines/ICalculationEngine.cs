using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;

namespace Dratara.TimeAndAttendance.BusinessLogicEngine
{
    /// <summary>
    /// Time and attendance calculation engine: calculates one employee's work period, then answers
    /// queries about it through the work history
    /// </summary>
    public interface ICalculationEngine
    {
        Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CalculateWorkResults(TaWorkPeriod wrkPeriod);
        TaWorkHistory WorkHistory();
    }
}
