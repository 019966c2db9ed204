/*
 * Switches online monitoring on or off for a networked workstation, coordinating the license
 * server's RLS client, the main form's communication channels, the monitoring browser window and a
 * SQLite event store. The public toggle passes only client, dbcon and clbsinglestation on to the
 * private switch. The switch first asks the server whether online mode is enabled, then picks a
 * direction from MonitoringOnlineMode. It loads events and subscribes this IP when switching on,
 * or unsubscribes and clears buffers when switching off. TurnOnlineModeOff forces the off
 * direction without that server check. Every server-call failure shows an error box and returns
 * false.
 */
using RACSControllersSDK;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;
using System.Data.SQLite;

namespace Dratara.TimeAndAttendance.OnlineModeHandling
{
    public class NetworkedOnlineModeHandler : IOnlineModeHandler
    {
        /// <summary>
        /// This is the current monitoring state. The toggle reads it to choose a direction and
        /// changes it only after that direction's steps have succeeded.
        /// </summary>
        private bool _onlinemode;
        public bool MonitoringOnlineMode { get => _onlinemode; set => _onlinemode = value; }

        /// <summary>
        /// The key passed to the SQLite query that loads monitored events when monitoring is
        /// switched on.
        /// </summary>
        private int _dbkey;
        public int DbKey { get => _dbkey; set => _dbkey = value; }

        /// <summary>
        /// The SQLite connection passed to that same event query.
        /// </summary>
        private SQLiteConnection _sqlcon;
        public SQLiteConnection SqlConn { get => _sqlcon; set => _sqlcon = value; }

        /// <summary>
        /// Returns true when the switch completed and false when any step failed.
        /// </summary>
        public bool TurnOnlineModeOnOff(IOnlineModeClientForm client, 
                                        OleDbConnection dbcon, 
                                        EventOccuredOnTerminal clbsinglestation, 
                                        OnlineEventIdSentByServer clbnetworkedstation,
                                        EventOccuredOnTerminal clbcommserver, bool withdownload)
        {
            return SwitchMonitoringOnlineModeState(client, dbcon, clbsinglestation);
        }

        private bool SwitchMonitoringOnlineModeState(IOnlineModeClientForm client, OleDbConnection dbcon, EventOccuredOnTerminal clbsinglestation)
        {
            try
            {
                bool onlinemodeswitched = false;
                try
                {
                    // The server must report online mode as enabled before either direction is
                    // attempted. An exception here ends the call with an error box and false.
                    onlinemodeswitched = Forms.MainForm.LicenseWorkstationClient.RLSClient.GetOnlineModeState();
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
                    return false;
                }
                if (onlinemodeswitched)
                {
                    // The indicator receives the state from before the switch.
                    Dratara.TimeAndAttendance.Forms.MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);
                    //monitoring off => on
                    if (MonitoringOnlineMode == false)
                    {
                        // If CommunicationChannels is null, nothing is loaded and the mode stays
                        // off, yet the view is still updated and true is returned below.
                        if (Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels != null)
                        {
                            // Subsystems and the browser window are refilled from the current
                            // database before any events are loaded.
                            Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels.FillRACSSubsystemsFromCurrentDB(dbcon, Dratara.TimeAndAttendance.Forms.MainForm.GetDBGuid());
                            if (Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow != null)
                            {
                                Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow.FillDataFromCurrentDB(dbcon);
                            }

                            int onlinefromeventid = -1;
                            try
                            {
                                // The server's event id is stored as OnlineFromId and is also the
                                // starting point for loading stored events. For example, an id of
                                // 1500 makes the query load events from 1500.
                                onlinefromeventid = Forms.MainForm.LicenseWorkstationClient.RLSClient.GetOnlineModeEventId();
                                Forms.MainForm.OnlineFromId = onlinefromeventid;
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
                                return false;
                            }
                            Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels.MonitoredEvents = SQLiteUtils.GetOnlineEventsFromId(DbKey, onlinefromeventid, SqlConn);
                            try
                            {
                                // This workstation's IP is registered with the server only after
                                // the events are loaded. MonitoringOnlineMode becomes true only if
                                // that registration succeeds.
                                Dratara.TimeAndAttendance.Forms.MainForm.LicenseWorkstationClient.RLSClient.AddStationToSubscribersList(Dratara.TimeAndAttendance.Forms.MainForm.ThisIP);
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
                                return false;
                            }
                            MonitoringOnlineMode = true;
                        }
                    } //monitoring on => off
                    else
                    {
                        try
                        {
                            // Unsubscribing comes first. If it throws, the local buffer,
                            // OnlineFromId and the state all stay unchanged.
                            Dratara.TimeAndAttendance.Forms.MainForm.LicenseWorkstationClient.RLSClient.DeleteStationFromSubscribersList(Dratara.TimeAndAttendance.Forms.MainForm.ThisIP);
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
                            return false;
                        }
                        // The buffer is emptied before its capacity is reset to the main form's
                        // buffer limit.
                        Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels.MonitoredEvents.Clear();
                        Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels.MonitoredEvents.Capacity = Dratara.TimeAndAttendance.Forms.MainForm.MONITORED_EVENTS_BUFFER_LIMIT;
                        // -1 marks no starting event, the same value used above before the id is
                        // fetched.
                        Dratara.TimeAndAttendance.Forms.MainForm.OnlineFromId = -1;
                        if (Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow != null)
                        {
                            Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow.EventsList.Clear();
                            Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow.RefreshDataGrid();
                        }
                        MonitoringOnlineMode = false;
                    }
                    // Both directions reach this point: the client view receives the resulting
                    // state and the indicator is closed.
                    client.UpdateMonitoringStateView(MonitoringOnlineMode);
                    Dratara.TimeAndAttendance.Forms.MainForm.CloseMonitoringIsBeingSwitched();
                    return true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Serwer komunikacji nie włączył trybu online!");
                    return false;
                }
            }
            catch
            {
                // Any other exception, for example from the database or window calls, is swallowed
                // and reported as false.
                return false;
            }
        }

        /// <summary>
        /// Forces monitoring off without asking whether the server has online mode enabled. Unlike
        /// the toggle's off branch, it leaves OnlineFromId and the buffer capacity unchanged and
        /// updates no client view.
        /// </summary>
        public bool TurnOnlineModeOff()
        {
            Dratara.TimeAndAttendance.Forms.MainForm.ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);
            try
            {
                Forms.MainForm.LicenseWorkstationClient.RLSClient.DeleteStationFromSubscribersList(Dratara.TimeAndAttendance.Forms.MainForm.ThisIP);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Błąd serwera licencji! Skontaktuj się z administratorem");
                return false;
            }
            if (Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow != null)
            {
                Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow.EventsList.Clear();
                Dratara.TimeAndAttendance.Forms.MainForm.MonitorOnlineBrowserWindow.RefreshDataGrid();
            }
            Dratara.TimeAndAttendance.Forms.MainForm.CommunicationChannels.MonitoredEvents.Clear();
            MonitoringOnlineMode = false;
            Dratara.TimeAndAttendance.Forms.MainForm.CloseMonitoringIsBeingSwitched();
            return true;
        }

    }
}
