/*
 * Fills a read-only grid, one row per monitored terminal: name, IP address, Online or Offline, and
 * the time of the last status change. The list is pushed in from outside through the write-only
 * MonitoredControllers property, which has no getter.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Shows, in a DialogHostForm, the communication state of each monitored attendance terminal.
    /// </summary>
    public class AttendanceTerminalStatus : UserControl
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public AttendanceTerminalStatus()
        {
            Size = new Size(520, 260);
            _grid.Columns.Add("Name", "Name");
            _grid.Columns.Add("IP", "IP");
            _grid.Columns.Add("State", "State");
            _grid.Columns.Add("Since", "Since");
            Controls.Add(_grid);
        }

        public List<RACSControllerCommStatus> MonitoredControllers
        {
            set
            {
                // Each assignment rebuilds the grid from scratch, so the rows mirror only the most
                // recently set list.
                _grid.Rows.Clear();
                foreach (RACSControllerCommStatus s in value)
                    _grid.Rows.Add(s.RACSController.Name, s.RACSController.IPAddress, s.CommunicationFailure ? "Offline" : "Online", s.DateTimeOfStatusChange);
            }
        }
    }
}
