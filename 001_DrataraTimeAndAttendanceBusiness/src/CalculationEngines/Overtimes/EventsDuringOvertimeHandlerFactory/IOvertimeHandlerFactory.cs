using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.OvertimeHandlerFactory
{
    /// <summary>
    /// Creates the overtime handler for fixed or floating overtimes
    /// </summary>
    public interface IOvertimeHandlerFactory
    {
        IEventsDuringOvertimesHandler CreateOvertimeGetter(bool floatoption, List<TaAttendanceInterval> ovtimes);
    }
}
