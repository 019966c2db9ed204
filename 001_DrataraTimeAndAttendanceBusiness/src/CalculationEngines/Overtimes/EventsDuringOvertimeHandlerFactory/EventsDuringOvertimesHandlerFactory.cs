/*
 * Chooses the handler for events during overtime according to whether overtime is floating or
 * fixed, and hands it the given overtime intervals.
 */
using System.Collections.Generic;


using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.OvertimeHandlerFactory;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory {
    public class EventsDuringOvertimesHandlerFactory: IOvertimeHandlerFactory {

        /// <summary>
        /// A true floatoption yields the float handler and false the fixed one. Either way ovtimes
        /// is assigned to the handler's Overtimes.
        /// </summary>
        public IEventsDuringOvertimesHandler CreateOvertimeGetter(bool floatoption, List<TaAttendanceInterval> ovtimes) {
            if (floatoption) 
                return new EventsDuringFloatOvertimesHandler {Overtimes = ovtimes};
            return new EventsDuringFixedOvertimeHandler {Overtimes = ovtimes};
        }
    }
}
