/*
 * Shows the employee groups visible to the current operator in a Crystal Reports viewer. The OLE
 * DB connection comes in as the first element of the parameters array. Load starts a 150 ms timer,
 * and its first tick turns the timer off and builds the report. A viewer refresh is handled here
 * too and rebuilds the report from freshly filled data.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Dratara.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportEmployeeGroups : UserControl
    {
        private OleDbConnection _dbcon;

        public ReportEmployeeGroups()
        {
            InitializeComponent();
        }

        public ReportEmployeeGroups(object[] parameters)
        {
            InitializeComponent();
            _dbcon = (OleDbConnection)parameters[0];
        }

        private void ConfigureCrystalReports()
        {
            emplGroupsDataSet1.FillViewDataSet(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID),_dbcon);
            employeeGroupsReport1.SetDataSource(emplGroupsDataSet1);
            // Parent is cast to TabbedDocsItem to get the report title, so the control must be
            // hosted in one when the report is built.
            EmployeeGroupsReportLocalize.SetLocalizedStrings(this.employeeGroupsReport1, ((TabbedDocsItem)Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
            this.crystalReportViewer1.ReportSource = employeeGroupsReport1;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void ReportEmployeeGroups_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;
            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            e.Handled = true;
            ConfigureCrystalReports();
        }
    }

}
