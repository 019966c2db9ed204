/*
 * Downloads attendance events from every configured subsystem and reports the progress in three
 * progress bars (whole system, current channel, current controller) and a log list. The
 * constructor subscribes to the shared CommunicationChannelsHandler and starts timer1. The first
 * tick runs DownloadEventsFromAllSubsystems on the UI thread. While that call blocks, the handler
 * raises subsystem-changed, controller-changed and file-ready events, and each subsystem raises
 * its own download and configuration callbacks; the handlers below update the bars and call
 * DoEvents so the form can repaint. Shared counters and progress caps carry state from one
 * callback to the next, so the order subsystem change, then controller change, then download
 * callbacks matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RACSControllersSDK;
using System.Data.OleDb;
using System.Threading;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using System.Data.SQLite;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReadEventsFromSubsystem : UserControl
    {
        /// <summary>
        /// Subsystem whose channel was opened last in _commchannels_OnSubsystemChanged; the
        /// file-ready, finished and dummy-configuration code read it, so they depend on a subsystem
        /// change having happened first.
        /// </summary>
        private RACS4Subsystem _racs4Subsystem;
        /// <summary>
        /// Starts as an empty list and is replaced by the result of DownloadEventsFromAllSubsystems
        /// when the timer tick finishes.
        /// </summary>
        private List<RACSEvent> _events = null;
        CommunicationChannelsHandler _commchannels;
        bool _configCreated = false;
        private TimeSpan _prevTs = new TimeSpan(0,0,0);
        DateTime _begDate = DateTime.Now;
        private int _percentActiveCtr = 0;
        private DateTime _dateCurrentChannelBegin;
        DateTime _dateWholeSystemStart;
        DateTime _dateCurrentControllerStart;
        int _downloadTicks = 0;
        int _hmanyControllersInChannel = 0;
        bool _firstsubsystem = true;

        int _hmanyControllersInchannel = 0;
        int _controllerCounterInChannel = 1;
        /// <summary>
        /// Controller address reported by the latest download-started callback.
        /// </summary>
        private int _activeController;
        string _activeControllerName = string.Empty;
        /// <summary>
        /// Upper limit the system bar may reach while the current controller is downloading; it
        /// rises by one controller's share on each controller change and is clamped to 100.
        /// </summary>
        int _maxProgressForController = 0;
        /// <summary>
        /// Same kind of limit for the channel bar, built from the per-channel controller count.
        /// </summary>
        int _maxProgressForControllerInChannel = 0;

        /// <summary>
        /// Names of event files already handed to RCPMasterArchiver by this control.
        /// </summary>
        List<string> _tempfilenames = null;

        /// <summary>
        /// True until the first controller change, so that call skips the "previous controller
        /// finished" display.
        /// </summary>
        bool _firstController = true;
        int _controllerCounter = 0;
        int _hmanyControllers = 0;
        /// <summary>
        /// Set once the controller counter reaches the total controller count; the next
        /// download-finished callback then fills every bar.
        /// </summary>
        bool _lastController = false;


        TimeSpan _tsCurrentContr = new TimeSpan(0, 0, 0);
        TimeSpan _tsWholeSystem = new TimeSpan(0, 0, 0);
        /// <summary>
        /// Pseudo-percentage shown in the controller bar; it advances on each progress callback and
        /// is replaced by a real percentage when one is supplied.
        /// </summary>
        int _progressTick = 0;
        /// <summary>
        /// Counts configuration-progress callbacks so only every fourth one reaches the display.
        /// </summary>
        int _progrConfCreatTick = 0;
        /// <summary>
        /// Host dialog found on Load; null when the control sits in any other form.
        /// </summary>
        DialogHostForm _parentForm;
        OleDbConnection _dbcon;
        bool _autoclose;

        bool _openChanError = false;

        /// <summary>
        /// Takes the shared database connection and channel handler; autoclose makes the host
        /// dialog close with OK after the download.
        /// </summary>
        public ReadEventsFromSubsystem(System.Data.OleDb.OleDbConnection con, CommunicationChannelsHandler comChanHandler, bool autoclose)
        {
            InitializeComponent();

            _commchannels = comChanHandler;
            // Clears handlers already attached to the shared channel handler before this control
            // subscribes its own four.
            _commchannels.UnsubscribeAllEventsHandlers();
            _commchannels.OnSubsystemChanged += new SubsystemChangedEvent(_commchannels_OnSubsystemChanged);
            _commchannels.OnControllerChanged += new ControllerChangedEvent(_commchannels_OnControllerChanged);
            _commchannels.OnEventsInFileReady += new EventsDownloadedInFileReady(_commchannels_OnEventsInFileReady);
            _commchannels.OnEventsDownloadInChannelProgress += new EventsDownloadInChannelProgress(_commchannels_OnEventsDownloadInChannelProgress);
            
            _tempfilenames = new List<string>();
            // Read once; later progress arithmetic divides by this total.
            _hmanyControllers = _commchannels.HowManyControllers;
            _dbcon = con;
            _autoclose = autoclose;
            // The download does not start here but on the first timer tick, after the control has
            // been placed and loaded.
            timer1.Enabled = true;
            _events = new List<RACSEvent>();

        }

        /// <summary>
        /// Sets the channel bar straight from the handler's percentage; progress must stay within
        /// the bar's 0–100 range.
        /// </summary>
        void _commchannels_OnEventsDownloadInChannelProgress(int progress)
        {
            channelProgressBar.Value = progress;
            channelPercentValueTxt.Text = string.Format("[{0}%]", progress);
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Runs when the handler moves to the next controller: logs it, shows the previous
        /// controller as complete and raises the progress caps by one controller's share.
        /// </summary>
        void _commchannels_OnControllerChanged(string controllerName)
        {
            controllerNameTxt.Text = controllerName;
            _dateCurrentControllerStart = DateTime.Now;
            _tsCurrentContr = new TimeSpan(0, 0, 0);
            listBox1.Items.Add(string.Format(Strings.Misc.m826, controllerName));
            System.Windows.Forms.Application.DoEvents();
            // Every controller after the first briefly shows the controller bar at 100% and lifts
            // the system bar to the previous cap, pausing half a second each time so the change
            // stays visible.
            if (!_firstController)
            {
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);

                systemProgressBar.Value = _maxProgressForController;
                systemPercentValueTxt.Text = string.Format("[{0}%]", _maxProgressForController);

                Thread.Sleep(500);
                System.Windows.Forms.Application.DoEvents();

                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 0);
                Thread.Sleep(500);
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                _firstController = false;
            }

            // Integer division gives each controller an equal share. With 3 controllers Load sets
            // the cap to 33, then the changes raise it to 66, 99 and 132, which is clamped to 100.
            _maxProgressForController += (100 / _hmanyControllers);
            if (_maxProgressForController > 100) _maxProgressForController = 100;
            // The share grows with the position in the channel. With 2 controllers per channel:
            // the subsystem change adds 50, the first controller adds 100*1/2 = 50 (total 100),
            // the second adds 100*2/2 = 100 and the total is clamped at 100.
            _maxProgressForControllerInChannel += (100 * _controllerCounterInChannel) / _hmanyControllersInchannel;
            if (_maxProgressForControllerInChannel > 100) _maxProgressForControllerInChannel = 100;
            _controllerCounterInChannel++;

            _controllerCounter++;
            // With 3 controllers the third change brings the counter to 3, which is no longer
            // below 3, so that controller is treated as the last one.
            if (!(_controllerCounter < _hmanyControllers))
            {
                _lastController = true;
            }

            // Restarts the controller bar's pseudo-percentage for the new controller.
            _progressTick = 0;
            _activeControllerName = controllerName;

            _dateCurrentControllerStart = DateTime.Now;
            TimeSpan tsCurrentChannel = new TimeSpan(0, 0, 0);
            channelTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
            tsCurrentChannel.Hours,
            tsCurrentChannel.Minutes,
            tsCurrentChannel.Seconds);

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Hands a downloaded event file to the archiver once; a name already in
        /// RCPMasterArchiver.TempFileNames is ignored, so a repeated notification is not copied
        /// again.
        /// </summary>
        void _commchannels_OnEventsInFileReady(string filename)
        {
            if (!RCPMasterArchiver.TempFileNames.Contains(filename))
            {
                // odczytane dane są kopiowane od razu do centralnej bazy danych:
                try
                {
                    // Uses the ID of the subsystem stored by the last subsystem change, so it
                    // relies on that handler having run first.
                    RCPMasterArchiver.CopyFnameToFinalDestination(_racs4Subsystem.SubsystemID, filename);
                }
                catch (Exception ex)
                {
                    // A failed copy is only logged, so the downloaded events are still kept.
                    listBox1.Items.Add(ex.Message);
                }
                // Recorded even when the copy threw, after the error message was logged.
                _tempfilenames.Add(filename);
            }
        }

        /// <summary>
        /// Runs when the handler switches to another subsystem (channel): shows the previous
        /// channel as finished, finds the matching configured subsystem, loads its configuration
        /// and opens its channel.
        /// </summary>
        void _commchannels_OnSubsystemChanged(RACSControllersSDK.RACS4Subsystem subsystem, RACSSubsystemOperType oper)
        {
            TimeSpan tsCurrentChannel = new TimeSpan(0, 0, 0);
            RacsConfigRecord cfgr = subsystem.ConfigRecord;

            channelNameTxt.Text = CommunicationChannelsHandler.GetCommunicationChannelName(subsystem);
            
            // The first subsystem has no predecessor, so the 100% display and the pauses are
            // skipped only for it.
            if (!_firstsubsystem)
            {
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);

                Thread.Sleep(500);
                System.Windows.Forms.Application.DoEvents();

                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 0);
                Thread.Sleep(1000);
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                _firstsubsystem = false;
            }
        
            RacsSubsystemWrapper subsystemFound = null;
            // A COM subsystem is matched by port alone; a network subsystem needs both IP address
            // and port to match.
            if (subsystem.Channel.ChannelType == RACSChannelType.RACS_CHANNEL_COM)
            {
                subsystemFound = _commchannels.Subsystems.Find(s => s.RacsSubsystem.Channel.ComPort == subsystem.Channel.ComPort);
            }
            else
            {
                subsystemFound = _commchannels.Subsystems.Find(s => (s.RacsSubsystem.Channel.IPAddr == subsystem.Channel.IPAddr) && s.RacsSubsystem.Channel.IPPort == subsystem.Channel.IPPort);
            }

            // Inactive or unknown subsystems are only logged; nothing is configured or opened for
            // them.
            if (subsystemFound != null && subsystemFound.IsActive)
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m827, DateTime.Now.ToString(), channelNameTxt.Text));
                if (subsystem.Controllers != null)
                {
                    int actCtr = 0;

                    // A subsystem with an empty controller list returns here, so its channel bar
                    // is not reset and its channel is not opened.
                    if (subsystem.Controllers.Count > 0)
                    {
                        actCtr = subsystem.Controllers[0].Address;
                    }
                    else
                    {
                        return;
                    }

                    // Configuration is read for the first controller's address only and then
                    // filled with attendance types and users from the database.
                    _commchannels.ReadControllerConfiguration(subsystem.SubsystemID, actCtr, ref cfgr, _dbcon);

                    MainForm.ReadTATypesFromDB(ref cfgr);
                    cfgr.ReaderId = actCtr;

                    MainForm.ReadUsersFromDB(_dbcon, ref cfgr);  
  
                    // Clearing handlers before subscribing keeps repeated subsystem changes from
                    // stacking duplicate handlers on the same subsystem.
                    subsystem.UnsubscribeAllEventHandlers();
                    subsystem.OnConfigurationCreationBegan += new PR602OperationStarted(_racs4Subsystem_OnConfigurationCreationBegan);
                    subsystem.OnConfigurationCreationInProgress += new AttTerminalElapsedTime(_racs4Subsystem_OnConfigurationCreationInProgress);

                    subsystem.ConfigRecord = cfgr;
                    subsystem.SetActiveController(actCtr);
                    subsystem.SetConfigurationForActiveController(cfgr);
                    _openChanError = false;
                    subsystem.OpenChannel();
     
                    // After the channel is opened the subsystem becomes the current one and its
                    // handlers are cleared again and replaced by the full set, including the
                    // download callbacks.
                    _racs4Subsystem = subsystem;
                    _racs4Subsystem.UnsubscribeAllEventHandlers();
                    _racs4Subsystem.OnConfigurationCreationBegan += new PR602OperationStarted(_racs4Subsystem_OnConfigurationCreationBegan);
                    _racs4Subsystem.OnConfigurationCreationInProgress += new AttTerminalElapsedTime(_racs4Subsystem_OnConfigurationCreationInProgress);
                    _racs4Subsystem.OnDownloadEventsStarted += new PR602OperationStarted(racS4Subsystem1_OnDownloadEventsStarted);
                    _racs4Subsystem.OnDownloadEventsFinished += new PR602OperationFinished(racS4Subsystem1_OnDownloadEventsFinished);
                    _racs4Subsystem.OnDownloadEventsInProgress += new AttTerminalElapsedTime(racS4Subsystem1_OnDownloadEventsInProgress);
                    _racs4Subsystem.OnOpenChannelError += new PR602OpenChannelError(racS4Subsystem1_OnOpenChannelError);

                    _hmanyControllersInchannel = subsystem.Controllers.Count;
                }
                // Restarts the per-channel controller position for the controllers of this
                // subsystem.
                _controllerCounterInChannel = 1;

                if (_hmanyControllersInchannel > 0)
                    _maxProgressForControllerInChannel += (100 * _controllerCounterInChannel) / _hmanyControllersInchannel;
                
                
                // pasek postępu kanału ustawiany na 0
                channelProgressBar.Value = 0;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 0);
                // Start time for the channel timer shown by the progress callback.
                _dateCurrentChannelBegin = DateTime.Now;
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m833, DateTime.Now.ToString(), channelNameTxt.Text));
                System.Windows.Forms.Application.DoEvents();
            }
        }



        void _racs4Subsystem_OnConfigurationCreationBegan(DateTime t, int activeController)
        {
        }

        /// <summary>
        /// Forwards only every fourth configuration-progress callback to the download progress
        /// display: calls 1 to 3 are ignored, call 4 is forwarded and the counter goes back to 0.
        /// </summary>
        void _racs4Subsystem_OnConfigurationCreationInProgress(TimeSpan ts, int perc, int curstep, int hmanysteps)
        {
            _progrConfCreatTick++;
            if (_progrConfCreatTick % 4 == 0)
            {
                // wykorzystuje delegaty roboczych wątków do rysowania progressbarów:
                racS4Subsystem1_OnDownloadEventsInProgress(ts, perc, curstep, hmanysteps);
                _progrConfCreatTick = 0;
         }
        }

        /// <summary>
        /// Runs one full download pass, then closes the dialog when autoclose was requested.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first because the download below takes long and the handlers
            // pump messages with DoEvents; a running timer would start a second pass inside the
            // first.
            timer1.Enabled = false;
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = false;
            // Blocks until all subsystems are read; the handlers above run during this call.
            _events = _commchannels.DownloadEventsFromAllSubsystems(_dbcon);

            systemProgressBar.Value = 100;
            systemPercentValueTxt.Text = string.Format("[{0}%]", 100);
            channelProgressBar.Value = 100;
            channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
            controllerProgressBar.Value = 100;
            controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
            
            listBox1.Items.Add(string.Format(Strings.Misc.m831, DateTime.Now.ToString("HH:mm:ss")));
            
            // button1 on the host dialog stays disabled from Load until this point.
            if (_parentForm != null)
            {
                _parentForm.Controls["button1"].Enabled = true;
                if (_autoclose)
                {
                    _parentForm.DialogResult = DialogResult.OK;
                    _parentForm.Close();
                }
            }
        }

        /// <summary>
        /// Fills a configuration record passed by reference with a fixed table of attendance types
        /// (code and name) and LCD strings (ID, a second number, text).
        /// </summary>
        public static void DummyConf(ref RacsConfigRecord cfgr)
        {
            cfgr.AddTaType(0, "Wejście");
            cfgr.AddTaType(16, "Wyjście");
            cfgr.AddTaType(17, "Wyjście służbowe");
            cfgr.AddTaType(18, "Śniadanie");
            cfgr.AddTaType(19, "Obiad");
            cfgr.AddTaType(20, "Nadgodziny 50%");
            cfgr.AddTaType(21, "Nadgodziny 100%");
            cfgr.AddTaType(22, "Nadgodziny typ 3");
            cfgr.AddTaType(23, "Nadgodziny typ 4");
            cfgr.AddTaType(24, "Nadgodziny typ 5");
            cfgr.AddTaType(25, "Wyj. na żądanie");
            cfgr.AddTaType(32, "Brak");
            cfgr.AddTaType(49, "Wyjście prywatne");
            cfgr.AddTaType(50, "Wejście");
            cfgr.AddTaType(51, "Wyjście");
            cfgr.AddLcdString(101, 1, "RCP:");
            cfgr.AddLcdString(102, 1, "Przesyłanie ustawień");
            cfgr.AddLcdString(103, 1, "Enter password");
            cfgr.AddLcdString(104, 1, "Two users required");
            cfgr.AddLcdString(105, 1, "Błąd");
            cfgr.AddLcdString(106, 1, "APB Register cleared");
            cfgr.AddLcdString(107, 1, "Door:^MNormal Mode");
            cfgr.AddLcdString(108, 1, "Zaloguj się...");
            cfgr.AddLcdString(120, 1, "Zaloguj się...");
            cfgr.AddLcdString(109, 1, "Command #:");
            cfgr.AddLcdString(117, 1, "PR :");
            cfgr.AddLcdString(124, 1, "Restart...");
            cfgr.AddLcdString(128, 1, "Przyznanie dostępu");
            cfgr.AddLcdString(130, 1, "Odmowa dostępu");
            cfgr.AddLcdString(57, 2, "Predef. Tryb RCP^MZmiana chwilowa");
        }

        /// <summary>
        /// Applies the same fixed table to the active configuration of the current subsystem, then
        /// adds nine users and function keys; _racs4Subsystem must already be set by a subsystem
        /// change.
        /// </summary>
        public void PrepareDummyConfiguration()
        {
            _racs4Subsystem.AddTaTypeToActiveConfiguration(0, "Wejście");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(16, "Wyjście");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(17, "Wyjście służbowe");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(18, "Śniadanie");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(19, "Obiad");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(20, "Nadgodziny 50%");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(21, "Nadgodziny 100%");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(22, "Nadgodziny typ 3");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(23, "Nadgodziny typ 4");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(24, "Nadgodziny typ 5");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(25, "Wyj. na żądanie");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(32, "Brak");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(49, "Wyjście prywatne");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(50, "Wejście");
            _racs4Subsystem.AddTaTypeToActiveConfiguration(51, "Wyjście");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(101, 1, "RCP:");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(102, 1, "Przesyłanie ustawień");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(103, 1, "Enter password");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(104, 1, "Two users required");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(105, 1, "Błąd");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(106, 1, "APB Register cleared");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(107, 1, "Door:^MNormal Mode");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(108, 1, "Zaloguj się...");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(120, 1, "Zaloguj się...");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(109, 1, "Command #:");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(117, 1, "PR :");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(124, 1, "Restart...");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(128, 1, "Przyznanie dostępu");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(130, 1, "Odmowa dostępu");
            _racs4Subsystem.AddLCDLabelToActiveConfiguration(57, 2, "Predef. Tryb RCP^MZmiana chwilowa");

            // Users 101 to 109: the second value is 100000 + i in hexadecimal padded to 10
            // characters and the third is i padded to 4 digits; for i = 1 that gives 101,
            // "00000186A1", "0001".
            for (int i = 1; i < 10; ++i)
            {
                _racs4Subsystem.AddUserToActiveConfiguration(100 + i, Convert.ToInt64(100000 + i).ToString("X").PadLeft(10, '0'), Convert.ToInt32(i).ToString().PadLeft(4, '0'));
            }
            // Keys 1 to 4 are added twice, once with the flag false and once with it true, each
            // using label 57 and attendance types 17, 50, 51 and 49.
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(1, 1, false, 57, 17);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(2, 2, false, 57, 50);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(3, 3, false, 57, 51);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(4, 4, false, 57, 49);
            
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(1, 1, true, 57, 17);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(2, 2, true, 57, 50);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(3, 3, true, 57, 51);
            _racs4Subsystem.AddFunctionKeyToActiveConfiguration(4, 4, true, 57, 49);
            _racs4Subsystem.SetDefaultTaType(1);
            _racs4Subsystem.SetTermTAType(2);
        }

        /// <summary>
        /// Empty until a download pass has finished.
        /// </summary>
        public List<RACSEvent> Events
        {
            get { return _events; }
        }

        /// <summary>
        /// The start message is logged only before the first controller change has cleared
        /// _firstController.
        /// </summary>
        void racS4Subsystem1_OnDownloadEventsStarted(DateTime t, int actCtr)
        {
            _activeController = actCtr;
            if (_firstController)
            {
                TimeSpan tsCurrentChannel = new TimeSpan(0, 0, 0);
                listBox1.Items.Add(string.Format(Strings.Misc.m832, DateTime.Now.ToString("HH:mm:ss")));                
            }
            System.Windows.Forms.Application.DoEvents();
        }

        void racS4Subsystem1_OnOpenChannelError(DateTime dt)
        {
        }

        /// <summary>
        /// Updates the elapsed times and the three bars on each progress callback; the
        /// configuration-progress handler also calls it.
        /// </summary>
        void racS4Subsystem1_OnDownloadEventsInProgress(TimeSpan curr, int perc, int curstep, int hmanysteps)
        {
            // Elapsed times are measured from the start times set on Load, on the subsystem change
            // and on the controller change.
            TimeSpan tsWholeSyst = DateTime.Now - _dateWholeSystemStart;
            TimeSpan tsCurrentChannel = DateTime.Now - _dateCurrentChannelBegin;
            TimeSpan tsCurrentController = DateTime.Now - _dateCurrentControllerStart;
            string ssystimex = string.Format("{0:D2}:{1:D2}:{2:D2}",tsWholeSyst.Hours, tsWholeSyst.Minutes, tsWholeSyst.Seconds);
            string chantimex = string.Format("{0:D2}:{1:D2}:{2:D2}", tsCurrentChannel.Hours, tsCurrentChannel.Minutes, tsCurrentChannel.Seconds);            
            System.Windows.Forms.Application.DoEvents();
            // When raised on another thread the call is passed to the UI thread with the same
            // arguments through Invoke, where the elapsed times are worked out again.
            if (InvokeRequired)
            {
                SetProgressTimespan pp = new SetProgressTimespan(racS4Subsystem1_OnDownloadEventsInProgress);
                Invoke(pp, new object[] { curr, perc, curstep, hmanysteps });
            }
            else
            {
                // A step of -1 means no step count is shown and the step label is cleared.
                if (curstep != -1)
                {
                    curstlabel.Text = string.Format("[{0} / {1}]", curstep, hmanysteps);
                }
                else
                {
                    curstlabel.Text = string.Empty;
                }
                systemTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                   tsWholeSyst.Hours,
                   tsWholeSyst.Minutes,
                   tsWholeSyst.Seconds);

                channelTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",              
                tsCurrentChannel.Hours,
                tsCurrentChannel.Minutes,
                tsCurrentChannel.Seconds);

                // Without a real percentage the controller bar moves by one per callback up to
                // 100; a supplied percentage (not -1) replaces it.
                if (_progressTick < 100)
                    _progressTick++;
                int prevValue = controllerProgressBar.Value;
                if (perc != -1) _progressTick = perc;
                // Only a supplied percentage can go above 100; the bar is then left unchanged and
                // the counter is set back to 50.
                if (_progressTick <= 100)
                {
                    controllerProgressBar.Value = _progressTick;
                }
                else
                {
                    _progressTick = 50; // trick! wystąpił błędne odczytanie paska i wartość wyszłą poza bariery
                }
                controllerPercentValueTxt.Text = string.Format("[{0}%]", _progressTick);

                // Diff is how far the controller bar moved in this call, never negative, and it is
                // the amount the system and channel bars may advance.
                int Diff = _progressTick - prevValue;
                if (Diff < 0) Diff = 0;

                _progressTick++;

                // The system bar advances only on counter values divisible by the controller count
                // and only while it stays below the current controller's cap. With 4 controllers
                // and a counter of 20, a Diff of 1 moves the bar from, say, 10 to 11 if the cap is
                // above 11.
                if (_hmanyControllers > 0 && _progressTick % _hmanyControllers == 0)
                {
                    if (_hmanyControllers > 0)
                    {
                        int Tex = _progressTick / _hmanyControllers;
                        if (Tex < 1) Tex = 1;                        
                        int pval = systemProgressBar.Value + Diff;


                        if (pval < _maxProgressForController)
                        {
                            systemProgressBar.Value = pval;
                            systemPercentValueTxt.Text = string.Format("[{0}%]", pval);
                        }
                    }
                }
                // The channel bar follows the same rule, using the controller count of the current
                // channel and its own cap.
                if (_hmanyControllersInchannel > 0 && _progressTick % _hmanyControllersInchannel == 0)
                {
                    if (_hmanyControllersInchannel > 0)
                    {
                        int Tex = _progressTick / _hmanyControllersInchannel;
                        if (Tex < 1) Tex = 1;
                        int pval = channelProgressBar.Value + Diff;
                        if (pval < _maxProgressForControllerInChannel)
                        {
                            channelProgressBar.Value = pval;
                            channelPercentValueTxt.Text = string.Format("[{0}%]", pval);
                        }
                    }
                }
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public delegate void UpdateTimeSpans(string syst, string chan);
        /// <summary>
        /// Sets the two total-time labels, going through Invoke when called off the UI thread.
        /// </summary>
        private void SetSystemTotalAndChannelTotal(string syst, string chan)
        {
            if (InvokeRequired)
            {
                UpdateTimeSpans us = new UpdateTimeSpans(SetSystemTotalAndChannelTotal);
                Invoke(us, new object[] { syst, chan });
            }
            else
            {
                systemTotalTimeTxt.Text = syst;
                channelTotalTimeTxt.Text = chan;
            }
        }

        /// <summary>
        /// Logs the result for the active controller: -99 and -2 get their own messages (-2 reports
        /// the number of events read and expected), and any other value logs the read count.
        /// </summary>
        void racS4Subsystem1_OnDownloadEventsFinished(DateTime t, int reslt, int num, int expected)
        {
            if (reslt == -99)
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m829, t.ToString(), _racs4Subsystem.ActiveController));
            }
            else if (reslt == -2)
            {
                listBox1.Items.Add(string.Format("{0}  - zakończono odczyt zdarzeń z rejestratora {1}. Odczytano {2} zdarzeń, ale oczekiwano {3}. Może to wynikać z problemem z połączeniem. Powtórz operację odczytu!", t.ToString(), _racs4Subsystem.ActiveController, num, expected));
            }
            else
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m830, t.ToString(), _racs4Subsystem.ActiveController,num));
            }

            // Only the last controller's finish fills all three bars and re-enables the host
            // dialog's button.
            if (_lastController)
            {
                systemProgressBar.Value = 100;
                systemPercentValueTxt.Text = string.Format("[{0}%]", 100);
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
                listBox1.Items.Add(string.Format(Strings.Misc.m831, DateTime.Now.ToString("HH:mm:ss")));
                if(_parentForm != null)
                    _parentForm.Controls["button1"].Enabled = true;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Resets the system bar and starts the timer again, so the next tick runs another download
        /// pass.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            systemProgressBar.Value = 0;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs before the first timer tick does any work: finds the host dialog, disables its
        /// button and sets the whole-system start time.
        /// </summary>
        private void ReadEventsFromSubsystem_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Form frm = this.FindForm();
            if (frm is DialogHostForm)
            {
                _parentForm = (DialogHostForm)frm;
                _parentForm.Controls["button1"].Enabled = false;
            }
            TimeSpan tsWholeSyst = new TimeSpan(0, 0, 0);
            _dateWholeSystemStart = DateTime.Now;
            _controllerCounter = 0;
            // The first controller's share becomes the initial system cap, e.g. 100 * 1 / 4 = 25
            // with 4 controllers.
            if (_hmanyControllers > 0)
            {
                _maxProgressForController += (100 * (_controllerCounter + 1)) / _hmanyControllers;
            }
            else
            {
                // With no controllers a message is shown and the host dialog is closed.
                MessageBox.Show(Strings.Misc.m777);
                _parentForm.Close();
            }
            listBox1.Items.Add(string.Format(Strings.Misc.m778,new object[]{}));
            systemTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                tsWholeSyst.Hours,
                tsWholeSyst.Minutes,
                tsWholeSyst.Seconds);
        }
    }
}
