using System;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
    partial class IndiwidualWorkHistLogRepTemplate
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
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

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndiwidualWorkHistLogRepTemplate));
            this.individualWorkHistoryDs1 = new Dratara.TimeAndAttendance.DataSets.IndividualWorkHistoryDs();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.individualWorkHistoryDs1)).BeginInit();
            this.SuspendLayout();
            // 
            // individualWorkHistoryDs1
            // 
            this.individualWorkHistoryDs1.DataSetName = "IndividualWorkHistoryDs";
            this.individualWorkHistoryDs1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Dratara.TimeAndAttendance.Forms.IndividualReport.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // IndiwidualWorkHistLogRepTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "IndiwidualWorkHistLogRepTemplate";
            this.Load += new System.EventHandler(this.IndiwidualWorkHistLogRepTemplate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.individualWorkHistoryDs1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private DataSets.IndividualWorkHistoryDs individualWorkHistoryDs1;
        private System.Windows.Forms.Timer timer1;

   }
}
