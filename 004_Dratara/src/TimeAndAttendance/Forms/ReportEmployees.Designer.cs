namespace Dratara.TimeAndAttendance.Forms
{
    partial class ReportEmployees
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEmployees));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.employeesReport1 = new Dratara.TimeAndAttendance.Reports.EmployeesReport();
            this.reportMonthCalendarsDataSet = new Dratara.TimeAndAttendance.DataSets.ReportMonthCalendarsDataSet();
            this.emplViewDataSet1 = new Dratara.TimeAndAttendance.DataSets.EmplViewDataSet();
            this.calendarsDataSet = new Dratara.TimeAndAttendance.DataSets.CalendarsDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.reportMonthCalendarsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplViewDataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).BeginInit();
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
            // 
            // reportMonthCalendarsDataSet
            // 
            this.reportMonthCalendarsDataSet.DataSetName = "ReportMonthCalendarsDataSet";
            this.reportMonthCalendarsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // emplViewDataSet1
            // 
            this.emplViewDataSet1.DataSetName = "EmplViewDataSet";
            this.emplViewDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // calendarsDataSet
            // 
            this.calendarsDataSet.DataSetName = "CalendarsDataSet";
            this.calendarsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportEmployees
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportEmployees";
            ((System.ComponentModel.ISupportInitialize)(this.reportMonthCalendarsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emplViewDataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarsDataSet)).EndInit();
            this.ResumeLayout(false);
        }

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Dratara.TimeAndAttendance.Reports.EmployeesReport employeesReport1;
        private Dratara.TimeAndAttendance.DataSets.EmplViewDataSet emplViewDataSet1;
        private Dratara.TimeAndAttendance.DataSets.ReportMonthCalendarsDataSet reportMonthCalendarsDataSet;
        private Dratara.TimeAndAttendance.DataSets.CalendarsDataSet calendarsDataSet;
    }
}
