/*
 * Shows an events report in a Crystal Reports viewer for a date range, filtered to all events, one
 * group, one employee or one control point. The constructors set the filter, range, sort code and
 * connection. Load only starts a 150 ms timer, whose first tick turns itself off and runs
 * ConfigureCrystalReports once. That method fills the dataset for the filter, binds it to the
 * report, sets localized header strings using the host tab's title and hands the report to the
 * viewer. A viewer refresh repeats the same steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;

using CrystalDecisions.Windows.Forms;

using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.Windows.Forms;
using System.Data.OleDb;


namespace Dratara.TimeAndAttendance.Forms
{
    public class ReportEvents : UserControl
    {
        private CrystalReportViewer crystalReportViewer1;
        private EventsReport passByControlPointsReport1;
        private EventsViewDataSet passEventsViewDataSet1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        DateTime _fromDateTime;
        DateTime _toDateTime;
        EventsReportFilter _filter;
        /// <summary>
        /// Sort code from FindSortedOrderAndDirection, read only by the All, Group and default
        /// fills.
        /// </summary>
        int _howSorted;
        /// <summary>
        /// Id whose meaning follows _filter: the group for Group, the employee for Employee, the
        /// control point for ControlPoint.
        /// </summary>
        int _param;
        OleDbConnection _dbcon;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEvents));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.passByControlPointsReport1 = new Dratara.TimeAndAttendance.Reports.EventsReport();
            this.passEventsViewDataSet1 = new Dratara.TimeAndAttendance.DataSets.EventsViewDataSet();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.passEventsViewDataSet1)).BeginInit();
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
            // passEventsViewDataSet1
            // 
            this.passEventsViewDataSet1.DataSetName = "EventsViewDataSet";
            this.passEventsViewDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ReportEvents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportEvents";
            this.Load += new System.EventHandler(this.ReportEvents_Load);
            ((System.ComponentModel.ISupportInitialize)(this.passEventsViewDataSet1)).EndInit();
            this.ResumeLayout(false);
        }

        public ReportEvents()
        {
            InitializeComponent();

            _fromDateTime = DateTime.MinValue;
            _toDateTime = DateTime.MaxValue;
            _filter = EventsReportFilter.All;

            // Builds its own connection from MainForm's connection string. The other constructor
            // uses the one the caller passes in.
            _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
        }

        /// <summary>
        /// Expects [0] filter, [1] OleDbConnection, [2] from date and [3] to date. For All, [4] and
        /// [5] optionally give the sorted DataGridViewColumn and its direction. For other filters,
        /// [4] is the int id and [5] and [6] are the column and direction. A value of the wrong
        /// type throws InvalidCastException at its cast.
        /// </summary>
        public ReportEvents(object[] parameters)
        {
            InitializeComponent();

            _filter = (EventsReportFilter)parameters[0];

            _dbcon = (OleDbConnection)parameters[1];

            DataGridViewColumn dgvc; ListSortDirection sd; 
            if (_filter == EventsReportFilter.All)
            {
                if (parameters.Length > 4)
                {
                    dgvc = (DataGridViewColumn)parameters[4]; sd = (ListSortDirection)parameters[5];
                    _howSorted = FindSortedOrderAndDirection(dgvc.Index, sd);
                }
                else
                {
                    // With column 0 the direction has no effect, since FindSortedOrderAndDirection
                    // returns 0 for column 0 before looking at it.
                    sd = (ListSortDirection)SortOrder.Descending;
                    _howSorted = FindSortedOrderAndDirection(0,sd);
                }
            }
            _fromDateTime = (DateTime)parameters[2];
            _toDateTime = (DateTime)parameters[3];

            if (_filter != EventsReportFilter.All)
            {

                _param = (int)parameters[4];
                if (parameters.Length > 4)
                {
                    dgvc = (DataGridViewColumn)parameters[5]; sd = (ListSortDirection)parameters[6];
                    _howSorted = FindSortedOrderAndDirection(dgvc.Index, sd);
                }
                else
                {
                    sd = (ListSortDirection)SortOrder.Descending;
                    _howSorted = FindSortedOrderAndDirection(0, sd);
                }
            }
        }

        /// <summary>
        /// Column 0 or a negative column gives 0. Column n gives 2n-1, plus 1 when descending, so
        /// ascending codes are odd and descending ones even. For example, column 3 descending gives
        /// 2*3-1+1 = 6 and ascending gives 5.
        /// </summary>
        private int FindSortedOrderAndDirection(int sortColumnNumber, ListSortDirection direction)
        {
            if (sortColumnNumber == 0) return 0;
            if (sortColumnNumber > 0)
            {
                int d = 0;
                if (direction == ListSortDirection.Ascending)
                {
                    d = 0;
                }
                else if (direction == ListSortDirection.Descending)
                {
                    d = 1;
                }

                return (2 * sortColumnNumber - 1 + d);
            }
            return 0;
        }
        private void ConfigureCrystalReports()
        {
            switch (_filter)
            {
                case EventsReportFilter.All: passEventsViewDataSet1.FillViewDataSet
                    (_fromDateTime, _toDateTime, null, _howSorted, MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID), MainForm.IsOperatorAdmin, _dbcon); break;
                case EventsReportFilter.Group: passEventsViewDataSet1.FillViewDataSet(_fromDateTime, _toDateTime, _param, _howSorted, MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID), MainForm.IsOperatorAdmin, _dbcon); break;
                case EventsReportFilter.Employee: passEventsViewDataSet1.FillViewDetailsDataSet(_fromDateTime, _toDateTime, _param, _dbcon); break;
                case EventsReportFilter.ControlPoint: passEventsViewDataSet1.FillViewByControlPointDataSet(_fromDateTime, _toDateTime, _param, _dbcon); break;
                default: passEventsViewDataSet1.FillViewDataSet(_fromDateTime, _toDateTime, null, _howSorted, MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID), MainForm.IsOperatorAdmin, _dbcon); break;
            }

            passByControlPointsReport1.SetDataSource(passEventsViewDataSet1);

            // The parent must be a TabbedDocsItem because its Title is read through a cast. Any
            // other parent throws InvalidCastException, and no parent throws
            // NullReferenceException.
            EventsReportLocalize.SetLocalizedStrings(passByControlPointsReport1, _fromDateTime, _toDateTime,
                ((TabbedDocsItem)this.Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
            crystalReportViewer1.ReportSource = passByControlPointsReport1;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void ReportEvents_Load(object sender, EventArgs e)
        {
            // Skipped in the designer and before the program has started, so no database query
            // runs there.
            if (this.DesignMode || !Program.ApplicationStarted) return;

            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            // Handled is set so the viewer skips its own refresh. The dataset is re-filled from
            // the database and rebound instead.
            e.Handled = true;
            ConfigureCrystalReports();
        }
    }

}
