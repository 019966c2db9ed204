/*
 * Builds a fixed dialog that reads the employee groups once, when it is constructed, and lets the
 * user pick a date range and a set of groups. The caller shows it, then reads DateFrom, DateTo and
 * GetGroupsIDFilter, which turns the checked rows back into group ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Asks for the period and the employee groups of a check of the data (data completeness,
    /// breaking work rules). The period starts on the first day of the current month and ends
    /// today; every group is checked at first.
    /// </summary>
    public class PeriodAndGroupsFilterForm : Form
    {
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;
        private CheckedListBox checkedListBoxGroups;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Holds the group ids in the same order as the list box items, so item index i has id
        /// _groupIDs[i].
        /// </summary>
        private readonly List<int> _groupIDs = new List<int>();

        public PeriodAndGroupsFilterForm(OleDbConnection dbcon)
        {
            InitializeComponent();
            dateTimePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            dateTimePickerTo.Value = DateTime.Today;
            // Opens the connection only if it was not already open, and the finally block closes
            // it only in that case, so the caller's connection is left as it was found.
            bool close = dbcon.State != ConnectionState.Open;
            if (close) dbcon.Open();
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("SELECT EmployeeGroupID, Name FROM EmployeeGroups ORDER BY Name", dbcon))
                using (OleDbDataReader r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        _groupIDs.Add(Convert.ToInt32(r.GetValue(0)));
                        checkedListBoxGroups.Items.Add(Convert.ToString(r.GetValue(1)), true);
                    }
            }
            finally
            {
                if (close) dbcon.Close();
            }
        }

        public DateTime DateFrom
        {
            // .Date drops the time of day, so a pick of 15:30 on the 5th yields midnight on the
            // 5th.
            get { return dateTimePickerFrom.Value.Date; }
        }

        public DateTime DateTo
        {
            get { return dateTimePickerTo.Value.Date; }
        }

        /// <summary>
        /// The ids of the checked groups.
        /// </summary>
        public List<int> GetGroupsIDFilter()
        {
            List<int> result = new List<int>();
            foreach (int index in checkedListBoxGroups.CheckedIndices)
                result.Add(_groupIDs[index]);
            return result;
        }

        private void InitializeComponent()
        {
            dateTimePickerFrom = new DateTimePicker();
            dateTimePickerTo = new DateTimePicker();
            checkedListBoxGroups = new CheckedListBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            dateTimePickerFrom.Format = DateTimePickerFormat.Short;
            dateTimePickerFrom.Location = new Point(12, 12);
            dateTimePickerFrom.Name = "dateTimePickerFrom";
            dateTimePickerFrom.Size = new Size(120, 20);
            dateTimePickerTo.Format = DateTimePickerFormat.Short;
            dateTimePickerTo.Location = new Point(152, 12);
            dateTimePickerTo.Name = "dateTimePickerTo";
            dateTimePickerTo.Size = new Size(120, 20);
            checkedListBoxGroups.CheckOnClick = true;
            checkedListBoxGroups.Location = new Point(12, 44);
            checkedListBoxGroups.Name = "checkedListBoxGroups";
            checkedListBoxGroups.Size = new Size(260, 154);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(116, 210);
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "buttonOK";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(197, 210);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "buttonCancel";
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(284, 245);
            Controls.Add(dateTimePickerFrom);
            Controls.Add(dateTimePickerTo);
            Controls.Add(checkedListBoxGroups);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PeriodAndGroupsFilterForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
