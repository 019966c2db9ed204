/*
 * Finds a licensing server and registers this workstation with it, as a dialog. When the form is
 * shown, PerformSendBroadcast brings up the search panel and runs SendBroadcast on a background
 * worker. When that finishes, the form shows either the list of answering servers or the panel for
 * entering an address. The chosen "address:port" text is parsed in button1_Click, handed to the
 * LicensingWorkstation, and used to check or add this workstation's registration. As an
 * ILicensingResponseHandler, the form either shows a server message or stores license data and
 * closes with OK; callers read that data through the read-only properties.
 */
namespace Dratara.Licensing
{
    using Properties;
    using LicensingServer;
    using Dratara.TimeAndAttendance.Licensing;
    using Dratara.TimeAndAttendance.Reports;
    using System;
    using System.ComponentModel;
    using System.Net;
    using System.Windows.Forms;

    public class LicenseFromServerForm : Form, ILicensingResponseHandler
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
        private CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport2;
        private CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport3;
        private BackgroundWorker backgroundWorker1;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private ListBox listBox1;
        private TextBox ipAndPortTxtBx;
        private byte _product;
        private byte _productVersion;
        private byte _maxUsers;
        private byte _maxWorkstations;
        private string _activationKey;
        private Version _applicationVersion;
        private string _licenseOwnerInfo;
        private string _productKey;
        private string[] _broadcastResult;
        private LicensingBroadcastClient _broadcastClient;
        private LicensingWorkstation _licensingWorkstation;
        private IPEndPoint _serverEndPoint;
        private Panel panelIP;
        private Panel panelSearch;
        private Panel panelServerList;
        private PictureBox pictureBox1;
        private ProgressBar progressBar1;
        private int _udpport = 3000;

        /// <summary>
        /// Creates no broadcast client or licensing workstation. Only the constructor that takes a
        /// port creates them.
        /// </summary>
        public LicenseFromServerForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Passes this form to LicensingWorkstation as the handler whose callbacks receive the
        /// server's answers.
        /// </summary>
        public LicenseFromServerForm(int udpPort)
        {
            this.InitializeComponent();
            this._broadcastClient = new LicensingBroadcastClient(udpPort);
            this._licensingWorkstation = new LicensingWorkstation(this);
        }

        /// <summary>
        /// Clears the list and the previous result before starting the worker, so
        /// RunWorkerCompleted finds null unless this broadcast returns something. RunWorkerAsync
        /// throws InvalidOperationException if the worker is still busy.
        /// </summary>
        private void PerformSendBroadcast()
        {
            this.panelSearch.BringToFront();
            this.listBox1.Items.Clear();
            this._broadcastResult = null;
            this.backgroundWorker1.RunWorkerAsync();
        }

        public string ActivationKey
        {
            get
            {
                return this._activationKey;
            }
        }

        /// <summary>
        /// Runs off the UI thread, so it only stores the result. Controls are updated later in
        /// RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            this._broadcastResult = this._broadcastClient.SendBroadcast();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result leads to panelIP, where the user can search again or enter an address
            // by hand. Otherwise the returned entries fill the server list.
            if (this._broadcastResult == null)
            {
                this.panelIP.BringToFront();
            }
            else
            {
                this.panelServerList.BringToFront();
                this.listBox1.Items.AddRange(this._broadcastResult);
                // Selecting index 0 fires SelectedIndexChanged, which copies the first entry into
                // ipAndPortTxtBx and enables button1.
                this.listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds a registration code from the hardware identifier, connects to the endpoint typed
        /// as "address:port", and asks the server whether this workstation is registered, adding it
        /// if not.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string identifier = HWIdentifier.GetIdentifier();
            string registrationCode = HardwareKeysHandler.GenerateKey(1, identifier);
            // If the code equals HWIdentifier.MyHWIdentifier or is blank, the code is rebuilt from
            // the alternative identifier.
            if ((registrationCode == HWIdentifier.MyHWIdentifier) || (registrationCode.Trim() == string.Empty))
            {
                identifier = HWIdentifier.GetAlternativeIdentifier();
                registrationCode = HardwareKeysHandler.GenerateKey(1, identifier);
            }
            string[] strArray = new string[0];
            try
            {
                // Some inputs throw inside this try: text without a colon has no strArray[1], a
                // bad address or number fails to parse, and an out-of-range port is rejected by
                // IPEndPoint. Each such case shows a warning and returns before the workstation is
                // touched.
                strArray = this.ipAndPortTxtBx.Text.Split(new char[] { ':' });
                string ipaddr = strArray[0];
                string port = strArray[1];
                _serverEndPoint = new IPEndPoint(IPAddress.Parse(ipaddr), Int32.Parse(port));
            }
            catch
            {
                MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m858, Dratara.TimeAndAttendance.Strings.Misc.m026, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this._licensingWorkstation.LicServerEndPoint = this._serverEndPoint;
            this._licensingWorkstation.SetRLSClient();
            try
            {
                int maxWorkstations = 0;
                // Because || short-circuits, AddWorkstationToServer runs only when the
                // registration check returns false. Both calls fill _productKey and
                // maxWorkstations through ref.
                if (this._licensingWorkstation.CheckIfThisWSIsRegistered(ref this._productKey, ref maxWorkstations, registrationCode) || this._licensingWorkstation.AddWorkstationToServer(ref this._productKey, ref maxWorkstations, registrationCode))
                {
                    // The cast keeps only the low eight bits, so 300 becomes 44.
                    this._maxWorkstations = (byte)maxWorkstations;
                    Settings.Default.WorkStationIdentifier = registrationCode;
                    Settings.Default.LicensingServerSessionTimeStamp = DateTime.Now;
                    Settings.Default.Save();
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
            catch (Exception exception)
            {
                // The return skips the settings save below, so a thrown exception leaves the
                // stored identifier and timestamp unchanged.
                MessageBox.Show(exception.Message, "Błąd pobierania licencji", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // Reached when both calls return false without throwing. The code and timestamp are
            // still saved, but the dialog stays open.
            Settings.Default.WorkStationIdentifier = registrationCode;
            Settings.Default.LicensingServerSessionTimeStamp = DateTime.Now;
            Settings.Default.Save();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.PerformSendBroadcast();
        }

        /// <summary>
        /// Takes an address and port from IPAndPortForm and puts it into the list as the only
        /// entry. Setting SelectedIndex fills the text box. The dialog is disposed whether or not
        /// it returned OK.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            IPAndPortForm form = new IPAndPortForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.listBox1.Items.Clear();
                this.listBox1.Items.Add(form.Address.ToString() + ':' + form.Port.ToString());
                this.listBox1.SelectedIndex = 0;
                this.panelServerList.BringToFront();
            }
            form.Dispose();
        }

        /// <summary>
        /// Starts the server search as soon as the form is first displayed, without waiting for a
        /// click.
        /// </summary>
        private void LicenseFromServerForm_Shown(object sender, EventArgs e)
        {
            this.PerformSendBroadcast();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// button2 carries DialogResult.Cancel and is the CancelButton, so it and the Escape key
        /// close the dialog with Cancel. With ControlBox false there is no close box. Only one of
        /// the three panels is meant to be seen at a time, and BringToFront decides which.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseFromServerForm));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelServerList = new System.Windows.Forms.Panel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.panelIP = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label7 = new System.Windows.Forms.Label();
            this.ipAndPortTxtBx = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cachedWorkHistoryDisagreementReport1 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
            this.cachedWorkHistoryDisagreementReport2 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
            this.cachedWorkHistoryDisagreementReport3 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelServerList.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelIP.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // listBox1
            // 
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelServerList
            // 
            this.panelServerList.Controls.Add(this.label1);
            this.panelServerList.Controls.Add(this.listBox1);
            resources.ApplyResources(this.panelServerList, "panelServerList");
            this.panelServerList.Name = "panelServerList";
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.progressBar1);
            this.panelSearch.Controls.Add(this.label4);
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.MarqueeAnimationSpeed = 20;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelIP
            // 
            this.panelIP.Controls.Add(this.button4);
            this.panelIP.Controls.Add(this.button3);
            this.panelIP.Controls.Add(this.label6);
            resources.ApplyResources(this.panelIP, "panelIP");
            this.panelIP.Name = "panelIP";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // ipAndPortTxtBx
            // 
            resources.ApplyResources(this.ipAndPortTxtBx, "ipAndPortTxtBx");
            this.ipAndPortTxtBx.Name = "ipAndPortTxtBx";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // LicenseFromServerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ControlBox = false;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ipAndPortTxtBx);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelServerList);
            this.Controls.Add(this.panelIP);
            this.Controls.Add(this.panelSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LicenseFromServerForm";
            this.Shown += new System.EventHandler(this.LicenseFromServerForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelServerList.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelIP.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected entry into the text box that button1_Click parses.
            this.ipAndPortTxtBx.Text = (string)listBox1.SelectedItem;
            // Enables button1 when an entry is selected or the text box is not empty.
            this.button1.Enabled = this.listBox1.SelectedIndex != -1 || this.ipAndPortTxtBx.Text != string.Empty;
        }

        /// <summary>
        /// This and the other message-only callbacks leave the dialog open, so the user can try
        /// another server or cancel.
        /// </summary>
        public void LicenseNotFound()
        {
            MessageBox.Show("Nie znaleziono licencji odpowiadającej temu produktowi", "Komunikat serwera licencji", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Stores the license data, then closes with OK so the caller can read it through the
        /// properties.
        /// </summary>
        public void LicenseOK(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
        {
            this._productKey = productKey;
            this._activationKey = activationKey;
            this._maxUsers = maxUsers;
            this._maxWorkstations = maxWorkstations;
            this._licenseOwnerInfo = licenseOwnerInfo;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        public void LicenseOKUnknownWorkstation()
        {
            MessageBox.Show("Weryfikacja licencji nie powiodłą się. Licencja prawidłowa, ale stacja robocza nie jest przypisana do licencji na serwerze. Skontaktuj się z administratorem.", "Komunikat serwera licencji", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Does the same as LicenseOK, for the case where the server has just added this
        /// workstation.
        /// </summary>
        public void LicenseOKWorkstationAdded(string productKey, string activationKey, byte maxUsers, byte maxWorkstations, string licenseOwnerInfo)
        {
            this._productKey = productKey;
            this._activationKey = activationKey;
            this._maxUsers = maxUsers;
            this._maxWorkstations = maxWorkstations;
            this._licenseOwnerInfo = licenseOwnerInfo;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Only maxWorkstations is used here; it fills the limit shown in the message.
        /// </summary>
        public void MaxWorkstations(string productKey, byte maxWorkstations, string licenseOwnerInfo)
        {
            MessageBox.Show(string.Format("Przekroczono limit stacji roboczych (maks. {0}) na serwerze licencji", maxWorkstations), "Komunikat serwera licencji", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void OperationUnsuccessfully()
        {
            MessageBox.Show("Weryfikacja licencji nie powiodła się (brak odpowiedzi z serwera licencji lub błędy komunikacji).\nSkontaktuj się z administratorem.", "Komunikat serwera licencji", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Set only by the LicenseOK and LicenseOKWorkstationAdded callbacks; it stays 0 otherwise.
        /// </summary>
        public byte MaxUsers
        {
            get
            {
                return this._maxUsers;
            }
        }

        /// <summary>
        /// Set by those callbacks or by the truncated cast in button1_Click.
        /// </summary>
        public byte MaxWorkstation
        {
            get
            {
                return this._maxWorkstations;
            }
        }

        public string LicenseOwnerInfo
        {
            get
            {
                return this._licenseOwnerInfo;
            }
        }

        public string ProductKey
        {
            get
            {
                return this._productKey;
            }
        }

        /// <summary>
        /// Null until button1_Click parses an address and port without error.
        /// </summary>
        public IPEndPoint ServerEndPoint
        {
            get
            {
                return this._serverEndPoint;
            }
        }
    }
}
