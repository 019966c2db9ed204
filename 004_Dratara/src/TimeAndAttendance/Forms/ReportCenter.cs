/*
 * Shows per-employee work-time totals from a generated or imported data source in a read-only
 * grid, with two checked lists that choose the visible columns and the groups whose employees are
 * listed, plus print preview and per-employee cards. Load arms timer1, and each tick runs
 * FillDataSet, which reloads the column list, the results dataset, the metric row, the stored
 * report headers and the group list, then refreshes the labels and column visibility.
 * _filterSelectionInProgress is shared by the loaders and the ItemCheck handlers, so bulk changes
 * to the lists do not start a refilter on every item. Generating or importing a data source first
 * checks, then sets to false, a GenerationIsEnabled flag in the database, and sets it back to true
 * afterwards. An import runs on backgroundWorker1 while timer2 polls progress into a modal
 * WaitForm.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.ComponentModel;
using System.Globalization;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Data;
using System.Data;
using System.Threading;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The parameterless constructor leaves _dbcon and _uvds null, so every method that queries the
    /// database or reads _uvds needs one of the other two constructors.
    /// </summary>
    public class ReportCenter : UserControl
    {
        /// <summary>
        /// The six *ToPrint fields hold header text after ReplaceKeyWords has substituted the
        /// period placeholders; PrepareHeadersAndColumns copies them into the print component.
        /// </summary>
        private string _reportTitleToPrint = String.Empty; //not saved to DB
        private string _reportSubtitle1ToPrint = String.Empty; //not saved to DB
        private string _reportSubtitle2ToPrint = String.Empty; //not saved to DB
        private string _reportSubtitle3ToPrint = String.Empty; //not saved to DB
        private string _pageTitleToPrint = String.Empty; //not saved to DB
        private string _pageFootertoPrint = String.Empty; //not saved to DB

        /// <summary>
        /// The six *ToDb fields hold header text as stored in UniversalReportHeaders, placeholders
        /// included, so the header dialog edits the template and not its substituted form.
        /// </summary>
        private string _reportTitleToDb = String.Empty; //saved to DB
        private string _reportSubtitle1ToDb = String.Empty; //saved to DB
        private string _reportSubtitle2ToDb = String.Empty; //saved to DB
        private string _reportSubtitle3ToDb = String.Empty; //saved to DB
        private string _pageTitleToDb = String.Empty; //saved to DB
        private string _pageFooterToDb = String.Empty; //saved to DB

        /// <summary>
        /// Target path for a generated data source, kept in user settings between sessions and
        /// shown after _locHeader in the menu caption.
        /// </summary>
        private string _repFileName = String.Empty;
        /// <summary>
        /// The menu item's original caption, captured once in Load, so that each path change can
        /// rebuild "caption:path" instead of appending to an already changed caption.
        /// </summary>
        private string _locHeader = String.Empty;
        private UniversalDSManager _uvds;
        /// <summary>
        /// Metric row read by FillDataSet; while it is null the period and path label getters
        /// return empty strings.
        /// </summary>
        private TaWorkHistoryMetric _themetric = null;
        private WorkHistoryMetricDataLayer _themetricdatalayer = null;
        /// <summary>
        /// While true, both ItemCheck handlers return at once; the loaders and link handlers set it
        /// around programmatic SetItemChecked calls.
        /// </summary>
        private bool _filterSelectionInProgress = false;
        /// <summary>
        /// Result code of the last import, reset to -2 before each run, written on the worker
        /// thread and read by RunWorkerCompleted, which acts on 0, -1 and -5 and treats any other
        /// value like -1.
        /// </summary>
        private int _loadingreslt = -2;
        /// <summary>
        /// One WaitForm instance is reused for every import and shown modally while the worker
        /// runs.
        /// </summary>
        private WaitForm _wf = new WaitForm();
        /// <summary>
        /// File chosen in the import dialog; set on the UI thread before RunWorkerAsync and read by
        /// DoWork.
        /// </summary>
        private string _dataSourceFileName = String.Empty;
        private OleDbConnection _dbcon = null;
        private CultureInfo _ci;
        public ReportCenter()
        {
            InitializeComponent();
            _dbcon = null;
            _uvds = null;

        }

        public ReportCenter(OleDbConnection dbcon)
        {
            InitializeComponent();           
            _dbcon = dbcon;            
            _uvds = new UniversalDSManager(_dbcon);

        }

        /// <summary>
        /// Only param[0] is read, and it must be an OleDbConnection, or the cast throws before
        /// _uvds is created.
        /// </summary>
        public ReportCenter(object[] param)
        {
            InitializeComponent();
            _dbcon = (OleDbConnection)param[0];            
            _uvds = new UniversalDSManager(_dbcon);

        }

        /// <summary>
        /// Returns early in the designer or before the application has started, so no settings or
        /// database work happens there.
        /// </summary>
        private void ReportCenter_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;
            _repFileName = Dratara.Properties.Settings.Default.ReportCenterSourceFileName;
            _locHeader = setDataSourceFileLocationToolStripMenuItem.Text;
            _ci = new CultureInfo(Dratara.Properties.Settings.Default.UICultureName); 
            setDataSourceFileLocationToolStripMenuItem.Text = String.Format("{0}:{1}",_locHeader, _repFileName);
            // The first FillDataSet runs on a later timer tick (interval 150 ms) and not inside
            // Load itself.
            timer1.Enabled = true;
        }

        /// <summary>
        /// timer1 serves as a one-shot trigger for a full reload; Load, the refresh menu item,
        /// generation and a successful import all re-enable it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first, so that a slow FillDataSet does not receive another tick and run
            // again.
            timer1.Enabled = false;            
            FillDataSet();
            // The group-cards button is enabled only when the binding source holds at least one
            // aggregated row.
            toolStripButton3.Enabled = workHistoryResultsBindingSource1.Count > 0;
        }








        /// <summary>
        /// Returns empty until a metric row exists. Otherwise the text is built from the metric's
        /// DatabasePath: when it equals MainForm.DataFileName it is placed into the m824 format,
        /// and otherwise the XML archive path is appended in parentheses, e.g. "D:\a.mdb" with
        /// archive "D:\a.xml" gives "D:\a.mdb (D:\a.xml)".
        /// </summary>
        private string GetDSDBPath()
        {
            string path = String.Empty;

            try
            {
                path = _uvds.DatabasePath;
                if (path == String.Empty)
                {
                    path = workHistory_Results1.WorkHistoryMetric[0].DatabasePath;
                }
            }
            catch
            {
                path = Strings.Misc.m043; ;
            }



            if (_themetric == null) return String.Empty;
            path = _themetric.DatabasePath;

            if (path == MainForm.DataFileName)
            {
                path = String.Format(Strings.Misc.m824, path);
            }
            else
            {
                string xmlPath = _uvds.XMLArchive;
                path = String.Format("{0} ({1})", path, xmlPath);
            }


            return path;

        }

        /// <summary>
        /// Besides building label text, this copies the metric's begin date into _uvds.StartDate,
        /// which the employee card methods later pass on; the period therefore exists only after
        /// FillDataSet has called this getter.
        /// </summary>
        private string GetDSTimePeriodStartLbl()
        {
            if (_themetric == null) return String.Empty;
            _uvds.StartDate = _themetric.BeginDate;
            return _themetric.BeginDate.ToString();
        }

        /// <summary>
        /// Same pattern for the end date: _uvds.EndDate is set here as a side effect and is read
        /// later by ShowIndividualWorkRecord and ShowGroupOfIndividualWorkRecord.
        /// </summary>
        private string GetDSTimePeriodEndLbl()
        {
            if (_themetric == null) return String.Empty;
            _uvds.EndDate = _themetric.EndDate;
            return _themetric.EndDate.ToString();
        }

        /// <summary>
        /// Combines the metric's generation date and operator name through the m825 format; any
        /// exception, including a null _themetric, yields the m043 text instead.
        /// </summary>
        private string GetOperatorLbl()
        {

            string s = String.Empty;

            try
            {
                s = _themetric.GenerationDate.ToString();
                s = String.Format(Strings.Misc.m825, s, _themetric.OperatorName);
            }
            catch
            {
                s = Strings.Misc.m043;
            }


            return s;

        }

        /// <summary>
        /// Joins, in table order, the names of groups whose GroupID is in groupsVisible, separated
        /// by ", ". For rows A(1), B(2), C(3) and groupsVisible {1, 3} the result is "A, C"; an
        /// empty list gives ""; any exception gives m043.
        /// </summary>
        private string GetGroupsDataLbl(List<int> groupsVisible)
        {
            string s = String.Empty;
            int counter = 0;

            try
            {
                foreach (DataSets.WorkHistory_Results.WorkHistoryTxt_GroupNamesRow row in workHistory_Results1.WorkHistoryTxt_GroupNames)
                {
                    if (groupsVisible.Contains(row.GroupID))
                    {
                        if (counter == 0) s = row.GroupName;
                        else if (counter > 0 && counter < workHistory_Results1.WorkHistoryTxt_GroupNames.Count)
                            s = String.Format("{0}, {1}", s, row.GroupName);
                        counter++;
                    }
                }
            }
            catch
            {
                s = Strings.Misc.m043;
            }

            return s;
        }



        /// <summary>
        /// Full reload. The order matters: results must be filled before GetReportHeadersFromDB,
        /// because ReplaceKeyWords reads WorkHistoryMetric[0], and column DisplayIndex values must
        /// be set by FillColumns before ShowFilteredDataGridColumns matches on them.
        /// </summary>
        private void FillDataSet()
        {
            // Suppresses both ItemCheck handlers while FillColumns and FillGroups call
            // SetItemChecked for every item; otherwise each call would refilter the view.
            _filterSelectionInProgress = true;
            MainForm.SetWaitCursor(true);
            // A new data layer is made on each reload, bound to the control's current connection.
            _themetricdatalayer = new WorkHistoryMetricDataLayer { DbCon = _dbcon };
            FillColumns();
            workHistory_Results1.FillDataSet(_dbcon, MainForm.OperatorID);
            _themetric = _themetricdatalayer.GetWorkHistoryMetric();
            GetReportHeadersFromDB();  //Set Headers (RAPORT, OKRES, ITD) in ReportViewer and for printing as well
            FillGroups();
            MainForm.SetWaitCursor(false);
            DataSourceDBPathLbl.Text = GetDSDBPath();
            xmlArchPath.Text = _uvds.XMLArchive;
            timePeriodStartlbl.Text = GetDSTimePeriodStartLbl(); //uwaga Wartość linka musi być ustalona przed wyświetleniem w labelu
            timeperiodEndLbl.Text = GetDSTimePeriodEndLbl(); //uwaga Wartość linka musi być ustalona przed wyświetleniem w labelu
            groupsTxtBx.Text = GetGroupsDataLbl(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID));
            dsOperatorLbl.Text = GetOperatorLbl();
            // Visibility is applied last, from the checked items FillColumns has just restored
            // from the database.
            List<UniversalReportColumn> columnsIDFilter = GetColumnsFilter();
            ShowFilteredDataGridColumns(columnsIDFilter);
            _filterSelectionInProgress = false;
            
        }

        /// <summary>
        /// Rebuilds the column checklist from the UniversalReportColumns table in table order. Each
        /// row gives a header title, a display position and a checked state, and the grid column
        /// named in WorkHistoryResultColumnName is moved to that display position.
        /// </summary>
        private void FillColumns()
        {
            availableColumnsChkListBox.Items.Clear();

            UniversalReportColumnsDataSet.UniversalReportColumnsDataTable dt = new UniversalReportColumnsDataSet.UniversalReportColumnsDataTable();
            UniversalReportColumnsDataSet.GetUniversalReportColumnsTableAdapter(this._dbcon).Fill(dt);
            foreach (UniversalReportColumnsDataSet.UniversalReportColumnsRow row in dt)
            {
                string hdr = String.Empty;
                // A null HeaderTitle makes the typed row accessor throw, so the item keeps an
                // empty header.
                try
                {
                    hdr = row.HeaderTitle;
                }
                catch
                {
                    //nic wiecej
                }
                UniversalReportColumn uc = new UniversalReportColumn(hdr, row.DataGridIdx, row.IsChecked);
                // A column name that is not in the grid throws on the indexer; that row then only
                // affects the checklist and not the grid order.
                try
                {
                    dataGridView1.Columns[row.WorkHistoryResultColumnName].DisplayIndex = row.DataGridIdx;
                }
                catch
                {
                }

                availableColumnsChkListBox.Items.Add(uc);
                availableColumnsChkListBox.SetItemChecked(availableColumnsChkListBox.Items.Count - 1, uc.IsChecked);
            }
        }

        /// <summary>
        /// Lists every group of the loaded results as checked, then filters the view by the checked
        /// IDs. Right after a load the filter therefore covers all groups, and any earlier group
        /// selection is lost.
        /// </summary>
        private void FillGroups()
        {

            availableGroupsCheckBoxList.Items.Clear();
            //on entry all checked
            foreach (DataSets.WorkHistory_Results.WorkHistoryTxt_GroupNamesRow row in workHistory_Results1.WorkHistoryTxt_GroupNames)
            {
                ReportWizardForm.GroupItem gItem = new ReportWizardForm.GroupItem(row.GroupName, row.GroupUniqueId);
                availableGroupsCheckBoxList.Items.Add(gItem);
                availableGroupsCheckBoxList.SetItemChecked(availableGroupsCheckBoxList.Items.Count - 1, true);
            }

            //wczytanie wg ustalonych w checklist filtrów
            List<int> groupsIDFilter = GetGroupsIDFilter();
            workHistory_Results1.FillViewDataSet(groupsIDFilter, _dbcon, MainForm.OperatorID);
        }



        /// <summary>
        /// Formats cells for display only; the bound values stay numeric.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A column index of -1 is the row header, which has no column name.
            if (e.ColumnIndex == -1) return;
            string colName = dataGridView1.Columns[e.ColumnIndex].Name;

            // FirstLastName is bound to LastName, and the cell after it in Columns order is Imię,
            // bound to FirstName, so the cell shows "<last> <first>". This depends on Imię staying
            // directly after FirstLastName in the Columns collection.
            if (colName == "FirstLastName")
            {
                string fname = (string)e.Value;
                string lname = (string)dataGridView1[e.ColumnIndex + 1, e.RowIndex].Value;
                e.Value = String.Format("{0} {1}", fname, lname);
            }

            // Listed name, ID, group and leave-sum columns are left as stored; all other columns
            // are treated as hours held in a double.
            if (colName != "FirstLastName" && colName != "FirtName" && colName != "LastName" && colName != "TAID" &&
                colName != "GroupName" && colName != "SumaOfSickLeave" && colName != "SumaOfAbsenceWithoutExcuse" && colName != "SumaOfVacationLeave" && colName != "SumaOfLeaveOnDemand")
            {

                if (e.Value != null)
                {
                    try
                    {
                        // Unboxing throws for anything that is not a double, for example DBNull or
                        // text; the catch then leaves the value unformatted.
                        double val = (double)e.Value;
                        bool plus = false;
                        if (val < 0)
                        {
                            plus = true;
                            val = -val;
                        }

                        // Trace: 7.5 gives hours 7 and minutes 30, shown as "07:30"; -1.25 gives
                        // "-01:15"; 2.999 gives 59.94 minutes, which rounds to 60 and carries to
                        // "03:00".
                        int hours = (int)val;
                        int minutes = Convert.ToInt16((val - hours) * 60); //czasem nie wychwytuje się dzięki temu pakietowi, dlatego nie użyłem Math.Round
                        if (minutes == 60)
                        {
                            hours++;
                            minutes = 0;
                        }
                        if (!plus)
                        {
                            // Padding comes from PadLeft, so hours of 100 or more show three
                            // digits; a zero result is shown as an empty cell.
                            e.Value = String.Format("{0:4}:{1:4}", hours.ToString().PadLeft(2, '0'), minutes.ToString().PadLeft(2, '0'));
                            if (((string)e.Value).Trim() == "00:00") e.Value = "";
                        }
                        else
                        {
                            e.Value = String.Format("-{0:4}:{1:4}", hours.ToString().PadLeft(2, '0'), minutes.ToString().PadLeft(2, '0'));
                            if (((string)e.Value).Trim() == "-00:00") e.Value = "";

                        }
                    }
                    catch
                    {
                        //nie jest to rodzaj czasu
                    }
                }

            }
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
           
                      
        }

        /// <summary>
        /// Walks Columns in collection order. A column is shown when a checked entry's ColumnIndex
        /// equals its DisplayIndex, and then takes that entry's header title. The first column in
        /// the collection is always shown. With checked entries at 4 and 7, the columns at display
        /// positions 4 and 7 and the first column are visible.
        /// </summary>
        private void ShowFilteredDataGridColumns(List<UniversalReportColumn> columnsIDFilter)
        {           
            int idx = 0;
            foreach (DataGridViewColumn oColumn in dataGridView1.Columns)
            {
                UniversalReportColumn ucol = columnsIDFilter.Find(delegate(UniversalReportColumn ur) { return ur.ColumnIndex == oColumn.DisplayIndex; });
                if (idx == 0 || ucol != null)
                {
                    oColumn.Visible = true;
                    if (ucol != null) oColumn.HeaderText = ucol.HeaderTitle;
                }
                else
                {
                    oColumn.Visible = false;
                }
                idx++;
            }

            
        }

        /// <summary>
        /// Snapshot of the currently checked items; inside an ItemCheck handler it does not yet
        /// include the change that raised the event.
        /// </summary>
        private List<UniversalReportColumn> GetColumnsFilter()
        {
            List<UniversalReportColumn> colIDs = new List<UniversalReportColumn>();
            foreach (object o in availableColumnsChkListBox.CheckedItems)
            {
                if (o is UniversalReportColumn) colIDs.Add((UniversalReportColumn)o);
            }

            return colIDs;
        }

        /// <summary>
        /// Same as GetColumnsFilter but for groups, giving GroupItem.GroupID values; like it, it
        /// lags one change behind inside ItemCheck.
        /// </summary>
        private List<int> GetGroupsIDFilter()
        {
            List<int> grIDs = new List<int>();

            foreach (object o in availableGroupsCheckBoxList.CheckedItems)
            {
                if (o is ReportWizardForm.GroupItem) grIDs.Add(((ReportWizardForm.GroupItem)o).GroupID);
            }
            return grIDs;
        }

        /// <summary>
        /// Re-enables timer1, so the next tick runs a full FillDataSet.
        /// </summary>
        private void odświeżToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// ItemCheck fires before CheckedItems changes, so the new state from e is applied to the
        /// snapshot before the columns are shown.
        /// </summary>
        private void availableColumnsChkListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_filterSelectionInProgress) return;
            List<UniversalReportColumn> columnsIDFilter = GetColumnsFilter();
            UpdateColumnsFilter(ref columnsIDFilter, e.Index, e.NewValue);


            ShowFilteredDataGridColumns(columnsIDFilter);
        }

        /// <summary>
        /// Adds the item when it becomes checked and removes it when it becomes unchecked. The item
        /// being checked is not yet in the snapshot, so no duplicate results.
        /// </summary>
        private void UpdateColumnsFilter(ref List<UniversalReportColumn> columnsIDFilter, int idx, CheckState checkState)
        {
            UniversalReportColumn col = (UniversalReportColumn)availableColumnsChkListBox.Items[idx];
            if (checkState == CheckState.Checked)
            {
                columnsIDFilter.Add(col);
            }
            else
            {
                columnsIDFilter.Remove(col);
            }
        }

        /// <summary>
        /// Same pending-state approach as the column list, followed by a refill of the view dataset
        /// for the resulting group IDs.
        /// </summary>
        private void availableGroupsCheckBoxList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_filterSelectionInProgress) return;
            this.Cursor = Cursors.WaitCursor;

            List<int> groupsIDFilter = GetGroupsIDFilter();

            // A null e re-filters with the current checked set alone, with no pending change.
            if (e != null)
            {
                UpdateGroupsFilter(ref groupsIDFilter, e.Index, e.NewValue);
            }
            workHistory_Results1.FillViewDataSet(groupsIDFilter, _dbcon, MainForm.OperatorID);

            this.Cursor = Cursors.Arrow;

        }

        /// <summary>
        /// Also enables the group-cards button only while at least one group remains selected.
        /// </summary>
        private void UpdateGroupsFilter(ref List<int> groupsIDFilter, int idx, CheckState checkState)
        {
            ReportWizardForm.GroupItem grp = (ReportWizardForm.GroupItem)availableGroupsCheckBoxList.Items[idx];
            if (checkState == CheckState.Checked)
            {
                groupsIDFilter.Add(grp.GroupID);
            }
            else
            {
                groupsIDFilter.Remove(grp.GroupID);
                
            }

            toolStripButton3.Enabled = groupsIDFilter.Count > 0;

        }

        /// <summary>
        /// Stops if the database flag is already down. It then asks for a target path and aborts
        /// when no path is set, which happens only when none was ever stored, since a cancelled
        /// dialog keeps the previous path. It lowers the flag for the duration of the modal
        /// generation form.
        /// </summary>
        private void generujŹródłoDanychZAktywnejBazyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (AnotherUserHasEnteredBlockade())
            {
                MessageBox.Show(Strings.Misc.m795, Strings.Misc.m788, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            EnterDataSourceLocationPath();
            if (_repFileName == String.Empty)
            {
                MessageBox.Show(Strings.Misc.m846, Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            EnterBlockade();
            UniversalDataSourceGenerationForm GenWindow = new UniversalDataSourceGenerationForm(_dbcon, _repFileName);
            try
            {
                GenWindow.ShowDialog();
            }
            finally
            {
                ReleaseBlockade();
                timer1.Enabled = true;
                GenWindow.Dispose();
            }

        }

        /// <summary>
        /// Opens its own connection from _dbcon's connection string, so _dbcon's open or closed
        /// state is untouched. The UPDATE has no WHERE, so every row of the table gets
        /// GenerationIsEnabled = true.
        /// </summary>
        private void ReleaseBlockade()
        {

            string conString = _dbcon.ConnectionString;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                conn.Open();
                using (OleDbCommand command = new OleDbCommand("Update WorkHistoryGenerationAllowed SET GenerationIsEnabled=?", conn))
                {
                    command.Parameters.Add(new OleDbParameter("@YESNO", OleDbType.Boolean)).Value = true;
                    command.ExecuteNonQuery();

                }               
            }
        }

        /// <summary>
        /// Mirror of ReleaseBlockade that writes false. The flag lives in the database, so every
        /// client of that database sees it.
        /// </summary>
        private void EnterBlockade()
        {
            string conString = _dbcon.ConnectionString;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                conn.Open();
                using (OleDbCommand command = new OleDbCommand("Update WorkHistoryGenerationAllowed SET GenerationIsEnabled=?", conn))
                {
                    command.Parameters.Add(new OleDbParameter("@YESNO", OleDbType.Boolean)).Value = false;
                    command.ExecuteNonQuery();

                }
            }
        }

        /// <summary>
        /// Returns true when the flag is false. ExecuteScalar reads only the first row, and an
        /// empty table or a DBNull value makes the cast to bool throw.
        /// </summary>
        private bool AnotherUserHasEnteredBlockade()
        {
            string conString = _dbcon.ConnectionString;
            using (OleDbConnection conn = new OleDbConnection(conString))
            {
                conn.Open();
                using (OleDbCommand command = new OleDbCommand("SELECT GenerationIsEnabled From WorkHistoryGenerationAllowed", conn))
                {
                    bool blockade = (bool)command.ExecuteScalar();
                    return !blockade;
                }
            }
        }

        /// <summary>
        /// Rebuilds the print headers and column lists from the current screen state before
        /// preview, so the preview matches the visible grid.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            PrepareHeadersAndColumns();
            System.Windows.Forms.Application.CurrentCulture = Program.CurrentCultureInfo;
            PreviewReport(dataGridView1);
            System.Windows.Forms.Application.CurrentCulture = Program.CurrentCultureInfo;

        }

        /// <summary>
        /// The parameter hides the field of the same name. The grid, the print component and an
        /// empty string list are passed to MainForm, which opens the template document under the
        /// m772 caption.
        /// </summary>
        private void PreviewReport(DataGridView dataGridView1)
        {
            object[] param = new object[] { dataGridView1, dataGridViewPrint1, new List<string>() };
            MainForm.ShowOtherTypeDocument(typeof(ReportCenterTemplate8Columns), param, Strings.Misc.m772);
        }

        /// <summary>
        /// Headers are cleared first because only non-empty texts are assigned below, so an emptied
        /// text would otherwise keep its old printed value. The page footer text is assigned to the
        /// print component's UserName property.
        /// </summary>
        private void PrepareHeadersAndColumns()
        {
            EmptyHeaders();

            if (_reportTitleToPrint != String.Empty) dataGridViewPrint1.ReportHeader = _reportTitleToPrint;
            if (_reportSubtitle1ToPrint != String.Empty) dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle1ToPrint);
            if (_reportSubtitle2ToPrint != String.Empty) dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle2ToPrint);
            if (_reportSubtitle3ToPrint != String.Empty) dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle3ToPrint);
            if (_pageTitleToPrint != String.Empty) dataGridViewPrint1.PageHeader = _pageTitleToPrint;
            if (_pageFootertoPrint != String.Empty) dataGridViewPrint1.UserName = _pageFootertoPrint;


            List<UniversalReportColumn> columnsIDFilter = GetColumnsFilter();
            int idx = 0;
            dataGridViewPrint1.ColumnHeaders.Clear();
            dataGridViewPrint1.ColumnWidths.Clear();
            dataGridViewPrint1.ColumnsExcluded.Clear();
            // Uses the same DisplayIndex matching as ShowFilteredDataGridColumns. GroupName and
            // TAID are excluded from print even when shown on screen. The first column is fixed at
            // 200 wide, and the others keep their on-screen widths. ColumnsExcluded holds display
            // positions.
            foreach (DataGridViewColumn oColumn in dataGridView1.Columns)
            {
                UniversalReportColumn ucol = columnsIDFilter.Find(delegate(UniversalReportColumn ur) { return ur.ColumnIndex == oColumn.DisplayIndex; });
                if (idx == 0 || ucol != null)
                {
                    if (oColumn.Name != "GroupName" && oColumn.Name != "TAID")
                    {
                        dataGridViewPrint1.ColumnsExcluded.Remove(oColumn.DisplayIndex);
                        dataGridViewPrint1.ColumnHeaders.Add(oColumn.HeaderText);
                        if (idx == 0)
                        {
                            dataGridViewPrint1.ColumnWidths.Add(200);
                        }
                        else
                        {
                            dataGridViewPrint1.ColumnWidths.Add(oColumn.Width);
                        }
                    }
                    else
                    {
                        dataGridViewPrint1.ColumnsExcluded.Add(oColumn.DisplayIndex);
                    }
                }
                else
                {
                    dataGridViewPrint1.ColumnsExcluded.Add(oColumn.DisplayIndex);
                }
                idx++;
            }
        }

        /// <summary>
        /// Resets every header slot that PrepareHeadersAndColumns may fill.
        /// </summary>
        private void EmptyHeaders()
        {
            dataGridViewPrint1.ReportHeaderLines.Clear();
            dataGridViewPrint1.ReportHeader = String.Empty;
            dataGridViewPrint1.PageHeader = String.Empty;
            dataGridViewPrint1.UserName = String.Empty;
        }

        /// <summary>
        /// Opens the header editor on the stored template texts. On OK it keeps both the raw
        /// template and its substituted form, then writes the templates back; any other result
        /// leaves everything unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            UniversalReportHeaderDefinitionForm frm = new UniversalReportHeaderDefinitionForm(_reportTitleToDb, _reportSubtitle1ToDb, _reportSubtitle2ToDb, _reportSubtitle3ToDb, _pageTitleToDb, _pageFooterToDb, false);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                _reportTitleToPrint = ReplaceKeyWords(frm.Title);
                _reportTitleToDb = frm.Title;
                _reportSubtitle1ToPrint = ReplaceKeyWords(frm.Subtitle1);
                _reportSubtitle1ToDb = frm.Subtitle1;
                _reportSubtitle2ToPrint = ReplaceKeyWords(frm.Subtitle2);
                _reportSubtitle2ToDb = frm.Subtitle2;
                _reportSubtitle3ToPrint = ReplaceKeyWords(frm.Subtitle3);
                _reportSubtitle3ToDb = frm.Subtitle3;
                _pageTitleToPrint = ReplaceKeyWords(frm.PageTitle);
                _pageTitleToDb = frm.PageTitle;
                _pageFootertoPrint = ReplaceKeyWords(frm.PageFooter);
                _pageFooterToDb = frm.PageFooter;
                SaveReportHeaderToDb();
            }


        }

        /// <summary>
        /// Substitutes {BeginPeriod} and {EndPeriod} with short dates, {Month} with the month name
        /// of the end date, and {Year} with the year of the begin date. On any exception, such as
        /// an empty WorkHistoryMetric table, the string is returned with the replacements done so
        /// far.
        /// </summary>
        private string ReplaceKeyWords(string s)
        {
            string s2 = s;
            try
            {
                s2 = s2.Replace("{BeginPeriod}", workHistory_Results1.WorkHistoryMetric[0].BeginDate.ToShortDateString());
                s2 = s2.Replace("{EndPeriod}", workHistory_Results1.WorkHistoryMetric[0].EndDate.ToShortDateString());
                s2 = s2.Replace("{Month}", GetMonthNameFromDate(workHistory_Results1.WorkHistoryMetric[0].EndDate));
                s2 = s2.Replace("{Year}", workHistory_Results1.WorkHistoryMetric[0].BeginDate.Year.ToString());
            }
            catch
            {
            }
            return s2;
        }

        /// <summary>
        /// Uses the current thread culture, so the month name's language follows that culture and
        /// not _ci.
        /// </summary>
        private string GetMonthNameFromDate(DateTime dt)
        {
            string s = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dt.Month);
            return s;
        }

        /// <summary>
        /// Uses its own connection from Connection.ConnectionString and reads only rows signed
        /// "CUST". If several rows match, the last one read wins; if none match, all twelve header
        /// fields keep their previous values.
        /// </summary>
        private void GetReportHeadersFromDB()
        {
            OleDbConnection dbCon = new OleDbConnection(Connection.ConnectionString);

            if (dbCon.State != ConnectionState.Open) dbCon.Open();
            try
            {
                //wczytuje tylko "CUST" o ile jest
                using (OleDbCommand command = new OleDbCommand("SELECT  ReportTitle, PageTitle, ReportSubtitle1, ReportSubtitle2, ReportSubtitle3, PageFooter, UnivReportHeadersID FROM UniversalReportHeaders WHERE ReportSignature=?", dbCon))
                {
                    command.Parameters.Add("@REPSIG", OleDbType.Char).Value = "CUST";
                    using (OleDbDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                // GetString throws on DBNull, so each column is read separately
                                // and an empty value falls back to String.Empty without losing the
                                // others. Ordinals follow the SELECT list: 0 title, 1 page title,
                                // 2 to 4 subtitles, 5 footer.
                                _reportTitleToDb = dataReader.GetString(0);
                            }
                            catch
                            {
                                _reportTitleToDb = String.Empty;
                            }
                            try
                            {
                                _pageTitleToDb = dataReader.GetString(1);
                            }
                            catch
                            {
                                _pageTitleToDb = String.Empty;
                            }
                            try
                            {
                                _reportSubtitle1ToDb = dataReader.GetString(2);
                            }
                            catch
                            {
                                _reportSubtitle1ToDb = String.Empty;
                            }
                            try
                            {
                                _reportSubtitle2ToDb = dataReader.GetString(3);
                            }
                            catch
                            {
                                _reportSubtitle2ToDb = String.Empty;
                            }
                            try
                            {
                                _reportSubtitle3ToDb = dataReader.GetString(4);
                            }
                            catch
                            {
                                _reportSubtitle3ToDb = String.Empty;
                            }
                            try
                            {
                                _pageFooterToDb = dataReader.GetString(5);
                            }
                            catch
                            {
                                _pageFooterToDb = String.Empty;
                            }

                            _reportTitleToPrint = ReplaceKeyWords(_reportTitleToDb);
                            _reportSubtitle1ToPrint = ReplaceKeyWords(_reportSubtitle1ToDb);
                            _reportSubtitle2ToPrint = ReplaceKeyWords(_reportSubtitle2ToDb);
                            _reportSubtitle3ToPrint = ReplaceKeyWords(_reportSubtitle3ToDb);
                            _pageTitleToPrint = ReplaceKeyWords(_pageTitleToDb);
                            _pageFootertoPrint = ReplaceKeyWords(_pageFooterToDb);
                        }
                    }
                }
            }
            finally
            {
                // The connection is closed even when reading throws.
                dbCon.Close();
            }

        }

        /// <summary>
        /// OleDb binds ? placeholders by position, so the parameters must be added in the same
        /// order as the SET list; their names are not used for binding. Only existing CUST rows are
        /// updated, so with no such row nothing is stored.
        /// </summary>
        private void SaveReportHeaderToDb()
        {
            using (OleDbCommand cmd = new OleDbCommand("UPDATE UniversalReportHeaders SET `ReportTitle`=?, `PageTitle`=?, `ReportSubtitle1`=?, `ReportSubtitle2`=?, `ReportSubtitle3`=?, `PageFooter`=? WHERE ReportSignature='CUST'"))
            {
                cmd.Parameters.Add("RT", OleDbType.Char).Value = _reportTitleToDb;
                cmd.Parameters.Add("PT", OleDbType.Char).Value = _pageTitleToDb;
                cmd.Parameters.Add("RS1", OleDbType.Char).Value = _reportSubtitle1ToDb;
                cmd.Parameters.Add("RS2", OleDbType.Char).Value = _reportSubtitle2ToDb;
                cmd.Parameters.Add("RS3", OleDbType.Char).Value = _reportSubtitle3ToDb;
                cmd.Parameters.Add("PF", OleDbType.Char).Value = _pageFooterToDb;
                cmd.Connection = Connection.DbConnection();

                Connection.TryOpenConnection();
                try
                {
                    cmd.ExecuteNonQuery();
                }

                finally
                {
                    Connection.TryCloseConnection();
                }

                return;
            }

        }

        private void EmptyReportHeaderDataInDB()
        {
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM UniversalReportHeaders"))
            {
                cmd.Connection = Connection.DbConnection();
                Connection.TryOpenConnection();
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    Connection.TryCloseConnection();
                }
                return;
            }
        }

        /// <summary>
        /// The column editor gets the currently checked columns. After it closes, whatever its
        /// result, FillDataSet re-reads the column definitions and reloads everything.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            using (UniversalReportColumnInputForm frmu = new UniversalReportColumnInputForm(1, GetColumnsFilter(), this._dbcon))
            {
                frmu.ShowDialog();
                FillDataSet();
            }
        }

        /// <summary>
        /// Checks and lowers the flag, then asks for a file. ShowDialog on the wait form blocks
        /// until that form closes, and the finally then raises the flag again, whether or not a
        /// file was picked.
        /// </summary>
        private void importujŹródłoDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if (AnotherUserHasEnteredBlockade())
            {
                MessageBox.Show(Strings.Misc.m795, Strings.Misc.m788, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                EnterBlockade();
                OpenFileDialog openDataSourceDlg = new OpenFileDialog();
                openDataSourceDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                openDataSourceDlg.Filter = Strings.Misc.m663;
                openDataSourceDlg.Title = Strings.Misc.m664;

                if (openDataSourceDlg.ShowDialog() == DialogResult.OK)
                {
                    // Resets the result and the wait form before the worker starts, so nothing
                    // from the previous import is left over.
                    _loadingreslt = -2;
                    _dataSourceFileName = openDataSourceDlg.FileName;
                    _wf.WarningMessage = String.Empty;
                    _wf.Progress = 0;
                    _wf.Approximated = true;
                    // timer2 starts before the worker so that progress polling is already running
                    // when the modal wait form opens.
                    timer2.Enabled = true;
                    backgroundWorker1.RunWorkerAsync();
                    _wf.Counter = 0;
                    _wf.StatusLabel = Strings.Misc.m047;
                    _wf.ShowDialog();
                }
            }
            finally
            {
                ReleaseBlockade();
            }
        }

        /// <summary>
        /// Checks all groups with a single refilter. Items 1 and up are checked silently, and item
        /// 0 is silently unchecked so that the final call is a real state change that raises
        /// exactly one ItemCheck. That handler adds item 0's ID to the others, for example IDs {2,
        /// 3} plus item 0's ID for three groups.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // An empty list would make the index-0 calls below throw.
            if (availableGroupsCheckBoxList.Items.Count == 0) return; //to się może przydarzyć pierwszy raz kiedy nie ma bazy danych prrzygotowanej wcześniej przez operatora


            _filterSelectionInProgress = true;
            for (int i = 1; i < availableGroupsCheckBoxList.Items.Count; i++)
            {
                availableGroupsCheckBoxList.SetItemChecked(i, true);
            }
            availableGroupsCheckBoxList.SetItemChecked(0, false);
            _filterSelectionInProgress = false;
            availableGroupsCheckBoxList.SetItemChecked(0, true);
            toolStripButton3.Enabled = true;
        }

        /// <summary>
        /// Mirror of linkLabel1: everything except item 0 is unchecked silently, and item 0 is
        /// forced checked so that unchecking it raises one ItemCheck, which refills the view with
        /// no groups.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (availableGroupsCheckBoxList.Items.Count == 0) return; //to się może przydarzyć pierwszy raz kiedy nie ma bazy danych prrzygotowanej wcześniej przez operatora


            _filterSelectionInProgress = true;
            for (int i = 1; i < availableGroupsCheckBoxList.Items.Count; i++)
            {
                availableGroupsCheckBoxList.SetItemChecked(i, false);
            }
            availableGroupsCheckBoxList.SetItemChecked(0, true);
            _filterSelectionInProgress = false;
            availableGroupsCheckBoxList.SetItemChecked(0, false);

            toolStripButton3.Enabled = false;
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls, only the result field; _uvds reports
        /// its progress through GetProgress, which timer2 reads.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            _loadingreslt = _uvds.ImportDataSourceFromExternalFile(_dataSourceFileName, MainForm.OperatorID);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. Polling stops first. Only code 0 reports success,
        /// sets progress to 100, raises the flag and schedules a reload. The other codes show a
        /// failure message through the wait form and leave the loaded data unchanged.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            timer2.Enabled = false;
            if (_loadingreslt == 0)
            {
                _wf.ClosingMessage = String.Format(Strings.Misc.m665,_dataSourceFileName);
                _wf.StopCounting(Strings.Misc.m667);
                _wf.Progress = 100;
                ReleaseBlockade();
                timer1.Enabled = true;
                return;
            }

            if (_loadingreslt == -1)
            {
                _wf.ClosingMessage = String.Format(Strings.Misc.m666,_dataSourceFileName);
                _wf.StopCounting(Strings.Misc.m668);
                return;
            }
                        
            if (_loadingreslt == -5)
            {
                _wf.ClosingMessage = String.Format(Strings.Misc.m857);
                _wf.StopCounting(Strings.Misc.m668);
                return;
            }
            
                _wf.ClosingMessage = String.Format(Strings.Misc.m666, _dataSourceFileName);
                _wf.StopCounting(Strings.Misc.m668);
                return;
        }

        /// <summary>
        /// Checks columns 1 and up silently, then checks item 0 with the handler active. If item 0
        /// was already checked no event fires, so visibility is applied explicitly afterwards.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _filterSelectionInProgress = true;
            for (int i = 1; i < availableColumnsChkListBox.Items.Count; i++)
            {
                availableColumnsChkListBox.SetItemChecked(i, true);
            }
            _filterSelectionInProgress = false;
            availableColumnsChkListBox.SetItemChecked(0, true);
            List<UniversalReportColumn> columnsIDFilter = GetColumnsFilter();
            ShowFilteredDataGridColumns(columnsIDFilter);
        }

        /// <summary>
        /// Forces item 0 checked silently, then unchecks it with the handler active; that one event
        /// recomputes visibility from an empty selection, leaving only the first grid column
        /// visible.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _filterSelectionInProgress = true;
            for (int i = 1; i < availableColumnsChkListBox.Items.Count; i++)
            {
                availableColumnsChkListBox.SetItemChecked(i, false);
            }
            availableColumnsChkListBox.SetItemChecked(0, true);
            _filterSelectionInProgress = false;
            availableColumnsChkListBox.SetItemChecked(0, false);
        }

        /// <summary>
        /// Returns null when the binding source has no current position; otherwise it casts the
        /// current DataRowView to the typed aggregated row.
        /// </summary>
        private WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow GetCurrentRow()
        {
            if (workHistoryResultsBindingSource1.Current != null)
                return (DataSets.WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow)((DataRowView)workHistoryResultsBindingSource1.Current).Row;
            else return null;

        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            ShowIndividualWorkRecord();

        }

        /// <summary>
        /// Opens the card for the current grid row. It loads that employee's records by
        /// WHEmployeeID for the period held in _uvds, which the label getters set during
        /// FillDataSet, and captions it "First Last [TAID]". With no current row it does nothing.
        /// </summary>
        private void ShowIndividualWorkRecord()
        {
            IndividualEmployeeWorkHistoryDataSet dataset = new IndividualEmployeeWorkHistoryDataSet();
            WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow reportrow = GetCurrentRow();
            if (reportrow == null) return;
            int EmployeeID;
            if (reportrow != null)
            {
                EmployeeID = reportrow.WHEmployeeID;
                dataset.FillDataSetsByEmployeeId(EmployeeID, _uvds.StartDate, _uvds.EndDate, _dbcon);
            }

            string caption = String.Format("{0} {1} [{2}]", reportrow.FirstName, reportrow.LastName, reportrow.TAID);
            object[] param = new object[] { _dbcon, dataset, reportrow, _uvds.StartDate, _uvds.EndDate };
            MainForm.ShowEmployeeCard(param, caption);
        }

        private void dataGridView1_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ShowIndividualWorkRecord();
        }

        /// <summary>
        /// Progress only moves forward and stays below 100, so a smaller polled value never moves
        /// the bar back, and only the completion handler sets 100.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage > _wf.Progress && e.ProgressPercentage < 100) _wf.Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// Polls _uvds on the UI thread and routes the value through ReportProgress, so the
        /// forward-only rule in ProgressChanged applies to it.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            backgroundWorker1.ReportProgress(_uvds.GetProgress);
        }

        /// <summary>
        /// Refused while individual cards are already open. An empty grid only disables the button.
        /// Any exception while building the cards shows a data-source error message.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = Program.CurrentCultureInfo;
            if (!MainForm.IsIndividualCardsOpened())
            {
                if (dataGridView1.Rows.Count == 0)
                {
                    toolStripButton3.Enabled = false;
                    return;
                }                

                MainForm.SetWaitCursor(true);
                try
                {
                    ShowGroupOfIndividualWorkRecord();
                }
                catch
                {
                    MessageBox.Show(String.Format("Źródło danych załadowane do Centrum raportów jest uszkodzone.{0}" +
                                                  "Przyczyną może być zainicjowanie generowania źródła danych przez dwóch operatorów o tym samym identyfikatorze Login.{0}" +
                                                  " Wygeneruj lub zaimportuj źródło danych jeszcze raz!", Environment.NewLine), "Błąd źródła danych!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    MainForm.SetWaitCursor(false);
                }
            }
            else
            {
                MessageBox.Show(String.Format(Strings.Misc.m771,Environment.NewLine), Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Loads records for every employee in the checked groups over the _uvds period. The
        /// current row, which may be null, is also passed to the card.
        /// </summary>
        private void ShowGroupOfIndividualWorkRecord()
        {
            WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow reportrow = GetCurrentRow();

            IndividualEmployeeWorkHistoryDataSet dataset = new IndividualEmployeeWorkHistoryDataSet();
            dataset.FillDataSetsForAllEmployees(GetGroupsIDFilter(), _uvds.StartDate, _uvds.EndDate, _dbcon, MainForm.OperatorID);
            object[] param = new object[] { _dbcon, dataset, reportrow, _uvds.StartDate, _uvds.EndDate };
            MainForm.ShowEmployeeCard(param, Strings.Misc.m770);
        }

        /// <summary>
        /// Enter opens the current row's card and is marked handled, so the grid does not also move
        /// to the next row; all other keys keep their default behaviour.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ShowIndividualWorkRecord();
                    break;
                default:
                    e.Handled = false;
                    break;
            }
        }

        /// <summary>
        /// On OK the new path replaces _repFileName, the menu caption is rebuilt from _locHeader,
        /// and the path is saved to user settings; Cancel keeps the previous path.
        /// </summary>
        private void EnterDataSourceLocationPath()
        {
            saveFileDialog1.DefaultExt = ".rt2.xml";
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog1.Title = Strings.Misc.m648;
            saveFileDialog1.Filter = Strings.Misc.m767;
            saveFileDialog1.Filter = Strings.Misc.m663;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _repFileName = saveFileDialog1.FileName;
                setDataSourceFileLocationToolStripMenuItem.Text = String.Format("{0}:{1}", _locHeader, _repFileName);                
                Dratara.Properties.Settings.Default.ReportCenterSourceFileName = _repFileName;
                Dratara.Properties.Settings.Default.Save();
            }
        }

        private void wskażLokalizacjęŹródłaDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnterDataSourceLocationPath();
        }

        /// <summary>
        /// Only an administrator may raise the generation flag by hand; other operators get the
        /// m852 message.
        /// </summary>
        private void odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!MainForm.IsOperatorAdmin)
            {
                MessageBox.Show(Strings.Misc.m852, Strings.Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                ReleaseBlockade();
            }
        }

        /// <summary>
        /// Container for timers, the binding source and the binding navigator, disposed with the
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The Columns order set here fixes the index relation between
        /// FirstLastName and Imię that CellFormatting uses; both timers tick every 150 ms;
        /// dataGridViewPrint1 is bound to dataGridView1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCenter));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.RPDataSourceMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importujŹródłoDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odświeżToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDataSourceFileLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.workHistoryResultsBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.workHistory_Results1 = new DataSets.WorkHistory_Results();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.FirstLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Imię = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumCalendarWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumCalcWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfTimePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Balance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Overtimes_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Overtimes_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT1Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT1ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT2Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT2ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT3Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT3ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT4Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT4ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT5Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT5ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfLateComing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfEarlyExit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfNightPeriod_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfNightPeriod_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfDuty_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfDuty_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfWorkOnDayOff_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfWorkOnDayOff_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfSunAndHolidayPeriod_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfSunAndHolidayPeriod_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfBreakfastPeriod_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfBreakfastPeriod_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser1_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser1_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser2_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser2_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser3_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser3_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser4_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser4_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser5_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfUser5_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfSickLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfAbsenceWithoutExcuse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfVacationLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfLeaveOnDemand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.DataSourceDBPathLbl = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.timePeriodStartlbl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.timeperiodEndLbl = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dsOperatorLbl = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xmlArchPath = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupsTxtBx = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.FilterGrpBx = new System.Windows.Forms.GroupBox();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.availableColumnsChkListBox = new System.Windows.Forms.CheckedListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.availableGroupsCheckBoxList = new System.Windows.Forms.CheckedListBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.headerControl1 = new global::Dratara.Windows.Forms.HeaderControl();
            this.dataGridViewPrint1 = new DataGridViewPrint();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workHistoryResultsBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.workHistory_Results1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.FilterGrpBx.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RPDataSourceMenuItem,
            this.toolStripButton2});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // RPDataSourceMenuItem
            // 
            this.RPDataSourceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem,
            this.importujŹródłoDanychToolStripMenuItem,
            this.odświeżToolStripMenuItem,
            this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem,
            this.setDataSourceFileLocationToolStripMenuItem});
            resources.ApplyResources(this.RPDataSourceMenuItem, "RPDataSourceMenuItem");
            this.RPDataSourceMenuItem.Name = "RPDataSourceMenuItem";
            // 
            // generujŹródłoDanychZAktywnejBazyToolStripMenuItem
            // 
            resources.ApplyResources(this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem, "generujŹródłoDanychZAktywnejBazyToolStripMenuItem");
            this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem.Name = "generujŹródłoDanychZAktywnejBazyToolStripMenuItem";
            this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem.Click += new System.EventHandler(this.generujŹródłoDanychZAktywnejBazyToolStripMenuItem_Click);
            // 
            // importujŹródłoDanychToolStripMenuItem
            // 
            resources.ApplyResources(this.importujŹródłoDanychToolStripMenuItem, "importujŹródłoDanychToolStripMenuItem");
            this.importujŹródłoDanychToolStripMenuItem.Name = "importujŹródłoDanychToolStripMenuItem";
            this.importujŹródłoDanychToolStripMenuItem.Click += new System.EventHandler(this.importujŹródłoDanychToolStripMenuItem_Click);
            // 
            // odświeżToolStripMenuItem
            // 
            this.odświeżToolStripMenuItem.Image = global::Dratara.TimeAndAttendance.Properties.Resources.RefreshDocViewHS;
            this.odświeżToolStripMenuItem.Name = "odświeżToolStripMenuItem";
            resources.ApplyResources(this.odświeżToolStripMenuItem, "odświeżToolStripMenuItem");
            this.odświeżToolStripMenuItem.Click += new System.EventHandler(this.odświeżToolStripMenuItem_Click);
            // 
            // odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem
            // 
            this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem.Image = global::Dratara.TimeAndAttendance.Properties.Resources.Flag_redHS;
            this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem.Name = "odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem";
            resources.ApplyResources(this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem, "odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem");
            this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem.Click += new System.EventHandler(this.odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem_Click);
            // 
            // setDataSourceFileLocationToolStripMenuItem
            // 
            resources.ApplyResources(this.setDataSourceFileLocationToolStripMenuItem, "setDataSourceFileLocationToolStripMenuItem");
            this.setDataSourceFileLocationToolStripMenuItem.Image = global::Dratara.TimeAndAttendance.Properties.Resources.openHS;
            this.setDataSourceFileLocationToolStripMenuItem.Name = "setDataSourceFileLocationToolStripMenuItem";
            this.setDataSourceFileLocationToolStripMenuItem.Click += new System.EventHandler(this.wskażLokalizacjęŹródłaDanychToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.Image = global::Dratara.TimeAndAttendance.Properties.Resources.PrintHS;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bindingNavigator1);
            this.groupBox2.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BindingSource = this.workHistoryResultsBindingSource1;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.toolStripButton3});
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // workHistoryResultsBindingSource1
            // 
            this.workHistoryResultsBindingSource1.DataMember = "WorkHistoryAggregatedByEmployees";
            this.workHistoryResultsBindingSource1.DataSource = this.workHistory_Results1;
            // 
            // workHistory_Results1
            // 
            this.workHistory_Results1.DataSetName = "WorkHistory_Results";
            this.workHistory_Results1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // toolStripButton3
            // 
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FirstLastName,
            this.Imię,
            this.TAID,
            this.GroupName,
            this.SumCalendarWorkTime,
            this.SumCalcWorkTime,
            this.SumaOfTimePeriod,
            this.Balance,
            this.Overtimes_Total,
            this.Overtimes_ToWorkTime,
            this.SumaOfOT1Total,
            this.SumaOfOT1ToWorkTime,
            this.SumaOfOT2Total,
            this.SumaOfOT2ToWorkTime,
            this.SumaOfOT3Total,
            this.SumaOfOT3ToWorkTime,
            this.SumaOfOT4Total,
            this.SumaOfOT4ToWorkTime,
            this.SumaOfOT5Total,
            this.SumaOfOT5ToWorkTime,
            this.SumaOfLateComing,
            this.SumaOfEarlyExit,
            this.SumaOfNightPeriod_Total,
            this.SumaOfNightPeriod_ToWorkTime,
            this.SumaOfDuty_Total,
            this.SumaOfDuty_ToWorkTime,
            this.SumaOfWorkOnDayOff_Total,
            this.SumaOfWorkOnDayOff_ToWorkTime,
            this.SumaOfSunAndHolidayPeriod_Total,
            this.SumaOfSunAndHolidayPeriod_ToWorkTime,
            this.SumaOfBreakfastPeriod_Total,
            this.SumaOfBreakfastPeriod_ToWorkTime,
            this.SumaOfUser1_Total,
            this.SumaOfUser1_ToWorkTime,
            this.SumaOfUser2_Total,
            this.SumaOfUser2_ToWorkTime,
            this.SumaOfUser3_Total,
            this.SumaOfUser3_ToWorkTime,
            this.SumaOfUser4_Total,
            this.SumaOfUser4_ToWorkTime,
            this.SumaOfUser5_Total,
            this.SumaOfUser5_ToWorkTime,
            this.SumaOfSickLeave,
            this.SumaOfAbsenceWithoutExcuse,
            this.SumaOfVacationLeave,
            this.SumaOfLeaveOnDemand});
            this.dataGridView1.DataSource = this.workHistoryResultsBindingSource1;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // FirstLastName
            // 
            this.FirstLastName.DataPropertyName = "LastName";
            resources.ApplyResources(this.FirstLastName, "FirstLastName");
            this.FirstLastName.Name = "FirstLastName";
            this.FirstLastName.ReadOnly = true;
            // 
            // Imię
            // 
            this.Imię.DataPropertyName = "FirstName";
            resources.ApplyResources(this.Imię, "Imię");
            this.Imię.Name = "Imię";
            this.Imię.ReadOnly = true;
            // 
            // TAID
            // 
            this.TAID.DataPropertyName = "TAID";
            resources.ApplyResources(this.TAID, "TAID");
            this.TAID.Name = "TAID";
            this.TAID.ReadOnly = true;
            // 
            // GroupName
            // 
            this.GroupName.DataPropertyName = "GroupName";
            resources.ApplyResources(this.GroupName, "GroupName");
            this.GroupName.Name = "GroupName";
            this.GroupName.ReadOnly = true;
            // 
            // SumCalendarWorkTime
            // 
            this.SumCalendarWorkTime.DataPropertyName = "SumCalendarWorkTime";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.NullValue = null;
            this.SumCalendarWorkTime.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.SumCalendarWorkTime, "SumCalendarWorkTime");
            this.SumCalendarWorkTime.Name = "SumCalendarWorkTime";
            this.SumCalendarWorkTime.ReadOnly = true;
            // 
            // SumCalcWorkTime
            // 
            this.SumCalcWorkTime.DataPropertyName = "SumCalcWorkTime";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumCalcWorkTime.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.SumCalcWorkTime, "SumCalcWorkTime");
            this.SumCalcWorkTime.Name = "SumCalcWorkTime";
            this.SumCalcWorkTime.ReadOnly = true;
            // 
            // SumaOfTimePeriod
            // 
            this.SumaOfTimePeriod.DataPropertyName = "SumaOfTimePeriod";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfTimePeriod.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.SumaOfTimePeriod, "SumaOfTimePeriod");
            this.SumaOfTimePeriod.Name = "SumaOfTimePeriod";
            this.SumaOfTimePeriod.ReadOnly = true;
            // 
            // Balance
            // 
            this.Balance.DataPropertyName = "Balance";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Balance.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Balance, "Balance");
            this.Balance.Name = "Balance";
            this.Balance.ReadOnly = true;
            // 
            // Overtimes_Total
            // 
            this.Overtimes_Total.DataPropertyName = "Overtimes_Total";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Overtimes_Total.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Overtimes_Total, "Overtimes_Total");
            this.Overtimes_Total.Name = "Overtimes_Total";
            this.Overtimes_Total.ReadOnly = true;
            // 
            // Overtimes_ToWorkTime
            // 
            this.Overtimes_ToWorkTime.DataPropertyName = "Overtimes_ToWorkTime";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Overtimes_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.Overtimes_ToWorkTime, "Overtimes_ToWorkTime");
            this.Overtimes_ToWorkTime.Name = "Overtimes_ToWorkTime";
            this.Overtimes_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfOT1Total
            // 
            this.SumaOfOT1Total.DataPropertyName = "SumaOfOT1Total";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT1Total.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.SumaOfOT1Total, "SumaOfOT1Total");
            this.SumaOfOT1Total.Name = "SumaOfOT1Total";
            this.SumaOfOT1Total.ReadOnly = true;
            // 
            // SumaOfOT1ToWorkTime
            // 
            this.SumaOfOT1ToWorkTime.DataPropertyName = "SumaOfOT1ToWorkTime";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT1ToWorkTime.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.SumaOfOT1ToWorkTime, "SumaOfOT1ToWorkTime");
            this.SumaOfOT1ToWorkTime.Name = "SumaOfOT1ToWorkTime";
            this.SumaOfOT1ToWorkTime.ReadOnly = true;
            // 
            // SumaOfOT2Total
            // 
            this.SumaOfOT2Total.DataPropertyName = "SumaOfOT2Total";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT2Total.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.SumaOfOT2Total, "SumaOfOT2Total");
            this.SumaOfOT2Total.Name = "SumaOfOT2Total";
            this.SumaOfOT2Total.ReadOnly = true;
            // 
            // SumaOfOT2ToWorkTime
            // 
            this.SumaOfOT2ToWorkTime.DataPropertyName = "SumaOfOT2ToWorkTime";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT2ToWorkTime.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.SumaOfOT2ToWorkTime, "SumaOfOT2ToWorkTime");
            this.SumaOfOT2ToWorkTime.Name = "SumaOfOT2ToWorkTime";
            this.SumaOfOT2ToWorkTime.ReadOnly = true;
            // 
            // SumaOfOT3Total
            // 
            this.SumaOfOT3Total.DataPropertyName = "SumaOfOT3Total";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT3Total.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.SumaOfOT3Total, "SumaOfOT3Total");
            this.SumaOfOT3Total.Name = "SumaOfOT3Total";
            this.SumaOfOT3Total.ReadOnly = true;
            // 
            // SumaOfOT3ToWorkTime
            // 
            this.SumaOfOT3ToWorkTime.DataPropertyName = "SumaOfOT3ToWorkTime";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT3ToWorkTime.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.SumaOfOT3ToWorkTime, "SumaOfOT3ToWorkTime");
            this.SumaOfOT3ToWorkTime.Name = "SumaOfOT3ToWorkTime";
            this.SumaOfOT3ToWorkTime.ReadOnly = true;
            // 
            // SumaOfOT4Total
            // 
            this.SumaOfOT4Total.DataPropertyName = "SumaOfOT4Total";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT4Total.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.SumaOfOT4Total, "SumaOfOT4Total");
            this.SumaOfOT4Total.Name = "SumaOfOT4Total";
            this.SumaOfOT4Total.ReadOnly = true;
            // 
            // SumaOfOT4ToWorkTime
            // 
            this.SumaOfOT4ToWorkTime.DataPropertyName = "SumaOfOT4ToWorkTime";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT4ToWorkTime.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.SumaOfOT4ToWorkTime, "SumaOfOT4ToWorkTime");
            this.SumaOfOT4ToWorkTime.Name = "SumaOfOT4ToWorkTime";
            this.SumaOfOT4ToWorkTime.ReadOnly = true;
            // 
            // SumaOfOT5Total
            // 
            this.SumaOfOT5Total.DataPropertyName = "SumaOfOT5Total";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT5Total.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.SumaOfOT5Total, "SumaOfOT5Total");
            this.SumaOfOT5Total.Name = "SumaOfOT5Total";
            this.SumaOfOT5Total.ReadOnly = true;
            // 
            // SumaOfOT5ToWorkTime
            // 
            this.SumaOfOT5ToWorkTime.DataPropertyName = "SumaOfOT5ToWorkTime";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfOT5ToWorkTime.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.SumaOfOT5ToWorkTime, "SumaOfOT5ToWorkTime");
            this.SumaOfOT5ToWorkTime.Name = "SumaOfOT5ToWorkTime";
            this.SumaOfOT5ToWorkTime.ReadOnly = true;
            // 
            // SumaOfLateComing
            // 
            this.SumaOfLateComing.DataPropertyName = "SumaOfLateComing";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfLateComing.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.SumaOfLateComing, "SumaOfLateComing");
            this.SumaOfLateComing.Name = "SumaOfLateComing";
            this.SumaOfLateComing.ReadOnly = true;
            // 
            // SumaOfEarlyExit
            // 
            this.SumaOfEarlyExit.DataPropertyName = "SumaOfEarlyExit";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfEarlyExit.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.SumaOfEarlyExit, "SumaOfEarlyExit");
            this.SumaOfEarlyExit.Name = "SumaOfEarlyExit";
            this.SumaOfEarlyExit.ReadOnly = true;
            // 
            // SumaOfNightPeriod_Total
            // 
            this.SumaOfNightPeriod_Total.DataPropertyName = "SumaOfNightPeriod_Total";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfNightPeriod_Total.DefaultCellStyle = dataGridViewCellStyle19;
            resources.ApplyResources(this.SumaOfNightPeriod_Total, "SumaOfNightPeriod_Total");
            this.SumaOfNightPeriod_Total.Name = "SumaOfNightPeriod_Total";
            this.SumaOfNightPeriod_Total.ReadOnly = true;
            // 
            // SumaOfNightPeriod_ToWorkTime
            // 
            this.SumaOfNightPeriod_ToWorkTime.DataPropertyName = "SumaOfNightPeriod_ToWorkTime";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfNightPeriod_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.SumaOfNightPeriod_ToWorkTime, "SumaOfNightPeriod_ToWorkTime");
            this.SumaOfNightPeriod_ToWorkTime.Name = "SumaOfNightPeriod_ToWorkTime";
            this.SumaOfNightPeriod_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfDuty_Total
            // 
            this.SumaOfDuty_Total.DataPropertyName = "SumaOfDuty_Total";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfDuty_Total.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.SumaOfDuty_Total, "SumaOfDuty_Total");
            this.SumaOfDuty_Total.Name = "SumaOfDuty_Total";
            this.SumaOfDuty_Total.ReadOnly = true;
            // 
            // SumaOfDuty_ToWorkTime
            // 
            this.SumaOfDuty_ToWorkTime.DataPropertyName = "SumaOfDuty_ToWorkTime";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfDuty_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.SumaOfDuty_ToWorkTime, "SumaOfDuty_ToWorkTime");
            this.SumaOfDuty_ToWorkTime.Name = "SumaOfDuty_ToWorkTime";
            this.SumaOfDuty_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfWorkOnDayOff_Total
            // 
            this.SumaOfWorkOnDayOff_Total.DataPropertyName = "SumaOfWorkOnDayOff_Total";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfWorkOnDayOff_Total.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.SumaOfWorkOnDayOff_Total, "SumaOfWorkOnDayOff_Total");
            this.SumaOfWorkOnDayOff_Total.Name = "SumaOfWorkOnDayOff_Total";
            this.SumaOfWorkOnDayOff_Total.ReadOnly = true;
            // 
            // SumaOfWorkOnDayOff_ToWorkTime
            // 
            this.SumaOfWorkOnDayOff_ToWorkTime.DataPropertyName = "SumaOfWorkOnDayOff_ToWorkTime";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfWorkOnDayOff_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle24;
            resources.ApplyResources(this.SumaOfWorkOnDayOff_ToWorkTime, "SumaOfWorkOnDayOff_ToWorkTime");
            this.SumaOfWorkOnDayOff_ToWorkTime.Name = "SumaOfWorkOnDayOff_ToWorkTime";
            this.SumaOfWorkOnDayOff_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfSunAndHolidayPeriod_Total
            // 
            this.SumaOfSunAndHolidayPeriod_Total.DataPropertyName = "SumaOfSunAndHolidayPeriod_Total";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfSunAndHolidayPeriod_Total.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.SumaOfSunAndHolidayPeriod_Total, "SumaOfSunAndHolidayPeriod_Total");
            this.SumaOfSunAndHolidayPeriod_Total.Name = "SumaOfSunAndHolidayPeriod_Total";
            this.SumaOfSunAndHolidayPeriod_Total.ReadOnly = true;
            // 
            // SumaOfSunAndHolidayPeriod_ToWorkTime
            // 
            this.SumaOfSunAndHolidayPeriod_ToWorkTime.DataPropertyName = "SumaOfSunAndHolidayPeriod_ToWorkTime";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfSunAndHolidayPeriod_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle26;
            resources.ApplyResources(this.SumaOfSunAndHolidayPeriod_ToWorkTime, "SumaOfSunAndHolidayPeriod_ToWorkTime");
            this.SumaOfSunAndHolidayPeriod_ToWorkTime.Name = "SumaOfSunAndHolidayPeriod_ToWorkTime";
            this.SumaOfSunAndHolidayPeriod_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfBreakfastPeriod_Total
            // 
            this.SumaOfBreakfastPeriod_Total.DataPropertyName = "SumaOfBreakfastPeriod_Total";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfBreakfastPeriod_Total.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this.SumaOfBreakfastPeriod_Total, "SumaOfBreakfastPeriod_Total");
            this.SumaOfBreakfastPeriod_Total.Name = "SumaOfBreakfastPeriod_Total";
            this.SumaOfBreakfastPeriod_Total.ReadOnly = true;
            // 
            // SumaOfBreakfastPeriod_ToWorkTime
            // 
            this.SumaOfBreakfastPeriod_ToWorkTime.DataPropertyName = "SumaOfBreakfastPeriod_ToWorkTime";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfBreakfastPeriod_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle28;
            resources.ApplyResources(this.SumaOfBreakfastPeriod_ToWorkTime, "SumaOfBreakfastPeriod_ToWorkTime");
            this.SumaOfBreakfastPeriod_ToWorkTime.Name = "SumaOfBreakfastPeriod_ToWorkTime";
            this.SumaOfBreakfastPeriod_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfUser1_Total
            // 
            this.SumaOfUser1_Total.DataPropertyName = "SumaOfUser1_Total";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser1_Total.DefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this.SumaOfUser1_Total, "SumaOfUser1_Total");
            this.SumaOfUser1_Total.Name = "SumaOfUser1_Total";
            this.SumaOfUser1_Total.ReadOnly = true;
            // 
            // SumaOfUser1_ToWorkTime
            // 
            this.SumaOfUser1_ToWorkTime.DataPropertyName = "SumaOfUser1_ToWorkTime";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser1_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle30;
            resources.ApplyResources(this.SumaOfUser1_ToWorkTime, "SumaOfUser1_ToWorkTime");
            this.SumaOfUser1_ToWorkTime.Name = "SumaOfUser1_ToWorkTime";
            this.SumaOfUser1_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfUser2_Total
            // 
            this.SumaOfUser2_Total.DataPropertyName = "SumaOfUser2_Total";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser2_Total.DefaultCellStyle = dataGridViewCellStyle31;
            resources.ApplyResources(this.SumaOfUser2_Total, "SumaOfUser2_Total");
            this.SumaOfUser2_Total.Name = "SumaOfUser2_Total";
            this.SumaOfUser2_Total.ReadOnly = true;
            // 
            // SumaOfUser2_ToWorkTime
            // 
            this.SumaOfUser2_ToWorkTime.DataPropertyName = "SumaOfUser2_ToWorkTime";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser2_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle32;
            resources.ApplyResources(this.SumaOfUser2_ToWorkTime, "SumaOfUser2_ToWorkTime");
            this.SumaOfUser2_ToWorkTime.Name = "SumaOfUser2_ToWorkTime";
            this.SumaOfUser2_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfUser3_Total
            // 
            this.SumaOfUser3_Total.DataPropertyName = "SumaOfUser3_Total";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser3_Total.DefaultCellStyle = dataGridViewCellStyle33;
            resources.ApplyResources(this.SumaOfUser3_Total, "SumaOfUser3_Total");
            this.SumaOfUser3_Total.Name = "SumaOfUser3_Total";
            this.SumaOfUser3_Total.ReadOnly = true;
            // 
            // SumaOfUser3_ToWorkTime
            // 
            this.SumaOfUser3_ToWorkTime.DataPropertyName = "SumaOfUser3_ToWorkTime";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser3_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle34;
            resources.ApplyResources(this.SumaOfUser3_ToWorkTime, "SumaOfUser3_ToWorkTime");
            this.SumaOfUser3_ToWorkTime.Name = "SumaOfUser3_ToWorkTime";
            this.SumaOfUser3_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfUser4_Total
            // 
            this.SumaOfUser4_Total.DataPropertyName = "SumaOfUser4_Total";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser4_Total.DefaultCellStyle = dataGridViewCellStyle35;
            resources.ApplyResources(this.SumaOfUser4_Total, "SumaOfUser4_Total");
            this.SumaOfUser4_Total.Name = "SumaOfUser4_Total";
            this.SumaOfUser4_Total.ReadOnly = true;
            // 
            // SumaOfUser4_ToWorkTime
            // 
            this.SumaOfUser4_ToWorkTime.DataPropertyName = "SumaOfUser4_ToWorkTime";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser4_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle36;
            resources.ApplyResources(this.SumaOfUser4_ToWorkTime, "SumaOfUser4_ToWorkTime");
            this.SumaOfUser4_ToWorkTime.Name = "SumaOfUser4_ToWorkTime";
            this.SumaOfUser4_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfUser5_Total
            // 
            this.SumaOfUser5_Total.DataPropertyName = "SumaOfUser5_Total";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser5_Total.DefaultCellStyle = dataGridViewCellStyle37;
            resources.ApplyResources(this.SumaOfUser5_Total, "SumaOfUser5_Total");
            this.SumaOfUser5_Total.Name = "SumaOfUser5_Total";
            this.SumaOfUser5_Total.ReadOnly = true;
            // 
            // SumaOfUser5_ToWorkTime
            // 
            this.SumaOfUser5_ToWorkTime.DataPropertyName = "SumaOfUser5_ToWorkTime";
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfUser5_ToWorkTime.DefaultCellStyle = dataGridViewCellStyle38;
            resources.ApplyResources(this.SumaOfUser5_ToWorkTime, "SumaOfUser5_ToWorkTime");
            this.SumaOfUser5_ToWorkTime.Name = "SumaOfUser5_ToWorkTime";
            this.SumaOfUser5_ToWorkTime.ReadOnly = true;
            // 
            // SumaOfSickLeave
            // 
            this.SumaOfSickLeave.DataPropertyName = "SumaOfSickLeave";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfSickLeave.DefaultCellStyle = dataGridViewCellStyle39;
            resources.ApplyResources(this.SumaOfSickLeave, "SumaOfSickLeave");
            this.SumaOfSickLeave.Name = "SumaOfSickLeave";
            this.SumaOfSickLeave.ReadOnly = true;
            // 
            // SumaOfAbsenceWithoutExcuse
            // 
            this.SumaOfAbsenceWithoutExcuse.DataPropertyName = "SumaOfAbsenceWithoutExcuse";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfAbsenceWithoutExcuse.DefaultCellStyle = dataGridViewCellStyle40;
            resources.ApplyResources(this.SumaOfAbsenceWithoutExcuse, "SumaOfAbsenceWithoutExcuse");
            this.SumaOfAbsenceWithoutExcuse.Name = "SumaOfAbsenceWithoutExcuse";
            this.SumaOfAbsenceWithoutExcuse.ReadOnly = true;
            // 
            // SumaOfVacationLeave
            // 
            this.SumaOfVacationLeave.DataPropertyName = "SumaOfVacationLeave";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfVacationLeave.DefaultCellStyle = dataGridViewCellStyle41;
            resources.ApplyResources(this.SumaOfVacationLeave, "SumaOfVacationLeave");
            this.SumaOfVacationLeave.Name = "SumaOfVacationLeave";
            this.SumaOfVacationLeave.ReadOnly = true;
            // 
            // SumaOfLeaveOnDemand
            // 
            this.SumaOfLeaveOnDemand.DataPropertyName = "SumaOfLeaveOnDemand";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SumaOfLeaveOnDemand.DefaultCellStyle = dataGridViewCellStyle42;
            resources.ApplyResources(this.SumaOfLeaveOnDemand, "SumaOfLeaveOnDemand");
            this.SumaOfLeaveOnDemand.Name = "SumaOfLeaveOnDemand";
            this.SumaOfLeaveOnDemand.ReadOnly = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DataSourceDBPathLbl
            // 
            resources.ApplyResources(this.DataSourceDBPathLbl, "DataSourceDBPathLbl");
            this.DataSourceDBPathLbl.Name = "DataSourceDBPathLbl";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // timePeriodStartlbl
            // 
            resources.ApplyResources(this.timePeriodStartlbl, "timePeriodStartlbl");
            this.timePeriodStartlbl.Name = "timePeriodStartlbl";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // timeperiodEndLbl
            // 
            resources.ApplyResources(this.timeperiodEndLbl, "timeperiodEndLbl");
            this.timeperiodEndLbl.Name = "timeperiodEndLbl";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dsOperatorLbl
            // 
            resources.ApplyResources(this.dsOperatorLbl, "dsOperatorLbl");
            this.dsOperatorLbl.Name = "dsOperatorLbl";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xmlArchPath);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.groupsTxtBx);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.dsOperatorLbl);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.timeperiodEndLbl);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.timePeriodStartlbl);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.DataSourceDBPathLbl);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xmlArchPath
            // 
            resources.ApplyResources(this.xmlArchPath, "xmlArchPath");
            this.xmlArchPath.Name = "xmlArchPath";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // groupsTxtBx
            // 
            resources.ApplyResources(this.groupsTxtBx, "groupsTxtBx");
            this.groupsTxtBx.BackColor = System.Drawing.SystemColors.Menu;
            this.groupsTxtBx.Name = "groupsTxtBx";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.FilterGrpBx);
            // 
            // FilterGrpBx
            // 
            this.FilterGrpBx.Controls.Add(this.splitContainer4);
            resources.ApplyResources(this.FilterGrpBx, "FilterGrpBx");
            this.FilterGrpBx.Name = "FilterGrpBx";
            this.FilterGrpBx.TabStop = false;
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.button2);
            this.splitContainer4.Panel2.Controls.Add(this.button1);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox5);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox4);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.linkLabel4);
            this.panel2.Controls.Add(this.linkLabel3);
            this.panel2.Controls.Add(this.availableColumnsChkListBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // availableColumnsChkListBox
            // 
            resources.ApplyResources(this.availableColumnsChkListBox, "availableColumnsChkListBox");
            this.availableColumnsChkListBox.CheckOnClick = true;
            this.availableColumnsChkListBox.FormattingEnabled = true;
            this.availableColumnsChkListBox.Name = "availableColumnsChkListBox";
            this.availableColumnsChkListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.availableColumnsChkListBox_ItemCheck);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabel2);
            this.panel1.Controls.Add(this.availableGroupsCheckBoxList);
            this.panel1.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // availableGroupsCheckBoxList
            // 
            resources.ApplyResources(this.availableGroupsCheckBoxList, "availableGroupsCheckBoxList");
            this.availableGroupsCheckBoxList.CheckOnClick = true;
            this.availableGroupsCheckBoxList.FormattingEnabled = true;
            this.availableGroupsCheckBoxList.Name = "availableGroupsCheckBoxList";
            this.availableGroupsCheckBoxList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.availableGroupsCheckBoxList_ItemCheck);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer2
            // 
            this.timer2.Interval = 150;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl1.ButtonCloseVisible = false;
            resources.ApplyResources(this.headerControl1, "headerControl1");
            this.headerControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("headerControl1.HeaderImage")));
            this.headerControl1.Name = "headerControl1";
            // 
            // dataGridViewPrint1
            // 
            this.dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.dataGridViewPrint1, "dataGridViewPrint1");
            this.dataGridViewPrint1.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnsExcluded")));
            this.dataGridViewPrint1.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnWidths")));
            this.dataGridViewPrint1.NoRowPerPage = 20D;
            this.dataGridViewPrint1.PageHeader = Strings.Misc.m694;
            this.dataGridViewPrint1.ReportDataView = this.dataGridView1;
            this.dataGridViewPrint1.RowHeight = 30;
            this.dataGridViewPrint1.UserName = Strings.Misc.m694;
            // 
            // ReportCenter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.headerControl1);
            this.Name = "ReportCenter";
            this.Load += new System.EventHandler(this.ReportCenter_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workHistoryResultsBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.workHistory_Results1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.FilterGrpBx.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private global::Dratara.Windows.Forms.HeaderControl headerControl1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton RPDataSourceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generujŹródłoDanychZAktywnejBazyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importujŹródłoDanychToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.BindingSource workHistoryResultsBindingSource1;
        private System.Windows.Forms.DataGridViewTextBoxColumn oT1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn oT2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn oT3DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn oT4DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn oT5DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nightPeriodDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sunAndHolidayPeriodDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn breakfastPeriodDataGridViewTextBoxColumn;
        /// <summary>
        /// One-shot trigger for FillDataSet; every reload path enables it and its tick disables it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Typed dataset behind the grid through the WorkHistoryAggregatedByEmployees table; it
        /// also holds the group names and the metric rows read by the label and placeholder code.
        /// </summary>
        private DataSets.WorkHistory_Results workHistory_Results1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label DataSourceDBPathLbl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label timePeriodStartlbl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label timeperiodEndLbl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label dsOperatorLbl;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read-only grid whose columns are moved by FillColumns and shown or hidden by
        /// DisplayIndex matching.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn overtimesToWorkTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.TextBox groupsTxtBx;
        private System.Windows.Forms.ToolStripMenuItem odświeżToolStripMenuItem;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        /// <summary>
        /// Print component whose headers, column headers, widths and exclusions are rebuilt before
        /// each preview.
        /// </summary>
        private DataGridViewPrint dataGridViewPrint1;
        /// <summary>
        /// Reports progress so that timer2's polled values can be passed through ReportProgress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label xmlArchPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Imię;
        private System.Windows.Forms.DataGridViewTextBoxColumn TAID;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumCalendarWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumCalcWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfTimePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Balance;
        private System.Windows.Forms.DataGridViewTextBoxColumn Overtimes_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Overtimes_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT1Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT1ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT2Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT2ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT3Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT3ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT4Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT4ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT5Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT5ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfLateComing;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfEarlyExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfNightPeriod_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfNightPeriod_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfDuty_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfDuty_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfWorkOnDayOff_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfWorkOnDayOff_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfSunAndHolidayPeriod_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfSunAndHolidayPeriod_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfBreakfastPeriod_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfBreakfastPeriod_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser1_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser1_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser2_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser2_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser3_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser3_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser4_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser4_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser5_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfUser5_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfSickLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfAbsenceWithoutExcuse;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfVacationLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfLeaveOnDemand;
        /// <summary>
        /// Progress poll for the import; started before RunWorkerAsync and stopped in
        /// RunWorkerCompleted.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox FilterGrpBx;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkLabel4;
        private System.Windows.Forms.LinkLabel linkLabel3;
        /// <summary>
        /// Column selection list whose items carry the display position used to match grid columns.
        /// </summary>
        private System.Windows.Forms.CheckedListBox availableColumnsChkListBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        /// <summary>
        /// Group selection list whose items carry the group IDs used to filter the view dataset.
        /// </summary>
        private System.Windows.Forms.CheckedListBox availableGroupsCheckBoxList;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SplitContainer splitContainer4;
        /// <summary>
        /// Opens cards for all employees in the selected groups; its enabled state follows row and
        /// group counts.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripMenuItem setDataSourceFileLocationToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem odblokujMożliwośćGenerowaniaŹródłaDanychToolStripMenuItem;

    }
}
