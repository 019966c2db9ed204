/*
 * Copies the rows of a `DataGridView` into a typed dataset and renders them in an embedded RDLC
 * report with up to eight numeric columns. The viewer's `Load` event runs `FillDataSetForReport`,
 * which takes its column list and header texts from `DataGridViewPrint`. The first printable
 * column labels the employee column, and the next up to eight become `Column1`..`Column8`, each
 * with a label and a Days or Timespan type. Each grid row becomes a dataset row, unused column
 * labels get an `##EMPTY##` marker, and the parameters and data source are then passed to the
 * local report before it is refreshed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Dratara.TimeAndAttendance.DataSets;



namespace Dratara.TimeAndAttendance.Forms
{
    public class ReportCenterTemplate8Columns : UserControl
    {
        DataGridView _srcDgView;
        private DataGridViewPrint _dgPrint;
        private List<string> _reportParameters;

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private ReportCenter8ColumnsDs reportCenter8ColumnsDs1;
        private System.ComponentModel.IContainer components = null;

        public ReportCenterTemplate8Columns(DataGridView dgView, DataGridViewPrint dgp,
                                            List<string> param)
        {
            _srcDgView = dgView;
            _dgPrint = dgp;
            _reportParameters = param;
            this.InitializeComponent();
        }

        /// <summary>
        /// Array form of the constructor: element 0 is the grid, 1 the print descriptor and 2 the
        /// parameter list, cast in that order.
        /// </summary>
        public ReportCenterTemplate8Columns(Object[] param)
        {
            _srcDgView = (DataGridView)param[0];
            _dgPrint = (DataGridViewPrint)param[1];
            _reportParameters = (List<string>)param[2];
            this.InitializeComponent();
        }

        private void reportViewer1_Load(object sender, EventArgs e)
        {
            this.FillDataSetForReport();
        }

        private void FillDataSetForReport()
        {
            // Builds `dgColumnToPrint`, which everything below reads.
            _dgPrint.PrepareColumnCollection();
            List<ReportParameter> list = new List<ReportParameter>();
            int columnCounter = 0;

            // Cleared on each load so rows do not accumulate. An empty grid returns here before
            // any parameter is set or the report is refreshed.
            this.reportCenter8ColumnsDs1.ReportCenter8Columns.Clear();

            if (_srcDgView.Rows.Count == 0) return;
            DataGridViewRow row = _srcDgView.Rows[0];

            int i = 0;
            List<String> colnames = new List<string>();
            foreach (DataGridViewColumn dc in _dgPrint.dgColumnToPrint)
            {
                colnames.Add(dc.HeaderText);
            }

            i = 0;
            ReportParameter param = new ReportParameter("EmployeeNameLbl", colnames[0]);
            list.Add(param);

            // Each header parameter has its own try block, so a missing value only omits that
            // parameter. For example, with a single `ReportHeaderLines` entry the two later
            // subtitles are left out.
            try
            {
                param = new ReportParameter("ReportTitle", _dgPrint.ReportHeader);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            try
            {
                param = new ReportParameter("ReportSubtitle1", _dgPrint.ReportHeaderLines[0]);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            try
            {
                param = new ReportParameter("ReportSubtitle2", _dgPrint.ReportHeaderLines[1]);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            try
            {
                param = new ReportParameter("ReportSubtitle3", _dgPrint.ReportHeaderLines[2]);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            try
            {
                param = new ReportParameter("PageTitle", _dgPrint.PageHeader);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            try
            {
                param = new ReportParameter("AuthorInitials", _dgPrint.UserName);
                list.Add(param);
            }
            catch
            {
                //ignoring
            }

            // The break comes after column 8 is added, so `i` ends at most at 8. Twelve printable
            // columns give labels 1..8; a name column plus three give `i` = 3; a single column
            // skips the loop and leaves `i` at 0.
            for (int n = 1; n < colnames.Count; n++)
            {
                i = n;
                param = new ReportParameter(String.Format("Column{0}NameLbl", i), colnames[i]);
                list.Add(param);

                // The four leave and absence totals are typed as days; every other column is a
                // time span.
                if (_dgPrint.dgColumnToPrint[n].Name == "SumaOfVacationLeave" ||
                    _dgPrint.dgColumnToPrint[n].Name == "SumaOfLeaveOnDemand" ||
                    _dgPrint.dgColumnToPrint[n].Name == "SumaOfAbsenceWithoutExcuse" ||
                    _dgPrint.dgColumnToPrint[n].Name == "SumaOfSickLeave")
                {
                    param = new ReportParameter(String.Format("Column{0}Type", i), "Days");
                    list.Add(param);
                }
                else
                {
                    param = new ReportParameter(String.Format("Column{0}Type", i), "Timespan");
                    list.Add(param);
                }

                if (i > 7) break;
            }
            columnCounter = i;

            ReportCenter8ColumnsDs.ReportCenter8ColumnsRow tab;
            
            foreach(DataGridViewRow dgRow in _srcDgView.Rows)
            {
                tab = reportCenter8ColumnsDs1.ReportCenter8Columns.NewReportCenter8ColumnsRow();
                
                // `i` counts down the columns still to fill. With `columnCounter` 3,
                // `Column1`..`Column3` are set and `Column4`..`Column8` stay unset.
                i = columnCounter;

                // These three cells are looked up by name, so the grid must contain the
                // `FirstLastName`, `TAID` and `GroupName` columns.
                tab.EmployeeName = (String)dgRow.Cells["FirstLastName"].FormattedValue;
                tab.EmployeeTAID = (String)dgRow.Cells["TAID"].FormattedValue;
                tab.EmployeeGroup = (String)dgRow.Cells["GroupName"].FormattedValue;

                if (i > 0)
                {
                    // Cell values are unboxed directly as double, so each printed column must hold
                    // doubles.
                    tab.Column1 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[1].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column2 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[2].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column3 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[3].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column4 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[4].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column5 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[5].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column6 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[6].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column7 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[7].Index].Value;
                    --i;
                }
                if (i > 0)
                {
                    tab.Column8 = (double)dgRow.Cells[_dgPrint.dgColumnToPrint[8].Index].Value;
                    --i;
                }

                reportCenter8ColumnsDs1.ReportCenter8Columns.AddReportCenter8ColumnsRow(tab);
            }

            // Labels for columns past `columnCounter` get the `##EMPTY##` marker; with
            // `columnCounter` 3 that covers 4..8. Type parameters are not set for them.
            for (i = columnCounter + 1; i <= 8; i++)
            {
                param = new ReportParameter(String.Format("Column{0}NameLbl", i), "##EMPTY##");
                list.Add(param);
            }

            this.reportViewer1.LocalReport.SetParameters(list);

            ReportDataSource rds = new ReportDataSource();
            // The name has to match the dataset name the embedded report expects.
            rds.Name = "ReportCenter8ColumnsDs_ReportCenter8Columns";
            rds.Value = reportCenter8ColumnsDs1.ReportCenter8Columns;
            this.reportViewer1.LocalReport.DataSources.Add(rds);
            this.reportViewer1.LocalReport.DisplayName = Strings.Misc.WydrukRaportuCentralnego;

            this.reportViewer1.ZoomMode = ZoomMode.FullPage;
            this.reportViewer1.ZoomPercent = 100;

            this.reportViewer1.RefreshReport();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCenterTemplate8Columns));
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.reportCenter8ColumnsDs1 = new ReportCenter8ColumnsDs();
            ((System.ComponentModel.ISupportInitialize)(this.reportCenter8ColumnsDs1)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Dratara.TimeAndAttendance.Forms.Report1.rdlc";
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // reportCenter8ColumnsDs1
            // 
            this.reportCenter8ColumnsDs1.DataSetName = "ReportCenter8ColumnsDs";
            this.reportCenter8ColumnsDs1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ReportCenterTemplate8Columns
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "ReportCenterTemplate8Columns";
            ((System.ComponentModel.ISupportInitialize)(this.reportCenter8ColumnsDs1)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
