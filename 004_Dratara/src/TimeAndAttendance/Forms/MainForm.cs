/*
 * Main application window that owns the open database file and shares it with the rest of the
 * program through static members, each of which goes through the instance stored in _mainFormRef.
 * A file is opened from the command line, the File menu, a template or the demo copy in the same
 * order: CloseDatabase, then LoadData, then a compaction attempt, then RefreshView. Setting
 * DataFileName updates the title, the recent-files list and the shared connection string. A
 * nesting counter keeps the wait cursor on until every request has been released, and clicks in
 * the navigation tree open filtered tabbed documents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dratara.Licensing;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using Dratara.TimeAndAttendance.OpenDatafileHandlers;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class MainForm : Form, IOnlineModeClientForm
    {
        readonly int RECENT_PROJ_COUNT = 10;
        const string DRATARA = "dratara";
        List<string> recentFiles = new List<string>();

        #region prywatne zmienne
        private string _dataFileName = string.Empty;
        private DialogResult _result = DialogResult.Abort;
        private DbQueryHandler _dbq = null;
        private LicenseValidator _lp = Program._lp;
        private LicensingData _ldMulti = new LicensingData(2);
        private LicensingWorkstation _lw = null;
        private CultureInfo _ci = null;

        #endregion

        #region wieloprocesowosc
        private bool _backgroundWorkerBusy = false;
        private bool _channelNeedsConfiguration = false;
        private bool _channelError = false;
        #endregion

        #region inne zmienne
        private WaitForm _wf = new WaitForm();
        private EmployeeTranspondersHandler _etrH = new EmployeeTranspondersHandler();

        ControlPointsHandler _cpointsH = new ControlPointsHandler();
        EventTypesHandler _evTypeH = new EventTypesHandler();
        CommunicationChannelsHandler _comChannels = new CommunicationChannelsHandler();
        private MonitoringOnline _monitoringOnlineBrowser = null;
        private MessageWait _msgWaitForm = new MessageWait();

        private bool _RCP1DataImportSuccessful = false;
        private string _newConnectionString = string.Empty;
        private string _currentConnectionstring = string.Empty;

        bool _updateAdminPrivilegesToGroups = false;
        #endregion

        /// <summary>
        /// Each of these three properties only stores and returns a delegate in its own backing
        /// field. Assigning replaces the previous handler instead of combining with it, and null is
        /// accepted.
        /// </summary>
        public EventOccuredOnTerminal OnSingleWSEventOccurredOnTerminal
        {
            get { return _terminalEventHandler; }
            set { this._terminalEventHandler = value; }
        }

        public EventOccuredOnTerminal OnNetworkedWSEventOccurredOnTerminal
        {
            get { return _onlineEventHandler; }
            set { this._onlineEventHandler = value; }
        }

        public EventOccuredOnTerminal OnCommServerEventOccurredOnTerminal
        {
            get { return _monitoringEventHandler; }
            set { this._monitoringEventHandler = value; }
        }

        /// <summary>
        /// The handler is created on first use from the factory for the licensed station type and
        /// then reused. CloseDatabase creates it the same way when it is still null, so both paths
        /// share one instance. This needs _mainFormRef to be set, and only the constructor that
        /// takes arguments sets it.
        /// </summary>
        public static IOnlineModeHandler OnlineModeHandler
        {
            get
            {
                if (_mainFormRef._onlinemodeHandler == null)
                    _mainFormRef._onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler(Program.ProgramLicense.StationType);
                return _mainFormRef._onlinemodeHandler;
            }
        }

        #region konstruktor
        /// <summary>
        /// This constructor sets neither _mainFormRef nor _args. The static members of the form
        /// therefore work only after the argument-taking constructor has run.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }

        public MainForm(string[] args)
        {
            InitializeComponent();

            // The base title is saved in _mainFormText so DataFileName can later restore it or
            // extend it. For example, window text "X" and version a.b.c.d give "X a.b.c.d".
            string n = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _mainFormText = String.Format("{0} {1}", Text, n);
            Text = _mainFormText;

            _args = args;
            // Every static accessor, including SetWaitCursor and the log helpers, reads the form
            // through this reference. It must therefore be set before anything else calls them.
            _mainFormRef = this;

            // The tree event is wired before the start page is shown. Node clicks are then routed
            // to navigationTree1_NodeEditAction.
            navigationTree1.NodeViewDocAction += new EventHandler(navigationTree1_NodeEditAction);
            ViewStartPage(startStripMenuItem6, null);
        }
        #endregion

        #region argumenty wiersza polecen
        public static string[] CommandLineArgs
        {
            get { return _mainFormRef._args; }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "/starter" does not match "/STARTER". The
        /// loop reads CommandLineArgs, which comes from the array given to the constructor.
        /// </summary>
        public static bool HasCommandLineArgs(string arg)
        {
            foreach (string s in CommandLineArgs)
            {
                if (s == arg)
                    return true;
            }
            return false;
        }
        #endregion

        #region metody operujace na Cursorze
        /// <summary>
        /// Ustawia kursor oczekiwania dla wszystkich kontrolek typu tu podanego
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="cursor"></param>
        private static void SetCursorForControls(Control.ControlCollection controls, Cursor cursor)
        {
            // The method walks the whole control tree recursively. An exception while setting the
            // cursor on one control is swallowed, so the remaining controls and that control's own
            // children are still updated.
            foreach (Control control in controls)
            {
                try
                {
                    control.Cursor = cursor;
                }
                catch
                {
                }
                SetCursorForControls(control.Controls, cursor);
            }
        }
        /// <summary>
        /// Ustawienie kursora na waitCursor - resetuje kursor (ustawiony na wait cursor) na standartowy, gdy wszystkie procesy wst¹pece p¹tle SetWaitCursor (true) zostan¹ zakoñczone
        /// </summary>
        /// <param name="visible">Ustaw kursor na waitCursor</param>
        public static void SetWaitCursor(bool visible)
        {
            // Before the main form exists the call does nothing, and the counter is not changed
            // either.
            if (_mainFormRef == null)
                return;
            if (visible)
            {
                // The counter lets nested operations share the cursor. For example, three true
                // calls raise it to 3 but set the wait cursor only on the first. After two false
                // calls it is 1 and the cursor stays; the third false brings it to 0 and restores
                // the default.
                _useWaitCursorCounter++;
                if (_useWaitCursorCounter == 1)
                {
                    _mainFormRef.Cursor = Cursors.WaitCursor;
                    SetCursorForControls(_mainFormRef.Controls, _mainFormRef.Cursor);
                    // Refresh repaints at once so the cursor change is visible before long
                    // synchronous work blocks the UI thread.
                    _mainFormRef.Refresh();
                }
            }
            else
            {
                _useWaitCursorCounter--;
                // Unmatched false calls are clamped at zero. For example, a false at 0 would give
                // -1; the clamp keeps the next true call reaching 1, so the cursor is still shown.
                if (_useWaitCursorCounter < 0)
                    _useWaitCursorCounter = 0;
                if (_useWaitCursorCounter == 0)
                {
                    _mainFormRef.Cursor = Cursors.Default;
                    SetCursorForControls(_mainFormRef.Controls, _mainFormRef.Cursor);

                    _mainFormRef.Refresh();
                }
            }
        }

        public static void SetWaitCursorThreadSafe(bool visible)
        {
            // Invoke runs SetWaitCursor synchronously on the thread that owns the form, because
            // the counter and the controls are touched there. The caller continues only after the
            // change is made. Unlike SetWaitCursor, this reads _mainFormRef without a null check.
            if (_mainFormRef.InvokeRequired)
            {
                _mainFormRef.Invoke((Action)(() => { SetWaitCursor(visible); }));
            }
            else
            {
                SetWaitCursor(visible);
            }
        }
        #endregion

        #region metody operujace na Wiadomosciach
        /// <summary>
        /// Wyswietla message box, typu error, zawierajacy podany komunikat oraz loguje informacje do tabeli log
        /// </summary>
        /// <param name="text">Tekst komunikatu</param>
        public static void ShowError(string text)
        {
            // Messages containing either of these two fixed substrings are dropped silently. They
            // are neither logged nor shown.
            if (text.Contains("RCW"))
                return;
            if (text.Contains("Rekord jest usunięty"))
                return;
            // The error is logged before the box is displayed. When no file is open, AddLogItem
            // writes nothing, but the message is still shown.
            AddLogItem(LogItemType.Error, 195, text);
            MessageBox.Show(text, Strings.Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Wyswietla message box, typu warning, zawierajacy podany komunikat oraz loguje informacje do tabeli log
        /// </summary>
        /// <param name="text">Tekst komunikatu</param>
        public static void ShowWarning(string text)
        {
            // Unlike ShowError, no text is filtered out. Every warning is logged, if a file is
            // open, and then shown.
            AddLogItem(LogItemType.Warning, 406, text);
            MessageBox.Show(text, Strings.Misc.m098, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region Status
        /// <summary>
        /// Label okna programu z prawej strony (wykorzystywana w wyszukiwaniu po bazie danych)
        /// </summary>
        public static ToolStripStatusLabel StatusLabel
        {
            get { return _mainFormRef.toolStripStatusLabel1; }
        }

        /// <summary>
        /// Progress bar okna programu z prawej strony (wykorzystywana w wyszukiwaniu po bazie danych)
        /// </summary>
        public static ToolStripProgressBar StatusProgressBar
        {
            get { return _mainFormRef.toolStripProgressBar1; }
        }
        #endregion

        #region otwarta baza

        #region metody operujace na plikow lub nazwa pliku z baza
        /// <summary>
        /// Setting the property to null or empty restores the bare title and clears the shared
        /// connection string. Otherwise the title shows the operator login and the path, with the
        /// demo path replaced by DEMO. The file is then added to the recent list and the connection
        /// string is rebuilt from this name and the current DatabasePassword. The password must
        /// therefore be assigned before the file name.
        /// </summary>
        public static string DataFileName
        {
            get
            {
                return _mainFormRef._dataFileName;
            }
            internal set
            {
                _mainFormRef._dataFileName = value;
                if (string.IsNullOrEmpty(value))
                {
                    _mainFormRef.Text = _mainFormRef._mainFormText;
                    Connection.ConnectionString = null;
                }
                else
                {
                    string p = value;
                    if (p == GetDemoPath())
                        p = DEMO;
                    _mainFormRef.Text = string.Format("{0}  [{1}] \"{2}\"", _mainFormRef._mainFormText, _mainFormRef._operatorLogin, p);
                    _mainFormRef.AddToRecentFiles(value, true);
                    Connection.ConnectionString = GetDatabaseConnectionString();
                }
                // Listeners are notified last, after the title and the connection string already
                // reflect the new value.
                _mainFormRef.OnDatabaseFileNameChanged();
            }
        }

        /// <summary>
        /// Setting this also shows or hides the second status label, so the flag and the indicator
        /// stay in step.
        /// </summary>
        public bool FileEncrypted
        {
            get
            {
                return _fileEncrypted;
            }
            set
            {
                _fileEncrypted = value;
                toolStripStatusLabel2.Visible = value;
            }
        }

        public static string DatabasePassword
        {
            get
            {
                return _mainFormRef._databasePassword;
            }
            internal set
            {
                _mainFormRef._databasePassword = value;
            }
        }

        public static string OperatorLogin
        {
            get
            {
                return _mainFormRef._operatorLogin;
            }
            internal set
            {
                _mainFormRef._operatorLogin = value;
            }
        }

        public static int OperatorID
        {
            get
            {
                return _mainFormRef._operatorId;
            }
            internal set
            {
                _mainFormRef._operatorId = value;
            }
        }

        /// <summary>
        /// Upper-casing makes "admin" and "Admin" both count as the admin login. A null login
        /// throws.
        /// </summary>
        public static bool IsOperatorAdmin
        {
            get
            {
                return OperatorLogin.ToUpper() == "ADMIN";
            }
        }

        /// <summary>
        /// Pobranie connection stringu z wszystkimi danymi (plik, uzkytkonik, haslo)
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseConnectionString()
        {
            return Connection.GetConnectionString(DataFileName, DatabasePassword);
        }
        /// <summary>
        /// Dodanie nowego itemu do tabeli log w otwartej bazie danych
        /// </summary>
        /// <param name="type">Typ zdarzenia</param>
        /// <param name="code">Kod zdarzenia</param>
        public static void AddLogItem(LogItemType type, int code)
        {
            // The literal "`@`" marks "no replacement text". The three-argument overload turns it
            // into a null array, so that exact string can never be logged as text.
            AddLogItem(type, code, "`@`");
        }
        /// <summary>
        /// Dodanie nowego itemu do tabeli log w otwartej bazie danych
        /// </summary>
        /// <param name="type">Typ zdarzenia</param>
        /// <param name="code">Kod zdarzenia</param>
        /// <param name="replacementString">String podmiany w z kodzie zdarzenia</param>
        public static void AddLogItem(LogItemType type, int code, string replacementString)
        {
            string[] o;
            if (replacementString == "`@`")
                o = null;
            else
                o = new string[] { replacementString };
            AddLogItem(type, code, o);
        }
        /// <summary>
        /// Dodanie nowego itemu do tabeli log w otwartej bazie danych
        /// </summary>
        /// <param name="type">Typ zdarzenia</param>
        /// <param name="code">Kod zdarzenia</param>
        /// <param name="replacementStrings">String podmiany w z kodzie zdarzenia</param>
        public static void AddLogItem(LogItemType type, int code, string[] replacementStrings)
        {
            // With no file open, nothing is written and no connection is touched.
            if (string.IsNullOrEmpty(DataFileName))
                return;

            // The operator id is stored only when a login is set; otherwise the column receives
            // null.
            int? opId = null;
            if (!string.IsNullOrEmpty(OperatorLogin))
                opId = OperatorID;
            string s = null;
            // Replacement strings are joined with "|". For example, {"a","b","c"} gives "a|b|c",
            // and a null or empty array leaves s null.
            if (replacementStrings != null)
            {
                for (int i = 0; i < replacementStrings.Length; i++)
                {
                    if (i == 0)
                        s = replacementStrings[0];
                    else
                        s += "|" + replacementStrings[i];
                }
            }
            try
            {
                // The connection string is replaced only while the connection is closed.
                // OleDbConnection rejects that change on an open connection. Any failure here is
                // ignored.
                if (_mainFormRef.logTableAdapter.Connection.State == ConnectionState.Closed)
                    _mainFormRef.logTableAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
            }
            catch
            {
            }

            if (_mainFormRef.logTableAdapter.Connection.State != ConnectionState.Open)
            {
                // A failed open is swallowed. The insert below then fails and goes through its
                // retry path.
                try
                {
                    _mainFormRef.logTableAdapter.Connection.Open();
                }
                catch
                {
                }
            }
            try
            {
                try
                {
                    // Each insert waits one second first, and a failure gets exactly one more
                    // attempt after another second. A second failure is dropped silently. Every
                    // logged message therefore blocks the caller for at least one second, often
                    // the UI thread via ShowError or ShowWarning.
                    Thread.Sleep(1000);
                    _mainFormRef.logTableAdapter.InsertLogItem((int)type, code, opId, s);
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                    try
                    {
                        _mainFormRef.logTableAdapter.InsertLogItem((int)type, code, opId, s);
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // The connection is closed and disposed after every entry. The next call finds it
                // Closed, sets its connection string again and reopens it.
                _mainFormRef.logTableAdapter.Connection.Close();
                _mainFormRef.logTableAdapter.Connection.Dispose();
            }
        }

        public static void RefreshNavigationTree()
        {
            _mainFormRef.navigationTree1.RefreshAllNodes();
        }

        /// <summary>
        /// The tree is refreshed first, then the channel subsystems are reloaded from the same
        /// caller-supplied connection, keyed by the database GUID. The excluded value is passed
        /// only to the tree.
        /// </summary>
        public static void RefreshCommunicationChannels(int excluded, OleDbConnection dbcon)
        {
            _mainFormRef.navigationTree1.RefreshCommunicationChannels(excluded, dbcon);
            _mainFormRef._comChannels.FillRACSSubsystemsFromCurrentDB(dbcon, MainForm.GetDBGuid());
        }


        /// <summary>
        /// These helpers call the same handlers as the menu items, with that item as sender.
        /// Opening a view this way behaves like clicking the item.
        /// </summary>
        public static void ShowGroups()
        {
            _mainFormRef.ViewEmloyeeGroups(_mainFormRef.emplGroupsToolStripMenuItem, EventArgs.Empty);
        }

        public static void ShowAttendanceTypes()
        {
            _mainFormRef.ToolsDefAbsenceTypes(_mainFormRef.absDefToolStripMenuItem, EventArgs.Empty);
        }

        public static void ShowEventTypes()
        {
            _mainFormRef.ToolsPassTypes(_mainFormRef.passTypesToolStripMenuItem, EventArgs.Empty);
        }

        public static void ShowControlPoints()
        {
            _mainFormRef.ViewControlPoints(_mainFormRef.controlPointsToolStripMenuItem, EventArgs.Empty);
        }

        public static void ShowCalendars()
        {
            _mainFormRef.ViewCalendars(_mainFormRef.calendarsToolStripMenuItem, EventArgs.Empty);
        }

        public static void ShowDayDefinitions()
        {
            _mainFormRef.ToolsDefDayTypes(_mainFormRef.dayDefToolStripMenuItem, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// The shared _dbcon is created lazily and, when Closed, reopened with the current
        /// connection string. After CloseDatabase sets it to null, the next call connects to the
        /// newly loaded file. Open errors propagate to the caller.
        /// </summary>
        void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(GetDatabaseConnectionString());
            }
            if (_dbcon.State == ConnectionState.Closed)
            {
                _dbcon.ConnectionString = GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        /// <summary>
        /// Null is accepted, and only an Open connection is closed. Any other state is left
        /// unchanged.
        /// </summary>
        void TryCloseDBConnection(OleDbConnection dbcon)
        {
            if (dbcon == null)
                return;
            if (dbcon.State == ConnectionState.Open)
            {
                dbcon.Close();
            }
        }

        #region baza otwarta
        /// <summary>
        /// The shared connection is opened before the node is inspected. Every node raising this
        /// event must carry a Tag that parses as an integer, because int.Parse runs even for the
        /// fixed-name nodes that do not use the id.
        /// </summary>
        private void navigationTree1_NodeEditAction(object sender, EventArgs e)
        {
            TryOpenDBConnection();
            EditActionEventArgs args = (EditActionEventArgs)e;
            string tag = args.Node.Tag.ToString();
            int id = int.Parse(tag);


            string ToolTip = string.Empty;

            // The tab title is the node's tooltip when it has one, otherwise the node text.
            if (args.Node.ToolTipText != string.Empty)
            {
                ToolTip = args.Node.ToolTipText;
            }
            else
            {
                ToolTip = args.Node.Text;
            }
            // Fixed node names are matched exactly first, then name prefixes. No prefix is a
            // prefix of another ("userGroup_" does not start with "user_"), so the order of these
            // checks does not change the result. A node matching none opens nothing.
            if (args.Node.Name == "NodeEmployeeGroups")
            {
                documentsContainer1.ShowDocument(typeof(EmplGroups), ToolTip, _dbcon);
                return;
            }
            if (args.Node.Name == "NodeAllEmployees")
            {
                documentsContainer1.ShowDocument(typeof(Employees), ToolTip,
                    EmployeesReportFilter.All, _dbcon);
                return;
            }
            if (args.Node.Name == "NodeCalendars")
            {
                documentsContainer1.ShowDocument(typeof(Calendars), ToolTip,
                    CalendarsReportFilter.All, _dbcon);
                return;
            }
            if (args.Node.Name == "NodeControlPoints")
            {
                documentsContainer1.ShowDocument(typeof(ControlPoints), ToolTip,
                    ControlPointsReportFilter.All, _dbcon);
                return;
            }
            if (args.Node.Name == "NodeCommChannels")
            {
                documentsContainer1.ShowDocument(typeof(CommunicationChannels), ToolTip,
                    CommunicationChannelsReportFilter.All, _dbcon);
                return;
            }
            if (args.Node.Name == "NodePass")
            {
                documentsContainer1.ShowDocument(typeof(Events), ToolTip,
                    EventsReportFilter.All, _dbcon);
                return;
            }

            #region filrtowane pracownicy, lata, miesiace, kalendarze
            if (args.Node.Name.StartsWith("userGroup_"))
            {
                documentsContainer1.ShowDocument(typeof(Employees), ToolTip,
                    EmployeesReportFilter.OneGroup, _dbcon, id);
                return;
            }
            if (args.Node.Name.StartsWith("user_"))
            {
                documentsContainer1.ShowDocument(typeof(Employees), ToolTip,
                    EmployeesReportFilter.OneEmployee, _dbcon, id, true);
                return;
            }
            if (args.Node.Name.StartsWith("calendarYear_"))
            {
                documentsContainer1.ShowDocument(typeof(Calendars), ToolTip,
                    CalendarsReportFilter.Year, _dbcon, id);
                return;
            }
            if (args.Node.Name.StartsWith("passYear_"))
            {
                documentsContainer1.ShowDocument(typeof(Events), ToolTip,
                    EventsReportFilter.Year, _dbcon, id);
                return;
            }
            if (args.Node.Name.StartsWith("passMonth_"))
            {
                // A month node's own Tag gives the month id, and its parent's Tag gives the year
                // id. For example, a parent Tag "7" and node Tag "3" pass 7 and then 3.
                int parentID = int.Parse(args.Node.Parent.Tag.ToString());
                documentsContainer1.ShowDocument(typeof(Events), ToolTip,
                    EventsReportFilter.Month, _dbcon, parentID, id);
                return;
            }
            if (args.Node.Name.StartsWith("calendar_"))
            {
                documentsContainer1.ShowDocument(typeof(Calendars), ToolTip,
                    CalendarsReportFilter.OneCalendar, _dbcon, id, true);
                return;
            }
            if (args.Node.Name.StartsWith("controlPoint_"))
            {
                documentsContainer1.ShowDocument(typeof(ControlPoints), ToolTip,
                    ControlPointsReportFilter.OneControlPoint, _dbcon, id, true);
                return;
            }
            #endregion
        }

        private void navigationTree2_CloseButtonClick(object sender, EventArgs e)
        {
            // Collapsing the panel hides the tree's side of the split, and focus goes back to
            // navigationTree1.
            splitContainer2.Panel1Collapsed = true;
            navigationTree1.Select();
        }
        #endregion

        #region LOAD FORM
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Nothing runs in the designer or before the program marks itself started.
            if (DesignMode || !Program.ApplicationStarted) return;
            splitContainer1.Panel2Collapsed = true;
            // The progress event is hooked before any file can be loaded, so validation during
            // LoadData can already update the wait form.
            dataValidation1.OnProgress += new ValidatingDataProgress(
                ValidatingData_UpdateProgressInWaitForm);
            // The splash is closed before any dialog or message box that loading may show.
            SplashForm.CloseSplash();
            try
            {
                // If the setting cannot be read, the heartbeat timer is left disabled.
                WorkstationHeartBeat.Enabled = Properties.Settings.Default.WorkStationHeartBeat;
            }
            catch
            {
                WorkstationHeartBeat.Enabled = false;
            }

            if (_args != null && _args.Length > 0)
            {
                string openedFileName = string.Empty;
                // The three known switches are skipped and the last remaining argument is taken as
                // the file, with "/" meaning none. For example, {"/STARTER","a.rt2","b.rt2"} opens
                // "b.rt2". Any other switch would be treated as a file name.
                for (int counter = 0; counter < _args.Length; counter++)
                {
                    if (_args[counter] != "/STARTER" && _args[counter] != "/LIC_DEBUG" && _args[counter] != "/RACS_DEBUG")
                    {
                        openedFileName = _args[counter];
                        if (openedFileName == "/")
                            openedFileName = string.Empty;
                    }
                }
                bool result = false;
                if (openedFileName != string.Empty)
                {
                    result = LoadData(openedFileName);

                    try
                    {
                        // The file is compacted right after loading. If compaction throws, the
                        // database is closed and loaded again, and the second result decides
                        // whether events are imported.
                        CompactDataBase();
                    }
                    catch
                    {
                        CloseDatabase();
                        result = LoadData(openedFileName);
                    }
                }
                // The view is refreshed even when no file was opened. Automatic event import runs
                // only after a successful load.
                RefreshView();
                if (result)
                    AutoImportRvents();
            }
            else if (Properties.Settings.Default.FirstStart)
            {
                // ustalenie czy konfiguracja.
                SetApplicationWorkMode();

                // domyslnie demo .....
                LoadDemo();
            }
            LoadRecentFiles(); // lista ostatnio uzywanych baz danych (w MainForm_Load)
            TryInitiateDataLayer("");
            UpdateMonitoringStateView(MonitoringOnlineMode);
            UpdateControlEnabled();

            // The first-start flag is cleared only at the end of loading, so the mode dialog
            // appears at most once per flag reset.
            Properties.Settings.Default.FirstStart = false;
        }

        void CompactDataBase()
        {
            // The encryption flag, path and password are captured before anything else, because
            // compaction works on the file itself and the encryption info is applied again
            // afterwards.
            bool acc = FileEncrypted;
            string ff = DataFileName;
            string pass = DatabasePassword;

            SetWaitCursor(true);
            try
            {
                try
                {
                    // Pooled OleDb connections are released, finalizers are given a chance through
                    // GC, and a two-second pause follows. Lingering handles can then drop their
                    // lock before the blocking connection string opens the file exclusively.
                    OleDbConnection.ReleaseObjectPool();
                    GC.Collect();
                    Thread.Sleep(2000);
                    AccessDatabaseTools.CompactAccessDB(Connection.GetBlockingConnectionString(ff, pass), ff, acc, pass);
                    SetFileEncryptedInfo(ff, acc);
                }
                catch (Exception)
                {
                    // Any compaction failure ends the method silently. The finally block still
                    // releases the wait cursor.
                    return;
                }
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        void SetApplicationWorkMode()
        {
            // The options dialog opens on tab index 2. Its result is not used; the dialog is only
            // shown and then disposed.
            Forms.Options opt = new Options(false);
            opt.SetTab(2);
            DialogHostForm ff = new DialogHostForm(opt);
            ff.Text = Strings.Misc.m699;
            if (ff.ShowDialog() == DialogResult.OK)
            {
            }
            ff.Dispose();
        }
        #endregion

        #endregion

        #region Menus 1 - Plik
        internal static bool SelectHwKey(bool hidden)
        {
            bool isOpened = false;

            // When no device is found, the method returns false without showing any dialog.
            System.Collections.Generic.List<SerialPortDescriptor> l = RACSChannel.RUD2Devices(ref isOpened);

            if (l.Count == 0)
            {
                return false;
            }

            var hw = new HWKeySelect(hidden);
            DialogHostForm form = new DialogHostForm(hw);
            form.Text = Strings.Misc.m628;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // OK with no keys connected also returns false. Only a real selection stores the
                // chip id, and Save persists it beyond this session.
                if (hw.NoKeysConnected)
                {
                    return false;
                }
                else
                {
                    string sms1 = hw.SelectedFTDISerial;
                    Properties.Settings.Default.FTDIComPortSerial = hw.SelectedFTDIChipId;
                    Properties.Settings.Default.Save();
                    return true;
                }
            }
            else return false;
        }

        /// <summary>
        /// Utworzenie nowego pliku na dysku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileNew(object sender, EventArgs e)
        {
            // The template path is resolved from the current culture first. Monitoring is turned
            // off, tabs are closed and channels are cleared even if the save dialog is then
            // cancelled.
            string templatePath = GetFileNamePathFromCurrentCulture(TEMPLATE);
            if (MonitoringOnlineMode)
            {
                SwitchMonitoringOnlineModeState();
            }
            documentsContainer1.CloseAllTabbedDocs();
            CommunicationChannels.ClearAll();

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                bool result = false;
                SetWaitCursor(true);
                try
                {
                    // The template overwrites any chosen existing file, and only then is the
                    // current database closed and the copy loaded.
                    File.Copy(templatePath, saveFileDialog1.FileName, true);
                    CloseDatabase();
                    result = LoadData(saveFileDialog1.FileName);
                    if (result)
                    {
                        // A fresh GUID is written into the copy, so each new file gets its own
                        // identity instead of the template's.
                        string guid = System.Guid.NewGuid().ToString();

                        DataLayerClasses.DatabaseInfoDataLayer cl = new DataLayerClasses.DatabaseInfoDataLayer();
                        cl.DbCon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
                        cl.SetDBGuid(guid);

                        this.UpdateMonitoringStateView(false);

                    }
                    if (result)
                        SetAppVersionInfo(DataFileName);
                    splitContainer2.Panel1Collapsed = false;
                    navigationTree1.RefreshAllNodes();
                    navigationTree1.Select();
                    UpdateControlEnabled();
                    ViewStartPage(startStripMenuItem6, e);
                }
                finally
                {
                    SetWaitCursor(false);
                }
                if (result)
                {
                    // The sync handler runs only after a successful load and after the wait cursor
                    // is released, and only when the direct LCD support setting is off.
                    if (!Properties.Settings.Default.DirectPR602LCDSupport)
                        syncToolStripMenuItem_Click(null, e);
                }
            }
        }

        public static HolidaysManager Holidays()
        {
            // The connection is disposed as soon as holManager returns, so the returned manager is
            // built while the connection is open.
            using (OleDbConnection dbcon = new OleDbConnection(GetDatabaseConnectionString()))
            {
                if (dbcon.State != ConnectionState.Open)
                    dbcon.Open();
                return Data.Connection.holManager(dbcon);
            }
        }
        /// <summary>
        /// Wczytanie demo pliku
        /// </summary>
        public void LoadDemo()
        {
            // The current database is closed only if the user answers Yes.
            if (MessageBox.Show(Misc.m102, Misc.m103, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                ) == DialogResult.Yes)
            {
                this.CloseDatabase();
                string demoPath = GetDemoPath();
                string newName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                    + Path.DirectorySeparatorChar + "demo";
                // The first free desktop name is chosen. For example, if demo.rt2 and demo1.rt2
                // exist, the copy becomes demo2.rt2.
                if (File.Exists(newName + ".rt2"))
                {
                    int i = 1;
                    while (File.Exists(newName + string.Format("{0}.rt2", i)))
                        i++;
                    newName += string.Format("{0}.rt2", i);
                }
                else
                    newName += ".rt2";
                try
                {
                    File.Copy(demoPath, newName, true);
                }
                catch (Exception ex)
                {
                    // If the copy fails, the error is shown and nothing is loaded. The previous
                    // database has already been closed by then.
                    MainForm.ShowError(ex.Message);
                    return;
                }


                // The load result is not checked, and the view is refreshed either way.
                LoadData(newName);
                RefreshView();
            }
        }

        /// <summary>
        /// Utworzenie nowego pliku z plikiem demo 
        /// </summary>
        public static void LoadDemoFile()
        {
            _mainFormRef.LoadDemo();
        }

        /// <summary>
        /// Otwarcie bazy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileOpen(object sender, EventArgs e)
        {
            // The path source depends on the station type. An empty result means no usable file
            // was chosen and nothing happens.
            string databaseFilePath =
                new DataFilePathSourceFactory().GetDataFilePathSource(Program.ProgramLicense.StationType).GetDataFilePathFromFileMenu(openFileDialog1);

            if (databaseFilePath != String.Empty) // dalsze dzialania podjete, gdy zostal podany poprawny plik bazy danych
            {
                SetWaitCursor(true);
                try
                {
                    bool result = false;

                    try
                    {
                        // The same sequence as at start-up is used: close, load, compact, and
                        // close and reload if compaction throws.
                        CloseDatabase();
                        result = LoadData(databaseFilePath);
                        try
                        {
                            CompactDataBase();
                        }
                        catch (Exception)
                        {
                            CloseDatabase();
                            result = LoadData(databaseFilePath);
                        }
                        using (OleDbConnection dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                        {
                            // The holiday manager and the channel subsystems are read through one
                            // short-lived connection. The channels are filled only when the load
                            // succeeded.
                            _holidays = Data.Connection.holManager(dbcon);
                            _wf.DisableTimers();
                            // kanaly importowanie
                            if (result)
                            {
                                _comChannels.FillRACSSubsystemsFromCurrentDB(dbcon, MainForm.GetDBGuid());

                                CommunicationChannelsHandling.CommunicationChannelsTypes.CommChannelsInfoGetter cc = new CommunicationChannelsHandling.CommunicationChannelsTypes.CommChannelsInfoGetter();

                                // The monitoring button is enabled only when the checker reports
                                // true for DoesAnyRTATExist.
                                monitoringStateButton.Enabled = cc.DoesAnyRTATExist();
                            }
                        }
                        RefreshView();
                        if (result)
                            AutoImportRvents();

                    }
                    catch (FileNotFoundException fex)
                    {
                        // A missing file gets a fixed message on a networked workstation and the
                        // exception text elsewhere. Either way, the database is closed afterwards.
                        if (Program.ProgramLicense.StationType == WorkstationType.NetworkedWorkstation)
                        {
                            MessageBox.Show(Misc.m948);
                        }
                        else
                        {
                            MessageBox.Show(fex.Message);
                        }
                        CloseDatabase();
                        return;
                    }
                    catch (Exception ex)
                    {
                        // For other errors, a message is shown only when there is an inner
                        // exception. The database is closed in every case.
                        if (ex.InnerException != null)
                            MessageBox.Show(ex.InnerException.Message);
                        CloseDatabase();
                        return;
                    }


                }

                finally
                {
                    SetWaitCursor(false);
                }
            }
        }

        /// <summary>
        /// Odswieznie wyglado glownego okna programu
        /// </summary>
        private void RefreshView()
        {
            SetWaitCursor(true);
            try
            {
                navigationTree1.RefreshAllNodes();
                // The tree panel is shown and expanded only while a file is open. The start page
                // is shown in every case.
                if (_dataFileName != string.Empty)
                {
                    splitContainer2.Panel1Collapsed = false;
                    navigationTree1.ExpandFirst();
                    navigationTree1.Select();
                }

                UpdateControlEnabled();
                ViewStartPage(startStripMenuItem6, EventArgs.Empty);
            }
            finally
            {
                SetWaitCursor(false);
            }
        }

        /// <summary>
        /// Zapis pliku bazy danych jako nowy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileSaveAs(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The open file is copied over the chosen target. Switching DataFileName then
                // points the title, recent list and connection string at the copy. With no file
                // open, File.Copy throws on the empty source path.
                File.Copy(DataFileName, saveFileDialog1.FileName, true);
                DataFileName = saveFileDialog1.FileName;
            }
        }

        #region zamykanie bazy danych
        void CloseDatabase()
        {
            SetWaitCursor(true);
            try
            {
                // Online mode is turned off before any tab or connection is released. For the
                // networked communication server handler, it first gets an SQLite connection to
                // the picture database and the key for this database GUID.
                if (MonitoringOnlineMode)
                {
                    ShowMonitoringIsBeingSwitched(MonitoringOnlineMode);
                    if (_onlinemodeHandler == null)
                        _onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler(Program.ProgramLicense.StationType);
                    if(_onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler)
                    {
                        var con = new OleDbConnection(GetDatabaseConnectionString());
                        DatabaseInfoDataLayer dd = new DatabaseInfoDataLayer();
                        dd.DbCon = con;

                        SQLiteConnection con2 = SQLiteUtils.GetConnection(dd.GetPictureDataBasePath());
                        (_onlinemodeHandler as NetworkedCommunicationServerOnlineModeHandler).DbKey = SQLiteUtils.GetDBKey(MainForm.GetDBGuid(), con2);
                        (_onlinemodeHandler as NetworkedCommunicationServerOnlineModeHandler).SqlConn = con2;
                    }

                    _onlinemodeHandler.TurnOnlineModeOff();
                    UpdateMonitoringStateView();
                    CloseMonitoringIsBeingSwitched();

                    if (Program.EventSubscriberHost != null)
                    {
                        // Failures while closing the event subscriber host are ignored, so closing
                        // continues.
                        try
                        {
                            if (Program.EventSubscriberHost != null)
                                Program.EventSubscriberHost.Close();
                        }
                        catch
                        {
                        }
                    }
                }
                _comChannels.ClearAll();
                documentsContainer1.CloseAllTabbedDocs(startStripMenuItem6.Text);
                splitContainer1.Panel2Collapsed = true;
                navigationTree1.Clear();
                // Clearing the file name also resets the title and the shared connection string
                // and raises OnDatabaseFileNameChanged.
                DataFileName = string.Empty;
                UpdateControlEnabled();
            }
            finally
            {
                // The finally block runs even if the UI clean-up throws. The shared _dbcon is
                // closed and set to null so TryOpenDBConnection builds a new one, and the data
                // layer is closed. The pool release and GC free file handles for the next open.
                Connection.ConnectionString = string.Empty;
                TryCloseDBConnection(_dbcon);

                if (GetDBQHandler() != null)
                    GetDBQHandler().CloseDataLayer();

                _dbcon = null;

                OleDbConnection.ReleaseObjectPool();
                GC.Collect();
                SetWaitCursor(false);
            }
        }
        #endregion

        #endregion
    }
}
