/*
 * Displays the Log table through a typed data set and a table adapter bound to the connection in
 * parameters[0], with buttons to reload, clear and export. The constructor builds the controls,
 * enables clear and export from the operator's permissions, fills the table and binds the grid to
 * it. Clearing deletes every log row with a direct command on the adapter's connection, then
 * reloads. Export writes the rows already loaded, not a fresh read, as semicolon-separated quoted
 * text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DataSets.LogDataSetTableAdapters;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The log of the data file, newest first, with clearing it and saving it as a CSV file
    /// (each as the operator's rights allow).
    /// </summary>
    public class LogView : UserControl
    {
        private ToolStrip toolStrip1;
        private ToolStripButton refreshToolStripButton;
        private ToolStripButton clearToolStripButton;
        private ToolStripButton saveAsCsvFileToolStripButton;
        private DataGridView dataGridView1;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// The data set's Log table stays the grid's data source for the control's lifetime;
        /// RefreshLog refills that same table instance.
        /// </summary>
        private readonly LogDataSet _logDataSet = new LogDataSet();
        private readonly LogTableAdapter _logTableAdapter = new LogTableAdapter();

        public LogView(object[] parameters)
        {
            toolStrip1 = new ToolStrip();
            refreshToolStripButton = new ToolStripButton("refreshToolStripButton");
            clearToolStripButton = new ToolStripButton("clearToolStripButton");
            saveAsCsvFileToolStripButton = new ToolStripButton("saveAsCsvFileToolStripButton");
            dataGridView1 = new DataGridView();
            saveFileDialog1 = new SaveFileDialog();
            SuspendLayout();
            refreshToolStripButton.Name = "refreshToolStripButton";
            refreshToolStripButton.Click += delegate { RefreshLog(); };
            clearToolStripButton.Name = "clearToolStripButton";
            clearToolStripButton.Click += new EventHandler(clearToolStripButton_Click);
            saveAsCsvFileToolStripButton.Name = "saveAsCsvFileToolStripButton";
            saveAsCsvFileToolStripButton.Click += new EventHandler(saveAsCsvFileToolStripButton_Click);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Items.AddRange(new ToolStripItem[] { refreshToolStripButton, clearToolStripButton, saveAsCsvFileToolStripButton });
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            saveFileDialog1.DefaultExt = "csv";
            Controls.Add(dataGridView1);
            Controls.Add(toolStrip1);
            Name = "LogView";
            ResumeLayout(false);
            PerformLayout();

            _logTableAdapter.Connection = (OleDbConnection)parameters[0];
            Permissions permissions = MainForm.OperatorPermissions;
            // With no operator permissions loaded, clear and export stay disabled, while refresh
            // is always enabled.
            clearToolStripButton.Enabled = permissions != null && permissions.ContainsCommand(PermisionsConsts.Tools_Log_Clear);
            saveAsCsvFileToolStripButton.Enabled = permissions != null && permissions.ContainsCommand(PermisionsConsts.Tools_Log_SaveAsCsvFile);
            RefreshLog();
            dataGridView1.DataSource = _logDataSet.Log;
        }

        private void RefreshLog()
        {
            _logTableAdapter.Fill(_logDataSet.Log);
        }

        private void clearToolStripButton_Click(object sender, EventArgs e)
        {
            // The button's own text serves as both prompt and caption; any answer but OK leaves
            // the log untouched.
            if (MessageBox.Show(clearToolStripButton.Text, clearToolStripButton.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM Log", _logTableAdapter.Connection))
            {
                // The connection is opened only when it is not already open, and it is left open
                // afterwards.
                if (_logTableAdapter.Connection.State != ConnectionState.Open)
                    _logTableAdapter.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            RefreshLog();
        }

        private void saveAsCsvFileToolStripButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            // WriteAllText replaces any existing file of that name.
            File.WriteAllText(saveFileDialog1.FileName, ToCsv(_logDataSet.Log), Encoding.UTF8);
        }

        /// <summary>
        /// Writes a header line of column names, then one line per row, each field quoted and
        /// separated by semicolons; DBNull values become empty quoted fields, because
        /// Convert.ToString returns an empty string for them.
        /// </summary>
        private static string ToCsv(DataTable table)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < table.Columns.Count; i++)
                sb.Append(i == 0 ? "" : ";").Append(Quote(table.Columns[i].ColumnName));
            sb.AppendLine();
            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                    sb.Append(i == 0 ? "" : ";").Append(Quote(Convert.ToString(row[i])));
                sb.AppendLine();
            }
            return sb.ToString();
        }

        private static string Quote(string value)
        {
            // Doubles each quote inside the value and wraps it in quotes, so quotes and semicolons
            // in the text survive: ab"c becomes "ab""c".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
