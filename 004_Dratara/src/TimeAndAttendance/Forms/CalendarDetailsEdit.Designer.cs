namespace Dratara.TimeAndAttendance.Forms {
    partial class CalendarDetailsEdit {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label year_Label;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarDetailsEdit));
            this.year_NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.calendarsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.calendarsDataSet = new Dratara.TimeAndAttendance.DataSets.CalendarsDataSet();
            this.name_TextBox = new System.Windows.Forms.TextBox();
            this.custom1TextBox = new System.Windows.Forms.TextBox();
            this.custom2TextBox = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            year_Label = new System.Windows.Forms.Label();
            System.Windows.Forms.Label name_Label = new System.Windows.Forms.Label();
            System.Windows.Forms.Label custom1Label = new System.Windows.Forms.Label();
            System.Windows.Forms.Label custom2Label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.year_NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // year_Label
            // 
            resources.ApplyResources(year_Label, "year_Label");
            year_Label.Name = "year_Label";
            // 
            // name_Label
            // 
            resources.ApplyResources(name_Label, "name_Label");
            name_Label.Name = "name_Label";
            // 
            // custom1Label
            // 
            resources.ApplyResources(custom1Label, "custom1Label");
            custom1Label.Name = "custom1Label";
            // 
            // custom2Label
            // 
            resources.ApplyResources(custom2Label, "custom2Label");
            custom2Label.Name = "custom2Label";
            // 
            // year_NumericUpDown
            // 
            this.year_NumericUpDown.BackColor = System.Drawing.SystemColors.Info;
            this.year_NumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.calendarsBindingSource, "Year", true));
            resources.ApplyResources(this.year_NumericUpDown, "year_NumericUpDown");
            this.year_NumericUpDown.Maximum = new decimal(new int[] {
            2050,
            0,
            0,
            0});
            this.year_NumericUpDown.Minimum = new decimal(new int[] {
            1970,
            0,
            0,
            0});
            this.year_NumericUpDown.Name = "year_NumericUpDown";
            this.year_NumericUpDown.Value = new decimal(new int[] {
            1970,
            0,
            0,
            0});
            this.year_NumericUpDown.ValueChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // calendarsBindingSource
            // 
            this.calendarsBindingSource.DataMember = "Calendars";
            this.calendarsBindingSource.DataSource = this.calendarsDataSet;
            // 
            // calendarsDataSet
            // 
            this.calendarsDataSet.DataSetName = "CalendarsDataSet";
            this.calendarsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.calendarsDataSet.ConcurrencyViolation += new Dratara.TimeAndAttendance.DataSets.ConcurrencyViolationEventHandler(this.calendarsDataSet_ConcurrencyViolation);
            // 
            // name_TextBox
            // 
            this.name_TextBox.BackColor = System.Drawing.SystemColors.Info;
            this.name_TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.calendarsBindingSource, "Name", true));
            resources.ApplyResources(this.name_TextBox, "name_TextBox");
            this.name_TextBox.Name = "name_TextBox";
            this.name_TextBox.Validated += new System.EventHandler(this.Control_Validated);
            this.name_TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.name_TextBox_Validating);
            this.name_TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // custom1TextBox
            // 
            resources.ApplyResources(this.custom1TextBox, "custom1TextBox");
            this.custom1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.calendarsBindingSource, "Custom1", true));
            this.custom1TextBox.Name = "custom1TextBox";
            this.custom1TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // custom2TextBox
            // 
            resources.ApplyResources(this.custom2TextBox, "custom2TextBox");
            this.custom2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.calendarsBindingSource, "Custom2", true));
            this.custom2TextBox.Name = "custom2TextBox";
            this.custom2TextBox.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // CalendarDetailsEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.Controls.Add(year_Label);
            this.Controls.Add(this.year_NumericUpDown);
            this.Controls.Add(name_Label);
            this.Controls.Add(this.name_TextBox);
            this.Controls.Add(custom1Label);
            this.Controls.Add(this.custom1TextBox);
            this.Controls.Add(custom2Label);
            this.Controls.Add(this.custom2TextBox);
            this.Name = "CalendarDetailsEdit";
            this.Load += new System.EventHandler(this.Control_Load);
            ((System.ComponentModel.ISupportInitialize)(this.year_NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown year_NumericUpDown;
        private System.Windows.Forms.TextBox name_TextBox;
        private System.Windows.Forms.TextBox custom1TextBox;
        private System.Windows.Forms.TextBox custom2TextBox;
        private DataSets.CalendarsDataSet calendarsDataSet;
        private System.Windows.Forms.BindingSource calendarsBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
