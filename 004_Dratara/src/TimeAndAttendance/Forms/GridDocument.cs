using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// What the documents of control points, communication channels and pass events share: a
    /// tool strip (add, edit, delete, refresh) over a read-only grid of one query's rows. The
    /// operator's commands given (add, edit, delete, of PermisionsConsts) enable the first three.
    /// </summary>
    public abstract class GridDocument : UserControl, IDocument
    {
        protected readonly DataGridView Grid = new DataGridView();
        protected readonly ToolStrip Tools = new ToolStrip();
        protected OleDbConnection _dbcon;

        protected GridDocument(OleDbConnection dbcon, params string[] commands)
        {
            _dbcon = dbcon;
            Grid.Dock = DockStyle.Fill;
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Grid.CellDoubleClick += delegate { if (CurrentId >= 0 && Tools.Items[1].Enabled) EditRow(CurrentId); };
            Tools.Items.Add("+", Properties.Resources.EditTableHS, delegate { AddRow(); });
            Tools.Items.Add("...", Properties.Resources.EditTableHS, delegate { if (CurrentId >= 0) EditRow(CurrentId); });
            Tools.Items.Add("\u2212", Properties.Resources.DeleteHS, delegate { if (CurrentId >= 0) { DeleteRow(CurrentId); RefreshView(); } });
            Tools.Items.Add(string.Empty, Properties.Resources.RefreshDocViewHS, delegate { RefreshView(); });
            Controls.Add(Grid);
            Controls.Add(Tools);
            Load += delegate
            {
                if (DesignMode) return;
                RefreshView();
                var permissions = new Permissions(_dbcon, MainForm.OperatorID, MainForm.IsOperatorAdmin);
                for (int i = 0; i < commands.Length; i++)
                    Tools.Items[i].Enabled = permissions.ContainsCommand(commands[i]);
            };
        }

        /// <summary>
        /// The first column of the query is the row's identifier; -1 when no row is selected.
        /// </summary>
        protected int CurrentId
        {
            get { return Grid.CurrentRow == null ? -1 : Convert.ToInt32(Grid.CurrentRow.Cells[0].Value); }
        }

        protected abstract OleDbCommand SelectCommand();
        protected abstract void AddRow();
        protected abstract void EditRow(int id);
        protected abstract void DeleteRow(int id);

        public void RefreshView()
        {
            if (_dbcon == null) _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            DataTable dt = new DataTable();
            using (OleDbCommand cmd = SelectCommand())
            {
                cmd.Connection = _dbcon;
                new OleDbDataAdapter(cmd).Fill(dt);
            }
            Grid.DataSource = dt;
        }

        public void RefreshCurrentRow()
        {
            RefreshView();
        }

        /// <summary>
        /// Shows the fields as a labelled column in a DialogHostForm; true when closed with OK.
        /// </summary>
        internal static bool AskFields(string title, string[] labels, Control[] fields)
        {
            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            for (int i = 0; i < labels.Length; i++)
            {
                panel.Controls.Add(new Label { Text = labels[i], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                fields[i].Width = 220;
                panel.Controls.Add(fields[i], 1, i);
            }
            panel.Size = panel.PreferredSize;
            using (DialogHostForm dhf = new DialogHostForm(panel))
            {
                dhf.Text = title;
                return dhf.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// A combo of a table's (id, name) pairs, the given id selected.
        /// </summary>
        internal ComboBox LookupCombo(string sql, object selectedId)
        {
            DataTable dt = new DataTable();
            new OleDbDataAdapter(new OleDbCommand(sql, _dbcon)).Fill(dt);
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DataSource = dt, ValueMember = dt.Columns[0].ColumnName, DisplayMember = dt.Columns[1].ColumnName, BindingContext = new BindingContext() };
            if (selectedId != null && selectedId != DBNull.Value) cb.SelectedValue = selectedId;
            return cb;
        }
    }
}
