/*
 * Builds a work-history days-details report for a date range and filter, and shows it in a Crystal
 * Reports viewer. The constructor unpacks the filter, connection, dates and id from a parameter
 * array. Load starts a timer whose tick runs the report build once, about 150 ms later. The build
 * opens the connection if needed and fills the dataset, while a progress callback drives the main
 * form's status bar. On success it binds and localizes the report; the viewer's refresh button
 * reruns the same build.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using Dratara.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
  public partial class ReportWorkHistoryDaysDetails : UserControl
  {
    private TimeAndAttendance.Reports.EmployeesReportFilter _filter;
    private DateTime _fromDateTime;
    private DateTime _toDateTime;
    private int _objectID;

    /// <summary>
    /// The parameterized constructor replaces this connection with the one it is passed.
    /// </summary>
    private OleDbConnection _dbcon =
      new OleDbConnection(MainForm.GetDatabaseConnectionString());

    #region [ Constructors ]
    public ReportWorkHistoryDaysDetails()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Expects [0] filter, [1] connection, [2] from date, [3] to date and [4] object id; [4] is not
    /// read for All. For any other filter value, the dates and id keep their defaults.
    /// </summary>
    public ReportWorkHistoryDaysDetails(object[] parameters)
    {
      InitializeComponent();

      _filter = (TimeAndAttendance.Reports.EmployeesReportFilter)parameters[0];
      _dbcon = (OleDbConnection)parameters[1];

      switch (_filter)
      {
        case TimeAndAttendance.Reports.EmployeesReportFilter.All:
          _fromDateTime = (DateTime)parameters[2];
          _toDateTime = (DateTime)parameters[3];
          // -1 stands for no single group or employee.
          _objectID = -1;
          crystalReportViewer1.DisplayGroupTree = true;
          break;
        case TimeAndAttendance.Reports.EmployeesReportFilter.OneGroup:
          _fromDateTime = (DateTime)parameters[2];
          _toDateTime = (DateTime)parameters[3];
          _objectID = (int)parameters[4];
          crystalReportViewer1.DisplayGroupTree = true;
          break;
        case TimeAndAttendance.Reports.EmployeesReportFilter.OneEmployee:
          _fromDateTime = (DateTime)parameters[2];
          _toDateTime = (DateTime)parameters[3];
          _objectID = (int)parameters[4];
          // A single employee's report has nothing to navigate by group, so the tree is hidden.
          crystalReportViewer1.DisplayGroupTree = false;
          break;
      }
    }

    #endregion

    private void timer1_Tick(object sender, EventArgs e)
    {
      // Disabled first so that each enabling of the timer leads to only one build.
      timer1.Enabled = false;
      ConfigureCrystalReports();
    }

    private void TryOpenDBConnection()
    {
      // Covers a null connection passed in the parameter array.
      if (_dbcon == null)
      {
        _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
      }

      if (_dbcon.State == System.Data.ConnectionState.Closed)
      {
        _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
        _dbcon.Open();
      }
    }

    private void ConfigureCrystalReports()
    {
      try
      {
        TryOpenDBConnection();

        // A false result shows a message and a status text and returns, leaving the viewer's
        // current report source unchanged. The finally block still refreshes the status.
        if (!reportEmplWorkHistRepDataSet1.FillDataSet(
          TimeAndAttendance.Reports.RCPMasterReportType.EmplWorkHistDaysDetails, _filter, (List<int>)null,
          _fromDateTime, _toDateTime, _objectID,
          new DataSets.ReportWHProgressEvent(ReportProgressHandler), _dbcon, true))
        {
          MessageBox.Show(
            Strings.Misc.m546,
            Strings.Misc.m097,
            MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk);

          MainForm.StatusLabel.Text = Strings.Misc.m545;

          return;
        }

        workHistoryDaysDetailsReport1.SetDataSource(reportEmplWorkHistRepDataSet1);

        // Casting Parent requires the control to be hosted in a TabbedDocsItem by this point.
        TimeAndAttendance.Reports.WorkHistoryDaysDetailsReportLocalize.SetLocalizedStrings(
          workHistoryDaysDetailsReport1,
          _fromDateTime, _toDateTime,
          ((TabbedDocsItem)(object)this.Parent).Title,
          MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

        crystalReportViewer1.ReportSource = workHistoryDaysDetailsReport1;

        MainForm.StatusLabel.Text = Strings.Misc.m226;
      }
      catch
      {
        // The error status is set, then the exception is rethrown to the caller.
        MainForm.StatusLabel.Text = Strings.Misc.m517;
        throw;
      }
      finally
      {
        MainForm.RefreshStatus();
      }
    }

    private void ReportWorkHistoryDaysDetails_Load(object sender, EventArgs e)
    {
      // Skips loading in the designer and before the application has started.
      if (DesignMode || !Program.ApplicationStarted)
        return;

      timer1.Enabled = true;
    }

    private void crystalReportViewer1_ReportRefresh(object source, CrystalDecisions.Windows.Forms.ViewerEventArgs e)
    {
      // Marked handled so the viewer does not refresh by itself; the dataset is refilled instead.
      e.Handled = true;
      ConfigureCrystalReports();
    }

    private void ReportProgressHandler(int current, int count, string newStatusText,
      bool addToListBox, ref bool breakImporting)
    {
      // Maximum is set before Value so that a new value is never above the old maximum, for
      // example current 3 of count 10.
      MainForm.StatusProgressBar.Maximum = count;
      MainForm.StatusProgressBar.Value = current;
      MainForm.StatusProgressBar.Visible = (count > 0);

      if (newStatusText != null)
        MainForm.StatusLabel.Text = newStatusText;

      MainForm.RefreshStatus();
    }
  }
}
