/*
 * Builds an individual work-history report from the rows of a DataGridView and shows it in a local
 * ReportViewer. When the viewer loads, FillDataSetForReport copies the grid rows of each listed
 * employee into a typed dataset and builds most report parameters from the printable columns. A
 * 300 ms timer then calls ConfigureReportSource once. That method writes a customized copy of
 * IndividualReport.rdlc with computed column widths, swaps in a new ReportViewer, and binds the
 * parameters and data. _headers, _repParam, _hmanyselected, _commentpresent and _commentIdx carry
 * state from the fill into the configuration, so the fill has to run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Forms;
using Microsoft.Reporting.WinForms;
using Dratara.TimeAndAttendance.Strings;


namespace Dratara.TimeAndAttendance.Forms
{
    public partial class IndiwidualWorkHistLogRepTemplate : UserControl
    {
        private DataGridView _srcDgView;
        private DataGridViewPrint _dgPrint;
        List<string> _reportParameters;
        List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData> _employeesInfos;
        /// <summary>
        /// These two flags decide whether the Entry and Exit report columns get a width and a
        /// label, or are collapsed to 0cm.
        /// </summary>
        private bool _entryColumnPresent=false;
        private bool _exitColumnPresent=false;
        /// <summary>
        /// Count of ColumnN report slots in use, from 0 to 10, set by FillDataSetForReport and read
        /// by ConfigureReportSource.
        /// </summary>
        private int _hmanyselected = 0;
        private bool _commentpresent = false;
        /// <summary>
        /// ColumnN slot that holds comment_Code; its width is computed separately from the other
        /// columns.
        /// </summary>
        private int _commentIdx = 0;
        List<string> _headers = new List<string>();
        /// <summary>
        /// Filled in two stages: FillDataSetForReport adds the column and header parameters,
        /// ConfigureReportSource adds the labels, and the whole list goes to SetParameters. Nothing
        /// here clears it.
        /// </summary>
        List<ReportParameter> _repParam = new List<ReportParameter>();

        /// <summary>
        /// This overload leaves both entry and exit flags false, so those report columns come out
        /// with zero width.
        /// </summary>
        public IndiwidualWorkHistLogRepTemplate(List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData> employees, DataGridView dgView, DataGridViewPrint dgp, List<string> param)
        {
            this._srcDgView = dgView;
            this._dgPrint = dgp;
            this._employeesInfos = employees;
            this._reportParameters = param;
            InitializeComponent();
        }

        /// <summary>
        /// Expects exactly this order: employees, grid, print helper, header strings, entry flag,
        /// exit flag. A wrong element type throws InvalidCastException.
        /// </summary>
        public IndiwidualWorkHistLogRepTemplate(object[] param)
        {
            this._employeesInfos = (List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData>)param[0];
            this._srcDgView = (DataGridView)param[1];
            this._dgPrint = (DataGridViewPrint)param[2];
            this._reportParameters= (List<string>)param[3];
            this._entryColumnPresent =  (bool)param[4];
            this._exitColumnPresent =  (bool)param[5];
            InitializeComponent();
        }

        /// <summary>
        /// Fills the data while the designer-created viewer loads, then arms the timer for the
        /// deferred report setup. The replacement viewer created later has no Load handler
        /// attached.
        /// </summary>
        private void reportViewer1_Load(object sender, EventArgs e)
        {
            FillDataSetForReport();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Maps the printable columns onto the report slots. The first column becomes the
        /// employee-name label and columns 1..10 become Column1..Column10. Each selected employee's
        /// rows are then added to IndividualWorkHistoryLog.
        /// </summary>
        private void FillDataSetForReport()
        {
            _dgPrint.PrepareColumnCollection();
            _hmanyselected = 0;

            individualWorkHistoryDs1.IndividualWorkHistoryLog.Clear();
            // With an empty grid this returns before any parameter is added, so _hmanyselected
            // stays 0.
            if (_srcDgView.Rows.Count == 0) return;

            DataGridViewRow row1 = _srcDgView.Rows[0];
            int colIdx = 0;

            int j = 0;
            foreach (DataGridViewColumn dgCol in _dgPrint.dgColumnToPrint)
            {
                _headers.Add(dgCol.HeaderText);
            }
            colIdx = 0;
            ReportParameter rpName = new ReportParameter("EmployeeNameLbl", _headers[0]);
            _repParam.Add(rpName);

            try
            {
                rpName = new ReportParameter("ReportTitle", _dgPrint.ReportHeader);
                _repParam.Add(rpName);
            }
            catch { }
            // Each header parameter is wrapped separately: if ReportHeaderLines has fewer entries,
            // the index throws and only that parameter is skipped.
            try{
                rpName = new ReportParameter("ReportSubtitle1", _dgPrint.ReportHeaderLines[0]);
                _repParam.Add(rpName);
            }
            catch{}

            try
            {
                rpName = new ReportParameter("ReportSubtitle2", _dgPrint.ReportHeaderLines[1]);
                _repParam.Add(rpName);
            }
            catch { }

            try
            {
                rpName = new ReportParameter("ReportSubtitle3", _dgPrint.ReportHeaderLines[2]);
                _repParam.Add(rpName);
            }
            catch { }

            try
            {
                rpName = new ReportParameter("PageTitle", _dgPrint.PageHeader);
                _repParam.Add(rpName);
            }
            catch { }

            try
            {
                rpName = new ReportParameter("AuthorInitials", _dgPrint.UserName);
                _repParam.Add(rpName);
            }
            catch { }

            // Slot numbers equal header positions. With 5 headers, Column1..Column4 are labelled
            // and _hmanyselected ends at 4. With 15 headers the loop stops after slot 10.
            j = 1;
            for (; j<_headers.Count;j++)
            {
                colIdx = j;
                rpName = new ReportParameter(string.Format("Column{0}NameLbl", colIdx), _headers[colIdx]);
                _repParam.Add(rpName);

                // Columns with these names are marked as "Days" for the report. comment_Code is
                // marked as "Comment". Any other column gets no ColumnNType parameter.
                if (_dgPrint.dgColumnToPrint[j].Name == "sum_OfLeaveOnDemand" ||
                    _dgPrint.dgColumnToPrint[j].Name == "sum_OfVacationLeave" ||
                    _dgPrint.dgColumnToPrint[j].Name == "sum_OfAbsenceWithoutExcuse" ||
                    _dgPrint.dgColumnToPrint[j].Name == "sum_OfSickLeave"
                    )
                 {
                    rpName = new ReportParameter(string.Format("Column{0}Type", colIdx), 
                                            "Days");
                    _repParam.Add(rpName);
                } 
                else if (_dgPrint.dgColumnToPrint[j].Name == "comment_Code")
                {
                    rpName = new ReportParameter(string.Format("Column{0}Type", colIdx), "Comment");
                    _repParam.Add(rpName);
                }

                if (colIdx > 9)
                {
                    break;
                }
            }
            _hmanyselected = colIdx;
            _commentpresent = false;
            _commentIdx = 0; 
            foreach (IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData selectedEmployeeInfo in _employeesInfos)
            {
                // Rows are matched to the employee by TAID, and each matching grid row becomes one
                // dataset row in grid order.
                List<DataGridViewRow> rowsInRange =     GetDataForSelectedEmployee(selectedEmployeeInfo,_srcDgView.Rows);
                foreach (DataGridViewRow eWHRow in rowsInRange)
                {
                    IndividualWorkHistoryDs.IndividualWorkHistoryLogRow row = 
                        individualWorkHistoryDs1.IndividualWorkHistoryLog.NewIndividualWorkHistoryLogRow();

                    // colIdx counts down from _hmanyselected, so only Column1.._hmanyselected are
                    // written. The unused slots keep their default value.
                    colIdx = _hmanyselected;
                    row.EmployeeInfo = selectedEmployeeInfo.EmplInfo;
                    row.EmployeeGrpName = selectedEmployeeInfo.GroupName;
                    row.WorkDate = string.Format("{0} ({1})", eWHRow.Cells["ev_Date"].FormattedValue, eWHRow.Cells["weekday_name"].FormattedValue);
                    row.Entry = (string)eWHRow.Cells["entry_Time"].FormattedValue;
                    row.Exit = (string)eWHRow.Cells["exit_Time"].FormattedValue;

                    List<DataGridViewColumn> copyDgColToPrint = EliminateColumnsNotNeeded(_dgPrint.dgColumnToPrint);

                    for (j = 1; j <= 10; j++)
                    {
                        if (colIdx > 0)
                        {
                            string colName = string.Format("Column{0}", j);
                            try
                            {
                                // A cell whose value doesn't unbox to Double, such as null, DBNull
                                // or text, throws here. The catch then decides what to store.
                                row[colName] = (Double)eWHRow.Cells[copyDgColToPrint[j].Index].Value;
                            }
                            catch
                            {
                                // The comment column sends its formatted text to CommentText
                                // rather than a numeric slot and records its slot number. This
                                // happens only if at least one row reaches this branch.
                                if (copyDgColToPrint[j].Name == "comment_Code")
                                {
                                    row["CommentText"] = eWHRow.Cells[copyDgColToPrint[j].Index].FormattedValue;
                                    _commentpresent = true;
                                    _commentIdx = j;
                                }
                                else
                                {
                                    row[colName] = System.DBNull.Value;
                                }
                            }
                            colIdx--;
                        }
                    }

                    individualWorkHistoryDs1.IndividualWorkHistoryLog.AddIndividualWorkHistoryLogRow(row);
                }
            }

        }


        /// <summary>
        /// Writes a per-user copy of the report definition and adjusts it line by line, then loads
        /// it into a fresh viewer with the parameters and data. If binding fails, it shows the
        /// error and falls back to the embedded definition.
        /// </summary>
        private void ConfigureReportSource()
        {
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            string assemblyLocationRoot = Path.GetDirectoryName(assemblyLocation);

            // The customized definition is written to the parent folder of
            // Application.UserAppDataPath and is overwritten on each run.
            DirectoryInfo d = Directory.GetParent(Application.UserAppDataPath);
            string dFName = d.FullName;

            string fnReportDefinitionSource = string.Format(@"{0}\{1}", assemblyLocationRoot, "IndividualReport.rdlc");
            string fnReportDefinitionTarget = string.Format(@"{0}\{1}", dFName, "indivcustomized.rdlc");


            ReportParameter rp = null;
            rp = new ReportParameter("DateLbl", Misc.m839);
            _repParam.Add(rp);

            // ifCols counts the Entry and Exit columns that take a share of the 21.8 cm width.
            int ifCols = 0;
            if (_entryColumnPresent) ifCols++;
            if (_exitColumnPresent) ifCols++;

            double endWidthCol = 21.8 / (double)(_hmanyselected - 1+ifCols) ;
            double endWidthColLast = endWidthCol;


            // With a comment column, each other column gets 1.5 cm and the comment gets the rest,
            // up to 7 cm. Example: _hmanyselected=4, ifCols=2 gives 21.8-1.5*5=14.3. That exceeds
            // 7, so the comment gets 7 and the others get 14.8/5=2.96 each.
            if (_commentpresent)
            {
                //     ako je kolona commenta prisutna ona ima default width 1.5
                endWidthCol = 1.5;
                endWidthColLast= 21.8 - (double)( (double)endWidthCol * (_hmanyselected+ifCols - 1));
                if (endWidthColLast > 7d)
                {
                    endWidthColLast = 7d;
                    endWidthCol = 14.8 / (double)(_hmanyselected - 1 + ifCols);
                }


            }
            else
            {
                // normalna situacija koja je do sada vladala
                endWidthCol = 21.8 / (double)(_hmanyselected+ifCols);
                //cim prestane prikazivanje comment kolone default za endWidthColLast je 0
                endWidthColLast = 0d;
            }

            // Slots after the last used one receive the "##EMPTY##" label, which the report
            // parameters carry for unused columns.
            int i = _hmanyselected + 1;
            for (; i<=10;i++)
            {
                rp = new ReportParameter(string.Format("Column{0}NameLbl", i), "##EMPTY##");
                _repParam.Add(rp);
            }


            if (_entryColumnPresent)
            {
                rp = new ReportParameter("EntryLbl", Misc.m837);
            } else
            {
                rp = new ReportParameter("EntryLbl", "##EMPTY##");
            }
            _repParam.Add(rp);

            if (_exitColumnPresent)
            {
                rp = new ReportParameter("ExitLbl", Misc.m838);
            }else
            {
                rp = new ReportParameter("ExitLbl", "##EMPTY##");
            }
            _repParam.Add(rp);

            StreamReader stSource = new StreamReader(fnReportDefinitionSource);
            StreamWriter stTarget = new StreamWriter(fnReportDefinitionTarget);

            string intoStringf;
            string intoStringf1;

            // The edits below depend on the exact line layout of IndividualReport.rdlc. The reader
            // copies through the <TableColumns> line, then 7 more lines, and replaces the
            // following line with the Entry width.
            intoStringf = string.Format(@"<TableColumns>");
            intoStringf1 = string.Empty;
            while (!stSource.EndOfStream
                && !intoStringf1.Contains(intoStringf))
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(intoStringf1);
            }
            for (i = 0; i < 7; i++)
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(intoStringf1);
            }

            if (_entryColumnPresent)
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(
                    string.Format(@"<Width>{0}cm</Width>", endWidthCol.ToString(CultureInfo.InvariantCulture))
                    );
            }
            else
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(
                    string.Format(@"<Width>0cm</Width>")
                    );
            }

            // After 5 copied lines, the next line is replaced with the Exit width.
            for (i = 0; i < 5; i++)
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(intoStringf1);
            }

            if (_exitColumnPresent)
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(
                    string.Format(@"<Width>{0}cm</Width>", endWidthCol.ToString(CultureInfo.InvariantCulture))
                    );
            }
            else
            {
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(
                    string.Format(@"<Width>0cm</Width>")
                    );
            }

            // For each used slot, copying runs up to the line holding that column's Hidden
            // expression, plus one more line. The third line after the marker is expected to be
            // its <Width>, which is rewritten. The comment slot gets endWidthColLast.
            for (int j = 1; j <= _hmanyselected; j++)
            {
                intoStringf = string.Format("<Hidden>=IIF(Parameters!Column{0}NameLbl.Value", j);
                intoStringf1 = string.Empty;
                while (!stSource.EndOfStream
                    && !intoStringf1.Contains(intoStringf))
                {
                    intoStringf1 = stSource.ReadLine();
                    stTarget.WriteLine(intoStringf1);
                }
                intoStringf1 = stSource.ReadLine();
                stTarget.WriteLine(intoStringf1);
                intoStringf1 = stSource.ReadLine();
                // Widths are written with CultureInfo.InvariantCulture so the decimal separator
                // stays a dot, as "2.96cm", in any locale.
                if (intoStringf1.Contains(@"<Width>"))
                {
                    if (j != _commentIdx)
                    {
                        intoStringf1 =
                            string.Format(@"<Width>{0}cm</Width>", endWidthCol.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        intoStringf1 =
                            string.Format(@"<Width>{0}cm</Width>", endWidthColLast.ToString(CultureInfo.InvariantCulture));

                    }
                    stTarget.WriteLine(intoStringf1);
                }
            }
            // In the rest of the file, every line containing <Width>1.8cm</Width> becomes 0cm,
            // which collapses the remaining template columns. If the file's last line is such a
            // line, it is written unchanged.
            intoStringf = string.Format(@"<Width>0cm</Width>");
            while (!stSource.EndOfStream)
            {
                intoStringf1 = stSource.ReadLine();
                while (!stSource.EndOfStream && !intoStringf1.Contains(@"<Width>1.8cm</Width>"))
                {
                    stTarget.WriteLine(intoStringf1);
                    intoStringf1 = stSource.ReadLine();
                }
                if (!stSource.EndOfStream)
                    stTarget.WriteLine(intoStringf);
                else
                    stTarget.WriteLine(intoStringf1);

            }

            // The writer must be closed before the viewer opens the file, because output is
            // flushed only on close.
            stTarget.Close();
            stSource.Close();

            stTarget.Dispose();
            try
            {
                try
                {
                    // The viewer is replaced rather than reused, and the new one is set to fill
                    // the parent. If this part throws, the catch is silent and the existing viewer
                    // is used with its embedded report.
                    Control.ControlCollection ReportParent = reportViewer1.Parent.Controls;
                    ReportParent.Remove(reportViewer1);
                    reportViewer1 = new ReportViewer();
                    reportViewer1.Location = new Point(0, 0);
                    reportViewer1.Name = "reportViewer1";
                    reportViewer1.TabIndex = 0;
                    reportViewer1.Dock = DockStyle.Fill;
                    ReportParent.Add(reportViewer1);

                    
                    reportViewer1.LocalReport.DataSources.Clear();

                    reportViewer1.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Local;

                    reportViewer1.LocalReport.ReportPath = fnReportDefinitionTarget;
                }
                catch { }

                // SetParameters needs each parameter name to exist in the loaded definition. The
                // data source name has to match the dataset name the report uses.
                reportViewer1.LocalReport.SetParameters(_repParam);
                ReportDataSource reportDataSource = new ReportDataSource();
                reportDataSource.Name = "IndividualWorkHistoryDs_IndividualWorkHistoryLog";
                reportDataSource.Value = individualWorkHistoryDs1.IndividualWorkHistoryLog;
                
                reportViewer1.LocalReport.DataSources.Add(reportDataSource);
                reportViewer1.LocalReport.DisplayName = Misc.m770;
                reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
                reportViewer1.ZoomPercent = 100;
                try
                {
                    reportViewer1.RefreshReport();
                }
                catch { }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                // Fallback: the embedded definition without the width edits.
                reportViewer1.LocalReport.ReportEmbeddedResource = "Dratara.TimeAndAttendance.Forms.IndividualReport.rdlc";
                reportViewer1.RefreshReport();
            }

        }

        /// <summary>
        /// Returns the same list it receives, so the per-row slot lookups use dgColumnToPrint as
        /// is.
        /// </summary>
        List<DataGridViewColumn> EliminateColumnsNotNeeded(List<DataGridViewColumn> list)
        {
            return list;
        }

        /// <summary>
        /// Linear scan that compares each row's TAID cell, cast to string, by ordinal equality. A
        /// non-string cell value throws InvalidCastException.
        /// </summary>
        private List<DataGridViewRow> GetDataForSelectedEmployee(
            IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData employeeInfo,
            DataGridViewRowCollection dataGridViewRowCollection
            )
        {
            List<DataGridViewRow> linqResult = new List<DataGridViewRow>();
            string taid = employeeInfo.TAID;


            foreach (DataGridViewRow dgRow in dataGridViewRowCollection)
            {
                if ((string)dgRow.Cells["TAID"].Value == taid)
                {
                    linqResult.Add(dgRow);
                }
            }

        

            return linqResult;
        }


        /// <summary>
        /// Takes the text after the first '[' and drops its last character. For example, "Name
        /// [123]" gives "123". Input without '[' throws IndexOutOfRangeException.
        /// </summary>
        private string GetTaidFromEmployeeInfo(string employeeInfo)
        {
            string[] strarray = employeeInfo.Split('[');
            string taid = strarray[1].Substring(0, strarray[1].Length - 1);
            return taid;
        }

        private void IndiwidualWorkHistLogRepTemplate_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Disabling first makes the tick run once. The 300 ms delay lets the control finish
        /// loading before the viewer is replaced.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            ConfigureReportSource();
        }
    }


}
