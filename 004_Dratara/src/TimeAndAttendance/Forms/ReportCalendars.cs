/*
 * A user control that shows calendar reports in a Crystal Reports viewer. The constructor stores a
 * filter, a connection and IDs taken from a parameter array. On load it starts a one-shot timer,
 * and the tick builds the report: it opens the connection, fills the report dataset, binds the
 * main report and two subreports, sets localized strings and hands the report to the viewer. A
 * viewer refresh goes through that same build path.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;
using Dratara.Windows.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;


namespace Dratara.TimeAndAttendance.Forms
{
	public class ReportCalendars : System.Windows.Forms.UserControl
	{
		private CalendarsReport calendarsReport;

		private ReportMonthCalendarsDataSet reportMonthCalendarsDataSet;

		private CrystalReportViewer crystalReportViewer1;

		private CalendarsDataSet calendarsDataSet;

		private Timer timer1;

		private System.ComponentModel.IContainer components = null;

		private int _objectID;

		private int _employeeID;

		private CalendarsReportFilter _filter;

		private OleDbConnection _dbcon;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCalendars));
			this.calendarsReport = new Dratara.TimeAndAttendance.Reports.CalendarsReport();
			this.reportMonthCalendarsDataSet = new Dratara.TimeAndAttendance.DataSets.ReportMonthCalendarsDataSet();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.calendarsDataSet = new Dratara.TimeAndAttendance.DataSets.CalendarsDataSet();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.reportMonthCalendarsDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).BeginInit();
			this.SuspendLayout();
			// 
			// reportMonthCalendarsDataSet
			// 
			this.reportMonthCalendarsDataSet.DataSetName = "ReportMonthCalendarsDataSet";
			this.reportMonthCalendarsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
			// calendarsDataSet
			// 
			this.calendarsDataSet.DataSetName = "CalendarsDataSet";
			this.calendarsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// timer1
			// 
			this.timer1.Interval = 150;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ReportCalendars
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "ReportCalendars";
			this.Load += new System.EventHandler(this.ReportCalendars_Load);
			((System.ComponentModel.ISupportInitialize)(this.reportMonthCalendarsDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		//
		// default constructor for windows forms designer
		//
		public ReportCalendars()
		{
			InitializeComponent();
			
		}
	
		/// <summary>
		/// Parameters are read by position: [0] the filter, [1] the connection, [2] the object ID
		/// for every filter but All, and [3] the employee ID for EmployeeCalendar only. Any other
		/// filter value leaves _dbcon null, and TryOpenDBConnection then creates a connection.
		/// </summary>
		public ReportCalendars(object[] parameters)
		{
			InitializeComponent();

			_filter = (CalendarsReportFilter)parameters[0];
			_employeeID = -1;

			switch (_filter)
			{
				case CalendarsReportFilter.All:
					_dbcon = (OleDbConnection)parameters[1];
					// Only the All filter shows the group tree.
					crystalReportViewer1.DisplayGroupTree = true;
					break;

				case CalendarsReportFilter.Year:
					_dbcon = (OleDbConnection)parameters[1];
					_objectID = (int)parameters[2];
					crystalReportViewer1.DisplayGroupTree = false;
					break;

				case CalendarsReportFilter.OneCalendar:
					_dbcon = (OleDbConnection)parameters[1];
					_objectID = (int)parameters[2];
					crystalReportViewer1.DisplayGroupTree = false;
					break;

				case CalendarsReportFilter.EmployeeCalendar:
					_dbcon = (OleDbConnection)parameters[1];
					_objectID = (int)parameters[2];
					_employeeID = (int)parameters[3];
					crystalReportViewer1.DisplayGroupTree = false;
					break;
			}
		}

		/// <summary>
		/// A passed-in connection is reused. If it is closed, its connection string is reset from
		/// MainForm before it is opened.
		/// </summary>
		private void TryOpenDBConnection()
		{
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

		private void TryCloseDBConnection()
		{
			if (_dbcon == null)
				return;
			if (_dbcon.State == ConnectionState.Open)
			{
				_dbcon.Close();
			}
		}

		//
		// called immediately before control getting visible
		//
		private void ReportCalendars_Load(object sender, System.EventArgs e)
		{
			// In the designer, or before the application has started, no timer runs, so no query
			// is made.
			if ((this.DesignMode) || (!Program.ApplicationStarted))
				return;

			timer1.Enabled = true;
		}

		
		private void ConfigureCrystalReports()
		{
			TryOpenDBConnection();

			reportMonthCalendarsDataSet.FillDataSet(_filter, _objectID, _employeeID, _dbcon);
			calendarsReport.SetDataSource(reportMonthCalendarsDataSet.CalendarsDataSet);
			// The subreport names must match the report's subreports; each gets the whole dataset,
			// while the main report gets only its CalendarsDataSet part.
			calendarsReport.Subreports["CalendarDaysReport.rpt"].SetDataSource(reportMonthCalendarsDataSet);
			calendarsReport.Subreports["CalendarDayTypesReport.rpt"].SetDataSource(reportMonthCalendarsDataSet);

			// Parent must be a TabbedDocsItem, or this cast throws.
			CalendarsReportLocalize.SetLocalizedStrings(calendarsReport, ((TabbedDocsItem)Parent).Title,
				MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

			crystalReportViewer1.ReportSource = calendarsReport;
		}


		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is disabled first so the report is built once, about 150 ms after load.
			timer1.Enabled = false;
			ConfigureCrystalReports();
		}

		private void crystalReportViewer1_ReportRefresh(object source, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
		{
			// Setting Handled stops the viewer's own refresh; the data is queried again instead.
			e.Handled = true;

			ConfigureCrystalReports();
		}
	}
}
