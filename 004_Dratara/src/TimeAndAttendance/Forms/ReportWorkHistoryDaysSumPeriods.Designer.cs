namespace Dratara.TimeAndAttendance.Forms
{
    partial class ReportWorkHistoryDaysSumPeriods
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportWorkHistoryDaysSumPeriods));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.workHistoryDaysSumPeriodsReport1 = new Dratara.TimeAndAttendance.Reports.WorkHistoryDaysSumPeriodsReport();
            this.reportEmplWorkHistRepDataSet1 = new Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet();
            ((System.ComponentModel.ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).BeginInit();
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
            // timer1
            // 
            this.timer1.Interval = 150;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // reportEmplWorkHistRepDataSet1
            // 
            this.reportEmplWorkHistRepDataSet1.DataSetName = "ReportEmplWorkHistRepDataSet";
            this.reportEmplWorkHistRepDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportWorkHistoryDaysSumPeriods
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportWorkHistoryDaysSumPeriods";
            this.Load += new System.EventHandler(this.ReportWorkHistoryDaysSumPeriods_Load);
            ((System.ComponentModel.ISupportInitialize)(this.reportEmplWorkHistRepDataSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.Timer timer1;
        private TimeAndAttendance.Reports.WorkHistoryDaysSumPeriodsReport workHistoryDaysSumPeriodsReport1;
        private DataSets.ReportEmplWorkHistRepDataSet reportEmplWorkHistRepDataSet1;
    }
}
