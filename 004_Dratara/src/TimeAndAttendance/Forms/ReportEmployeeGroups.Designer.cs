namespace Dratara.TimeAndAttendance.Forms
{
    partial class ReportEmployeeGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEmployeeGroups));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.emplGroupsDataSet1 = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet();
            this.employeeGroupsReport1 = new Dratara.TimeAndAttendance.Reports.EmployeeGroupsReport();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.emplGroupsDataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.crystalReportViewer1, "crystalReportViewer1");
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.crystalReportViewer1.ReportRefresh += new CrystalDecisions.Windows.Forms.RefreshEventHandler(this.crystalReportViewer1_ReportRefresh);
            // 
            // emplGroupsDataSet1
            // 
            this.emplGroupsDataSet1.DataSetName = "EmplGroupsDataSet";
            this.emplGroupsDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ReportEmployeeGroups
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportEmployeeGroups";
            this.Load += new System.EventHandler(this.ReportEmployeeGroups_Load);
            ((System.ComponentModel.ISupportInitialize)(this.emplGroupsDataSet1)).EndInit();
            this.ResumeLayout(false);
        }

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet emplGroupsDataSet1;
        private Dratara.TimeAndAttendance.Reports.EmployeeGroupsReport employeeGroupsReport1;
        private System.Windows.Forms.Timer timer1;
    }
}
