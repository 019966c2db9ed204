/*
 * Provides a WinForms editor for one communication-channel record: it loads the record into a
 * typed dataset, shows the inputs that match the channel type, and saves the record when the host
 * dialog closes with OK. Load fills the dataset, picks or creates the edited row, and hooks the
 * host form's closing events. It also opens TCP listeners and a UDP socket for device discovery.
 * The discovery button broadcasts over UDP; accepted TCP clients are added to the address combo
 * from a socket callback that is marshalled back to the UI thread. FormClosing validates and calls
 * UpdateDatabase, which inserts a new row or updates the existing one. FormClosed stops every
 * listener and socket.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.DataSets;
using System.Net;
using System.Text;
using System.Net.Sockets;
using Dratara.TimeAndAttendance.Reports;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.Forms
{
    public class CommChannelDetailsEdit : UserControl
    {
        /// <summary>
        /// True when the constructor got -1, or when Load finds no row for the id; UpdateDatabase
        /// uses it to choose between inserting and updating.
        /// </summary>
        bool _addingNew;
        /// <summary>
        /// Id passed by the caller (-1 for a new channel); after a successful update it is replaced
        /// by the id read back from the saved row.
        /// </summary>
        int _commChannelNo;
        /// <summary>
        /// Drives which inputs are shown: 1 shows the serial port list, 2 and 4 the address combo
        /// and port box, 3 the password pair and its own port box.
        /// </summary>
        int _commChannelType;
        /// <summary>
        /// Parsed from the selected serial combo entry; 0 means no port, which UpdateDatabase
        /// rejects for a new type 1 channel.
        /// </summary>
        int _COMPortNo;
        string _ipAddress;
        /// <summary>
        /// Address remembered by button1_Click before the combo is cleared, so
        /// FindOldAddressOnCombo can select it again among the refreshed entries.
        /// </summary>
        string _oldIpAddress;
        /// <summary>
        /// Type 3 password: the first ';'-separated field of ParamStr, written back as
        /// "password;port" on save.
        /// </summary>
        string _passw;
        /// <summary>
        /// Written by both IPPortTxtBox_TextChanged and RtatPortTxtBox_TextChanged, so the box
        /// edited last sets the value; text that does not convert gives 0.
        /// </summary>
        int _ipPort;
        bool _isActive;
        DialogHostForm _parentForm;
        /// <summary>
        /// Serial port descriptors, appended in the same order as their text is added to
        /// SerialPortCombo; SelectedFTDISerial indexes this list with the combo's SelectedIndex.
        /// </summary>
        List<SerialPortDescriptor> _lst = new List<SerialPortDescriptor>();
        /// <summary>
        /// Contexts of TCP clients accepted during discovery; button1_Click clears the list before
        /// each new broadcast.
        /// </summary>
        List<ClientContext> _ut4s = new List<ClientContext>();
        /// <summary>
        /// One listener per local address on port 64181; they are started in Load and stopped in
        /// form_FormClosed.
        /// </summary>
        List<TcpListener> _servers = new List<TcpListener>();
        /// <summary>
        /// Holds the socket bound to local port 2362 that button1_Click broadcasts from; it is
        /// closed in form_FormClosed.
        /// </summary>
        List<UdpClient> _udpclients = new List<UdpClient>();
        /// <summary>
        /// The single CommunicationChannel row being edited; it stays null until Load picks it, and
        /// handlers that run earlier return without changes.
        /// </summary>
        private CommChannelDetailsEditDataSet.CommunicationChannelRow editedRow = null;
        int _hmanyUt4s = 0;
        /// <summary>
        /// Counts countUt4Timer ticks; with the 50 ms interval set in InitializeComponent, the
        /// fifth tick (more than 4) comes about 250 ms after the timer is enabled.
        /// </summary>
        int _hmanyTicks = 0;

        Timer countUt4Timer;
        CheckBox ActiveCheckBox;
        CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;

        /// <summary>
        /// Connection supplied by the caller; it may be null, in which case TryOpenDBConnection
        /// creates one from MainForm's connection string.
        /// </summary>
        OleDbConnection _dbcon;
        Label passwLbl;
        TextBox passwTxtBox;
        Label PasswCountLbl;
        Label PasswCount2ndLbl;
        TextBox RtatPortTxtBox;
        Label passwRptLbl;
        TextBox passwRptTxtBox;
        CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport2;
        CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport3;
        CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport4;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label commPortLbl;
        private System.Windows.Forms.Label IpPortLbl;
        private System.Windows.Forms.Label IPAdressLbl;
        private System.Windows.Forms.TextBox IPPortTxtBox;
        private System.Windows.Forms.ComboBox SerialPortCombo;
        private System.Windows.Forms.ComboBox CommIFaceTypeComboBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.BindingSource commChannelsBindingSource;
        private CommChannelDetailsEditDataSet commChannelDetailsEdit1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;

        /// <summary>
        /// Type 1 maps to combo value 0 and type 2 to value 1 here. Load later sets SelectedValue
        /// to the row's type, so this early selection lasts only until Load runs. The type query
        /// uses the dbcon parameter directly, because _dbcon is assigned only after it; .Value
        /// throws when the query returns no value.
        /// </summary>
        public CommChannelDetailsEdit(int commChannelNo, OleDbConnection dbcon)
        {
            InitializeComponent();
            _commChannelNo = commChannelNo;
            _addingNew = (commChannelNo == -1);
            if (_addingNew)
            {
                _commChannelType = 1;
            }
            else
            {
                _commChannelType = CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(dbcon).GetTypeById(commChannelNo).Value;
                
                if (_commChannelType == 1)
                {
                    CommIFaceTypeComboBox.SelectedValue = 0;
                }
                else
                    if (_commChannelType == 2)
                {
                    CommIFaceTypeComboBox.SelectedValue = 1;
                }
            }
            _dbcon = dbcon;
        }

        /// <summary>
        /// Creates the connection if none exists, and reopens it only when it is Closed, resetting
        /// its connection string first; a connection in any other state is left as it is.
        /// </summary>
        void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }

            if (_dbcon.State == System.Data.ConnectionState.Closed)
            {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        /// <summary>
        /// Does nothing for a null connection, and closes only an Open one.
        /// </summary>
        void TryCloseDBConnection()
        {
            if (_dbcon == null)
                return;

            if (_dbcon.State == System.Data.ConnectionState.Open)
            {
                _dbcon.Close();
            }
        }

        /// <summary>
        /// Returns the live descriptor list itself, so callers see later additions made by the
        /// serial-port refreshes.
        /// </summary>
        public List<SerialPortDescriptor> ListPorts { get { return _lst; } }

        string _rowError = string.Empty;
        /// <summary>
        /// Setting an error also forwards it to the host dialog, but only once Load has found that
        /// the host is a DialogHostForm.
        /// </summary>
        internal string RowError
        {
            get { return _rowError; }
            set
            {
                _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        /// <summary>
        /// These getters expose the fields as the handlers last set them; after an update of an
        /// existing row, UpdateDatabase refreshes them from the saved row.
        /// </summary>
        public int CommChannelNo
        {
            get
            {
                return _commChannelNo;
            }
        }

        public string AddressIP
        {
            get 
            {
                return _ipAddress; 
            }
        }

        public int IPPort
        {
            get
            {
                return _ipPort;
            }
        }

        public int SerialPortNo
        {
            get
            {
                return _COMPortNo;
            }
        }

        public int ChanType
        {
            get
            {
                return _commChannelType;
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
        }

        /// <summary>
        /// Skipped in the designer and before the application has started. If FillDataSet fails,
        /// the host form is closed and nothing else is set up.
        /// </summary>
        private void CommChannelDetailsEdit_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || !Program.ApplicationStarted) return;
            Form f = this.FindForm();
            if (!FillDataSet())
            {
                if (f!= null)
                    f.Close();
                return;
            }
            else
            {
                // The row is chosen only on the first load. Later loads keep the row that is
                // already being edited.
                if (editedRow == null)
            {
                // An existing id with no stored row is treated as a new channel. A blank row of
                // type 1, marked inactive, is added so every later step has a row to work on.
                if (commChannelDetailsEdit1.CommunicationChannel.Count == 0)
                {
                    _addingNew = true;
                }
                if (!_addingNew)
                    editedRow = commChannelDetailsEdit1.CommunicationChannel[0];
                else
                {
                    if (commChannelDetailsEdit1.CommunicationChannel.Count == 0)
                    {
                        CommChannelDetailsEditDataSet.CommunicationChannelRow newitem = commChannelDetailsEdit1.CommunicationChannel.NewCommunicationChannelRow();
                        newitem.CommChannelType = 1;
                        newitem.IsActive = false;
                        commChannelDetailsEdit1.CommunicationChannel.AddCommunicationChannelRow(newitem);
                    }
                    editedRow = commChannelDetailsEdit1.CommunicationChannel[0];
                }

            }
            _commChannelType = editedRow.CommChannelType;
            // All UI setup, socket setup and event hookup runs only when the control sits on a
            // form; otherwise only the channel type is taken from the row.
            if (f != null)
            {
                // FormClosing performs the save, and FormClosed releases the sockets opened below.
                f.FormClosing += new FormClosingEventHandler(CommChannelEdit_FormClosing);
                f.FormClosed += new FormClosedEventHandler(form_FormClosed);
                comboBox1.Visible = (_commChannelType == 2);
                button1.Visible = comboBox1.Visible;
                SerialPortCombo.Visible = (_commChannelType == 1);
                commPortLbl.Visible = (_commChannelType == 1);
                IPPortTxtBox.Visible = comboBox1.Visible;
                IPAdressLbl.Visible = comboBox1.Visible;
                CommIFaceTypeComboBox.SelectedValue = _commChannelType;
                // The port label also shows for type 3, where it labels RtatPortTxtBox rather than
                // IPPortTxtBox.
                IpPortLbl.Visible = comboBox1.Visible | (_commChannelType == 3);
                // Reading a null column from the typed row throws, so the catch leaves the address
                // combo empty.
                try
                {
                    comboBox1.Text = commChannelDetailsEdit1.CommunicationChannel[0].IPAddr;
                }
                catch
                {
                    comboBox1.Text = string.Empty;
                }
                _ipAddress = GetIPAddressFromCombo(comboBox1.Text);
                _isActive = ActiveCheckBox.Checked;
                                
                passwLbl.Visible = (_commChannelType == 3);
                passwRptLbl.Visible = (_commChannelType == 3);
                passwTxtBox.Visible = (_commChannelType == 3);
                passwRptTxtBox.Visible = (_commChannelType == 3);
                RtatPortTxtBox.Visible = (_commChannelType == 3);
                PasswCountLbl.Visible = (_commChannelType == 3);
                PasswCount2ndLbl.Visible = (_commChannelType == 3);


                //start server
                string hostname = Dns.GetHostName();
                // One listener is created for each address that the host name resolves to. Any
                // exception ends the loop quietly, so the editor still opens without discovery.
                IPHostEntry localhost = Dns.GetHostByName(hostname);
                string ipString;
                TcpListener server;
                try
                {
                    foreach (IPAddress ip in localhost.AddressList)
                    {                        
                        ipString = ip.ToString();

                        if (CheckIfPort64181IsAvailable())
                        {
                        server = new TcpListener(new IPEndPoint(IPAddress.Parse(ipString), 64181));
                        _servers.Add(server);
                        }
                        else
                        {
                            MessageBox.Show(Misc.m849, Misc.m788, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                catch { }
                try
                {
                    // Start must come before BeginAcceptTcpClient. Each accepted client re-arms
                    // the accept in OnClientAccepted, so every listener keeps accepting until it
                    // is stopped.
                    foreach (TcpListener s in _servers)
                    {
                        s.Start();
                        s.BeginAcceptTcpClient(new AsyncCallback(OnClientAccepted), s);
                    }
                }
                catch { }

                UdpClient udpclient;
                try
                {
                    // Binding fails when local port 2362 is already in use. The catch then leaves
                    // _udpclients empty, and the discovery button sends nothing.
                    udpclient = new UdpClient(2362);//port

                    _udpclients.Add(udpclient);
                }
                catch
                {
                }

                if (_commChannelType == 1)
                {
                    // Ports from SerialPortNames come first, followed by the extra ones from
                    // OtherSerials. Each entry reads "COMx (description)", the form that
                    // GetComPortNoFromComboItem parses.
                    List<SerialPortDescriptor> s = RACSChannel.SerialPortNames();
                    foreach (SerialPortDescriptor item in s)
                    {
                        SerialPortDescriptor descr = item;
                        _lst.Add(descr);
                        SerialPortCombo.Items.Add(string.Format("{0} ({1})", descr.COMPort, descr.Description));
                    }
                    List<SerialPortDescriptor> snew = RACSChannel.OtherSerials(s);
                    foreach (SerialPortDescriptor item in snew)
                    {
                        SerialPortDescriptor descr = item;
                        _lst.Add(descr);
                        SerialPortCombo.Items.Add(string.Format("{0} ({1})", descr.COMPort, descr.Description));
                    }
                    
                    try
                    {
                        // A null SerialPortNo column throws. The fallback is the first listed
                        // port, or 0 when the list is empty.
                        _COMPortNo = commChannelDetailsEdit1.CommunicationChannel[0].SerialPortNo;
                    }
                    catch
                    {
                        if (SerialPortCombo.Items.Count > 0)
                        {
                            _COMPortNo = GetComPortNoFromComboItem((string)SerialPortCombo.Items[0]);
                        }
                        else
                        {
                            _COMPortNo = 0;
                        }
                    }

                    // GetIndexOfSelectedComPort appends an entry if the stored port is missing
                    // from the list. The port number is then written back into the row.
                    if (SerialPortCombo.Items.Count > 0)
                    {
                        SerialPortCombo.SelectedIndex = GetIndexOfSelectedComPort(_COMPortNo);
                        editedRow = commChannelDetailsEdit1.CommunicationChannel[0];
                        editedRow.SerialPortNo = this._COMPortNo;
                    }
                }
                else if (_commChannelType == 3)
                {
                    // ParamStr holds "password;port", so "ABCDEFGHIJKLMNOP;5000" gives that
                    // password and port 5000. A missing second field throws inside the try and
                    // sets port 54487. A failed password read sets 16 spaces, which passes the
                    // 16-character check in validatePassw.
                    string param = commChannelDetailsEdit1.CommunicationChannel[0].ParamStr;
                    try
                    {
                        _passw = param.Split(';')[0];
                        passwTxtBox.Text = _passw;
                        passwRptTxtBox.Text = _passw;
                    }
                    catch (Exception ex)
                    {
                        _passw="                ";
                        passwTxtBox.Text = _passw;
                        passwRptTxtBox.Text = _passw;
                    }
                    try
                    {
                        _ipPort = int.Parse(param.Split(';')[1]);
                        RtatPortTxtBox.Text = _ipPort.ToString();
                    }
                    catch (Exception ex)
                    {
                        _ipPort = 54487;
                        RtatPortTxtBox.Text = _ipPort.ToString();
                    }

                }
                // The host's control named "button1" is different from this control's discovery
                // button1. It starts disabled, and the change handlers below enable it.
                if (f is DialogHostForm)
                {
                    _parentForm = (DialogHostForm)f;
                    _parentForm.Controls["button1"].Enabled = false;
                }
            }
            }
        }

        private bool CheckIfPort64181IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Stopping the listeners and closing the UDP socket releases ports 64181 and 2362, so the
        /// next editor instance can bind them again.
        /// </summary>
        void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (TcpListener item in _servers)
            {
                item.Stop();
            }

            foreach (UdpClient item in _udpclients)
            {
                item.Close();
            }

        }

        /// <summary>
        /// Runs on a thread-pool thread for each accepted connection. The client's address is
        /// recorded in the combo through AddAddresToCombo, and then the client is closed. The
        /// finally block re-arms the accept even when this client failed. After Stop,
        /// EndAcceptTcpClient and the re-arm both throw, and the outer catch ends the chain.
        /// </summary>
        private void OnClientAccepted(IAsyncResult ar)
        {
            TcpListener listener = ar.AsyncState as TcpListener;
            if (listener == null) return;

            try
            {
                try
                {
                    // Remember that we received the connection.
                    ClientContext context = new ClientContext();
                    context.Client = listener.EndAcceptTcpClient(ar);
                    context.Stream = context.Client.GetStream();
                    context.Stream.BeginRead(context.Buffer, 0, context.Buffer.Length, null, context);
                    _ut4s.Add(context);

                    string remoteClient = context.Client.Client.RemoteEndPoint.ToString();
                    string remoteIP = remoteClient.Substring(0, remoteClient.IndexOf(':'));
                    remoteIP = string.Format("{0} ({1})", remoteIP, GetMACAddressFromARP(remoteIP));
                    AddAddresToCombo(remoteIP);
                    context.Client.Close();
                }
                finally
                {
                    // Look for the next client.
                    listener.BeginAcceptTcpClient(OnClientAccepted, listener);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Windows IP Helper call that resolves an IPv4 address to a hardware address; a result of
        /// 0 means success, and physicalAddrLen returns the number of bytes filled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern int SendARP(Int32 destIp, Int32 srcIP, Byte[] macAddr, ref UInt32 physicalAddrLen);

        /// <summary>
        /// The four address bytes are reinterpreted as one Int32 for SendARP. Each returned byte
        /// becomes two hex digits joined by ':', so six bytes give "AA:BB:CC:DD:EE:FF". When the
        /// ARP call fails, the result is an empty string, and the entry becomes "ip ()".
        /// </summary>
        private string GetMACAddressFromARP(string hostAddress)
        {
            Byte[] MacAddr = new Byte[6]; // holds the MAC address
            UInt32 MacAddrLen = (UInt32)MacAddr.Length;

            IPAddress dstIP = IPAddress.Parse(hostAddress);

            if (SendARP(BitConverter.ToInt32(dstIP.GetAddressBytes(), 0), 0, MacAddr, ref MacAddrLen) != 0)
                return string.Empty;

            String[] str = new String[(int)MacAddrLen];
            for (int i = 0; i < MacAddrLen; i++)
                str[i] = MacAddr[i].ToString("X2");
            string macAddressString = string.Join(":", str);

            return macAddressString.ToString();
        }

        /// <summary>
        /// Callers on socket threads are re-invoked on the UI thread through Invoke. Duplicate text
        /// is skipped. Index 0 is selected after every call, and the discovery button is enabled
        /// again once any reply has arrived.
        /// </summary>
        void AddAddresToCombo(string answ)
        {
            if (comboBox1.InvokeRequired)
            {
                AddComboItem d = new AddComboItem(AddAddresToCombo);
                this.Invoke(d, new object[] { answ });
            }
            else
            {
                if (!comboBox1.Items.Contains(answ))
                    comboBox1.Items.Add(answ);
                comboBox1.SelectedIndex = 0;
                button1.Enabled = true;
            }

        }

        /// <summary>
        /// Searches the list by the port number parsed from each entry. A non-zero port that is not
        /// listed gets an entry, plus a matching descriptor in _lst, added at the end, and that
        /// index is returned. Port 0 returns -1, which clears the selection.
        /// </summary>
        int GetIndexOfSelectedComPort(int COMPortNo)
        {
            for (int i = 0; i < SerialPortCombo.Items.Count; i++)
            {
                {
                    if (GetComPortNoFromComboItem((string)SerialPortCombo.Items[i]) == COMPortNo)
                    {
                        return i;
                    }
                }
            }

            if (COMPortNo != 0)
            {
                //Add proper item
                {
                    SerialPortCombo.Items.Add(string.Format("COM{0} USB(UT-2USB)", COMPortNo));
                    _lst.Add(new SerialPortDescriptor("USB(UT-2USB)", "USB(UT-2USB)", COMPortNo.ToString(), string.Empty, string.Empty));
                }
                return SerialPortCombo.Items.Count - 1;
            }
            else
                return -1;
        }

        /// <summary>
        /// "COM12 (desc)" is split at '(' into "COM12 ", cut after three characters to "12 ", and
        /// converted to 12, since trailing spaces parse. Text that is not numeric, or a value above
        /// the Int16 range, returns 0.
        /// </summary>
        int GetComPortNoFromComboItem(string descr)
        {
            string[] parts = descr.Split('(');
            string temp = parts[0].Substring(3);
            int res;
            try
            {
                res = Convert.ToInt16(temp);
            }
            catch
            {
                return 0;
            }
            return res;
        }

        /// <summary>
        /// Only an OK result triggers a save. ValidateChildren runs every Validating handler, and
        /// hidden inputs pass because each handler checks Visible. A failed validation or a failed
        /// save cancels the close, so the dialog stays open.
        /// </summary>
        private void CommChannelEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                {
                    e.Cancel = !UpdateDatabase();
                }
            }
        }

        /// <summary>
        /// Any edit enables the host dialog's OK button.
        /// </summary>
        private void Control_TextChanged(object sender, System.EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// The wait cursor is restored in finally, even on failure. A DatabaseErrorException is
        /// shown and returns false, which makes Load close the host form; other exceptions
        /// propagate.
        /// </summary>
        private bool FillDataSet()
        {
            MainForm.SetWaitCursor(true);
            try
            {
                try
                {
                    commChannelDetailsEdit1.FillEditDataSet(_commChannelNo, _dbcon);
                }
                catch (DatabaseErrorException ex)
                {
                    MainForm.ShowError(ex.Message);
                    return false;
                }
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }
            return true;
        }

        /// <summary>
        /// For a new channel, the address/port pair (type 2) or the serial port (type 1) is first
        /// checked against existing channels, and any match stops the save. A new id is then taken
        /// as the maximum plus one, and the row is inserted. For an existing channel, the bound row
        /// gets the address and parameters and is written back through the dataset.
        /// </summary>
        private bool UpdateDatabase()
        {
            TryOpenDBConnection();
            if (_addingNew)
            {
                _isActive = ActiveCheckBox.Checked;
                if (_commChannelType == 2)
                {
                    _ipAddress = GetIPAddressFromCombo(comboBox1.Text);
                    // Convert.ToInt32 is not guarded here; IPPortTxtBox_Validating has already
                    // required numeric text while the box is visible.
                    _ipPort = Convert.ToInt32(IPPortTxtBox.Text);

                    //validate
                    CommunicationChannelsDataSet.CommunicationChannelDataTable DT = new CommunicationChannelsDataSet.CommunicationChannelDataTable();
                    CommunicationChannelsDataSet.GetCommChannelsTableAdapter(_dbcon).FillIPChannelsByIPAndPort(DT, -1, _ipAddress, this._ipPort);
                    if (DT.Rows.Count > 0)
                    {
                        MainForm.ShowError(string.Format(Misc.m759, _ipAddress, _ipPort));
                        return false;
                    }
                }
                else 
                    if (_commChannelType == 1)
                {
                    CommunicationChannelsDataSet.CommunicationChannelDataTable DT = new CommunicationChannelsDataSet.CommunicationChannelDataTable();
                    CommunicationChannelsDataSet.GetCommChannelsTableAdapter(_dbcon).FillSerialChannelsBySerialPortNo(DT, -1, this._COMPortNo);
                    if (DT.Rows.Count > 0)
                    {
                        MainForm.ShowError(string.Format(Misc.m761, _COMPortNo));
                        return false;
                    }
                    // Port 0 means no serial port was resolved from the list, and it is rejected
                    // even when no duplicate exists.
                    if (_COMPortNo == 0)
                    {
                        MainForm.ShowError(Misc.m794);
                        return false;
                    }
                }

                int newId;
                try
                {
                    // If the largest stored id is 7, the new id is 8. An empty table gives no
                    // maximum, so .Value throws and the catch starts numbering at 1.
                    newId = CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(_dbcon).GetMaxId().Value + 1;
                }
                catch
                {
                    newId = 1;
                }

                // The password box is visible only for type 3, so only that type stores ParamStr,
                // e.g. "ABCDEFGHIJKLMNOP;54487" built from _passw and IPPort.
                if (passwTxtBox.Visible)//3
                {
                    string param = _passw + ";" + IPPort;
                    CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(_dbcon).InsertNewCommChannelWithParam(newId,
                    _commChannelType, _COMPortNo, _ipAddress, this._ipPort, _isActive, param);
                }
                else
                CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(_dbcon).InsertNewCommChannel(newId,
                    _commChannelType, _COMPortNo, _ipAddress, this._ipPort, _isActive);

                return true;
            }
            else
            {
                try
                {
                    // The address combo is not data-bound, so its stripped text is copied into the
                    // row by hand before the update.
                    commChannelDetailsEdit1.CommunicationChannel[0].IPAddr = GetIPAddressFromCombo(comboBox1.Text);
                    if (passwTxtBox.Visible)//3
                    {
                        commChannelDetailsEdit1.CommunicationChannel[0].ParamStr = _passw + ";" + IPPort;
                    }

                    commChannelDetailsEdit1.UpdateDatabase(true, _dbcon);
                    // State is read back from the saved row so the public getters match the
                    // database. Null columns fall back to 0, empty, 2101 or false.
                    _commChannelNo = commChannelDetailsEdit1.CommunicationChannel[0]._CommChannel_;
                    _commChannelType = commChannelDetailsEdit1.CommunicationChannel[0].CommChannelType;
                    try
                    {
                        _COMPortNo = commChannelDetailsEdit1.CommunicationChannel[0].SerialPortNo;
                    }
                    catch
                    {
                        _COMPortNo = 0;
                    }
                    try
                    {
                        _ipAddress = commChannelDetailsEdit1.CommunicationChannel[0].IPAddr;
                    }
                    catch
                    {
                        _ipAddress = string.Empty;
                    }
                    try
                    {
                        _ipPort = commChannelDetailsEdit1.CommunicationChannel[0].IpPort;
                    }
                    catch
                    {
                        _ipPort = 2101;
                    }
                    try
                    {
                        _isActive = commChannelDetailsEdit1.CommunicationChannel[0].IsActive;
                    }
                    catch
                    {
                        _isActive = false;
                    }
                }
                catch (DatabaseErrorException ex)
                {
                    MainForm.ShowError(ex.Message);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Handled takes the result of the shared concurrency dialog, so the dataset's save logic
        /// learns whether the conflict was resolved.
        /// </summary>
        private void emplDetailsEditDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
        {
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }

        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void comboBox2_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }
        
        private void employeeGroupIDComboBox_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the serial port text enables the host dialog's OK button.
        /// </summary>
        private void SerialPortCombo_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void CommIFaceTypeComboBox_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// Parses the number from the chosen entry, stores it in the field and in the edited row,
        /// and updates which inputs are visible.
        /// </summary>
        private void SerialPortCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _COMPortNo = GetComPortNoFromComboItem((string)SerialPortCombo.Items[SerialPortCombo.SelectedIndex]);
            editedRow.SerialPortNo = this._COMPortNo;

            RefreshControlsVisibility();
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// Writes the new type into the row. An address that fails validateIp, or a null address
        /// that throws, is replaced by 127.0.0.1. A port of 1, or a null port, becomes 2101. Type 1
        /// then reloads the serial list and reselects the stored port. Type 3 resets the password
        /// to 16 spaces and the port to 54487. Types 2 and 4 keep their values.
        /// </summary>
        private void CommIFaceTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (editedRow == null) return;
            _commChannelType = (int)CommIFaceTypeComboBox.SelectedValue;

            editedRow.CommChannelType = _commChannelType;
            try
            {
                if (!validateIp(editedRow.IPAddr))
                {
                    editedRow.IPAddr = "127.0.0.1";
                    _ipAddress = "127.0.0.1";
                    comboBox1.Items.Add(_ipAddress);
                    comboBox1.SelectedIndex = 0;
                    comboBox1.SelectedValue = _ipAddress;
                    comboBox1.Refresh();
                }
            }
            catch
            {
                editedRow.IPAddr = "127.0.0.1";
                _ipAddress = "127.0.0.1";
                comboBox1.SelectedValue = _ipAddress;
            }

            try
            {
                if (editedRow.IpPort == 1)
                {
                    editedRow.IpPort = 2101;
                    _ipPort = 2101;
                }
            }
            catch
            {
                editedRow.IpPort = 2101;
                _ipPort = 2101;
            }

            RefreshControlsVisibility();
            if (_commChannelType == 1)
            {
                List<SerialPortDescriptor> s = RACSChannel.SerialPortNames();
                // Only the combo is cleared here; the descriptors from the new listing are
                // appended to _lst after those already in it.
                SerialPortCombo.Items.Clear();
                foreach (SerialPortDescriptor item in s)
                {
                    SerialPortDescriptor descr = item;
                    _lst.Add(descr);
                    SerialPortCombo.Items.Add(string.Format("{0} ({1})", descr.COMPort, descr.Description));
                }
                List<SerialPortDescriptor> snew = RACSChannel.OtherSerials(s);
                foreach (SerialPortDescriptor item in snew)
                {
                    SerialPortDescriptor descr = item;
                    _lst.Add(descr);
                    SerialPortCombo.Items.Add(string.Format("{0} ({1})", descr.COMPort, descr.Description));
                }

                
                try
                {
                    _COMPortNo = commChannelDetailsEdit1.CommunicationChannel[0].SerialPortNo;
                }
                catch
                {
                    if (SerialPortCombo.Items.Count > 0)
                    {
                        _COMPortNo = GetComPortNoFromComboItem((string)SerialPortCombo.Items[0]);
                    }
                    else
                    {
                        _COMPortNo = 0;
                    }
                }

                if (SerialPortCombo.Items.Count > 0)
                {
                    SerialPortCombo.SelectedIndex = GetIndexOfSelectedComPort(_COMPortNo);
                    editedRow = commChannelDetailsEdit1.CommunicationChannel[0];
                    editedRow.SerialPortNo = this._COMPortNo;
                }
            }
            else
                if (_commChannelType == 3)
                {
                    _passw = "                ";
                    passwTxtBox.Text= _passw;
                    passwRptTxtBox.Text = _passw;
                    _ipPort = 54487;
                    RtatPortTxtBox.Text = this._ipPort.ToString();
                }
                
        }

        /// <summary>
        /// Types 2 and 4 show the address combo, discovery button and port box. Type 1 shows the
        /// serial list. Type 3 shows the password pair, the character-count labels and
        /// RtatPortTxtBox. The port label shows for 2, 3 and 4.
        /// </summary>
        private void RefreshControlsVisibility()
        {
            comboBox1.Visible = ((_commChannelType == 2) || (_commChannelType == 4));
            button1.Visible = comboBox1.Visible;
            IPPortTxtBox.Visible = comboBox1.Visible;
            IPAdressLbl.Visible = comboBox1.Visible;
            IpPortLbl.Visible = comboBox1.Visible | (_commChannelType == 3);
            SerialPortCombo.Visible = (_commChannelType == 1);
            commPortLbl.Visible = (_commChannelType == 1);

            passwLbl.Visible = (_commChannelType == 3);
            passwTxtBox.Visible = (_commChannelType == 3);
            passwRptLbl.Visible = (_commChannelType == 3);
            passwRptTxtBox.Visible = (_commChannelType == 3);
            RtatPortTxtBox.Visible = (_commChannelType == 3);
            PasswCountLbl.Visible = (_commChannelType == 3);
            PasswCount2ndLbl.Visible = (_commChannelType == 3);
        }

        /// <summary>
        /// Runs only while the address combo is visible. Cancelling keeps the focus in the combo
        /// until the address passes, and the Validated handler clears the error.
        /// </summary>
        private void IPAdressTxtBox_Validating(object sender, CancelEventArgs e)
        {
            if (comboBox1.Visible)
            {
                if (!validateIp(comboBox1.Text))
                {
                    errorProvider1.SetError(comboBox1, "Nieprawidłowy adres IP");
                    e.Cancel = true;
                }
            }
        }

        private bool validateIp(string ip)
        {
            if (ip == string.Empty)
                return false;
            string[] parts = ip.Split('.');
            if (parts.Length != 4)
                return false;
            int dummy;
            foreach (string part in parts)
            {
                try
                {
                    Int32.TryParse(part, out dummy);
                    if (dummy > 255)
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shared by the address combo and IPPortTxtBox; it clears the error icon once a value
        /// passes.
        /// </summary>
        private void IPAdressTxtBox_Validated(object sender, EventArgs e)
        {

            errorProvider1.SetError((Control)sender, string.Empty);
        }

        private void IPAdressTxtBox_TextChanged(object sender, EventArgs e)
        {

        }
        private void EnableOKButton()
        {
            if (_parentForm != null) _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// Needs a selected serial entry: with SelectedIndex -1, the list indexer throws.
        /// </summary>
        public string SelectedFTDISerial
        {
            get
            {
                return _lst[SerialPortCombo.SelectedIndex].FTDISerial;
            }
        }

        /// <summary>
        /// A port that does not convert is stored as 0. IPPortTxtBox_Validating blocks saving it
        /// while the box is visible.
        /// </summary>
        private void IPPortTxtBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _ipPort = Convert.ToInt32(IPPortTxtBox.Text);
            }
            catch
            {
                _ipPort = 0;
            }
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            _oldIpAddress = string.Empty;
            if (_ipAddress != string.Empty)
            {
                _oldIpAddress = _ipAddress;
            }
            _ut4s.Clear();
            comboBox1.Items.Clear();
            button1.Enabled = false;

            foreach (UdpClient cudp in _udpclients)
            {
                cudp.Connect(IPAddress.Parse("255.255.255.255"), 2362);
                cudp.Send(Encoding.ASCII.GetBytes("who_is"), 6);
            }
        }

        private void FindOldAddressOnCombo(string oldIp)
        {
            int i = 0;

            if (comboBox1.Items.Count == 0)
                return;

            foreach (string item in comboBox1.Items)
            {
                if (item.Contains(oldIp))
                {
                    comboBox1.SelectedIndex = i;
                    return;
                }
                i++;
            }
        }

        /// <summary>
        /// Keeps _ipAddress in step with the chosen discovery entry, with its MAC suffix removed.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ipAddress = GetIPAddressFromCombo(comboBox1.Text);
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// Reads the combo's current text and cuts it before the first '('. When there is no '(',
        /// Substring gets -1 and throws, and the whole text is returned.
        /// </summary>
        private string GetIPAddressFromCombo(string p)
        {
            string res = comboBox1.Text;
            try
            {
                res = comboBox1.Text.Substring(0, comboBox1.Text.IndexOf('('));
            }
            catch { }
            return res;
        }

        /// <summary>
        /// Stops after the fifth tick (more than 4). It then reselects the remembered address,
        /// resets the count so a later start waits the same time again, and disables itself.
        /// </summary>
        private void countUt4Timer_Tick(object sender, EventArgs e)
        {
            _hmanyTicks++;
            if (_hmanyTicks > 4)
            {
                FindOldAddressOnCombo(_oldIpAddress);
                _hmanyTicks = 0;
                countUt4Timer.Enabled = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Skipped when the port box is hidden, so non-network types can save without a port.
        /// </summary>
        private void IPPortTxtBox_Validating(object sender, CancelEventArgs e)
        {
            if (IPPortTxtBox.Visible)
            {
                if (!validatePortNo(IPPortTxtBox.Text))
                {
                    errorProvider1.SetError(IPPortTxtBox, Misc.m762);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Accepts any non-empty text that converts to Int32: "12345" passes, while "12a" and an
        /// empty string fail.
        /// </summary>
        private bool validatePortNo(string portNo)
        {
            if (portNo == string.Empty)
                return false;
            int dummy;
            try
            {
                dummy = Convert.ToInt32(IPPortTxtBox.Text);
                return (true);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps _isActive equal to the checkbox, which new-channel inserts read directly.
        /// </summary>
        private void ActiveCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _isActive = ActiveCheckBox.Checked;
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        /// <summary>
        /// The count label shows how many characters are typed, so the user can reach the exact 16
        /// that validatePassw requires.
        /// </summary>
        private void passwTxtBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButton();
            _passw = passwTxtBox.Text;
            PasswCountLbl.Text = _passw.Length.ToString();
        }

        private void passwTxtBox_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        /// <summary>
        /// Runs only for type 3, where the password box is visible; a wrong length keeps the focus
        /// in the box.
        /// </summary>
        private void passwTxtBox_Validating(object sender, CancelEventArgs e)
        {
            if (passwTxtBox.Visible)
            {
                if (!validatePassw())
                {
                    errorProvider1.SetError(passwTxtBox, Misc.m896);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Exactly 16 characters are required: 15 or 17 fail, and the default of 16 spaces passes.
        /// </summary>
        private bool validatePassw()
        {
            if (passwTxtBox.Text.Length != 16)
                return false;
            return true;
        }

        /// <summary>
        /// Shares _ipPort with IPPortTxtBox, so for type 3 this box decides the port saved in
        /// ParamStr.
        /// </summary>
        private void RtatPortTxtBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _ipPort = Convert.ToInt32(RtatPortTxtBox.Text);
            }
            catch
            {
                _ipPort = 0;
            }
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void RtatPortTxtBox_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        /// <summary>
        /// Hidden for every type except 3, and then skipped, like the other validators.
        /// </summary>
        private void RtatPortTxtBox_Validating(object sender, CancelEventArgs e)
        {
            if (RtatPortTxtBox.Visible)
            {
                if (!validateRtatPortNo(RtatPortTxtBox.Text))
                {
                    errorProvider1.SetError(RtatPortTxtBox, Misc.m762);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same rule as validatePortNo: non-empty text that converts to Int32.
        /// </summary>
        private bool validateRtatPortNo(string portNo)
        {
            if (portNo == string.Empty)
                return false;
            int dummy;
            try
            {
                dummy = Convert.ToInt32(RtatPortTxtBox.Text);
                return (true);
            }
            catch
            {
                return false;
            }
        }

        private void passwRptTxtBox_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        /// <summary>
        /// Gated on the first password box, which is always shown and hidden together with the
        /// repeat box.
        /// </summary>
        private void passwRptTxtBox_Validating(object sender, CancelEventArgs e)
        {
            if (passwTxtBox.Visible)
            {
                if (!validateRptPassw())
                {
                    errorProvider1.SetError(passwRptTxtBox, Misc.m897);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The two entries must match exactly, character for character and with case kept.
        /// </summary>
        private bool validateRptPassw()
        {
            if (passwTxtBox.Text != passwRptTxtBox.Text)
                return false;
            return true;
        }

        /// <summary>
        /// Disposing the container also disposes the binding source, error provider and timer that
        /// were registered in it.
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
        /// Binds IPPortTxtBox.Text to IpPort, the type combo's SelectedValue to CommChannelType,
        /// and ActiveCheckBox.Checked to IsActive through the binding source on the
        /// CommunicationChannel table, so those inputs and the edited row stay in step. The
        /// password boxes, the address combo and RtatPortTxtBox are unbound; Load and
        /// UpdateDatabase move their values by hand. The type combo lists CommInterfaceTypes rows
        /// and uses CommPortTypeID as its value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label employeeGroupIDLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommChannelDetailsEdit));
            this.commPortLbl = new System.Windows.Forms.Label();
            this.IpPortLbl = new System.Windows.Forms.Label();
            this.IPAdressLbl = new System.Windows.Forms.Label();
            this.IPPortTxtBox = new System.Windows.Forms.TextBox();
            this.commChannelsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.commChannelDetailsEdit1 = new CommChannelDetailsEditDataSet();
            this.SerialPortCombo = new System.Windows.Forms.ComboBox();
            this.CommIFaceTypeComboBox = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.countUt4Timer = new System.Windows.Forms.Timer(this.components);
            this.ActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.cachedWorkHistoryDisagreementReport1 = new CachedWorkHistoryDisagreementReport();
            this.passwLbl = new System.Windows.Forms.Label();
            this.passwTxtBox = new System.Windows.Forms.TextBox();
            this.PasswCountLbl = new System.Windows.Forms.Label();
            this.PasswCount2ndLbl = new System.Windows.Forms.Label();
            this.RtatPortTxtBox = new System.Windows.Forms.TextBox();
            this.passwRptTxtBox = new System.Windows.Forms.TextBox();
            this.passwRptLbl = new System.Windows.Forms.Label();
            this.cachedWorkHistoryDisagreementReport2 = new CachedWorkHistoryDisagreementReport();
            this.cachedWorkHistoryDisagreementReport3 = new CachedWorkHistoryDisagreementReport();
            this.cachedWorkHistoryDisagreementReport4 = new CachedWorkHistoryDisagreementReport();
            employeeGroupIDLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.commChannelsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commChannelDetailsEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // employeeGroupIDLabel
            // 
            resources.ApplyResources(employeeGroupIDLabel, "employeeGroupIDLabel");
            employeeGroupIDLabel.Name = "employeeGroupIDLabel";
            // 
            // commPortLbl
            // 
            resources.ApplyResources(this.commPortLbl, "commPortLbl");
            this.commPortLbl.Name = "commPortLbl";
            // 
            // IpPortLbl
            // 
            resources.ApplyResources(this.IpPortLbl, "IpPortLbl");
            this.IpPortLbl.Name = "IpPortLbl";
            // 
            // IPAdressLbl
            // 
            resources.ApplyResources(this.IPAdressLbl, "IPAdressLbl");
            this.IPAdressLbl.Name = "IPAdressLbl";
            // 
            // IPPortTxtBox
            // 
            this.IPPortTxtBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.commChannelsBindingSource, "IpPort", true));
            resources.ApplyResources(this.IPPortTxtBox, "IPPortTxtBox");
            this.IPPortTxtBox.Name = "IPPortTxtBox";
            this.IPPortTxtBox.TextChanged += new System.EventHandler(this.IPPortTxtBox_TextChanged);
            this.IPPortTxtBox.Validating += new System.ComponentModel.CancelEventHandler(this.IPPortTxtBox_Validating);
            this.IPPortTxtBox.Validated += new System.EventHandler(this.IPAdressTxtBox_Validated);
            // 
            // commChannelsBindingSource
            // 
            this.commChannelsBindingSource.DataMember = "CommunicationChannel";
            this.commChannelsBindingSource.DataSource = this.commChannelDetailsEdit1;
            // 
            // commChannelDetailsEdit1
            // 
            this.commChannelDetailsEdit1.DataSetName = "CommChannelDetailsEditDataSet";
            this.commChannelDetailsEdit1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SerialPortCombo
            // 
            this.SerialPortCombo.BackColor = System.Drawing.SystemColors.Info;
            this.SerialPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SerialPortCombo.FormattingEnabled = true;
            resources.ApplyResources(this.SerialPortCombo, "SerialPortCombo");
            this.SerialPortCombo.Name = "SerialPortCombo";
            this.SerialPortCombo.SelectedIndexChanged += new System.EventHandler(this.SerialPortCombo_SelectedIndexChanged);
            this.SerialPortCombo.TextChanged += new System.EventHandler(this.SerialPortCombo_TextChanged);
            // 
            // CommIFaceTypeComboBox
            // 
            this.CommIFaceTypeComboBox.BackColor = System.Drawing.SystemColors.Info;
            this.CommIFaceTypeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.commChannelsBindingSource, "CommChannelType", true));
            this.CommIFaceTypeComboBox.DataSource = this.commChannelDetailsEdit1.CommInterfaceTypes;
            this.CommIFaceTypeComboBox.DisplayMember = "ComPortName";
            this.CommIFaceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CommIFaceTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.CommIFaceTypeComboBox, "CommIFaceTypeComboBox");
            this.CommIFaceTypeComboBox.Name = "CommIFaceTypeComboBox";
            this.CommIFaceTypeComboBox.ValueMember = "CommPortTypeID";
            this.CommIFaceTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.CommIFaceTypeComboBox_SelectedIndexChanged);
            this.CommIFaceTypeComboBox.SelectedValueChanged += new System.EventHandler(this.employeeGroupIDComboBox_SelectedValueChanged);
            this.CommIFaceTypeComboBox.TextChanged += new System.EventHandler(this.CommIFaceTypeComboBox_TextChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "bmp";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.Validating += new System.ComponentModel.CancelEventHandler(this.IPAdressTxtBox_Validating);
            this.comboBox1.Validated += new System.EventHandler(this.IPAdressTxtBox_Validated);
            // 
            // countUt4Timer
            // 
            this.countUt4Timer.Interval = 50;
            this.countUt4Timer.Tick += new System.EventHandler(this.countUt4Timer_Tick);
            // 
            // ActiveCheckBox
            // 
            resources.ApplyResources(this.ActiveCheckBox, "ActiveCheckBox");
            this.ActiveCheckBox.Checked = true;
            this.ActiveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ActiveCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.commChannelsBindingSource, "IsActive", true));
            this.ActiveCheckBox.Name = "ActiveCheckBox";
            this.ActiveCheckBox.UseVisualStyleBackColor = true;
            this.ActiveCheckBox.CheckedChanged += new System.EventHandler(this.ActiveCheckBox_CheckedChanged);
            // 
            // passwLbl
            // 
            resources.ApplyResources(this.passwLbl, "passwLbl");
            this.passwLbl.Name = "passwLbl";
            // 
            // passwTxtBox
            // 
            resources.ApplyResources(this.passwTxtBox, "passwTxtBox");
            this.passwTxtBox.Name = "passwTxtBox";
            this.passwTxtBox.TextChanged += new System.EventHandler(this.passwTxtBox_TextChanged);
            this.passwTxtBox.Validating += new System.ComponentModel.CancelEventHandler(this.passwTxtBox_Validating);
            this.passwTxtBox.Validated += new System.EventHandler(this.passwTxtBox_Validated);
            // 
            // PasswCountLbl
            // 
            resources.ApplyResources(this.PasswCountLbl, "PasswCountLbl");
            this.PasswCountLbl.Name = "PasswCountLbl";
            // 
            // PasswCount2ndLbl
            // 
            resources.ApplyResources(this.PasswCount2ndLbl, "PasswCount2ndLbl");
            this.PasswCount2ndLbl.Name = "PasswCount2ndLbl";
            // 
            // RtatPortTxtBox
            // 
            resources.ApplyResources(this.RtatPortTxtBox, "RtatPortTxtBox");
            this.RtatPortTxtBox.Name = "RtatPortTxtBox";
            this.RtatPortTxtBox.TextChanged += new System.EventHandler(this.RtatPortTxtBox_TextChanged);
            this.RtatPortTxtBox.Validating += new System.ComponentModel.CancelEventHandler(this.RtatPortTxtBox_Validating);
            this.RtatPortTxtBox.Validated += new System.EventHandler(this.RtatPortTxtBox_Validated);
            // 
            // passwRptTxtBox
            // 
            resources.ApplyResources(this.passwRptTxtBox, "passwRptTxtBox");
            this.passwRptTxtBox.Name = "passwRptTxtBox";
            this.passwRptTxtBox.Validating += new System.ComponentModel.CancelEventHandler(this.passwRptTxtBox_Validating);
            this.passwRptTxtBox.Validated += new System.EventHandler(this.passwRptTxtBox_Validated);
            // 
            // passwRptLbl
            // 
            resources.ApplyResources(this.passwRptLbl, "passwRptLbl");
            this.passwRptLbl.Name = "passwRptLbl";
            // 
            // CommChannelDetailsEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.passwRptLbl);
            this.Controls.Add(this.passwRptTxtBox);
            this.Controls.Add(this.RtatPortTxtBox);
            this.Controls.Add(this.PasswCount2ndLbl);
            this.Controls.Add(this.PasswCountLbl);
            this.Controls.Add(this.passwTxtBox);
            this.Controls.Add(this.passwLbl);
            this.Controls.Add(this.ActiveCheckBox);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.commPortLbl);
            this.Controls.Add(this.IpPortLbl);
            this.Controls.Add(this.IPAdressLbl);
            this.Controls.Add(this.IPPortTxtBox);
            this.Controls.Add(this.SerialPortCombo);
            this.Controls.Add(employeeGroupIDLabel);
            this.Controls.Add(this.CommIFaceTypeComboBox);
            this.Name = "CommChannelDetailsEdit";
            this.Load += new System.EventHandler(this.CommChannelDetailsEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.commChannelsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commChannelDetailsEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
