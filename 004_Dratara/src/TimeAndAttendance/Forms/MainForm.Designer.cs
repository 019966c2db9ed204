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
    }
}
