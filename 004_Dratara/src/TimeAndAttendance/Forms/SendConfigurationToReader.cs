/*
 * Shows the progress of sending configuration to access controllers over their communication
 * channels, using three progress bars (whole system, current channel, current controller),
 * elapsed-time labels and a log list. The constructors subscribe to a shared
 * CommunicationChannelsHandler. When the control is built with the three-argument constructor,
 * timer1 starts SendConfigurationToAllControlPoints about a second after creation, and that call
 * raises OnSubsystemChanged for each channel and OnControllerChanged for each controller. For each
 * active channel, the subsystem handler rebuilds the first controller's configuration record from
 * the database and subscribes to that subsystem's send events, which drive the bars, the times and
 * the result log. Counters of remaining subsystems and finished controllers, shared by all
 * handlers, decide when the run is complete and the host dialog's button1 is enabled again.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// When hosted in a DialogHostForm, the code expects a control keyed "button1" among that
    /// form's direct Controls. It disables that control on load and re-enables it when a completion
    /// path runs.
    /// </summary>
    public class SendConfigurationToReader : UserControl
    {
        #region private data

        /// <summary>
        /// The subsystem currently sending configuration. Its progress, begin, in-progress and
        /// finished events are routed to the handlers below.
        /// </summary>
        RACS4Subsystem _racs4Subsystem = null;
        CommunicationChannelsHandler _commchannels;
        /// <summary>
        /// Set to true only by the three-argument constructor. timer1_Tick starts sending only when
        /// this is true.
        /// </summary>
        private bool _toAllControllers = false;
        /// <summary>
        /// Cleared by the first OnConfigurationSendingBegan, which also logs the start message.
        /// OnControllerChanged runs its completion display only once this is false.
        /// </summary>
        private bool _firstController = true;
        private bool _lastController = false; 
        private bool _firstsubsystem = true;
        private DateTime _dateCurrentChannelBegin;
        private DateTime _dateWholeSystemStart;
        private DateTime _dateCurrentControllerStart;
        private TimeSpan _tsCurrentContr = TimeSpan.Zero;
        private TimeSpan _tsWholeSystem = TimeSpan.Zero;
        /// <summary>
        /// Total controllers, read once at construction. It is the divisor for the system cap and
        /// for the system-bar step, so it must be nonzero once progress events arrive.
        /// </summary>
        private int _hmanyControllers = 0;
        /// <summary>
        /// Decremented for each subsystem change and each channel-open error. Zero means every
        /// channel has been handled, which is the precondition for the final completion display.
        /// </summary>
        private int _hmanySubsystems = 0;
        private int _hmanyControllersInchannel = 0;
        /// <summary>
        /// Controllers finished, skipped on inactive channels, or counted as lost through open
        /// errors. Reaching _hmanyControllers ends the run.
        /// </summary>
        private int _controllerCounter = 0;
        /// <summary>
        /// One-based position of the next controller within the current channel. It is reset to 1
        /// for each active subsystem.
        /// </summary>
        private int _controllerCounterInChannel = 1;
        private DialogHostForm _parentForm = null;
        private string _activeControllerName = string.Empty;
        /// <summary>
        /// Upper bound the system bar may not reach through incremental ticks. It grows per
        /// controller and is capped at 100.
        /// </summary>
        private int _maxProgressForController = 0;
        /// <summary>
        /// Upper bound for the channel bar, built up the same way per controller within the current
        /// channel.
        /// </summary>
        private int _maxProgressForControllerInChannel = 0;
        private bool _success = true;
        private OleDbConnection _dbcon;
        private int _activeController = 0;
        /// <summary>
        /// Number of progress events for the current controller, reset by OnControllerChanged. It
        /// selects which events may advance the system and channel bars.
        /// </summary>
        private int _progressTick = 0;

        #endregion

        #region constructor

        /// <summary>
        /// Clears every handler already attached to the shared handler before attaching this
        /// control's own, so handlers from an earlier dialog do not also receive these events. The
        /// controller and subsystem totals are snapshots taken here.
        /// </summary>
        public SendConfigurationToReader(OleDbConnection con,CommunicationChannelsHandler comChanHandler)
        {
            InitializeComponent();

            _commchannels = comChanHandler;
            _commchannels.UnsubscribeAllEventsHandlers();
            _commchannels.OnSubsystemChanged += new SubsystemChangedEvent(_commchannels_OnSubsystemChanged);
            _commchannels.OnControllerChanged += new ControllerChangedEvent(_commchannels_OnControllerChanged);
            _commchannels.OnOpenChannelError+=new CommchannelOpenError(_commchannels_OnOpenChannelError);
            _hmanyControllers = _commchannels.HowManyControllers;
            _hmanySubsystems = _commchannels.HowManySubsystems;
            _dbcon = con;
        }
        /// <summary>
        /// Same setup as the two-argument constructor, but it also enables automatic sending to all
        /// control points from timer1_Tick.
        /// </summary>
        public SendConfigurationToReader(OleDbConnection dbcon,CommunicationChannelsHandler comChanHandler,bool toAll)
        {
            InitializeComponent();

            _commchannels = comChanHandler;
            _commchannels.UnsubscribeAllEventsHandlers();
            _commchannels.OnSubsystemChanged += new SubsystemChangedEvent(_commchannels_OnSubsystemChanged);
            _commchannels.OnControllerChanged += new ControllerChangedEvent(_commchannels_OnControllerChanged);
            _commchannels.OnOpenChannelError +=new CommchannelOpenError(_commchannels_OnOpenChannelError);
            _toAllControllers = true;
            _hmanyControllers = _commchannels.HowManyControllers;
            _hmanySubsystems = _commchannels.HowManySubsystems;
            _dbcon = dbcon;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// A channel that could not be opened is treated as done. Its hmany controllers are added
        /// to the finished count and one subsystem is removed from the remaining count. If that was
        /// the last subsystem, all bars are filled and button1 is re-enabled.
        /// </summary>
        private void _commchannels_OnOpenChannelError(int hmany, string name)
        {
            channelNameTxt.Text = name;
            listBox1.Items.Add(string.Format(Strings.Misc.m817,name));
            _hmanySubsystems--;
            _controllerCounter += hmany;
            channelProgressBar.Value = 100;
            channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
            controllerProgressBar.Value = 100;
            controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
            listBox1.Items.Add(string.Format(Strings.Misc.m816, DateTime.Now.ToString("HH:mm:ss")));
            if (_hmanySubsystems == 0)
            {
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
                // Thread.Sleep blocks the calling thread for a second between these display
                // updates.
                Thread.Sleep(1000);
                systemProgressBar.Value = 100;
                systemPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                if (_parentForm != null)
                {
                    if (_parentForm.Controls != null) _parentForm.Controls["button1"].Enabled = true;
                }
            }
            Application.DoEvents();


        }
        /// <summary>
        /// Runs when the handler moves to the next controller. It widens the system and channel
        /// caps, resets the per-controller tick count and records the controller's start time.
        /// </summary>
        void _commchannels_OnControllerChanged(string controllerName)
        {
            controllerNameTxt.Text = controllerName;
            Application.DoEvents();
            // The body runs only after OnConfigurationSendingBegan has cleared _firstController,
            // so the very first controller skips this one-second display of 100%.
            if (!_firstController)
            {
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 0);
                Thread.Sleep(1000);
                _firstController = false;
            }

            // Adds the share of (finished + 1) controllers to the cap, then clips it at 100. With
            // 4 controllers and _controllerCounter 1, it adds 100 * 2 / 4 = 50.
            _maxProgressForController += (100 * (_controllerCounter + 1) / _hmanyControllers);
            if (_maxProgressForController > 100) _maxProgressForController = 100;
            // Guarded because _hmanyControllersInchannel is 0 for a channel without controllers.
            // With 4 controllers in the channel and the counter at 2, it adds 100 * 2 / 4 = 50.
            if (_hmanyControllersInchannel>0)
            _maxProgressForControllerInChannel += (100 * _controllerCounterInChannel / _hmanyControllersInchannel);
            if (_maxProgressForControllerInChannel > 100) _maxProgressForControllerInChannel = 100;
            _controllerCounterInChannel++;
            _progressTick = 0;
            _activeControllerName = controllerName;
            _dateCurrentControllerStart = DateTime.Now;
            TimeSpan ts = TimeSpan.Zero;
            // Right-aligns the zero span in an 8-character field, so the channel time label reads
            // 00:00:00.
            channelTotalTimeTxt.Text = string.Format("{0,8:hh\\:mm\\:ss}", ts);
        }

        /// <summary>
        /// Runs once per channel. It decrements the remaining-subsystem count, then either prepares
        /// and wires up an active channel or logs the channel as inactive and counts its
        /// controllers as finished.
        /// </summary>
        void _commchannels_OnSubsystemChanged(RACSControllersSDK.RACS4Subsystem subsystem,RACSSubsystemOperType  oper)
        {
            TimeSpan ts = TimeSpan.Zero;
            RacsConfigRecord rec = subsystem.ConfigRecord;
            channelNameTxt.Text = CommunicationChannelsHandler.GetCommunicationChannelName(subsystem);
            if (!_firstsubsystem )
            {
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 0);
                Thread.Sleep(1000);
                _firstsubsystem = false;
            }
            // Decremented before the active check, so inactive channels also count toward reaching
            // zero.
            _hmanySubsystems--;

            RacsSubsystemWrapper wr = null;
            // Matches the subsystem to its wrapper by the channel's identity: the COM port for
            // serial, the IP address and port for TCP and the RTAT gateway (EGT), and the first
            // modem entry for ModemTcp. Any other channel type leaves the wrapper null, and the
            // channel is logged as inactive.
            if (subsystem.Channel.ChannelType == RACSChannelType.Com)
            {
                wr = _commchannels.Subsystems.Find(s => s.RacsSubsystem.Channel.ComPort == subsystem.Channel.ComPort);
            }
            else if (subsystem.Channel.ChannelType == RACSChannelType.Tcp || subsystem.Channel.ChannelType == RACSChannelType.EGT)
            {
                wr = _commchannels.Subsystems.Find(s => s.RacsSubsystem.Channel.IPAddr == subsystem.Channel.IPAddr
                                                                          && s.RacsSubsystem.Channel.IPPort == subsystem.Channel.IPPort);
            }
            else if (subsystem.Channel.ChannelType == RACSChannelType.ModemTcp)
            {
                wr = _commchannels.Subsystems.Find(s => s.RacsSubsystem.Channel.ChannelType == RACSChannelType.ModemTcp);
            }

            // Only a matched, active wrapper leads to sending. A null or inactive wrapper takes
            // the else branch.
            if (wr != null && wr.IsActive)
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m818, DateTime.Now.ToString(), channelNameTxt.Text));
                if (subsystem.Controllers != null)
                {
                    if (subsystem.Controllers.Count > 0)
                    {
                        // The channel is closed while the configuration record is rebuilt from the
                        // database for the first controller's address and stored on the subsystem,
                        // and it is reopened afterwards.
                        subsystem.CloseChannel();
                        subsystem.ConfigCreated = false;
                        // Only the first controller's address is used, both as the reader ID in
                        // the record and as the active controller.
                        int addr = subsystem.Controllers[0].Address;
                        _commchannels.ReadControllerConfiguration(subsystem.SubsystemID, addr, ref rec, _dbcon);
                        MainForm.ReadTATypesFromDB(ref rec);
                        rec.ReaderId = addr;
                        MainForm.ReadUsersFromDB(_dbcon, ref rec);
                        subsystem.ConfigRecord = rec;
                        subsystem.SetActiveController(addr);
                        subsystem.SetConfigurationForActiveController(rec);
                        subsystem.UpdateConfigRecord(string.Empty);

                        subsystem.OpenChannel();
                        _racs4Subsystem = subsystem;

                        // Clears earlier handlers before subscribing. Without this, a subsystem
                        // seen again would gain a second copy of each handler, and every event
                        // would update the bars more than once.
                        _racs4Subsystem.UnsubscribeAllEventHandlers();
                        _racs4Subsystem.OnConfigsendProgress += new ConfigurationSendProgressEvent(_racs4Subsystem_OnConfigsendProgress);
                        _racs4Subsystem.OnConfigurationSendingBegan += new PR602OperationStarted(_racs4Subsystem_OnConfigurationSendingBegan);
                        _racs4Subsystem.OnConfigurationSendInProgress += new AttTerminalElapsedTime(_racs4Subsystem_OnConfigurationSendInProgress);
                        _racs4Subsystem.OnConfigurationSendingFinished += new PR602OperationFinished( _racs4Subsystem_OnConfigurationSendingFinished);
                        _racs4Subsystem.OnOpenChannelError+=new PR602OpenChannelError(racS4Subsystem1_OnOpenChannelError);
                        _hmanyControllersInchannel = subsystem.Controllers.Count;
                    }
                    else
                    {
                        _hmanyControllersInchannel = 0;
                    }
                }
                // Starts the channel's position at 1 and adds the first controller's share to the
                // channel cap. For example, a channel with 4 controllers adds 100 * 1 / 4 = 25.
                _controllerCounterInChannel = 1;
                if (_hmanyControllersInchannel>0)
                _maxProgressForControllerInChannel += (100 * _controllerCounterInChannel / _hmanyControllersInchannel);
                channelProgressBar.Value = 0;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 0);
                _dateCurrentChannelBegin = DateTime.Now;
                Application.DoEvents();
            }
            else
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m815, DateTime.Now.ToString(), channelNameTxt.Text));
                try
                {
                    // When wr is null, the dereference throws and the empty catch leaves the
                    // counter unchanged.
                    _controllerCounter += wr.RacsSubsystem.Controllers.Count;
                }
                catch
                {
                }
                // FinishConfigurationProcess acts only when no subsystems remain, so this can end
                // the run only if the skipped channel was the last one.
                if (_controllerCounter >= _hmanyControllers)
                    FinishConfigurationProcess();
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Final completion display for the inactive-channel path. It fills all bars, logs the end
        /// time and re-enables button1, but only when _hmanySubsystems has reached zero.
        /// </summary>
        private void FinishConfigurationProcess()
        {
            if (_hmanySubsystems == 0)
            {
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                systemProgressBar.Value = 100;
                systemPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                listBox1.Items.Add(string.Format(Strings.Misc.m821, DateTime.Now.ToString("HH:mm:ss")));
                if (_parentForm != null)
                {
                    if (_parentForm.Controls != null) _parentForm.Controls["button1"].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Attached to the subsystem's open-channel error so the event has a subscriber. It takes
        /// no action.
        /// </summary>
        void racS4Subsystem1_OnOpenChannelError(DateTime dt)
        {
        }

        /// <summary>
        /// Handles the controller's send percentage. Calls from another thread are marshalled to
        /// the UI thread through Invoke with this same method.
        /// </summary>
        void _racs4Subsystem_OnConfigsendProgress(int progress)
        {
            if (controllerProgressBar.InvokeRequired)
            {
                SetProgressCallback cb = new SetProgressCallback(_racs4Subsystem_OnConfigsendProgress);
                Invoke(cb, progress);
            }
            else
            {

                int oldVal = controllerProgressBar.Value;

                controllerProgressBar.Value = progress;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", progress);
                // The tick is the increase since the previous event, clipped at 0 so that a drop
                // in progress never moves the larger bars back.
                int tick = progress - oldVal;
                if (tick < 0) tick = 0;
                _progressTick++;
                int totalNewValue;
                // The system bar moves only on every _hmanyControllers-th event, and only while it
                // stays below the cap. With 2 controllers, a previous value of 30 and progress of
                // 40, the tick is 10, so an even _progressTick moves the system bar from, say, 50
                // to 60 if 60 is below the cap.
                if (_progressTick % _hmanyControllers == 0)
                {
                    int tick_sytem = progress / _hmanyControllers;
                    if (tick_sytem <= 0) tick_sytem = 1;
                    totalNewValue = systemProgressBar.Value + tick;
                    if (totalNewValue < _maxProgressForController)
                    {
                        systemProgressBar.Value = totalNewValue;
                        systemPercentValueTxt.Text = string.Format("[{0}%]", totalNewValue);
                    }
                }

                // Same rule for the channel bar, using the controller count of the current channel
                // and the channel cap as the limit.
                if (_progressTick % _hmanyControllersInchannel == 0)
                {
                    int tick_inchannel = progress / _hmanyControllersInchannel;
                    if (tick_inchannel <= 0) tick_inchannel = 1;
                    totalNewValue = channelProgressBar.Value + tick;
                    if (totalNewValue < _maxProgressForControllerInChannel)
                    {
                        channelProgressBar.Value = totalNewValue;
                        channelPercentValueTxt.Text = string.Format("[{0}%]", totalNewValue);
                    }
                }

                Application.DoEvents();
            }
        }

        /// <summary>
        /// True unless some finished send reported a non-zero result. Once cleared, it is never set
        /// back to true.
        /// </summary>
        public bool Success
        {
            get { return _success; }
        }
        /// <summary>
        /// Logs the controller's result. 0 logs a success line, 5 logs a separate message, and any
        /// other value logs nothing. It then counts the controller as finished, and at the last
        /// controller it fills all bars, logs the end time and re-enables button1.
        /// </summary>
        void _racs4Subsystem_OnConfigurationSendingFinished(DateTime t, int reslt, int activeCtr, int expected)
        {
            string errdes = Strings.Misc.m669;
            if (reslt == 0)
            {
                errdes = Strings.Misc.m670;
                listBox1.Items.Add(string.Format(Strings.Misc.m819, _activeControllerName, errdes));
            }
            else if (reslt == 5)
            {
                listBox1.Items.Add(string.Format(Strings.Misc.m820, _activeControllerName));
            }

            _controllerCounter++;
            if (_controllerCounter >= _hmanyControllers)
                _lastController = true;
            if (_lastController)
            {
                channelProgressBar.Value = 100;
                channelPercentValueTxt.Text = string.Format("[{0}%]", 100);
                controllerProgressBar.Value = 100;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                systemProgressBar.Value = 100;
                systemPercentValueTxt.Text = string.Format("[{0}%]", 100);
                Thread.Sleep(1000);
                listBox1.Items.Add(string.Format(Strings.Misc.m821, DateTime.Now.ToString("HH:mm:ss")));
                Application.DoEvents();
                // A failure while enabling the host's button is shown in a message box instead of
                // propagating back to the sending code.
                try
                {
                    if (_parentForm != null)
                    {
                        if (_parentForm.Controls != null) _parentForm.Controls["button1"].Enabled = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            if (reslt !=0 )
                _success = false;
        }

        /// <summary>
        /// Elapsed times are computed from DateTime.Now and the start times recorded in Load,
        /// OnSubsystemChanged and OnConfigurationSendingBegan, not from the event's arguments.
        /// </summary>
        void _racs4Subsystem_OnConfigurationSendInProgress(TimeSpan ts, int perc, int curstep, int hmanysteps)
        {
            TimeSpan ts_chan = TimeSpan.Zero;
            TimeSpan wholesystem = DateTime.Now - _dateWholeSystemStart;
            ts_chan = DateTime.Now - _dateCurrentChannelBegin;
            TimeSpan tscontroller = DateTime.Now - _dateCurrentControllerStart;

            // Only the Hours, Minutes and Seconds components are shown, so a span of 1 day 2 hours
            // displays as 02:00:00.
            controllerElapsedTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                 tscontroller.Hours,
                 tscontroller.Minutes,
                 tscontroller.Seconds);
            systemTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                 wholesystem.Hours,
                 wholesystem.Minutes,
                 wholesystem.Seconds);
            channelTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                 ts_chan.Hours,
                 ts_chan.Minutes,
                 ts_chan.Seconds);
            Application.DoEvents();
        }
        /// <summary>
        /// Replaces the controller start time taken in OnControllerChanged with the time reported
        /// by the subsystem. The first call also logs the start of sending and zeroes the
        /// controller time label.
        /// </summary>
        void _racs4Subsystem_OnConfigurationSendingBegan(DateTime t, int activectr)
        {
            _dateCurrentControllerStart = t;
            _tsCurrentContr = TimeSpan.Zero;
            _activeController = activectr;
            if (_firstController)
            {
                _firstController = false;
                TimeSpan tsStart = TimeSpan.Zero;
                listBox1.Items.Add(string.Format(Strings.Misc.m822, DateTime.Now.ToString("HH:mm:ss")));
                controllerElapsedTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                 tsStart.Hours,
                 tsStart.Minutes,
                 tsStart.Seconds);
            }
            Application.DoEvents();
        }

        #endregion

        /// <summary>
        /// timer1 is enabled with a 1000 ms interval in InitializeComponent. Disabling it first
        /// makes this a one-shot, so sending starts once, on the UI thread, after the control is
        /// shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            if (_toAllControllers)
            {
                if (_parentForm != null) _parentForm.Controls["button1"].Enabled = false;
                // This call raises the subsystem and controller events handled above while it
                // runs.
                _commchannels.SendConfigurationToAllControlPoints(_dbcon);
            }
        }

        /// <summary>
        /// Processes pending window messages on each tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// When hosted in a DialogHostForm, the host's button1 is disabled, and it stays disabled
        /// until a completion path enables it. The whole-run start time and the first system cap
        /// are also set here.
        /// </summary>
        private void SendConfigurationToOneReader_Load(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form is DialogHostForm)
            {
                _parentForm = (DialogHostForm)form;
                _parentForm.Controls["button1"].Enabled = false;
            }
            TimeSpan tsStart = TimeSpan.Zero;
            _dateWholeSystemStart = DateTime.Now;
            _controllerCounter = 0;
            try
            {
                // With the counter at 0, this sets the cap to 100 / _hmanyControllers, for example
                // 25 for 4 controllers. The empty catch absorbs the division by zero when there
                // are no controllers.
                _maxProgressForController += (100 * (_controllerCounter + 1) / _hmanyControllers);
            }
            catch
            { 
            }
            listBox1.Items.Add(string.Format(Strings.Misc.m814));
            systemTotalTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                                                     tsStart.Hours,
                                                     tsStart.Minutes,
                                                     tsStart.Seconds);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which owns timer1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the four group boxes from resources and enables timer1 at once, which is what
        /// starts the sending about a second after construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendConfigurationToReader));
            this.systemProgressBar = new System.Windows.Forms.ProgressBar();
            this.systemPercentValueTxt = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.infoGrpbx = new System.Windows.Forms.GroupBox();
            this.systemTotalTimeTxt = new System.Windows.Forms.Label();
            this.systemTotalTimeLbl = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.channelPercentValueTxt = new System.Windows.Forms.Label();
            this.channelProgressBar = new System.Windows.Forms.ProgressBar();
            this.channelNameTxt = new System.Windows.Forms.Label();
            this.channelTotalTimeTxt = new System.Windows.Forms.Label();
            this.channelTotalTimeLbl = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.controllerPercentValueTxt = new System.Windows.Forms.Label();
            this.controllerProgressBar = new System.Windows.Forms.ProgressBar();
            this.controllerElapsedTimeTxt = new System.Windows.Forms.Label();
            this.controllerNameTxt = new System.Windows.Forms.Label();
            this.controllerElapsedTimeLbl = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.infoGrpbx.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // systemProgressBar
            // 
            resources.ApplyResources(this.systemProgressBar, "systemProgressBar");
            this.systemProgressBar.Name = "systemProgressBar";
            // 
            // systemPercentValueTxt
            // 
            resources.ApplyResources(this.systemPercentValueTxt, "systemPercentValueTxt");
            this.systemPercentValueTxt.Name = "systemPercentValueTxt";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // infoGrpbx
            // 
            this.infoGrpbx.Controls.Add(this.systemPercentValueTxt);
            this.infoGrpbx.Controls.Add(this.systemTotalTimeTxt);
            this.infoGrpbx.Controls.Add(this.systemProgressBar);
            this.infoGrpbx.Controls.Add(this.systemTotalTimeLbl);
            resources.ApplyResources(this.infoGrpbx, "infoGrpbx");
            this.infoGrpbx.Name = "infoGrpbx";
            this.infoGrpbx.TabStop = false;
            // 
            // systemTotalTimeTxt
            // 
            resources.ApplyResources(this.systemTotalTimeTxt, "systemTotalTimeTxt");
            this.systemTotalTimeTxt.ForeColor = System.Drawing.Color.Black;
            this.systemTotalTimeTxt.Name = "systemTotalTimeTxt";
            // 
            // systemTotalTimeLbl
            // 
            resources.ApplyResources(this.systemTotalTimeLbl, "systemTotalTimeLbl");
            this.systemTotalTimeLbl.Name = "systemTotalTimeLbl";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.channelPercentValueTxt);
            this.groupBox1.Controls.Add(this.channelProgressBar);
            this.groupBox1.Controls.Add(this.channelNameTxt);
            this.groupBox1.Controls.Add(this.channelTotalTimeTxt);
            this.groupBox1.Controls.Add(this.channelTotalTimeLbl);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // channelPercentValueTxt
            // 
            resources.ApplyResources(this.channelPercentValueTxt, "channelPercentValueTxt");
            this.channelPercentValueTxt.Name = "channelPercentValueTxt";
            // 
            // channelProgressBar
            // 
            resources.ApplyResources(this.channelProgressBar, "channelProgressBar");
            this.channelProgressBar.Name = "channelProgressBar";
            // 
            // channelNameTxt
            // 
            resources.ApplyResources(this.channelNameTxt, "channelNameTxt");
            this.channelNameTxt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.channelNameTxt.Name = "channelNameTxt";
            // 
            // channelTotalTimeTxt
            // 
            resources.ApplyResources(this.channelTotalTimeTxt, "channelTotalTimeTxt");
            this.channelTotalTimeTxt.ForeColor = System.Drawing.Color.Black;
            this.channelTotalTimeTxt.Name = "channelTotalTimeTxt";
            // 
            // channelTotalTimeLbl
            // 
            resources.ApplyResources(this.channelTotalTimeLbl, "channelTotalTimeLbl");
            this.channelTotalTimeLbl.Name = "channelTotalTimeLbl";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.controllerPercentValueTxt);
            this.groupBox2.Controls.Add(this.controllerProgressBar);
            this.groupBox2.Controls.Add(this.controllerElapsedTimeTxt);
            this.groupBox2.Controls.Add(this.controllerNameTxt);
            this.groupBox2.Controls.Add(this.controllerElapsedTimeLbl);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // controllerPercentValueTxt
            // 
            resources.ApplyResources(this.controllerPercentValueTxt, "controllerPercentValueTxt");
            this.controllerPercentValueTxt.Name = "controllerPercentValueTxt";
            // 
            // controllerProgressBar
            // 
            resources.ApplyResources(this.controllerProgressBar, "controllerProgressBar");
            this.controllerProgressBar.Name = "controllerProgressBar";
            // 
            // controllerElapsedTimeTxt
            // 
            resources.ApplyResources(this.controllerElapsedTimeTxt, "controllerElapsedTimeTxt");
            this.controllerElapsedTimeTxt.ForeColor = System.Drawing.Color.Black;
            this.controllerElapsedTimeTxt.Name = "controllerElapsedTimeTxt";
            // 
            // controllerNameTxt
            // 
            resources.ApplyResources(this.controllerNameTxt, "controllerNameTxt");
            this.controllerNameTxt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controllerNameTxt.Name = "controllerNameTxt";
            // 
            // controllerElapsedTimeLbl
            // 
            resources.ApplyResources(this.controllerElapsedTimeLbl, "controllerElapsedTimeLbl");
            this.controllerElapsedTimeLbl.Name = "controllerElapsedTimeLbl";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.listBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            // 
            // SendConfigurationToReader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoGrpbx);
            this.Name = "SendConfigurationToReader";
            this.Load += new System.EventHandler(this.SendConfigurationToOneReader_Load);
            this.infoGrpbx.ResumeLayout(false);
            this.infoGrpbx.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Whole-run progress, advanced in ticks below _maxProgressForController and set to 100 on
        /// completion.
        /// </summary>
        private System.Windows.Forms.ProgressBar systemProgressBar;
        private System.Windows.Forms.Label systemPercentValueTxt;
        /// <summary>
        /// One-shot timer that starts the send; see timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox infoGrpbx;
        private System.Windows.Forms.Label systemTotalTimeTxt;
        private System.Windows.Forms.Label systemTotalTimeLbl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label channelPercentValueTxt;
        /// <summary>
        /// Progress of the current channel, reset to 0 for each active subsystem.
        /// </summary>
        private System.Windows.Forms.ProgressBar channelProgressBar;
        private System.Windows.Forms.Label channelNameTxt;
        private System.Windows.Forms.Label channelTotalTimeTxt;
        private System.Windows.Forms.Label channelTotalTimeLbl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label controllerPercentValueTxt;
        /// <summary>
        /// Shows the percentage reported for the current controller.
        /// </summary>
        private System.Windows.Forms.ProgressBar controllerProgressBar;
        private System.Windows.Forms.Label controllerElapsedTimeTxt;
        private System.Windows.Forms.Label controllerNameTxt;
        private System.Windows.Forms.Label controllerElapsedTimeLbl;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Run log holding start, per-channel, per-controller result and finish messages.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;

        #endregion
    }
}
