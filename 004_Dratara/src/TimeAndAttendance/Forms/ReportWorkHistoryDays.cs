/*
 * Hosts a Crystal Reports viewer showing employee work history by day over a date range. The
 * parameter constructor takes a filter, a database connection, the date range and, for group or
 * single-employee filters, an object id. Loading waits for a one-shot timer started in Load. Its
 * tick fills the report dataset through the connection, binds and localizes the report, and sets
 * it as the viewer source. The viewer's refresh reruns the same path, and progress goes to
 * MainForm's status bar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;
using Dratara.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Contains work history days crystal report.
    /// </summary>
    public class ReportWorkHistoryDays : UserControl
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private WorkHistoryDaysReport workHistoryDaysReport1;
        private ReportEmplWorkHistRepDataSet reportEmplWorkHistRepDataSet1;
        private EmployeesReportFilter _filter;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// -1 when every employee is reported, otherwise the group or employee id passed in.
        /// </summary>
        private int _objectID;
        /// <summary>
        /// Created by the field initializer before either constructor runs; the parameter
        /// constructor replaces it with the caller's connection.
        /// </summary>
        private OleDbConnection _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
        private Timer timer1;
        private IContainer components = null;

        #region #32 Constructor Crystal Report

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportWorkHistoryDays()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parameters"></param>
        public ReportWorkHistoryDays(object[] parameters)
        {
            InitializeComponent();
            // Expected order: filter, connection, from date, to date and, for OneGroup and
            // OneEmployee, an int id.
            _filter = (EmployeesReportFilter)parameters[0];
            _dbcon = (OleDbConnection)parameters[1];
            // A filter value without a case leaves the dates at their defaults and the id at 0.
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
                    _objectID = (int)parameters[4];
                    crystalReportViewer1.DisplayGroupTree = true;
                    break;
                case EmployeesReportFilter.OneEmployee:
                    _fromDateTime = (DateTime)parameters[2];
                    _toDateTime = (DateTime)parameters[3];
                    _objectID = (int)parameters[4];
                    // The group tree is hidden when only one employee is shown.
                    crystalReportViewer1.DisplayGroupTree = false;
                    break;
            }
        }
        #endregion 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportWorkHistoryDays));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.workHistoryDaysReport1 = new WorkHistoryDaysReport();
            this.reportEmplWorkHistRepDataSet1 = new ReportEmplWorkHistRepDataSet();
            this.timer1 = new Timer(this.components);
            ((ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.crystalReportViewer1, "crystalReportViewer1");
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.crystalReportViewer1.ReportRefresh += new CrystalDecisions.Windows.Forms.RefreshEventHandler(this.crystalReportViewer1_ReportRefresh);
            // 
            // reportEmplWorkHistRepDataSet1
            // 
            this.reportEmplWorkHistRepDataSet1.DataSetName = "ReportEmplWorkHistRepDataSet";
            this.reportEmplWorkHistRepDataSet1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // ReportWorkHistoryDays
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportWorkHistoryDays";
            this.Load += new EventHandler(this.ReportWorkHistoryDays_Load);
            ((ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).EndInit();
            this.ResumeLayout(false);
        }

        private void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }
            // The connection string is set again before opening, so a closed connection reopens
            // with MainForm's current string.
            if (_dbcon.State == ConnectionState.Closed)
            {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        private void ConfigureCrystalReports()
        {
            // This call is outside the try, so if opening fails the status is not updated and
            // RefreshStatus is not called.
            TryOpenDBConnection();
            try
            {
                // A false result shows a message, sets the status and returns; the finally block
                // still refreshes the status.
                if (!reportEmplWorkHistRepDataSet1.FillDataSet(RCPMasterReportType.EmplWorkHistDays, _filter, null, _fromDateTime, _toDateTime, _objectID,
                    ReportProgressHandler, _dbcon, true))
                {
                    MessageBox.Show(Misc.m546, Misc.m097, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    MainForm.StatusLabel.Text = Misc.m545;
                    return;
                }

                workHistoryDaysReport1.SetDataSource(reportEmplWorkHistRepDataSet1);

                // Parent must be a TabbedDocsItem, since its title is passed to the report;
                // otherwise the cast throws, the catch sets the error status and the exception is
                // rethrown.
                WorkHistoryDaysReportLocalize.SetLocalizedStrings(
                    workHistoryDaysReport1, _fromDateTime, _toDateTime, ((TabbedDocsItem)Parent).Title
                    , MainForm.OperatorLogin,
                    Application.ProductName, Application.ProductVersion);

                crystalReportViewer1.ReportSource = workHistoryDaysReport1;

                MainForm.StatusLabel.Text = Misc.m226;
            }
            catch
            {
                MainForm.StatusLabel.Text = Misc.m517;
                throw;
            }
            finally
            {
                MainForm.RefreshStatus();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the 150 ms timer fire only once, so the report is built once
            // after Load.
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void ReportWorkHistoryDays_Load(object sender, EventArgs e)
        {
            // In the designer or before the application has started, the timer is not started, so
            // no report is built.
            if (DesignMode || !Program.ApplicationStarted) return;
            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
        {
            // Marking the event handled replaces the viewer's own refresh with a full refill from
            // the database.
            e.Handled = true;
            ConfigureCrystalReports();
        }
        private void ReportProgressHandler(int current, int count, string newStatusText, bool addToListBox, ref bool breakImporting) 
        {  
            // Maximum is set before Value so that a value up to count is accepted; for example
            // current 3 of count 10 fills 30% of the bar.
            MainForm.StatusProgressBar.Maximum = count;
            MainForm.StatusProgressBar.Value = current;
            // The bar is hidden when count is 0.
            MainForm.StatusProgressBar.Visible = (count > 0);

            if (newStatusText != null)
                MainForm.StatusLabel.Text = newStatusText;

            MainForm.RefreshStatus();
        }
    }
}
