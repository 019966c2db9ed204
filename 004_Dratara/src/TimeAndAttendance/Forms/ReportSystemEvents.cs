/*
 * A user control that shows a Crystal Reports view of system events for a date range and filter.
 * The constructors take the filter, connection, dates, an optional filter value and an optional
 * grid sort, and encode the sort as one number. On load, a one-shot timer fills the dataset, binds
 * it, localizes the report and passes it to the viewer. The viewer's refresh repeats that same
 * build.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportSystemEvents : UserControl
    {
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private EventsReportFilter _filter;

        private int _howSorted;
        private int _param;

        private OleDbConnection _dbcon;

        /// <summary>
        /// Without parameters, the report covers every date with the All filter and builds its own
        /// connection from the main form's connection string; the connection is not opened here.
        /// </summary>
        public ReportSystemEvents()
        {
            InitializeComponent();
            _fromDateTime = DateTime.MinValue;
            _toDateTime = DateTime.MaxValue;
            _filter = EventsReportFilter.All;
            _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
        }
        /// <summary>
        /// Expected layout: [0] filter, [1] connection, [2] from, [3] to. For All, [4] and [5] are
        /// an optional sort column and direction. For other filters, [4] is an int filter value,
        /// with an optional column at [5] and direction at [6]. The column and direction must come
        /// as a pair, since only the array length is checked.
        /// </summary>
        public ReportSystemEvents(object[] parameters)
        {
            InitializeComponent();
            _filter = (EventsReportFilter)parameters[0];
            _dbcon = (OleDbConnection)parameters[1];
            
            if(_filter == EventsReportFilter.All)
            {
                if(parameters.Length > 4)
                {
                    DataGridViewColumn clsortcol = (DataGridViewColumn)parameters[4];
                    ListSortDirection clsortdir = (ListSortDirection)parameters[5];
                    _howSorted = FindSortedOrderAndDirection(clsortcol.Index, clsortdir);
                }
                else
                {
                    // With column 0, FindSortedOrderAndDirection returns 0 before reading the
                    // direction, so this default means no sort.
                    ListSortDirection clsortdir = (ListSortDirection)SortOrder.Descending;
                    _howSorted = FindSortedOrderAndDirection(0, clsortdir);
                }
            }
            
            _fromDateTime = (DateTime)parameters[2];
            _toDateTime = (DateTime)parameters[3];
            
            if(_filter != EventsReportFilter.All)
            {
                _param = (int)parameters[4];
                if(parameters.Length > 5)
                {
                    DataGridViewColumn clsortcol = (DataGridViewColumn)parameters[5];
                    ListSortDirection clsortdir = (ListSortDirection)parameters[6];
                    _howSorted = FindSortedOrderAndDirection(clsortcol.Index, clsortdir);
                }
                else
                {
                    ListSortDirection clsortdir = (ListSortDirection)SortOrder.Descending;
                    _howSorted = FindSortedOrderAndDirection(0, clsortdir);
                }
            }
        }

        /// <summary>
        /// Maps a column index and direction to the codes listed below: 2*column-1 for ascending
        /// and one more for descending. For example, column 2 descending gives 2*2-1+1 = 4; column
        /// 0 or a negative index gives 0.
        /// </summary>
        private int FindSortedOrderAndDirection(int sortColumnNumber, ListSortDirection direction)
        {
            // 1 - date
            // 2 - date descending
            // 3 - event
            // 4 - event descending
            // 5 - person
            // 6 - person descending
            // 7 - controlpoint
            // 8 - controlpoint descending
            // 9 - controlpoint full name
            // 0 - no sort

            if (sortColumnNumber == 0)
                return 0; // nothing to sort
            else if (sortColumnNumber > 0)
            {
                int j = 0;
                if (direction == ListSortDirection.Ascending)
                {
                    j = 0;
                }
                else if (direction == ListSortDirection.Descending)
                {
                    j = 1;
                }


                return 2 * sortColumnNumber - 1 + j;
            }
            else
                return 0;
        }
        
        /// <summary>
        /// Only the ControlPoint filter fills the dataset here, with _param as its value; other
        /// filters bind the dataset as it stands. The Parent cast requires the control to be hosted
        /// in a TabbedDocsItem, whose title goes into the report.
        /// </summary>
        private void ConfigureCrystalReports()
        {
            switch(_filter)
            {
                case EventsReportFilter.All:
                    break;
                case EventsReportFilter.Group:
                    break;
                case EventsReportFilter.Employee:
                    break;
                case EventsReportFilter.ControlPoint:
                    systemEventsDataSet.FillViewByControlPointDataSet(_fromDateTime, _toDateTime, _param, _dbcon);
                    break;
            }

            systemEventsReport1.SetDataSource(systemEventsDataSet);

            SystemEventsReportLocalize.SetLocalizedStrings(systemEventsReport1, _fromDateTime, _toDateTime, ((Dratara.Windows.Forms.TabbedDocsItem)Parent).Title,
                 MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

            crystalReportViewer1.ReportSource = systemEventsReport1;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the build runs only once, 150 ms after Load, on the UI thread.
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }
        private void ReportEvents_Load(object sender, EventArgs e)
        {
            // Builds no report in the designer or before the application has finished starting.
            if (DesignMode || !Program.ApplicationStarted)
                return;
            timer1.Enabled = true;
        }
        private void crystalReportViewer1_ReportRefresh(object source, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
        {
            // Marks the refresh as handled so the viewer skips its own refresh, then rebuilds the
            // report from the database.
            e.Handled = true;
            ConfigureCrystalReports();
        }
    }
}
