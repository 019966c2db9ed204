namespace Dratara.TimeAndAttendance.Forms
{
    partial class SystemEvents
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemEvents));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.absenceTypesDataGridView = new System.Windows.Forms.DataGridView();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.dateTimePickerStrip1 = new Dratara.Windows.Forms.DateTimePickerStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.dateTimePickerStrip2 = new Dratara.Windows.Forms.DateTimePickerStrip();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.headerControl1 = new Dratara.Windows.Forms.HeaderControl();
            this.employeesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.systemEventsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.systemEventsDataSet = new Dratara.TimeAndAttendance.DataSets.SystemEventsDataSet();
            this.systEventIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.systEvDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.controlPointsNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.systEvTypeIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.systemEventNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absenceTypesDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.employeesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemEventsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemEventsDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.absenceTypesDataGridView);
            this.splitContainer1.Panel1.Controls.Add(this.bindingNavigator1);
            this.splitContainer1.Panel1.Controls.Add(this.headerControl1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2Collapsed = true;
            // 
            // absenceTypesDataGridView
            // 
            this.absenceTypesDataGridView.AllowUserToAddRows = false;
            this.absenceTypesDataGridView.AllowUserToDeleteRows = false;
            this.absenceTypesDataGridView.AutoGenerateColumns = false;
            this.absenceTypesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.systEventIdDataGridViewTextBoxColumn,
            this.systEvDateTimeDataGridViewTextBoxColumn,
            this.controlPointsNameDataGridViewTextBoxColumn,
            this.systEvTypeIdDataGridViewTextBoxColumn,
            this.systemEventNameDataGridViewTextBoxColumn});
            this.absenceTypesDataGridView.DataSource = this.systemEventsBindingSource;
            resources.ApplyResources(this.absenceTypesDataGridView, "absenceTypesDataGridView");
            this.absenceTypesDataGridView.Name = "absenceTypesDataGridView";
            this.absenceTypesDataGridView.ReadOnly = true;
            this.absenceTypesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.absenceTypesDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.absenceTypesDataGridView_DataError);
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripLabel3,
            this.dateTimePickerStrip1,
            this.toolStripLabel4,
            this.dateTimePickerStrip2,
            this.toolStripSeparator5,
            this.toolStripButton5,
            this.toolStripSeparator4,
            this.toolStripButton14});
            this.bindingNavigator1.MoveFirstItem = null;
            this.bindingNavigator1.MoveLastItem = null;
            this.bindingNavigator1.MoveNextItem = null;
            this.bindingNavigator1.MovePreviousItem = null;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Image = Dratara.TimeAndAttendance.Properties.Resources.Filter2HS;
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // dateTimePickerStrip1
            // 
            resources.ApplyResources(this.dateTimePickerStrip1, "dateTimePickerStrip1");
            this.dateTimePickerStrip1.BackColor = System.Drawing.Color.Transparent;
            this.dateTimePickerStrip1.Checked = true;
            this.dateTimePickerStrip1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStrip1.Name = "dateTimePickerStrip1";
            this.dateTimePickerStrip1.ShowUpDown = false;
            this.dateTimePickerStrip1.Value = new System.DateTime(2007, 3, 2, 0, 0, 0, 0);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // dateTimePickerStrip2
            // 
            resources.ApplyResources(this.dateTimePickerStrip2, "dateTimePickerStrip2");
            this.dateTimePickerStrip2.BackColor = System.Drawing.Color.Transparent;
            this.dateTimePickerStrip2.Checked = true;
            this.dateTimePickerStrip2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStrip2.Name = "dateTimePickerStrip2";
            this.dateTimePickerStrip2.ShowUpDown = false;
            this.dateTimePickerStrip2.Value = new System.DateTime(2007, 3, 2, 23, 59, 0, 0);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = Dratara.TimeAndAttendance.Properties.Resources.RefreshDocViewHS;
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton14.Image = Dratara.TimeAndAttendance.Properties.Resources.PrintHS;
            resources.ApplyResources(this.toolStripButton14, "toolStripButton14");
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Click += new System.EventHandler(this.toolStripButton14_Click);
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl1.ButtonCloseVisible = false;
            resources.ApplyResources(this.headerControl1, "headerControl1");
            this.headerControl1.HeaderImage = Dratara.TimeAndAttendance.Properties.Resources.userPass;
            this.headerControl1.Name = "headerControl1";
            // 
            // employeesBindingSource
            // 
            this.employeesBindingSource.AllowNew = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // systemEventsBindingSource
            // 
            this.systemEventsBindingSource.DataMember = "SystemEvents";
            this.systemEventsBindingSource.DataSource = this.systemEventsDataSet;
            // 
            // systemEventsDataSet
            // 
            this.systemEventsDataSet.DataSetName = "SystemEventsDataSet";
            this.systemEventsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // systEventIdDataGridViewTextBoxColumn
            // 
            this.systEventIdDataGridViewTextBoxColumn.DataPropertyName = "SystEventId";
            resources.ApplyResources(this.systEventIdDataGridViewTextBoxColumn, "systEventIdDataGridViewTextBoxColumn");
            this.systEventIdDataGridViewTextBoxColumn.Name = "systEventIdDataGridViewTextBoxColumn";
            this.systEventIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // systEvDateTimeDataGridViewTextBoxColumn
            // 
            this.systEvDateTimeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.systEvDateTimeDataGridViewTextBoxColumn.DataPropertyName = "SystEvDateTime";
            resources.ApplyResources(this.systEvDateTimeDataGridViewTextBoxColumn, "systEvDateTimeDataGridViewTextBoxColumn");
            this.systEvDateTimeDataGridViewTextBoxColumn.Name = "systEvDateTimeDataGridViewTextBoxColumn";
            this.systEvDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // controlPointsNameDataGridViewTextBoxColumn
            // 
            this.controlPointsNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.controlPointsNameDataGridViewTextBoxColumn.DataPropertyName = "ControlPointsName";
            resources.ApplyResources(this.controlPointsNameDataGridViewTextBoxColumn, "controlPointsNameDataGridViewTextBoxColumn");
            this.controlPointsNameDataGridViewTextBoxColumn.Name = "controlPointsNameDataGridViewTextBoxColumn";
            this.controlPointsNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // systEvTypeIdDataGridViewTextBoxColumn
            // 
            this.systEvTypeIdDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.systEvTypeIdDataGridViewTextBoxColumn.DataPropertyName = "SystEvTypeId";
            resources.ApplyResources(this.systEvTypeIdDataGridViewTextBoxColumn, "systEvTypeIdDataGridViewTextBoxColumn");
            this.systEvTypeIdDataGridViewTextBoxColumn.Name = "systEvTypeIdDataGridViewTextBoxColumn";
            this.systEvTypeIdDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // systemEventNameDataGridViewTextBoxColumn
            // 
            this.systemEventNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.systemEventNameDataGridViewTextBoxColumn.DataPropertyName = "SystemEventName";
            resources.ApplyResources(this.systemEventNameDataGridViewTextBoxColumn, "systemEventNameDataGridViewTextBoxColumn");
            this.systemEventNameDataGridViewTextBoxColumn.Name = "systemEventNameDataGridViewTextBoxColumn";
            this.systemEventNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // SystemEvents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SystemEvents";
            this.Load += new System.EventHandler(this.PassTypes_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.absenceTypesDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.employeesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemEventsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.systemEventsDataSet)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private Dratara.Windows.Forms.HeaderControl headerControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DataGridView absenceTypesDataGridView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.BindingSource employeesBindingSource;
        private Dratara.Windows.Forms.DateTimePickerStrip dateTimePickerStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private Dratara.Windows.Forms.DateTimePickerStrip dateTimePickerStrip2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.BindingSource systemEventsBindingSource;
        private Dratara.TimeAndAttendance.DataSets.SystemEventsDataSet systemEventsDataSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn systEventIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systEvDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn controlPointsNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systEvTypeIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn systemEventNameDataGridViewTextBoxColumn;
    }
}
