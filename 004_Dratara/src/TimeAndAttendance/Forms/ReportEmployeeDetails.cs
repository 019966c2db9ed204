/*
 * Shows the employee details report in a Crystal viewer for all groups the operator can see, one
 * group or one employee. The constructor takes the filter, an open OleDb connection and, for the
 * narrower filters, an id. At runtime, Load starts a 150 ms timer whose single tick fills the
 * dataset, binds it to the report, localizes the report and hands it to the viewer. A viewer
 * refresh repeats the same steps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dratara.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.DataSets;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportEmployeeDetails : UserControl    
    {

        private EmployeesReportFilter _filter;
        /// <summary>
        /// Holds -1 for All; otherwise the group or employee id, which ConfigureCrystalReports uses
        /// for the narrower filters.
        /// </summary>
        private int objectID;
        private OleDbConnection _dbcon;
    
        #region Initialization

        public ReportEmployeeDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects parameters[0] as EmployeesReportFilter, [1] as OleDbConnection and, for OneGroup
        /// or OneEmployee only, [2] as an int id; a missing or wrongly typed element throws here.
        /// </summary>
        public ReportEmployeeDetails(object[] parameters)
        {
            InitializeComponent();

            _filter = (EmployeesReportFilter)parameters[0];
            _dbcon = (OleDbConnection)parameters[1];

            switch (_filter)
            {
                case EmployeesReportFilter.All:
                    objectID = -1;
                    // The group tree is shown only when the report spans several groups.
                    crystalReportViewer1.DisplayGroupTree = true;
                    break;

                case EmployeesReportFilter.OneGroup:
                    objectID = (int)parameters[2];
                    crystalReportViewer1.DisplayGroupTree = false;
                    break;

                case EmployeesReportFilter.OneEmployee:
                    objectID = (int)parameters[2];
                    crystalReportViewer1.DisplayGroupTree = false;
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Configures crystal reports so they can be viewed.
        /// </summary>
        /// <param name="groupsVisible">Groups which can be viewed by the current operator.</param>
        private void ConfigureCrystalReports(List<int> groupsVisible, OleDbConnection dbcon)
        {
            // A filter value matching no case leaves the dataset unfilled, yet it is still bound
            // below.
            switch (_filter)
            {
                case EmployeesReportFilter.All:
                    emplViewDataSet1.FillViewDataSet(groupsVisible, dbcon);
                    break;
                case EmployeesReportFilter.OneGroup:
                    emplViewDataSet1.FillViewDataSet(objectID, dbcon);
                    break;
                case EmployeesReportFilter.OneEmployee:
                    emplViewDataSet1.FillDetailsViewDataSet(objectID, dbcon);
                    break;
            }
            employeeDetailsReport1.SetDataSource(emplViewDataSet1);

            // The cast throws unless the control is hosted in a TabbedDocsItem by this point.
            EmployeeDetailsReportLocalize.SetLocalizedStrings(employeeDetailsReport1, ((TabbedDocsItem)this.Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
            crystalReportViewer1.ReportSource = employeeDetailsReport1;
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire only once.
            timer1.Enabled = false;
            ConfigureCrystalReports(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID), _dbcon);
        }

        private void ReportEmployeeDetails_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;
            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            // Marking the event handled replaces the viewer's own refresh with a refill using the
            // operator's current group list.
            e.Handled = true;

            ConfigureCrystalReports(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID), _dbcon);
        }
    }
}
