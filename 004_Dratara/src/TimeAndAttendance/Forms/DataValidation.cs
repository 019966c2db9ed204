using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The panel under the documents that lists what a check of the data found, for the period
    /// and the employee groups set before the check. RefreshView runs the check (on a worker
    /// thread, reporting through OnProgress); LoadErrors shows its result.
    /// </summary>
    public class DataValidation : UserControl
    {
        private Dratara.Windows.Forms.HeaderControl headerControl1;
        private ListView listView1;
        private readonly List<ErrorDescription> _errors = new List<ErrorDescription>();

        public event ValidatingDataProgress OnProgress;
        public event EventHandler CloseButtonClick;

        public DataValidation()
        {
            headerControl1 = new Dratara.Windows.Forms.HeaderControl();
            listView1 = new ListView();
            SuspendLayout();
            headerControl1.Name = "headerControl1";
            headerControl1.HeaderText = "headerControl1";
            headerControl1.ButtonCloseVisible = true;
            headerControl1.CloseButtonClick += delegate (object sender, EventArgs e)
            {
                if (CloseButtonClick != null) CloseButtonClick(this, e);
            };
            listView1.Name = "listView1";
            listView1.Dock = DockStyle.Fill;
            listView1.View = View.Details;
            listView1.FullRowSelect = true;
            listView1.Columns.Add("columnHeader1", "columnHeader1", 200);
            listView1.Columns.Add("columnHeader2", "columnHeader2", 400);
            Controls.Add(listView1);
            Controls.Add(headerControl1);
            Name = "DataValidation";
            Size = new Size(600, 150);
            ResumeLayout(false);
            DateFrom = DateTo = DateTime.Today;
        }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        /// <summary>
        /// The ids of the employee groups to check; null or empty checks every group.
        /// </summary>
        public List<int> GroupFilter { get; set; }

        public void SetHeaderImage(Image image)
        {
            headerControl1.HeaderImage = image;
        }

        public void SetHeaderText(string text)
        {
            headerControl1.HeaderText = text;
        }

        /// <summary>
        /// Runs the check. DataValidation looks for days on which an employee has an odd number
        /// of pass events (an entry without its exit, or the other way round).
        /// </summary>
        public void RefreshView(DataValidationCheckingType checkingType, OleDbConnection dbcon)
        {
            _errors.Clear();
            if (checkingType != DataValidationCheckingType.DataValidation)
                return;
            bool close = dbcon.State != ConnectionState.Open;
            if (close) dbcon.Open();
            try
            {
                Dictionary<int, string> employees = new Dictionary<int, string>();
                using (OleDbCommand cmd = new OleDbCommand("SELECT EmployeeID, LastName, FirstName, EmployeeGroupID FROM Employees ORDER BY LastName, FirstName", dbcon))
                using (OleDbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        if (GroupFilter != null && GroupFilter.Count > 0 && (r.IsDBNull(3) || !GroupFilter.Contains(Convert.ToInt32(r.GetValue(3)))))
                            continue;
                        employees.Add(Convert.ToInt32(r.GetValue(0)), string.Format("{0} {1}", r.GetValue(1), r.GetValue(2)).Trim());
                    }
                }
                int current = 0;
                foreach (KeyValuePair<int, string> employee in employees)
                {
                    current++;
                    SortedDictionary<DateTime, int> perDay = new SortedDictionary<DateTime, int>();
                    using (OleDbCommand cmd = new OleDbCommand("SELECT [DateTime] FROM Events WHERE EmployeeID = ? AND [DateTime] >= ? AND [DateTime] < ? AND (Deleted = False OR Deleted IS NULL)", dbcon))
                    {
                        cmd.Parameters.AddWithValue("@EmployeeID", employee.Key);
                        cmd.Parameters.Add("@DateFrom", OleDbType.Date).Value = DateFrom.Date;
                        cmd.Parameters.Add("@DateTo", OleDbType.Date).Value = DateTo.Date.AddDays(1);
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                DateTime day = Convert.ToDateTime(r.GetValue(0)).Date;
                                int count;
                                perDay.TryGetValue(day, out count);
                                perDay[day] = count + 1;
                            }
                        }
                    }
                    foreach (KeyValuePair<DateTime, int> day in perDay)
                        if (day.Value % 2 != 0)
                            _errors.Add(new ErrorDescription((int)checkingType, (int)DataValidationObjectType.EmployeeWorkHistory,
                                employee.Key, employee.Value, day.Key.ToShortDateString()));
                    if (OnProgress != null)
                        OnProgress(current, employees.Count, 100 * current / employees.Count, employee.Value);
                }
            }
            finally
            {
                if (close) dbcon.Close();
            }
        }

        /// <summary>
        /// Shows what the last check found, sorted by the employee's last name.
        /// </summary>
        public void LoadErrors()
        {
            _errors.Sort();
            listView1.BeginUpdate();
            listView1.Items.Clear();
            foreach (ErrorDescription error in _errors)
            {
                ListViewItem item = listView1.Items.Add(error.EmloyeeLastName);
                item.SubItems.Add(error.ErrorMessage);
                item.Tag = error;
            }
            listView1.EndUpdate();
        }
    }
}
