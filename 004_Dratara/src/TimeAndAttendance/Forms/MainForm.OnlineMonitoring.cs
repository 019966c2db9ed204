/*
 * Runs the main window's online monitoring of attendance terminals: switching monitoring on and
 * off, receiving terminal events, and keeping the shared event buffer, the data layer and the
 * monitoring views current. Three entry points (the toolbar button, the menu item and the static
 * SwitchMonitoringOnlineModeState) do the switch. Each gets an online-mode handler from a factory
 * keyed by the licensed workstation type, gives networked handlers a SQLite picture-database
 * connection and key, then calls TurnOnlineModeOnOff with three event callbacks. The callbacks put
 * events at the front of CommunicationChannels.MonitoredEvents, store them through the
 * DbQueryHandler in _dbq and refresh the monitoring browser when it is open. Most static members
 * act on the form held in _mainFormRef, so that reference must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SQLite;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using Ionic.Zip;
using System.Data.OleDb;
using System.Globalization;
using Dratara.Licensing;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.ApplicationFunctionalities.Tools.GenerateEmployeesData;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsTypes;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.Helpers;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Security;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class MainForm : Form , IOnlineModeClientForm
    {
        #region Readonly fields

        private static readonly string DEMO = "Demo.rt2";
        private static readonly string TEMPLATE = "Template.rt2";
        #endregion

        #region Variables

        /// <summary>
        /// One printer-settings instance shared by every MainForm, created when the type is
        /// initialised.
        /// </summary>
        private static PrinterSettings _defaultPrinterSettings = new PrinterSettings();
        internal static readonly string COMMAND_LINE_ARG_SHOWPREDEFINED = "/ShowPredefined";
        /// <summary>
        /// Cap on CommunicationChannels.MonitoredEvents; the three event callbacks keep the buffer
        /// at this size by dropping the entry at index 4999 before inserting a new one at index 0.
        /// </summary>
        internal static readonly int MONITORED_EVENTS_BUFFER_LIMIT = 5000;

        private static bool _systemNeedsConfiguration = false;
        private static bool _quickUserUpdateAvailable = true;

        #endregion


        #region Properties

        /// <summary>
        /// Toolbar switch for monitoring. First it reads ArchiveFolderPath from the database info
        /// table and stops with an error if that folder is not writable. On a non-single
        /// workstation it also queries the hardware-key connection inside the same try block. Any
        /// exception in that block shows the generic message and ends the click. Afterwards it
        /// builds the handler on first use, attaches the SQLite picture database for networked
        /// handlers, refreshes the data layer and toggles the mode.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            bool canTurnModeOnOff;
            OleDbConnection conn;
            try
            {
                canTurnModeOnOff = true;
                conn = new OleDbConnection(GetDatabaseConnectionString());
                string ArchiveFolderPath;
                Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer databaseInfo1 = new DatabaseInfoDataLayer();
                databaseInfo1.DbCon = conn;
                ArchiveFolderPath = databaseInfo1.GetKey("ArchiveFolderPath");
                bool ArchiveWritable = RCPValidationUtils.IsFolderWritable(ArchiveFolderPath);
                if (!ArchiveWritable)
                {
                    MessageBox.Show(string.Format(Misc.m950, ArchiveFolderPath), Misc.m099, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Program.ProgramLicense.StationType != WorkstationType.SingleWorkstation)
                    canTurnModeOnOff = LicenseWorkstationClient.RLSClient.CheckHWKeyConnection();

            }
            catch
            {
                MessageBox.Show(Misc.m912); return;
            }
            // The handler is created once and kept on the form, so later switches reuse it and its
            // MonitoringOnlineMode state.
            if (_onlinemodeHandler == null)
                _onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler(Program.ProgramLicense.StationType);

            if (_onlinemodeHandler != null)
            {
                bool switchWithRefresh = false;
                // The refresh question is asked only when monitoring is currently off, that is,
                // when it is about to be turned on; turning it off passes false.
                if (!_onlinemodeHandler.MonitoringOnlineMode)
                {
                    switchWithRefresh = MessageBox.Show(string.Format(Misc.m986)
                        , Misc.m783
                        , MessageBoxButtons.YesNo) == DialogResult.Yes;
                }
                // GetDBQHandler creates the data layer on demand before it is refreshed.
                GetDBQHandler().RefreshDataLayer();

                // A fresh connection object is built here because the one from the try block is
                // out of scope for the compiler's definite-assignment rules after the catch.
                conn = new OleDbConnection(GetDatabaseConnectionString());
                SQLiteConnection sqlconn;
                // Both networked handler kinds need the SQLite picture database: its path comes
                // from the database info table, and its key comes from the database GUID together
                // with that connection. Both are set before TurnOnlineModeOnOff, which receives
                // them.
                if (_onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler)
                {
                    var oleDbInfoDataLayer = new Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer();
                    oleDbInfoDataLayer.DbCon = conn;
                    sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).DbKey = SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).SqlConn = sqlconn;
                }

                if (_onlinemodeHandler is NetworkedOnlineModeHandler)
                {
                    var oleDbInfoDataLayer = new Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer();
                    oleDbInfoDataLayer.DbCon = conn;
                    sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                    ((NetworkedOnlineModeHandler)_onlinemodeHandler).DbKey = SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                    ((NetworkedOnlineModeHandler)_onlinemodeHandler).SqlConn = sqlconn;
                }

                // All three callbacks are handed over, along with the form, the connection and the
                // refresh choice; the handler receives them together.
                _onlinemodeHandler.TurnOnlineModeOnOff(_mainFormRef, conn,
                    SingleWorkstationOnEventOccurredOnTerminal,
                    NetworkedWSOnEventOccurredOnTerminal,
                    CommServerOnEventOccurredOnTerminal,
                    switchWithRefresh);
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Static entry point that redraws the button and menu state from the current mode, then
        /// pumps the message loop so the change shows at once.
        /// </summary>
        public static void UpdateMonitoringStateView()
        {
            _mainFormRef.UpdateMonitoringStateView(MonitoringOnlineMode);
            Application.DoEvents();
        }

        public static void CloseMonitoringIsBeingSwitched()
        {
            _mainFormRef._msgWaitForm.Hide();
        }
        /// <summary>
        /// Shows the shared wait form with the same title in both cases; only the message depends
        /// on the flag passed in. DoEvents lets the form paint before the caller starts the
        /// blocking switch.
        /// </summary>
        public static void ShowMonitoringIsBeingSwitched(bool _monitoringOnlineMode)
        {
            if (!_monitoringOnlineMode)
            {
                _mainFormRef._msgWaitForm.Title = Misc.m963;
                _mainFormRef._msgWaitForm.Message = Misc.m924;
            }
            else
            {
                _mainFormRef._msgWaitForm.Title = Misc.m963;
                _mainFormRef._msgWaitForm.Message = Misc.m925;
            }
            _mainFormRef._msgWaitForm.Show();
            
            Application.DoEvents();
        }
        /// <summary>
        /// Callback for single-workstation events. The event is buffered newest-first and written
        /// to the picture database, and any exception there is swallowed so the remaining steps
        /// still run. Example: with 5000 events buffered, the one at index 4999 is removed (leaving
        /// 4999) and the new one is inserted at index 0, which gives 5000 again.
        /// </summary>
        private void SingleWorkstationOnEventOccurredOnTerminal(RACSControllersSDK.RACSEvent evt)
        {
            int onlineEventId = -1;
            try
            {

                if (CommunicationChannels.MonitoredEvents.Count >= MONITORED_EVENTS_BUFFER_LIMIT)
                {
                    CommunicationChannels.MonitoredEvents.RemoveAt(MONITORED_EVENTS_BUFFER_LIMIT - 1);
                    CommunicationChannels.MonitoredEvents.Insert(0, evt);
                }
                else
                {
                    CommunicationChannels.MonitoredEvents.Insert(0, evt);
                }
                if (_dbq != null)
                    onlineEventId = _dbq.AddOnlineEventToPictureDb(evt);
            }
            catch
            {
            }
            // Copies the proxy's current controller statuses into a new list, so
            // CommunicationChannels.ControllerStatuses holds a snapshot rather than the proxy's
            // collection.
            CommunicationChannels.ControllerStatuses = new List<RACSControllersSDK.RACSControllerCommStatus>(RACSControllersSDK.EGTPProxy.RACSControllerCommStatuses);
            // Passing an empty string makes TryInitiateDataLayer build the data layer from the
            // current data file if none exists yet.
            TryInitiateDataLayer("");
            if (_dbq != null)
                _dbq.AddEventToBD(evt);

            if (_monitoringOnlineBrowser != null)
            {
                _monitoringOnlineBrowser.RefreshDataGrid();
            }
        }
        /// <summary>
        /// Callback for events on the communication server. It first ensures the data layer, then
        /// buffers and stores the event like the single-workstation callback. After refreshing the
        /// browser it tells the licensing server about the picture-database row id so that other
        /// workstations can react. onlineEventId stays -1 when _dbq is null or the picture-database
        /// insert throws.
        /// </summary>
        private void CommServerOnEventOccurredOnTerminal(RACSControllersSDK.RACSEvent evt)
        {

            int onlineEventId = -1;
            TryInitiateDataLayer("");
            try
            {
                if (CommunicationChannels.MonitoredEvents.Count >= MONITORED_EVENTS_BUFFER_LIMIT)
                {
                    CommunicationChannels.MonitoredEvents.RemoveAt(MONITORED_EVENTS_BUFFER_LIMIT - 1);
                    CommunicationChannels.MonitoredEvents.Insert(0, evt);
                }
                else
                {
                    CommunicationChannels.MonitoredEvents.Insert(0, evt);
                }
                if (_dbq != null)
                    onlineEventId = _dbq.AddOnlineEventToPictureDb(evt);
            }
            catch
            {
            }
            CommunicationChannels.ControllerStatuses = new List<RACSControllersSDK.RACSControllerCommStatus>(RACSControllersSDK.EGTPProxy.RACSControllerCommStatuses);
            if (_dbq != null)
                _dbq.AddEventToBD(evt);


            if (_monitoringOnlineBrowser != null)
            {
                _monitoringOnlineBrowser.RefreshDataGrid();
            }
            // Pumps pending messages so the grid refresh is drawn before the licensing call, which
            // may block.
            Application.DoEvents();
            // Builds the licensing workstation client on first use, through the same
            // CheckProductKey call that LicenseWorkstationClient uses.
            if (_lw == null)
                _lp.CheckProductKey(ref _ldMulti, ref _lw, true, true);
            // Notification failures are ignored, so an unreachable licensing server does not stop
            // event handling.
            try
            {
                if (_lw != null)
                    _lw.RLSClient.InformOnOnlineEvent(onlineEventId);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Callback for networked workstations. It receives only the id of an event already stored
        /// in the picture database and loads the full event through _dbq before buffering it. If
        /// the lookup throws, the event is left out of the buffer, but the open browser grid is
        /// still refreshed. This callback neither writes to the database nor updates controller
        /// statuses.
        /// </summary>
        private void NetworkedWSOnEventOccurredOnTerminal(int onlineEventIdt)
        {
            TryInitiateDataLayer("");
            try
            {
                if (CommunicationChannels.MonitoredEvents.Count >= MONITORED_EVENTS_BUFFER_LIMIT)
                {
                    CommunicationChannels.MonitoredEvents.RemoveAt(MONITORED_EVENTS_BUFFER_LIMIT - 1);
                    CommunicationChannels.MonitoredEvents.Insert(0, _dbq.GetOnlineEventById(onlineEventIdt));
                }
                else
                {
                    CommunicationChannels.MonitoredEvents.Insert(0, _dbq.GetOnlineEventById(onlineEventIdt));
                }
            }
            catch
            {
            }

            if (_monitoringOnlineBrowser != null)
            {
                _monitoringOnlineBrowser.RefreshDataGrid();
            }
        }

        /// <summary>
        /// Builds a DbQueryHandler on _mainFormRef only when there is none, or when the existing
        /// one has no connection. A non-empty constr is used as the connection string as given. An
        /// empty one falls back to the current database connection string, but only if DataFileName
        /// is set; otherwise _dbq is left as it was.
        /// </summary>
        private static void TryInitiateDataLayer(string constr)
        {
            if (_mainFormRef._dbq == null ||
                (_mainFormRef._dbq != null && _mainFormRef._dbq.DatabaseConnection == null))
            {
                if (constr != string.Empty)
                {
                    _mainFormRef._dbq = new DbQueryHandler(new OleDbConnection(constr), GetDBGuid(), Application.CurrentCulture);

                }
                else if (!string.IsNullOrEmpty(DataFileName))
                {
                    _mainFormRef._dbq = new DbQueryHandler(new OleDbConnection(GetDatabaseConnectionString()), GetDBGuid(), Application.CurrentCulture);
                }
            }
        }
        /// <summary>
        /// Drops the data layer; the next TryInitiateDataLayer or GetDBQHandler call creates a new
        /// one.
        /// </summary>
        private void DeactivateDataLayer()
        {
            _dbq = null;
        }

        /// <summary>
        /// Reports false until an online-mode handler has been created; after that it mirrors the
        /// handler's state.
        /// </summary>
        public static bool MonitoringOnlineMode => 
            _mainFormRef._onlinemodeHandler == null ? false : _mainFormRef._onlinemodeHandler.MonitoringOnlineMode;

        public bool Individaulhistorycardsopen
        {
            get { return _individaulhistorycardsopen; }
            set { _individaulhistorycardsopen = value; }
        }
        #endregion
        /// <summary>
        /// Refreshes the monitoring controls. When the connection string differs from the literal
        /// below (an empty data source), terminal subsystems are reloaded from the database. The
        /// toggle controls are enabled only if at least one terminal exists, and the status and
        /// events items also need monitoring to be on. With no terminals the method returns before
        /// the text and images change. When the strings match, the Enabled states are left
        /// untouched and only the labels change.
        /// </summary>
        public void UpdateMonitoringStateView(bool monitoringOnlineMode)
        {
            var defaultConnString =
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"\";Persist Security Info=True;OLE DB Services=-1;Jet OLEDB:Database Password=;";
            if (GetDatabaseConnectionString() != defaultConnString)
            {
                // Loads the terminal subsystems from the current database before the existence
                // check, so DoesAnyRTATExist sees the current configuration.
                CommunicationChannels.FillRACSSubsystemsFromCurrentDB(new OleDbConnection(GetDatabaseConnectionString()), GetDBGuid());
                CommChannelsInfoGetter cchig = new CommChannelsInfoGetter();
                var anyRtatAvailable = cchig.DoesAnyRTATExist();
                monitoringStateButton.Enabled = anyRtatAvailable;
                this.turnOnOffOnlineToolStripMenuItem.Enabled = anyRtatAvailable;
                this.terminalCommStatToolStripMenuItem.Enabled = anyRtatAvailable && MonitoringOnlineMode;
                this.onlineEventsToolStripMenuItem.Enabled = anyRtatAvailable && MonitoringOnlineMode;
                if (!anyRtatAvailable)
                    return;
            }
            if (monitoringOnlineMode)
            {

                // The menu item text and image are set from resources, while the button text is
                // fixed and not localised.
                monitoringStateButton.Text = "Online";
                monitoringStateButton.Image = Properties.Resources.online_mode;
                this.turnOnOffOnlineToolStripMenuItem.Text = Misc.m915;
                this.turnOnOffOnlineToolStripMenuItem.Image = Properties.Resources.online_mode;
            }
            else
            {

                monitoringStateButton.Text = "Offline";
                monitoringStateButton.Image = Properties.Resources.offline_mode;
                this.turnOnOffOnlineToolStripMenuItem.Text = Misc.m916;
                this.turnOnOffOnlineToolStripMenuItem.Image = Properties.Resources.offline_mode;
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Returns the shared data layer and creates it first if needed; the result is null when no
        /// data file is set.
        /// </summary>
        public static DbQueryHandler GetDBQHandler()
        {
            TryInitiateDataLayer("");
            return _mainFormRef._dbq;
        }
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            AutomateTaskWorker.StartOnDelay(1);
        }
        /// <summary>
        /// Exports the license to the user's desktop under a fixed file name. Evaluation licenses
        /// are refused with an explanatory message instead.
        /// </summary>
        private void wyeksportujPlikLicencjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.ProgramLicense.IsEvaluationVersion)
            {
                LicenseFile.SaveLicenseFileAs(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + System.IO.Path.DirectorySeparatorChar + "miveria.lic");
            }
            else
            {
                MessageBox.Show(string.Format(Misc.m899, Environment.NewLine)
                    , Misc.m113, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Menu switch for monitoring. Unlike the toolbar button, it needs at least one terminal in
        /// the database, asks the refresh question in both directions and has no try/catch, so
        /// exceptions reach the caller. It also skips the hardware-key check.
        /// </summary>
        private void turnOnOffOnlineModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OleDbConnection conn;


            conn = new OleDbConnection(GetDatabaseConnectionString());
            string ArchiveFolderPath;
            Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer databaseInfo = new DatabaseInfoDataLayer();
            databaseInfo.DbCon = conn;
            ArchiveFolderPath = databaseInfo.GetKey("ArchiveFolderPath");
            bool ArchiveWritable = RCPValidationUtils.IsFolderWritable(ArchiveFolderPath);
            if (!ArchiveWritable)
            {
                MessageBox.Show(string.Format(Misc.m950, ArchiveFolderPath), Misc.m099, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            if (!AnyEGTPPresence())
            {
                MessageBox.Show(Misc.m983, Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (_onlinemodeHandler == null)
                    _onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler(Program.ProgramLicense.StationType);

                // Here the refresh question is asked even when monitoring is being turned off.
                bool switchWithRefresh = MessageBox.Show(string.Format(Misc.m986)
                        , Misc.m783
                        , MessageBoxButtons.YesNo) == DialogResult.Yes;
                // As the toolbar's switch does: the events are matched against the data layer.
                GetDBQHandler().RefreshDataLayer();
                SQLiteConnection sqlconn;
                // Same picture-database setup for networked handlers as in the toolbar handler.
                if (_onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler)
                {
                    var oleDbInfoDataLayer = new DatabaseInfoDataLayer();
                    oleDbInfoDataLayer.DbCon = conn;
                    sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).DbKey =
                        SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                    ((NetworkedCommunicationServerOnlineModeHandler)_onlinemodeHandler).SqlConn = sqlconn;
                }
                if (_onlinemodeHandler is NetworkedOnlineModeHandler)
                {
                    var oleDbInfoDataLayer = new DatabaseInfoDataLayer();
                    oleDbInfoDataLayer.DbCon = conn;
                    sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                    ((NetworkedOnlineModeHandler)_onlinemodeHandler).DbKey =
                        SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                    ((NetworkedOnlineModeHandler)_onlinemodeHandler).SqlConn = sqlconn;
                }


                _onlinemodeHandler.TurnOnlineModeOnOff(_mainFormRef, conn,
                    SingleWorkstationOnEventOccurredOnTerminal,
                    NetworkedWSOnEventOccurredOnTerminal,
                    CommServerOnEventOccurredOnTerminal,
                    switchWithRefresh);
            }
        }
        /// <summary>
        /// Loads the list of terminals and treats both a null list and an empty list as no
        /// terminals.
        /// </summary>
        public static bool AnyEGTPPresence()
        {
            List<RACSControllersSDK.RACSController> AllPresentRTAT = new CommunicationChannelsHandling.CommunicationChannelsTypes.CommChannelsInfoGetter().GetAllRTATs();
            bool doesAnyrtatExist = !(AllPresentRTAT == null || AllPresentRTAT.Count == 0);
            return doesAnyrtatExist;
        }

        /// <summary>
        /// Opens the terminal status dialog modally on the proxy's live status collection. It is
        /// not given the snapshot in CommunicationChannels.ControllerStatuses.
        /// </summary>
        private void terminalCommStatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AnyEGTPPresence())
            {
                MessageBox.Show(Misc.m983, Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                AttendanceTerminalStatus ats = new AttendanceTerminalStatus();
                ats.MonitoredControllers = RACSControllersSDK.EGTPProxy.RACSControllerCommStatuses;
                DialogHostForm dhf = new DialogHostForm(ats);
                dhf.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the online-events document only while monitoring is on. It passes the
        /// communication handler and the shared event buffer as constructor arguments, then loads
        /// database data into the new view. The connection is disposed when the using block ends,
        /// so the view must finish with it inside FillDataFromCurrentDB.
        /// </summary>
        internal static void ShowMonitoringOnlineBrowserWindow()
        {
            if (!MonitoringOnlineMode)
            {
                MessageBox.Show(Misc.m914);
            }
            else
            {
                using (var conn = new OleDbConnection(GetDatabaseConnectionString()))
                {
                    try
                    {
                        string formTitle = Misc.m913;
                        object[] objarr = new object[] { CommChannelsHandler, CommunicationChannels.MonitoredEvents};
                        var tabbedDocsItem = DocumentsContainer.ShowDocument(typeof(MonitoringOnline), formTitle, objarr);
                        // The hosted MonitoringOnline is taken as the first control of the tab
                        // item, and the cast throws if some other control is there. Any resulting
                        // SystemException is caught below and shown.
                        MonitorOnlineBrowserWindow = (MonitoringOnline)tabbedDocsItem.Controls[0];
                        if (MonitorOnlineBrowserWindow != null)
                        {
                            MonitorOnlineBrowserWindow.FillDataFromCurrentDB(conn);
                        }


                    }
                    catch (SystemException ex)
                    {
                        ShowError(ex.Message);
                    }
                }
            }
        }

        private void onlineEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!AnyEGTPPresence())
            {
                MessageBox.Show(Misc.m983, Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
                ShowMonitoringOnlineBrowserWindow();
        }

        /// <summary>
        /// Static switch used without a click event. It builds the handler on first use and asks
        /// the refresh question only when monitoring is off. It does not check the archive folder,
        /// does not check for terminals and does not refresh the data layer first.
        /// </summary>
        internal static void SwitchMonitoringOnlineModeState()
        {
            if (_mainFormRef._onlinemodeHandler == null)
                _mainFormRef._onlinemodeHandler = new OnlineModeHandlerFactory().GetOnlineModeHandler(Program.ProgramLicense.StationType);

            bool switchWithRefresh = false;
            if (!_mainFormRef._onlinemodeHandler.MonitoringOnlineMode)
            {
                switchWithRefresh = MessageBox.Show(string.Format(Misc.m986)
                    , Misc.m783
                    , MessageBoxButtons.YesNo) == DialogResult.Yes;
            }


            // This connection is passed to both the picture-database path lookup and
            // TurnOnlineModeOnOff and is not disposed here.
            var conn = new OleDbConnection(GetDatabaseConnectionString());
            SQLiteConnection sqlconn;
            if (_mainFormRef._onlinemodeHandler is NetworkedCommunicationServerOnlineModeHandler)
            {
                var oleDbInfoDataLayer = new Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer();
                oleDbInfoDataLayer.DbCon = conn;
                sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                ((NetworkedCommunicationServerOnlineModeHandler)_mainFormRef._onlinemodeHandler).DbKey = SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                ((NetworkedCommunicationServerOnlineModeHandler)_mainFormRef._onlinemodeHandler).SqlConn = sqlconn;
            }

            if (_mainFormRef._onlinemodeHandler is NetworkedOnlineModeHandler)
            {
                var oleDbInfoDataLayer = new Dratara.TimeAndAttendance.DataLayerClasses.DatabaseInfoDataLayer();
                oleDbInfoDataLayer.DbCon = conn;
                sqlconn = SQLiteUtils.GetConnection(oleDbInfoDataLayer.GetPictureDataBasePath());
                ((NetworkedOnlineModeHandler)_mainFormRef._onlinemodeHandler).DbKey = SQLiteUtils.GetDBKey(GetDBGuid(), sqlconn);
                ((NetworkedOnlineModeHandler)_mainFormRef._onlinemodeHandler).SqlConn = sqlconn;
            }

            _mainFormRef._onlinemodeHandler.TurnOnlineModeOnOff(_mainFormRef, conn,
                    _mainFormRef.SingleWorkstationOnEventOccurredOnTerminal,
                    _mainFormRef.NetworkedWSOnEventOccurredOnTerminal,
                    _mainFormRef.CommServerOnEventOccurredOnTerminal,
                    switchWithRefresh);
        }

        /// <summary>
        /// Licensing client created lazily through CheckProductKey, which fills _ldMulti and _lw by
        /// reference. It stays null if that call does not assign a client, and the setter replaces
        /// it directly.
        /// </summary>
        public static LicensingWorkstation LicenseWorkstationClient
        {
            get
            {
                if (_mainFormRef._lw == null)
                    _mainFormRef._lp.CheckProductKey(ref _mainFormRef._ldMulti, ref _mainFormRef._lw, true, true);
                return _mainFormRef._lw;
            }
            set => _mainFormRef._lw = value;
        }

        /// <summary>
        /// Exposes the static _eventCounter under another name; reads and writes go straight to
        /// that field.
        /// </summary>
        public static int OnlineFromId { get => _eventCounter; set => _eventCounter = value; }

        /// <summary>
        /// True for a single workstation and for a networked communication server; every other
        /// workstation type gives false.
        /// </summary>
        public static bool AmISingleWSORCommunicationServer
        {
            get
            {
                return Program.ProgramLicense.StationType == WorkstationType.SingleWorkstation || Program.ProgramLicense.StationType == WorkstationType.NetworkedCommunicationServer;
            }
        }

        /// <summary>
        /// Asks for an output folder, then reads all employees and groups on one connection and
        /// passes both to the generator. The confirmation message shows a path built from the
        /// chosen folder, a backslash and a fixed file name.
        /// </summary>
        private void generujDanePracownikówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = Misc.m982;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                using (var conn = new OleDbConnection(GetDatabaseConnectionString()))
                {

                    Dratara.TimeAndAttendance.DataLayerClasses.EmployeeDataLayer edl1 = new EmployeeDataLayer();
                    edl1.DbCon = conn;
                    List<TaEmployee> ed = edl1.GetEmployees();
                    
                    Dratara.TimeAndAttendance.DataLayerClasses.GroupDataLayer ed1 = new GroupDataLayer();
                    ed1.DbCon = conn;
                    List<TaGroup> egrp = ed1.GetGroups();


                    EmployeesDataGenerator egtn = new EmployeesDataGenerator();
                    egtn.Groups = egrp;
                    egtn.OutputFilePath = fbd.SelectedPath;
                    egtn.GenerateEmployeeData(ed);
                }
                MessageBox.Show(string.Format(Misc.m931, string.Format("{0}\\{1}", fbd.SelectedPath, "employees.red"))
                    , Misc.m113, MessageBoxButtons.OK);
            }
        }
        #region CultureInfo Setting
        /// <summary>
        /// Culture for the interface, taken from the UICultureName setting. When _ci is already
        /// set, a new CultureInfo is built from the setting on every read. When it is null, the
        /// setting is first normalised: a name containing "pl" becomes "pl-PL" and one containing
        /// "en" becomes "en-US". The "en" test runs second, so for example "en-GB" becomes "en-US".
        /// </summary>
        public static CultureInfo RCPCulture
        {
            get
            {
                if (_mainFormRef._ci != null)
                {
                    _mainFormRef._ci = new CultureInfo(Dratara.Properties.Settings.Default.UICultureName);
                    return _mainFormRef._ci;
                }
                else
                {
                    if (Dratara.Properties.Settings.Default.UICultureName.Contains("pl"))
                        Dratara.Properties.Settings.Default.UICultureName = "pl-PL";
                    if (Dratara.Properties.Settings.Default.UICultureName.Contains("en"))
                        Dratara.Properties.Settings.Default.UICultureName = "en-US";
                    _mainFormRef._ci = new CultureInfo(Dratara.Properties.Settings.Default.UICultureName);
                    return _mainFormRef._ci;
                }
            }

        }
        #endregion
        /// <summary>
        /// Opens the report center document and passes it a new connection object on the current
        /// database as its only argument.
        /// </summary>
        private void reportCenterTooolStripMenuItem_Click(object sender, EventArgs e)
        {
            object[] param = new object[] { new OleDbConnection(GetDatabaseConnectionString())};
            documentsContainer1.ShowDocument(typeof(ReportCenter),
                                             Misc.m768, param);
        }
    }
}
