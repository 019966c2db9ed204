/*
 * Prints the rows of a DataGridView as a ruled table through a PrintDocument, and builds a
 * semicolon-separated text copy of what it prints at the same time. BeginPrint resets paging
 * state, picks the printed columns and their widths from the grid, and estimates the page count.
 * The PrintDocument then calls PrintPage once per page: it draws the report header on page one, a
 * shaded column header on each page, as many rows as fit, and a footer. _rowPos, _pageNo and
 * _newPage carry progress between PrintPage calls, so each print run must start with BeginPrint.
 * PrepareCSV instead rebuilds the text from every grid column and row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace Dratara.TimeAndAttendance
{
    public class DataGridViewPrint : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private DataGridView _datagridview = new DataGridView();
        private List<DataGridViewColumn> _columnsToPrint = new List<DataGridViewColumn>();
        private StringFormat _stringFormat;
        private string _reportHeader;
        private List<string> _reportHeaderLines = new List<string>();
        private double _totalWidth;
        private int _pageNo = 1;
        private string _pageHeader = string.Empty;
        /// <summary>
        /// Index of the next grid row to print. It persists across PrintPage calls, so a row that
        /// did not fit on one page is the first row printed on the next.
        /// </summary>
        private int _rowPos;
        /// <summary>
        /// Set when the next row drawn must be preceded by the column header row; cleared once that
        /// header is drawn.
        /// </summary>
        private bool _newPage;
        private int _nLeft;
        private string _userName = string.Empty;
        private List<int> _columnLefts = new List<int>();
        private List<int> _columnWidths = new List<int>();
        private List<int> _columnsExcluded = new List<int>();
        /// <summary>
        /// Grid column indexes (ColumnIndex, not DisplayIndex) whose cells get the raw cell value
        /// appended in parentheses.
        /// </summary>
        private List<int> _columnsAccompaniedWithRealDBValues = new List<int>();
        private List<string> _columnHeaders = new List<string>();
        private int _rowHeight = 19;
        private int _pageCount = 0;
        /// <summary>
        /// Used only in the page-count estimate in BeginPrint; how many rows actually fit is
        /// decided by the margin height in PrintPage.
        /// </summary>
        private double _noRowsPerPage = 49;
        /// <summary>
        /// Text copy of the report. It is filled while pages are printed, or replaced wholesale by
        /// PrepareCSV.
        /// </summary>
        private string _csvreportText = string.Empty;

        public DataGridViewPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The columnHeaders and columnWidths lists are kept by reference. PrepareColumnCollection
        /// clears and refills those same objects from the grid at BeginPrint, so their contents at
        /// print time come from the grid columns.
        /// </summary>
        public DataGridViewPrint(DataGridView dv, List<int> columnsExcluded, List<string> columnHeaders, List<int> columnWidths, 
            string repHeader, List<string> repHeaderList, string userName, string pageHeader)
        {
            _datagridview = dv;
            _columnsExcluded = columnsExcluded;
            _columnHeaders = columnHeaders;
            _columnWidths = columnWidths;
            _reportHeader = repHeader;
            _reportHeaderLines = repHeaderList;
            _userName = userName;
            _pageHeader = pageHeader;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The same list that PrepareColumnCollection clears and refills; it is empty until
        /// BeginPrint or an explicit PrepareColumnCollection call.
        /// </summary>
        public List<DataGridViewColumn> dgColumnToPrint
        {
            get { return _columnsToPrint; }
        }

        /// <summary>
        /// Builds the text from all grid columns, including excluded ones. The header line ends
        /// each name with ";", and row values are joined by ";" with no trailing separator. With
        /// zero rows the loop never runs, so the percentage division is never reached.
        /// </summary>
        private string PrepareCSVText()
        {
            string retVal = string.Empty;
            int rowCount = _datagridview.Rows.Count;
            int percentsCounter = 0;
            int lastPercents = 0;
            foreach (DataGridViewColumn col in _datagridview.Columns)
            {
                retVal += col.HeaderText + ";";
            }
            retVal += "\r\n";
            for (int rows = 0; rows <= _datagridview.Rows.Count - 1; rows++)                // row loop
            {
                for (int cells = 0; cells < _datagridview.Rows[rows].Cells.Count; cells++)  //Cell loop
                {
                    if (cells > 0)
                    {
                        retVal += ";" + Convert.ToString(_datagridview[cells, rows].Value);
                    }
                    else
                        retVal += Convert.ToString(_datagridview[cells, rows].Value);
                }                                                                   //Cell loop end

                // Application.DoEvents runs only when the whole percentage rises. For 200 rows
                // that is every second row, which keeps the UI responsive without pumping messages
                // on every row.
                percentsCounter = (100 * rows) / rowCount;
                if (percentsCounter > lastPercents)
                {
                    Application.DoEvents();
                    lastPercents = percentsCounter;
                }
                retVal += "\r\n";
            }

            return retVal;
        }

        /// <summary>
        /// Lays the columns side by side from the left margin. For example, left 40 and widths 100,
        /// 50, 80 give lefts 40, 140, 190. This must run after PrepareColumnCollection has filled
        /// _columnWidths.
        /// </summary>
        private void ComputeColumnLefts(PrintPageEventArgs e)
        {
            int nColTextWidth;
            int _nLeft2 = e.MarginBounds.Left;
            _columnLefts.Clear();
            foreach(int i in _columnWidths)
            {
                nColTextWidth = i;
                _columnLefts.Add(_nLeft2);
                _nLeft2 += nColTextWidth;
            }
        }

        private void InitializeComponent()
        {
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();

            this.printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            this.printDocument1.EndPrint += new PrintEventHandler(printDocument1_EndPrint);
            this.printDocument1.BeginPrint += new PrintEventHandler(printDocument1_BeginPrint);
        }

        /// <summary>
        /// Runs once per print run before any page. _stringFormat must be created here because
        /// PrintPage and DrawReportHeader both change its Alignment before each draw.
        /// </summary>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Far;
            _stringFormat.LineAlignment = StringAlignment.Near;
            _stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            _totalWidth = 0;
            // Page count estimate, which becomes the "of Y" figure in the footer. For example, 100
            // rows with 2 header lines gives HeaderHeight 3, so ceil(113 / 50) = 3 pages with the
            // default 49 rows per page.
            _pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(_datagridview.Rows.Count + HeaderHeight() + 10) / (_noRowsPerPage + 1)));
            _csvreportText = string.Empty;
            PrepareColumnCollection();
            if (_pageCount == 0)
                _pageCount = 1;
            //We have to precompute the total width of the table.
            foreach (int nWidth in _columnWidths)
            {
                _totalWidth += nWidth;
            }
            _pageNo = 1;
            _newPage = true;
            _rowPos = 0;
        }

        /// <summary>
        /// Keeps the columns whose DisplayIndex is not in _columnsExcluded, orders them with
        /// DataGridGViewComparer, and then rebuilds the header and width lists in that order. Index
        /// n of _columnsToPrint, _columnHeaders and _columnWidths therefore always refers to the
        /// same column.
        /// </summary>
        public void PrepareColumnCollection()
        {
            _columnsToPrint.Clear();
            _columnHeaders.Clear();
            _columnWidths.Clear();
            DataGridViewColumn dc;
            foreach (object _dc in _datagridview.Columns)
            {
                dc = (DataGridViewColumn)_dc;
                if (!_columnsExcluded.Contains(dc.DisplayIndex))
                {
                    _columnsToPrint.Add(dc);
                }
            }
            DataGridGViewComparer dc_comparer = new DataGridGViewComparer();
            _columnsToPrint.Sort(dc_comparer);
            foreach (DataGridViewColumn dc1 in _columnsToPrint)
            {
                dc = dc1;
                _columnHeaders.Add(dc.HeaderText);
                _columnWidths.Add(dc.Width);
            }
        }

        /// <summary>
        /// One line per extra header line plus one for the report title; used only in the
        /// page-count estimate.
        /// </summary>
        private int HeaderHeight()
        {
            return _reportHeaderLines.Count + 1;
        }

        /// <summary>
        /// Called by the PrintDocument for each page; setting e.HasMorePages to true asks for
        /// another call. _nTop is local, so every page starts at the top margin.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int _nTop = e.MarginBounds.Top;

            int _nCount = 0;
            int _nCellCount;
            int headerTopCorrection = 0;
            double nRowsOnPage = 0;
            string cellText;

            // Column lefts depend on e.MarginBounds, so they are recomputed for every page.
            ComputeColumnLefts(e);
            // Print the first page header, else only table header will be printed
            if (_pageNo == 1)
            {
                headerTopCorrection = DrawReportHeader(e);
            }

            while (_rowPos < _datagridview.Rows.Count)
            {
                DataGridViewRow rowDG = _datagridview.Rows[_rowPos];
                _nCellCount = 0;
                if (!rowDG.IsNewRow)
                {
                    //Draw the table headers
                    if (_nTop + _rowHeight < e.MarginBounds.Height + e.MarginBounds.Top)
                    {
                        if (_newPage)
                        {
                            // Print page header only when report page number is bigger than one. First page header is printed where report header is printed
                            if (_pageNo > 1)
                                e.Graphics.DrawString(_pageHeader,
                                    new Font(_datagridview.Font, FontStyle.Bold), Brushes.Black,
                                    e.MarginBounds.Left, (e.MarginBounds.Top -
                                    e.Graphics.MeasureString(_pageHeader,
                                    new Font(_datagridview.Font, FontStyle.Bold),
                                    e.MarginBounds.Width).Height) - 13);

                            // On page one the table header goes 19 units below the report header.
                            // If DrawReportHeader failed and returned 0, it lands at 19.
                            if (_pageNo > 1)
                            {
                                _nTop = e.MarginBounds.Top;
                            }
                            else
                            {
                                _nTop = headerTopCorrection + 19;
                            }
                            _nCount = 0;
                            foreach (DataGridViewColumn DGVCol in _columnsToPrint)
                            {
                                e.Graphics.FillRectangle(new SolidBrush(Color.LightGray),
                                    new Rectangle(_columnLefts[_nCount], _nTop,
                                    _columnWidths[_nCount], _rowHeight));

                                e.Graphics.DrawRectangle(Pens.Black,
                                    new Rectangle(_columnLefts[_nCount], _nTop,
                                    _columnWidths[_nCount], _rowHeight));

                                _stringFormat.Alignment = StringAlignment.Center;
                                e.Graphics.DrawString(_columnHeaders[_nCount],
                                   DGVCol.InheritedStyle.Font,
                                   new SolidBrush(DGVCol.InheritedStyle.ForeColor),
                                   new RectangleF(_columnLefts[_nCount], _nTop,
                                   _columnWidths[_nCount], _rowHeight), _stringFormat);
                                // Column names go into the text copy only once, on page one.
                                if (_pageNo == 1)
                                    _csvreportText += _columnHeaders[_nCount] + ";";
                                _nCount++;
                            }
                            if (_pageNo == 1)
                                _csvreportText += "\r\n";
                            _newPage = false;
                        }

                        // Advances by one row, so the first data row sits just below the column
                        // header row.
                        _nTop += _rowHeight;
                        _nCount = 0;
                        List<DataGridViewCell> cells = PrepareCells(rowDG);
                        foreach (DataGridViewCell cell in cells)
                        {
                            cellText = string.Empty;
                            if (cell.EditedFormattedValue != null)
                            {
                                // Plain columns print their formatted value. Columns listed in
                                // ColumnAccompaniedWithRealDBValues print the formatted value
                                // followed by the raw value in parentheses, and print nothing when
                                // the formatted value is empty.
                                if (!ColumnAccompaniedWithRealDBValues.Contains(cell.ColumnIndex))
                                {
                                    cellText = string.Format("{0}", cell.EditedFormattedValue.ToString());
                                }
                                else
                                {
                                    if (cell.EditedFormattedValue.ToString() != string.Empty)
                                    {
                                        //Special for card column - value of card needs to be shown
                                        //additionally
                                        string temp;
                                        try
                                        {
                                            // Reads the raw value as hexadecimal and shows it in
                                            // decimal, padded to 13 digits. For example, "1A"
                                            // gives 26 and then "0000000000026". A value that does
                                            // not parse as hex is shown as it is.
                                            temp = Convert.ToInt64(cell.Value.ToString(), 16).ToString().PadLeft(13,'0');
                                        }
                                        catch
                                        {
                                            temp = cell.Value.ToString();
                                        }
                                        cellText = cell.EditedFormattedValue.ToString() + "(" + temp + ")";
                                    }
                                    else
                                    {
                                        cellText = string.Empty;
                                    }
                                }
                            }

                            // Only a column whose DefaultCellStyle is MiddleRight prints
                            // right-aligned; every other alignment prints left-aligned.
                            if (_datagridview.Columns[cell.ColumnIndex].DefaultCellStyle.Alignment ==
                                DataGridViewContentAlignment.MiddleRight)
                            {
                                _stringFormat.Alignment = StringAlignment.Far;
                            }
                            else
                            {
                                _stringFormat.Alignment = StringAlignment.Near;
                            }
                            e.Graphics.DrawString(cellText,
                                cell.InheritedStyle.Font,
                                new SolidBrush(cell.InheritedStyle.ForeColor),
                                new RectangleF(_columnLefts[_nCount] + 2, _nTop,
                                _columnWidths[_nCount] - 2, _rowHeight), _stringFormat);
                            // Cells in a row are joined by ";" in the text copy, with no leading
                            // separator.
                            if (_nCellCount > 0)
                            {
                                _csvreportText += ";" + cellText;
                            }
                            else
                            {
                                _csvreportText += cellText;
                            }
                            _nCellCount++;
                            e.Graphics.DrawRectangle(Pens.Black,
                                               new Rectangle(_columnLefts[_nCount], _nTop,
                                               _columnWidths[_nCount], _rowHeight));
                            _nCount++;
                        }
                    }
                    else
                    {
                        // The row did not fit. Returning before _rowPos++ leaves this row to be
                        // printed first on the next page, and nothing for it has been added to the
                        // text yet.
                        DrawFooter(e, nRowsOnPage);
                        _newPage = true;
                        _pageNo++;
                        e.HasMorePages = true;
                        return;
                    }
                }

                // Rows marked IsNewRow are skipped in drawing, but a line break is still added to
                // the text copy for them.
                _rowPos++;
                nRowsOnPage++;
                _csvreportText += "\r\n";

            }
            DrawFooter(e, nRowsOnPage);
            e.HasMorePages = false;
        }

        /// <summary>
        /// Returns the row's cells in printed-column order, looked up by each column's Index.
        /// </summary>
        private List<DataGridViewCell> PrepareCells(DataGridViewRow row)
        {
            List<DataGridViewCell> dgCells = new List<DataGridViewCell>();
            foreach (DataGridViewColumn column in _columnsToPrint)
            {
                dgCells.Add(row.Cells[column.Index]);
            }
            return dgCells;
        }

        //Return header height
        private int DrawReportHeader(PrintPageEventArgs e)
        {
            // Returns the y position below the last header line, or 0 if drawing throws. The title
            // starts at a fixed y of 100 rather than at the margin, and each line adds 18. For
            // example, 2 extra lines give 100 + 18 + 36 = 154.
            int nTop = 0;
            _stringFormat.Alignment = StringAlignment.Near;
            try
            {
                Font _reportHeaderFont = new Font("Arial", 12, FontStyle.Bold);
                nTop = 100;
                e.Graphics.DrawString(_reportHeader,
                    _reportHeaderFont,
                    Brushes.Black,
                    new RectangleF(e.MarginBounds.Left, nTop, 800, 30),
                    _stringFormat);
                nTop = nTop + 18;
                // The report header and its lines are added to the text copy only here, and only
                // on page one.
                _csvreportText += _reportHeader + "\r\n";
                foreach (string _header in _reportHeaderLines)
                {
                    e.Graphics.DrawString(_header,
                        new Font(_datagridview.Font, FontStyle.Regular),
                        Brushes.Black,
                        new RectangleF(e.MarginBounds.Left, nTop, 800, 30),
                        _stringFormat);
                    _csvreportText += _header + "\r\n";
                    nTop = nTop + 18;
                }
            }
            catch
            {
                return 0;
            }
            return nTop;
        }

        /// <summary>
        /// Draws three items on one baseline, 31 units below the bottom margin: the user name
        /// right-aligned, the print date and time at the left, and the page text centred. The row
        /// count passed in is not read.
        /// </summary>
        private void DrawFooter(PrintPageEventArgs e, double nRowsPerPage)
        {
            // The localized format string receives the current page number and the estimated
            // total, _pageCount.
            string footerText = string.Format(Strings.Misc.m658, _pageNo.ToString(), _pageCount.ToString()).ToString();
            /*
             * USER NAME
             * */
            e.Graphics.DrawString(this._userName,
                _datagridview.Font, Brushes.Black,
                (e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(this._userName,
                _datagridview.Font, e.MarginBounds.Width).Width)),
                e.MarginBounds.Top + e.MarginBounds.Height + 31);
            /*
             * TIME OF PRINTING
             * */
            string todayDate = DateTime.Now.ToLongDateString();
            e.Graphics.DrawString(
                todayDate + " " + DateTime.Now.ToShortTimeString(),
                _datagridview.Font, Brushes.Black, e.MarginBounds.Left,
                e.MarginBounds.Top + e.MarginBounds.Height + 31);
            /*
             * FOOTER TEXT = PAGE X OF Y
             * */
            e.Graphics.DrawString(footerText, _datagridview.Font, Brushes.Black,
                (e.MarginBounds.Left + (e.MarginBounds.Width - e.Graphics.MeasureString(footerText,
                _datagridview.Font, e.MarginBounds.Width).Width) / 2),
                e.MarginBounds.Top + e.MarginBounds.Height + 31);
        }

        [Localizable(true)]
        public string ReportHeader
        {
            get { return _reportHeader; }
            set { _reportHeader = value; }
        }

        /// <summary>
        /// Valid only after BeginPrint has run for the current print run.
        /// </summary>
        public int ReportPageCount
        {
            get { return _pageCount; }
        }

        [Localizable(true)]
        public string PageHeader
        {
            get { return _pageHeader; }
            set { _pageHeader = value; }
        }

        [System.ComponentModel.Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
         Localizable(true)]
        public List<string> ColumnHeaders
        {
            get { return _columnHeaders; }
            set { _columnHeaders = value; }
        }

        [System.ComponentModel.Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)),
        Localizable(true)]
        public List<string> ReportHeaderLines
        {
            get { return _reportHeaderLines; }
            set { _reportHeaderLines = value; }
        }

        /// <summary>
        /// Replaces any text gathered during printing. The next BeginPrint clears it again.
        /// </summary>
        public void PrepareCSV()
        {
            _csvreportText = PrepareCSVText();
        }

        public DataGridView ReportDataView
        {
            get { return _datagridview; }
            set { _datagridview = value; }
        }

        public PrintDocument ReportDocument
        {
            get { return this.printDocument1; }
        }

        /// <summary>
        /// Overwritten from the grid column widths at each BeginPrint, so values set here do not
        /// survive into printing.
        /// </summary>
        public List<int> ColumnWidths
        {
            get { return _columnWidths; }
            set { _columnWidths = value; }
        }

        public List<int> ColumnsExcluded
        {
            get { return _columnsExcluded; }
            set { _columnsExcluded = value; }
        }

        public List<int> ColumnAccompaniedWithRealDBValues
        {
            get { return _columnsAccompaniedWithRealDBValues; }
            set { _columnsAccompaniedWithRealDBValues = value; }
        }

        [Localizable(true)]
        public string UserName
        {
            get { return this._userName; }
            set { this._userName = value; }
        }

        public int RowHeight
        {
            get { return this._rowHeight; }
            set { this._rowHeight = value; }
        }

        public double NoRowPerPage
        {
            get { return this._noRowsPerPage; }
            set { this._noRowsPerPage = value; }
        }

        /// <summary>
        /// Holds what the last print run drew, or the output of PrepareCSV if that ran later.
        /// </summary>
        public string CSVText
        {
            get { return this._csvreportText; }
        }

        #region Handlers
        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
        }
        #endregion
    }
}
