/*
 * Shows progress while configuration is sent to one controller of one subsystem, and logs start,
 * finish and channel errors in a list box. The constructor hooks events on the channel handler
 * and, when the subsystem id is found, clears the subsystem's handlers and attaches this control's
 * progress handlers. A timer enabled at construction fires once after about a second and starts
 * the send. Events raised during the send then update the progress bar, elapsed time and log.
 * Callers should check DoesAnySubsystemExist, since no send handlers are attached when the id is
 * not found.
 */
using RACSControllersSDK;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    public class SendConfigurationToSelectedReader : UserControl
    {
        #region Designer Inits
        private GroupBox groupBox2;
        private Label controllerPercentValueTxt;

        private Label label17;
        private ProgressBar controllerProgressBar;
        private Label controllerElapsedTimeTxt;
        private Label controllerNameTxt;
        private Label controllerElapsedTimeLbl;
        private GroupBox groupBox3;
        private ListBox listBox1;
        private Timer timer1;
        #endregion
        private IContainer components = null;

        private RACSControllersSDK.RACS4Subsystem _racs4Subsystem;
        private CommunicationChannelsHandler _commchannels;
        private string _activeControllerName;
        private DateTime _dateCurrentControllerStart;
        private TimeSpan _tsCurrentContr;
        /// <summary>
        /// Starts as the requested address and is overwritten with the active controller reported
        /// when sending begins.
        /// </summary>
        private int _addr;
        private int _subsystemId;
        private OleDbConnection _dbcon;
        /// <summary>
        /// Set when the handler has no subsystem with the given id; DoesAnySubsystemExist exposes
        /// the inverse.
        /// </summary>
        bool _nosubsystems = false;
        public SendConfigurationToSelectedReader(OleDbConnection dbcon, CommunicationChannelsHandler comChanHandler, int subsystemId, int address)
        {
            InitializeComponent();
            _commchannels = comChanHandler;            
            _commchannels.OnControllerChanged += new ControllerChangedEvent(_commchannels_OnControllerChanged);
            _commchannels.OnOpenChannelError += new CommchannelOpenError(_commchannels_OnOpenChannelError);

            RacsSubsystemWrapper rsw = _commchannels.FindRACSonList(subsystemId);
            _addr = address;
            _subsystemId = subsystemId;
            _dbcon = dbcon;
            if (rsw == null)
            {
                _nosubsystems = true;                
            }
            else
            {
                _racs4Subsystem = rsw.RacsSubsystem;
                if (_racs4Subsystem != null)
                {
                    // Handlers already on the subsystem are removed before these are added, so
                    // building this control again does not stack duplicate handlers.
                    _racs4Subsystem.UnsubscribeAllEventHandlers();
                    _racs4Subsystem.OnConfigsendProgress += new ConfigurationSendProgressEvent(_racs4Subsystem_OnConfigsendProgress);
                    _racs4Subsystem.OnConfigurationSendingBegan += new PR602OperationStarted(_racs4Subsystem_OnConfigurationSendingBegan);
                    _racs4Subsystem.OnConfigurationSendInProgress +=new AttTerminalElapsedTime(_racs4Subsystem_OnConfigurationSendInProgress);
                    _racs4Subsystem.OnConfigurationSendingFinished += new PR602OperationFinished(_racs4Subsystem_OnConfigurationSendingFinished);
                }
            }
        }
        public bool DoesAnySubsystemExist { get{return !_nosubsystems;}}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendConfigurationToSelectedReader));
            this.groupBox2 = new GroupBox();
            this.controllerPercentValueTxt = new Label();
            this.label17 = new Label();
            this.controllerProgressBar = new ProgressBar();
            this.controllerElapsedTimeTxt = new Label();
            this.controllerNameTxt = new Label();
            this.controllerElapsedTimeLbl = new Label();
            this.groupBox3 = new GroupBox();
            this.listBox1 = new ListBox();
            this.timer1 = new Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.controllerPercentValueTxt);
            this.groupBox2.Controls.Add(this.label17);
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
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // controllerProgressBar
            // 
            resources.ApplyResources(this.controllerProgressBar, "controllerProgressBar");
            this.controllerProgressBar.Name = "controllerProgressBar";
            // 
            // controllerElapsedTimeTxt
            // 
            resources.ApplyResources(this.controllerElapsedTimeTxt, "controllerElapsedTimeTxt");
            this.controllerElapsedTimeTxt.ForeColor = Color.Black;
            this.controllerElapsedTimeTxt.Name = "controllerElapsedTimeTxt";
            // 
            // controllerNameTxt
            // 
            resources.ApplyResources(this.controllerNameTxt, "controllerNameTxt");
            this.controllerNameTxt.ForeColor = SystemColors.HotTrack;
            this.controllerNameTxt.Name = "controllerNameTxt";
            // 
            // controllerElapsedTimeLbl
            // 
            resources.ApplyResources(this.controllerElapsedTimeLbl, "controllerElapsedTimeLbl");
            this.controllerElapsedTimeLbl.Name = "controllerElapsedTimeLbl";
            this.controllerElapsedTimeLbl.Click += new EventHandler(this.controllerElapsedTimeLbl_Click);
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
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // SendConfigurationToSelectedReader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "SendConfigurationToSelectedReader";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region EventsHandling

        void _commchannels_OnOpenChannelError(int hmany, string name)
        {
            listBox1.Items.Add(string.Format(Dratara.TimeAndAttendance.Strings.Misc.m817, name));
        }

        /// <summary>
        /// Marks the start of a new controller; the name is kept for the finish message and the
        /// time feeds the elapsed display.
        /// </summary>
        void _commchannels_OnControllerChanged(string controllerName)
        {
            controllerNameTxt.Text = controllerName;
            _activeControllerName = controllerName;
            _dateCurrentControllerStart = DateTime.Now;
        }
        private void _racs4Subsystem_OnConfigsendProgress(int progress)
        {
            // Progress may arrive on another thread; the same handler is re-run on the UI thread
            // through Invoke with the same value.
            if (controllerProgressBar.InvokeRequired)
            {
                SetProgressCallback cb = new SetProgressCallback(_racs4Subsystem_OnConfigsendProgress);
                this.Invoke(cb, new object[] { progress });
            }
            else
            {
                // ProgressBar.Value throws if progress lies outside the bar's Minimum to Maximum
                // range.
                controllerProgressBar.Value = progress;
                controllerPercentValueTxt.Text = string.Format("[{0}%]", progress);
                Application.DoEvents();
            }
        }

        private void _racs4Subsystem_OnConfigurationSendingBegan(DateTime t, int activectr)
        {
            _dateCurrentControllerStart = t;
            _tsCurrentContr = TimeSpan.Zero;
            // Replaces the requested address with the controller the subsystem reports as active.
            _addr = activectr;
            TimeSpan ts = TimeSpan.Zero;
            listBox1.Items.Add(string.Format(Dratara.TimeAndAttendance.Strings.Misc.m822, DateTime.Now.ToString("HH:mm:ss")));
            controllerElapsedTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);            
            Application.DoEvents();
        }
        private void _racs4Subsystem_OnConfigurationSendInProgress(TimeSpan ts, int perc,int curstep,int hmanysteps)
        {
            // Elapsed time is measured from the stored start rather than from the ts argument;
            // e.g. 75 seconds after the start shows 00:01:15.
            TimeSpan t = DateTime.Now - _dateCurrentControllerStart;
            controllerElapsedTimeTxt.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);            
            Application.DoEvents();
        }

        void _racs4Subsystem_OnConfigurationSendingFinished(DateTime t, int reslt, int activeCtr, int expected)
        {
            string s = Dratara.TimeAndAttendance.Strings.Misc.m669;
            // A result of 0 selects the m670 text and any other value selects m669, and the raw
            // code is appended in brackets.
            if (reslt == 0)
                s = Dratara.TimeAndAttendance.Strings.Misc.m670;
            listBox1.Items.Add(string.Format("--> + Przesyłanie konfiguracji do rejestratora {0} zakończone --> {1} ({2})", _activeControllerName, s, reslt));            
            Application.DoEvents();

        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the tick a one-shot, so the send starts once and ticks pumped
            // by DoEvents during a slow send cannot start it again.
            timer1.Enabled = false;
            _commchannels.SendConfigurationToOneController(_dbcon,_subsystemId,_addr,_dbcon);
        }

        private void controllerElapsedTimeLbl_Click(object sender, EventArgs e)
        {

        }
    }
}
