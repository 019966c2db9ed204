/*
 * Collects recovered events in one list from two sources: every RTAT found by
 * CommChannelsInfoGetter, read over a chosen period, and archive files the user picks, a source
 * shown only for PR602. Both actions append to the same list and update the status label with the
 * running count. The list is never cleared here, so pressing a button again adds its events again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsTypes;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Recovers events, in a DialogHostForm: those of a period read again from every attendance
    /// terminal and, when PR602 LCD controllers are present too, those of the archive files the
    /// user picks. OK hands EventsList to the caller, which stores what is not yet stored.
    /// </summary>
    public class EmergencyDownloadControl : UserControl
    {
        private readonly bool _pr602;
        /// <summary>
        /// The period defaults to the last month up to today.
        /// </summary>
        private readonly DateTimePicker _from = new DateTimePicker { Value = DateTime.Today.AddMonths(-1) };
        private readonly DateTimePicker _to = new DateTimePicker { Value = DateTime.Today };
        private readonly Label _status = new Label { AutoSize = true };
        private readonly List<RACSEvent> _events = new List<RACSEvent>();

        public EmergencyDownloadControl(bool pr602)
        {
            _pr602 = pr602;
            Size = new Size(420, 130);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            Button download = new Button { Text = "RTAT", AutoSize = true };
            // One day is added to the end so the whole last day is included: picking the 5th reads
            // up to the 6th at 00:00.
            download.Click += delegate { DownloadFromTerminals(_from.Value.Date, _to.Value.Date.AddDays(1)); };
            panel.Controls.AddRange(new Control[] { _from, _to, download });
            if (_pr602)
            {
                Button files = new Button { Text = "PR602", AutoSize = true };
                files.Click += delegate { ReadArchiveFiles(); };
                panel.Controls.Add(files);
            }
            panel.Controls.Add(_status);
            Controls.Add(panel);
        }

        public List<RACSEvent> EventsList
        {
            // The list itself is returned, not a copy.
            get { return _events; }
        }

        public void DownloadFromTerminals(DateTime from, DateTime to)
        {
            Cursor = Cursors.WaitCursor;
            // Each terminal is queried with its own address, subsystem, IP address and port.
            foreach (RACSController rc in new CommChannelsInfoGetter().GetAllRTATs())
                _events.AddRange(EGTPProxy.RTATGetEventsFromTerminal(from, to, rc.Address, rc.Subsystem, rc.IPAddress, rc.IpPort, null));
            Cursor = Cursors.Default;
            _status.Text = _events.Count.ToString();
        }

        private void ReadArchiveFiles()
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Multiselect = true, InitialDirectory = RCPMasterArchiver.GetArchiveDirectory, Filter = Strings.Misc.m920, Title = Strings.Misc.m921 })
            {
                // Cancelling the file dialog leaves the list and the status unchanged.
                if (ofd.ShowDialog() != DialogResult.OK) return;
                foreach (string f in ofd.FileNames)
                    _events.AddRange(RACS4Subsystem.GetRACSEventsFromFilename(RCPMasterArchiver.GetSubsystemIDFromFileName(f), f));
            }
            _status.Text = _events.Count.ToString();
        }
    }
}
