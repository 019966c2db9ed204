namespace Dratara.TimeAndAttendance.Forms
{
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    partial class AttendanceTypeEdit
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label custom1Label;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttendanceTypeEdit));
            System.Windows.Forms.Label custom2Label;
            System.Windows.Forms.Label codeLabel;
            System.Windows.Forms.Label colorLabel;
            System.Windows.Forms.Label label3;
            this.name_TextBox = new System.Windows.Forms.TextBox();
            this.attendanceTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.attendanceTypesDataSet = new Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet();
            this.custom1TextBox = new System.Windows.Forms.TextBox();
            this.custom2TextBox = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toWorkTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.holidayCheckBox = new System.Windows.Forms.CheckBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.predef = new System.Windows.Forms.CheckBox();
            this.toLeaveAllowancecheckBox = new System.Windows.Forms.CheckBox();
            custom1Label = new System.Windows.Forms.Label();
            custom2Label = new System.Windows.Forms.Label();
            codeLabel = new System.Windows.Forms.Label();
            colorLabel = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // custom1Label
            // 
            resources.ApplyResources(custom1Label, "custom1Label");
            this.errorProvider1.SetError(custom1Label, resources.GetString("custom1Label.Error"));
            this.errorProvider1.SetIconAlignment(custom1Label, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("custom1Label.IconAlignment"))));
            this.errorProvider1.SetIconPadding(custom1Label, ((int)(resources.GetObject("custom1Label.IconPadding"))));
            custom1Label.Name = "custom1Label";
            custom1Label.UseMnemonic = false;
            // 
            // custom2Label
            // 
            resources.ApplyResources(custom2Label, "custom2Label");
            this.errorProvider1.SetError(custom2Label, resources.GetString("custom2Label.Error"));
            this.errorProvider1.SetIconAlignment(custom2Label, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("custom2Label.IconAlignment"))));
            this.errorProvider1.SetIconPadding(custom2Label, ((int)(resources.GetObject("custom2Label.IconPadding"))));
            custom2Label.Name = "custom2Label";
            custom2Label.UseMnemonic = false;
            // 
            // codeLabel
            // 
            resources.ApplyResources(codeLabel, "codeLabel");
            this.errorProvider1.SetError(codeLabel, resources.GetString("codeLabel.Error"));
            this.errorProvider1.SetIconAlignment(codeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("codeLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(codeLabel, ((int)(resources.GetObject("codeLabel.IconPadding"))));
            codeLabel.Name = "codeLabel";
            codeLabel.UseMnemonic = false;
            // 
            // colorLabel
            // 
            resources.ApplyResources(colorLabel, "colorLabel");
            this.errorProvider1.SetError(colorLabel, resources.GetString("colorLabel.Error"));
            this.errorProvider1.SetIconAlignment(colorLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("colorLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(colorLabel, ((int)(resources.GetObject("colorLabel.IconPadding"))));
            colorLabel.Name = "colorLabel";
            colorLabel.UseMnemonic = false;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            this.errorProvider1.SetError(label3, resources.GetString("label3.Error"));
            this.errorProvider1.SetIconAlignment(label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(label3, ((int)(resources.GetObject("label3.IconPadding"))));
            label3.Name = "label3";
            label3.UseMnemonic = false;
            // 
            // name_TextBox
            // 
            resources.ApplyResources(this.name_TextBox, "name_TextBox");
            this.name_TextBox.BackColor = System.Drawing.SystemColors.Info;
            this.name_TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.attendanceTypesBindingSource, "Name", true));
            this.errorProvider1.SetError(this.name_TextBox, resources.GetString("name_TextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.name_TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("name_TextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.name_TextBox, ((int)(resources.GetObject("name_TextBox.IconPadding"))));
            this.name_TextBox.Name = "name_TextBox";
            this.name_TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            this.name_TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.name_TextBox_Validating);
            this.name_TextBox.Validated += new System.EventHandler(this.control_Validated);
            // 
            // attendanceTypesBindingSource
            // 
            this.attendanceTypesBindingSource.DataMember = "AttendanceTypes";
            this.attendanceTypesBindingSource.DataSource = this.attendanceTypesDataSet;
            // 
            // attendanceTypesDataSet
            // 
            this.attendanceTypesDataSet.DataSetName = "AttendanceTypesEditDataSet";
            this.attendanceTypesDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.attendanceTypesDataSet.ConcurrencyViolation += new Dratara.TimeAndAttendance.DataSets.ConcurrencyViolationEventHandler(this.attendanceTypesDataSet_ConcurrencyViolation);
            // 
            // custom1TextBox
            // 
            resources.ApplyResources(this.custom1TextBox, "custom1TextBox");
            this.custom1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.attendanceTypesBindingSource, "Custom1", true));
            this.errorProvider1.SetError(this.custom1TextBox, resources.GetString("custom1TextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.custom1TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("custom1TextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.custom1TextBox, ((int)(resources.GetObject("custom1TextBox.IconPadding"))));
            this.custom1TextBox.Name = "custom1TextBox";
            this.custom1TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // custom2TextBox
            // 
            resources.ApplyResources(this.custom2TextBox, "custom2TextBox");
            this.custom2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.attendanceTypesBindingSource, "Custom2", true));
            this.errorProvider1.SetError(this.custom2TextBox, resources.GetString("custom2TextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.custom2TextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("custom2TextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.custom2TextBox, ((int)(resources.GetObject("custom2TextBox.IconPadding"))));
            this.custom2TextBox.Name = "custom2TextBox";
            this.custom2TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
            this.comboBox1.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox1_DrawItem);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.Control_TextChanged);
            this.comboBox1.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox1_Validating);
            this.comboBox1.Validated += new System.EventHandler(this.control_Validated);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.label1.UseMnemonic = false;
            // 
            // toWorkTimeCheckBox
            // 
            resources.ApplyResources(this.toWorkTimeCheckBox, "toWorkTimeCheckBox");
            this.toWorkTimeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.attendanceTypesBindingSource, "ToWorkTime", true));
            this.errorProvider1.SetError(this.toWorkTimeCheckBox, resources.GetString("toWorkTimeCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.toWorkTimeCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toWorkTimeCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.toWorkTimeCheckBox, ((int)(resources.GetObject("toWorkTimeCheckBox.IconPadding"))));
            this.toWorkTimeCheckBox.Name = "toWorkTimeCheckBox";
            this.toWorkTimeCheckBox.CheckedChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // codeTextBox
            // 
            resources.ApplyResources(this.codeTextBox, "codeTextBox");
            this.codeTextBox.BackColor = System.Drawing.SystemColors.Info;
            this.codeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.attendanceTypesBindingSource, "Code", true));
            this.errorProvider1.SetError(this.codeTextBox, resources.GetString("codeTextBox.Error"));
            this.errorProvider1.SetIconAlignment(this.codeTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("codeTextBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.codeTextBox, ((int)(resources.GetObject("codeTextBox.IconPadding"))));
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            this.codeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.codeTextBox_Validating);
            this.codeTextBox.Validated += new System.EventHandler(this.control_Validated);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.label2.UseMnemonic = false;
            // 
            // holidayCheckBox
            // 
            resources.ApplyResources(this.holidayCheckBox, "holidayCheckBox");
            this.holidayCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.attendanceTypesBindingSource, "Holiday", true));
            this.errorProvider1.SetError(this.holidayCheckBox, resources.GetString("holidayCheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.holidayCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("holidayCheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.holidayCheckBox, ((int)(resources.GetObject("holidayCheckBox.IconPadding"))));
            this.holidayCheckBox.Name = "holidayCheckBox";
            this.holidayCheckBox.CheckedChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // comboBox2
            // 
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.BackColor = System.Drawing.SystemColors.Info;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox2, resources.GetString("comboBox2.Error"));
            this.comboBox2.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox2, ((int)(resources.GetObject("comboBox2.IconPadding"))));
            this.comboBox2.Items.AddRange(new object[] {
            resources.GetString("comboBox2.Items"),
            resources.GetString("comboBox2.Items1")});
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox2.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox2_Validating);
            this.comboBox2.Validated += new System.EventHandler(this.control_Validated);
            // 
            // comboBox3
            // 
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.comboBox3, resources.GetString("comboBox3.Error"));
            this.comboBox3.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.comboBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.comboBox3, ((int)(resources.GetObject("comboBox3.IconPadding"))));
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.Control_TextChanged);
            this.comboBox3.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox3_Validating);
            this.comboBox3.Validated += new System.EventHandler(this.control_Validated);
            // 
            // predef
            // 
            resources.ApplyResources(this.predef, "predef");
            this.predef.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.attendanceTypesBindingSource, "Predefined", true));
            this.errorProvider1.SetError(this.predef, resources.GetString("predef.Error"));
            this.errorProvider1.SetIconAlignment(this.predef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("predef.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.predef, ((int)(resources.GetObject("predef.IconPadding"))));
            this.predef.Name = "predef";
            this.predef.UseVisualStyleBackColor = true;
            this.predef.CheckedChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // toLeaveAllowancecheckBox
            // 
            resources.ApplyResources(this.toLeaveAllowancecheckBox, "toLeaveAllowancecheckBox");
            this.toLeaveAllowancecheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.attendanceTypesBindingSource, "ToLeaveAllowance", true));
            this.errorProvider1.SetError(this.toLeaveAllowancecheckBox, resources.GetString("toLeaveAllowancecheckBox.Error"));
            this.errorProvider1.SetIconAlignment(this.toLeaveAllowancecheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toLeaveAllowancecheckBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.toLeaveAllowancecheckBox, ((int)(resources.GetObject("toLeaveAllowancecheckBox.IconPadding"))));
            this.toLeaveAllowancecheckBox.Name = "toLeaveAllowancecheckBox";
            this.toLeaveAllowancecheckBox.CheckedChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // AttendanceTypeEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(this.toLeaveAllowancecheckBox);
            this.Controls.Add(this.predef);
            this.Controls.Add(label3);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(colorLabel);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.holidayCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(codeLabel);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.toWorkTimeCheckBox);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(custom2Label);
            this.Controls.Add(this.custom2TextBox);
            this.Controls.Add(custom1Label);
            this.Controls.Add(this.custom1TextBox);
            this.Controls.Add(this.name_TextBox);
            this.errorProvider1.SetError(this, resources.GetString("$this.Error"));
            this.errorProvider1.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "AttendanceTypeEdit";
            this.Load += new System.EventHandler(this.control_Load);
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox name_TextBox;
        private System.Windows.Forms.TextBox custom1TextBox;
        private System.Windows.Forms.TextBox custom2TextBox;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox toWorkTimeCheckBox;
        private DataSets.AttendanceTypesEditDataSet attendanceTypesDataSet;
        private System.Windows.Forms.BindingSource attendanceTypesBindingSource;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox holidayCheckBox;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.CheckBox predef;
        private System.Windows.Forms.CheckBox toLeaveAllowancecheckBox;
    }
}
