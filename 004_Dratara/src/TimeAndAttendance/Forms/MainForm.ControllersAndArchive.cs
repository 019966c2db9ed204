/*
 * Holds the part of the main form that deals with controllers, emergency event recovery, database
 * checks and opening documents. Controller configuration records are filled from the database:
 * event types become time-and-attendance types plus a fixed set of LCD texts, and transponders
 * become users. A timer asks the operator whether to send configuration to every controller. Event
 * recovery gets events from controllers or an archive file and writes them to archive text files.
 * A background worker then stores them in the database while the shared wait form `_wf` shows
 * progress, and the busy flag `_backgroundWorkerBusy` tells the UI thread when the worker is done.
 * Static members reach form state through `_mainFormRef`, so they need the form to have been
 * created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Dratara.Licensing;
using Dratara.LicensingServer;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationChannelsTypes;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.ImportExport;
using Dratara.TimeAndAttendance.OnlineModeHandling;
using Dratara.TimeAndAttendance.Properties;
using Dratara.TimeAndAttendance.Security;
using Dratara.Windows.Forms;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class MainForm : Form, IOnlineModeClientForm
    {
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // Closing of the save dialog is cancelled when the chosen path is the same string as
            // the open data file, so the file in use is not overwritten. The comparison is exact,
            // so the same file written with different case or in relative form is not caught.
            if (saveFileDialog1.FileName == _dataFileName)
            {
                ShowWarning(Strings.Misc.m510);
                e.Cancel = true;
            }
        }

        private void toolStripMenuItem29_Click(object sender, EventArgs e)
        {
            var msg = string.Format(Strings.Misc.m871, Environment.NewLine);

            // The helper program is started only after the operator confirms with OK.
            if (MessageBox.Show(msg, Strings.Misc.m788, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // The path is the application's own directory plus a fixed relative subpath, so
                // the helper must be installed next to the executable.
                var path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + "TeamViewer\\TeamViewerQS.exe";

                try
                {
                    // If the start fails, for example because the file is missing, the exception's
                    // message is shown instead of being passed on.
                    Process.Start(path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Static flag with no locking. Readers on other threads see whatever was last assigned.
        /// </summary>
        public static bool ConfigurationSendInProgress
        {
            get { return _configurationSendInProgress; }
            set { _configurationSendInProgress = value; }
        }

        /// <summary>
        /// Pauses the configuration prompt timer and the heartbeat timer on the single form held in
        /// `_mainFormRef`, which must already be set.
        /// </summary>
        internal static void DisableTimers()
        {
            _mainFormRef.systNeedsConfigurationTimer.Enabled = false;
            _mainFormRef.WorkstationHeartBeat.Enabled = false;
        }

        internal static void EnableTimers()
        {
            _mainFormRef.systNeedsConfigurationTimer.Enabled = true;
            // The heartbeat comes back only if the `WorkStationHeartBeat` setting is on. The
            // configuration timer is always re-enabled.
            _mainFormRef.WorkstationHeartBeat.Enabled = Dratara.Properties.Settings.Default.WorkStationHeartBeat;
        }

        /// <summary>
        /// Builds a configuration record only once per subsystem. Later calls reuse the existing
        /// record. The result is the subsystem's `ConfigCreated` flag after the attempt, so false
        /// means preparation did not mark the record created.
        /// </summary>
        public static bool PrepareConfiguration(RACS4Subsystem racsSubsystem)
        {
            if (!racsSubsystem.ConfigCreated)
            {
                racsSubsystem.PrepareConfigRecord(new RacsConfigRecord(99));
            }
            
            return racsSubsystem.ConfigCreated;
        }

        #region Serial Port Search - Properties & Methods
        /// <summary>
        /// Lista portów stosowana przy wyszukiwaniu urządzeń podłączynych do RCPSPI/SPI2
        /// </summary>
        public static List<SerialPortDescriptor> SerialPortList
        {
            get { return _serialPortList; }
            set { _serialPortList = value; }
        }

        #endregion Serial Port Search - Properties & Methods

        #region Optional configuration on channel errors
        /// <summary>
        /// These two flags live on the form instance, while `SystemNeedsConfiguration` and
        /// `QuickUserUpdateAvailable` below use static fields and work even before `_mainFormRef`
        /// is set.
        /// </summary>
        public static bool ChannelError
        {
            get { return _mainFormRef._channelError; }
            set { _mainFormRef._channelError = value; }
        }
        
        public static bool ChannelNeedsConfig
        {
            get { return _mainFormRef._channelNeedsConfiguration; }

            set { _mainFormRef._channelNeedsConfiguration = value; }
        }

        public static bool SystemNeedsConfiguration
        {
            get { return MainForm._systemNeedsConfiguration; }
            set { MainForm._systemNeedsConfiguration = value; }
        }

        public static bool QuickUserUpdateAvailable
        {
            get { return MainForm._quickUserUpdateAvailable; }
            set { MainForm._quickUserUpdateAvailable = value; }
        }

        #endregion

        #region Kontrolery za chwilę stan nam powiedzą czy potrzebują konfiguracji, ale na razie tak:

        /// <summary>
        /// Opens its own connection, clears the record's existing types and adds exactly one type
        /// per event-type row, keeping its event code.
        /// </summary>
        public static void ReadTATypesFromDB(ref RacsConfigRecord cfgr)
        {
            using (OleDbConnection con = new OleDbConnection(GetDatabaseConnectionString()))
            {
                con.Open();

                cfgr.TaTypes.Clear();
                RACSControllersSDK.RACSTAType tatype;

                Dratara.TimeAndAttendance.DataSets.EventTypesDataSet _eventTypes = new Dratara.TimeAndAttendance.DataSets.EventTypesDataSet();
                _eventTypes.FillViewDataSet(con);

                foreach (Dratara.TimeAndAttendance.DataSets.EventTypesDataSet.EventTypesRow ev in _eventTypes.EventTypes)
                {
                    tatype = null;

                    // A name of up to 16 characters is used unchanged. A longer one is replaced by
                    // the bracketed predefined code when that code is not empty, for example
                    // "[WY]". Otherwise the first 16 characters are used in brackets, which gives
                    // an 18-character label.
                    if (ev.Name.Length <= 16)
                    {
                        tatype = new RACSControllersSDK.RACSTAType(ev.EventCode, ev.Name);
                    }
                    else
                    {
                        try
                        {
                            if (ev.PredefinedCode != string.Empty)
                            {
                                tatype = new RACSControllersSDK.RACSTAType(ev.EventCode, string.Format("[{0}]", ev.PredefinedCode));
                            }
                            else
                            {
                                ev.Name = ev.Name.Substring(0, 16);
                                tatype = new RACSControllersSDK.RACSTAType(ev.EventCode, string.Format("[{0}]", ev.Name));
                            }
                        }
                        catch
                        {
                            ev.Name = ev.Name.Substring(0, 16);
                            tatype = new RACSControllersSDK.RACSTAType(ev.EventCode, string.Format("[{0}]", ev.Name));
                        }
                    }
                    cfgr.AddTaType(tatype);
                }

                // Fixed table of LCD text entries. Each entry takes a numeric id, a second
                // argument of 1 or 2, and a resource string. Several ids share the same resource
                // string. These entries are added after the types and are not cleared first.
                cfgr.AddLcdString(101, 1, Strings.Misc.m678);
                cfgr.AddLcdString(102, 1, Strings.Misc.m679);
                cfgr.AddLcdString(103, 1, Strings.Misc.m680);
                cfgr.AddLcdString(104, 1, Strings.Misc.m681);
                cfgr.AddLcdString(105, 1, Strings.Misc.m682);
                cfgr.AddLcdString(106, 1, Strings.Misc.m683);
                cfgr.AddLcdString(108, 1, Strings.Misc.m685);
                cfgr.AddLcdString(120, 1, Strings.Misc.m685);
                cfgr.AddLcdString(56, 2, Strings.Misc.m686);
                cfgr.AddLcdString(57, 2, Strings.Misc.m687);
                cfgr.AddLcdString(140, 1, Strings.Misc.m688);
                cfgr.AddLcdString(121, 1, Strings.Misc.m686);
                cfgr.AddLcdString(50, 2, Strings.Misc.m686);
                cfgr.AddLcdString(51, 2, Strings.Misc.m687);
                cfgr.AddLcdString(216, 1, Strings.Misc.m688);
                cfgr.AddLcdString(217, 1, Strings.Misc.m687);
                cfgr.AddLcdString(109, 1, Strings.Misc.m689);
                cfgr.AddLcdString(117, 1, Strings.Misc.m690);
                cfgr.AddLcdString(124, 1, Strings.Misc.m691);
                cfgr.AddLcdString(128, 1, Strings.Misc.m692);
                cfgr.AddLcdString(130, 1, Strings.Misc.m693);
                cfgr.AddLcdString(57, 2, Strings.Misc.m687);
            }
        }

        private static bool SendConfigToAllControllers()
        {
            // As the control points' document sends to all readers; true once the send's dialog
            // closes with OK, which the panel enables when the send has finished.
            using (OleDbConnection con = new OleDbConnection(GetDatabaseConnectionString()))
            {
                // The subsystem list is reloaded from the current database, for its GUID, before
                // the send panel is built, so the send uses the controllers now stored there.
                CommunicationChannels.FillRACSSubsystemsFromCurrentDB(con, GetDBGuid());
                using (DialogHostForm dhf = new DialogHostForm(new SendConfigurationToReader(con, CommunicationChannels, true)))
                    return dhf.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Uses the caller's connection, which the caller must supply and own. The record's user
        /// list is cleared first, then one user is added per transponder row, so duplicate rows
        /// give duplicate users.
        /// </summary>
        public static void ReadUsersFromDB(OleDbConnection con, ref RacsConfigRecord cfgr)
        {
            cfgr.Users.Clear();

            Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet _transponders = new Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet();
            _transponders.FillWholeDataSet(con);
            RACSControllersSDK.RACSUser usr;

            foreach (Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.EmployeeTranspondersRow _tr in _transponders.EmployeeTransponders)
            {
                // The transponder number is read as a 64-bit integer, written in uppercase hex and
                // left-padded with zeros to 10 characters. For example, 255 gives "00000000FF" and
                // 1234567890 gives "00499602D2". Longer values are not cut.
                usr = new RACSControllersSDK.RACSUser(_tr.UserID, Convert.ToInt64(_tr.TransponderNo).ToString("X").PadLeft(10, '0'), "");
                cfgr.Users.Add(usr);
            }
        }

        private void systNeedsConfigurationTimer_Tick(object sender, EventArgs e)
        {
            // Starts as Abort so that none of the branches below run unless the prompt was shown
            // during this tick.
            DialogResult _scfrresult = DialogResult.Abort;
            if (SystemNeedsConfiguration)
            {
                // `_result` being Abort means no prompt is pending. It is set to OK before the
                // modal box opens, so ticks that fire while the box is open skip the prompt
                // instead of stacking a second one.
                if (_result == DialogResult.Abort)
                {
                    _result = DialogResult.OK;
                    _scfrresult = MessageBox.Show(Strings.Misc.m637,
                        Strings.Misc.m637,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    _result = _scfrresult;
                }
                
                // Yes: the timer is stopped while the send dialog runs. The flag is cleared and
                // the timer restarted only when the send dialog closes with OK.
                if (_scfrresult == DialogResult.Yes)
                {
                    systNeedsConfigurationTimer.Enabled = false;
                    if (SendConfigToAllControllers())
                    {
                        SystemNeedsConfiguration = false;
                        systNeedsConfigurationTimer.Enabled = true;
                        _result = DialogResult.Abort;
                    }
                }
                else if (_scfrresult == DialogResult.No)
                {
                    SystemNeedsConfiguration = false;
                    systNeedsConfigurationTimer.Enabled = true;
                    _result = DialogResult.Abort;
                }
                else if (_scfrresult == DialogResult.Cancel)
                {
                    SystemNeedsConfiguration = true;
                    _result = DialogResult.Abort;
                }
            }
        }
        #endregion

        private void generujŹródłoDanychDoCentrumRaportówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report center gets a newly created connection as its only parameter. The
            // connection is not opened or disposed here.
            object[] _parameters = new object[] { new OleDbConnection(GetDatabaseConnectionString()) };
            documentsContainer1.ShowDocument(typeof(ReportCenter), Strings.Misc.m768, _parameters);
        }

        private void zapiszUstawieniaProgramuDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplicationSettingsManager.SaveSettingsToExternalFile();
        }

        private void przywróćUstawieniaProgramuZPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplicationSettingsManager.ImportSettingsFromExternalFile();
        }

        private void centrumRaportówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            documentsContainer1.ShowDocument(typeof(ReportCenter), "Centrum raportów");
        }

        /// <summary>
        /// Static entry points let other documents open a report or an employee card inside the
        /// main form's document container.
        /// </summary>
        internal static void ShowDocument(object[] parameters, string title)
        {
            _mainFormRef.documentsContainer1.ShowDocument(typeof(ReportCenterReport), title, parameters);
        }

        internal static void ShowEmployeeCard(object[] parameters, string title)
        {
            _mainFormRef.documentsContainer1.ShowDocument(typeof(IndividualEmployeeWorkHistoryCard), title, parameters);
        }

        /// <summary>
        /// Returns the shared `PrinterSettings` instance itself, so a caller that changes it
        /// changes it for every later caller.
        /// </summary>
        internal static PrinterSettings GetDefaultPrinterSettings()
        {
            return _defaultPrinterSettings;
        }

        private void odzyskajZdarzeniaZArchiwumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OleDbConnection con = new OleDbConnection(GetDatabaseConnectionString()))
            {
                try
                {
                    if (con.State != ConnectionState.Open) { con.Open(); }
                    CommunicationChannels.FillRACSSubsystemsFromCurrentDB(con, GetDBGuid());
                    CommChannelsInfoGetter _cmgse = new CommChannelsInfoGetter();
                    // With no controllers configured there is nothing to recover from, so the
                    // operator gets a message and the method stops.
                    if (_cmgse.TheresNoAnyControllers())
                    {
                        MessageBox.Show(Strings.Misc.m904);
                        return;
                    }
                    else
                    {
                        // Picks the source. A system of only PR602 LCD devices reads an archive
                        // file; one of only RTATS devices downloads from controllers with the flag
                        // false; any mix downloads with the flag true.
                        if (_cmgse.ThereAreOnlyPR602LCDs())
                        {
                            _listEvents = EmergencyDownloadFromPR602();
                        }
                        else if (_cmgse.ThereAreOnlyRTATS())
                        {
                            _listEvents = EmergencyDownloadFromControllers(false);
                        }
                        else
                        {
                            _listEvents = EmergencyDownloadFromControllers(true);
                        }
                    }
 
                    // Null means the controller download dialog was cancelled. The archive path
                    // returns an empty list on cancel, so that path still continues with zero
                    // events.
                    if (_listEvents != null)
                    {
                        SetWaitCursor(true);
                        _wf.Title = Strings.Misc.m918;
                        _wf.WarningMessage = string.Format(Strings.Misc.m919);
                        // The transponder, control point and event type lookups are filled before
                        // the worker starts, because `DoWork` reads them for every event.
                        _etrH.FillEmployeeTransponderFromCurrentDB(con);
                        _cpointsH.FillControlPointsFromCurrentDB(con);
                        _evTypeH.FillEventTypesFromCurrentDB(con);
                        Application.DoEvents();
                        _wf.Counter = 0;
                        _wf.Progress = 0;
                        // Events are written to the archive text files before they are inserted
                        // into the database.
                        DumpToText(_listEvents);
                        if (!backgroundWorker1.IsBusy)
                        {
                            _backgroundWorkerBusy = true; // set before the wait loop below looks at it
                            backgroundWorker1.RunWorkerAsync();
                        }
                        // Pumps messages until `RunWorkerCompleted`, which runs through this
                        // message loop, clears the flag. Without `DoEvents` that handler could not
                        // run and the loop would never end.
                        while (_backgroundWorkerBusy)
                        {
                            Application.DoEvents();
                        }
                        _wf.Counter = 0;
                        try
                        {
                            // The wait form is shown only after the worker has finished. Status
                            // and the navigation tree are refreshed only when it closes with OK.
                            if (_wf.ShowDialog() == DialogResult.OK)
                            {
                                StatusLabel.Text = Strings.Misc.m048;
                                SetWaitCursor(false);
                                RefreshNavigationTree();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Hosts the download control with the given flag. The control's event list is returned
        /// only when the dialog closes with OK; otherwise the result is null, which the caller
        /// treats as cancelled.
        /// </summary>
        private List<RACSEvent> EmergencyDownloadFromControllers(bool pr602)
        {
            Dratara.TimeAndAttendance.Forms.EmergencyDownloadControl _edc = new EmergencyDownloadControl(pr602);
            DialogHostForm _dhf = new DialogHostForm(_edc);
            _dhf.Text = Strings.Misc.m905;
            if (_dhf.ShowDialog() == DialogResult.OK)
            {
                return _edc.EventsList;
            }
            else
                return null;
        }

        private List<RACSEvent> EmergencyDownloadFromPR602()
        {
            List<RACSEvent> _retList = new List<RACSEvent>();
            OpenFileDialog _ofd = new OpenFileDialog();
            // Opens in the archive directory. The subsystem id is taken from the chosen file's
            // name by the archiver, and the file is then parsed into events.
            _ofd.InitialDirectory = RCPMasterArchiver.GetArchiveDirectory;
            _ofd.Filter = Strings.Misc.m920;
            _ofd.Title = Strings.Misc.m921;
            if (_ofd.ShowDialog() == DialogResult.OK)
            {
                _retList = RACS4Subsystem.GetRACSEventsFromFilename(RCPMasterArchiver.GetSubsystemIDFromFileName(_ofd.FileName), _ofd.FileName);
            }
            return _retList;
        }

        private delegate void UpdateStatusLblPrg(string p, int pr);
        
        /// <summary>
        /// Re-enters itself through `Invoke` when called from the worker, so the wait form's label
        /// and progress are set only on the thread that owns the form.
        /// </summary>
        private void UpdateStatusLabelAndProgress(string p, int pr)
        {
            if (_wf.InvokeRequired)
            {
                UpdateStatusLblPrg _usl = new UpdateStatusLblPrg(UpdateStatusLabelAndProgress);
                this.Invoke(_usl, new object[] { p, pr });
            }
            else
            {
                _wf.StatusLabel = p;
                _wf.Progress = pr;
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads the list and lookups filled by the recovery handler.
        /// Each event is matched to its employee transponder, control point and event type, then
        /// stored.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            _backgroundWorkerBusy = true;
            foreach (RACSEvent ev in _listEvents)
            {
                i++;
                EmployeeTransponder _emptrans = _etrH.FindUserIdOnList(ev.UserID);
                int _evplace = 1;
                // The place part of the lookup key is 0 for events from a control point and 1 for
                // others. For example, subsystem 2 and controller 5 from a control point give
                // "2/5/0".
                if (ev.EventPlace == RACSEventSource.tsControlPoint)
                    _evplace = 0;
                string _SubsystemControllerAndEvent = string.Format("{0}/{1}/{2}", ev.SubsystemID, ev.ControllerID, _evplace);
                ControlPointDescr _cpointdescr = _cpointsH.FindControlPointTAIDOnList(_SubsystemControllerAndEvent);
                EventTypeDescr _evTypeDescr = _evTypeH.FindEventTypeTACodeOnList(ev.TACode);
                NavigationTree.AddEventsFoundToBD(ev, false, _emptrans, _cpointdescr, _evTypeDescr);
                int _listcount = _listEvents.Count;
                // Integer percentage of events done. With 7 events, the 3rd gives 300 / 7 = 42 and
                // the last gives 100. The count cannot be zero here because the loop body runs
                // only for items in the list.
                int _progress = 100 * i / _listcount;


                UpdateStatusLabelAndProgress(string.Format(Strings.Misc.m922, i, _listEvents.Count), _progress);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Writes the same events twice into the archive directory. One file holds each event's
        /// text with picture data and the other its plain text, one line per event.
        /// </summary>
        public static void DumpToText(List<RACSEvent> _listEvents)
        {
           

            string _archiveDirectory = RCPMasterArchiver.GetArchiveDirectory;

            // The names are built from the year, month and day without zero padding. A second dump
            // on the same day overwrites both files, because `StreamWriter` with a path replaces
            // an existing file.
            string _fileNamePic = string.Format("EventLogPict{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string _fileName = string.Format("EventLog{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            string _pathPic = string.Format("{0}\\{1}.evtarch", _archiveDirectory, _fileNamePic);
            string _path = string.Format("{0}\\{1}.evtarch", _archiveDirectory, _fileName);


            StreamWriter _sw = new StreamWriter(_pathPic);
            using(_sw)
            {
                foreach (var _ev in _listEvents)
                {
                    var _evstr = _ev.ToStringWithPicture(_ev);
                    _sw.WriteLine(_evstr);
                }
                _sw.Close();
            }

            _sw = new StreamWriter(_path);
            using(_sw)
            {
                foreach (var _ev in _listEvents)
                {
                    var _evstr = _ev.ToString();
                    _sw.WriteLine(_evstr);
                }
                _sw.Close();
            }
      
        }
        /// <summary>
        /// Runs on the UI thread. Clearing the busy flag releases the wait loop in the recovery
        /// handler. The closing message shows either the error or the number of events.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _wf.ClosingMessage = string.Format("Wystąpił błąd: {0}", e.Error.Message);
                _backgroundWorkerBusy = false;
                _wf.StopCounting("OK");
            }
            else
            {
                _backgroundWorkerBusy = false;
                _wf.ClosingMessage = string.Format(Strings.Misc.m828, _listEvents.Count);
                _wf.StopCounting("OK");
            }
        }

        public static CommunicationChannelsHandler CommunicationChannels
        {
            get { return _mainFormRef._comChannels; }
            set { _mainFormRef._comChannels = value; }
        }

        public static MonitoringOnline MonitorOnlineBrowserWindow
        {
            get { return _mainFormRef._monitoringOnlineBrowser; }
            set { _mainFormRef._monitoringOnlineBrowser = value; }
        }

        /// <summary>
        /// Runs the work-rule check off the UI thread on the shared `_dbcon`, opening it first if
        /// needed. The completion handler then ends the wait form and sets the result header.
        /// </summary>
        private void NiezgZRegulaminemBkgrndWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            TryOpenDBConnection();
            dataValidation1.RefreshView(DataValidationCheckingType.BreakingWorkRules, _dbcon);
        }

        private void NiezgZRegulaminemBkgrndWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _wf.ClosingMessage = string.Format(Strings.Misc.m923);
            _wf.StopCounting(Strings.Misc.m048);
            dataValidation1.SetHeaderImage(Dratara.TimeAndAttendance.Properties.Resources.WarningHS);
            dataValidation1.SetHeaderText(Strings.Misc.m213);
        }

        private void DataCompletnessBkgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Przekazanie ustawienia z MainForm
            System.Threading.Thread.CurrentThread.CurrentUICulture = RCPCulture;
            // The culture is set first so that resource lookups made on this worker thread use the
            // program's culture.
            TryOpenDBConnection();
            dataValidation1.RefreshView(DataValidationCheckingType.DataValidation, _dbcon);
        }

        private void DataCompletnessBkgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _wf.ClosingMessage = string.Format(Strings.Misc.m923);
            _wf.StopCounting(Strings.Misc.m048);
            dataValidation1.SetHeaderText(Strings.Misc.m212);
            dataValidation1.SetHeaderImage(Dratara.TimeAndAttendance.Properties.Resources.Control_ErrorProvider);
        }

        /// <summary>
        /// Gives other code the single shared wait form, so long operations report progress in the
        /// same window.
        /// </summary>
        public static WaitForm PleaseWait
        {
            get { return _mainFormRef._wf; }
        }

        private void WorkstationHeartBeat_Tick(object sender, EventArgs e)
        {
            // Evaluation copies skip the periodic product-key check.
            if (Program.ProgramLicense.IsEvaluationVersion)
                return;

            if (!_lp.CheckProductKey(ref _ldMulti, ref _lw, true, true))
            {
            }
        }

        private void OnProgressEvent(int percent, int current, int count, string msg, ref bool breakImporting)
        {
            // Work running off the UI thread is marshalled to it before touching the wait form.
            if (_wf.InvokeRequired)
            {
                ProgressEvent _pm = new ProgressEvent(OnProgressEvent);
                this.Invoke(_pm, new object[] { percent, current, count, msg, breakImporting });
            }
            else
            {
                // An empty message keeps the previous label, and an unchanged one is not
                // reassigned. Progress is always updated.
                if (_wf.StatusLabel != msg && msg != string.Empty)
                    _wf.StatusLabel = msg;
                _wf.Progress = percent;
            }
        }

        private void ConvertDataBasesBkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string _errorMessageIfSth = string.Empty;
            // The converter reads the current database and writes the new one, reporting progress
            // through `OnProgressEvent`. It returns any error as text rather than throwing.
            DBFormatConverter.ConvertRCP1DataBaseToRCP2DataBase(_currentConnectionstring, _newConnectionString, OnProgressEvent, ref _errorMessageIfSth);
            if (_errorMessageIfSth != string.Empty)
            {
                ShowMessageBox(_errorMessageIfSth, Strings.Misc.m113, MessageBoxButtons.OK);
            }
        }

        private delegate void ShowMessageBoxCallback(string text, string caption, MessageBoxButtons buttons);
        /// <summary>
        /// Shows the message box on the form's own thread, re-entering through `Invoke` when called
        /// from a worker.
        /// </summary>
        private void ShowMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            if (this.InvokeRequired)
            {
                ShowMessageBoxCallback _messageBox = new ShowMessageBoxCallback(ShowMessageBox);
                this.Invoke(_messageBox, new object[] { text, caption, buttons });
            }
            else
            {
                MessageBox.Show(this, text, caption, buttons, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Sets `_RCP1DataImportSuccessful`, which records whether the conversion finished without
        /// an exception. The error branch also clears the shared busy flag.
        /// </summary>
        private void ConvertDataBasesBkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _wf.ClosingMessage = string.Format("Wystąpił błąd: {0}", e.Error.Message);
                _backgroundWorkerBusy = false;
                _wf.StopCounting("Error");
                _RCP1DataImportSuccessful = false;
            }
            else
            {
                _wf.ClosingMessage = string.Format(Strings.Misc.m804);
                _RCP1DataImportSuccessful = true;
                _wf.Progress = 100;
                _wf.StopCounting(Strings.Misc.m048);
            }
        }

        private void konwertujPlikDanychZRCPMaster1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset in `finally`, so it is also cleared when the file check
            // fails and the handler returns early.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SetWaitCursor(true);
                try
                {
                    string constr = string.Empty;
                    if (!CheckIfThisFileIsFromRCP1(openFileDialog1.FileName, out constr))
                    {
                        MessageBox.Show(Strings.Misc.m736, Strings.Misc.m737, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    ConvertRCP1DatabaseToRcp2(openFileDialog1.FileName, constr);
                }
                finally
                {
                    SetWaitCursor(false);
                }
            }
        }

        /// <summary>
        /// The current database password is saved and then restored on every exit by `finally`,
        /// including exceptions. In the meantime the `DRATARA` constant is tried first. The
        /// returned connection string keeps whichever password opened the file, so the caller can
        /// use it.
        /// </summary>
        private bool CheckIfThisFileIsFromRCP1(string filename, out string constr)
        {
            constr = string.Empty;
            if (!File.Exists(filename))
            {
                MessageBox.Show(Strings.Misc.m105, Strings.Misc.m253, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var dbpwd = DatabasePassword;
            DatabasePassword = DRATARA;
            SetWaitCursor(true);
            try
            {
                constr = Dratara.TimeAndAttendance.Data.Connection.GetConnectionString(filename, DatabasePassword);

                try
                {
                    databaseInfoDataSet.FillViewDataSet(new OleDbConnection(constr));
                }
                catch (DatabaseInvalidPasswordException)
                {
                    DBPassword _dbp = new DBPassword(databaseInfoDataSet, filename);
                    DialogHostForm _dhf = new DialogHostForm(_dbp);
                    using (_dhf)
                    {
                        _dhf.Text = Strings.Misc.m106;
                        if (_dhf.ShowDialog() == DialogResult.OK)
                        {
                            DatabasePassword = _dbp.Password;
                            constr = Dratara.TimeAndAttendance.Data.Connection.GetConnectionString(filename, DatabasePassword);
                        }
                        else
                        {
                            DatabasePassword = dbpwd;
                            return false;
                        }
                    }
                }
                catch (DatabaseErrorException ex)
                {
                    ShowError(ex.Message);
                    DatabasePassword = dbpwd;
                    return false;
                }
                var encryptedFile = GetFileEncryptedInfo();
                // The `dbversion` row must exist and hold an integer, or the exception goes to the
                // caller after the password is restored.
                DataRow[] _drtmpch = databaseInfoDataSet.DatabaseInfo.Select("Key = 'dbversion'");
                DatabaseInfoDataSet.DatabaseInfoRow _dirch = (DatabaseInfoDataSet.DatabaseInfoRow)_drtmpch[0];
                int _versionch = int.Parse(_dirch.Val);

                string _dbVersion = null;
                // `appVersion` is optional. When it is missing, null is passed to the format
                // check.
                _drtmpch = databaseInfoDataSet.DatabaseInfo.Select("Key = 'appVersion'");
                _dirch = null;
                if (_drtmpch.Length == 1)
                {
                    //  Record found
                    _dirch = (DatabaseInfoDataSet.DatabaseInfoRow)_drtmpch[0];
                    _dbVersion = _dirch.Val;
                }

                bool retVal = false;

                if (CheckIfDBaseIsFromRCP_1(_dbVersion)) // sprawdzenie czy baza nie jest w formacie z wersji RCP_2
                {
                    retVal = true;
                }
                DatabasePassword = dbpwd;
                return retVal;
            }
            finally
            {
                DatabasePassword = dbpwd;
                SetWaitCursor(false);
            }
        }

        private void ConvertRCP1DatabaseToRcp2(string filename, string conStr)
        {
            try
            {
                // `filename` is passed by reference, so the success message shows whatever name
                // the conversion leaves in it. Any exception ends in the failure message instead.
                MakeDatabaseCompliantWithNewestVersion(conStr, true, ref filename);
            }
            catch
            {
                MessageBox.Show(Strings.Misc.m738, Strings.Misc.m737, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show(string.Format(Strings.Misc.m740, filename), Strings.Misc.m739, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void ShowOtherTypeDocument(Type ctrlType, object[] parameters, string title)
        {
            // Na wszelki wypadek poprzez Culture można wymusić comboboxy miesięcy itp w odpowiednim dla RCP kalturze
            Application.CurrentCulture = Program.CurrentCultureInfo;
            _mainFormRef.documentsContainer1.ShowDocument(ctrlType, title, parameters);
            Application.CurrentCulture = Program.CurrentCultureInfo;
        }

        internal static void SetIndividualHistorycardOpen(bool p)
        {
            _mainFormRef.Individaulhistorycardsopen = p;
        }

        /// <summary>
        /// Looks up an open card document by type and title in the container. This does not read
        /// the flag set by `SetIndividualHistorycardOpen`.
        /// </summary>
        internal static bool IsIndividualCardsOpened()
        {
            TabbedDocsItem _tdi = _mainFormRef.documentsContainer1.GetInstance(typeof(IndividualEmployeeWorkHistoryCard), Strings.Misc.m770);
            return _tdi != null ? true : false;
        }

        internal static Dratara.TimeAndAttendance.Security.Permissions OperatorPermissions
        {
            get { return _mainFormRef._permissions; }
        }

        private void documentsContainer1_ControlRemoved(object sender, ControlEventArgs e)
        {

        }
    }
}
