/*
 * Receives terminal notifications and updates the main form's online-monitoring state. Each new
 * event is looked up by ID and inserted at the front of MonitoredEvents, so the list runs newest
 * first. Any failure while looking up or inserting is swallowed, and the browser window is still
 * refreshed. Switching online mode off clears both the buffer and the browser's event list.
 */
using Dratara.TimeAndAttendance.Forms;

namespace Dratara.TimeAndAttendance.OnlineModeHandling.EventOnTerminalClients
{
    public class EventOnTerminalSubscriberSvc: IEventOnTerminalSubscriberSvc
    {
        public void InformAboutEventOnTerminal(int evid)
        {
            
            try
            {
                // At the limit, the last entry, which is the oldest, is removed before the new one
                // is inserted, so the count never grows past the limit.
                if (MainForm.CommunicationChannels.MonitoredEvents.Count >= MainForm.MONITORED_EVENTS_BUFFER_LIMIT)
                {
                    MainForm.CommunicationChannels.MonitoredEvents.RemoveAt(MainForm.CommunicationChannels.MonitoredEvents.Count - 1);
                    MainForm.CommunicationChannels.MonitoredEvents.Insert(0, MainForm.GetDBQHandler().GetOnlineEventById(evid));
                }
                else
                {
                    MainForm.CommunicationChannels.MonitoredEvents.Insert(0, MainForm.GetDBQHandler().GetOnlineEventById(evid));
                }
            }
            catch { }

            if (MainForm.MonitorOnlineBrowserWindow != null)
            {
                MainForm.MonitorOnlineBrowserWindow.RefreshDataGrid();
            }
        }

        public void InformOnOnlineModeState(bool onoff)
        {
            MainForm.ShowMonitoringIsBeingSwitched(!onoff);
            MainForm.OnlineModeHandler.MonitoringOnlineMode = onoff;

            // When monitoring is off, the buffered events are cleared and the open browser window
            // is emptied, so no stale events remain.
            if (!onoff)
            {
                MainForm.CommunicationChannels.MonitoredEvents.Clear();
                if (MainForm.MonitorOnlineBrowserWindow != null)
                {
                    MainForm.MonitorOnlineBrowserWindow.EventsList.Clear();
                    MainForm.MonitorOnlineBrowserWindow.RefreshDataGrid();
                }
                    
            }

            MainForm.UpdateMonitoringStateView();
            MainForm.CloseMonitoringIsBeingSwitched();
        }
    }
}
