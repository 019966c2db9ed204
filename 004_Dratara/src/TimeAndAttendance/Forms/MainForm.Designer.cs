namespace Dratara.TimeAndAttendance.Forms
{
    public partial class MainForm : System.Windows.Forms.Form, Dratara.TimeAndAttendance.OnlineModeHandling.IOnlineModeClientForm
    {
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emplGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emplToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calendarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlPointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dayDefToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem absDefToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wwwToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem licToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripMenuItem outputToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem startStripMenuItem6;
        private DocumentsContainer documentsContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private NavigationTree navigationTree1;
        private System.Windows.Forms.ToolStripButton importExportToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton groupsToolStripButton;
        private System.Windows.Forms.ToolStripButton employeesToolStripButton;
        private System.Windows.Forms.ToolStripButton calendarsToolStripButton;
        private System.Windows.Forms.ToolStripButton controlPointsToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripMenuItem passTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton passEventstoolStripButton;
        private System.Windows.Forms.ToolStripMenuItem passToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_10;
        private Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet databaseInfoDataSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private Dratara.TimeAndAttendance.DataSets.LogDataSetTableAdapters.LogTableAdapter logTableAdapter;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripButton dataValidationToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem dataValidationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton breakingWorkRulesToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem breakingWorkRulesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private DataValidation dataValidation1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem26;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem27;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem28;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private Dratara.TimeAndAttendance.DataSets.OperatorsDataSet operatorsDataSet;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem29;
        private System.Windows.Forms.Timer systNeedsConfigurationTimer;
        private System.Windows.Forms.ToolStripMenuItem reportCenterTooolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zapiszUstawieniaProgramuDoPlikuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem przywróćUstawieniaProgramuZPlikuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odzyskajZdarzeniaZArchiwumToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker NiezgZRegulaminemBkgrndWorker;
        private System.ComponentModel.BackgroundWorker DataCompletnessBkgroundWorker;
        private System.Windows.Forms.Timer WorkstationHeartBeat;
        private System.ComponentModel.BackgroundWorker ConvertDataBasesBkWorker;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport2;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport3;
        private System.Windows.Forms.ToolStripButton monitoringStateButton;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport4;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport5;
        private System.Windows.Forms.ToolStripMenuItem wyeksportujPlikLicencjiToolStripMenuItem;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport6;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport7;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport8;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem trybOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem turnOnOffOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminalCommStatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineEventsToolStripMenuItem;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport10;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport11;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport12;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport13;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport14;
        private System.Windows.Forms.ToolStripMenuItem generujDanePracownikówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem passwordToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem codeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem konwertujPlikDanychZRCPMaster1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport15;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport16;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport17;

        private Dratara.TimeAndAttendance.DataSets.HolidaysManager _holidays;
        private string _databasePassword;
        private string _operatorLogin;
        private int _operatorId;
        private bool _fileEncrypted;
        private string _mainFormText;
        private string _dataFileMenuItemText;
        private string[] _args;
        private bool _closingApplicationProcess;
        private static MainForm _mainFormRef;
        private static int _useWaitCursorCounter;
        private Dratara.TimeAndAttendance.Security.Permissions _permissions;
        internal static System.EventHandler RefreshRecentFilesMenusEvent;
        internal static System.EventHandler DatabaseFileNameChangedEvent;
        private static bool _configurationSendInProgress;
        private bool _individaulhistorycardsopen;
        private static System.Collections.Generic.List<RACSControllersSDK.SerialPortDescriptor> _serialPortList;
        private System.Data.OleDb.OleDbConnection _dbcon;
        private System.Collections.Generic.List<RACSControllersSDK.RACSEvent> _listEvents;
        private Dratara.TimeAndAttendance.OnlineModeHandling.IOnlineModeHandler _onlinemodeHandler;
        private RACSControllersSDK.EventOccuredOnTerminal _terminalEventHandler;
        private RACSControllersSDK.EventOccuredOnTerminal _onlineEventHandler;
        private RACSControllersSDK.EventOccuredOnTerminal _monitoringEventHandler;
        private static int _eventCounter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.navigationTree1 = new Dratara.TimeAndAttendance.Forms.NavigationTree();
            this.documentsContainer1 = new Dratara.TimeAndAttendance.Forms.DocumentsContainer();
            this.dataValidation1 = new Dratara.TimeAndAttendance.Forms.DataValidation();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.databaseInfoDataSet = new Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSet();
            this.operatorsDataSet = new Dratara.TimeAndAttendance.DataSets.OperatorsDataSet();
            this.logTableAdapter = new Dratara.TimeAndAttendance.DataSets.LogDataSetTableAdapters.LogTableAdapter();
            this.systNeedsConfigurationTimer = new System.Windows.Forms.Timer(this.components);
            this.WorkstationHeartBeat = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.NiezgZRegulaminemBkgrndWorker = new System.ComponentModel.BackgroundWorker();
            this.DataCompletnessBkgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ConvertDataBasesBkWorker = new System.ComponentModel.BackgroundWorker();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.codeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.outputToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.emplGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emplToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlPointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayDefToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.absDefToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.dataValidationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.breakingWorkRulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.odzyskajZdarzeniaZArchiwumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.trybOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turnOnOffOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalCommStatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generujDanePracownikówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.reportCenterTooolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.wwwToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem29 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.licToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wyeksportujPlikLicencjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem28 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.importExportToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.groupsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.employeesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.calendarsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.controlPointsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.passEventstoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.dataValidationToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.breakingWorkRulesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.monitoringStateButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer2);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.toolStripMenuItem20,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Stretch = true;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem6,
            this.toolStripMenuItem4,
            this.toolStripMenuItem2,
            this.toolStripSeparator2,
            this.toolStripMenuItem5,
            this.toolStripSeparator3,
            this.syncToolStripMenuItem,
            this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem,
            this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem,
            this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "fileToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.FileNew);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.FileOpen);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_1,
            this.toolStripMenuItem_2,
            this.toolStripMenuItem_3,
            this.toolStripMenuItem_4,
            this.toolStripMenuItem_5,
            this.toolStripMenuItem_6,
            this.toolStripMenuItem_7,
            this.toolStripMenuItem_8,
            this.toolStripMenuItem_9,
            this.toolStripMenuItem_10});
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "toolStripMenuItem6";
            // 
            // toolStripMenuItem_1
            // 
            this.toolStripMenuItem_1.Name = "toolStripMenuItem_1";
            this.toolStripMenuItem_1.Text = "toolStripMenuItem_1";
            this.toolStripMenuItem_1.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_2
            // 
            this.toolStripMenuItem_2.Name = "toolStripMenuItem_2";
            this.toolStripMenuItem_2.Text = "toolStripMenuItem_2";
            this.toolStripMenuItem_2.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_3
            // 
            this.toolStripMenuItem_3.Name = "toolStripMenuItem_3";
            this.toolStripMenuItem_3.Text = "toolStripMenuItem_3";
            this.toolStripMenuItem_3.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_4
            // 
            this.toolStripMenuItem_4.Name = "toolStripMenuItem_4";
            this.toolStripMenuItem_4.Text = "toolStripMenuItem_4";
            this.toolStripMenuItem_4.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_5
            // 
            this.toolStripMenuItem_5.Name = "toolStripMenuItem_5";
            this.toolStripMenuItem_5.Text = "toolStripMenuItem_5";
            this.toolStripMenuItem_5.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_6
            // 
            this.toolStripMenuItem_6.Name = "toolStripMenuItem_6";
            this.toolStripMenuItem_6.Text = "toolStripMenuItem_6";
            this.toolStripMenuItem_6.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_7
            // 
            this.toolStripMenuItem_7.Name = "toolStripMenuItem_7";
            this.toolStripMenuItem_7.Text = "toolStripMenuItem_7";
            this.toolStripMenuItem_7.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_8
            // 
            this.toolStripMenuItem_8.Name = "toolStripMenuItem_8";
            this.toolStripMenuItem_8.Text = "toolStripMenuItem_8";
            this.toolStripMenuItem_8.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_9
            // 
            this.toolStripMenuItem_9.Name = "toolStripMenuItem_9";
            this.toolStripMenuItem_9.Text = "toolStripMenuItem_9";
            this.toolStripMenuItem_9.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem_10
            // 
            this.toolStripMenuItem_10.Name = "toolStripMenuItem_10";
            this.toolStripMenuItem_10.Text = "toolStripMenuItem_10";
            this.toolStripMenuItem_10.Click += new System.EventHandler(this.toolStripMenuItem_1_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "toolStripMenuItem4";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.FileSaveAs);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.FileClose);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.passwordToolStripMenuItem,
            this.codeToolStripMenuItem,
            this.compactToolStripMenuItem});
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "toolStripMenuItem5";
            // 
            // passwordToolStripMenuItem
            // 
            this.passwordToolStripMenuItem.Name = "passwordToolStripMenuItem";
            this.passwordToolStripMenuItem.Text = "passwordToolStripMenuItem";
            this.passwordToolStripMenuItem.Click += new System.EventHandler(this.passwordToolStripMenuItem_Click);
            // 
            // codeToolStripMenuItem
            // 
            this.codeToolStripMenuItem.Name = "codeToolStripMenuItem";
            this.codeToolStripMenuItem.Text = "codeToolStripMenuItem";
            this.codeToolStripMenuItem.Click += new System.EventHandler(this.codeToolStripMenuItem_Click);
            // 
            // compactToolStripMenuItem
            // 
            this.compactToolStripMenuItem.Name = "compactToolStripMenuItem";
            this.compactToolStripMenuItem.Text = "compactToolStripMenuItem";
            this.compactToolStripMenuItem.Click += new System.EventHandler(this.compactToolStripMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // syncToolStripMenuItem
            // 
            this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
            this.syncToolStripMenuItem.Text = "syncToolStripMenuItem";
            this.syncToolStripMenuItem.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
            // 
            // konwertujPlikDanychZRCPMaster1ToolStripMenuItem
            // 
            this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem.Name = "konwertujPlikDanychZRCPMaster1ToolStripMenuItem";
            this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem.Text = "konwertujPlikDanychZRCPMaster1ToolStripMenuItem";
            this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem.Click += new System.EventHandler(this.konwertujPlikDanychZRCPMaster1ToolStripMenuItem_Click);
            // 
            // zapiszUstawieniaProgramuDoPlikuToolStripMenuItem
            // 
            this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem.Name = "zapiszUstawieniaProgramuDoPlikuToolStripMenuItem";
            this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem.Text = "zapiszUstawieniaProgramuDoPlikuToolStripMenuItem";
            this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem.Click += new System.EventHandler(this.zapiszUstawieniaProgramuDoPlikuToolStripMenuItem_Click);
            // 
            // przywróćUstawieniaProgramuZPlikuToolStripMenuItem
            // 
            this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem.Name = "przywróćUstawieniaProgramuZPlikuToolStripMenuItem";
            this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem.Text = "przywróćUstawieniaProgramuZPlikuToolStripMenuItem";
            this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem.Click += new System.EventHandler(this.przywróćUstawieniaProgramuZPlikuToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.FileExit);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startStripMenuItem6,
            this.toolStripMenuItem13,
            this.outputToolStripMenuItem1,
            this.toolStripSeparator4,
            this.emplGroupsToolStripMenuItem,
            this.emplToolStripMenuItem,
            this.calendarsToolStripMenuItem,
            this.controlPointsToolStripMenuItem,
            this.passToolStripMenuItem,
            this.toolStripSeparator5,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "viewToolStripMenuItem";
            // 
            // startStripMenuItem6
            // 
            this.startStripMenuItem6.Name = "startStripMenuItem6";
            this.startStripMenuItem6.Text = "startStripMenuItem6";
            this.startStripMenuItem6.Click += new System.EventHandler(this.ViewStartPage);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Text = "toolStripMenuItem13";
            this.toolStripMenuItem13.Click += new System.EventHandler(this.ViewNavigationTree);
            // 
            // outputToolStripMenuItem1
            // 
            this.outputToolStripMenuItem1.Name = "outputToolStripMenuItem1";
            this.outputToolStripMenuItem1.Text = "outputToolStripMenuItem1";
            this.outputToolStripMenuItem1.Click += new System.EventHandler(this.ViewOutputWindow);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // emplGroupsToolStripMenuItem
            // 
            this.emplGroupsToolStripMenuItem.Name = "emplGroupsToolStripMenuItem";
            this.emplGroupsToolStripMenuItem.Text = "emplGroupsToolStripMenuItem";
            this.emplGroupsToolStripMenuItem.Click += new System.EventHandler(this.ViewEmloyeeGroups);
            // 
            // emplToolStripMenuItem
            // 
            this.emplToolStripMenuItem.Name = "emplToolStripMenuItem";
            this.emplToolStripMenuItem.Text = "emplToolStripMenuItem";
            this.emplToolStripMenuItem.Click += new System.EventHandler(this.ViewEmloyees);
            // 
            // calendarsToolStripMenuItem
            // 
            this.calendarsToolStripMenuItem.Name = "calendarsToolStripMenuItem";
            this.calendarsToolStripMenuItem.Text = "calendarsToolStripMenuItem";
            this.calendarsToolStripMenuItem.Click += new System.EventHandler(this.ViewCalendars);
            // 
            // controlPointsToolStripMenuItem
            // 
            this.controlPointsToolStripMenuItem.Name = "controlPointsToolStripMenuItem";
            this.controlPointsToolStripMenuItem.Text = "controlPointsToolStripMenuItem";
            this.controlPointsToolStripMenuItem.Click += new System.EventHandler(this.ViewControlPoints);
            // 
            // passToolStripMenuItem
            // 
            this.passToolStripMenuItem.Name = "passToolStripMenuItem";
            this.passToolStripMenuItem.Text = "passToolStripMenuItem";
            this.passToolStripMenuItem.Click += new System.EventHandler(this.ViewPassEvents);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "toolStripMenuItem11";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Text = "toolStripMenuItem12";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dayDefToolStripMenuItem,
            this.absDefToolStripMenuItem,
            this.passTypesToolStripMenuItem,
            this.toolStripSeparator10,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripSeparator12,
            this.dataValidationToolStripMenuItem,
            this.breakingWorkRulesToolStripMenuItem,
            this.toolStripSeparator13,
            this.odzyskajZdarzeniaZArchiwumToolStripMenuItem,
            this.toolStripSeparator20,
            this.trybOnlineToolStripMenuItem,
            this.generujDanePracownikówToolStripMenuItem,
            this.toolStripSeparator14,
            this.toolStripMenuItem10,
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "toolsToolStripMenuItem";
            // 
            // dayDefToolStripMenuItem
            // 
            this.dayDefToolStripMenuItem.Name = "dayDefToolStripMenuItem";
            this.dayDefToolStripMenuItem.Text = "dayDefToolStripMenuItem";
            this.dayDefToolStripMenuItem.Click += new System.EventHandler(this.ToolsDefDayTypes);
            // 
            // absDefToolStripMenuItem
            // 
            this.absDefToolStripMenuItem.Name = "absDefToolStripMenuItem";
            this.absDefToolStripMenuItem.Text = "absDefToolStripMenuItem";
            this.absDefToolStripMenuItem.Click += new System.EventHandler(this.ToolsDefAbsenceTypes);
            // 
            // passTypesToolStripMenuItem
            // 
            this.passTypesToolStripMenuItem.Name = "passTypesToolStripMenuItem";
            this.passTypesToolStripMenuItem.Text = "passTypesToolStripMenuItem";
            this.passTypesToolStripMenuItem.Click += new System.EventHandler(this.ToolsPassTypes);
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "toolStripMenuItem8";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "toolStripMenuItem9";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // dataValidationToolStripMenuItem
            // 
            this.dataValidationToolStripMenuItem.Name = "dataValidationToolStripMenuItem";
            this.dataValidationToolStripMenuItem.Text = "dataValidationToolStripMenuItem";
            this.dataValidationToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // breakingWorkRulesToolStripMenuItem
            // 
            this.breakingWorkRulesToolStripMenuItem.Name = "breakingWorkRulesToolStripMenuItem";
            this.breakingWorkRulesToolStripMenuItem.Text = "breakingWorkRulesToolStripMenuItem";
            this.breakingWorkRulesToolStripMenuItem.Click += new System.EventHandler(this.breakingWorkRulesToolStripMenuItem_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // odzyskajZdarzeniaZArchiwumToolStripMenuItem
            // 
            this.odzyskajZdarzeniaZArchiwumToolStripMenuItem.Name = "odzyskajZdarzeniaZArchiwumToolStripMenuItem";
            this.odzyskajZdarzeniaZArchiwumToolStripMenuItem.Text = "odzyskajZdarzeniaZArchiwumToolStripMenuItem";
            this.odzyskajZdarzeniaZArchiwumToolStripMenuItem.Click += new System.EventHandler(this.odzyskajZdarzeniaZArchiwumToolStripMenuItem_Click);
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // trybOnlineToolStripMenuItem
            // 
            this.trybOnlineToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnOnOffOnlineToolStripMenuItem,
            this.terminalCommStatToolStripMenuItem,
            this.onlineEventsToolStripMenuItem});
            this.trybOnlineToolStripMenuItem.Name = "trybOnlineToolStripMenuItem";
            this.trybOnlineToolStripMenuItem.Text = "trybOnlineToolStripMenuItem";
            // 
            // turnOnOffOnlineToolStripMenuItem
            // 
            this.turnOnOffOnlineToolStripMenuItem.Name = "turnOnOffOnlineToolStripMenuItem";
            this.turnOnOffOnlineToolStripMenuItem.Text = "turnOnOffOnlineToolStripMenuItem";
            this.turnOnOffOnlineToolStripMenuItem.Click += new System.EventHandler(this.turnOnOffOnlineModeToolStripMenuItem_Click);
            // 
            // terminalCommStatToolStripMenuItem
            // 
            this.terminalCommStatToolStripMenuItem.Name = "terminalCommStatToolStripMenuItem";
            this.terminalCommStatToolStripMenuItem.Text = "terminalCommStatToolStripMenuItem";
            this.terminalCommStatToolStripMenuItem.Click += new System.EventHandler(this.terminalCommStatToolStripMenuItem_Click);
            // 
            // onlineEventsToolStripMenuItem
            // 
            this.onlineEventsToolStripMenuItem.Name = "onlineEventsToolStripMenuItem";
            this.onlineEventsToolStripMenuItem.Text = "onlineEventsToolStripMenuItem";
            this.onlineEventsToolStripMenuItem.Click += new System.EventHandler(this.onlineEventsToolStripMenuItem_Click);
            // 
            // generujDanePracownikówToolStripMenuItem
            // 
            this.generujDanePracownikówToolStripMenuItem.Name = "generujDanePracownikówToolStripMenuItem";
            this.generujDanePracownikówToolStripMenuItem.Text = "generujDanePracownikówToolStripMenuItem";
            this.generujDanePracownikówToolStripMenuItem.Click += new System.EventHandler(this.generujDanePracownikówToolStripMenuItem_Click);
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Text = "toolStripMenuItem10";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.ToolsOptions);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17,
            this.toolStripMenuItem18,
            this.toolStripSeparator15,
            this.toolStripMenuItem19,
            this.reportCenterTooolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Text = "reportsToolStripMenuItem";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Text = "toolStripMenuItem14";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItem14_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Text = "toolStripMenuItem15";
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem15_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Text = "toolStripMenuItem16";
            this.toolStripMenuItem16.Click += new System.EventHandler(this.toolStripMenuItem16_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Text = "toolStripMenuItem17";
            this.toolStripMenuItem17.Click += new System.EventHandler(this.toolStripMenuItem17_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Text = "toolStripMenuItem18";
            this.toolStripMenuItem18.Click += new System.EventHandler(this.toolStripMenuItem18_Click);
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Text = "toolStripMenuItem19";
            this.toolStripMenuItem19.Click += new System.EventHandler(this.toolStripMenuItem19_Click);
            // 
            // reportCenterTooolStripMenuItem
            // 
            this.reportCenterTooolStripMenuItem.Name = "reportCenterTooolStripMenuItem";
            this.reportCenterTooolStripMenuItem.Text = "reportCenterTooolStripMenuItem";
            this.reportCenterTooolStripMenuItem.Click += new System.EventHandler(this.reportCenterTooolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem21,
            this.toolStripSeparator16});
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Text = "toolStripMenuItem20";
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Text = "toolStripMenuItem21";
            this.toolStripMenuItem21.Click += new System.EventHandler(this.toolStripMenuItem21_Click);
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem24,
            this.toolStripMenuItem25,
            this.toolStripMenuItem26,
            this.toolStripMenuItem27,
            this.toolStripSeparator18,
            this.wwwToolStripMenuItem,
            this.toolStripMenuItem22,
            this.toolStripMenuItem23,
            this.toolStripMenuItem29,
            this.toolStripSeparator17,
            this.licToolStripMenuItem,
            this.wyeksportujPlikLicencjiToolStripMenuItem,
            this.toolStripMenuItem28,
            this.toolStripSeparator19,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "helpToolStripMenuItem";
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Text = "toolStripMenuItem24";
            this.toolStripMenuItem24.Click += new System.EventHandler(this.toolStripMenuItem24_Click);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Text = "toolStripMenuItem25";
            this.toolStripMenuItem25.Click += new System.EventHandler(this.toolStripMenuItem25_Click);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Text = "toolStripMenuItem26";
            this.toolStripMenuItem26.Click += new System.EventHandler(this.toolStripMenuItem26_Click);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Text = "toolStripMenuItem27";
            this.toolStripMenuItem27.Click += new System.EventHandler(this.toolStripMenuItem27_Click);
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // wwwToolStripMenuItem
            // 
            this.wwwToolStripMenuItem.Name = "wwwToolStripMenuItem";
            this.wwwToolStripMenuItem.Text = "wwwToolStripMenuItem";
            this.wwwToolStripMenuItem.Click += new System.EventHandler(this.HelpDrataraPage);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Text = "toolStripMenuItem22";
            this.toolStripMenuItem22.Click += new System.EventHandler(this.toolStripMenuItem22_Click);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Text = "toolStripMenuItem23";
            this.toolStripMenuItem23.Click += new System.EventHandler(this.toolStripMenuItem23_Click);
            // 
            // toolStripMenuItem29
            // 
            this.toolStripMenuItem29.Name = "toolStripMenuItem29";
            this.toolStripMenuItem29.Text = "toolStripMenuItem29";
            this.toolStripMenuItem29.Click += new System.EventHandler(this.toolStripMenuItem29_Click);
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // licToolStripMenuItem
            // 
            this.licToolStripMenuItem.Name = "licToolStripMenuItem";
            this.licToolStripMenuItem.Text = "licToolStripMenuItem";
            this.licToolStripMenuItem.Click += new System.EventHandler(this.HelpLicense);
            // 
            // wyeksportujPlikLicencjiToolStripMenuItem
            // 
            this.wyeksportujPlikLicencjiToolStripMenuItem.Name = "wyeksportujPlikLicencjiToolStripMenuItem";
            this.wyeksportujPlikLicencjiToolStripMenuItem.Text = "wyeksportujPlikLicencjiToolStripMenuItem";
            this.wyeksportujPlikLicencjiToolStripMenuItem.Click += new System.EventHandler(this.wyeksportujPlikLicencjiToolStripMenuItem_Click);
            // 
            // toolStripMenuItem28
            // 
            this.toolStripMenuItem28.Name = "toolStripMenuItem28";
            this.toolStripMenuItem28.Text = "toolStripMenuItem28";
            this.toolStripMenuItem28.Click += new System.EventHandler(this.toolStripMenuItem28_Click);
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.HelpAbout);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.FileNew);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Text = "openToolStripButton";
            this.openToolStripButton.Click += new System.EventHandler(this.FileOpen);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // importExportToolStripButton
            // 
            this.importExportToolStripButton.Name = "importExportToolStripButton";
            this.importExportToolStripButton.Text = "importExportToolStripButton";
            this.importExportToolStripButton.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // groupsToolStripButton
            // 
            this.groupsToolStripButton.Name = "groupsToolStripButton";
            this.groupsToolStripButton.Text = "groupsToolStripButton";
            this.groupsToolStripButton.Click += new System.EventHandler(this.ViewEmloyeeGroups);
            // 
            // employeesToolStripButton
            // 
            this.employeesToolStripButton.Name = "employeesToolStripButton";
            this.employeesToolStripButton.Text = "employeesToolStripButton";
            this.employeesToolStripButton.Click += new System.EventHandler(this.ViewEmloyees);
            // 
            // calendarsToolStripButton
            // 
            this.calendarsToolStripButton.Name = "calendarsToolStripButton";
            this.calendarsToolStripButton.Text = "calendarsToolStripButton";
            this.calendarsToolStripButton.Click += new System.EventHandler(this.ViewCalendars);
            // 
            // controlPointsToolStripButton
            // 
            this.controlPointsToolStripButton.Name = "controlPointsToolStripButton";
            this.controlPointsToolStripButton.Text = "controlPointsToolStripButton";
            this.controlPointsToolStripButton.Click += new System.EventHandler(this.ViewControlPoints);
            // 
            // passEventstoolStripButton
            // 
            this.passEventstoolStripButton.Name = "passEventstoolStripButton";
            this.passEventstoolStripButton.Text = "passEventstoolStripButton";
            this.passEventstoolStripButton.Click += new System.EventHandler(this.ViewPassEvents);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // dataValidationToolStripButton
            // 
            this.dataValidationToolStripButton.Name = "dataValidationToolStripButton";
            this.dataValidationToolStripButton.Text = "dataValidationToolStripButton";
            this.dataValidationToolStripButton.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // breakingWorkRulesToolStripButton
            // 
            this.breakingWorkRulesToolStripButton.Name = "breakingWorkRulesToolStripButton";
            this.breakingWorkRulesToolStripButton.Text = "breakingWorkRulesToolStripButton";
            this.breakingWorkRulesToolStripButton.Click += new System.EventHandler(this.breakingWorkRulesToolStripMenuItem_Click);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "toolStripButton8";
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // monitoringStateButton
            // 
            this.monitoringStateButton.Name = "monitoringStateButton";
            this.monitoringStateButton.Text = "monitoringStateButton";
            this.monitoringStateButton.Click += new System.EventHandler(this.toolStripButton4_Click);
            this.toolStripMenuItem20.DropDownOpening += new System.EventHandler(this.toolStripMenuItem20_DropDownOpening);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton7,
            this.openToolStripButton,
            this.toolStripSeparator6,
            this.importExportToolStripButton,
            this.toolStripSeparator7,
            this.groupsToolStripButton,
            this.employeesToolStripButton,
            this.calendarsToolStripButton,
            this.controlPointsToolStripButton,
            this.passEventstoolStripButton,
            this.toolStripSeparator9,
            this.dataValidationToolStripButton,
            this.breakingWorkRulesToolStripButton,
            this.toolStripSeparator11,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator8,
            this.toolStripButton8,
            this.monitoringStateButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Stretch = true;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripButton1.Enabled = false;
            this.toolStripButton2.Enabled = false;
            this.toolStripMenuItem11.Enabled = false;
            this.toolStripMenuItem12.Enabled = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Visible = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.navigationTree1);
            this.splitContainer2.Panel1Collapsed = true;
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.SplitterDistance = 220;
            // 
            // navigationTree1
            // 
            this.navigationTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationTree1.Name = "navigationTree1";
            this.navigationTree1.CloseButtonClick += new System.EventHandler(this.navigationTree2_CloseButtonClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.documentsContainer1);
            this.splitContainer1.Panel2.Controls.Add(this.dataValidation1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.SplitterDistance = 400;
            // 
            // documentsContainer1
            // 
            this.documentsContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentsContainer1.Name = "documentsContainer1";
            this.documentsContainer1.ButtonStateChanged += new Dratara.TimeAndAttendance.Forms.ButtonStateChangedEventHandler(this.documentsContainer1_ButtonStateChanged);
            this.documentsContainer1.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.documentsContainer1_ControlRemoved);
            // 
            // dataValidation1
            // 
            this.dataValidation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataValidation1.Name = "dataValidation1";
            this.dataValidation1.CloseButtonClick += new System.EventHandler(this.dataValidation1_CloseButtonClick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // databaseInfoDataSet
            // 
            this.databaseInfoDataSet.DataSetName = "DatabaseInfoDataSet";
            // 
            // operatorsDataSet
            // 
            this.operatorsDataSet.DataSetName = "OperatorsDataSet";
            // 
            // systNeedsConfigurationTimer
            // 
            this.systNeedsConfigurationTimer.Enabled = true;
            this.systNeedsConfigurationTimer.Interval = 5000;
            this.systNeedsConfigurationTimer.Tick += new System.EventHandler(this.systNeedsConfigurationTimer_Tick);
            // 
            // WorkstationHeartBeat
            // 
            this.WorkstationHeartBeat.Interval = 60000;
            this.WorkstationHeartBeat.Tick += new System.EventHandler(this.WorkstationHeartBeat_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // NiezgZRegulaminemBkgrndWorker
            // 
            this.NiezgZRegulaminemBkgrndWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.NiezgZRegulaminemBkgrndWorker_DoWork);
            this.NiezgZRegulaminemBkgrndWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.NiezgZRegulaminemBkgrndWorker_RunWorkerCompleted);
            // 
            // DataCompletnessBkgroundWorker
            // 
            this.DataCompletnessBkgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DataCompletnessBkgroundWorker_DoWork);
            this.DataCompletnessBkgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.DataCompletnessBkgroundWorker_RunWorkerCompleted);
            // 
            // ConvertDataBasesBkWorker
            // 
            this.ConvertDataBasesBkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ConvertDataBasesBkWorker_DoWork);
            this.ConvertDataBasesBkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ConvertDataBasesBkWorker_RunWorkerCompleted);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
