namespace Dratara.TimeAndAttendance.Forms
{
    partial class IndividualEmployeeWorkHistoryCard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndividualEmployeeWorkHistoryCard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.tAIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firstNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.employeeListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emplListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.individualEmployeeWorkHistoryDataSet1 = new Dratara.TimeAndAttendance.DataSets.IndividualEmployeeWorkHistoryDataSet();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.FilterGrpBx = new System.Windows.Forms.GroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.availableColumnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.headerControl2 = new Dratara.Windows.Forms.HeaderControl();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ev_Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbsenceColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weekday_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comment_Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.entry_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exit_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfTimePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfCalcTimePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfLateComing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT1ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT1Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT2Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT2ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT3Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT3ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT4Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT4ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT5Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfOT5ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfEarlyExit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfNightPeriodTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfNightPeriodToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfDutyTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfDutyToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfWorkOnDayOffToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfWorkOnDayOffTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfSunAndHolidayPeriodTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfSunAndHolidayPeriodToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfBreakfastPeriodTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfBreakfastPeriodToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser1Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser1ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser2Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser2ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser3Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser3ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser4Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser4ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser5Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfUser5ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfSickLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfAbsenceWithoutExcuse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfVacationLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sum_OfLeaveOnDemand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overtimes_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overtimes_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.EvDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Entry = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfCalcTimePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfLateComing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT1_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SumaOfOT1_ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfEarlyExit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfNightPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfNightPeriodToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfDutyTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfDutyToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfWorkOnDayOffToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfSunAndHolidayPeriodTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfSunAndHolidayPeriodToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser1Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser1ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser2Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser2ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser3Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser3ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser4Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser4ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser5Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfUser5ToWorkTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfSickLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfAbsenceWithoutExcuse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfVacationLeave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sumOfLeaveOnDemand = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.universalReportHeadersDataSet1 = new Dratara.TimeAndAttendance.DataSets.UniversalReportHeadersDataSet();
            this.headerControl1 = new Dratara.Windows.Forms.HeaderControl();
            this.dataGridViewPrint1 = new DataGridViewPrint();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualEmployeeWorkHistoryDataSet1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.FilterGrpBx.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalReportHeadersDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer7
            // 
            resources.ApplyResources(this.splitContainer7, "splitContainer7");
            this.splitContainer7.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.dataGridView2);
            resources.ApplyResources(this.splitContainer7.Panel1, "splitContainer7.Panel1");
            // 
            // splitContainer7.Panel2
            // 
            resources.ApplyResources(this.splitContainer7.Panel2, "splitContainer7.Panel2");
            this.splitContainer7.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer7_Panel2_Paint);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            this.dataGridView2.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tAIDDataGridViewTextBoxColumn,
            this.firstNameDataGridViewTextBoxColumn,
            this.lastNameDataGridViewTextBoxColumn,
            this.GroupName});
            this.dataGridView2.DataSource = this.employeeListBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            // 
            // tAIDDataGridViewTextBoxColumn
            // 
            this.tAIDDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.tAIDDataGridViewTextBoxColumn.DataPropertyName = "TAID";
            resources.ApplyResources(this.tAIDDataGridViewTextBoxColumn, "tAIDDataGridViewTextBoxColumn");
            this.tAIDDataGridViewTextBoxColumn.Name = "tAIDDataGridViewTextBoxColumn";
            this.tAIDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // firstNameDataGridViewTextBoxColumn
            // 
            this.firstNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.firstNameDataGridViewTextBoxColumn.DataPropertyName = "FirstName";
            resources.ApplyResources(this.firstNameDataGridViewTextBoxColumn, "firstNameDataGridViewTextBoxColumn");
            this.firstNameDataGridViewTextBoxColumn.Name = "firstNameDataGridViewTextBoxColumn";
            this.firstNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // lastNameDataGridViewTextBoxColumn
            // 
            this.lastNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.lastNameDataGridViewTextBoxColumn.DataPropertyName = "LastName";
            resources.ApplyResources(this.lastNameDataGridViewTextBoxColumn, "lastNameDataGridViewTextBoxColumn");
            this.lastNameDataGridViewTextBoxColumn.Name = "lastNameDataGridViewTextBoxColumn";
            this.lastNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // GroupName
            // 
            this.GroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.GroupName.DataPropertyName = "GroupName";
            resources.ApplyResources(this.GroupName, "GroupName");
            this.GroupName.Name = "GroupName";
            this.GroupName.ReadOnly = true;
            // 
            // employeeListBindingSource
            // 
            this.employeeListBindingSource.DataSource = this.emplListBindingSource;
            this.employeeListBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.employeeListBindingSource_BindingComplete);
            this.employeeListBindingSource.CurrentChanged += new System.EventHandler(this.emplListBindingSource_CurrentChanged);
            // 
            // emplListBindingSource
            // 
            this.emplListBindingSource.DataSource = this.individualEmployeeWorkHistoryDataSet1.EmployeeList;
            this.emplListBindingSource.Position = 0;
            // 
            // individualEmployeeWorkHistoryDataSet1
            // 
            this.individualEmployeeWorkHistoryDataSet1.DataSetName = "IndividualEmployeeWorkHistoryDataSet";
            this.individualEmployeeWorkHistoryDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer5);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.FilterGrpBx);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer7);
            this.groupBox1.Controls.Add(this.bindingNavigator1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BindingSource = this.employeeListBindingSource;
            this.bindingNavigator1.CountItem = this.bindingNavigatorCountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.toolStripButton1});
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.bindingNavigatorPositionItem;
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            resources.ApplyResources(this.bindingNavigatorSeparator2, "bindingNavigatorSeparator2");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // FilterGrpBx
            // 
            this.FilterGrpBx.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.FilterGrpBx, "FilterGrpBx");
            this.FilterGrpBx.Name = "FilterGrpBx";
            this.FilterGrpBx.TabStop = false;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.button2);
            this.splitContainer2.Panel2.Controls.Add(this.button1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.splitContainer4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.availableColumnsCheckedListBox);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.linkLabel2);
            this.splitContainer4.Panel2.Controls.Add(this.linkLabel1);
            // 
            // availableColumnsCheckedListBox
            // 
            this.availableColumnsCheckedListBox.CheckOnClick = true;
            resources.ApplyResources(this.availableColumnsCheckedListBox, "availableColumnsCheckedListBox");
            this.availableColumnsCheckedListBox.FormattingEnabled = true;
            this.availableColumnsCheckedListBox.Items.AddRange(new object[] {
            resources.GetString("availableColumnsCheckedListBox.Items")});
            this.availableColumnsCheckedListBox.Name = "availableColumnsCheckedListBox";
            this.availableColumnsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.availableColumnsCheckedListBox_ItemCheck);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton2.Image = global::Dratara.TimeAndAttendance.Properties.Resources.PrintHS;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.headerControl2);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            // 
            // headerControl2
            // 
            this.headerControl2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl2.ButtonCloseVisible = false;
            resources.ApplyResources(this.headerControl2, "headerControl2");
            this.headerControl2.HeaderImage = null;
            this.headerControl2.Name = "headerControl2";
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.label1);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ev_Date,
            this.AbsenceColor,
            this.TAID,
            this.weekday_name,
            this.comment_Code,
            this.entry_Time,
            this.exit_Time,
            this.sum_OfTimePeriod,
            this.sum_OfCalcTimePeriod,
            this.sum_OfLateComing,
            this.sum_OfOT1ToWorkTime,
            this.sum_OfOT1Total,
            this.sum_OfOT2Total,
            this.sum_OfOT2ToWorkTime,
            this.sum_OfOT3Total,
            this.sum_OfOT3ToWorkTime,
            this.sum_OfOT4Total,
            this.sum_OfOT4ToWorkTime,
            this.sum_OfOT5Total,
            this.sum_OfOT5ToWorkTime,
            this.sum_OfEarlyExit,
            this.sum_OfNightPeriodTotal,
            this.sum_OfNightPeriodToWorkTime,
            this.sum_OfDutyTotal,
            this.sum_OfDutyToWorkTime,
            this.sum_OfWorkOnDayOffToWorkTime,
            this.sum_OfWorkOnDayOffTotal,
            this.sum_OfSunAndHolidayPeriodTotal,
            this.sum_OfSunAndHolidayPeriodToWorkTime,
            this.sum_OfBreakfastPeriodTotal,
            this.sum_OfBreakfastPeriodToWorkTime,
            this.sum_OfUser1Total,
            this.sum_OfUser1ToWorkTime,
            this.sum_OfUser2Total,
            this.sum_OfUser2ToWorkTime,
            this.sum_OfUser3Total,
            this.sum_OfUser3ToWorkTime,
            this.sum_OfUser4Total,
            this.sum_OfUser4ToWorkTime,
            this.sum_OfUser5Total,
            this.sum_OfUser5ToWorkTime,
            this.sum_OfSickLeave,
            this.sum_OfAbsenceWithoutExcuse,
            this.sum_OfVacationLeave,
            this.sum_OfLeaveOnDemand,
            this.overtimes_Total,
            this.overtimes_ToWorkTime});
            this.dataGridView1.DataSource = this.bindingSource1;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.RegionChanged += new System.EventHandler(this.dataGridView1_RegionChanged);
            // 
            // ev_Date
            // 
            this.ev_Date.DataPropertyName = "EvDate";
            resources.ApplyResources(this.ev_Date, "ev_Date");
            this.ev_Date.Name = "ev_Date";
            this.ev_Date.ReadOnly = true;
            // 
            // AbsenceColor
            // 
            this.AbsenceColor.DataPropertyName = "AbsenceColor";
            this.AbsenceColor.Name = "AbsenceColor";
            this.AbsenceColor.ReadOnly = true;
            resources.ApplyResources(this.AbsenceColor, "AbsenceColor");
            // 
            // TAID
            // 
            this.TAID.DataPropertyName = "TAID";
            resources.ApplyResources(this.TAID, "TAID");
            this.TAID.Name = "TAID";
            this.TAID.ReadOnly = true;
            // 
            // weekday_name
            // 
            this.weekday_name.DataPropertyName = "EvDate";
            resources.ApplyResources(this.weekday_name, "weekday_name");
            this.weekday_name.Name = "weekday_name";
            this.weekday_name.ReadOnly = true;
            // 
            // comment_Code
            // 
            this.comment_Code.DataPropertyName = "CommentCode";
            resources.ApplyResources(this.comment_Code, "comment_Code");
            this.comment_Code.Name = "comment_Code";
            this.comment_Code.ReadOnly = true;
            // 
            // entry_Time
            // 
            this.entry_Time.DataPropertyName = "Entry";
            dataGridViewCellStyle7.Format = "t";
            this.entry_Time.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.entry_Time, "entry_Time");
            this.entry_Time.Name = "entry_Time";
            this.entry_Time.ReadOnly = true;
            // 
            // exit_Time
            // 
            this.exit_Time.DataPropertyName = "Exit";
            dataGridViewCellStyle8.Format = "t";
            this.exit_Time.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.exit_Time, "exit_Time");
            this.exit_Time.Name = "exit_Time";
            this.exit_Time.ReadOnly = true;
            // 
            // sum_OfTimePeriod
            // 
            this.sum_OfTimePeriod.DataPropertyName = "SumaOfTimePeriod";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sum_OfTimePeriod.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.sum_OfTimePeriod, "sum_OfTimePeriod");
            this.sum_OfTimePeriod.Name = "sum_OfTimePeriod";
            this.sum_OfTimePeriod.ReadOnly = true;
            // 
            // sum_OfCalcTimePeriod
            // 
            this.sum_OfCalcTimePeriod.DataPropertyName = "SumaOfCalcTimePeriod";
            resources.ApplyResources(this.sum_OfCalcTimePeriod, "sum_OfCalcTimePeriod");
            this.sum_OfCalcTimePeriod.Name = "sum_OfCalcTimePeriod";
            this.sum_OfCalcTimePeriod.ReadOnly = true;
            // 
            // sum_OfLateComing
            // 
            this.sum_OfLateComing.DataPropertyName = "SumaOfLateComing";
            resources.ApplyResources(this.sum_OfLateComing, "sum_OfLateComing");
            this.sum_OfLateComing.Name = "sum_OfLateComing";
            this.sum_OfLateComing.ReadOnly = true;
            // 
            // sum_OfOT1ToWorkTime
            // 
            this.sum_OfOT1ToWorkTime.DataPropertyName = "SumaOfOT1_ToWorkTime";
            resources.ApplyResources(this.sum_OfOT1ToWorkTime, "sum_OfOT1ToWorkTime");
            this.sum_OfOT1ToWorkTime.Name = "sum_OfOT1ToWorkTime";
            this.sum_OfOT1ToWorkTime.ReadOnly = true;
            // 
            // sum_OfOT1Total
            // 
            this.sum_OfOT1Total.DataPropertyName = "SumaOfOT1_Total";
            resources.ApplyResources(this.sum_OfOT1Total, "sum_OfOT1Total");
            this.sum_OfOT1Total.Name = "sum_OfOT1Total";
            this.sum_OfOT1Total.ReadOnly = true;
            // 
            // sum_OfOT2Total
            // 
            this.sum_OfOT2Total.DataPropertyName = "SumaOfOT2_Total";
            resources.ApplyResources(this.sum_OfOT2Total, "sum_OfOT2Total");
            this.sum_OfOT2Total.Name = "sum_OfOT2Total";
            this.sum_OfOT2Total.ReadOnly = true;
            // 
            // sum_OfOT2ToWorkTime
            // 
            this.sum_OfOT2ToWorkTime.DataPropertyName = "SumaOfOT2_ToWorkTime";
            resources.ApplyResources(this.sum_OfOT2ToWorkTime, "sum_OfOT2ToWorkTime");
            this.sum_OfOT2ToWorkTime.Name = "sum_OfOT2ToWorkTime";
            this.sum_OfOT2ToWorkTime.ReadOnly = true;
            // 
            // sum_OfOT3Total
            // 
            this.sum_OfOT3Total.DataPropertyName = "SumaOfOT3_Total";
            resources.ApplyResources(this.sum_OfOT3Total, "sum_OfOT3Total");
            this.sum_OfOT3Total.Name = "sum_OfOT3Total";
            this.sum_OfOT3Total.ReadOnly = true;
            // 
            // sum_OfOT3ToWorkTime
            // 
            this.sum_OfOT3ToWorkTime.DataPropertyName = "SumaOfOT3_ToWorkTime";
            resources.ApplyResources(this.sum_OfOT3ToWorkTime, "sum_OfOT3ToWorkTime");
            this.sum_OfOT3ToWorkTime.Name = "sum_OfOT3ToWorkTime";
            this.sum_OfOT3ToWorkTime.ReadOnly = true;
            // 
            // sum_OfOT4Total
            // 
            this.sum_OfOT4Total.DataPropertyName = "SumaOfOT4_Total";
            resources.ApplyResources(this.sum_OfOT4Total, "sum_OfOT4Total");
            this.sum_OfOT4Total.Name = "sum_OfOT4Total";
            this.sum_OfOT4Total.ReadOnly = true;
            // 
            // sum_OfOT4ToWorkTime
            // 
            this.sum_OfOT4ToWorkTime.DataPropertyName = "SumaOfOT4_ToWorkTime";
            resources.ApplyResources(this.sum_OfOT4ToWorkTime, "sum_OfOT4ToWorkTime");
            this.sum_OfOT4ToWorkTime.Name = "sum_OfOT4ToWorkTime";
            this.sum_OfOT4ToWorkTime.ReadOnly = true;
            // 
            // sum_OfOT5Total
            // 
            this.sum_OfOT5Total.DataPropertyName = "SumaOfOT5_Total";
            resources.ApplyResources(this.sum_OfOT5Total, "sum_OfOT5Total");
            this.sum_OfOT5Total.Name = "sum_OfOT5Total";
            this.sum_OfOT5Total.ReadOnly = true;
            // 
            // sum_OfOT5ToWorkTime
            // 
            this.sum_OfOT5ToWorkTime.DataPropertyName = "SumaOfOT5_ToWorkTime";
            resources.ApplyResources(this.sum_OfOT5ToWorkTime, "sum_OfOT5ToWorkTime");
            this.sum_OfOT5ToWorkTime.Name = "sum_OfOT5ToWorkTime";
            this.sum_OfOT5ToWorkTime.ReadOnly = true;
            // 
            // sum_OfEarlyExit
            // 
            this.sum_OfEarlyExit.DataPropertyName = "SumaOfEarlyExit";
            resources.ApplyResources(this.sum_OfEarlyExit, "sum_OfEarlyExit");
            this.sum_OfEarlyExit.Name = "sum_OfEarlyExit";
            this.sum_OfEarlyExit.ReadOnly = true;
            // 
            // sum_OfNightPeriodTotal
            // 
            this.sum_OfNightPeriodTotal.DataPropertyName = "SumaOfNightPeriod_Total";
            resources.ApplyResources(this.sum_OfNightPeriodTotal, "sum_OfNightPeriodTotal");
            this.sum_OfNightPeriodTotal.Name = "sum_OfNightPeriodTotal";
            this.sum_OfNightPeriodTotal.ReadOnly = true;
            // 
            // sum_OfNightPeriodToWorkTime
            // 
            this.sum_OfNightPeriodToWorkTime.DataPropertyName = "SumaOfNightPeriod_ToWorkTime";
            resources.ApplyResources(this.sum_OfNightPeriodToWorkTime, "sum_OfNightPeriodToWorkTime");
            this.sum_OfNightPeriodToWorkTime.Name = "sum_OfNightPeriodToWorkTime";
            this.sum_OfNightPeriodToWorkTime.ReadOnly = true;
            // 
            // sum_OfDutyTotal
            // 
            this.sum_OfDutyTotal.DataPropertyName = "SumaOfDuty_Total";
            resources.ApplyResources(this.sum_OfDutyTotal, "sum_OfDutyTotal");
            this.sum_OfDutyTotal.Name = "sum_OfDutyTotal";
            this.sum_OfDutyTotal.ReadOnly = true;
            // 
            // sum_OfDutyToWorkTime
            // 
            this.sum_OfDutyToWorkTime.DataPropertyName = "SumaOfDuty_ToWorkTime";
            resources.ApplyResources(this.sum_OfDutyToWorkTime, "sum_OfDutyToWorkTime");
            this.sum_OfDutyToWorkTime.Name = "sum_OfDutyToWorkTime";
            this.sum_OfDutyToWorkTime.ReadOnly = true;
            // 
            // sum_OfWorkOnDayOffToWorkTime
            // 
            this.sum_OfWorkOnDayOffToWorkTime.DataPropertyName = "SumaOfWorkOnDayOff_ToWorkTime";
            resources.ApplyResources(this.sum_OfWorkOnDayOffToWorkTime, "sum_OfWorkOnDayOffToWorkTime");
            this.sum_OfWorkOnDayOffToWorkTime.Name = "sum_OfWorkOnDayOffToWorkTime";
            this.sum_OfWorkOnDayOffToWorkTime.ReadOnly = true;
            // 
            // sum_OfWorkOnDayOffTotal
            // 
            this.sum_OfWorkOnDayOffTotal.DataPropertyName = "SumaOfWorkOnDayOff_Total";
            resources.ApplyResources(this.sum_OfWorkOnDayOffTotal, "sum_OfWorkOnDayOffTotal");
            this.sum_OfWorkOnDayOffTotal.Name = "sum_OfWorkOnDayOffTotal";
            this.sum_OfWorkOnDayOffTotal.ReadOnly = true;
            // 
            // sum_OfSunAndHolidayPeriodTotal
            // 
            this.sum_OfSunAndHolidayPeriodTotal.DataPropertyName = "SumaOfSunAndHolidayPeriod_Total";
            resources.ApplyResources(this.sum_OfSunAndHolidayPeriodTotal, "sum_OfSunAndHolidayPeriodTotal");
            this.sum_OfSunAndHolidayPeriodTotal.Name = "sum_OfSunAndHolidayPeriodTotal";
            this.sum_OfSunAndHolidayPeriodTotal.ReadOnly = true;
            // 
            // sum_OfSunAndHolidayPeriodToWorkTime
            // 
            this.sum_OfSunAndHolidayPeriodToWorkTime.DataPropertyName = "SumaOfSunAndHolidayPeriod_ToWorkTime";
            resources.ApplyResources(this.sum_OfSunAndHolidayPeriodToWorkTime, "sum_OfSunAndHolidayPeriodToWorkTime");
            this.sum_OfSunAndHolidayPeriodToWorkTime.Name = "sum_OfSunAndHolidayPeriodToWorkTime";
            this.sum_OfSunAndHolidayPeriodToWorkTime.ReadOnly = true;
            // 
            // sum_OfBreakfastPeriodTotal
            // 
            this.sum_OfBreakfastPeriodTotal.DataPropertyName = "SumaOfBreakfastPeriod_Total";
            resources.ApplyResources(this.sum_OfBreakfastPeriodTotal, "sum_OfBreakfastPeriodTotal");
            this.sum_OfBreakfastPeriodTotal.Name = "sum_OfBreakfastPeriodTotal";
            this.sum_OfBreakfastPeriodTotal.ReadOnly = true;
            // 
            // sum_OfBreakfastPeriodToWorkTime
            // 
            this.sum_OfBreakfastPeriodToWorkTime.DataPropertyName = "SumaOfBreakfastPeriod_ToWorkTime";
            resources.ApplyResources(this.sum_OfBreakfastPeriodToWorkTime, "sum_OfBreakfastPeriodToWorkTime");
            this.sum_OfBreakfastPeriodToWorkTime.Name = "sum_OfBreakfastPeriodToWorkTime";
            this.sum_OfBreakfastPeriodToWorkTime.ReadOnly = true;
            // 
            // sum_OfUser1Total
            // 
            this.sum_OfUser1Total.DataPropertyName = "SumaOfUser1_Total";
            resources.ApplyResources(this.sum_OfUser1Total, "sum_OfUser1Total");
            this.sum_OfUser1Total.Name = "sum_OfUser1Total";
            this.sum_OfUser1Total.ReadOnly = true;
            // 
            // sum_OfUser1ToWorkTime
            // 
            this.sum_OfUser1ToWorkTime.DataPropertyName = "SumaOfUser1_ToWorkTime";
            resources.ApplyResources(this.sum_OfUser1ToWorkTime, "sum_OfUser1ToWorkTime");
            this.sum_OfUser1ToWorkTime.Name = "sum_OfUser1ToWorkTime";
            this.sum_OfUser1ToWorkTime.ReadOnly = true;
            // 
            // sum_OfUser2Total
            // 
            this.sum_OfUser2Total.DataPropertyName = "SumaOfUser2_Total";
            resources.ApplyResources(this.sum_OfUser2Total, "sum_OfUser2Total");
            this.sum_OfUser2Total.Name = "sum_OfUser2Total";
            this.sum_OfUser2Total.ReadOnly = true;
            // 
            // sum_OfUser2ToWorkTime
            // 
            this.sum_OfUser2ToWorkTime.DataPropertyName = "SumaOfUser2_ToWorkTime";
            resources.ApplyResources(this.sum_OfUser2ToWorkTime, "sum_OfUser2ToWorkTime");
            this.sum_OfUser2ToWorkTime.Name = "sum_OfUser2ToWorkTime";
            this.sum_OfUser2ToWorkTime.ReadOnly = true;
            // 
            // sum_OfUser3Total
            // 
            this.sum_OfUser3Total.DataPropertyName = "SumaOfUser3_Total";
            resources.ApplyResources(this.sum_OfUser3Total, "sum_OfUser3Total");
            this.sum_OfUser3Total.Name = "sum_OfUser3Total";
            this.sum_OfUser3Total.ReadOnly = true;
            // 
            // sum_OfUser3ToWorkTime
            // 
            this.sum_OfUser3ToWorkTime.DataPropertyName = "SumaOfUser3_ToWorkTime";
            resources.ApplyResources(this.sum_OfUser3ToWorkTime, "sum_OfUser3ToWorkTime");
            this.sum_OfUser3ToWorkTime.Name = "sum_OfUser3ToWorkTime";
            this.sum_OfUser3ToWorkTime.ReadOnly = true;
            // 
            // sum_OfUser4Total
            // 
            this.sum_OfUser4Total.DataPropertyName = "SumaOfUser4_Total";
            resources.ApplyResources(this.sum_OfUser4Total, "sum_OfUser4Total");
            this.sum_OfUser4Total.Name = "sum_OfUser4Total";
            this.sum_OfUser4Total.ReadOnly = true;
            // 
            // sum_OfUser4ToWorkTime
            // 
            this.sum_OfUser4ToWorkTime.DataPropertyName = "SumaOfUser4_ToWorkTime";
            resources.ApplyResources(this.sum_OfUser4ToWorkTime, "sum_OfUser4ToWorkTime");
            this.sum_OfUser4ToWorkTime.Name = "sum_OfUser4ToWorkTime";
            this.sum_OfUser4ToWorkTime.ReadOnly = true;
            // 
            // sum_OfUser5Total
            // 
            this.sum_OfUser5Total.DataPropertyName = "SumaOfUser5_Total";
            resources.ApplyResources(this.sum_OfUser5Total, "sum_OfUser5Total");
            this.sum_OfUser5Total.Name = "sum_OfUser5Total";
            this.sum_OfUser5Total.ReadOnly = true;
            // 
            // sum_OfUser5ToWorkTime
            // 
            this.sum_OfUser5ToWorkTime.DataPropertyName = "SumaOfUser5_ToWorkTime";
            resources.ApplyResources(this.sum_OfUser5ToWorkTime, "sum_OfUser5ToWorkTime");
            this.sum_OfUser5ToWorkTime.Name = "sum_OfUser5ToWorkTime";
            this.sum_OfUser5ToWorkTime.ReadOnly = true;
            // 
            // sum_OfSickLeave
            // 
            this.sum_OfSickLeave.DataPropertyName = "SumaOfSickLeave";
            resources.ApplyResources(this.sum_OfSickLeave, "sum_OfSickLeave");
            this.sum_OfSickLeave.Name = "sum_OfSickLeave";
            this.sum_OfSickLeave.ReadOnly = true;
            // 
            // sum_OfAbsenceWithoutExcuse
            // 
            this.sum_OfAbsenceWithoutExcuse.DataPropertyName = "SumaOfAbsenceWithoutExcuse";
            resources.ApplyResources(this.sum_OfAbsenceWithoutExcuse, "sum_OfAbsenceWithoutExcuse");
            this.sum_OfAbsenceWithoutExcuse.Name = "sum_OfAbsenceWithoutExcuse";
            this.sum_OfAbsenceWithoutExcuse.ReadOnly = true;
            // 
            // sum_OfVacationLeave
            // 
            this.sum_OfVacationLeave.DataPropertyName = "SumaOfVacationLeave";
            resources.ApplyResources(this.sum_OfVacationLeave, "sum_OfVacationLeave");
            this.sum_OfVacationLeave.Name = "sum_OfVacationLeave";
            this.sum_OfVacationLeave.ReadOnly = true;
            // 
            // sum_OfLeaveOnDemand
            // 
            this.sum_OfLeaveOnDemand.DataPropertyName = "SumaOfLeaveOnDemand";
            resources.ApplyResources(this.sum_OfLeaveOnDemand, "sum_OfLeaveOnDemand");
            this.sum_OfLeaveOnDemand.Name = "sum_OfLeaveOnDemand";
            this.sum_OfLeaveOnDemand.ReadOnly = true;
            // 
            // overtimes_Total
            // 
            this.overtimes_Total.DataPropertyName = "OvertimesTotal";
            resources.ApplyResources(this.overtimes_Total, "overtimes_Total");
            this.overtimes_Total.Name = "overtimes_Total";
            this.overtimes_Total.ReadOnly = true;
            // 
            // overtimes_ToWorkTime
            // 
            this.overtimes_ToWorkTime.DataPropertyName = "OvertimesToWorkTime";
            resources.ApplyResources(this.overtimes_ToWorkTime, "overtimes_ToWorkTime");
            this.overtimes_ToWorkTime.Name = "overtimes_ToWorkTime";
            this.overtimes_ToWorkTime.ReadOnly = true;
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "IndividualDailyWorkRecord";
            this.bindingSource1.DataSource = this.individualEmployeeWorkHistoryDataSet1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // EvDate
            // 
            this.EvDate.DataPropertyName = "EvDate";
            resources.ApplyResources(this.EvDate, "EvDate");
            this.EvDate.Name = "EvDate";
            // 
            // Entry
            // 
            this.Entry.DataPropertyName = "Entry";
            dataGridViewCellStyle10.Format = "t";
            this.Entry.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.Entry, "Entry");
            this.Entry.Name = "Entry";
            // 
            // Exit
            // 
            this.Exit.DataPropertyName = "Exit";
            dataGridViewCellStyle11.Format = "t";
            this.Exit.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.Exit, "Exit");
            this.Exit.Name = "Exit";
            // 
            // CommentCode
            // 
            this.CommentCode.DataPropertyName = "CommentCode";
            resources.ApplyResources(this.CommentCode, "CommentCode");
            this.CommentCode.Name = "CommentCode";
            // 
            // timePeriod
            // 
            this.timePeriod.DataPropertyName = "SumaOfTimePeriod";
            resources.ApplyResources(this.timePeriod, "timePeriod");
            this.timePeriod.Name = "timePeriod";
            // 
            // SumaOfCalcTimePeriod
            // 
            this.SumaOfCalcTimePeriod.DataPropertyName = "SumaOfCalcTimePeriod";
            resources.ApplyResources(this.SumaOfCalcTimePeriod, "SumaOfCalcTimePeriod");
            this.SumaOfCalcTimePeriod.Name = "SumaOfCalcTimePeriod";
            // 
            // sumOfLateComing
            // 
            this.sumOfLateComing.DataPropertyName = "SumaOfLateComing";
            resources.ApplyResources(this.sumOfLateComing, "sumOfLateComing");
            this.sumOfLateComing.Name = "sumOfLateComing";
            // 
            // SumaOfOT1_Total
            // 
            this.SumaOfOT1_Total.DataPropertyName = "SumaOfOT1_Total";
            resources.ApplyResources(this.SumaOfOT1_Total, "SumaOfOT1_Total");
            this.SumaOfOT1_Total.Name = "SumaOfOT1_Total";
            // 
            // SumaOfOT1_ToWorkTime
            // 
            this.SumaOfOT1_ToWorkTime.DataPropertyName = "SumaOfOT1_ToWorkTime";
            resources.ApplyResources(this.SumaOfOT1_ToWorkTime, "SumaOfOT1_ToWorkTime");
            this.SumaOfOT1_ToWorkTime.Name = "SumaOfOT1_ToWorkTime";
            // 
            // sumOfEarlyExit
            // 
            this.sumOfEarlyExit.DataPropertyName = "SumaOfEarlyExit";
            resources.ApplyResources(this.sumOfEarlyExit, "sumOfEarlyExit");
            this.sumOfEarlyExit.Name = "sumOfEarlyExit";
            // 
            // sumOfNightPeriod
            // 
            this.sumOfNightPeriod.DataPropertyName = "SumaOfNightPeriod_Total";
            resources.ApplyResources(this.sumOfNightPeriod, "sumOfNightPeriod");
            this.sumOfNightPeriod.Name = "sumOfNightPeriod";
            // 
            // sumOfNightPeriodToWorkTime
            // 
            this.sumOfNightPeriodToWorkTime.DataPropertyName = "SumaOfNightPeriod_ToWorkTime";
            resources.ApplyResources(this.sumOfNightPeriodToWorkTime, "sumOfNightPeriodToWorkTime");
            this.sumOfNightPeriodToWorkTime.Name = "sumOfNightPeriodToWorkTime";
            // 
            // sumOfDutyTotal
            // 
            this.sumOfDutyTotal.DataPropertyName = "SumaOfDuty_Total";
            resources.ApplyResources(this.sumOfDutyTotal, "sumOfDutyTotal");
            this.sumOfDutyTotal.Name = "sumOfDutyTotal";
            // 
            // sumOfDutyToWorkTime
            // 
            this.sumOfDutyToWorkTime.DataPropertyName = "SumaOfDuty_ToWorkTime";
            resources.ApplyResources(this.sumOfDutyToWorkTime, "sumOfDutyToWorkTime");
            this.sumOfDutyToWorkTime.Name = "sumOfDutyToWorkTime";
            // 
            // sumOfWorkOnDayOffToWorkTime
            // 
            this.sumOfWorkOnDayOffToWorkTime.DataPropertyName = "SumaOfWorkOnDayOff_ToWorkTime";
            resources.ApplyResources(this.sumOfWorkOnDayOffToWorkTime, "sumOfWorkOnDayOffToWorkTime");
            this.sumOfWorkOnDayOffToWorkTime.Name = "sumOfWorkOnDayOffToWorkTime";
            // 
            // sumOfSunAndHolidayPeriodTotal
            // 
            this.sumOfSunAndHolidayPeriodTotal.DataPropertyName = "SumaOfSunAndHolidayPeriod_Total";
            resources.ApplyResources(this.sumOfSunAndHolidayPeriodTotal, "sumOfSunAndHolidayPeriodTotal");
            this.sumOfSunAndHolidayPeriodTotal.Name = "sumOfSunAndHolidayPeriodTotal";
            // 
            // sumOfSunAndHolidayPeriodToWorkTime
            // 
            this.sumOfSunAndHolidayPeriodToWorkTime.DataPropertyName = "SumaOfSunAndHolidayPeriod_ToWorkTime";
            resources.ApplyResources(this.sumOfSunAndHolidayPeriodToWorkTime, "sumOfSunAndHolidayPeriodToWorkTime");
            this.sumOfSunAndHolidayPeriodToWorkTime.Name = "sumOfSunAndHolidayPeriodToWorkTime";
            // 
            // sumOfUser1Total
            // 
            this.sumOfUser1Total.DataPropertyName = "SumaOfUser1_Total";
            resources.ApplyResources(this.sumOfUser1Total, "sumOfUser1Total");
            this.sumOfUser1Total.Name = "sumOfUser1Total";
            // 
            // sumOfUser1ToWorkTime
            // 
            this.sumOfUser1ToWorkTime.DataPropertyName = "SumaOfUser1_ToWorkTime";
            resources.ApplyResources(this.sumOfUser1ToWorkTime, "sumOfUser1ToWorkTime");
            this.sumOfUser1ToWorkTime.Name = "sumOfUser1ToWorkTime";
            // 
            // sumOfUser2Total
            // 
            this.sumOfUser2Total.DataPropertyName = "SumaOfUser2_Total";
            resources.ApplyResources(this.sumOfUser2Total, "sumOfUser2Total");
            this.sumOfUser2Total.Name = "sumOfUser2Total";
            // 
            // sumOfUser2ToWorkTime
            // 
            this.sumOfUser2ToWorkTime.DataPropertyName = "SumaOfUser2_ToWorkTime";
            resources.ApplyResources(this.sumOfUser2ToWorkTime, "sumOfUser2ToWorkTime");
            this.sumOfUser2ToWorkTime.Name = "sumOfUser2ToWorkTime";
            // 
            // sumOfUser3Total
            // 
            this.sumOfUser3Total.DataPropertyName = "SumaOfUser3_Total";
            resources.ApplyResources(this.sumOfUser3Total, "sumOfUser3Total");
            this.sumOfUser3Total.Name = "sumOfUser3Total";
            // 
            // sumOfUser3ToWorkTime
            // 
            this.sumOfUser3ToWorkTime.DataPropertyName = "SumaOfUser3_ToWorkTime";
            resources.ApplyResources(this.sumOfUser3ToWorkTime, "sumOfUser3ToWorkTime");
            this.sumOfUser3ToWorkTime.Name = "sumOfUser3ToWorkTime";
            // 
            // sumOfUser4Total
            // 
            this.sumOfUser4Total.DataPropertyName = "SumaOfUser4_Total";
            resources.ApplyResources(this.sumOfUser4Total, "sumOfUser4Total");
            this.sumOfUser4Total.Name = "sumOfUser4Total";
            // 
            // sumOfUser4ToWorkTime
            // 
            this.sumOfUser4ToWorkTime.DataPropertyName = "SumaOfUser4_ToWorkTime";
            resources.ApplyResources(this.sumOfUser4ToWorkTime, "sumOfUser4ToWorkTime");
            this.sumOfUser4ToWorkTime.Name = "sumOfUser4ToWorkTime";
            // 
            // sumOfUser5Total
            // 
            this.sumOfUser5Total.DataPropertyName = "SumaOfUser5_Total";
            resources.ApplyResources(this.sumOfUser5Total, "sumOfUser5Total");
            this.sumOfUser5Total.Name = "sumOfUser5Total";
            // 
            // sumOfUser5ToWorkTime
            // 
            this.sumOfUser5ToWorkTime.DataPropertyName = "SumaOfUser5_ToWorkTime";
            resources.ApplyResources(this.sumOfUser5ToWorkTime, "sumOfUser5ToWorkTime");
            this.sumOfUser5ToWorkTime.Name = "sumOfUser5ToWorkTime";
            // 
            // sumOfSickLeave
            // 
            this.sumOfSickLeave.DataPropertyName = "SumaOfSickLeave";
            resources.ApplyResources(this.sumOfSickLeave, "sumOfSickLeave");
            this.sumOfSickLeave.Name = "sumOfSickLeave";
            // 
            // sumOfAbsenceWithoutExcuse
            // 
            this.sumOfAbsenceWithoutExcuse.DataPropertyName = "SumaOfAbsenceWithoutExcuse";
            resources.ApplyResources(this.sumOfAbsenceWithoutExcuse, "sumOfAbsenceWithoutExcuse");
            this.sumOfAbsenceWithoutExcuse.Name = "sumOfAbsenceWithoutExcuse";
            // 
            // sumOfVacationLeave
            // 
            this.sumOfVacationLeave.DataPropertyName = "SumaOfVacationLeave";
            resources.ApplyResources(this.sumOfVacationLeave, "sumOfVacationLeave");
            this.sumOfVacationLeave.Name = "sumOfVacationLeave";
            // 
            // sumOfLeaveOnDemand
            // 
            this.sumOfLeaveOnDemand.DataPropertyName = "SumaOfLeaveOnDemand";
            resources.ApplyResources(this.sumOfLeaveOnDemand, "sumOfLeaveOnDemand");
            this.sumOfLeaveOnDemand.Name = "sumOfLeaveOnDemand";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // universalReportHeadersDataSet1
            // 
            this.universalReportHeadersDataSet1.DataSetName = "UniversalReportHeadersDataSet";
            this.universalReportHeadersDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl1.ButtonCloseVisible = false;
            resources.ApplyResources(this.headerControl1, "headerControl1");
            this.headerControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("headerControl1.HeaderImage")));
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.headerControl1_Paint);
            // 
            // dataGridViewPrint1
            // 
            this.dataGridViewPrint1.ColumnAccompaniedWithRealDBValues = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnAccompaniedWithRealDBValues")));
            resources.ApplyResources(this.dataGridViewPrint1, "dataGridViewPrint1");
            this.dataGridViewPrint1.ColumnsExcluded = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnsExcluded")));
            this.dataGridViewPrint1.ColumnWidths = ((System.Collections.Generic.List<int>)(resources.GetObject("dataGridViewPrint1.ColumnWidths")));
            this.dataGridViewPrint1.NoRowPerPage = 22D;
            this.dataGridViewPrint1.ReportDataView = this.dataGridView1;
            this.dataGridViewPrint1.RowHeight = 30;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // IndividualEmployeeWorkHistoryCard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.headerControl1);
            this.Name = "IndividualEmployeeWorkHistoryCard";
            this.Load += new System.EventHandler(this.IndividualEmployeeWorkHistoryCard_Load);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.employeeListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.individualEmployeeWorkHistoryDataSet1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.FilterGrpBx.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            this.splitContainer4.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.Panel2.PerformLayout();
            this.splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.universalReportHeadersDataSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Dratara.TimeAndAttendance.DataSets.IndividualEmployeeWorkHistoryDataSet individualEmployeeWorkHistoryDataSet1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private Dratara.Windows.Forms.HeaderControl headerControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.GroupBox FilterGrpBx;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.CheckedListBox availableColumnsCheckedListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn EvDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Entry;
        private System.Windows.Forms.DataGridViewTextBoxColumn Exit;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn timePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfCalcTimePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfLateComing;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT1_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn SumaOfOT1_ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfEarlyExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfNightPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfNightPeriodToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfDutyTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfDutyToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfWorkOnDayOffToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfSunAndHolidayPeriodTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfSunAndHolidayPeriodToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser1Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser1ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser2Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser2ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser3Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser3ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser4Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser4ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser5Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfUser5ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfSickLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfAbsenceWithoutExcuse;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfVacationLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn sumOfLeaveOnDemand;
        private Dratara.TimeAndAttendance.DataSets.UniversalReportHeadersDataSet universalReportHeadersDataSet1;
        private DataGridViewPrint dataGridViewPrint1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.BindingSource employeeListBindingSource;
        private System.Windows.Forms.BindingSource emplListBindingSource;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.DataGridView dataGridView1;
        private Dratara.Windows.Forms.HeaderControl headerControl2;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.DataGridViewTextBoxColumn tAIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn firstNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ev_Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbsenceColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn TAID;
        private System.Windows.Forms.DataGridViewTextBoxColumn weekday_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn comment_Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn entry_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn exit_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfTimePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfCalcTimePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfLateComing;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT1ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT1Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT2Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT2ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT3Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT3ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT4Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT4ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT5Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfOT5ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfEarlyExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfNightPeriodTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfNightPeriodToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfDutyTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfDutyToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfWorkOnDayOffToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfWorkOnDayOffTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfSunAndHolidayPeriodTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfSunAndHolidayPeriodToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfBreakfastPeriodTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfBreakfastPeriodToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser1Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser1ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser2Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser2ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser3Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser3ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser4Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser4ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser5Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfUser5ToWorkTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfSickLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfAbsenceWithoutExcuse;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfVacationLeave;
        private System.Windows.Forms.DataGridViewTextBoxColumn sum_OfLeaveOnDemand;
        private System.Windows.Forms.DataGridViewTextBoxColumn overtimes_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn overtimes_ToWorkTime;
        private System.Windows.Forms.Timer timer2;
    }
}
