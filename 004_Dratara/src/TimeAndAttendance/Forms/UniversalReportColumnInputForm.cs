/*
 * Loads every row of UniversalReportColumns through the typed table adapter into a table bound to
 * the grid. Only the title, default title and position columns are shown, and the default title is
 * read-only. OK commits the pending cell edit, then sends one parameterized UPDATE per changed row
 * over the given connection and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Lets the user give the report centre's columns (UniversalReportColumns) their titles and
    /// positions; OK writes the changed ones back. reportType 1 is the report centre, 2 the
    /// individual work history card; both show the same columns.
    /// </summary>
    public class UniversalReportColumnInputForm : Form
    {
        private readonly OleDbConnection _dbcon;
        private readonly UniversalReportColumnsDataSet.UniversalReportColumnsDataTable _columns = new UniversalReportColumnsDataSet.UniversalReportColumnsDataTable();
        private DataGridView dataGridView1;
        private Button buttonOK;
        private Button buttonCancel;

        public UniversalReportColumnInputForm(int reportType, List<UniversalReportColumn> columns, OleDbConnection dbcon)
        {
            _dbcon = dbcon;
            InitializeComponent();
            UniversalReportColumnsDataSet.GetUniversalReportColumnsTableAdapter(_dbcon).Fill(_columns);
            // Marking every loaded row Unchanged makes the user's edits the only rows that
            // buttonOK_Click finds as ModifiedCurrent.
            _columns.AcceptChanges();
            dataGridView1.DataSource = _columns;
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                c.Visible = c.DataPropertyName == "HeaderTitle" || c.DataPropertyName == "DefaultHeaderTitle" || c.DataPropertyName == "DataGridIdx";
                // The default title stays as reference; only HeaderTitle and DataGridIdx can be
                // changed, which are the two columns the UPDATE writes.
                c.ReadOnly = c.DataPropertyName == "DefaultHeaderTitle";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Without EndEdit the cell still being edited would not yet be in its row and would be
            // left out of the update.
            dataGridView1.EndEdit();
            // The connection is opened only if it was closed and closed again in finally, so a
            // caller's open connection stays open.
            bool close = _dbcon.State != ConnectionState.Open;
            if (close) _dbcon.Open();
            try
            {
                // OleDb binds the ? marks by position, so the parameters below must be added in
                // the order HeaderTitle, DataGridIdx, UnivRepColumnID.
                foreach (DataRow row in _columns.Select(null, null, DataViewRowState.ModifiedCurrent))
                    using (OleDbCommand cmd = new OleDbCommand("UPDATE UniversalReportColumns SET HeaderTitle = ?, DataGridIdx = ? WHERE UnivRepColumnID = ?", _dbcon))
                    {
                        cmd.Parameters.AddWithValue("@HeaderTitle", row["HeaderTitle"]);
                        cmd.Parameters.AddWithValue("@DataGridIdx", row["DataGridIdx"]);
                        cmd.Parameters.AddWithValue("@UnivRepColumnID", row["UnivRepColumnID"]);
                        cmd.ExecuteNonQuery();
                    }
            }
            finally
            {
                if (close) _dbcon.Close();
            }
            // Setting DialogResult closes the form; it is reached only after every update has
            // succeeded.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel closes through its own DialogResult with nothing written. OK has none, so it
        /// closes only when buttonOK_Click reaches its end, and an exception there leaves the form
        /// open.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            dataGridView1.Name = "dataGridView1";
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.Location = new Point(12, 12);
            dataGridView1.Size = new Size(460, 300);
            buttonOK.Name = "buttonOK";
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(316, 322);
            buttonOK.Text = "buttonOK";
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(397, 322);
            buttonCancel.Text = "buttonCancel";
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(484, 357);
            Controls.Add(dataGridView1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Name = "UniversalReportColumnInputForm";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
