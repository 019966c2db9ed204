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
