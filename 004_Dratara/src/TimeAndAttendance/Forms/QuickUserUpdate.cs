/*
 * Pushes one user's id and card through the communication channels handler and shows the run's
 * progress in a list box, label and progress bar. The constructor stores the user, reads the
 * controller and subsystem totals, attaches this control's event handlers and arms a one-shot
 * timer. On its tick the handler starts the update, and from then on handler events drive the
 * control: subsystem changes open channels in turn or skip inactive ones, controller changes
 * record the active name, finished transmissions advance the progress, and channel open errors
 * count down subsystems. `_controllerCounter` is shared by all these paths, and reaching
 * `_hmanyControllers` shows 100% and re-enables the host dialog's `button1`, which `Load` and the
 * tick disabled.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using RACSControllersSDK;


namespace Dratara.TimeAndAttendance.Forms
{
    public class QuickUserUpdate : UserControl
    {
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer quickUserUpdateTimer;
        private System.Windows.Forms.Label percentValueTxt;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// User id, card number and display name for the update; the name only appears in `label1`.
        /// </summary>
        private int _uid;
        private long _card;
        private string _username;

        CommunicationChannelsHandler _commchannels;

        RACS4Subsystem _racs4Subsystem;

        /// <summary>
        /// Controllers accounted for so far, whether transmitted, skipped on an inactive channel or
        /// lost on a failed channel; completion is reached when it meets `_hmanyControllers`.
        /// </summary>
        int _controllerCounter = 0;

        /// <summary>
        /// Running index into `_commchannels.Subsystems`; it advances on every subsystem change and
        /// wraps to 0 past the last entry.
        /// </summary>
        int _currentChannel = 0;
        bool _lastController = false;

        int _hmanyControllers = 0;
        int _hmanySubsystems = 0;

        /// <summary>
        /// Accumulated integer percentage, raised by one controller's share per finished
        /// transmission.
        /// </summary>
        int _progress = 0;
        String _activeControllerName;

        /// <summary>
        /// Set in `Load` only when the hosting form is a `DialogHostForm`; stays null otherwise,
        /// and every button toggle checks for that.
        /// </summary>
        DialogHostForm _parentForm;
        
        bool _firstchannel;

        public QuickUserUpdate(CommunicationChannelsHandler comChanHandler, String username, int uid, long card)
        {
            this.InitializeComponent();
            _uid = uid;
            _card = card;
            _username = username;

            _commchannels = comChanHandler;
            _hmanyControllers = _commchannels.HowManyControllers;
            _hmanySubsystems = _commchannels.HowManySubsystems;

            // Existing subscriptions are cleared before this control attaches its three handlers.
            _commchannels.UnsubscribeAllEventsHandlers();
            _commchannels.OnOpenChannelError += new CommchannelOpenError(_commchannels_OnOpenChannelError);
            _commchannels.OnSubsystemChanged += new SubsystemChangedEvent(_commchannels_OnSubsystemChanged);
            _commchannels.OnControllerChanged += new ControllerChangedEvent(_commchannels_OnControllerChanged);

            _firstchannel = true;
            
            // The update starts on the timer's first tick (2000 ms interval) rather than here, so
            // `Load` has already run and found the host form.
            this.quickUserUpdateTimer.Enabled = true;
  
        }

        public CommunicationChannelsHandler ComChanHandler
        {
            get
            {
                return _commchannels;
            }
        }

        /// <summary>
        /// A failed channel counts its `hmany` controllers as done. For example, with 3 subsystems
        /// and 10 controllers, a failing channel holding 4 leaves 2 subsystems and a counter of 4.
        /// </summary>
        private void _commchannels_OnOpenChannelError(int hmany, string name)
        {
            listBox1.Items.Add(String.Format("   ---> !!! Błąd komunikacji w kanale komunikacyjnym {0}!", name));
            
            MainForm.QuickUserUpdateAvailable = false;
            
            // Finishing is decided here by subsystem count or by the controller count used on the
            // other paths.
            _hmanySubsystems--;
            _controllerCounter += hmany;

            if (_hmanySubsystems == 0 || _controllerCounter >= _hmanyControllers)
            {
                this.progressBar1.Value = 100;
                percentValueTxt.Text = String.Format("[{0}%]", 100);
                System.Threading.Thread.Sleep(100);
                listBox1.Items.Add(String.Format("{0} -----> Edycja użytkownika zakończona",
                                               System.DateTime.Now.ToString("HH:mm:ss")));
                Application.DoEvents();

                if (_parentForm != null)
                {
                    if (_parentForm.Controls != null)
                        _parentForm.Controls["button1"].Enabled = true;
                }
            }

            // Pumps pending messages so the new list entries and progress are painted.
            Application.DoEvents();
        }

        void _commchannels_OnControllerChanged(string controllerName)
        {
            // Kept so the transmission-finished handler can name the controller in its result
            // line.
            _activeControllerName = controllerName;
            
            if (_controllerCounter >= _hmanyControllers)
                _lastController = true;
        }

        void _commchannels_OnSubsystemChanged(RACSControllersSDK.RACS4Subsystem subsystem, RACSSubsystemOperType oper)
        {
            Dratara.TimeAndAttendance.CommunicationChannelsHandling.RacsSubsystemWrapper racsSW = null;

            // The event's subsystem is matched to a wrapper by COM port on serial channels, and by
            // IP address and port otherwise.
            if (subsystem.Channel.ChannelType == RACSChannelType.Serial)
            {
                racsSW = _commchannels.Subsystems.
                        Find(s => s.RacsSubsystem.Channel.ComPort == subsystem.Channel.ComPort);
            }
            else
            {
                racsSW = _commchannels.Subsystems.
                       Find(s => s.RacsSubsystem.Channel.IPAddr == subsystem.Channel.IPAddr
                       && s.RacsSubsystem.Channel.IPPort == subsystem.Channel.IPPort);
            }

           
            if (racsSW != null && racsSW.IsActive)
            {
                // The channel opened is the one at the running index, not necessarily the wrapper
                // just matched.
                if (_currentChannel > _commchannels.Subsystems.Count - 1)
                {
                    _currentChannel = 0;
                }

                _commchannels.Subsystems[_currentChannel].OpenCommunicationChannel();

                // The previous subsystem is disposed before being replaced, and the new one's
                // handlers are cleared before re-subscribing, so each transmission result is
                // handled once.
                if (_racs4Subsystem != null) _racs4Subsystem.Dispose();
                _racs4Subsystem = subsystem;
                
                if (_racs4Subsystem != null)
                {
                    _racs4Subsystem.UnsubscribeAllEventHandlers();
                    _racs4Subsystem.OnConfigurationSendingFinished += new RACSControllersSDK.PR602OperationFinished(_racs4Subsystem_OnConfigurationSendingFinished);
                    listBox1.Items.Add("---------------------------------------------------------");
                    listBox1.Items.Add(String.Format("Kanał komunikacyjny: {0}",
                                        CommunicationChannelsHandler.GetCommunicationChannelName(subsystem)));
                    listBox1.Items.Add("---------------------------------------------------------");
                    label1.Text = String.Format("Edycja użytkownika {0} w kanale komunikacyjnym {1}", _username,
                                                                CommunicationChannelsHandler.GetCommunicationChannelName(subsystem));
                }

                Application.DoEvents();                
            }
            else
            {

                // If no matching wrapper was found, racsSW is null here, so the event's own
                // subsystem names the channel.
                listBox1.Items.Add(String.Format("Kanał komunikacyjny {0} jest nieaktywny - pominięto",
                                                CommunicationChannelsHandler.GetCommunicationChannelName(racsSW != null ? racsSW.RacsSubsystem : subsystem)));
                
                // Controllers on a skipped channel count as done, so completion can still be
                // reached without them.
                try
                {
                    if (racsSW.RacsSubsystem.Controllers != null)
                    {
                        _controllerCounter += racsSW.RacsSubsystem.Controllers.Count;
                    }
                }
                catch { }

                if (_controllerCounter >= _hmanyControllers)
					FinishQuickUserUpdateProcess();

                Application.DoEvents();
            }
            
            
            // Advances for both active and skipped channels.
            _currentChannel++;
        }

        /// <summary>
        /// Shows 100%, logs the finish time and re-enables the host dialog's `button1`. Any
        /// exception while touching the host form is shown in a message box.
        /// </summary>
        private void FinishQuickUserUpdateProcess()
        {
            progressBar1.Value = 100;
            percentValueTxt.Text = String.Format("[{0}%]", 100);
            System.Threading.Thread.Sleep(100);
            listBox1.Items.Add(String.Empty);
            listBox1.Items.Add(String.Format("{0} -----> Edycja użytkownika zakończona",
                                           System.DateTime.Now.ToString("HH:mm:ss")));
            Application.DoEvents();

            try
            {
                if (_parentForm != null)
                {
                    if (_parentForm.Controls != null)
                    {
                        if (_parentForm.Controls["button1"] != null)
                        {
                            _parentForm.Controls["button1"].Enabled = true;
                        }
                    }
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// `reslt` 0 means the transmission succeeded and -5 means an inactive controller was
        /// skipped; any other value is reported as a sending error.
        /// </summary>
        private void _racs4Subsystem_OnConfigurationSendingFinished(DateTime t, int reslt, int activectrl, int expected)
        {
            String msg = "błąd przesyłania ustawień";
            if (reslt == 0)
            {                
               msg = "transmisja OK";               
            }
            else if (reslt == -5)
            {
                msg = "nieaktywny - pominięto";
            }

            listBox1.Items.Add(String.Format("   --->  Rejestrator {0}  --> {1}", _activeControllerName, msg));
            _controllerCounter++;

            // Integer division truncates the share; with 3 controllers each adds 33, so progress
            // reaches 99. The last-controller branch below then forces 100.
            _progress += 100 / _hmanyControllers;
            progressBar1.Value = _progress;
            percentValueTxt.Text = String.Format("[{0}%]", _progress);

            if (_controllerCounter >= _hmanyControllers)
                _lastController = true;
            
            if (_lastController)
            {
                progressBar1.Value = 100;
                percentValueTxt.Text = String.Format("[{0}%]", 100);
                System.Threading.Thread.Sleep(100);
                listBox1.Items.Add(String.Empty);
                listBox1.Items.Add(String.Format("{0} -----> Edycja użytkownika zakończona",
                                               System.DateTime.Now.ToString("HH:mm:ss")));
                Application.DoEvents();

                try
                {
                    if (_parentForm != null)
                    {
                        if (_parentForm.Controls != null)
                            _parentForm.Controls["button1"].Enabled = true;
                    }
                }
                catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Disabling the timer first makes this run once. If online monitoring is on, it is
        /// switched off for the update, and the `finally` block switches it back even when the
        /// update throws.
        /// </summary>
        private void quickUserUpdateTimer_Tick(object sender, EventArgs e)
        {
            this.quickUserUpdateTimer.Enabled = false;
            Boolean onlineMode = false;
            if(_parentForm != null)
                _parentForm.Controls["button1"].Enabled = false;            

            listBox1.Items.Add(String.Format("{0} -----> Edycja użytkownika rozpoczęta",
                                   System.DateTime.Now.ToString("HH:mm:ss")));
            listBox1.Items.Add(String.Empty);
            
            try
            {
                if (MainForm.MonitoringOnlineMode)
                {    
                    MainForm.SwitchMonitoringOnlineModeState();
                    onlineMode = true;
                }

                _commchannels.QuickUserUpdateInAllControlPoints(_uid, _card);
            }
            finally
            {
                if (onlineMode) MainForm.SwitchMonitoringOnlineModeState();
            }
        }

        /// <summary>
        /// Disables the host dialog's `button1` for the duration of the update; it is re-enabled on
        /// completion.
        /// </summary>
        private void QuickUserUpdate_Load(object sender, EventArgs e)
        {
            Form parent = this.FindForm();
            if (parent is DialogHostForm)
            {
                _parentForm = (DialogHostForm)parent;
                _parentForm.Controls["button1"].Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; control geometry and texts come from the resources, and the timer
        /// interval is fixed at 2000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickUserUpdate));
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.quickUserUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.percentValueTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // quickUserUpdateTimer
            // 
            this.quickUserUpdateTimer.Interval = 2000;
            this.quickUserUpdateTimer.Tick += new System.EventHandler(this.quickUserUpdateTimer_Tick);
            // 
            // percentValueTxt
            // 
            resources.ApplyResources(this.percentValueTxt, "percentValueTxt");
            this.percentValueTxt.Name = "percentValueTxt";
            // 
            // QuickUserUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.percentValueTxt);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBox1);
            this.Name = "QuickUserUpdate";
            this.Load += new System.EventHandler(this.QuickUserUpdate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
