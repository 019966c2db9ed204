namespace Dratara.TimeAndAttendance.Forms
{
    public partial class DayDefEdit : System.Windows.Forms.UserControl
    {
        private Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet dayDefsDataSet;
        private System.Windows.Forms.BindingSource dayDefinitionsBindingSource;
        private Dratara.Windows.Forms.HeaderControl headerControl2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DateTimePicker earlierEntryDateTimePicker;
        private System.Windows.Forms.DateTimePicker finalBeginWorkTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker laterExitDateTimePicker;
        private System.Windows.Forms.DateTimePicker earlierExitDateTimePicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker nightTimeBeginDateTimePicker;
        private System.Windows.Forms.DateTimePicker nightTimeEndDateTimePicker;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker endWorkTimeDateTimePicker;
        private System.Windows.Forms.DateTimePicker beginWorkTimeDateTimePicker;
        private System.Windows.Forms.TextBox custom2TextBox;
        private System.Windows.Forms.TextBox custom1TextBox;
        private System.Windows.Forms.TextBox name_TextBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.DateTimePicker dateTimePicker15;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.DateTimePicker dateTimePicker16;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.DateTimePicker dateTimePicker17;
        private System.Windows.Forms.DateTimePicker dateTimePicker18;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.DateTimePicker dateTimePicker19;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dateTimePicker20;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dateTimePicker21;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker dateTimePicker22;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker dateTimePicker23;
        private System.Windows.Forms.DateTimePicker dateTimePicker24;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonHoliday;
        private System.Windows.Forms.RadioButton radioButtonAddWork;
        private System.Windows.Forms.RadioButton radioButtonWork;
        private System.Windows.Forms.CheckBox predef;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource bindingSource2;
        private System.Windows.Forms.BindingSource bindingSource3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.BindingNavigator bindingNavigator3;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem2;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.BindingSource bindingSourceOvertimes;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.BindingNavigator bindingNavigator2;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private Dratara.Windows.Forms.RadioButtonStrip radioButtonStrip1;
        private Dratara.Windows.Forms.RadioButtonStrip radioButtonStrip2;
        private System.Windows.Forms.DateTimePicker dayNormWorkTimeDateTimePicker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelOvertimeAfter;
        private System.Windows.Forms.Label labelOvertimeBefore;
        private System.Windows.Forms.TabPage tabPage5;
        private Dratara.Windows.Forms.HorizontalLine horizontalLine4;
        private System.Windows.Forms.CheckBox beginWorkPrecisionEnabledCheckBox;
        private System.Windows.Forms.CheckBox endWorkPrecisionEnabledCheckBox;
        private Dratara.Windows.Forms.HorizontalLine horizontalLine1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown beginWorkMarginNumericUpDown;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown endWorkMarginNumericUpDown;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox beginWorkPrecision;
        private System.Windows.Forms.ComboBox endWorkPrecision;
        private System.Windows.Forms.RadioButton radioButtonFree;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.BindingSource bindingSourceBreaks;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginPeriodDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endPeriodDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceName;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginPeriodDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn endPeriodDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceCodeAndName;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceColor1;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport1;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport2;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport3;
        private System.Windows.Forms.NumericUpDown DayDefEndOffsetNumUpDown1;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport4;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport5;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.DateTimePicker beginUnlimitedDayDateTimePicker;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker endUnlimitedDayDateTimePicker;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport6;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown DayDefBeginOffsetUpDown1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label custom2Label;
        private System.Windows.Forms.Label custom1Label;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label nightTimeBeginLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label finalBeginWorkTimeLabel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label endDayOffsetInDaysLbl;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.BindingSource bindingSourceAttTypesForConstr;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceCodeAndName2;
        private System.Windows.Forms.DataGridViewComboBoxColumn AttendanceColor2;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginPeriodDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn endPeriodDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn trimPeriodDataGridViewTextBoxColumn;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport7;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport8;
        private Dratara.TimeAndAttendance.Reports.CachedWorkHistoryDisagreementReport cachedWorkHistoryDisagreementReport9;
        /// <summary>
        /// The controls: the definition's name, code, colour and day type on panel1 (what shows
        /// while the dialog is folded by button1), and its details on five tabs: the working time,
        /// the precision of begin and end, the breaks (dataGridView1, periods of Type 0), the
        /// overtimes (dataGridView2, Type 1) and the limits (dataGridView3, Type 2).
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dayDefsDataSet = new Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet();
            dayDefinitionsBindingSource = new System.Windows.Forms.BindingSource(components);
            bindingSource1 = new System.Windows.Forms.BindingSource(components);
            bindingSource2 = new System.Windows.Forms.BindingSource(components);
            bindingSource3 = new System.Windows.Forms.BindingSource(components);
            bindingSourceBreaks = new System.Windows.Forms.BindingSource(components);
            bindingSourceOvertimes = new System.Windows.Forms.BindingSource(components);
            bindingSourceAttTypesForConstr = new System.Windows.Forms.BindingSource(components);
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            panel1 = new System.Windows.Forms.Panel();
            nameLabel = new System.Windows.Forms.Label();
            name_TextBox = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            textBox1 = new System.Windows.Forms.TextBox();
            colorLabel = new System.Windows.Forms.Label();
            comboBox1 = new System.Windows.Forms.ComboBox();
            custom1Label = new System.Windows.Forms.Label();
            custom1TextBox = new System.Windows.Forms.TextBox();
            custom2Label = new System.Windows.Forms.Label();
            custom2TextBox = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            radioButtonWork = new System.Windows.Forms.RadioButton();
            radioButtonAddWork = new System.Windows.Forms.RadioButton();
            radioButtonHoliday = new System.Windows.Forms.RadioButton();
            radioButtonFree = new System.Windows.Forms.RadioButton();
            predef = new System.Windows.Forms.CheckBox();
            button1 = new System.Windows.Forms.Button();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            tabPage2 = new System.Windows.Forms.TabPage();
            tabPage3 = new System.Windows.Forms.TabPage();
            tabPage4 = new System.Windows.Forms.TabPage();
            tabPage5 = new System.Windows.Forms.TabPage();
            groupBox3 = new System.Windows.Forms.GroupBox();
            radioButton3 = new System.Windows.Forms.RadioButton();
            radioButton4 = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            label3 = new System.Windows.Forms.Label();
            beginWorkTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label4 = new System.Windows.Forms.Label();
            endWorkTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            dayNormWorkTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label27 = new System.Windows.Forms.Label();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label28 = new System.Windows.Forms.Label();
            dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            label23 = new System.Windows.Forms.Label();
            beginUnlimitedDayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label25 = new System.Windows.Forms.Label();
            DayDefBeginOffsetUpDown1 = new System.Windows.Forms.NumericUpDown();
            label24 = new System.Windows.Forms.Label();
            endUnlimitedDayDateTimePicker = new System.Windows.Forms.DateTimePicker();
            endDayOffsetInDaysLbl = new System.Windows.Forms.Label();
            DayDefEndOffsetNumUpDown1 = new System.Windows.Forms.NumericUpDown();
            label26 = new System.Windows.Forms.Label();
            dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            label9 = new System.Windows.Forms.Label();
            earlierEntryDateTimePicker = new System.Windows.Forms.DateTimePicker();
            finalBeginWorkTimeLabel = new System.Windows.Forms.Label();
            finalBeginWorkTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label10 = new System.Windows.Forms.Label();
            earlierExitDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label7 = new System.Windows.Forms.Label();
            laterExitDateTimePicker = new System.Windows.Forms.DateTimePicker();
            labelOvertimeBefore = new System.Windows.Forms.Label();
            labelOvertimeAfter = new System.Windows.Forms.Label();
            nightTimeBeginLabel = new System.Windows.Forms.Label();
            nightTimeBeginDateTimePicker = new System.Windows.Forms.DateTimePicker();
            label5 = new System.Windows.Forms.Label();
            nightTimeEndDateTimePicker = new System.Windows.Forms.DateTimePicker();
            horizontalLine1 = new Dratara.Windows.Forms.HorizontalLine { Name = "horizontalLine1" };
            beginWorkPrecisionEnabledCheckBox = new System.Windows.Forms.CheckBox();
            label8 = new System.Windows.Forms.Label();
            beginWorkPrecision = new System.Windows.Forms.ComboBox();
            label16 = new System.Windows.Forms.Label();
            beginWorkMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            horizontalLine4 = new Dratara.Windows.Forms.HorizontalLine { Name = "horizontalLine4" };
            endWorkPrecisionEnabledCheckBox = new System.Windows.Forms.CheckBox();
            label19 = new System.Windows.Forms.Label();
            endWorkPrecision = new System.Windows.Forms.ComboBox();
            label20 = new System.Windows.Forms.Label();
            endWorkMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            beginPeriodDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            endPeriodDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            AttendanceName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            AttendanceColor = new System.Windows.Forms.DataGridViewComboBoxColumn();
            bindingNavigator1 = new System.Windows.Forms.BindingNavigator(components);
            bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            dataGridView2 = new System.Windows.Forms.DataGridView();
            beginPeriodDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            endPeriodDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            AttendanceCodeAndName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            AttendanceColor1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            bindingNavigator2 = new System.Windows.Forms.BindingNavigator(components);
            bindingNavigatorAddNewItem1 = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorDeleteItem1 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            radioButtonStrip1 = new Dratara.Windows.Forms.RadioButtonStrip();
            radioButtonStrip2 = new Dratara.Windows.Forms.RadioButtonStrip();
            dataGridView3 = new System.Windows.Forms.DataGridView();
            AttendanceCodeAndName2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            AttendanceColor2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            beginPeriodDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            endPeriodDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            trimPeriodDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            bindingNavigator3 = new System.Windows.Forms.BindingNavigator(components);
            bindingNavigatorAddNewItem2 = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorDeleteItem2 = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)dayDefsDataSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dayDefinitionsBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView3).BeginInit();
            panel1.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // dayDefsDataSet and the binding sources: the definition, its periods by type and
            // the attendance types the period grids choose from
            // 
            dayDefsDataSet.DataSetName = "DayDefsEditDataSet";
            dayDefsDataSet.ConcurrencyViolation += new Dratara.TimeAndAttendance.DataSets.ConcurrencyViolationEventHandler(dayDefsDataSet_ConcurrencyViolation);
            dayDefinitionsBindingSource.DataMember = "DayDefinitions";
            dayDefinitionsBindingSource.DataSource = dayDefsDataSet;
            bindingSource1.DataMember = "DayDefPeriods";
            bindingSource1.DataSource = dayDefsDataSet;
            bindingSource1.Filter = "Type = 0";
            bindingSource2.DataMember = "DayDefPeriods";
            bindingSource2.DataSource = dayDefsDataSet;
            bindingSource2.Filter = "Type = 1";
            bindingSource3.DataMember = "DayDefPeriods";
            bindingSource3.DataSource = dayDefsDataSet;
            bindingSource3.Filter = "Type = 2";
            bindingSourceBreaks.DataMember = "AttendanceTypes";
            bindingSourceBreaks.DataSource = dayDefsDataSet;
            bindingSourceOvertimes.DataMember = "AttendanceTypes";
            bindingSourceOvertimes.DataSource = dayDefsDataSet;
            bindingSourceAttTypesForConstr.DataMember = "AttendanceTypes";
            bindingSourceAttTypesForConstr.DataSource = dayDefsDataSet;
            errorProvider1.ContainerControl = this;
            // 
            // panel1
            // 
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Size = new System.Drawing.Size(520, 190);
            panel1.Name = "panel1";
            Row(panel1, nameLabel, "nameLabel", name_TextBox, "name_TextBox", 8);
            name_TextBox.BackColor = System.Drawing.SystemColors.Info;
            name_TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", dayDefinitionsBindingSource, "Name", true));
            name_TextBox.Validating += new System.ComponentModel.CancelEventHandler(name_TextBox_Validating);
            name_TextBox.Validated += new System.EventHandler(control_Validated);
            name_TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            Row(panel1, label1, "label1", textBox1, "textBox1", 34);
            textBox1.BackColor = System.Drawing.SystemColors.Info;
            textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", dayDefinitionsBindingSource, "Code", true));
            textBox1.Validating += new System.ComponentModel.CancelEventHandler(textBox1_Validating);
            textBox1.Validated += new System.EventHandler(control_Validated);
            textBox1.TextChanged += new System.EventHandler(Control_TextChanged);
            Row(panel1, colorLabel, "colorLabel", comboBox1, "comboBox1", 60);
            comboBox1.BackColor = System.Drawing.SystemColors.Info;
            comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(comboBox1_DrawItem);
            comboBox1.Validating += new System.ComponentModel.CancelEventHandler(comboBox1_Validating);
            comboBox1.Validated += new System.EventHandler(control_Validated);
            comboBox1.SelectedIndexChanged += new System.EventHandler(Control_TextChanged);
            Row(panel1, custom1Label, "custom1Label", custom1TextBox, "custom1TextBox", 86);
            custom1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", dayDefinitionsBindingSource, "Custom1", true));
            custom1TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            Row(panel1, custom2Label, "custom2Label", custom2TextBox, "custom2TextBox", 112);
            custom2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", dayDefinitionsBindingSource, "Custom2", true));
            custom2TextBox.TextChanged += new System.EventHandler(Control_TextChanged);
            groupBox2.Name = "groupBox2";
            groupBox2.Text = "groupBox2";
            groupBox2.SetBounds(340, 4, 170, 120);
            Radio(groupBox2, radioButtonWork, "radioButtonWork", 18, radioButtonWork_CheckedChanged, true);
            Radio(groupBox2, radioButtonAddWork, "radioButtonAddWork", 42, radioButtonWork_CheckedChanged);
            Radio(groupBox2, radioButtonHoliday, "radioButtonHoliday", 66, radioButtonWork_CheckedChanged);
            Radio(groupBox2, radioButtonFree, "radioButtonFree", 90, radioButtonWork_CheckedChanged);
            predef.Name = "predef";
            predef.Text = "predef";
            predef.Visible = false;
            predef.SetBounds(8, 140, 150, 20);
            predef.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
            button1.Name = "button1";
            button1.Text = "button1";
            button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            button1.SetBounds(340, 136, 170, 26);
            button1.Click += new System.EventHandler(button1_Click);
            panel1.Controls.AddRange(new System.Windows.Forms.Control[] { groupBox2, predef, button1 });
            // 
            // tabPage1: the kind of working time and its hours, entries and exits, night time
            // 
            tabPage1.Name = "tabPage1";
            tabPage1.Text = "tabPage1";
            tabPage1.AutoScroll = true;
            groupBox3.Name = "groupBox3";
            groupBox3.Text = "groupBox3";
            groupBox3.SetBounds(8, 6, 170, 96);
            Radio(groupBox3, radioButton3, "radioButton3", 18, radioButton3_CheckedChanged, true);
            Radio(groupBox3, radioButton4, "radioButton4", 42, radioButton4_CheckedChanged);
            Radio(groupBox3, radioButton1, "radioButton1", 66, radioButton1_CheckedChanged);
            tabPage1.Controls.Add(groupBox3);
            Time(tabPage1, label3, "label3", beginWorkTimeDateTimePicker, "beginWorkTimeDateTimePicker", 190, 8, false);
            beginWorkTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "BeginWorkTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            Time(tabPage1, label4, "label4", endWorkTimeDateTimePicker, "endWorkTimeDateTimePicker", 190, 34, false);
            endWorkTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "EndWorkTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            Time(tabPage1, label2, "label2", dayNormWorkTimeDateTimePicker, "dayNormWorkTimeDateTimePicker", 190, 60, false);
            dayNormWorkTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "UnlimitedWorkTimeDayNorm", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            label27.Name = "label27";
            label27.Text = "label27";
            label27.SetBounds(190, 89, 150, 20);
            comboBox2.Name = "comboBox2";
            comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox2.Items.AddRange(new object[] { "2", "3", "4" });
            comboBox2.SetBounds(345, 86, 80, 20);
            comboBox2.SelectedIndexChanged += new System.EventHandler(comboBox2_SelectedIndexChanged);
            comboBox2.SelectedIndexChanged += new System.EventHandler(Control_TextChanged);
            tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] { label27, comboBox2 });
            Time(tabPage1, label28, "label28", dateTimePicker1, "dateTimePicker1", 190, 112, false);
            dateTimePicker1.ValueChanged += new System.EventHandler(dateTimePicker1_ValueChanged);
            Time(tabPage1, label23, "label23", beginUnlimitedDayDateTimePicker, "beginUnlimitedDayDateTimePicker", 8, 140, false);
            beginUnlimitedDayDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "EarliestEventStillInDef", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            beginUnlimitedDayDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(startTimeStillinDefDateTimePicker_Validating);
            beginUnlimitedDayDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            Offset(tabPage1, label25, "label25", DayDefBeginOffsetUpDown1, "DayDefBeginOffsetUpDown1", 140);
            DayDefBeginOffsetUpDown1.ValueChanged += new System.EventHandler(DayDefBeginOffsetUpDown1_ValueChanged);
            Time(tabPage1, label24, "label24", endUnlimitedDayDateTimePicker, "endUnlimitedDayDateTimePicker", 8, 166, false);
            endUnlimitedDayDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "LatestEventStillInDef", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            endUnlimitedDayDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(endTimeStillInDefDateTimePicker_Validating);
            endUnlimitedDayDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            Offset(tabPage1, endDayOffsetInDaysLbl, "endDayOffsetInDaysLbl", DayDefEndOffsetNumUpDown1, "DayDefEndOffsetNumUpDown1", 166);
            DayDefEndOffsetNumUpDown1.ValueChanged += new System.EventHandler(DayDefBeginOffsetUpDown1_ValueChanged);
            Time(tabPage1, label26, "label26", dateTimePicker2, "dateTimePicker2", 8, 192, false);
            dateTimePicker2.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "BeginEndUnlimitedDay", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            dateTimePicker2.ValueChanged += new System.EventHandler(Control_TextChanged);
            Time(tabPage1, label9, "label9", earlierEntryDateTimePicker, "earlierEntryDateTimePicker", 8, 224, true);
            earlierEntryDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "EarlierEntryTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            earlierEntryDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(earlierEntryDateTimePicker_Validating);
            earlierEntryDateTimePicker.Validated += new System.EventHandler(control_Validated);
            earlierEntryDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            Time(tabPage1, finalBeginWorkTimeLabel, "finalBeginWorkTimeLabel", finalBeginWorkTimeDateTimePicker, "finalBeginWorkTimeDateTimePicker", 8, 250, true);
            finalBeginWorkTimeDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "FinalBeginWorkTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            finalBeginWorkTimeDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(finalBeginWorkTimeDateTimePicker_Validating);
            finalBeginWorkTimeDateTimePicker.Validated += new System.EventHandler(control_Validated);
            finalBeginWorkTimeDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            Time(tabPage1, label10, "label10", earlierExitDateTimePicker, "earlierExitDateTimePicker", 8, 276, true);
            earlierExitDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "EarlyEndWorkTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            earlierExitDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(earlierExitDateTimePicker_Validating);
            earlierExitDateTimePicker.Validated += new System.EventHandler(control_Validated);
            earlierExitDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            Time(tabPage1, label7, "label7", laterExitDateTimePicker, "laterExitDateTimePicker", 8, 302, true);
            laterExitDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "LaterExitTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            laterExitDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(laterExitDateTimePicker_Validating);
            laterExitDateTimePicker.ValueChanged += new System.EventHandler(laterExitDateTimePicker_ValueChanged);
            labelOvertimeBefore.Name = "labelOvertimeBefore";
            labelOvertimeBefore.Text = "labelOvertimeBefore";
            labelOvertimeBefore.Visible = false;
            labelOvertimeBefore.SetBounds(290, 227, 220, 20);
            labelOvertimeAfter.Name = "labelOvertimeAfter";
            labelOvertimeAfter.Text = "labelOvertimeAfter";
            labelOvertimeAfter.Visible = false;
            labelOvertimeAfter.SetBounds(290, 305, 220, 20);
            tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] { labelOvertimeBefore, labelOvertimeAfter });
            Time(tabPage1, nightTimeBeginLabel, "nightTimeBeginLabel", nightTimeBeginDateTimePicker, "nightTimeBeginDateTimePicker", 8, 334, true);
            nightTimeBeginDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "NightTimeBegin", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            nightTimeBeginDateTimePicker.ValueChanged += new System.EventHandler(nightTimeBeginDateTimePicker_ValueChanged);
            Time(tabPage1, label5, "label5", nightTimeEndDateTimePicker, "nightTimeEndDateTimePicker", 8, 360, true);
            nightTimeEndDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, "NightTimeEnd", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, NullTime));
            nightTimeEndDateTimePicker.ValueChanged += new System.EventHandler(Control_TextChanged);
            // 
            // tabPage5: the precision of the begin and the end of work
            // 
            tabPage5.Name = "tabPage5";
            tabPage5.Text = "tabPage5";
            Precision(tabPage5, beginWorkPrecisionEnabledCheckBox, "beginWorkPrecisionEnabledCheckBox", "BeginWorkPrecisionEnabled", label8, "label8",
                beginWorkPrecision, "beginWorkPrecision", "BeginWorkPrecision", label16, "label16", beginWorkMarginNumericUpDown, "beginWorkMarginNumericUpDown", "BeginWorkMargin",
                label17, "label17", label18, "label18", horizontalLine1, 8);
            beginWorkPrecisionEnabledCheckBox.CheckedChanged += new System.EventHandler(beginWorkPrecisionEnabledCheckBox_CheckedChanged);
            Precision(tabPage5, endWorkPrecisionEnabledCheckBox, "endWorkPrecisionEnabledCheckBox", "EndWorkPrecisionEnabled", label19, "label19",
                endWorkPrecision, "endWorkPrecision", "EndWorkPrecision", label20, "label20", endWorkMarginNumericUpDown, "endWorkMarginNumericUpDown", "EndWorkMargin",
                label21, "label21", label22, "label22", horizontalLine4, 120);
            endWorkPrecisionEnabledCheckBox.CheckedChanged += new System.EventHandler(endWorkPrecisionEnabledCheckBox_CheckedChanged);
            // 
            // tabPage4: the breaks; tabPage2: the overtimes; tabPage3: the limits
            // 
            tabPage4.Name = "tabPage4";
            tabPage4.Text = "tabPage4";
            Grid(tabPage4, dataGridView1, "dataGridView1", bindingSource1, bindingNavigator1, "bindingNavigator1", bindingNavigatorAddNewItem, "bindingNavigatorAddNewItem", bindingNavigatorDeleteItem, "bindingNavigatorDeleteItem");
            TimeColumn(beginPeriodDataGridViewTextBoxColumn, "beginPeriodDataGridViewTextBoxColumn", "BeginPeriod");
            TimeColumn(endPeriodDataGridViewTextBoxColumn, "endPeriodDataGridViewTextBoxColumn", "EndPeriod");
            TypeColumn(AttendanceName, "AttendanceName", bindingSourceBreaks, "Name");
            TypeColumn(AttendanceColor, "AttendanceColor", bindingSourceBreaks, "Color");
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { beginPeriodDataGridViewTextBoxColumn, endPeriodDataGridViewTextBoxColumn, AttendanceName, AttendanceColor });
            dataGridView1.Validating += new System.ComponentModel.CancelEventHandler(dataGridView1_Validating);
            tabPage2.Name = "tabPage2";
            tabPage2.Text = "tabPage2";
            Grid(tabPage2, dataGridView2, "dataGridView2", bindingSource2, bindingNavigator2, "bindingNavigator2", bindingNavigatorAddNewItem1, "bindingNavigatorAddNewItem1", bindingNavigatorDeleteItem1, "bindingNavigatorDeleteItem1");
            TimeColumn(beginPeriodDataGridViewTextBoxColumn1, "beginPeriodDataGridViewTextBoxColumn1", "BeginPeriod");
            TimeColumn(endPeriodDataGridViewTextBoxColumn1, "endPeriodDataGridViewTextBoxColumn1", "EndPeriod");
            beginPeriodDataGridViewTextBoxColumn1.DefaultCellStyle.Format = endPeriodDataGridViewTextBoxColumn1.DefaultCellStyle.Format = "g";
            TypeColumn(AttendanceCodeAndName, "AttendanceCodeAndName", bindingSourceOvertimes, "Name");
            TypeColumn(AttendanceColor1, "AttendanceColor1", bindingSourceOvertimes, "Color");
            dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { beginPeriodDataGridViewTextBoxColumn1, endPeriodDataGridViewTextBoxColumn1, AttendanceCodeAndName, AttendanceColor1 });
            dataGridView2.Validating += new System.ComponentModel.CancelEventHandler(dataGridView2_Validating);
            dataGridView2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView2_CellEndEdit);
            dataGridView2.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(dataGridView2_UserAddedRow);
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Text = "toolStripLabel1";
            radioButtonStrip1.Name = "radioButtonStrip1";
            radioButtonStrip1.Text = "radioButtonStrip1";
            radioButtonStrip1.Checked = true;
            radioButtonStrip1.CheckedChanged += new System.EventHandler(radioButtonStrip1_CheckedChanged);
            radioButtonStrip2.Name = "radioButtonStrip2";
            radioButtonStrip2.Text = "radioButtonStrip2";
            radioButtonStrip2.CheckedChanged += new System.EventHandler(radioButtonStrip1_CheckedChanged);
            bindingNavigator2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripSeparator1, toolStripLabel1, radioButtonStrip1, radioButtonStrip2 });
            tabPage3.Name = "tabPage3";
            tabPage3.Text = "tabPage3";
            Grid(tabPage3, dataGridView3, "dataGridView3", bindingSource3, bindingNavigator3, "bindingNavigator3", bindingNavigatorAddNewItem2, "bindingNavigatorAddNewItem2", bindingNavigatorDeleteItem2, "bindingNavigatorDeleteItem2");
            TypeColumn(AttendanceCodeAndName2, "AttendanceCodeAndName2", bindingSourceAttTypesForConstr, "Name");
            TypeColumn(AttendanceColor2, "AttendanceColor2", bindingSourceAttTypesForConstr, "Color");
            TimeColumn(beginPeriodDataGridViewTextBoxColumn2, "beginPeriodDataGridViewTextBoxColumn2", "BeginPeriod");
            TimeColumn(endPeriodDataGridViewTextBoxColumn2, "endPeriodDataGridViewTextBoxColumn2", "EndPeriod");
            trimPeriodDataGridViewTextBoxColumn.Name = trimPeriodDataGridViewTextBoxColumn.HeaderText = "trimPeriodDataGridViewTextBoxColumn";
            trimPeriodDataGridViewTextBoxColumn.DataPropertyName = "Trim";
            dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { AttendanceCodeAndName2, AttendanceColor2, beginPeriodDataGridViewTextBoxColumn2, endPeriodDataGridViewTextBoxColumn2, trimPeriodDataGridViewTextBoxColumn });
            dataGridView3.Validating += new System.ComponentModel.CancelEventHandler(dataGridView3_Validating);
            // 
            // tabControl1
            // 
            tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            tabControl1.TabPages.AddRange(new System.Windows.Forms.TabPage[] { tabPage1, tabPage5, tabPage4, tabPage2, tabPage3 });
            tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            // 
            // DayDefEdit
            // 
            AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            Name = "DayDefEdit";
            Size = new System.Drawing.Size(520, 600);
            Load += new System.EventHandler(control_Load);
            ((System.ComponentModel.ISupportInitialize)dayDefsDataSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)dayDefinitionsBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView2).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView3).EndInit();
            panel1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>What a time picker shows for a time the definition does not hold (an unticked limit).</summary>
        private static readonly System.DateTime NullTime = new System.DateTime(2000, 1, 1);

        /// <summary>A label (its text its name) and a field beside it, at the given height.</summary>
        private static void Row(System.Windows.Forms.Control parent, System.Windows.Forms.Label label, string labelName, System.Windows.Forms.Control field, string fieldName, int y)
        {
            label.Name = label.Text = labelName;
            label.SetBounds(8, y + 3, 120, 20);
            field.Name = fieldName;
            field.SetBounds(130, y, 200, 20);
            parent.Controls.Add(label);
            parent.Controls.Add(field);
        }

        private static void Radio(System.Windows.Forms.Control parent, System.Windows.Forms.RadioButton radio, string name, int y, System.EventHandler checkedChanged, bool isChecked = false)
        {
            radio.Name = radio.Text = name;
            radio.Checked = isChecked;
            radio.SetBounds(8, y, 155, 20);
            radio.CheckedChanged += checkedChanged;
            parent.Controls.Add(radio);
        }

        /// <summary>A labelled time picker; optional ones carry a check box.</summary>
        private static void Time(System.Windows.Forms.Control parent, System.Windows.Forms.Label label, string labelName, System.Windows.Forms.DateTimePicker picker, string pickerName, int x, int y, bool optional)
        {
            label.Name = label.Text = labelName;
            label.SetBounds(x, y + 3, 150, 20);
            picker.Name = pickerName;
            picker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            picker.CustomFormat = "HH:mm";
            picker.ShowUpDown = true;
            picker.ShowCheckBox = optional;
            picker.SetBounds(x + 155, y, 90, 20);
            parent.Controls.Add(label);
            parent.Controls.Add(picker);
        }

        private static void Offset(System.Windows.Forms.Control parent, System.Windows.Forms.Label label, string labelName, System.Windows.Forms.NumericUpDown upDown, string upDownName, int y)
        {
            label.Name = label.Text = labelName;
            label.SetBounds(260, y + 3, 150, 20);
            upDown.Name = upDownName;
            upDown.SetBounds(415, y, 50, 20);
            parent.Controls.Add(label);
            parent.Controls.Add(upDown);
        }

        private void Precision(System.Windows.Forms.Control parent, System.Windows.Forms.CheckBox enabled, string enabledName, string enabledColumn,
            System.Windows.Forms.Label precisionLabel, string precisionLabelName, System.Windows.Forms.ComboBox precision, string precisionName, string precisionColumn,
            System.Windows.Forms.Label minutesLabel, string minutesLabelName, System.Windows.Forms.NumericUpDown margin, string marginName, string marginColumn,
            System.Windows.Forms.Label marginLabel, string marginLabelName, System.Windows.Forms.Label marginMinutesLabel, string marginMinutesLabelName,
            Dratara.Windows.Forms.HorizontalLine line, int y)
        {
            enabled.Name = enabled.Text = enabledName;
            enabled.SetBounds(8, y, 300, 20);
            enabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", dayDefinitionsBindingSource, enabledColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, false));
            Row(parent, precisionLabel, precisionLabelName, precision, precisionName, y + 26);
            precision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            precision.Items.AddRange(new object[] { (short)1, (short)5, (short)10, (short)15, (short)20, (short)30, (short)60 });
            precision.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", dayDefinitionsBindingSource, precisionColumn, true));
            precision.Validating += new System.ComponentModel.CancelEventHandler(beginWorkPrecision_Validating);
            precision.Validated += new System.EventHandler(control_Validated);
            precision.SelectedIndexChanged += new System.EventHandler(beginWorkPrecision_SelectedIndexChanged);
            minutesLabel.Name = minutesLabel.Text = minutesLabelName;
            minutesLabel.SetBounds(335, y + 29, 100, 20);
            Row(parent, marginLabel, marginLabelName, margin, marginName, y + 52);
            margin.Maximum = 1440;
            margin.DataBindings.Add(new System.Windows.Forms.Binding("Value", dayDefinitionsBindingSource, marginColumn, true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, 0m));
            margin.ValueChanged += new System.EventHandler(Control_TextChanged);
            marginMinutesLabel.Name = marginMinutesLabel.Text = marginMinutesLabelName;
            marginMinutesLabel.SetBounds(335, y + 55, 100, 20);
            line.SetBounds(8, y + 84, 480, 4);
            parent.Controls.AddRange(new System.Windows.Forms.Control[] { enabled, minutesLabel, marginMinutesLabel, line });
            // Off until the check box is ticked (its CheckedChanged handler turns them on).
            precisionLabel.Enabled = precision.Enabled = minutesLabel.Enabled = marginLabel.Enabled = margin.Enabled = marginMinutesLabel.Enabled = false;
        }

        /// <summary>A grid of one kind of periods, with a navigator that adds and deletes them.</summary>
        private void Grid(System.Windows.Forms.Control parent, System.Windows.Forms.DataGridView grid, string gridName, System.Windows.Forms.BindingSource source,
            System.Windows.Forms.BindingNavigator navigator, string navigatorName, System.Windows.Forms.ToolStripButton add, string addName,
            System.Windows.Forms.ToolStripButton delete, string deleteName)
        {
            grid.Name = gridName;
            grid.Dock = System.Windows.Forms.DockStyle.Fill;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.DataSource = source;
            grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            grid.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(dataGridView1_UserDeletedRow);
            grid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(dataGridView1_RowsAdded);
            grid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridView1_CellEnter);
            grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(Control_TextChanged);
            add.Name = add.Text = addName;
            add.Image = Properties.Resources.EditTableHS;
            delete.Name = delete.Text = deleteName;
            delete.Image = Properties.Resources.DeleteHS;
            delete.Click += new System.EventHandler(Control_TextChanged);
            navigator.Name = navigatorName;
            navigator.AddNewItem = add;
            navigator.DeleteItem = delete;
            navigator.CountItem = null;
            navigator.MoveFirstItem = navigator.MoveLastItem = navigator.MoveNextItem = navigator.MovePreviousItem = null;
            navigator.PositionItem = null;
            navigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { add, delete });
            navigator.BindingSource = source;
            parent.Controls.Add(grid);
            parent.Controls.Add(navigator);
        }

        private static void TimeColumn(System.Windows.Forms.DataGridViewTextBoxColumn column, string name, string property)
        {
            column.Name = column.HeaderText = name;
            column.DataPropertyName = property;
            column.DefaultCellStyle.Format = "HH:mm";
        }

        private static void TypeColumn(System.Windows.Forms.DataGridViewComboBoxColumn column, string name, System.Windows.Forms.BindingSource types, string display)
        {
            column.Name = column.HeaderText = name;
            column.DataPropertyName = "AttendanceTypeID";
            column.DataSource = types;
            column.ValueMember = "AttendanceTypeID";
            column.DisplayMember = display;
        }

        private bool _addingNew;
        private int _dayDefinitionID;
        private DialogHostForm _parentForm;
        private int _minHeight;
        private int _oryginalHeight;
        private bool _notHandleCheckedChange;
        private System.TimeSpan _earliestOvertimeBefore;
        private System.Data.OleDb.OleDbConnection _dbcon;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
