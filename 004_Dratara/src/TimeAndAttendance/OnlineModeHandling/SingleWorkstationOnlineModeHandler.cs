using System.Data.OleDb;
using Dratara.TimeAndAttendance.Forms;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    /// <summary>
    /// Online mode of a single workstation: it talks to the terminals itself, as the communication
    /// server does, but with the single station callback and without the licence server.
    /// </summary>
    public class SingleWorkstationOnlineModeHandler : IOnlineModeHandler
    {
        private readonly NetworkedCommunicationServerOnlineModeHandler _switch = new NetworkedCommunicationServerOnlineModeHandler();

        public bool MonitoringOnlineMode { get { return _switch.MonitoringOnlineMode; } set { _switch.MonitoringOnlineMode = value; } }

        public bool TurnOnlineModeOnOff(IOnlineModeClientForm client, OleDbConnection dbcon, EventOccuredOnTerminal clbsinglestation, OnlineEventIdSentByServer clbnetworkedstation, EventOccuredOnTerminal clbcommserver, bool withdownload)
        {
            return _switch.TurnOnlineModeOnOff(client, dbcon, null, null, clbsinglestation, withdownload);
        }

        public bool TurnOnlineModeOff()
        {
            MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);
            MainForm.CommunicationChannels.StopOnlineMonitoringOnAllControlPoints();
            MonitoringOnlineMode = false;
            MainForm.CloseMonitoringIsBeingSwitched();
            return true;
        }
    }
}
