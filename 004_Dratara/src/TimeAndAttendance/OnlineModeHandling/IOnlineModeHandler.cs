/*
 * Two contracts for online monitoring mode. The client form holds three terminal-event callbacks,
 * one each for single workstation, networked workstation and communication server, and updates its
 * view of the monitoring state. The handler turns the mode on or off for such a client, given a
 * database connection and the callbacks.
 */
using System.Data.OleDb;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    public interface IOnlineModeClientForm
    {
        EventOccuredOnTerminal OnSingleWSEventOccurredOnTerminal
        {
            get;
            set;
        }


        EventOccuredOnTerminal OnNetworkedWSEventOccurredOnTerminal
        {
            get;
            set;
        }

        EventOccuredOnTerminal OnCommServerEventOccurredOnTerminal
        {
            get;
            set;
        }

        void UpdateMonitoringStateView(bool monitoringOnlineMode);
    }

    public interface IOnlineModeHandler
    {
        bool MonitoringOnlineMode
        {
            get;
            set;
        }

        /// <summary>
        /// The networked-station callback has type OnlineEventIdSentByServer, while the other two
        /// use EventOccuredOnTerminal.
        /// </summary>
        bool TurnOnlineModeOnOff(IOnlineModeClientForm client,
                                         OleDbConnection dbcon,
                                         EventOccuredOnTerminal clbsinglestation,
                                         OnlineEventIdSentByServer clbnetworkedstation,
                                         EventOccuredOnTerminal clbcommserver,
                                         bool withdownload
            );

        bool TurnOnlineModeOff();
    }
}
