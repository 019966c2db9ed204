/*
 * Runs a wizard-style dialog that imports time-and-attendance events or configuration from files,
 * or exports configuration to XML. Panels are stacked so that only the top one shows, and a Stack
 * of panels records the path the user took so Back can return along it. Each Next step records an
 * ActionType and prepares the shared file-selection panel. The run button then reads that
 * ActionType, the selected list indexes and the checked items, and calls the ImportTAEvents,
 * ImportTAData, ImportPRMasterData or ExportTAData routines. Those routines report back through
 * OnProgressEvent, which also pumps messages so a stop request can be made while the run continues
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using Dratara.TimeAndAttendance.Security;
using Dratara.TimeAndAttendance.ImportExport;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DataSets.EmplViewDataSetTableAdapters;
using System.Data;
using TAIDDescriptor = Dratara.TimeAndAttendance.TAIDDescriptor;
using Dratara;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
public partial class ImportForm : Form
{
    /// <summary>
    /// Set by the Break button and handed to the running import through the ref parameter of
    /// OnProgressEvent; cleared at the start of every run.
    /// </summary>
    bool _flagBreakImporting = false;
    /// <summary>
    /// Navigation history; the top element is always the panel currently brought to front.
    /// </summary>
    private Stack<Panel> _stack = new Stack<Panel>();

    /// <summary>
    /// The operation chosen by the wizard steps; button1_Click switches on it to decide what to
    /// run.
    /// </summary>
    private ActionType _actionType = ActionType.Default;
    /// <summary>
    /// Read only in ImportForm_Load, so it takes effect only if set before the form loads.
    /// </summary>
    private ActionType _startOnActionType = ActionType.Default;

    /// <summary>
    /// Used here for permission lookups; the run itself opens its own connection from MainForm's
    /// connection string.
    /// </summary>
    private OleDbConnection _dbcon = null;

	public ImportForm(OleDbConnection dbcon)
	{
		InitializeComponent();
        _dbcon = dbcon;
    }

    /// <summary>
    /// Write-only; ImportForm_Load handles ImportConfig, ImportEvents and
    /// AutoImportEventsAfterLogin, and every other value opens the first panel.
    /// </summary>
    public ActionType StartOnActionType
    {
        set { _startOnActionType = value; }
    }
    
    public enum ActionType { Default, ImportEvents, ImportConfig, ImportConfigDrataraTA, ImportConfigDrataraPRMaster,
        ExportConfig, AutoImportEventsAfterLogin };

    /// <summary>
    /// Checks the operator's rights for the selected top-level action (0 import events, 1 import
    /// data, 2 export data) before Next is enabled. A denied choice shows a warning, clears the
    /// selection and disables Next.
    /// </summary>
    private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Built on every selection change from the logged-in operator's ID and admin flag.
        Permissions permissions = new Permissions(_dbcon, MainForm.OperatorID, MainForm.IsOperatorAdmin);
        switch (listBox1.SelectedIndex)
        {
        case 0:
            if (!permissions.ContainsCommand(PermisionsConsts.File_ImportExport_ImportPassEvents))
            {
                ShowPermissionDeniedMessage();
                buttonNext.Enabled = false;
                listBox1.SelectedIndex = -1;
                return;
            }
            // Importing events from this list is refused while the DirectPR602LCDSupport setting
            // is on, even when permitted.
            if (global::Dratara.Properties.Settings.Default.DirectPR602LCDSupport)
            {
                ShowThisFunctionIsNotAvailableInThisScenario();
                buttonNext.Enabled = false;
                listBox1.SelectedIndex = -1;
                return;
            }
            break;
        case 1:
            if (!permissions.ContainsCommand(PermisionsConsts.File_ImportExport_ImportData))
            {
                ShowPermissionDeniedMessage();
                buttonNext.Enabled = false;
                listBox1.SelectedIndex = -1;
                return;
            }
            break;
        case 2:
            if (!permissions.ContainsCommand(PermisionsConsts.File_ImportExport_ExportData))
            {
                ShowPermissionDeniedMessage();
                buttonNext.Enabled = false;
                listBox1.SelectedIndex = -1;
                return;
            }
            break;
        }
        buttonNext.Enabled = true;
    }

    private void ShowThisFunctionIsNotAvailableInThisScenario()
    {
        MessageBox.Show(Misc.m850, Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void ShowPermissionDeniedMessage()
    {
        MessageBox.Show(Misc.m535, Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Pushes the panel onto the history and recomputes Prev and Next for it. Prev is off on the
    /// first panel. Next is on only when that panel already holds a valid choice: a selected list
    /// entry, at least one checked item, or an existing file path.
    /// </summary>
    private void ShowPanel(Panel panel)
    {
        _stack.Push(panel);
        panel.BringToFront();
        buttonPrev.Enabled = panel != panelAction && _stack.Count > 1;
        if (panel == panelAction) buttonNext.Enabled = listBox1.SelectedIndex > -1;
        if (panel == panelImportEvents) buttonNext.Enabled = listBox2.SelectedIndex > -1;
        if (panel == panelImportConfigApplications) buttonNext.Enabled = listBox5.SelectedIndex > -1;
        if (panel == panelImportConfigDrataraTA) buttonNext.Enabled = checkedListBox1.CheckedItems.Count > 0;
        if (panel == panelImportConfigPRMaster) buttonNext.Enabled = checkedListBox2.CheckedItems.Count > 0;
        if (panel == panelExportConfig) buttonNext.Enabled = checkedListBox3.CheckedItems.Count > 0;
        if (panel == panelBrowseFile) buttonNext.Enabled = !String.IsNullOrEmpty(textBox1.Text) && File.Exists(textBox1.Text);
        // The progress panel always opens empty, with Next off; the run is started from button1 on
        // that panel.
        if (panel == panelProgress)
        {
            labelProgress.Text = String.Empty;
            progressBar1.Value = 0;
            richTextBox1.Clear();
            buttonNext.Enabled = false;
        }
    }

    /// <summary>
    /// Pre-checks every item in the three checked lists and opens the panel chosen by
    /// StartOnActionType. Item 2 of checkedListBox2 starts unchecked when DirectPR602LCDSupport is
    /// on.
    /// </summary>
    private void ImportForm_Load(object sender, EventArgs e)
    {
        // Skipped in the designer and before the application reports it has started.
        if (DesignMode || !Program.ApplicationStarted) return;
        for (int i = 0; i < checkedListBox1.Items.Count; i++) checkedListBox1.SetItemChecked(i, true);
        for (int i = 0; i < checkedListBox2.Items.Count; i++)
        {
            if (i == 2)
            {
                if (global::Dratara.Properties.Settings.Default.DirectPR602LCDSupport)
                {
                    checkedListBox2.SetItemCheckState(2, CheckState.Unchecked);
                }
                else
                {
                    checkedListBox2.SetItemCheckState(2, CheckState.Checked);
                }
            }
            else
            {
                checkedListBox2.SetItemChecked(i, true);
            }
        }
        for (int i = 0; i < checkedListBox3.Items.Count; i++) checkedListBox3.SetItemChecked(i, true);
        buttonPrev.Enabled = false;
        buttonNext.Enabled = false;
        switch (_startOnActionType)
        {
        case ActionType.ImportConfig:
            ShowPanel(panelImportConfigApplications);
            break;
        case ActionType.ImportEvents:
            ShowPanel(panelImportEvents);
            break;
        case ActionType.AutoImportEventsAfterLogin:
            // ShowPanel clears richTextBox1, so the status text is written only after it.
            ShowPanel(panelProgress);
            // Selecting index 0 raises listBox2_SelectedIndexChanged, which empties textBox1. The
            // file name from settings must therefore be assigned after this line.
            listBox2.SelectedIndex = 0;
            _actionType = ActionType.AutoImportEventsAfterLogin;
            textBox1.Text = global::Dratara.Properties.Settings.Default.AutoImportRCPEventsFileName;
            radioButton1.Checked = global::Dratara.Properties.Settings.Default.AutoImportRCPEventsOptions;
            richTextBox1.Text = Misc.m531 + "\n" + textBox1.Text + "\n";
            // Navigation buttons are hidden because this mode goes straight to the progress panel.
            buttonPrev.Visible = false;
            buttonNext.Visible = false;
            break;
        default:
            ShowPanel(panelAction);
            break;
        }
    }

    /// <summary>
    /// Drops the current panel, then pops the previous one and shows it again, which pushes it
    /// back. Example: history [Action, Events, Browse] becomes [Action, Events]. ShowPanel keeps
    /// Prev disabled when fewer than two panels remain, so both pops have something to remove.
    /// </summary>
    private void buttonPrev_Click(object sender, EventArgs e)
    {
        _stack.Pop();
        Panel panel = _stack.Pop();
        ShowPanel(panel);
    }

    /// <summary>
    /// Advances from the panel on top of the history. Steps that lead to the file panel also set
    /// _actionType, the dialog filter, the texts of the run button and label, and groupBox6's
    /// visibility. groupBox6's visibility then serves as the import/export switch for the file
    /// panel.
    /// </summary>
    private void buttonNext_Click(object sender, EventArgs e)
    {
        Panel panel = _stack.Peek();
        if (panel == panelAction)
        {
            switch (listBox1.SelectedIndex)
            {
            case 0: // ImportEvents
                ShowPanel(panelImportEvents);
                break;
            case 1: // ImportConfig
                ShowPanel(panelImportConfigApplications);
                break;
            case 2: // ExportConfig
                ShowPanel(panelExportConfig);
                break;
            }
        }
        else if (panel == panelImportEvents)
        {
            _actionType = ActionType.ImportEvents;
            // OpenFileDialog filter syntax is "description|pattern"; only the description text
            // differs between the cases.
            string s = "{0} (*.rcp)|*.rcp";
            switch (listBox2.SelectedIndex)
            {
            case 0: // Dratara PR602LCD RCP
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m058);
                break;
            case 1: // AccessPro RCP
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m059);
                break;
            case 2: // Csv
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m060);
                break;
            case 3: // Dratara Tel TAG-010-02
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m061);
                break;
            case 4: // Dratara PR562MD
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m062);
                break;
            case 5: // Hikvision
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m063);
                break;
            case 6: // BioStar
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m064);
                break;
            case 7: // BioStar
                openFileDialog1.Filter = String.Format(s, Strings.Misc.m065);
                break;
            }
            button1.Text = Strings.Misc.m066;
            label5.Text = Strings.Misc.m067;
            // The duplicate-handling radio buttons live in groupBox6, so showing it also marks
            // this as an import that needs an existing file.
            groupBox6.Visible = true;
            ShowPanel(panelBrowseFile);
        }
        else if (panel == panelExportConfig)
        {
            _actionType = ActionType.ExportConfig;
            saveFileDialog1.Filter = String.Format("{0} (*.xml)|*.xml", Strings.Misc.m068);
            button1.Text = Strings.Misc.m069;
            label5.Text = Strings.Misc.m070;
            // Hidden for export: there are no duplicates to merge, and button4 uses the save
            // dialog instead.
            groupBox6.Visible = false;
            ShowPanel(panelBrowseFile);
        }
        else if (panel == panelImportConfigApplications)
        {
            switch (listBox5.SelectedIndex)
            {
            case 0: // Dratara TA
                ShowPanel(panelImportConfigDrataraTA);
                break;
            case 1: // Dratara PR Master
                ShowPanel(panelImportConfigPRMaster);
                break;
            }
        }
        else if (panel == panelImportConfigDrataraTA)
        {
            _actionType = ActionType.ImportConfigDrataraTA;
            openFileDialog1.Filter = String.Format("{0} (*.xml)|*.xml", Strings.Misc.m068);
            button1.Text = Strings.Misc.m071;
            label5.Text = Strings.Misc.m072;
            groupBox6.Visible = true;
            ShowPanel(panelBrowseFile);
        }
        else if (panel == panelImportConfigPRMaster)
        {
            _actionType = ActionType.ImportConfigDrataraPRMaster;
            // Two filters: zip archive first and XML second. button1_Click reads FilterIndex 1 as
            // the zip case.
            openFileDialog1.Filter = String.Format("{0} (*.zip)|*.zip|{1} (*.xml)|*.xml", Strings.Misc.m198, Strings.Misc.m073);
            button1.Text = Strings.Misc.m071;
            label5.Text = Strings.Misc.m074;
            groupBox6.Visible = true;
            ShowPanel(panelBrowseFile);
        }
        else if (panel == panelBrowseFile)
        {
            ShowPanel(panelProgress);
        }
    }

    /// <summary>
    /// Opens the open dialog for imports or the save dialog for export, following groupBox6's
    /// visibility, and copies the chosen path into textBox1.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        if (groupBox6.Visible)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) textBox1.Text = openFileDialog1.FileName;
        }
        else
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) textBox1.Text = saveFileDialog1.FileName;
        }
    }

    /// <summary>
    /// Imports need a file that exists, while export only needs a non-empty target name; this
    /// matches the rule ShowPanel applies for panelBrowseFile.
    /// </summary>
    private void textBox1_TextChanged(object sender, EventArgs e)
    {
        if (groupBox6.Visible)
            buttonNext.Enabled = !String.IsNullOrEmpty(textBox1.Text) && File.Exists(textBox1.Text);
        else
            buttonNext.Enabled = !String.IsNullOrEmpty(textBox1.Text);
    }

    /// <summary>
    /// A different event source invalidates the chosen file, so the path is cleared.
    /// </summary>
    private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
    {
        buttonNext.Enabled = true;
        textBox1.Text = String.Empty;
    }

    /// <summary>
    /// Progress callback passed to every import/export routine. DoEvents lets the Break button's
    /// click run in the middle of a long loop on this thread. The current value of
    /// _flagBreakImporting is then returned through breakImporting. With count 0 the counter label
    /// is blanked, otherwise it shows current of count.
    /// </summary>
    private void OnProgressEvent(int percent, int current, int count, string msg, ref bool breakImporting)
    {
        Application.DoEvents();
        progressBar1.Value = percent;
        progressBar1.Refresh();
        if (count == 0) labelProgress.Text = String.Empty;
        else labelProgress.Text = LocalizedString.Format(Misc.m075, 75, current, count);
        labelProgress.Refresh();
        breakImporting = _flagBreakImporting;
    }

    /// <summary>
    /// Runs the operation selected by _actionType and appends each step's heading and result text
    /// to richTextBox1. Navigation and closing are disabled and Break is shown during the run; the
    /// finally block restores them. Prev stays disabled afterwards, and the close button then
    /// returns DialogResult.OK.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        // label6 shows each step's heading during the run and is restored from this copy in
        // finally.
        string sLabel6Text = label6.Text;
        _flagBreakImporting = false;
        richTextBox1.Clear();
        button1.Enabled = false;
        buttonEnd.Enabled = false;
        buttonPrev.Enabled = false;
        buttonBreak.Visible = true;

        string sFileName = textBox1.Text;
        string strErr = String.Empty;
        // radioButton1 keeps the existing records and skips imported duplicates. radioButton3,
        // checked by default in the designer, replaces the existing ones.
        MergingDuplicatesOptions mergingOptions = 
            radioButton1.Checked ? MergingDuplicatesOptions.IgnoreImportedDuplicates : MergingDuplicatesOptions.ReplaceExistingDuplicates;
        richTextBox1.Text = Strings.Misc.m076 + " " + DateTime.Now.ToLongTimeString() + "\n";
        List<TAIDDescriptor> conflictItems = new List<TAIDDescriptor>();

        string connectionString = MainForm.GetDatabaseConnectionString();
        
        // A connection from the current connection string is used for the whole run and disposed
        // after the try/catch/finally completes. Other steps pass the connection string itself to
        // the routine.
        using (OleDbConnection dbcon = new OleDbConnection(connectionString)) try
        {

            switch (_actionType)
            {
            // This label has no statements, so manual and automatic event imports share the code
            // below. listBox2 index 0 picks the PR602LCD RCP reader and index 1 the AccessPro RCP
            // reader.
            case ActionType.ImportEvents:
                // Import events

            case ActionType.AutoImportEventsAfterLogin:
                // Import events after Login (auto import)

                label6.Text = Misc.m077;
                richTextBox1.Text += string.Format("\n{0}\n", label6.Text);
                
                switch (listBox2.SelectedIndex)
                {
                case 0: // Dratara PR602LCD RCP
                    strErr = ImportTAEvents.ImportPRMasterRCP(sFileName, connectionString, mergingOptions, OnProgressEvent);
                    break;
                case 1: // AccessPro RCP
                    strErr = ImportTAEvents.ImportRCPAccessPro(sFileName, connectionString, mergingOptions, OnProgressEvent);
                    break;
                }
                richTextBox1.Text += strErr;
     
                break;
 
            // Reads the whole XML into one DataSet. Each checked item of checkedListBox1 then runs
            // its group of imports in the order written.
            case ActionType.ImportConfigDrataraTA:
                {
                // Import Configuration (DrataraTA)
                DataSet dss = new DataSet();
                dss.ReadXml(sFileName);
                // Item 0 covers the master data. The employee and transponder imports fill
                // conflictItems, which item 1 hands to ImportEvents; if item 0 is unchecked that
                // list stays empty.
                if (checkedListBox1.GetItemChecked(0))
                {
                    label6.Text = Misc.m078;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportEmployeeGroups(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m082;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportEventTypes(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m933;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportSystemEventTypes(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m081;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportAttendanceTypes(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m080;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportDayDefinitions(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m083;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportCalendars(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m084;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportEmployees(dss, dbcon, mergingOptions, OnProgressEvent, ref conflictItems);

                    label6.Text = Misc.m932;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportEmployeeTransponders(dss, dbcon, mergingOptions, OnProgressEvent, ref conflictItems);

                    label6.Text = Misc.m934;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportCommInterfaceTypes(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m935;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportCommunicationChannel(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m079;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportControlPoints(dss, dbcon, mergingOptions, OnProgressEvent);
                }
                if (checkedListBox1.GetItemChecked(1))
                {
                    label6.Text = Misc.m085;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportEvents(dss, dbcon, mergingOptions, OnProgressEvent, conflictItems);
                }
                if (checkedListBox1.GetItemChecked(2))
                {
                    label6.Text = Misc.m199;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportOperators(dss, dbcon, mergingOptions, OnProgressEvent);

                    label6.Text = Misc.m200;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportTAData.ImportLog(dss, dbcon, mergingOptions, OnProgressEvent);

                }

                // Forces the bar to 100 percent. Passing _flagBreakImporting by ref only writes
                // the field back to itself.
                label6.Text = Misc.m532;
                OnProgressEvent(100, 100, 100, Misc.m532, ref _flagBreakImporting);
                // After any configuration import, employee holiday data is rebuilt for every
                // employee that has a calendar; rows with a null CalendarID are left out.
                EmplViewDataSet.EmployeesDataTable employeeIDsView = EmplViewDataSet.GetEmployeesTableAdapter(dbcon).GetEmployeeIDs();
                List<EmployeeStructData> list = new List<EmployeeStructData>();
                foreach (EmplViewDataSet.EmployeesRow row in employeeIDsView)
                { 
                    EmplViewDataSet.EmployeesRow row2 = (EmplViewDataSet.EmployeesRow)row;
                    if (!row2.IsCalendarIDNull() )
                        list.Add(new EmployeeStructData(row2.EmployeeID, row2.CalendarID));
                }
                EmplHolidaysUpdateDataSet.UpdateEmployeeHolidays(list, dbcon);

                dss.Dispose();
                }
                break;
            case ActionType.ImportConfigDrataraPRMaster:
                // Import Configuration (Dratara PR Master)
                string sTempDirectory = null;
                // FilterIndex 1 is the zip filter. Otherwise sFileName remains the XML path typed
                // or chosen in textBox1.
                if (openFileDialog1.FilterIndex == 1) // zip-file
                {
                    // filterIndex = 1 means: Zip-file (PR Master)
                    label6.Text = Misc.m247;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    // The archive is opened only to list its entries. Any failure to open it is
                    // replaced by an InvalidDataException carrying a localized message, which the
                    // general catch reports.
                    ZipFile ziparch = null;
                    try
                    {
                        ziparch = new ZipFile(openFileDialog1.FileName);
                    }
                    catch
                    {
                        throw new InvalidDataException(Strings.Misc.m417);
                    }
                    FastZip fastziparch = new FastZip();
                    // GetTempFileName creates a unique empty file; deleting it and creating a
                    // directory with the same path yields a unique scratch directory.
                    sTempDirectory = System.IO.Path.GetTempFileName();
                    File.Delete(sTempDirectory);
                    Directory.CreateDirectory(sTempDirectory);
                    string password = null;
                    // Only file entries whose names start with "Config" and end with ".xml" are
                    // extracted. The password is asked once, at the first encrypted entry; after
                    // that password is non-null, so later entries go through the plain branch with
                    // the stored FastZip.Password.
                    foreach (ZipEntry entry in ziparch)
                    {
                        if (entry.IsFile && entry.Name.StartsWith("Config") && entry.Name.EndsWith(".xml"))
                        {
                            if (entry.IsCrypted && password == null)
                            {
                                if (InputBoxForm.ShowDialog(Misc.m248, Misc.m249, ref password) == DialogResult.OK)
                                {
                                    fastziparch.Password = password;
                                    fastziparch.ExtractZip(openFileDialog1.FileName, sTempDirectory, entry.Name);
                                    string sSourcePath = string.Format("{0}{1}{2}", sTempDirectory, System.IO.Path.DirectorySeparatorChar, entry.Name);
                                    FileInfo fileInfo = new FileInfo(sSourcePath);
                                    // An extracted file of zero length is treated as a failed
                                    // decryption. The scratch files are removed and the run ends
                                    // here; the return still passes through the finally block.
                                    if (fileInfo.Length == 0)
                                    {
                                        File.Delete(sSourcePath);
                                        Directory.Delete(sTempDirectory);
                                        richTextBox1.Text += Misc.m250;
                                        return;
                                    }
                                    richTextBox1.Text += Misc.m251;
                                }
                                else
                                {
                                    Directory.Delete(sTempDirectory);
                                    richTextBox1.Text += Misc.m252;
                                    return;
                                }
                            }
                            else
                                fastziparch.ExtractZip(openFileDialog1.FileName, sTempDirectory, entry.Name);
                        }
                    }
                    // Chooses the extracted Config*.xml to import. If several match, the last one
                    // returned by GetFiles wins; if none match, an InvalidDataException ends the
                    // run.
                    string[] names = Directory.GetFiles(sTempDirectory, "*.xml");
                    bool found = false;
                    foreach (string name in names)
                    {
                        string fname = name;
                        string s = System.IO.Path.GetFileName(fname);
                        if (s.StartsWith("Config") && s.EndsWith(".xml"))
                        {
                            found = true;
                            sFileName = fname;
                        }
                    }
                    if (!found)
                    {
                        throw new InvalidDataException(Strings.Misc.m416);
                    }
                }
                if (checkedListBox2.GetItemChecked(0))
                {
                    label6.Text = Misc.m086;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportPRMasterData.ImportEmployeeGroupsFromPRMaster(sFileName, connectionString, mergingOptions, OnProgressEvent);
                }
                if (checkedListBox2.GetItemChecked(1))
                {
                    label6.Text = Misc.m087;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportPRMasterData.ImportEmployeesFromPRMaster(sFileName, connectionString, mergingOptions, OnProgressEvent, ref conflictItems);
                    // Replacements found during the employee import are written to a desktop file
                    // and shown to the operator.
                    if (conflictItems.Count > 0)
                    {
                        InformAboutReplacements(conflictItems);
                    }
                }
                if (checkedListBox2.GetItemChecked(2))
                {
                    // Control points are never imported while DirectPR602LCDSupport is on, even if
                    // item 2 is checked.
                    if (!global::Dratara.Properties.Settings.Default.DirectPR602LCDSupport)
                    {
                        label6.Text = Misc.m088;
                        richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                        richTextBox1.Text += ImportPRMasterData.ImportControlPointsFromPRMaster(sFileName, connectionString, mergingOptions, OnProgressEvent);
                    }
                }
                if (checkedListBox2.GetItemChecked(3))
                {
                    label6.Text = Misc.m089;
                    richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                    richTextBox1.Text += ImportPRMasterData.ImportEventTypesFromPRMaster(sFileName, connectionString, mergingOptions, OnProgressEvent);
                }

                label6.Text = Misc.m532;
                OnProgressEvent(100, 100, 100, Misc.m532, ref _flagBreakImporting);
                EmplViewDataSet.EmployeesDataTable employeeIDsView2 = EmplViewDataSet.GetEmployeesTableAdapter(dbcon).GetEmployeeIDs();
                List<EmployeeStructData> list2 = new List<EmployeeStructData>();
                foreach (EmplViewDataSet.EmployeesRow row in employeeIDsView2)
                {
                    EmplViewDataSet.EmployeesRow row2 = (EmplViewDataSet.EmployeesRow)row;
                    if (!row2.IsCalendarIDNull())
                        list2.Add(new EmployeeStructData(row2.EmployeeID, row2.CalendarID));
                }
                EmplHolidaysUpdateDataSet.UpdateEmployeeHolidays(list2, dbcon);

                // Only set in the zip case. Directory.Delete without recursion needs an empty
                // directory, so the extracted Config*.xml files are removed first.
                if (sTempDirectory != null)
                {
                    string[] names = Directory.GetFiles(sTempDirectory, "Config*.xml");
                    foreach (string name in names)
                    {
                        string fname = name;
                        File.Delete(fname);
                    }
                    Directory.Delete(sTempDirectory);
                }
                break;
            case ActionType.ExportConfig:
                // Export Configuration (DrataraTA)
                label6.Text = Misc.m090;
                richTextBox1.Text += string.Format("\n\n{0}\n", label6.Text);
                // The three checked items map in order to the export's three include flags.
                bool bInfGroups = checkedListBox3.GetItemChecked(0);
                bool bInfStaff = checkedListBox3.GetItemChecked(1);
                bool bControlLoc = checkedListBox3.GetItemChecked(2);
                string sOut = ExportTAData.ExportDrataraTAXml(sFileName, dbcon, bInfGroups, bInfStaff, bControlLoc, OnProgressEvent);
                richTextBox1.Text += sOut;
                break;
            }
        }
        catch (UserBreakException)
        {
            richTextBox1.Text += string.Format("\n{0} {1}", Misc.m533, DateTime.Now.ToLongTimeString());
            MessageBox.Show(Misc.m533, Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception ex)
        {
            richTextBox1.Text += string.Format("\n{0} {1} \"{2}\"", Misc.m534, DateTime.Now.ToLongTimeString(), ex.Message);
            MainForm.ShowError(ex.Message);
        }
        finally
        {
            richTextBox1.Text += string.Format("\n{0} {1}", Misc.m091, DateTime.Now.ToLongTimeString());
            buttonEnd.Text = Misc.m092;
            buttonEnd.DialogResult = DialogResult.OK;
            labelProgress.Text = String.Empty;
            button1.Enabled = true;
            buttonEnd.Enabled = true;
            buttonPrev.Enabled = false;
            buttonBreak.Visible = false;

            label6.Text = sLabel6Text;
        }
    }

    /// <summary>
    /// Builds a report of replaced IDs, saves it to a text file on the desktop and shows it with
    /// that file's path. After the header, descriptors are appended until the eleventh; once i
    /// passes 10, "..." is added and the loop stops. So 30 conflicts give 11 lines plus "...".
    /// </summary>
    private static void InformAboutReplacements(List<TAIDDescriptor> taids)
    {
        string s = string.Empty;
        s = TAIDDescriptor.HeaderTS;
        int i = 0;
        foreach (TAIDDescriptor taid in taids)
        {
            s += taid.ToString();
            i++;
            if (i > 10) { s += "..." + Environment.NewLine; break; }
        }
        // Colons and slashes from the current time text become underscores so that the text can be
        // used in a file name.
        string desktopFileName = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("TAIDReplacements_{0}.txt", DateTime.Now.ToString().Replace(':', '_').Replace('/', '_')));
        StreamWriter writer = new StreamWriter(desktopFileName);
        writer.Write(s);
        writer.Close();
        string message = string.Format("{0}{1}{1}{2}{1}{1}{3}", Misc.m765, Environment.NewLine, s, string.Format(Misc.m766, desktopFileName));
        MessageBox.Show(message, Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Shared by listBox1, listBox2 and listBox5, so a double-click on an entry acts like pressing
    /// Next.
    /// </summary>
    private void listBox3_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        buttonNext_Click(sender, e);
    }

    /// <summary>
    /// Only sets the flag. The run sees it at its next OnProgressEvent call, and DoEvents there is
    /// what lets this click be handled during a run.
    /// </summary>
    private void buttonBreak_Click(object sender, EventArgs e)
    {
        richTextBox1.Text += string.Format("\n\n>> {0} {1} <<\n\n", Misc.m093, DateTime.Now.ToLongTimeString());
        richTextBox1.Refresh();
        // Reset to false at the start of the next run in button1_Click.
        _flagBreakImporting = true;
    }

    private void listBox5_SelectedIndexChanged(object sender, EventArgs e)
    {
        buttonNext.Enabled = true;
    }

    /// <summary>
    /// Guards checkedListBox3_ItemCheck against re-entry, since SetItemChecked below raises
    /// ItemCheck for item 0 while this handler is still running.
    /// </summary>
    bool changingCheckState = false;
    /// <summary>
    /// Keeps item 1 of the export list dependent on item 0: item 0 cannot be unchecked while item 1
    /// is checked, and checking item 1 also checks item 0. The event is then forwarded to
    /// checkedListBox2_ItemCheck to update Next.
    /// </summary>
    private void checkedListBox3_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (changingCheckState) return;
        CheckedListBox box = (CheckedListBox)sender;
        changingCheckState = true;
        switch (e.Index)
        {
        case 0:
            if (e.NewValue == CheckState.Unchecked)
            {
                // The first item stays checked while the second one is checked
                if (box.GetItemChecked(1)) e.NewValue = CheckState.Checked;
            }
            break;
        case 1:
            if (e.NewValue == CheckState.Checked)
            {
                // Checking the second item also checks the first one
                box.SetItemChecked(0, true);
            }
            break;
        case 2:
            break;
        }
        changingCheckState = false;
        checkedListBox2_ItemCheck(sender, e);
    }

    /// <summary>
    /// ItemCheck fires before the change is applied, so CheckedItems still holds the old state and
    /// e.NewValue the coming one. Next is enabled when the item is being checked or something is
    /// already checked. It is disabled when the only checked item is being unchecked; for example,
    /// Count 1 with NewValue Unchecked leaves nothing checked.
    /// </summary>
    private void checkedListBox2_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (e.Index == 2 && e.NewValue == CheckState.Checked)
        {
            // Setting NewValue back to CurrentValue cancels checking item 2 while
            // DirectPR602LCDSupport is on.
            if (global::Dratara.Properties.Settings.Default.DirectPR602LCDSupport)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
        }
        buttonNext.Enabled = e.NewValue == CheckState.Checked || ((CheckedListBox)sender).CheckedItems.Count > 0;
        if (((CheckedListBox)sender).CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)
            buttonNext.Enabled = false;
    }

    /// <summary>
    /// checkedListBox1 uses the same Next-button rule, including the item-2 check.
    /// </summary>
    private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        checkedListBox2_ItemCheck(sender, e);
    }
}

}
