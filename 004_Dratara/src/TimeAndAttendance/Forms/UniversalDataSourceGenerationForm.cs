/*
 * Lets an operator choose a time period and employee groups, then writes a set of XML data files
 * through UniversalDSManager. The constructor fills the group list with the groups the current
 * operator may see and makes sure the given OleDb connection is open; closing the form closes it
 * again. The generate click derives five file names from the target file name, gathers group IDs,
 * employee rows and custom field names, and hands them to the manager together with a delegate
 * bound to ShowProgress. ShowProgress updates the bar and labels, pumps messages so a click on
 * button1 can set the stop flag, and passes that flag back by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
	public class UniversalDataSourceGenerationForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button generateButton;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox groupBox1;
		private Dratara.TimeAndAttendance.TimePeriodFilter timePeriodFilter1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckedListBox checkedListBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ProgressBar progressBar1;
		private Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter employeeGroupsTableAdapter;
		private System.Windows.Forms.Label progressMsg;
		private System.Windows.Forms.Label progrTxt;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stop flag: button1 sets it, each generation resets it, and ShowProgress copies it into
		/// its by-reference argument.
		/// </summary>
		private bool _breakProgress = false;
		private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
		private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport2;
		private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport3;
		private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport4;
		private Dratara.TimeAndAttendance.Reports.EmployeesReportFilter _filter;
		/// <summary>
		/// Set while item 0 checks or unchecks all other items, so the ItemCheck events raised by
		/// those calls return at once.
		/// </summary>
		private bool _checkingAll=false;
		private Dratara.TimeAndAttendance.DataSets.ReportWHProgressEvent _progress;
		/// <summary>
		/// Holds the last manager created; ShowProgress reads its XMLArchive value for the
		/// completion message.
		/// </summary>
		private UniversalDSManager _uvds = null;
		private System.Data.OleDb.OleDbConnection _dbcon;
		private int _progrValue = 0;
		private string _filename;

		public UniversalDataSourceGenerationForm(System.Data.OleDb.OleDbConnection dbcon, string fname)
		{
			InitializeComponent();
			_filename = fname;
			_progress=new Dratara.TimeAndAttendance.DataSets.ReportWHProgressEvent(ShowProgress);
			// Runs after InitializeComponent because it appends to checkedListBox2, which must
			// already exist.
			FillGroups(MainForm.OperatorPermissions.GetGroupListForOperator(MainForm.OperatorID));
			_dbcon = dbcon;
			// When the connection is closed, opening is tried once as is, then again with the main
			// form's connection string; a second failure propagates out of the constructor.
			if (_dbcon.State != System.Data.ConnectionState.Open)
			{
				try
				{
					_dbcon.Open();
				}
				catch
				{
					_dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
					_dbcon.Open();
				}
			}
		}

		public int GetProgress
		{
			get
			{
				return _progrValue;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The period values set here are replaced by timePeriodFilter1_Load when the filter loads.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UniversalDataSourceGenerationForm));
			this.generateButton = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.timePeriodFilter1 = new Dratara.TimeAndAttendance.TimePeriodFilter();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkedListBox2 = new System.Windows.Forms.CheckedListBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.progrTxt = new System.Windows.Forms.Label();
			this.progressMsg = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.button1 = new System.Windows.Forms.Button();
			this.employeeGroupsTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
			this.cachedWorkHistoryDisagreementReport1 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
			this.cachedWorkHistoryDisagreementReport2 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
			this.cachedWorkHistoryDisagreementReport3 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
			this.cachedWorkHistoryDisagreementReport4 = new Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// generateButton
			// 
			resources.ApplyResources(this.generateButton, "generateButton");
			this.generateButton.Name = "generateButton";
			this.generateButton.UseVisualStyleBackColor = true;
			this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.timePeriodFilter1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// timePeriodFilter1
			// 
			this.timePeriodFilter1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.timePeriodFilter1.FromTime = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
			resources.ApplyResources(this.timePeriodFilter1, "timePeriodFilter1");
			this.timePeriodFilter1.MaxDateTime = new System.DateTime(2050, 1, 1, 0, 0, 0, 0);
			this.timePeriodFilter1.MinDateTime = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.timePeriodFilter1.Name = "timePeriodFilter1";
			this.timePeriodFilter1.ToTime = new System.DateTime(2014, 1, 31, 23, 59, 59, 0);
			this.timePeriodFilter1.Load += new System.EventHandler(this.timePeriodFilter1_Load);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkedListBox2);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// checkedListBox2
			// 
			this.checkedListBox2.CheckOnClick = true;
			this.checkedListBox2.FormattingEnabled = true;
			this.checkedListBox2.Items.AddRange(new object[] {
			resources.GetString("checkedListBox2.Items")});
			resources.ApplyResources(this.checkedListBox2, "checkedListBox2");
			this.checkedListBox2.Name = "checkedListBox2";
			this.checkedListBox2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox2_ItemCheck);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.progrTxt);
			this.groupBox3.Controls.Add(this.progressMsg);
			this.groupBox3.Controls.Add(this.progressBar1);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// progrTxt
			// 
			resources.ApplyResources(this.progrTxt, "progrTxt");
			this.progrTxt.Name = "progrTxt";
			// 
			// progressMsg
			// 
			resources.ApplyResources(this.progressMsg, "progressMsg");
			this.progressMsg.Name = "progressMsg";
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// employeeGroupsTableAdapter
			// 
			this.employeeGroupsTableAdapter.ClearBeforeFill = true;
			// 
			// UniversalDataSourceGenerationForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.generateButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "UniversalDataSourceGenerationForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UniversalDataSourceGenerationForm_FormClosed);
			this.Load += new System.EventHandler(this.UniversalDataSourceGenerationForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region ProgressForm
		private void ShowProgress(int current,int count,string newStatusText,bool addToListBox,ref bool breakProgress)
		{
			try
			{
				double maxProgressBarValue=0;
				// Percent is current over count, truncated: current 4 and count 9 give 44.4, shown
				// as 44; a count of zero keeps the bar at 0.
				if (count>0) maxProgressBarValue=((double)current / count) * 100;
				// The step numbers are shown one-based, so current 4 and count 9 display as
				// "[5/10]".
				progrTxt.Text =string.Format("[{0}/{1}]",current+1,count+1);
				progressBar1.Value = (int)maxProgressBarValue;
				progressMsg.Text=newStatusText;
				// Handing the flag back through the reference lets the caller see a stop request
				// made since the last step.
				breakProgress=_breakProgress;
				// Generation runs on the UI thread, so without this the stop button click and
				// repaints would not be processed until it ends.
				System.Windows.Forms.Application.DoEvents();

				// Completion is the step where current equals count and a status text is present,
				// for example current 9 with count 9; the first condition rules out current being
				// -1.
				if ((current+1>0)&&(current==count)&&(progressMsg.Text!=String.Empty))
				{
					MessageBox.Show(String.Format(Dratara.TimeAndAttendance.Strings.Misc.m649,_uvds.XMLArchive),Strings.Misc.m113,MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.Close();
				}
			}
			catch (UserBreakException)
			{
                progressMsg.Text=Strings.Misc.m543;
			}
		}
		#endregion

		

		private void generateButton_Click(object sender, System.EventArgs e)
		{
			// Disabled first so a second click cannot start a parallel run while messages are
			// pumped.
			generateButton.Enabled=false;
			if (_filename==string.Empty)
			{
				MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m846,Dratara.TimeAndAttendance.Strings.Misc.m113,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
			{
				bool Continue=true;
				// An existing target file needs an explicit Yes; No or Cancel leave generation
				// undone.
				if( System.IO.File.Exists(_filename) )
				{
					DialogResult Res = MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m847,Dratara.TimeAndAttendance.Strings.Misc.m113,MessageBoxButtons.YesNoCancel,MessageBoxIcon.Information);
					if (Res!=DialogResult.Yes)
					{
						Continue=false;
					}
				}

				if (Continue)
				{
					// Cuts the last extension plus the four characters before it, then appends
					// ".rt2.xml": "C:\out\data.rt2.xml" becomes "C:\out\data" plus ".rt2.xml". A
					// name with no dot, or with fewer than four characters before the last dot,
					// makes Substring throw.
					string fileForData=String.Format(@"{0}{1}",_filename.Substring(0,_filename.LastIndexOf('.')-4),".rt2.xml");
                    // Same cut on fileForData: "C:\out\data.rt2.xml" gives
                    // "C:\out\data.metric.rt2.xml"; the next three names follow the same pattern.
                    string fileForDataMetrics = String.Format(@"{0}.metric.rt2.xml", fileForData.Substring(0, fileForData.LastIndexOf('.') - 4));
					string fileForDataGroups =String.Format(@"{0}.groups.rt2.xml",fileForData.Substring(0,fileForData.LastIndexOf('.')-4));
					string fileForDataEmplGrps=String.Format(@"{0}.emplgrps.rt2.xml",fileForData.Substring(0,fileForData.LastIndexOf('.')-4));
					string fileForDataCustomFields=String.Format(@"{0}.custflds.rt2.xml",fileForData.Substring(0,fileForData.LastIndexOf('.')-4));
				
				
					try
					{
						_breakProgress=false;
						// A null list means nothing usable is checked, so the run stops with a
						// message.
						List<int> _groups = GetGroupsIDFilter();
						if (_groups==null)
						{
							MessageBox.Show(Strings.Misc.m650,Dratara.TimeAndAttendance.Strings.Misc.m113,MessageBoxButtons.OK,MessageBoxIcon.Information);
							generateButton.Enabled=false;
							return;
						};
						List<EmployeeData> _emplList=GetEmplDataFromCurrentDB(_groups);
                        // Can be null if reading the attendance types failed; it is passed to the
                        // manager as is.
                        CustomFieldNames _customFieldNames = GetCustomFieldNamesFromCurrentDB();
				
					
						generateButton.Enabled=false;
                        _uvds = new UniversalDSManager(_groups, _emplList, _customFieldNames, timePeriodFilter1.FromTime, timePeriodFilter1.ToTime, MainForm.DataFileName, MainForm.OperatorLogin,
                                                        fileForData, fileForDataMetrics, fileForDataGroups, fileForDataEmplGrps, fileForDataCustomFields, _progress, false, _dbcon);
						// Runs synchronously; the button is enabled again only after it returns
						// normally or is stopped.
						_uvds.GenerateUnivDS(MainForm.OperatorID);
						generateButton.Enabled=true;
					}
					catch(UserBreakException)
					{
						progressMsg.Text=Dratara.TimeAndAttendance.Strings.Misc.m543;
                        generateButton.Enabled = true;
					}
				}
			}
			
		}
        #region CustomFieldNames GetCustomFieldNamesFromCurrentDB

        /// <summary>
        /// Получает список из тех пользовательских полей, название которых было задано в таблице AttendanceTypes. Если в таблице записей не было, поле возвращается пустым.
        /// </summary>
        private CustomFieldNames GetCustomFieldNamesFromCurrentDB()
        {
            CustomFieldNames returnvalue = new CustomFieldNames();
            try
            {
                Connection.CheckConnectionString();

                AttendanceTypesViewDataSet.AttendanceTypesDataTable _customFields = new AttendanceTypesViewDataSet.AttendanceTypesDataTable();
                AttendanceTypesViewDataSet.GetAttendanceTypesTableAdapter(_dbcon).Fill(_customFields);
                foreach (AttendanceTypesViewDataSet.AttendanceTypesRow _currentCustomField in _customFields)
                {
                    // Rows without a predefined code are skipped, and codes other than US1 to US5
                    // are ignored; a later row with the same code overwrites an earlier name.
                    if (_currentCustomField.IsPredefinedCodeNull()) continue;
                    else if (_currentCustomField.PredefinedCode == "US1") returnvalue.Custom1 = _currentCustomField.Name;
                    else if (_currentCustomField.PredefinedCode == "US2") returnvalue.Custom2 = _currentCustomField.Name;
                    else if (_currentCustomField.PredefinedCode == "US3") returnvalue.Custom3 = _currentCustomField.Name;
                    else if (_currentCustomField.PredefinedCode == "US4") returnvalue.Custom4 = _currentCustomField.Name;
                    else if (_currentCustomField.PredefinedCode == "US5") returnvalue.Custom5 = _currentCustomField.Name;
                }

                return returnvalue;
            }
            catch
            {
                // Any exception, including from the connection check, yields null rather than a
                // partly filled object.
                return null;
            }
            finally
            {
            }

                    
        }
        #endregion

        #region List<EmployeeData> GetEmplDataFromCurrentDB
        /// <summary>
        /// Loads the whole assignment table and keeps rows whose group is in grps; an employee
        /// assigned to two selected groups yields one entry per group.
        /// </summary>
        private List<EmployeeData> GetEmplDataFromCurrentDB(List<int> grps)
        {
            EmplGroupsDataSet.EmplGroupAssignmentDataTable _emplAssignment = new EmplGroupsDataSet.EmplGroupAssignmentDataTable();
            EmplGroupsDataSet.GetEmplGroupAssignmentTableAdapter(_dbcon).Fill(_emplAssignment);

            List<EmployeeData> _emplDataList = new List<EmployeeData>();
            EmployeeData _data;
            foreach (EmplGroupsDataSet.EmplGroupAssignmentRow _oneRow in _emplAssignment)
            {
                if (grps.Contains(_oneRow.EmployeeGroupID))
                {
                    _data =new EmployeeData( _oneRow.EmployeeID, _oneRow.EmployeeGroupID, _oneRow.FirstName, _oneRow.LastName,_oneRow.EmployeeTAID);
                    _emplDataList.Add(_data);
                }
            }
            return _emplDataList;
        }
        #endregion

        #region Fill Groups
        private void FillGroups(List<int> groupsVisible)
        {
			
			// Uses the main form's connection string, not the connection passed to the
			// constructor.
			employeeGroupsTableAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
			EmplGroupsDataSet.EmployeeGroupsDataTable dt=employeeGroupsTableAdapter.GetData();
			ReportWizardForm.GroupItem item;
			EmplGroupsDataSet.EmployeeGroupsRow dr;
            foreach (EmplGroupsDataSet.EmployeeGroupsRow dr_loopVariable in dt)
            {
                dr = dr_loopVariable;
                // Only groups in the operator's permitted list are added, after the designer's
                // first item that serves as the select-all entry.
                if (groupsVisible.Contains(dr.EmployeeGroupID))
                {
                    item = new ReportWizardForm.GroupItem(dr.Name, dr.EmployeeGroupID);
                    checkedListBox2.Items.Add(item);
                }
            }
			
		}//FillGroups

        #endregion

        #region List<int> GetGroupsIDFilter
        private List<int> GetGroupsIDFilter()
		{
			// Returns null when no item is checked or when _filter is not All.
			if (checkedListBox2.CheckedItems.Count==0||_filter!=EmployeesReportFilter.All)
				return null;
			else
			{
				List<int> idGrps=new List<int>();
				ReportWizardForm.GroupItem tmpItem;
                foreach (object checked_loopVariable in checkedListBox2.CheckedItems)
                {
                    // Item 0 is a plain string, so the as-cast yields null and the select-all
                    // entry adds no ID.
                    tmpItem = checked_loopVariable as ReportWizardForm.GroupItem;
                    if (tmpItem != null) idGrps.Add(tmpItem.GroupID);
                }
				return idGrps;
			}
		}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void checkedListBox2_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the state changes, so CheckedItems does not yet include the
			// pending change.
			if (_checkingAll) 
				return;
			if (e.Index==0)
			{
				_checkingAll=true;
				bool check=(e.NewValue==CheckState.Checked);
				// Starts at 1 so the select-all item itself is not toggled again.
				for (int i=1;i<checkedListBox2.Items.Count;i++)
					checkedListBox2.SetItemChecked(i,check);
				_checkingAll=false;
				generateButton.Enabled = check;
			}
			else
			{
                // Enabled when this item is being checked or anything is already checked.
                generateButton.Enabled = (e.NewValue == CheckState.Checked) || (((CheckedListBox)sender).CheckedItems.Count > 0);
                // Unchecking the only checked item leaves nothing selected: a count of 1 with a
                // new value of Unchecked disables the button.
                if ((((CheckedListBox)sender).CheckedItems.Count == 1) && (e.NewValue == CheckState.Unchecked)) generateButton.Enabled = false;
			}
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
			_breakProgress=true;
		}

        private void UniversalDataSourceGenerationForm_Load(object sender, EventArgs e)
        {
            // Stays disabled until a group is checked through checkedListBox2_ItemCheck.
            generateButton.Enabled = false;
            // Replaces the designer text of the select-all entry with a localized string.
            checkedListBox2.Items[0] = Dratara.TimeAndAttendance.Strings.Misc.m835;
        }

        private void timePeriodFilter1_Load(object sender, EventArgs e)
        {
            try
            {
                // The period comes from saved settings; any exception falls back to a span from
                // one month before now to one month after.
                timePeriodFilter1.FromTime = Dratara.Properties.Settings.Default.CalcDateTimePeriodBegin;
                timePeriodFilter1.ToTime = Dratara.Properties.Settings.Default.CalcDateTimePeriodEnd;
            }
            catch
            {
                timePeriodFilter1.ToTime = DateTime.Now.AddMonths(1);
                timePeriodFilter1.FromTime = DateTime.Now.AddMonths(-1);
            }
        }

		private void UniversalDataSourceGenerationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Also closes a connection the caller passed in already open.
			if (_dbcon.State == System.Data.ConnectionState.Open)
			{
				_dbcon.Close();
			}
		}
	}
}
