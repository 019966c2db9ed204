/*
 * Hosts a Crystal Reports viewer that shows the control points read through the given connection.
 * Loading is deferred: the Load handler starts a 150 ms timer, and its tick fills the data set,
 * binds it to the report, sets localized strings from the parent tab's title and hands the report
 * to the viewer. The viewer's refresh button reruns the same steps in place of its own refresh.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Dratara.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The report of all control points, a document of MainForm; parameters[0] is the data file's
    /// connection.
    /// </summary>
    public class ReportControlPoints : UserControl
    {
        private readonly OleDbConnection _dbcon;
        private CrystalReportViewer crystalReportViewer1;
        private ControlPointsDataSet controlPointsDataSet1;
        private ControlPointsReport controlPointsReport1;
        private Timer timer1;

        public ReportControlPoints(object[] parameters)
        {
            _dbcon = (OleDbConnection)parameters[0];
            crystalReportViewer1 = new CrystalReportViewer { Name = "crystalReportViewer1", Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            crystalReportViewer1.ReportRefresh += crystalReportViewer1_ReportRefresh;
            controlPointsDataSet1 = new ControlPointsDataSet();
            controlPointsReport1 = new ControlPointsReport();
            timer1 = new Timer { Interval = 150 };
            timer1.Tick += timer1_Tick;
            Controls.Add(crystalReportViewer1);
            Name = "ReportControlPoints";
            Load += ReportControlPoints_Load;
        }

        private void ConfigureCrystalReports()
        {
            // Clears the data set first so that a refresh replaces the rows instead of adding to
            // the previous load.
            controlPointsDataSet1.Clear();
            controlPointsDataSet1.ControlPoints.Merge(ControlPointsDataSet.GetControlPointsTableAdapter(_dbcon).GetData());
            controlPointsReport1.SetDataSource(controlPointsDataSet1);
            // Parent must be a TabbedDocsItem at this point, or the cast throws.
            ControlPointsReportLocalize.SetLocalizedStrings(controlPointsReport1, ((TabbedDocsItem)Parent).Title, MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
            crystalReportViewer1.ReportSource = controlPointsReport1;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled first so that it fires only once per load.
            timer1.Enabled = false;
            ConfigureCrystalReports();
        }

        private void ReportControlPoints_Load(object sender, EventArgs e)
        {
            // In the designer, or before the program has started, nothing is loaded.
            if (DesignMode || !Program.ApplicationStarted) return;
            timer1.Enabled = true;
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
            // Setting Handled stops the viewer's own refresh; the data is reloaded from the
            // connection instead.
            e.Handled = true;
            ConfigureCrystalReports();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer1.Dispose();
                controlPointsReport1.Dispose();
                controlPointsDataSet1.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
