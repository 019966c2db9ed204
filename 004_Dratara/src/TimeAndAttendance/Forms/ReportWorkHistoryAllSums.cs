/*
 * Shows a Crystal Reports viewer with the EmplWorkHistAllSums report for all employees, one group
 * or one employee over a date range. Load starts a one-shot timer whose tick calls
 * ConfigureCrystalReports, which opens the connection, fills the data set, binds it to the report
 * and hands the report to the viewer. Progress goes to the main form's status bar, and a viewer
 * refresh reruns the same fill with the stored settings.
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
    public partial class ReportWorkHistoryAllSums : UserControl
    {
        private EmployeesReportFilter _filter;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Set to -1 when the filter is All, and passed to FillDataSet unchanged.
        /// </summary>
        private Int32 _objectID;
        private OleDbConnection _dbcon;

        public ReportWorkHistoryAllSums()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the filter at index 0, an OleDbConnection or null at 1, the from and to dates at
        /// 2 and 3, and an Int32 ID at 4 for OneGroup and OneEmployee; any other type throws
        /// InvalidCastException.
        /// </summary>
        public ReportWorkHistoryAllSums(object[] parameters)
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
                    crystalReportViewer1.DisplayGroupTree = false;
                    break;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the 150 ms tick fire once, so the fill runs a single
            // time after Load.
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }

            // Only a Closed connection is reopened, with its string read again from the main form;
            // an open connection passed in is reused.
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
                // On false, a message and status text are shown and the method returns before the
                // viewer's report source changes.
                if (!reportEmplWorkHistRepDataSet1.FillDataSet(RCPMasterReportType.EmplWorkHistAllSums, _filter, null, _fromDateTime, _toDateTime, _objectID, ReportProgressHandler, this._dbcon))
                {
                    MessageBox.Show(Misc.m546, Misc.m097, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    MainForm.StatusLabel.Text = Misc.m545;
                    return;
                }

                workHistoryAllSumsReport1.SetDataSource(reportEmplWorkHistRepDataSet1);
                // The cast requires Parent to be a TabbedDocsItem, whose Title is passed to the
                // report with the dates and operator login.
                WorkHistoryAllSumsReportLocalize.SetLocalizedStrings(workHistoryAllSumsReport1, _fromDateTime, _toDateTime, ((Dratara.Windows.Forms.TabbedDocsItem)this.Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

                crystalReportViewer1.ReportSource = workHistoryAllSumsReport1;
                MainForm.StatusLabel.Text = Misc.m226;
            }
            catch
            {
                // The status is set before rethrowing, and finally refreshes it on success, empty
                // result and failure alike.
                MainForm.StatusLabel.Text = Misc.m517;
                throw;
            }
            finally
            {
                MainForm.RefreshStatus();
            }
        }

        private void ReportWorkHistoryAllSums_Load(object sender, EventArgs e)
        {
            // In the designer or before the application has started, nothing loads; otherwise Load
            // only starts the timer and returns without waiting for the fill.
            if (DesignMode || !Program.ApplicationStarted)
                return;

            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            // Handling the event replaces the viewer's own refresh with a new fill from the
            // database.
            e.Handled = true;
            ConfigureCrystalReports();
        }

        private void ReportProgressHandler(int current, int count, string newStatusText, bool addToListBox, ref bool breakImporting)
        {
            // Maximum is set before Value because a ProgressBar rejects a Value above Maximum;
            // current 5 of count 10 sets Maximum 10, then Value 5, and count 0 hides the bar.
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
