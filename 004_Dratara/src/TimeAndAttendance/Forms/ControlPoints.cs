/*
 * Manages control points in a grid of the ControlPoints table, either every control point or the
 * single id passed in. Detecting, sending configuration and adding all go through the shared
 * channels handler from MainForm. Detecting and sending reload its subsystems from the database
 * first, and adding and detecting both store a controller through Register. Editing loads the
 * chosen point's configuration rows and extra T&A modes into two grids and writes them back only
 * when the dialog closes with OK. Deleting removes the point from its channel first, then its rows
 * from three tables, with ControlPoints last.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the control points: parameters[0] the filter, parameters[1] the connection,
    /// parameters[2] the id for OneControlPoint. A control point, entered or found by
    /// the channels' search, is added through DbQueryHandler.AddControllerToBD, which also writes
    /// its default terminal configuration, and to its channel's subsystem; from here the
    /// configuration is sent to the selected reader or to all readers;
    /// editing shows that configuration (function keys, inputs, outputs, custom options) and the
    /// extra T&amp;A modes of its function keys.
    /// </summary>
    public class ControlPoints : GridDocument
    {
        /// <summary>
        /// -1 means no filter: SelectCommand binds it against "? = -1", so every control point is
        /// listed.
        /// </summary>
        private readonly int _controlPointId = -1;

        public ControlPoints(object[] parameters) : base((OleDbConnection)parameters[1], PermisionsConsts.View_ControlPoints_Add, PermisionsConsts.View_ControlPoints_Edit, PermisionsConsts.View_ControlPoints_Delete)
        {
            // Only the OneControlPoint filter reads parameters[2]; any other filter keeps -1 and
            // lists them all.
            if ((ControlPointsReportFilter)parameters[0] == ControlPointsReportFilter.OneControlPoint)
                _controlPointId = (int)parameters[2];
            Tools.Items.Add(string.Empty, Properties.Resources.FillDownHS, delegate { DetectControlPoints(); });
            // Needs a current row, because the selected-reader panel reads the TAID and Address
            // cells of Grid.CurrentRow.
            Tools.Items.Add(string.Empty, Properties.Resources.SychronizeListHS, delegate { if (CurrentId >= 0) SendConfiguration(true); });
            // Sending to all readers does not depend on the grid's selection.
            Tools.Items.Add(string.Empty, Properties.Resources.SplitSubdocumentHS, delegate { SendConfiguration(false); });
        }

        /// <summary>
        /// Every channel operation in this document goes through MainForm's one handler, so
        /// subsystems filled here are the ones the rest of the program sees.
        /// </summary>
        private static CommunicationChannelsHandler Channels
        {
            get { return MainForm.CommunicationChannels; }
        }

        /// <summary>
        /// Stores a controller as a control point (with its default configuration) and adds it to
        /// its channel's subsystem.
        /// </summary>
        private void Register(RACSController ctrl)
        {
            // ctrl is passed by ref, so the next line reads its fields as AddControllerToBD left
            // them.
            new DbQueryHandler(_dbcon, MainForm.GetDBGuid(), Application.CurrentCulture).AddControllerToBD(ref ctrl, false);
            // The subsystem entry is keyed by the stored control point id together with the
            // controller's type, TA id, address and name.
            Channels.AddController(ctrl.ControlPointId, ctrl.ControllerType, ctrl.TAID, ctrl.Address, ctrl.Name);
        }

        /// <summary>
        /// Registers the controllers that the active channels find.
        /// </summary>
        private void DetectControlPoints()
        {
            // The subsystems are refilled from the current database before the search, as
            // SendConfiguration also does before opening its panel.
            Channels.FillRACSSubsystemsFromCurrentDB(_dbcon, MainForm.GetDBGuid());
            foreach (RACSController ctrl in Channels.DetectAllControlPoints())
                Register(ctrl);
            // The grid and the navigation tree are reloaded once after all found controllers are
            // registered, not once per controller.
            RefreshView();
            MainForm.RefreshNavigationTree();
        }

        /// <summary>
        /// Sends the configuration to the selected control point's reader, or to all readers.
        /// </summary>
        private void SendConfiguration(bool selected)
        {
            Channels.FillRACSSubsystemsFromCurrentDB(_dbcon, MainForm.GetDBGuid());
            // For the selected reader, the subsystem is derived from the current row's TAID
            // through GetSubsystemFromTAID and the address comes from its Address cell. Both
            // panels are typed as Control so one DialogHostForm can host either.
            Control panel = selected
                ? (Control)new SendConfigurationToSelectedReader(_dbcon, Channels, CommunicationChannelsHandler.GetSubsystemFromTAID(Grid.CurrentRow.Cells["ControlPointTAID"].Value.ToString()), Convert.ToInt32(Grid.CurrentRow.Cells["Address"].Value))
                : new SendConfigurationToReader(_dbcon, Channels, true);
            // The dialog's result is not read; the form is disposed when the dialog closes.
            using (DialogHostForm dhf = new DialogHostForm(panel))
                dhf.ShowDialog();
        }

        protected override OleDbCommand SelectCommand()
        {
            // The same id is bound to both placeholders. With -1 the first test is true and every
            // row returns; with 7 it reads "7 = -1 OR ControlPointID = 7", so only row 7 returns.
            OleDbCommand cmd = new OleDbCommand("SELECT ControlPointID, ControlPointTAID, Address, Name, ATTypeID, IPAddress, IPPort, IsActive FROM ControlPoints WHERE (? = -1 OR ControlPointID = ?) ORDER BY ControlPointTAID");
            // OleDb binds parameters by position, so both must be added in this order even though
            // they hold the same value.
            cmd.Parameters.Add("@CP1", OleDbType.Integer).Value = _controlPointId;
            cmd.Parameters.Add("@CP2", OleDbType.Integer).Value = _controlPointId;
            return cmd;
        }

        protected override void AddRow()
        {
            // The channel combo's value is CommChannel#, which becomes the controller's Subsystem,
            // while its text shows the channel's IP address.
            ComboBox channel = LookupCombo("SELECT `CommChannel#`, IPAddr FROM CommunicationChannel ORDER BY `CommChannel#`", null);
            ComboBox type = LookupCombo("SELECT ATTypeID, ATTypeName FROM AttendanceTerminalTypes ORDER BY ATTypeID", null);
            // A controller address ranges from 0 to 255 and an IP port from 0 to 65535; both
            // values are decimals that are cast to int below.
            NumericUpDown address = new NumericUpDown { Minimum = 0, Maximum = 255 };
            TextBox name = new TextBox(), ip = new TextBox();
            NumericUpDown port = new NumericUpDown { Minimum = 0, Maximum = 65535 };
            // Nothing is stored if the dialog is cancelled or if the channel or the type is left
            // empty.
            if (!AskFields(Text, new string[] { "channel", "type", "address", "name", "ip", "port" }, new Control[] { channel, type, address, name, ip, port })
                || channel.SelectedValue == null || type.SelectedValue == null) return;

            // The type's value is unboxed as int before being cast to RACSControllerType.
            RACSController ctrl = new RACSController(name.Text, (RACSControllerType)(int)type.SelectedValue, (int)address.Value, ip.Text, (int)port.Value);
            ctrl.Subsystem = (int)channel.SelectedValue;
            ctrl.IsActive = true;
            Register(ctrl);
            RefreshView();
            MainForm.RefreshNavigationTree();
        }

        protected override void EditRow(int id)
        {
            // SELECT * is used so every configuration column appears in the grid and UpdateCommand
            // writes each one back.
            OleDbDataAdapter conf = Adapter("SELECT * FROM ControlPointsConfiguration WHERE ControlPointID = ?", id);
            OleDbDataAdapter modes = Adapter("SELECT ControlPointId, FunctionKeyId, FunctionId, EventTypeId FROM ControlPointsExtraTaModes WHERE ControlPointId = ?", id);
            DataTable confTable = new DataTable(), modesTable = new DataTable();
            conf.Fill(confTable);
            modes.Fill(modesTable);
            // Rows typed into the modes grid show this control point's id; the inserts below bind
            // id regardless.
            modesTable.Columns["ControlPointId"].DefaultValue = id;

            SplitContainer split = new SplitContainer { Orientation = Orientation.Horizontal, Size = new Size(720, 360) };
            // Configuration rows can only be changed, not added; the modes grid below allows
            // adding and deleting rows.
            split.Panel1.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = confTable, AllowUserToAddRows = false });
            split.Panel2.Controls.Add(new DataGridView { Dock = DockStyle.Fill, DataSource = modesTable });
            using (DialogHostForm dhf = new DialogHostForm(split))
            {
                // The dialog takes its title from the Name cell of the current grid row.
                dhf.Text = Grid.CurrentRow.Cells["Name"].Value.ToString();
                // Any result other than OK discards every edit, and nothing is written.
                if (dhf.ShowDialog() != DialogResult.OK) return;
            }

            // Each configuration row is written back whole, whether or not it was changed.
            foreach (DataRow r in confTable.Rows)
                Execute(UpdateCommand(confTable, r, id));
            // The modes are replaced: all stored rows are deleted, then the rows still in the grid
            // are inserted. Deleted rows are skipped because their current values can no longer be
            // read.
            Execute(new OleDbCommand("DELETE FROM ControlPointsExtraTaModes WHERE ControlPointId = ?"), id);
            foreach (DataRow r in modesTable.Rows)
                if (r.RowState != DataRowState.Deleted)
                    Execute(new OleDbCommand("INSERT INTO ControlPointsExtraTaModes (ControlPointId, FunctionKeyId, FunctionId, EventTypeId) VALUES (?, ?, ?, ?)"), id, r["FunctionKeyId"], r["FunctionId"], r["EventTypeId"]);
        }

        /// <summary>
        /// Binds id as the only parameter on _dbcon; Fill opens and closes the connection itself
        /// when it is closed.
        /// </summary>
        private OleDbDataAdapter Adapter(string sql, int id)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _dbcon);
            cmd.Parameters.AddWithValue("@ID", id);
            return new OleDbDataAdapter(cmd);
        }

        /// <summary>
        /// UPDATE of every column of a configuration row, its values as parameters.
        /// </summary>
        private static OleDbCommand UpdateCommand(DataTable table, DataRow row, int id)
        {
            // For columns ControlPointID, A and B this builds "UPDATE ControlPointsConfiguration
            // SET `A` = ?, `B` = ? WHERE ControlPointID = ?", with the parameters A, B and id in
            // that order.
            StringBuilder sql = new StringBuilder("UPDATE ControlPointsConfiguration SET ");
            OleDbCommand cmd = new OleDbCommand();
            foreach (DataColumn c in table.Columns)
            {
                // The key column is not set; it only appears in the WHERE clause.
                if (c.ColumnName == "ControlPointID") continue;
                // The parameter count shows whether a column has already been written, so a comma
                // goes before every column except the first.
                if (cmd.Parameters.Count > 0) sql.Append(", ");
                sql.Append('`').Append(c.ColumnName).Append("` = ?");
                cmd.Parameters.AddWithValue("@" + c.ColumnName, row[c]);
            }
            sql.Append(" WHERE ControlPointID = ?");
            // id is added last to match the final placeholder, since the parameters are
            // positional.
            cmd.Parameters.AddWithValue("@ID", id);
            cmd.CommandText = sql.ToString();
            return cmd;
        }

        /// <summary>
        /// Appends values as positional parameters after any the command already has, runs it on
        /// _dbcon (opening the connection if needed and leaving it open), then disposes the
        /// command.
        /// </summary>
        private void Execute(OleDbCommand cmd, params object[] values)
        {
            using (cmd)
            {
                // The names @P0, @P1, and so on only need to differ from one another; OleDb binds
                // by order.
                foreach (object v in values) cmd.Parameters.AddWithValue("@P" + cmd.Parameters.Count, v);
                cmd.Connection = _dbcon;
                if (_dbcon.State != ConnectionState.Open) _dbcon.Open();
                cmd.ExecuteNonQuery();
            }
        }

        protected override void DeleteRow(int id)
        {
            // Removing from the channel uses the current row's TAID, so id must be the current
            // row's id.
            Channels.DeleteController(Grid.CurrentRow.Cells["ControlPointTAID"].Value.ToString());
            // The configuration and mode rows are deleted before the ControlPoints row itself.
            Execute(new OleDbCommand("DELETE FROM ControlPointsConfiguration WHERE ControlPointID = ?"), id);
            Execute(new OleDbCommand("DELETE FROM ControlPointsExtraTaModes WHERE ControlPointId = ?"), id);
            Execute(new OleDbCommand("DELETE FROM ControlPoints WHERE ControlPointID = ?"), id);
            MainForm.RefreshNavigationTree();
        }
    }
}
