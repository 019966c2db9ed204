/*
 * Returns a new online mode handler for a workstation type. Every branch, including default,
 * creates a SingleWorkstationOnlineModeHandler with monitoring off, so the type passed in does not
 * change the result.
 */
using RACSControllersSDK;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;

namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    public class OnlineModeHandlerFactory : IOnlineModeHandlerFactory
    {
        public IOnlineModeHandler GetOnlineModeHandler(WorkstationType wstype)
        {
            switch (wstype)
            {
                case WorkstationType.SingleWorkstation:
                    return new SingleWorkstationOnlineModeHandler { MonitoringOnlineMode = false };
                case WorkstationType.NetworkedCommunicationServer:
                    return new SingleWorkstationOnlineModeHandler { MonitoringOnlineMode = false };
                // Any type not listed above falls through to the same handler.
                default:
                    return new SingleWorkstationOnlineModeHandler { MonitoringOnlineMode = false };
            }
        }
    }
}
