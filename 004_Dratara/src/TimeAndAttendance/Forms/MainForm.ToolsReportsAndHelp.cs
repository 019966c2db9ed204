/*
 * Carries out the main window's Tools, Reports, Window and Help commands, and provides static
 * entry points that other forms use to reach the single main window through _mainFormRef. Database
 * maintenance (toggling encryption or compacting) first closes open tabs and releases pooled OLE
 * DB connections, then rewrites the Access file. Data checks show a period-and-group filter and
 * run a background worker behind a modal wait form. They reveal the validation panel only when
 * that form returns OK. Reports and help pages open as tabs in documentsContainer1, each given an
 * argument array that for data reports holds an open connection. Update checks, the language
 * change and the license reset end in a message or an application restart.
 */
using Dratara.TimeAndAttendance.Data;
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.OpenDatafileHandlers;
using Dratara.TimeAndAttendance.Forms.Reports;
using Dratara.Licensing;
using Dratara;
using System.Deployment.Application;
using System.Reflection;
using System.Text;
using Dratara.Windows.Forms;
using System.Net;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using System.Linq;
using Dratara.TimeAndAttendance.DataLayerClasses;
using System.Data.SQLite;
using Ionic.Zip;
using System.IO.Compression;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class MainForm : Form, IOnlineModeClientForm
    {
        /// <summary>
        /// Toggles the data file's encryption by compacting it with the opposite setting.
        /// FileEncrypted is flipped only after compaction and SetFileEncryptedInfo both succeed, so
        /// a failure leaves the recorded state as it was.
        /// </summary>
        private void codeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With more than one tab open, any answer other than Yes abandons the operation before
            // anything is closed; both No and Cancel do this.
            if (this.documentsContainer1.TabbedDocs.Items.Count > 1)
            {
                if (MessageBox.Show(String.Format("{0}{1}{1}{2}", Strings.Misc.m781, Environment.NewLine, Strings.Misc.m782),
                    Strings.Misc.m783, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }

            bool newEncrypted = !this.FileEncrypted;

            // The confirmation text depends on the direction: one pair of strings for encrypting
            // and another for decrypting, each followed by the file name. Anything but OK returns.
            if (!(newEncrypted ?
            MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m115, DataFileName), Strings.Misc.m116,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK
            :
            MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m117, DataFileName), Strings.Misc.m118,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK)) return;

            // Open documents are closed before the rewrite, so no tab keeps working against the
            // file while it is compacted.
            this.documentsContainer1.CloseAllTabbedDocs(this.startStripMenuItem6.Text);

            string fileName = DataFileName;
            string password = DatabasePassword;

            SetWaitCursor(true);
            try
            {
                // Pooled OLE DB connections are released, garbage is collected and the thread
                // pauses for two seconds. This gives connections that are no longer referenced
                // time to let go of the file before compaction opens it. The pause blocks the UI
                // thread.
                OleDbConnection.ReleaseObjectPool();
                System.GC.Collect();
                System.Threading.Thread.Sleep(2000);
                // The same password is used in the connection string and for the result, so only
                // the encryption flag differs from the file's previous state.
                AccessDatabaseTools.CompactAccessDB(Connection.GetBlockingConnectionString(fileName, password), fileName, newEncrypted, password);
                this.SetFileEncryptedInfo(fileName, newEncrypted);
                this.FileEncrypted = newEncrypted;
            }
            catch (Exception ex)
            {
                // A compaction error is shown as its raw message and the method returns without
                // changing FileEncrypted or showing the success message. The finally block still
                // restores the cursor.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                SetWaitCursor(false);
            }
            // The success message also depends on the direction chosen at the start.
            if (newEncrypted)
                MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m119, DataFileName), Strings.Misc.m113,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            else
                MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m120, DataFileName), Strings.Misc.m113,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

        }

        /// <summary>
        /// Compacts the data file while keeping its current encryption state and password. It uses
        /// the same tab-closing and connection-release steps as the encryption toggle, but with the
        /// ordinary connection string.
        /// </summary>
        private void compactToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            if (this.documentsContainer1.TabbedDocs.Items.Count > 1)
            {
                if (MessageBox.Show(String.Format("{0}{1}{1}{2}", Strings.Misc.m781, Environment.NewLine, Strings.Misc.m782),
                    Strings.Misc.m783, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) != DialogResult.Yes) { return; }
            }

            if (!(MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m121, DataFileName), Strings.Misc.m122,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == DialogResult.OK)) return;

            this.documentsContainer1.CloseAllTabbedDocs(this.startStripMenuItem6.Text);
            SetWaitCursor(true);
            try
            {
                OleDbConnection.ReleaseObjectPool();
                System.GC.Collect();
                System.Threading.Thread.Sleep(2000);
                AccessDatabaseTools.CompactAccessDB(Connection.GetConnectionString(DataFileName, DatabasePassword), DataFileName, this.FileEncrypted, DatabasePassword);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                SetWaitCursor(false);
            }
            MessageBox.Show(String.Format("{0}\n\n{1}", Strings.Misc.m123, DataFileName), Strings.Misc.m113,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Opens a new connection and passes it in the argument array of a LogView tab titled from
        /// the clicked item's text. This handler keeps no reference to the connection.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            OleDbConnection con = new OleDbConnection(GetDatabaseConnectionString());
            con.Open();

            this.documentsContainer1.ShowDocument(typeof(LogView), GetTextFromSender(sender), new object[] { con });
        }

        /// <summary>
        /// Before shutdown, turns monitoring online mode off and closes any open data file. Nothing
        /// happens if the application never finished starting.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!Program.ApplicationStarted)
                return;
            // The flag is set before online mode is stopped and the file is closed, so both steps
            // run with it already set.
            _closingApplicationProcess = true;
            if (MonitoringOnlineMode)
            {
                // The networked server handler is given an SQLite connection to the picture
                // database, together with that database's key, before TurnOnlineModeOff runs. The
                // picture database path is read through an OLE DB connection to the current data
                // file.
                if (_onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler)
                {
                    OleDbConnection olecon = new OleDbConnection(GetDatabaseConnectionString());
                    SQLiteConnection sqlitecon;
                    DatabaseInfoDataLayer ddl = new DatabaseInfoDataLayer();
                    ddl.DbCon = olecon;
                    sqlitecon = SQLiteUtils.GetConnection(ddl.GetPictureDataBasePath());
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).DbKey = SQLiteUtils.GetDBKey(GetDBGuid(), sqlitecon);
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).SqlConn = sqlitecon;
                }

                _onlinemodeHandler.TurnOnlineModeOff();
            }
            // FileClose is called only when a data file is loaded, as shown by a non-empty
            // DataFileName.
            if (!string.IsNullOrEmpty(DataFileName))
                this.FileClose(sender, e);
        }

        /// <summary>
        /// Opens a data file chosen on the start page. The path is resolved by a source picked for
        /// the license's station type. The current database is then closed, the new one loaded and
        /// compacted, and holidays are cached and events auto-imported only if loading succeeded.
        /// </summary>
        internal static void LoadDatabaseFile(string fileName)
        {
            string filepath = new DataFilePathSourceFactory().GetDataFilePathSource(Program.ProgramLicense.StationType).GetDataFilePathFromStartPage(fileName);

            // An empty path from the source means there is nothing to open, and the current
            // database stays loaded.
            if (filepath == string.Empty)
                return;

            SetWaitCursor(true);
            try
            {
                _mainFormRef.CloseDatabase();
                bool res = _mainFormRef.LoadData(fileName);
                UpdateMonitoringStateView();
                // A compaction failure is not reported. Instead the database is closed and loaded
                // again, and the result of that second load decides whether holidays and
                // auto-import run.
                try
                {
                    _mainFormRef.CompactDataBase();
                }
                catch
                {
                    _mainFormRef.CloseDatabase();
                    res = _mainFormRef.LoadData(fileName);
                }

                _mainFormRef.RefreshView();

                if (res)
                {
                    // The holiday manager is built from a short-lived connection that the using
                    // block closes once _holidays is filled.
                    using (OleDbConnection olecon = new OleDbConnection(GetDatabaseConnectionString()))
                    {
                        if (!(olecon.State == ConnectionState.Open))
                            olecon.Open();
                        _mainFormRef._holidays = Connection.holManager(olecon);
                    }
                    _mainFormRef.AutoImportRvents();
                }
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        internal static void FileOpen()
        {
            _mainFormRef.FileOpen(_mainFormRef, EventArgs.Empty);
        }

        internal static void FileNew()
        {
            _mainFormRef.FileNew(_mainFormRef, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a WebBrowser tab captioned with the given text, or with a default caption when it
        /// is null or empty, and navigates it to the url. The url may also be a local file path, as
        /// the guide command uses it.
        /// </summary>
        internal static void WebBrowserNavigateTo(string url, string caption)
        {
            SetWaitCursor(true);
            try
            {
                string _caption = Strings.Misc.m144;
                if (!string.IsNullOrEmpty(caption))
                    _caption = caption;

                Dratara.Windows.Forms.TabbedDocsItem tabDoc =
                    _mainFormRef.documentsContainer1.ShowDocument(typeof(Reports.WebBrowser), _caption);
                // The browser is taken as the first control of the returned tab item; the cast
                // throws if a different control comes first.
                Reports.WebBrowser _webBrowser = (Reports.WebBrowser)tabDoc.Controls[0];
                _webBrowser.Navigate(url);
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        internal static DocumentsContainer DocumentsContainer
        {
            get { return _mainFormRef.documentsContainer1; }
        }

        /// <summary>
        /// Lets the user pick a UI language, then checks it against the product version read from
        /// the product key. If the validator replaces the choice, a message is shown; if it accepts
        /// it, the application restarts to apply it.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (SelectLang.ShowSelection())
            {
                // The choice is kept before validation so it can be compared with the validated
                // value below.
                string UICultureName = Properties.Settings.Default.UICultureName;

                // Without a product key the version stays 0; otherwise the key's version is
                // converted to byte before being stored in the int.
                int prodVer = 0;
                string prodKey = Program.productKey;
                if (prodKey != null)
                    prodVer = (byte)ProductKey.GetProductVersion(prodKey);

                Properties.Settings.Default.UICultureName = LanguageValidator.ValidateLanguage(Properties.Settings.Default.UICultureName, prodVer);

                // If validation changed the choice, only the message is shown and no restart
                // happens. Otherwise Application.Restart closes and relaunches the process.
                if (UICultureName != Properties.Settings.Default.UICultureName)
                {
                    MessageBox.Show(Strings.Misc.m848);
                }
                else
                {
                    SetWaitCursor(true);
                    try
                    {
                        Application.Restart();
                    }
                    finally
                    {
                        SetWaitCursor(false);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the data completeness check. After the user picks a period and groups,
        /// DataCompletnessBkgroundWorker runs while the modal wait form blocks. Only an OK result
        /// from the wait form loads the errors and shows the validation panel.
        /// </summary>
        public static void CheckCompletness()
        {
            try
            {
                // The breaking-work-rules button and the results panel stay disabled and hidden
                // during the check. The finally block re-enables the button on every path,
                // including a cancelled filter dialog.
                _mainFormRef.breakingWorkRulesToolStripButton.Enabled = false;
                _mainFormRef.splitContainer1.Panel2Collapsed = true;

                _mainFormRef.TryOpenDBConnection();
                PeriodAndGroupsFilterForm filterForm = null;

                // The filter dialog and the worker both use the shared _dbcon, which
                // TryOpenDBConnection opens first.
                filterForm = new PeriodAndGroupsFilterForm(_mainFormRef._dbcon);
                filterForm.Text = Strings.Misc.m741;
                if (filterForm.ShowDialog() == DialogResult.OK)
                {
                    _mainFormRef.dataValidation1.DateFrom = filterForm.DateFrom;
                    _mainFormRef.dataValidation1.DateTo = filterForm.DateTo;
                    _mainFormRef.dataValidation1.GroupFilter = filterForm.GetGroupsIDFilter();
                    SetWaitCursor(true);
                    _mainFormRef._wf.Title = Strings.Misc.m742;
                    _mainFormRef._wf.WarningMessage = String.Format(Strings.Misc.m743);
                    // Employee transponder data is refreshed from the current database before the
                    // worker is started.
                    _mainFormRef._etrH.FillEmployeeTransponderFromCurrentDB(_mainFormRef._dbcon);
                    _mainFormRef._wf.CanClose = false;
                    // The worker is started before ShowDialog so the modal wait form can show its
                    // progress; Counter and Progress are reset right after the start.
                    _mainFormRef.DataCompletnessBkgroundWorker.RunWorkerAsync();
                    _mainFormRef._wf.Counter = 0;
                    _mainFormRef._wf.Progress = 0;
                    // Exceptions from the wait form or from loading the errors are swallowed,
                    // which leaves the results panel collapsed.
                    try
                    {
                        if (_mainFormRef._wf.ShowDialog() == DialogResult.OK)
                        {
                            StatusLabel.Text = Strings.Misc.m744;
                            _mainFormRef.dataValidation1.LoadErrors();
                            SetWaitCursor(false);
                            _mainFormRef.splitContainer1.Panel2Collapsed = false;
                            _mainFormRef.breakingWorkRulesToolStripButton.Enabled = true;
                            // DoEvents lets the newly shown panel paint before the method returns.
                            Application.DoEvents();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                _mainFormRef.breakingWorkRulesToolStripButton.Enabled = true;
            }
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            CheckCompletness();
        }

        /// <summary>
        /// Shows the validation panel with data-validation results for the given connection without
        /// running a new check.
        /// </summary>
        public static void ShowDataValidation(OleDbConnection dbcon)
        {
            _mainFormRef.dataValidation1.RefreshView(DataValidationCheckingType.DataValidation, dbcon);
            _mainFormRef.splitContainer1.Panel2Collapsed = false;
        }

        public static EmployeeTranspondersHandler EmployeeHandler
        {
            get { return _mainFormRef._etrH; }
        }

        /// <summary>
        /// Opens the import wizard directly at the event import step, on its own connection. The
        /// navigation tree is refreshed when the wizard ends with OK or throws; the exception
        /// itself is discarded.
        /// </summary>
        internal static void ShowImportEventsWizard()
        {
            using (OleDbConnection olecon = new OleDbConnection(GetDatabaseConnectionString()))
            {
                olecon.Open();
                ImportForm impform = new ImportForm(olecon);

                impform.StartOnActionType = ImportForm.ActionType.ImportEvents;
                try
                {
                    if (impform.ShowDialog() == DialogResult.OK)
                        RefreshNavigationTree();
                }
                catch (Exception)
                {
                    RefreshNavigationTree();
                }
                // The wizard is disposed inside the using block, before its connection is closed.
                impform.Dispose();
            }
        }

        /// <summary>
        /// Keeps the back and forward buttons and their menu items in step with the document
        /// history. Each is enabled only when a previous or next document exists, and then shows
        /// that document's title as its tooltip or text.
        /// </summary>
        private void documentsContainer1_ButtonStateChanged(object sender, ButtonStateChangedEventArgs arg)
        {
            this.toolStripButton1.Enabled = !(arg.PrevDoc == null);
            this.toolStripButton2.Enabled = !(arg.NextDoc == null);
            this.toolStripMenuItem11.Enabled = !(arg.PrevDoc == null);
            this.toolStripMenuItem12.Enabled = !(arg.NextDoc == null);
            // Title is read only when the button was just enabled, which means the matching
            // document is not null.
            this.toolStripButton1.ToolTipText = this.toolStripButton1.Enabled ? arg.PrevDoc.Title : String.Empty;
            this.toolStripButton2.ToolTipText = this.toolStripButton2.Enabled ? arg.NextDoc.Title : String.Empty;
            this.toolStripMenuItem11.Text = this.toolStripButton1.Enabled ? arg.PrevDoc.Title : Strings.Misc.m254;
            this.toolStripMenuItem12.Text = this.toolStripButton2.Enabled ? arg.NextDoc.Title : Strings.Misc.m255;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowPreviousDocument();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowNextDocument();
        }

        /// <summary>
        /// Works like ShowDataValidation but loads the breaking-work-rules results.
        /// </summary>
        internal static void ShowBreakingWorkRules(OleDbConnection dbcon)
        {
            _mainFormRef.dataValidation1.RefreshView(DataValidationCheckingType.BreakingWorkRules, dbcon);
            _mainFormRef.splitContainer1.Panel2Collapsed = false;
        }

        /// <summary>
        /// Mirrors CheckCompletness for work rule violations, with two differences. It uses its own
        /// connection, which closes when the using block ends after the wait form returns. It also
        /// disables the data validation menu item instead of the toolbar button.
        /// </summary>
        public static void CheckBreakingWorkRules()
        {
            try
            {
                _mainFormRef.dataValidationToolStripMenuItem.Enabled = false;
                _mainFormRef.splitContainer1.Panel2Collapsed = true;
                using (OleDbConnection olecon = new OleDbConnection(GetDatabaseConnectionString()))
                {
                    PeriodAndGroupsFilterForm filterForm = null;
                    filterForm = new PeriodAndGroupsFilterForm(olecon);
                    filterForm.Text = Strings.Misc.m860;
                    if (filterForm.ShowDialog() == DialogResult.OK)
                    {
                        _mainFormRef.dataValidation1.DateFrom = filterForm.DateFrom;
                        _mainFormRef.dataValidation1.DateTo = filterForm.DateTo;
                        _mainFormRef.dataValidation1.GroupFilter = filterForm.GetGroupsIDFilter();

                        _mainFormRef._wf.Title = Strings.Misc.m859;
                        _mainFormRef._wf.WarningMessage = String.Format(Strings.Misc.m743);
                        _mainFormRef._etrH.FillEmployeeTransponderFromCurrentDB(olecon);
                        _mainFormRef._wf.CanClose = false;
                        // As in the completeness check, NiezgZRegulaminemBkgrndWorker is started
                        // before the modal wait form is shown, and the counters are reset just
                        // after.
                        _mainFormRef.NiezgZRegulaminemBkgrndWorker.RunWorkerAsync();
                        _mainFormRef._wf.Counter = 0;
                        _mainFormRef._wf.Progress = 0;
                        try
                        {
                            if (_mainFormRef._wf.ShowDialog() == DialogResult.OK)
                            {
                                StatusLabel.Text = Strings.Misc.m226;
                                _mainFormRef.dataValidation1.LoadErrors();
                                SetWaitCursor(false);
                                _mainFormRef.splitContainer1.Panel2Collapsed = false;
                                _mainFormRef.dataValidationToolStripMenuItem.Enabled = true;
                                Application.DoEvents();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            finally
            {
                // Re-enabled on every path, including a cancelled filter dialog or a swallowed
                // exception.
                _mainFormRef.dataValidationToolStripMenuItem.Enabled = true;
            }
        }

        private void breakingWorkRulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckBreakingWorkRules();
        }

        private void dataValidation1_CloseButtonClick(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Progress callback from validation. Strings.Misc.Culture is set to _ci first, so the text
        /// is formatted in that culture whichever thread calls it. The employee name is
        /// right-aligned to 45 characters: a 10-character name gets 35 leading spaces, and longer
        /// names are left unchanged.
        /// </summary>
        private void ValidatingData_UpdateProgressInWaitForm(int curr, int all, int progres, string employeeName)
        {
            Strings.Misc.Culture = _ci;
            UpdateStatusLabelAndProgress(String.Format(Strings.Misc.m861, employeeName.PadLeft(45), curr, all), progres);

        }

        internal static void RefreshStatus()
        {
            _mainFormRef.statusStrip1.Refresh();
        }

        /// <summary>
        /// Rebuilds the window list each time the menu opens. The close-all item and its separator
        /// are available only when documents are open, then one item per open tab is appended,
        /// checked for the selected one.
        /// </summary>
        private void toolStripMenuItem20_DropDownOpening(object sender, EventArgs e)
        {
            if (this.documentsContainer1.TabbedDocs.Items.Count == 0)
            {
                this.toolStripMenuItem21.Enabled = false;
                this.toolStripSeparator16.Visible = false;
            }
            else
            {
                this.toolStripMenuItem21.Enabled = true;
                this.toolStripSeparator16.Visible = true;
            }
            // Items from index 2 upward are the previous window entries. Removing from the end
            // keeps the remaining indexes valid: with five items it removes 4, 3 and 2 and keeps
            // the first two. Each removed item is unhooked from tsi_Click and disposed, so old
            // handlers do not pile up.
            for (int i = this.toolStripMenuItem20.DropDownItems.Count - 1; i > 1; i--)
            {
                ToolStripItem tsi = this.toolStripMenuItem20.DropDownItems[i];
                tsi.Click -= this.tsi_Click;
                this.toolStripMenuItem20.DropDownItems.RemoveAt(i);
                tsi.Dispose();
            }
            for (int i = 0; i < this.documentsContainer1.TabbedDocs.Items.Count; i++)
            {
                Dratara.Windows.Forms.TabbedDocsItem tdi = this.documentsContainer1.TabbedDocs.Items[i];
                ToolStripMenuItem tsi = new ToolStripMenuItem(tdi.Title);
                // The tab item is stored in Tag so tsi_Click can select it directly.
                tsi.Tag = tdi;
                if (tdi.Selected) { tsi.Checked = true; }
                tsi.Click += this.tsi_Click;
                this.toolStripMenuItem20.DropDownItems.Add(tsi);
            }
        }

        /// <summary>
        /// Selects the tab whose item was stored in the clicked menu entry's Tag.
        /// </summary>
        private void tsi_Click(object sender, EventArgs e)
        {
            Dratara.Windows.Forms.TabbedDocsItem tdi = (Dratara.Windows.Forms.TabbedDocsItem)((ToolStripMenuItem)sender).Tag;
            this.documentsContainer1.SelectedDocument = tdi;
        }

        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            this.documentsContainer1.CloseAllTabbedDocs();
        }

        /// <summary>
        /// The employee group report opens a new connection, used both for the validation and as
        /// the document's argument.
        /// </summary>
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            OleDbConnection con = new OleDbConnection(GetDatabaseConnectionString());
            con.Open();

            if (Validations.ValidateEmployeeGroupsCount(con))
                this.documentsContainer1.ShowDocument(typeof(ReportEmployeeGroups), this.toolStripMenuItem14.Text, new object[] { con });
        }

        /// <summary>
        /// The reports here and below reuse the shared _dbcon after TryOpenDBConnection, and each
        /// opens only when its matching Validations call returns true.
        /// </summary>
        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            TryOpenDBConnection();
            if (Validations.ValidateEmployesCount(-1, this._dbcon))
                this.documentsContainer1.ShowDocument(typeof(ReportEmployeeDetails), this.toolStripMenuItem15.Text, new object[] { EmployeesReportFilter.All, this._dbcon });
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            TryOpenDBConnection();
            if (Validations.ValidateCalendarsCount(this._dbcon))
                this.documentsContainer1.ShowDocument(typeof(ReportCalendars), this.toolStripMenuItem16.Text, new object[] { CalendarsReportFilter.All, this._dbcon });
        }

        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            TryOpenDBConnection();
            if (Validations.ValidateControlPointsCount(this._dbcon))
            {
                this.documentsContainer1.ShowDocument(typeof(ReportControlPoints), this.toolStripMenuItem17.Text, new object[] { _dbcon });

            }
        }

        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            TryOpenDBConnection();
            if (Validations.ValidateEventsCount(this._dbcon))
            {
                // The event report receives the earliest and latest event times known to the
                // navigation tree as its initial range.
                DateTime minDT = navigationTree1.MinEventsDateTime;
                DateTime maxDT = navigationTree1.MaxEventsDateTime;
                object[] os =
                    new object[] { EventsReportFilter.All, _dbcon, minDT, maxDT };
                this.documentsContainer1.ShowDocument(typeof(ReportEvents), this.toolStripMenuItem18.Text, os);
            }
        }

        /// <summary>
        /// The report wizard for all employees runs its validation on a connection that is disposed
        /// when the method ends. The wizard is shown only if it does not already report IsClosed
        /// after construction.
        /// </summary>
        private void toolStripMenuItem19_Click(object sender, EventArgs e)
        {
            using (OleDbConnection olecon = new OleDbConnection(GetDatabaseConnectionString()))
            {
                if (!(olecon.State == ConnectionState.Open))
                    olecon.Open();

                if (Validations.ValidateEmployesCount(-1, olecon))
                {
                    ReportWizardForm rwf = new ReportWizardForm(Strings.Misc.m357, EmployeesReportFilter.All, -1);

                    if (!rwf.IsClosed)
                    {
                        rwf.ShowDialog();
                    }
                }
            }
        }

        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            // Builds a mailto link whose subject is a localized format filled with
            // Strings.Misc.m002, with its ampersands removed; an ampersand would otherwise end the
            // subject parameter. Process.Start hands the link to the shell's default mail handler.
            string strMail = string.Format("mailto:{0}?subject={1}", "support@helpdesk.example", Rcl.LocalizedString.Format(Strings.Misc.m484, 484, Strings.Misc.m002.Replace("&", "")));
            Process.Start(strMail);
        }

        private void toolStripMenuItem23_Click(object sender, EventArgs e)
        {
            CheckForUpdatesThroughWebClient();
        }

        /// <summary>
        /// Checks for a new version by downloading a status file and a release-info file into the
        /// user's Documents folder. It then compares the version in the status file with this
        /// assembly's version.
        /// </summary>
        private void CheckForUpdatesThroughWebClient()
        {
            string newver = string.Empty;
            string release_info = string.Empty;
            string link = string.Empty;

            System.Net.WebClient wc = new System.Net.WebClient();

            string local_path_flag_file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "rcp_master2_update_status.rcpupdate";
            string local_path_info_file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + "rcp_master2_release_infop.rcpupdate";

            // Old copies are deleted first so a stale file is not read if nothing new arrives.
            // Delete errors are ignored.
            try
            {
                File.Delete(local_path_flag_file);
                File.Delete(local_path_info_file);
            }
            catch { }

            // Any download failure shows a message and ends the check.
            try
            {
                wc.DownloadFile("http://updates.example/App14/RCPMaster2UpdateStatus.txt", local_path_flag_file);
                wc.DownloadFile("http://updates.example/App14/RCPMaster2ReleaseInfo.txt", local_path_info_file);
            }
            catch
            {
                MessageBox.Show(Strings.Misc.m645);
                return;
            }
            if (File.Exists(local_path_flag_file))
            {
                newver = GetNewestVersionFromMarkerFile(local_path_flag_file, ref link);
                release_info = GetReleaseInfoTxt(local_path_info_file);
            }

            string curver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            if (curver == newver)
            {
                MessageBox.Show(Strings.Misc.m520);
            }
            else
            {

                UpdateAvailableForm free = new UpdateAvailableForm(curver, newver, link, release_info);
                free.ShowDialog();
            }

        }

        /// <summary>
        /// Reads the release notes using the system's default ANSI code page.
        /// </summary>
        private string GetReleaseInfoTxt(string update_relinfo_file)
        {
            string ret = File.ReadAllText(update_relinfo_file, System.Text.Encoding.Default);

            return ret;
        }

        private string GetNewestVersionFromMarkerFile(string update_marker_file, ref string updLink)
        {
            string[] lines = File.ReadAllLines(update_marker_file);

            updLink = lines[2].Substring(14);//link to file 
            return lines[0].Substring(8);//version number 
        }

        /// <summary>
        /// ClickOnce update path, which runs only when the application is network deployed;
        /// otherwise nothing is shown. It asks the deployment for update details, offers optional
        /// updates with OK/Cancel and announces mandatory ones, then updates and restarts.
        /// </summary>
        private void InstallUpdateSyncWithInfo()
        {
            UpdateCheckInfo info = null;
            SetWaitCursor(true);
            try
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;

                    try
                    {
                        // Each of the three failures caught here shows the same prefix with the
                        // exception message and returns; the finally block restores the cursor.
                        info = ad.CheckForDetailedUpdate();
                    }
                    catch (DeploymentDownloadException dde)
                    {
                        MessageBox.Show(Strings.Misc.m521 + " " + dde.Message, Strings.Misc.m099, MessageBoxButtons.OK);
                        return;
                    }
                    catch (InvalidDeploymentException ide)
                    {
                        MessageBox.Show(Strings.Misc.m521 + " " + ide.Message, Strings.Misc.m099, MessageBoxButtons.OK);
                        return;
                    }
                    catch (InvalidOperationException ioe)
                    {
                        MessageBox.Show(Strings.Misc.m521 + " " + ioe.Message, Strings.Misc.m099, MessageBoxButtons.OK);
                        return;
                    }

                    // The wait cursor is dropped while a prompt may be shown, and set again only
                    // for the download.
                    SetWaitCursor(false);
                    if (info.UpdateAvailable)
                    {
                        bool doUpdate = true;

                        if (!info.IsUpdateRequired)
                        {
                            DialogResult dr = MessageBox.Show(Strings.Misc.m522, Strings.Misc.m523, MessageBoxButtons.OKCancel);
                            if (!(DialogResult.OK == dr))
                            {
                                doUpdate = false;
                            }
                        }
                        else
                        {
                            // Display a message that the app MUST reboot. Display the minimum required version.
                            MessageBox.Show("This application has detected a mandatory update from your current " +
                                "version to version " + info.MinimumRequiredVersion.ToString() +
                                ". The application will now install the update and restart.",
                                "Update Available", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }

                        if (doUpdate)
                        {
                            StatusLabel.Text = Strings.Misc.m525;
                            RefreshStatus();
                            SetWaitCursor(true);
                            try
                            {
                                // After Update succeeds, a message is shown before
                                // Application.Restart starts the updated version; a download
                                // failure shows its message and returns.
                                ad.Update();
                                MessageBox.Show(Strings.Misc.m524);
                                Application.Restart();
                            }
                            catch (DeploymentDownloadException dde)
                            {
                                MessageBox.Show(Strings.Misc.m521 + " " + dde.Message, Strings.Misc.m099, MessageBoxButtons.OK);
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(Strings.Misc.m520);
                    }
                }
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        /// <summary>
        /// Builds the path of a localized file next to the executable. It tries the full UI culture
        /// folder, then the culture's language part, and finally returns the en folder path without
        /// checking that the file exists. For pl-PL and Guide.pdf it tries pl-PL\Guide.pdf, then
        /// pl\Guide.pdf, then returns en\Guide.pdf.
        /// </summary>
        public static string GetFileNamePathFromCurrentCulture(string fileName)
        {
            string fileNamePath = string.Empty;
            string currentCulture = Thread.CurrentThread.CurrentUICulture.Name;

            fileNamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar
                        + currentCulture + Path.DirectorySeparatorChar + fileName;

            if (!File.Exists(fileNamePath))
            {
                //Check for 2 char culture name

                int dashIndex = currentCulture.IndexOf('-');
                // Only a dash after at least one character yields a language part; a culture name
                // without one goes straight to the en fallback.
                string cultureName2Char = dashIndex > 0 ? currentCulture.Substring(0, dashIndex) : String.Empty;

                if (cultureName2Char != String.Empty)
                {
                    fileNamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar
                        + cultureName2Char + Path.DirectorySeparatorChar + fileName;

                    if (!File.Exists(fileNamePath)) fileNamePath = string.Empty;
                }
                else fileNamePath = string.Empty;
            }
            if (fileNamePath == string.Empty)
            {
                fileNamePath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar
                                        + "en" + Path.DirectorySeparatorChar + fileName;
            }


            return fileNamePath;
        }


        /// <summary>
        /// The guide's resolved local path is opened in a browser tab.
        /// </summary>
        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            string url = GetFileNamePathFromCurrentCulture("Guide.pdf");
            MainForm.WebBrowserNavigateTo(url, Strings.Misc.m360);
        }

        private void toolStripMenuItem25_Click(object sender, EventArgs e)
        {
            // Each help text command passes its RTF file name as the only argument to an Infos tab
            // with its own caption.
            object[] os = new object[] { "FAQ.rtf" };
            documentsContainer1.ShowDocument(typeof(Infos), Strings.Misc.m361, os);
        }

        private void toolStripMenuItem26_Click(object sender, EventArgs e)
        {
            object[] os = new object[] { "Troubleshooting.rtf" };
            documentsContainer1.ShowDocument(typeof(Infos), Strings.Misc.m362, os);
        }

        private void toolStripMenuItem27_Click(object sender, EventArgs e)
        {
            object[] os = new object[] { "ReleaseNotes.rtf" };
            documentsContainer1.ShowDocument(typeof(Infos), Strings.Misc.m415, os);
        }

        /// <summary>
        /// After the warning is confirmed, ResetLicense is set and saved before
        /// Application.Restart, so the setting is on disk before the process restarts.
        /// </summary>
        private void toolStripMenuItem28_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.Misc.m518, Strings.Misc.m519, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                DialogResult.OK)
            {
                Properties.Settings.Default.ResetLicense = true;
                Properties.Settings.Default.Save();
                Application.Restart();
            }
        }
    }
}
