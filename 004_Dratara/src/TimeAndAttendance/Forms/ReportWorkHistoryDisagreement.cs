/*
 * Shows a work-history disagreement report in a Crystal Reports viewer. The parameter constructor
 * reads the filter, connection, date range and group or employee ID. Load starts a 150 ms one-shot
 * timer, whose tick builds the report after the control is shown. ConfigureCrystalReports opens
 * the connection and fills the dataset while reporting progress in the main status bar. It then
 * binds and localizes the report using the parent tab's title. A refresh in the viewer rebuilds
 * the report through the same path.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
    public class ReportWorkHistoryDisagreement : System.Windows.Forms.UserControl
    {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.Timer timer1;
        private WorkHistoryDisagreementReport workHistoryDisagreementReport1;
        private ReportEmplWorkHistRepDataSet reportEmplWorkHistRepDataSet1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportWorkHistoryDisagreement));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.workHistoryDisagreementReport1 = new Dratara.TimeAndAttendance.Reports.WorkHistoryDisagreementReport();
            this.reportEmplWorkHistRepDataSet1 = new Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.crystalReportViewer1, "crystalReportViewer1");
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.crystalReportViewer1.ReportRefresh += new CrystalDecisions.Windows.Forms.RefreshEventHandler(this.crystalReportViewer1_ReportRefresh);
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // reportEmplWorkHistRepDataSet1
            // 
            this.reportEmplWorkHistRepDataSet1.DataSetName = "ReportEmplWorkHistRepDataSet";
            this.reportEmplWorkHistRepDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportWorkHistoryDisagreement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportWorkHistoryDisagreement";
            this.Load += new System.EventHandler(this.ReportWorkHistoryDisagreement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created from the main connection string at construction; the parameter constructor
        /// replaces it with parameters[1].
        /// </summary>
        private OleDbConnection _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
        private EmployeesReportFilter _filter;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// -1 when the filter is All; otherwise the group or employee ID taken from parameters[4].
        /// </summary>
        private Int32 _objectID;

        public ReportWorkHistoryDisagreement()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects [0] filter, [1] connection, [2] from date, [3] to date and, for OneGroup or
        /// OneEmployee, [4] the ID. With any other filter value the dates keep their default and
        /// the ID stays 0.
        /// </summary>
        public ReportWorkHistoryDisagreement(Object[] parameters)
        {
            InitializeComponent();

            this._filter = (EmployeesReportFilter)parameters[0];
            this._dbcon = (OleDbConnection)parameters[1];
            switch (this._filter)
            {
                case EmployeesReportFilter.All:
                    this._fromDateTime = (DateTime)parameters[2];
                    this._toDateTime = (DateTime)parameters[3];
                    this._objectID = -1;
                    this.crystalReportViewer1.DisplayGroupTree = true;
                    break;
                case EmployeesReportFilter.OneGroup:
                    this._fromDateTime = (DateTime)parameters[2];
                    this._toDateTime = (DateTime)parameters[3];
                    this._objectID = (Int32)parameters[4];
                    this.crystalReportViewer1.DisplayGroupTree = true;
                    break;
                case EmployeesReportFilter.OneEmployee:
                    this._fromDateTime = (DateTime)parameters[2];
                    this._toDateTime = (DateTime)parameters[3];
                    this._objectID = (Int32)parameters[4];
                    // The group tree is hidden only for a single employee; the All and OneGroup
                    // cases show it.
                    this.crystalReportViewer1.DisplayGroupTree = false;
                    break;
            }

        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Disabling first makes the tick fire once per Load.
            this.timer1.Enabled = false;
            this.ConfigureCrystalReports();
        }

        private void TryOpenDBConnection()
        {
            if (this._dbcon == null)
            {
                this._dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }
            // The connection string is reassigned only while the connection is closed, before
            // opening it.
            if (this._dbcon.State == ConnectionState.Closed)
            {
                this._dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                this._dbcon.Open();
            }
        }

        private void ConfigureCrystalReports()
        {
            try
            {
                this.TryOpenDBConnection();
                if (!((ReportEmplWorkHistRepDataSet)this.reportEmplWorkHistRepDataSet1).FillDataSet(
                    RCPMasterReportType.EmplWorkHistDisagreement, this._filter, (System.Collections.Generic.List<Int32>)null, 
                    this._fromDateTime, this._toDateTime, this._objectID, new ReportWHProgressEvent(
                    ReportProgressHandler), _dbcon))
                {
                    // On a false fill result the method returns before binding, so the viewer
                    // keeps whatever source it had.
                    MessageBox.Show(Misc.m546, Misc.m097, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    MainForm.StatusLabel.Text = Misc.m545;
                    return;
                }
                
                this.workHistoryDisagreementReport1.SetDataSource(this.reportEmplWorkHistRepDataSet1);
                // Casts Parent to TabbedDocsItem for the title, so this control must sit directly
                // in one; an InvalidCastException would reach the catch below.
                WorkHistoryDisagreementReportLocalize.SetLocalizedStrings(
                    this.workHistoryDisagreementReport1, this._fromDateTime, 
                    this._toDateTime, ((Dratara.Windows.Forms.TabbedDocsItem)this.Parent).Title,
                    MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                this.crystalReportViewer1.ReportSource = this.workHistoryDisagreementReport1;
                MainForm.StatusLabel.Text = Misc.m226;
            }
            catch
            {
                // Sets the error status and rethrows; finally still refreshes the status bar.
                MainForm.StatusLabel.Text = Misc.m517;
                throw;
            }
            finally
            {
                MainForm.RefreshStatus();
            }
        }

        private void ReportWorkHistoryDisagreement_Load(object sender, System.EventArgs e)
        {
            if ((this.DesignMode == true) || (Program.ApplicationStarted == false))
                return;

            this.timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
        {
            // Marks the event handled, which suppresses the viewer's own refresh so the data is
            // refilled from the database.
            e.Handled = true;
            this.ConfigureCrystalReports();
        }

        private void ReportProgressHandler(Int32 current, Int32 count, String newStatusText, Boolean addToListBox, ref Boolean breakImporting)
        {
            // breakImporting is never set here, so filling is never stopped from this handler.
            MainForm.StatusProgressBar.Maximum = count;
            // Maximum is set before Value so the value fits the new range; for example, current 5
            // and count 10 gives a visible bar at half, while a count of 0 hides it.
            MainForm.StatusProgressBar.Value = current;
            MainForm.StatusProgressBar.Visible = (count > 0);
            if (newStatusText != null)
                MainForm.StatusLabel.Text = newStatusText;
            MainForm.RefreshStatus();
        }
    }
}
