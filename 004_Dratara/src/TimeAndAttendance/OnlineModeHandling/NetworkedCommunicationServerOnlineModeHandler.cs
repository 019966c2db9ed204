using System;

using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using Dratara.TimeAndAttendance.Forms;
using RACSControllersSDK;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    /// <summary>
    /// Switches live monitoring of terminal events on and off. MonitoringOnlineMode holds the
    /// current state, and each successful switch flips it.
    /// </summary>
    public class NetworkedCommunicationServerOnlineModeHandler : IOnlineModeHandler
    {
        private bool _MonitoringOnlineMode;
        public bool MonitoringOnlineMode { get { return _MonitoringOnlineMode; } set { _MonitoringOnlineMode = value; } }

        private int _dbkey;
        public int DbKey { set { _dbkey = value; } get { return _dbkey; } }

        private System.Data.SQLite.SQLiteConnection _sqlconn;
        public System.Data.SQLite.SQLiteConnection SqlConn { set { _sqlconn = value; } get { return _sqlconn; } }

        private EventOccuredOnTerminal _subscribedClb;

        /// <summary>
        /// Toggles monitoring. Only clbcommserver is passed on to the switch. The return value is
        /// the switch result.
        /// </summary>
        public bool TurnOnlineModeOnOff(IOnlineModeClientForm client, System.Data.OleDb.OleDbConnection dbconn, EventOccuredOnTerminal clbsinglestation, OnlineEventIdSentByServer clbnetworkedstation, EventOccuredOnTerminal clbcommserver, bool withdownload)
        {
            // Stored events are fetched only on the off-to-on path, before subscribing, so events
            // from before monitoring started are also collected.
            if (!MonitoringOnlineMode)
            {
                //download only while switching online to off as we need to know what it happened before switching on online
                if (withdownload)
                CommunicationOperations.DownloadEventsFromAllCommunicationChannels(true);
            }

            //turn on or off online mode in the station
            return SwitchMonitoringOnlineModeState(client, dbconn, clbcommserver);
        }

        /// <summary>
        /// Flips the monitoring state. An exception shows its message and gives false. The flag is set
        /// only after the channel calls return, so a failure leaves MonitoringOnlineMode as it was.
        /// </summary>
        private bool SwitchMonitoringOnlineModeState(IOnlineModeClientForm client, System.Data.OleDb.OleDbConnection dbcon, EventOccuredOnTerminal clb)
        {
            try
            {
                MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);

                //all subscriptions for all forms in the client application have been added before - one per whole existing lifetime, so here only once
                if (client.OnSingleWSEventOccurredOnTerminal == null)
                    client.OnSingleWSEventOccurredOnTerminal += clb;
                //if online mode switches
                if (!MonitoringOnlineMode)
                {
                    // With no communication channels nothing is started and the flag stays false,
                    // but the method still returns true.
                    if (MainForm.CommunicationChannels != null)
                    {
                        //subscribe to events only when online mode is on
                        MainForm.CommunicationChannels.OnEventOccurredOnTerminal += clb;
                        _subscribedClb = clb;

                        // The channels get the connection string and the subsystems from this
                        // database before monitoring starts.
                        MainForm.CommunicationChannels.DBConnectionString = dbcon.ConnectionString;

                        MainForm.CommunicationChannels.FillRACSSubsystemsFromCurrentDB(dbcon, MainForm.GetDBGuid());

                        if (MainForm.MonitorOnlineBrowserWindow != null)
                        {
                            MainForm.MonitorOnlineBrowserWindow.FillDataFromCurrentDB(dbcon);
                        }
                        // Started only after the handler is subscribed and the data is loaded, so
                        // the first events already reach clb.
                        MainForm.CommunicationChannels.DoOnlineMonitoringInAllControlPoints();

                        MonitoringOnlineMode = true;
                    }
                }
                else
                {
                    //turn off monitoring online

                    MainForm.CommunicationChannels.OnEventOccurredOnTerminal -= client.OnSingleWSEventOccurredOnTerminal;

                    MainForm.CommunicationChannels.StopOnlineMonitoringOnAllControlPoints();

                    MonitoringOnlineMode = false;
                }

                //update statusbar and menus
                client.UpdateMonitoringStateView(MonitoringOnlineMode);

                MainForm.CloseMonitoringIsBeingSwitched();

                return true;
            }
            catch (Exception ex)
            {
                MainForm.CloseMonitoringIsBeingSwitched();
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same flow as SwitchMonitoringOnlineModeState, but it uses
        /// OnCommServerEventOccurredOnTerminal. On an exception it closes the indicator and shows
        /// the message.
        /// </summary>
        private bool SwitchMonitoringOnlineModeState1(IOnlineModeClientForm client, System.Data.OleDb.OleDbConnection dbcon, EventOccuredOnTerminal clb)
        {
            try
            {
                MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);

                //all subscriptions for all forms in the client application have been added before - one per whole existing lifetime, so here only once
                if (client.OnCommServerEventOccurredOnTerminal == null)
                    client.OnCommServerEventOccurredOnTerminal += clb;

                //if online mode switches
                if (!MonitoringOnlineMode)
                {
                    if (MainForm.CommunicationChannels != null)
                    {
                        //subscribe to events only when online mode is on
                        MainForm.CommunicationChannels.OnEventOccurredOnTerminal += clb;
                        _subscribedClb = clb;

                        MainForm.CommunicationChannels.DBConnectionString = dbcon.ConnectionString;

                        MainForm.CommunicationChannels.FillRACSSubsystemsFromCurrentDB(dbcon, MainForm.GetDBGuid());

                        if (MainForm.MonitorOnlineBrowserWindow != null)
                        {
                            MainForm.MonitorOnlineBrowserWindow.FillDataFromCurrentDB(dbcon);
                        }
                        MainForm.CommunicationChannels.DoOnlineMonitoringInAllControlPoints();

                        MonitoringOnlineMode = true;
                    }
                }
                else
                {
                    //turn off monitoring online

                    MainForm.CommunicationChannels.OnEventOccurredOnTerminal -= client.OnCommServerEventOccurredOnTerminal;

                    MainForm.CommunicationChannels.StopOnlineMonitoringOnAllControlPoints();

                    MonitoringOnlineMode = false;
                }
                //update statusbar and menus
                client.UpdateMonitoringStateView(MonitoringOnlineMode);

                MainForm.CloseMonitoringIsBeingSwitched();

                return true;
            }
            catch (Exception ex)
            {
                // The switching indicator is closed here because an exception skips the normal
                // close above.
                MainForm.CloseMonitoringIsBeingSwitched();
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Always stops monitoring, clears the flag and returns true. A licence server error only
        /// shows a message.
        /// </summary>
        public bool TurnOnlineModeOff()
        {
            MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);

            MainForm.CommunicationChannels.StopOnlineMonitoringOnAllControlPoints();
            MainForm.CommunicationChannels.OnEventOccurredOnTerminal -= _subscribedClb;
            try
            {
                // Reports the off state with the highest stored online event id. DbKey and SqlConn
                // must be set before this call.
                MainForm.LicenseWorkstationClient.RLSClient.InformOnOnlineModeState(false, SQLiteUtils.GetMaxOnlineEventId(DbKey, SqlConn));
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
            }
            MonitoringOnlineMode = false;
            MainForm.CloseMonitoringIsBeingSwitched();

            return true;
        }
    }
}
