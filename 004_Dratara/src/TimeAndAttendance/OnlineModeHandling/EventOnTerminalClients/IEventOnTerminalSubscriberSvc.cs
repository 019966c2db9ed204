/*
 * WCF service contract through which subscribers receive a terminal event id and online mode being
 * switched on or off.
 */
using System.ServiceModel;

namespace Dratara.TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients
{
    [ServiceContract]
    public interface IEventOnTerminalSubscriberSvc
    {
        [OperationContract]
        void InformAboutEventOnTerminal(int evid);

        [OperationContract]
        void InformOnOnlineModeState(bool onoff);
    }
}
