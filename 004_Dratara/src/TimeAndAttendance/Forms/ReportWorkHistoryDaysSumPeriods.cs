/*
 * Shows a Crystal Reports viewer with the EmplWorkHistDayPeriodSums report for a date range,
 * filtered to all employees, one group or one employee. The constructor stores the settings. Load
 * enables a timer, and its single tick calls ConfigureCrystalReports. That method makes sure the
 * connection is open, fills the data set while reporting progress to the main form, then binds the
 * data set to the report and the report to the viewer. The viewer's refresh button repeats that
 * same sequence.
 */
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;
using CrystalDecisions.Windows.Forms;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportWorkHistoryDaysSumPeriods : UserControl
    {
        private EmployeesReportFilter _filter;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Holds -1 for All, or the group or employee ID; FillDataSet receives it as given.
        /// </summary>
        private Int32 _objectID;
        private OleDbConnection _dbcon;

        public ReportWorkHistoryDaysSumPeriods()
        {
            InitializeComponent();
        }

        /// <summary>
        /// parameters[0] is the filter, [1] an OleDbConnection or null, [2] and [3] the from and to
        /// dates, and [4] an Int32 ID read only for OneGroup and OneEmployee.
        /// </summary>
        public ReportWorkHistoryDaysSumPeriods(object[] parameters)
        {
            InitializeComponent();

            this._filter = (EmployeesReportFilter)parameters[0];
            this._dbcon = (OleDbConnection)parameters[1];

            switch (_filter)
            {
                case EmployeesReportFilter.All:
                    _fromDateTime = (DateTime)parameters[2];
                    _toDateTime = (DateTime)parameters[3];
                    _objectID = -1;
                    crystalReportViewer1.DisplayGroupTree = true;
                    break;
                case EmployeesReportFilter.OneGroup:
                    _fromDateTime = (DateTime)parameters[2];
                    _toDateTime = (DateTime)parameters[3];
                    _objectID = (Int32)parameters[4];
                    crystalReportViewer1.DisplayGroupTree = true;
                    break;
                case EmployeesReportFilter.OneEmployee:
                    _fromDateTime = (DateTime)parameters[2];
                    _toDateTime = (DateTime)parameters[3];
                    _objectID = (Int32)parameters[4];
                    // Only the single-employee view hides the viewer's group tree.
                    crystalReportViewer1.DisplayGroupTree = false;
                    break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Turning the timer off before filling keeps later ticks from starting the fill again.
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void TryOpenDBConnection()
        {
            // A null connection from the constructor is created here from the main form's
            // connection string.
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }

            if (_dbcon.State == ConnectionState.Closed)
            {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        private void ConfigureCrystalReports()
        {
            try
            {
                this.TryOpenDBConnection();
                // A false result shows a message box and status text, then returns, leaving the
                // viewer's current report unchanged.
                if (!reportEmplWorkHistRepDataSet1.FillDataSet(RCPMasterReportType.EmplWorkHistDayPeriodSums, _filter, null, _fromDateTime, _toDateTime, _objectID, ReportProgressHandler, this._dbcon))
                {
                    MessageBox.Show(Misc.m546, Misc.m097, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    MainForm.StatusLabel.Text = Misc.m545;
                    return;
                }

                workHistoryDaysSumPeriodsReport1.SetDataSource(reportEmplWorkHistRepDataSet1);
                // Parent must be a TabbedDocsItem or the cast throws; its Title is passed to the
                // report along with product name and version.
                WorkHistoryDaysSumPeriodsReportLocalize.SetLocalizedStrings(workHistoryDaysSumPeriodsReport1, _fromDateTime, _toDateTime, ((Dratara.Windows.Forms.TabbedDocsItem)this.Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

                crystalReportViewer1.ReportSource = workHistoryDaysSumPeriodsReport1;
                MainForm.StatusLabel.Text = Misc.m226;
            }
            catch
            {
                // The error status is set and the exception rethrown; finally still refreshes the
                // main form's status.
                MainForm.StatusLabel.Text = Misc.m517;
                throw;
            }
            finally
            {
                MainForm.RefreshStatus();
            }
        }

        private void ReportWorkHistoryDaysSumPeriods_Load(object sender, EventArgs e)
        {
            // Design mode and an application that has not started skip the load; otherwise the
            // fill is left to the timer.
            if (DesignMode || !Program.ApplicationStarted)
                return;

            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            // Handled stops the viewer's default refresh, so the data set is filled again with the
            // stored filter, dates and ID.
            e.Handled = true;
            ConfigureCrystalReports();
        }

        private void ReportProgressHandler(int current, int count, string newStatusText, bool addToListBox, ref bool breakImporting)
        {
            // Maximum must be set before Value, or a Value above the old Maximum throws; count 8,
            // current 3 gives Maximum 8, Value 3, visible bar.
            MainForm.StatusProgressBar.Maximum = count;
            MainForm.StatusProgressBar.Value = current;
            MainForm.StatusProgressBar.Visible = (count > 0);

            if (newStatusText != null)
                MainForm.StatusLabel.Text = newStatusText;

            // ozvezeni celeho hlavniho formulare, jinak se to renderuje asi tak po polovine 
            MainForm.RefreshStatus();
        }

    }
}
