/*
 * Displays controller events from a shared list of RACSEvent objects, mapping each event's user
 * and controller to names read from the data file. FillDataFromCurrentDB loads the two name
 * lookups and then rebuilds the grid. RefreshDataGrid can be called again whenever the list
 * changes, and it moves itself to the UI thread. Each grid row keeps its event in Tag, which the
 * selection handler uses to show that event's picture on the right.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of online monitoring: parameters[0] the communication channels handler,
    /// parameters[1] the list of monitored events, newest first, which the terminal callbacks
    /// fill. The selected event's picture is shown beside the list.
    /// </summary>
    public class MonitoringOnline : UserControl, IDocument
    {
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        private readonly PictureBox _picture = new PictureBox { Dock = DockStyle.Right, Width = 240, SizeMode = PictureBoxSizeMode.Zoom };
        /// <summary>
        /// Maps a transponder user id to the employee's full name.
        /// </summary>
        private readonly Dictionary<int, string> _employees = new Dictionary<int, string>();
        /// <summary>
        /// Keys are ControlPointTAID values as text; a name is found only when this text equals the
        /// key built in RefreshDataGrid.
        /// </summary>
        private readonly Dictionary<string, string> _controlPoints = new Dictionary<string, string>();
        private List<RACSEvent> _events;

        public MonitoringOnline(object[] parameters)
        {
            // The list is held by reference, so events the caller adds to it appear on the next
            // refresh.
            _events = (List<RACSEvent>)parameters[1];
            _grid.Columns.Add("Date", "Date");
            _grid.Columns.Add("Employee", "Employee");
            _grid.Columns.Add("ControlPoint", "ControlPoint");
            _grid.Columns.Add("TACode", "TACode");
            _grid.SelectionChanged += delegate { ShowPicture(); };
            Controls.Add(_grid);
            Controls.Add(_picture);
        }

        public List<RACSEvent> EventsList
        {
            get { return _events; }
        }

        /// <summary>
        /// Reads the names shown for the events' users (by transponder) and controllers (by TAID).
        /// </summary>
        public void FillDataFromCurrentDB(OleDbConnection conn)
        {
            DataTable dt = new DataTable();
            new OleDbDataAdapter(new OleDbCommand("SELECT t.UserID, e.LastName & ' ' & e.FirstName FROM EmployeeTransponders t INNER JOIN Employees e ON t.EmployeeTAID = e.EmployeeTAID", conn)).Fill(dt);
            _employees.Clear();
            // Rows without a user id are skipped; a repeated user id keeps the last name read.
            foreach (DataRow r in dt.Rows) if (r[0] != DBNull.Value) _employees[Convert.ToInt32(r[0])] = r[1].ToString();
            dt = new DataTable();
            new OleDbDataAdapter(new OleDbCommand("SELECT ControlPointTAID, Name FROM ControlPoints", conn)).Fill(dt);
            _controlPoints.Clear();
            foreach (DataRow r in dt.Rows) _controlPoints[r[0].ToString()] = r[1].ToString();
            RefreshDataGrid();
        }

        /// <summary>
        /// Rebuilds the list from EventsList; callable from the terminal's thread.
        /// </summary>
        public void RefreshDataGrid()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the rebuild on the UI thread and returns at once, so the
                // calling thread does not wait.
                BeginInvoke(new MethodInvoker(RefreshDataGrid));
                return;
            }
            _grid.Rows.Clear();
            // ToArray takes a copy, so the loop walks a fixed set of events even if the list grows
            // meanwhile.
            foreach (RACSEvent evt in _events.ToArray())
            {
                string empl, cp;
                _employees.TryGetValue(evt.UserID, out empl);
                // For subsystem 1 and controller 5, an attendance event builds the key 1/5/0 and
                // any other event place builds 1/5/1. Unknown users and points fall back to the
                // raw user and controller numbers.
                _controlPoints.TryGetValue(string.Format("{0}/{1}/{2}", evt.SubsystemID, evt.ControllerID, evt.EventPlace == RACSEventSource.AttendanceEvent ? 0 : 1), out cp);
                _grid.Rows.Add(evt.EventDate, empl ?? evt.UserID.ToString(), cp ?? evt.ControllerID.ToString(), evt.TACode);
                _grid.Rows[_grid.Rows.Count - 1].Tag = evt;
            }
        }

        private void ShowPicture()
        {
            RACSEvent evt = _grid.CurrentRow == null ? null : _grid.CurrentRow.Tag as RACSEvent;
            // No picture is shown for an event without picture data or whose PictureFile is empty.
            byte[] bytes = evt == null || evt.Picture == null || evt.Picture.PictureFile == string.Empty ? null : evt.Picture.Picture;
            _picture.Image = bytes == null ? null : Image.FromStream(new MemoryStream(bytes));
        }

        public void RefreshCurrentRow()
        {
            RefreshDataGrid();
        }
    }
}
