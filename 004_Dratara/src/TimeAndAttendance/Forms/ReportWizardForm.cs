/*
 * Runs a step-by-step wizard that collects report settings and writes report files to a chosen
 * folder. The constructor reads the earliest and latest event times to set the period picker's
 * limits. It lists the groups the current operator may see, and it abandons the form if either
 * event time is missing. Next and Prev move between seven numbered steps: CalcNextStep picks the
 * next step from the current one and the user's choices, a stack records the path taken, and
 * UpdateView brings that step's panel forward and sets which buttons can be used. Public
 * properties and the Is...Selected methods expose the choices, while ReportProgressHandler and
 * DrataraExportToDisk report progress and save the output, either through a Crystal report export
 * or as dataset XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using System.IO;
using Crystal = CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportWizardForm : Form
    {
        /// <summary>
        /// DrataraExportToDisk resets _elapsedTime and _longSaveTimerTickCount to zero each time it
        /// starts longSaveTimer, so the count for each save starts fresh.
        /// </summary>
        private TimeSpan _elapsedTime = TimeSpan.Zero;
        private int _longSaveTimerTickCount = 0;
        private int _progressStep = 10;
        
        /// <summary>
        /// Prefixes placed in front of progress lines through _ident when AddToListBox adds them to
        /// listBox1.
        /// </summary>
        private const string EMPTY_IDENT = "";
        private const string SMALL_IDENT = "  ";
        private const string LARGE_IDENT = "      ";

        /// <summary>
        /// Step numbers map to panels: 1 report type, 2 RCPMaster report list, 3 R2platnik report
        /// list, 4 period, 5 options, 6 groups, 7 progress.
        /// </summary>
        private int _step;
        private int _nextStep;
        /// <summary>
        /// Next pushes the step being left and Prev pops it, so going back retraces the exact path
        /// and skips the same steps: the path 1, 2, 5 goes back to 2, not 4.
        /// </summary>
        private Stack<int> _prevSteps;
        /// <summary>
        /// The constructor reads both values, and both must be present or the form closes before
        /// FillGroups and Init run.
        /// </summary>
        private DateTime? _minDateTime;
        private DateTime? _maxDateTime;
        private EmployeesReportFilter _filter;
        private int _objectFilterID;
        /// <summary>
        /// ReportProgressHandler copies this into the caller's break flag on every call, which is
        /// how a long run gets stopped.
        /// </summary>
        private bool _breakProgressByUser = false;
        /// <summary>
        /// The constructor sets this when it gives up for lack of event dates, so a caller can
        /// check IsClosed before showing the wizard.
        /// </summary>
        private bool _closed = false;
        public bool IsClosed
        {
            get
            {
                return _closed;
            }
        }

        private List<TaWorkHistory> _calculatedHistory;
        private bool _checkingAll = false;
        private string _ident = EMPTY_IDENT;

        private System.Data.OleDb.OleDbConnection _dbcon = new System.Data.OleDb.OleDbConnection(MainForm.GetDatabaseConnectionString());
        private System.ComponentModel.IContainer components = null;

        private Dratara.Windows.Forms.HorizontalLine horizontalLine1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Panel panelRCPMasterReportType;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Panel panelPeriod;
        private System.Windows.Forms.GroupBox groupBox1;
        private TimePeriodFilter timePeriodFilter1;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Dratara.TimeAndAttendance.DataSets.EventsViewDataSetTableAdapters.EventsTreeViewTableAdapter passEventsTreeViewTableAdapter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonBreak;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Panel panelGroups;
        private System.Windows.Forms.CheckedListBox checkedListBox2;
        private System.Windows.Forms.Label label5;
        private Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter employeeGroupsTableAdapter;
        private System.Windows.Forms.Panel panelType;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonR2platnik;
        private System.Windows.Forms.RadioButton radioButtonRCPMaster;
        private System.Windows.Forms.Panel panelR2platnikReportType;
        private System.Windows.Forms.CheckedListBox checkedListBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Timer longSaveTimer;

        public ReportWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// raportujacy
        /// </summary>
        public ReportWizardForm(string caption, EmployeesReportFilter filter, int objectFilterID)
            : this()
        {
            // _nextStep also starts at 1, so pressing Next on step 1 with no report type checked
            // leads back to step 1.
            this.Text = caption;
            _step = 1;
            _nextStep = 1;
            _prevSteps = new Stack<int>();
            _filter = filter;
            _objectFilterID = objectFilterID;

            // The connection string is set before the queries so the limits come from the
            // configured database.
            passEventsTreeViewTableAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
            _minDateTime = passEventsTreeViewTableAdapter.GetMinDateTime();
            // No minimum means there are no events to report on: a warning is shown, the form
            // closes, and the rest of the setup is skipped.
            if (_minDateTime.HasValue)
                timePeriodFilter1.MinDateTime = _minDateTime.Value;
            else
            {
                MessageBox.Show(Strings.Misc.m745, Strings.Misc.m746, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _closed = true;
                Close();
                return;
            }
            
            _maxDateTime = passEventsTreeViewTableAdapter.GetMaxDateTime();
            if (_maxDateTime.HasValue)
                timePeriodFilter1.MaxDateTime = _maxDateTime.Value;
            else
            {
                MessageBox.Show(Strings.Misc.m745, Strings.Misc.m746, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _closed = true;
                Close();
                return;
            }

            // The groups step lists only the groups returned for the current operator.
            FillGroups(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID));
            Init();
        }

        /// <summary>
        /// The Crystal export format is read again from comboBox1 through GetSelectedFileFormat;
        /// formatType only chooses between that path and the XML path, and the extension handed
        /// back is not used. buttonBreak stays disabled and longSaveTimer runs only while the save
        /// call blocks.
        /// </summary>
        private void DrataraExportToDisk(DataSet ds, Crystal.ReportClass report, CrystalDecisions.Shared.ExportFormatType formatType, string fileName)
        {
            string extension = string.Empty;
            progressBar1.Value = 0;
            progressBar1.Maximum = 100;

            _elapsedTime = TimeSpan.Zero;
            buttonBreak.Enabled = false;
            _longSaveTimerTickCount = 0;
            longSaveTimer.Enabled = true;

            if (formatType != CrystalDecisions.Shared.ExportFormatType.NoFormat)
            {
                report.ExportToDisk(GetSelectedFileFormat(out extension), fileName);
            }
            else
            {
                GenerateXMLReport(ds, fileName);
            }
            longSaveTimer.Enabled = false;
            buttonBreak.Enabled = true; 
        }

        /// <summary>
        /// Writes the data of every table in the dataset as XML to filename.
        /// </summary>
        private void GenerateXMLReport(DataSet ds, string filename)
        {
            ds.WriteXml(filename);
        }

        #region event handers

        /// <summary>
        /// Prev is enabled only on steps reached through Next, so the stack holds an entry to pop.
        /// </summary>
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            _step = _prevSteps.Pop();
            UpdateView();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The next step must be worked out from the current step before _step changes, and the
            // current step is then pushed so Prev can return to it.
            CalcNextStep();
            _prevSteps.Push(_step);
            _step = _nextStep;
            UpdateView();
        }

        #endregion event handers


        /// <summary>
        /// Only sets _nextStep. Step 7 is the last, so it and unknown steps leave _nextStep as it
        /// was.
        /// </summary>
        private void CalcNextStep()
        {
            switch (_step)
            {
                // If neither type radio button is checked, _nextStep keeps its previous value.
                case 1:
                    if (radioButtonRCPMaster.Checked)
                        _nextStep = 2;
                    if (radioButtonR2platnik.Checked)
                        _nextStep = 3;
                    break;
                case 2:
                    // If no checked report needs a period, step 4 is skipped and the wizard goes
                    // straight to the options.
                    if (IsCheckedForPeriod())
                        _nextStep = 4;
                    else
                        _nextStep = 5;
                    break;
                case 3:
                        _nextStep = 4;
                    break;
                case 4: _nextStep = 5;
                    break;
                // The group step is asked only when the filter covers all employees; a
                // one-employee or one-group filter goes straight to the progress step.
                case 5:
                    if (_filter == EmployeesReportFilter.All)
                        _nextStep = 6;
                    else
                        _nextStep = 7;
                    break;
                case 6:
                    _nextStep = 7;
                    break;
                case 7:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The step panels share one spot, so BringToFront on a step's panel is what shows it. Next
        /// is enabled only when the step already holds valid input, and control events keep it
        /// current as the input changes.
        /// </summary>
        private void UpdateView()
        {
            switch (_step)
            {
                case 1:
                    panelType.BringToFront();
                    buttonPrev.Enabled = false;
                    buttonNext.Enabled = true;
                    break;
                case 2:
                    panelRCPMasterReportType.BringToFront();
                    checkedListBox1.Select();
                    buttonPrev.Enabled = true;
                    buttonNext.Enabled = checkedListBox1.CheckedItems.Count > 0;
                    break;
                case 3:
                    panelRCPMasterReportType.SendToBack();
                    panelR2platnikReportType.BringToFront();
                    checkedListBox3.Select();
                    buttonPrev.Enabled = true;
                    buttonNext.Enabled = checkedListBox3.CheckedItems.Count > 0;
                    break;
                case 4:
                    panelPeriod.BringToFront();
                    groupBox1.Select();
                    buttonPrev.Enabled = true;
                    buttonNext.Enabled = true;
                    if (radioButtonRCPMaster.Checked)
                    {
                        // These reports may cover dates after the last recorded event, so the
                        // period picker's upper limit is moved to a far-future date.
                        if (IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidaysLeft) ||
                            IsRCPMasterReportSelected(RCPMasterReportType.EmplAbsencesInGivenPeriod) ||
                            IsRCPMasterReportSelected(RCPMasterReportType.EmplListOfAttendance) ||
                            IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum) ||
                            IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum1))
                        {
                            timePeriodFilter1.MaxDateTime = new DateTime(2082, 8, 4);
                        }
                    }
                    break;
                case 5:
                    panelOptions.BringToFront();
                    // E-mailing is offered only for RCPMaster reports; when it is disabled its
                    // check is also cleared so IsSendEMailToEmployeesChecked returns false.
                    checkBox1.Enabled = radioButtonRCPMaster.Checked;
                    if (!checkBox1.Enabled)
                        checkBox1.Checked = false;
                    // The output format combo box is shown only for RCPMaster reports, and only
                    // then does Next require a format to be chosen.
                    label4.Visible = radioButtonRCPMaster.Checked;
                    comboBox1.Visible = label4.Visible;

                    buttonPrev.Enabled = true;
                    // Next needs a non-empty path to an existing folder; textBox1_TextChanged
                    // applies the same rule while the path is edited.
                    if (radioButtonRCPMaster.Checked)
                        buttonNext.Enabled = (textBox1.Text != string.Empty) && (Directory.Exists(textBox1.Text)) && (comboBox1.SelectedIndex > -1);
                    if (radioButtonR2platnik.Checked)
                        buttonNext.Enabled = (textBox1.Text != string.Empty) && (Directory.Exists(textBox1.Text));
                    break;
                case 6:
                    panelGroups.BringToFront();
                    checkedListBox2.Select();
                    buttonPrev.Enabled = true;
                    buttonNext.Enabled = checkedListBox2.CheckedItems.Count > 0;
                    break;
                case 7:
                    panelProgress.BringToFront();
                    buttonGenerate.Select();
                    buttonPrev.Enabled = true;
                    // On the last step Next is disabled and focus moves to buttonGenerate.
                    buttonNext.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        private void ReportWizardForm_Load(object sender, EventArgs e)
        {
            // Skips setup in the designer and before the application has started.
            if (DesignMode || !Program.ApplicationStarted)
                return;

            // Item 10 of the RCPMaster report list stays only when one of these two key codes is
            // present. IsRCPMasterReportSelected reads index 10 only under the matching code, and
            // IsCheckedForPeriod reads it only under TELNEDOR-1.
            if (!MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR") && !MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR-1"))
            {
                checkedListBox1.Items.RemoveAt(10);
            }
            UpdateView();
        }

        /// <summary>
        /// ItemCheck fires before CheckedItems is updated, so the count is the old one. For
        /// example, with one item checked and the user unchecking it, the count is 1 and NewValue
        /// is Unchecked, so Next is disabled; with two checked and one unchecked, it stays enabled.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            buttonNext.Enabled = e.NewValue == CheckState.Checked || ((CheckedListBox)sender).CheckedItems.Count > 0;
            if (((CheckedListBox)sender).CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)
                buttonNext.Enabled = false;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The e-mail check box follows radioButton2, the same option
            // IsSendEMailToEmployeesChecked requires.
            checkBox1.Visible = radioButton2.Checked;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Progress callback that updates the bar and the status line, optionally appends the
        /// status to the list, and hands back the user's break request through the ref parameter.
        /// </summary>
        void ReportProgressHandler(int current, int count, string newStatusText, bool addToListBox, ref bool breakProgress)
        {
            // Pumps pending window messages so clicks such as the break button are handled while
            // the work runs on the UI thread.
            Application.DoEvents();
            // Maximum is set before Value so Value is checked against the new range; current must
            // lie between the bar's minimum and count, or the ProgressBar throws.
            progressBar1.Maximum = count;
            progressBar1.Value = current;
            // A null status leaves the label and the list unchanged and only moves the bar.
            if (newStatusText != null)
            {
                label6.Text = newStatusText;
                label6.Refresh();
                if (addToListBox)
                    AddToListBox(newStatusText);
            }
            progressBar1.Refresh();
            breakProgress = _breakProgressByUser;
            
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Same enabling rule as step 5 in UpdateView, re-applied as the folder path changes.
            if (radioButtonRCPMaster.Checked)
                buttonNext.Enabled = (textBox1.Text != string.Empty) && (Directory.Exists(textBox1.Text)) && (comboBox1.SelectedIndex > -1);
            if (radioButtonR2platnik.Checked)
                buttonNext.Enabled = (textBox1.Text != string.Empty) && (Directory.Exists(textBox1.Text));
        }



        #region Public properties

        /// <summary>
        /// Start and end of the period chosen in step 4, read from the period picker when
        /// requested.
        /// </summary>
        public DateTime FromDateTime
        {
            get
            {
                return timePeriodFilter1.FromTime;
            }
        }

        public DateTime ToDateTime
        {
            get
            {
                return timePeriodFilter1.ToTime;
            }
        }

        #endregion Public properties


        /// <summary>
        /// Maps each report type to a fixed position in checkedListBox1, so the item order in the
        /// list must match these indexes. Groups, Employees, ControlPoints and Events have no list
        /// entry and always give false.
        /// </summary>
        public bool IsRCPMasterReportSelected(RCPMasterReportType reportType)
        {
            bool result = false;

            switch (reportType)
            {
                case RCPMasterReportType.Groups:
                    break;
                case RCPMasterReportType.Employees:
                    break;
                case RCPMasterReportType.ControlPoints:
                    break;
                case RCPMasterReportType.Events:
                    break;
                case RCPMasterReportType.EmplWorkHistDays:
                    result = checkedListBox1.GetItemChecked(0);
                    break;
                case RCPMasterReportType.EmplWorkHistDaysDetails:
                    result = checkedListBox1.GetItemChecked(1);
                    break;
                case RCPMasterReportType.EmplWorkHistDayPeriodSums:
                    result = checkedListBox1.GetItemChecked(2);
                    break;
                case RCPMasterReportType.EmplWorkHistDisagreement:
                    result = checkedListBox1.GetItemChecked(3);
                    break;
                case RCPMasterReportType.EmplWorkHistAllSums:
                    result = checkedListBox1.GetItemChecked(4);
                    break;
                case RCPMasterReportType.EmplHolidaysLeft:
                    result = checkedListBox1.GetItemChecked(5);
                    break;
                case RCPMasterReportType.EmplAbsencesInGivenPeriod:
                    result = checkedListBox1.GetItemChecked(6);
                    break;                
                case RCPMasterReportType.EmplHolidays:
                    result = checkedListBox1.GetItemChecked(7);
                    break;
                case RCPMasterReportType.Calendars:
                    result = checkedListBox1.GetItemChecked(8);
                    break;
                case RCPMasterReportType.EmplListOfAttendance:
                    result = checkedListBox1.GetItemChecked(9);
                    break;
                case RCPMasterReportType.EmplLeaveAllowancesSum:
                    // Both leave-allowance types share index 10, and the key code present decides
                    // which one it means; with both codes present, both count as selected when
                    // item 10 is checked.
                    if (MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR"))
                    {
                        result = checkedListBox1.GetItemChecked(10);
                    }
                    break;  
                case RCPMasterReportType.EmplLeaveAllowancesSum1:
                    if (MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR-1"))
                    {
                        result = checkedListBox1.GetItemChecked(10);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only WorkCard is mapped, to the first item of checkedListBox3; every other type gives
        /// false.
        /// </summary>
        public bool IsR2platnikReportSelected(R2platnikReportType reportType)
        {
            bool result = false;

            switch (reportType)
            {
                case R2platnikReportType.WorkCard:
                    result = checkedListBox3.GetItemChecked(0);
                    break;
            }

            return result;
        }


        public bool IsReportForEachEmployeesChecked
        {
            get
            {
                // Init forces this option on and locks the others for a one-employee filter.
                return radioButton2.Checked;
            }
        }

        public bool IsSendEMailToEmployeesChecked
        {
            get
            {
                // E-mail is requested only when both the check box and the radioButton2 option are
                // on.
                return checkBox1.Checked && (IsReportForEachEmployeesChecked);
            }
        }

        /// <summary>
        /// Combo box indexes 0..7 must match the order of the format items. The extension is
        /// handed back in fileName. With no selection (-1) it returns NoFormat and an empty
        /// extension; NoFormat is the same format value as the XML entry.
        /// </summary>
        private CrystalDecisions.Shared.ExportFormatType GetSelectedFileFormat(out string fileName)
        {
            // The out value starts empty, so it ends up as just the extension: index 3 gives
            // ".doc", and indexes 1 and 2 both give ".xls".
            fileName = string.Empty;
            CrystalDecisions.Shared.ExportFormatType result = CrystalDecisions.Shared.ExportFormatType.NoFormat;
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    result = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
                    fileName = fileName + ".pdf";
                    break;
                case 1:
                    result = CrystalDecisions.Shared.ExportFormatType.Excel;
                    fileName = fileName + ".xls";
                    break;
                case 2:
                    result = CrystalDecisions.Shared.ExportFormatType.ExcelRecord;
                    fileName = fileName + ".xls";
                    break;
                case 3:
                    result = CrystalDecisions.Shared.ExportFormatType.WordForWindows;
                    fileName = fileName + ".doc";
                    break;
                case 4:
                    result = CrystalDecisions.Shared.ExportFormatType.RichText;
                    fileName = fileName + ".rtf";
                    break;
                case 5:
                    result = CrystalDecisions.Shared.ExportFormatType.CrystalReport;
                    fileName = fileName + ".rpt";
                    break;
                case 6:
                    result = CrystalDecisions.Shared.ExportFormatType.HTML40;
                    fileName = fileName + ".htm";
                    break;
                case 7:
                    result = CrystalDecisions.Shared.ExportFormatType.NoFormat;
                    fileName = fileName + ".xml";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Decides whether step 4 (period) follows step 2. Any checked report except item 7
        /// (EmplHolidays in IsRCPMasterReportSelected's mapping) needs a period, so with only item
        /// 7 checked and no key codes the result is false and step 4 is skipped.
        /// </summary>
        private bool IsCheckedForPeriod()
        {
            bool result = false;
            for (int i = 0; i <= checkedListBox1.Items.Count - 1; i++)
            {
                if (checkedListBox1.GetItemChecked(i))
                {
                    if (i != 7)
                    {
                        result = true;
                        break;
                    }
                }
            }
            // With the TELNEDOR key code the result is true whatever is checked, so step 4 always
            // follows step 2. With TELNEDOR-1, a checked item 10 also makes it true, though the
            // loop has already counted that item.
            if (MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR") || (MainForm.CheckPersonalFunctionsKeyCode("TELNEDOR-1") && checkedListBox1.GetItemChecked(10)))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Reads every group, then adds only those whose ID is in groupsVisible, each as a
        /// GroupItem pairing its name and ID. Contains scans the list once for each row.
        /// </summary>
        private void FillGroups(List<int> groupsVisible)
        {
            employeeGroupsTableAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
            DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable dt = employeeGroupsTableAdapter.GetData();
            GroupItem item;
            foreach (DataSets.EmplGroupsDataSet.EmployeeGroupsRow row in dt)
            {
                item = new GroupItem(row.Name, row.EmployeeGroupID);
                if (groupsVisible.Contains(row.EmployeeGroupID))
                    checkedListBox2.Items.Add(item);
            }            
        }

        /// <summary>
        /// Applies the date limits again and sets the scope options the filter dictates. Both
        /// buttons start disabled until Load calls UpdateView for step 1.
        /// </summary>
        private void Init()
        {
            if (_minDateTime.HasValue)
                timePeriodFilter1.MinDateTime = _minDateTime.Value;
            if(_minDateTime.HasValue)
                timePeriodFilter1.MaxDateTime = _maxDateTime.Value;
            buttonPrev.Enabled = false;
            buttonNext.Enabled = false;
            // For one employee the radioButton2 option is forced on and the other two scope
            // options are locked.
            if (_filter == EmployeesReportFilter.OneEmployee)
            {
                radioButton2.Checked = true;
                radioButton1.Enabled = false;
                radioButton3.Enabled = false;
                checkBox1.Visible = true;
            }
            // For one group radioButton1 stays available and radioButton3 is locked.
            if (_filter == EmployeesReportFilter.OneGroup)
            {
                radioButton1.Enabled = true;
                radioButton3.Enabled = false;
                checkBox1.Visible = true;
            }
        }

        private void AddToListBox(string txt)
        {
            // Each line gets the current _ident prefix, so status lines can be indented by level.
            listBox1.Items.Add(_ident + txt);
        }
    }
}
