namespace Dratara.TimeAndAttendance.Forms {
    partial class CalendarDayDefAttendancesControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarDayDefAttendancesControl));
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.calendarControl1 = new CalendarControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.absencesGridView = new System.Windows.Forms.DataGridView();
            this.colorDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attendanceTypesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emplAttendancesDataSet = new Dratara.TimeAndAttendance.DataSets.EmplAbsencesDataSet();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.headerControl1 = new Dratara.Windows.Forms.HeaderControl();
            this.dayDefinitionsDataGridView = new System.Windows.Forms.DataGridView();
            this.colorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dayDefsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.calendarDaysDataSet = new Dratara.TimeAndAttendance.DataSets.CalendarDaysDataSet();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.headerControl3 = new Dratara.Windows.Forms.HeaderControl();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.allToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workDaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weekendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.regToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.absencesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplAttendancesDataSet)).BeginInit();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dayDefinitionsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayDefsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarDaysDataSet)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.calendarControl1);
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            // 
            // calendarControl1
            // 
            this.calendarControl1.ActiveYear = 2007;
            this.calendarControl1.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.calendarControl1, "calendarControl1");
            this.calendarControl1.Name = "calendarControl1";
            this.calendarControl1.DayClick += new DayClickEventHandler(this.calendarControl1_DayClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem2,
            this.toolStripSeparator2,
            this.toolStripMenuItem6});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::Dratara.TimeAndAttendance.Properties.Resources.PointerHS;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.regToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::Dratara.TimeAndAttendance.Properties.Resources.erase;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = global::Dratara.TimeAndAttendance.Properties.Resources.DeleteHS;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.absencesGridView);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip3);
            this.splitContainer1.Panel1.Controls.Add(this.headerControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dayDefinitionsDataGridView);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.headerControl3);
            // 
            // absencesGridView
            // 
            this.absencesGridView.AllowUserToAddRows = false;
            this.absencesGridView.AllowUserToDeleteRows = false;
            this.absencesGridView.AllowUserToResizeRows = false;
            this.absencesGridView.AutoGenerateColumns = false;
            this.absencesGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.absencesGridView.ColumnHeadersVisible = false;
            this.absencesGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colorDataGridViewTextBoxColumn1,
            this.Code,
            this.nameDataGridViewTextBoxColumn});
            this.absencesGridView.DataSource = this.attendanceTypesBindingSource;
            resources.ApplyResources(this.absencesGridView, "absencesGridView");
            this.absencesGridView.GridColor = System.Drawing.SystemColors.Control;
            this.absencesGridView.MultiSelect = false;
            this.absencesGridView.Name = "absencesGridView";
            this.absencesGridView.ReadOnly = true;
            this.absencesGridView.RowHeadersVisible = false;
            this.absencesGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.absencesGridView.ShowCellToolTips = false;
            this.absencesGridView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.absencesGridView_MouseDoubleClick);
            this.absencesGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // colorDataGridViewTextBoxColumn1
            // 
            this.colorDataGridViewTextBoxColumn1.DataPropertyName = "Color";
            resources.ApplyResources(this.colorDataGridViewTextBoxColumn1, "colorDataGridViewTextBoxColumn1");
            this.colorDataGridViewTextBoxColumn1.Name = "colorDataGridViewTextBoxColumn1";
            this.colorDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Code
            // 
            this.Code.DataPropertyName = "Code";
            resources.ApplyResources(this.Code, "Code");
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // attendanceTypesBindingSource
            // 
            this.attendanceTypesBindingSource.DataMember = "AttendanceTypes";
            this.attendanceTypesBindingSource.DataSource = this.emplAttendancesDataSet;
            // 
            // emplAttendancesDataSet
            // 
            this.emplAttendancesDataSet.DataSetName = "EmplAbsencesDataSet";
            this.emplAttendancesDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip3.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.Name = "toolStrip3";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = global::Dratara.TimeAndAttendance.Properties.Resources.DoubleLeftArrowHS;
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Image = global::Dratara.TimeAndAttendance.Properties.Resources.DeleteHS;
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // headerControl1
            // 
            this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl1.ButtonCloseVisible = true;
            resources.ApplyResources(this.headerControl1, "headerControl1");
            this.headerControl1.HeaderImage = global::Dratara.TimeAndAttendance.Properties.Resources.SplitSubdocumentHS;
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.CloseButtonClick += new System.EventHandler(this.headerControl1_CloseButtonClick);
            // 
            // dayDefinitionsDataGridView
            // 
            this.dayDefinitionsDataGridView.AllowUserToAddRows = false;
            this.dayDefinitionsDataGridView.AllowUserToDeleteRows = false;
            this.dayDefinitionsDataGridView.AllowUserToResizeRows = false;
            this.dayDefinitionsDataGridView.AutoGenerateColumns = false;
            this.dayDefinitionsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dayDefinitionsDataGridView.ColumnHeadersVisible = false;
            this.dayDefinitionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colorDataGridViewTextBoxColumn,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn10});
            this.dayDefinitionsDataGridView.DataSource = this.dayDefsBindingSource;
            resources.ApplyResources(this.dayDefinitionsDataGridView, "dayDefinitionsDataGridView");
            this.dayDefinitionsDataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.dayDefinitionsDataGridView.MultiSelect = false;
            this.dayDefinitionsDataGridView.Name = "dayDefinitionsDataGridView";
            this.dayDefinitionsDataGridView.ReadOnly = true;
            this.dayDefinitionsDataGridView.RowHeadersVisible = false;
            this.dayDefinitionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dayDefinitionsDataGridView.ShowCellToolTips = false;
            this.dayDefinitionsDataGridView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dayDefinitionsDataGridView_MouseDoubleClick);
            this.dayDefinitionsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dayDefinitionsDataGridView_CellFormatting);
            this.dayDefinitionsDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            // 
            // colorDataGridViewTextBoxColumn
            // 
            this.colorDataGridViewTextBoxColumn.DataPropertyName = "Color";
            resources.ApplyResources(this.colorDataGridViewTextBoxColumn, "colorDataGridViewTextBoxColumn");
            this.colorDataGridViewTextBoxColumn.Name = "colorDataGridViewTextBoxColumn";
            this.colorDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Code";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn10.DataPropertyName = "Name";
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dayDefsBindingSource
            // 
            this.dayDefsBindingSource.DataMember = "DayDefinitions";
            this.dayDefsBindingSource.DataSource = this.calendarDaysDataSet;
            this.dayDefsBindingSource.CurrentChanged += new System.EventHandler(this.dayDefsBindingSource_CurrentChanged);
            // 
            // calendarDaysDataSet
            // 
            this.calendarDaysDataSet.DataSetName = "CalendarDaysDataSet";
            this.calendarDaysDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton3});
            this.toolStrip2.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::Dratara.TimeAndAttendance.Properties.Resources.DoubleLeftArrowHS;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::Dratara.TimeAndAttendance.Properties.Resources.DeleteHS;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // headerControl3
            // 
            this.headerControl3.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.headerControl3.ButtonCloseVisible = true;
            resources.ApplyResources(this.headerControl3, "headerControl3");
            this.headerControl3.HeaderImage = global::Dratara.TimeAndAttendance.Properties.Resources.ExpirationHS;
            this.headerControl3.Name = "headerControl3";
            this.headerControl3.CloseButtonClick += new System.EventHandler(this.headerControl3_CloseButtonClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButton1,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripSeparator4,
            this.toolStripButton9,
            this.toolStripSeparator3});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allToolStripMenuItem,
            this.workDaysToolStripMenuItem,
            this.weekendsToolStripMenuItem,
            this.toolStripSeparator1,
            this.regToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::Dratara.TimeAndAttendance.Properties.Resources.PointerHS;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // allToolStripMenuItem
            // 
            this.allToolStripMenuItem.Name = "allToolStripMenuItem";
            resources.ApplyResources(this.allToolStripMenuItem, "allToolStripMenuItem");
            this.allToolStripMenuItem.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // workDaysToolStripMenuItem
            // 
            this.workDaysToolStripMenuItem.Name = "workDaysToolStripMenuItem";
            resources.ApplyResources(this.workDaysToolStripMenuItem, "workDaysToolStripMenuItem");
            this.workDaysToolStripMenuItem.Click += new System.EventHandler(this.workDaysToolStripMenuItem_Click);
            // 
            // weekendsToolStripMenuItem
            // 
            this.weekendsToolStripMenuItem.Name = "weekendsToolStripMenuItem";
            resources.ApplyResources(this.weekendsToolStripMenuItem, "weekendsToolStripMenuItem");
            this.weekendsToolStripMenuItem.Click += new System.EventHandler(this.weekendsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // regToolStripMenuItem
            // 
            this.regToolStripMenuItem.Name = "regToolStripMenuItem";
            resources.ApplyResources(this.regToolStripMenuItem, "regToolStripMenuItem");
            this.regToolStripMenuItem.Click += new System.EventHandler(this.regToolStripMenuItem_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::Dratara.TimeAndAttendance.Properties.Resources.erase;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton6.Checked = true;
            this.toolStripButton6.CheckOnClick = true;
            this.toolStripButton6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::Dratara.TimeAndAttendance.Properties.Resources.ExpirationHS;
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton7.Checked = true;
            this.toolStripButton7.CheckOnClick = true;
            this.toolStripButton7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = global::Dratara.TimeAndAttendance.Properties.Resources.SplitSubdocumentHS;
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Image = global::Dratara.TimeAndAttendance.Properties.Resources.MonthlyViewHS_red;
            resources.ApplyResources(this.toolStripButton9, "toolStripButton9");
            this.toolStripButton9.Name = "toolStripButton9";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // CalendarDayDefAttendancesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CalendarDayDefAttendancesControl";
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.absencesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attendanceTypesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplAttendancesDataSet)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dayDefinitionsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dayDefsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarDaysDataSet)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Dratara.TimeAndAttendance.DataSets.CalendarDaysDataSet calendarDaysDataSet;
        private System.Windows.Forms.BindingSource dayDefsBindingSource;
        private CalendarControl calendarControl1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem allToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem workDaysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem weekendsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem regToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dayDefinitionsDataGridView;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private Dratara.Windows.Forms.HeaderControl headerControl3;
        private System.Windows.Forms.DataGridView absencesGridView;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private Dratara.Windows.Forms.HeaderControl headerControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.BindingSource attendanceTypesBindingSource;
        private Dratara.TimeAndAttendance.DataSets.EmplAbsencesDataSet emplAttendancesDataSet;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Code;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn colorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButton9;
    }
}
