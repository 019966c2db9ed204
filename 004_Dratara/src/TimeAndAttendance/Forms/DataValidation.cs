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
        /// Runs the check: each employee is calculated over the period by CalcAttendancesDataSet,
        /// and a day is listed where CheckValidData (DataValidation, view BreakingRules: an entry
        /// without its exit, or the other way round) or CheckBreakingWorkRules (BreakingWorkRules,
        /// view Disagreements: a delay, an earlier exit, ...) says false for that day.
        /// </summary>
        public void RefreshView(DataValidationCheckingType checkingType, OleDbConnection dbcon)
        {
            _errors.Clear();
            bool breakingWorkRules = checkingType == DataValidationCheckingType.BreakingWorkRules;
            CalcViewType view = breakingWorkRules ? CalcViewType.Disagreements : CalcViewType.BreakingRules;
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
                    // The period's calculation leaves rows on the days that may fail the check; each
                    // of those days is calculated on its own for it.
                    CalcAttendancesDataSet calc = new CalcAttendancesDataSet();
                    bool flagSum = false;
                    calc.FillDataSet(ref flagSum, 1, DateFrom.Date, DateTo.Date.AddDays(1).AddSeconds(-1), employee.Key, 0, view, dbcon);
                    SortedSet<DateTime> days = new SortedSet<DateTime>();
                    foreach (CalcAttendancesDataSet.AttendancePeriodsRow row in calc.AttendancePeriods)
                        if (!row.IsInDateTimeNull() && row.InDateTime.Date >= DateFrom.Date && row.InDateTime.Date <= DateTo.Date)
                            days.Add(row.InDateTime.Date);
                    foreach (DateTime day in days)
                    {
                        calc = new CalcAttendancesDataSet();
                        calc.FillDataSet(ref flagSum, 1, day, day.AddDays(1).AddSeconds(-1), employee.Key, 0, view, dbcon);
                        if (breakingWorkRules ? !calc.CheckBreakingWorkRules() : !calc.CheckValidData())
                            _errors.Add(new ErrorDescription((int)checkingType, (int)(breakingWorkRules ? DataValidationObjectType.EmployeeBreakingWorkRules
                                : DataValidationObjectType.EmployeeWorkHistory), employee.Key, employee.Value, day.ToShortDateString()));
                    }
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
