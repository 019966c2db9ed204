    /*
     * Shows daily work records in a card for one or more employees. A read-only employee grid
     * (dataGridView2) sets a row filter on the daily-record grid (dataGridView1), so only the
     * selected employee's days are listed. The constructor receives a connection, the dataset, an
     * aggregated row and the period dates, rebuilds the employee list and binds both grids; the
     * Load handler then reads report header texts and the column layout from the database. Column
     * visibility, order and header text come from a checked list box filled from a stored table.
     * Column totals are computed while header cells are painted, kept in _colSums and shown by
     * DrawSums as text boxes under the grid, and printing copies headers and column choices into
     * dataGridViewPrint1 before handing them to MainForm.ShowOtherTypeDocument.
     */
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using Dratara.TimeAndAttendance.DataSets;
    using Dratara.Windows.Forms;
    using Dratara.Properties;


    namespace Dratara.TimeAndAttendance.Forms
    {
        public partial class IndividualEmployeeWorkHistoryCard : UserControl
        {
            #region Fields

            /// <summary>
            /// Dataset set through DataSource; this instance replaces the one created in
            /// InitializeComponent, so every binding source in the control reads from it.
            /// </summary>
            private IndividualEmployeeWorkHistoryDataSet _ds;
            private WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow _aggregatedRow;
            /// <summary>
            /// Distinct employees found in the daily records, in order of first appearance. Its
            /// Count decides in ReplaceKeywords whether employee placeholders are filled, and the
            /// list is passed to the print template.
            /// </summary>
            private List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData> _employeeInfos;
            /// <summary>
            /// Period bounds taken from param[3] and param[4]. They stay at DateTime.MinValue when
            /// those entries are null, and ReplaceKeywords uses them for the period, month and year
            /// placeholders.
            /// </summary>
            private DateTime _startDate;
            private DateTime _endDate;

            /// <summary>
            /// While true, availableColumnsCheckedListBox_ItemCheck returns at once, so bulk
            /// SetItemChecked calls do not rebuild the grid columns once per item.
            /// </summary>
            private bool _filterSelectionInProgress = false;

            /// <summary>
            /// Each ToPrint text is its ToDb text after ReplaceKeywords. The ToDb texts keep the
            /// placeholders exactly as stored, and they are what the header dialog edits and
            /// SaveReportHeaderToDb writes.
            /// </summary>
            private string _reportTitleToPrint = string.Empty;
            private string _reportSubtitle1ToPrint = string.Empty;
            private string _reportSubtitle2ToPrint = string.Empty;
            private string _reportSubtitle3ToPrint = string.Empty;
            private string _pageTitleToPrint = string.Empty;
            private string _pageFootertoPrint = string.Empty;

            private string _reportTitleToDb = string.Empty;
            private string _reportSubtitle1ToDb = string.Empty;
            private string _reportSubtitle2ToDb = string.Empty;
            private string _reportSubtitle3ToDb = string.Empty;
            private string _pageTitleToDb = string.Empty;
            private string _pageFooterToDb = string.Empty;

            /// <summary>
            /// One ColumnSums per column name, holding its total and the x position of its header.
            /// CellPainting adds and updates entries, ShowFilteredDataGridColumns drops the entries
            /// of hidden columns, and DrawSums renders them.
            /// </summary>
            List<ColumnSums> _colSums = new List<ColumnSums>();
            /// <summary>
            /// Starts true and is cleared by CellPainting once the header of the last column has
            /// been painted; timer1_Tick waits for that before drawing the totals for the first
            /// time.
            /// </summary>
            private bool _sumNotPainted = true;

            /// <summary>
            /// Row filter for the selected employee. toolStripButton2_Click empties it while the
            /// all-employee report is prepared and then restores the previous filter.
            /// </summary>
            private string _currentemployeeFilter;
            /// <summary>
            /// While true, a change of the selected employee does not touch the row filter. It is
            /// set during the all-employee print and cleared in PreviewReport's finally block.
            /// </summary>
            private bool _blockChangingFilters = false;

            /// <summary>
            /// Culture built in the constructor from Settings.Default.UICultureName.
            /// </summary>
            private System.Globalization.CultureInfo _ci = null;
            /// <summary>
            /// Connection from param[0], used for the column table adapter, the report header fill
            /// and the column dialog.
            /// </summary>
            private System.Data.OleDb.OleDbConnection _dbcon;

            #endregion

            #region Constructor

            /// <summary>
            /// param must have at least five entries, in this order: connection, dataset,
            /// aggregated row, start date, end date. With fewer entries only the child controls are
            /// built and the control shows no data.
            /// </summary>
            public IndividualEmployeeWorkHistoryCard(object[] param)
            {
                InitializeComponent();
                if (param.Length > 4)
                {
                    _dbcon = (System.Data.OleDb.OleDbConnection)param[0];

                    if (param[1] != null)
                    {
                        // The employee list has to be gathered before FillEmployeeList, which
                        // rebuilds the EmployeeList table from _employeeInfos. Both steps must
                        // finish before DataSource binds the grids to the tables.
                        IndividualEmployeeWorkHistoryDataSet ds = (IndividualEmployeeWorkHistoryDataSet)param[1];
                        _employeeInfos = GetListInfos(ds);
                        FillEmployeeList(ref ds);
                        DataSource = ds;
                    }
                    if (param[2] != null)
                        _aggregatedRow = (WorkHistory_Results.WorkHistoryAggregatedByEmployeesRow)param[2];
                    if (param[3] != null)
                        _startDate = (DateTime)param[3];
                    if (param[4] != null)
                        _endDate = (DateTime)param[4];
                    // Header clicks cannot resort the daily records, so rows keep the
                    // employee-then-date order that DataSource sets on bindingSource1.
                    foreach ( DataGridViewColumn c in dataGridView1.Columns )
                    {
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    _ci = new CultureInfo(Settings.Default.UICultureName);
                    UpdateLabels();
                    MainForm.SetWaitCursor(false);
                }
                else { }
            }

            /// <summary>
            /// Clears EmployeeList and adds one row per entry of _employeeInfos, so the table ends
            /// up with exactly one row per distinct employee. The grid then shows them in the
            /// EmployeeId order set by DataSource.
            /// </summary>
            private void FillEmployeeList(ref IndividualEmployeeWorkHistoryDataSet ds)
            {
                ds.EmployeeList.Clear();
                foreach (IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData ei in _employeeInfos)
                {
                    IndividualEmployeeWorkHistoryDataSet.EmployeeListRow empl = ds.EmployeeList.NewEmployeeListRow();
                    empl.EmployeeId = ei.EmployeeId;
                    empl.FirstName = ei.FirstName;
                    empl.LastName = ei.LastName;
                    empl.GroupName = ei.GroupName;
                    empl.TAID = ei.TAID;
                    ds.EmployeeList.AddEmployeeListRow(empl);
                }
            }

            /// <summary>
            /// Walks every daily record and keeps the first record's data for each WHEmployeeID.
            /// For example, records for employees 7, 7 and 9 give a two-item list holding 7 and 9.
            /// </summary>
            private List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData> GetListInfos(IndividualEmployeeWorkHistoryDataSet ds)
            {
                List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData> lstInfoData = new List<IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData>();
                foreach (IndividualEmployeeWorkHistoryDataSet.IndividualDailyWorkRecordRow r in ds.IndividualDailyWorkRecord)
                {
                    // Placeholder with id -1 and empty texts. It is what remains when reading any
                    // field of the row throws, for instance on a null column in the typed row.
                    IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData emplInfo = new IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData(-1, "", "", "", "");
                    try
                    {
                        emplInfo = new IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData(r.WHEmployeeID, r.FirstName, r.LastName, r.TAID, r.GroupName);
                    }
                    catch { }

                    // Only entries whose EmplInfo is not empty are considered; duplicates are then
                    // found by comparing with the record's WHEmployeeID.
                    if (emplInfo.EmplInfo != string.Empty)
                    {
                        IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData found = lstInfoData.Find(delegate(IndividualEmployeeWorkHistoryDataSet.EmployeeInfoData ei)
                                {
                                    return ei.EmployeeId == r.WHEmployeeID;
                                });

                        if (found == null)
                            lstInfoData.Add(emplInfo);
                    }
                }
                return lstInfoData;
            }


            private void UpdateLabels()
            {
                if (_aggregatedRow != null)
                {
                }
            }
            #endregion

            public IndividualEmployeeWorkHistoryCard()
            {
            }

            #region Properties

            /// <summary>
            /// The setter rebinds both grids to the tables of the new dataset. It sorts the daily
            /// records by employee then date and the employee list by EmployeeId, refreshes both
            /// grids and redraws the totals row from whatever _colSums holds.
            /// </summary>
            public IndividualEmployeeWorkHistoryDataSet DataSource
            {
                set
                {
                    this._ds = value;
                    
                    individualEmployeeWorkHistoryDataSet1 = _ds;
                    // bindingSource1 is pointed at the table directly because its DataSource from
                    // InitializeComponent referred to the dataset instance that has just been
                    // replaced.
                    bindingSource1.DataSource = individualEmployeeWorkHistoryDataSet1.IndividualDailyWorkRecord;
                    bindingSource1.Sort = "WHEmployeeID, EvDate";
                    emplListBindingSource.DataSource = individualEmployeeWorkHistoryDataSet1.EmployeeList;
                    individualEmployeeWorkHistoryDataSet1.EmployeeList.DefaultView.Sort = "EmployeeId ASC";
                    individualEmployeeWorkHistoryDataSet1.IndividualDailyWorkRecord.DefaultView.Sort = "WHEmployeeId, EvDate ASC";
                    
                    dataGridView1.Refresh();
                    dataGridView2.Refresh();
                    DrawSums();
                }
                get
                {
                    return this._ds;
                }
            }
            #endregion

            private void employeeNameLbl_Click(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Runs after the constructor, so the dataset and the current employee already exist
            /// when FillDataSet substitutes header placeholders. The thread cultures are set first
            /// so that day and month names come out in Program.CurrentCultureInfo.
            /// </summary>
            private void IndividualEmployeeWorkHistoryCard_Load(object sender, EventArgs e)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Program.CurrentCultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = Program.CurrentCultureInfo;
                MainForm.SetIndividualHistorycardOpen(true);
                FillDataSet();
                MainForm.SetWaitCursor(false);

            }

            /// <summary>
            /// Does two jobs. For header cells it totals the column and records the total and the
            /// header position in _colSums; for data cells it draws the colored marker of the
            /// AbsenceColor column.
            /// </summary>
            private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
            {
                double sumCol = 0;
                
                // Totals run over dataGridView1.Rows, which hold only the rows passing the current
                // filter, so they belong to the selected employee, or to everyone while the filter
                // is cleared for printing. The four leave columns are summed as "days", and the
                // date, time, comment, weekday and marker columns are skipped. Every other column
                // is summed as hours of type "time".
                if (e.RowIndex == -1 && e.ColumnIndex > -1)
                {
                    string colName = "";
                    string colType = "";
                    for(int i=0; i< dataGridView1.Rows.Count;i++)
                    {
                        colName = dataGridView1.Columns[e.ColumnIndex].Name;
                        if (colName != "ev_Date" && colName != "entry_Time" && colName != "exit_Time" && colName != "comment_Code" && colName != "sum_OfSickLeave" && colName != "sum_OfAbsenceWithoutExcuse" && colName != "sum_OfVacationLeave" && colName != "sum_OfLeaveOnDemand" && colName != "weekday_name" && colName != "AbsenceColor")
                        {
                            colType = "time";
                                if (dataGridView1.Rows[i].Cells[e.ColumnIndex].Value.ToString().Trim() != "")
                                {
                                    double val = (double)dataGridView1.Rows[i].Cells[e.ColumnIndex].Value;
                                    sumCol = sumCol + val;
                                }
                        }
                        else if (colName == "sum_OfSickLeave" || colName == "sum_OfAbsenceWithoutExcuse" || colName == "sum_OfVacationLeave" || colName == "sum_OfLeaveOnDemand")
                        {
                            colType = "days";
                                if (dataGridView1.Rows[i].Cells[e.ColumnIndex].Value.ToString().Trim() != "")
                                {
                                    double val = (double)dataGridView1.Rows[i].Cells[e.ColumnIndex].Value;
                                    sumCol = sumCol + val;
                                }
                        }
                    }
                    // colType stays empty when the grid has no rows or the column is skipped, so
                    // no entry is added; an entry that already exists then keeps its previous
                    // total.
                    if (colType != "")
                    {
                        // The header's left edge plus 2 is stored so DrawSums can line the total
                        // box up with the column. A repaint after scrolling or resizing updates
                        // the same entry by name instead of adding another.
                        ColumnSums cs = new ColumnSums(e.ColumnIndex, e.CellBounds.Left + 2, colName, colType, sumCol);
                        ColumnSums ous = _colSums.Find(delegate(ColumnSums s){
                            return s.ColName == colName;
                            });
                        if (ous == null)
                        {
                            _colSums.Add(cs);
                        }
                        else
                        {
                            ous.ColValue = sumCol;
                            ous.XCoordinate = e.CellBounds.Left + 2;
                        }
                    }
                    // Painting the header of the last column marks the first full header pass as
                    // done, which timer1_Tick polls for.
                    if (e.ColumnIndex >= dataGridView1.ColumnCount - 1)
                    {
                        if (_sumNotPainted)
                        {
                            _sumNotPainted = false;
                        }
                    }
                }

                // Data cells of every column except AbsenceColor return without setting Handled,
                // so the grid paints them normally.
                if (e.RowIndex != -1)
                {
                    //----------------
                    string colName = "";
                    IndividualEmployeeWorkHistoryDataSet.IndividualDailyWorkRecordRow r = null;

                    DataGridViewRow dataGridViewRow = dataGridView1.Rows[e.RowIndex];
                    DataRowView dataRow = (DataRowView)dataGridViewRow.DataBoundItem;

                    if (dataRow == null)
                        return;
                    r = (IndividualEmployeeWorkHistoryDataSet.IndividualDailyWorkRecordRow)dataRow.Row;

                    try
                    {
                        colName = dataGridView1.Columns[e.ColumnIndex].Name;
                    }
                    catch
                    {
                        // An invalid column index sets r to null, so the method returns without
                        // painting.
                        r = null;
                    }

                    if (r == null)
                        return;

                    //----------------
                    if (colName == "AbsenceColor")
                    {
                        // The marker color depends on the comment code and on whether the row has
                        // a stored AbsenceColor. For example, code 0 gives blue with a stored
                        // color and pink without one, and a positive code gives pink either way.
                        if (!r.IsAbsenceColorNull())
                        {
                            //Excused absence
                            if (r.CommentCode == -7)
                            {
                                // Code -7 is the only one that draws the row's own stored color.
                                PaintSquare(r.AbsenceColor, e);
                            }
                            //Absence informally
                            else if (r.CommentCode == -2 || r.CommentCode == -3 || r.CommentCode == -4 || r.CommentCode == -12 || r.CommentCode == -41 || r.CommentCode == -114)
                            {
                                PaintSquare(Color.Red, e);
                            }
                            //Every absence
                            else if (r.CommentCode > 0)
                            {
                                PaintSquare(Color.Pink, e);
                            }
                            else if (r.CommentCode == -5)
                            {
                                PaintSquare(Color.Orange, e);
                            }
                            else if (r.CommentCode == -6)
                            {
                                PaintSquare(Color.Violet, e);
                            }
                            else
                            {
                                PaintSquare(Color.Blue, e);
                            }
                        }
                        else//No absence color
                        {
                            //Absence informally
                            if (r.CommentCode == -2 || r.CommentCode == -3 || r.CommentCode == -4 || r.CommentCode == -12 || r.CommentCode == -41 || r.CommentCode == -114)
                            {
                                PaintSquare(Color.Red, e);
                            }
                            //Payment overtime
                            else if (r.CommentCode == -5)
                            {
                                PaintSquare(Color.Orange, e);
                            }
                            //Time off
                            else if (r.CommentCode == -6)
                            {
                                PaintSquare(Color.Violet, e);
                            }
                            else
                            {
                                PaintSquare(Color.Pink, e);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }

            /// <summary>
            /// Treats the stored integer as a KnownColor value and paints the cell background,
            /// including the selection highlight when the cell is selected. It then fills a square
            /// inset 4 pixels on every side, and setting Handled stops the grid from also drawing
            /// the cell's numeric value. A 100 by 22 cell at (x, y) gets a 92 by 14 square at (x +
            /// 4, y + 4).
            /// </summary>
            private void PaintSquare(int col, DataGridViewCellPaintingEventArgs e)
            {
                    KnownColor kc = (KnownColor)col;
                    Color c = Color.FromKnownColor(kc);
                    using (Brush colour = new System.Drawing.SolidBrush(c))
                    {

                        // Draw the background of the cell.
                        e.PaintBackground(e.CellBounds, true);
                        Rectangle r = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + 4, e.CellBounds.Width - 8, e.CellBounds.Height - 8);
                        e.Graphics.FillRectangle(colour, r);
                        e.Handled = true;
                    }

            }

            /// <summary>
            /// Same drawing as the overload above, but with an explicit color.
            /// </summary>
            private void PaintSquare(Color clr, DataGridViewCellPaintingEventArgs e)
            {
                using (Brush colour = new System.Drawing.SolidBrush(clr))
                {

                    // Draw the background of the cell.
                    e.PaintBackground(e.CellBounds, true);
                    Rectangle r = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + 4, e.CellBounds.Width - 8, e.CellBounds.Height - 8);
                    e.Graphics.FillRectangle(colour, r);
                    e.Handled = true;
                }
                e.Handled = true;
            }

            /// <summary>
            /// Reloads the column list from the IndividualWorkRecordCardColumns table through
            /// _dbcon. It moves each named grid column to its stored DisplayIndex and adds one list
            /// item per row with its stored checked state. It is called with
            /// _filterSelectionInProgress set, so checking items here does not rebuild the grid.
            /// </summary>
            private void FillColumns()
            {
                availableColumnsCheckedListBox.Items.Clear();
                IndividualWorkRecordReportDataSet.IndividualWorkRecordCardColumnsDataTable dt = new IndividualWorkRecordReportDataSet.IndividualWorkRecordCardColumnsDataTable();
                IndividualWorkRecordReportDataSet.GetIndividualWorkRecordCardColumnsTableAdapter(_dbcon).Fill(dt);
                
                //От старата версия/индексите на първата са с един по-малко/!!!
                if (dt[0].DataGridIdx == 1)
                {
                    foreach (IndividualWorkRecordReportDataSet.IndividualWorkRecordCardColumnsRow iwrccr in dt)
                    {
                        // When the first row's index is 1, every index is raised by one and the
                        // table is written back. On the next load the first index is 2, so the
                        // shift is not repeated, as long as the adapter returns the same row
                        // first.
                        iwrccr.DataGridIdx = iwrccr.DataGridIdx + 1;
                    }
                    IndividualWorkRecordReportDataSet.GetIndividualWorkRecordCardColumnsTableAdapter(_dbcon).Update(dt);
                }
                //--------------------------
                
                foreach (IndividualWorkRecordReportDataSet.IndividualWorkRecordCardColumnsRow iwrccr in dt)
                {
                    UniversalReportColumn ur = new UniversalReportColumn(iwrccr.HeaderTitle, iwrccr.DataGridIdx, iwrccr.IsChecked);
                    //Ако има несъответствие между имената, индексът не се променя.
                    try
                    {
                        // Any exception from the name lookup or from an index out of range is
                        // swallowed.
                        dataGridView1.Columns[iwrccr.WorkHistoryResultColumnName].DisplayIndex = iwrccr.DataGridIdx;
                    }
                    catch { }
                    //-------
                    availableColumnsCheckedListBox.Items.Add(ur);
                    // The new item is always the last one, so Count - 1 addresses it.
                    availableColumnsCheckedListBox.SetItemChecked(availableColumnsCheckedListBox.Items.Count - 1, ur.IsChecked);

                }
            }
            /// <summary>
            /// Checks items from index 1 up with the ItemCheck handler muted, then checks item 0
            /// with the handler active. It then rebuilds the columns explicitly from the checked
            /// items, so the grid matches even when item 0 was already checked and no event fired.
            /// </summary>
            private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                _filterSelectionInProgress = true;
                for (int i = 1; i < availableColumnsCheckedListBox.Items.Count; i++)
                {
                    availableColumnsCheckedListBox.SetItemChecked(i, true);
                }
                _filterSelectionInProgress = false;
                availableColumnsCheckedListBox.SetItemChecked(0, true);
                List<UniversalReportColumn> columnsFilter = GetColumnsFilter();
                ShowFilteredDataGridColumns(columnsFilter);
            }

            //Cell formatting
            private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {

                // Turns hour values stored as doubles into h:mm text, colors Sunday dates red and
                // shows weekday names. It also blanks entry and exit times and zero leave days for
                // some comment codes, and replaces comment codes with localized text and colors.
                // Row header cells are skipped, and r stays null when the row has no bound
                // DataRowView.
                if (e.ColumnIndex == -1)
                    return;

                //----------------
                IndividualEmployeeWorkHistoryDataSet.IndividualDailyWorkRecordRow r = null;
      
                DataGridViewRow dataGridViewRow;
                DataRowView dataRow;

                try
                {
                    dataGridViewRow = dataGridView1.Rows[e.RowIndex];
                    dataRow = (DataRowView)dataGridViewRow.DataBoundItem;
                    if (dataRow == null)
                        return;
                    r = (IndividualEmployeeWorkHistoryDataSet.IndividualDailyWorkRecordRow)dataRow.Row;
                }
                catch
                {
                    r = null;
                }
                //----------------

                string colName = dataGridView1.Columns[e.ColumnIndex].Name;
                if (colName != "ev_Date" && colName != "entry_Time" && colName != "exit_Time" && colName != "comment_Code" && colName != "sum_OfSickLeave" && colName != "sum_OfAbsenceWithoutExcuse" && colName != "sum_OfVacationLeave" && colName != "sum_OfLeaveOnDemand")
                {
                    if (e.Value != null)
                    {
                        try
                        {
                            // The unboxing cast succeeds only for double values; any other type,
                            // such as the weekday column's DateTime, throws and the catch leaves
                            // the value for the later branches. Examples: 7.75 gives 7 hours and
                            // 45 minutes, shown as "07:45"; -0.5 gives "-00:30"; 1.999 gives 59.94
                            // minutes, which rounds to 60 and carries to "02:00".
                            double val = (double)e.Value;
                            bool negative = false;
                            if (val < 0)
                            {
                                negative = true;
                                val = 0 - val;
                            }
                            int hours = (int)val;
                            // Convert.ToInt16 rounds to the nearest whole minute, with halves
                            // going to the even number, so the result can reach 60 and needs the
                            // carry below.
                            int minutes = Convert.ToInt16((val - hours) * 60);
                            if (minutes == 60)
                            {
                                minutes = 0;
                                hours = hours + 1;
                            }
                            if (!negative)
                            {
                                // PadLeft gives at least two digits, and totals of 100 hours or
                                // more keep all their digits. A zero value, positive or negative,
                                // ends up as an empty cell.
                                e.Value = String.Format("{0:4}:{1:4}", hours.ToString().PadLeft(2, '0'), minutes.ToString().PadLeft(2, '0'));
                                if (((string)e.Value).Trim() == "00:00")
                                {
                                    e.Value = "";
                                }
                            }
                            else
                            {
                                e.Value = String.Format("-{0:4}:{1:4}", hours.ToString().PadLeft(2, '0'), minutes.ToString().PadLeft(2, '0'));
                                if (((string)e.Value).Trim() == "-00:00")
                                {
                                    e.Value = "";
                                }
                            }
                        }
                        catch { }
                    }
                }
                if (colName == "ev_Date")
                {
                    if (e.Value != null)
                    {
                        // The weekday column is bound to the same EvDate field, so both date
                        // columns mark Sundays in red.
                        DateTime dt = (DateTime)e.Value;
                        if (dt.DayOfWeek == DayOfWeek.Sunday)
                            e.CellStyle.ForeColor = Color.Red;
                    }
                }
                if (colName == "weekday_name")
                {
                    if (e.Value != null)
                    {
                        DateTime dt = (DateTime)e.Value;
                        if (dt.DayOfWeek == DayOfWeek.Sunday)
                            e.CellStyle.ForeColor = Color.Red;
                        // The day name comes from the thread's current culture, which the Load
                        // handler sets to Program.CurrentCultureInfo.
                        e.Value = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(dt.DayOfWeek);
                    }
                }


                // For the four leave columns, a value that is not a double makes the cast throw,
                // and the catch blanks the cell.
                try
                {
                    if (colName == "entry_Time")
                    {
                        if (r != null)
                        {
                            //Absence - no entry time
                            if (r.CommentCode == -2 || r.CommentCode == -3 || r.CommentCode == -7 || r.CommentCode == -41)
                            {
                                e.Value = string.Empty;
                            }
                        }
                    }
    
                    if (colName == "exit_Time")
                    {
                        if (r != null)
                        {
                            //Absence - no exit time
                            if (r.CommentCode == -2 || r.CommentCode == -4 || r.CommentCode == -114 || r.CommentCode == -7)
                            {
                                e.Value = string.Empty;
                            }
                        }
                    }
                    // Zero leave days show as an empty cell, so only days with leave display a
                    // number.
                    if (colName == "sum_OfSickLeave" || colName == "sum_OfAbsenceWithoutExcuse" || colName == "sum_OfVacationLeave" || colName == "sum_OfLeaveOnDemand")
                    {
                        if (r != null)
                        {
                            if ((double)e.Value == 0)
                            {
                                e.Value = string.Empty;
                            }
                        }
                    }
                }
                catch
                {
                    e.Value = string.Empty;
                }
    
                if (colName == "AbsenceColor")
                {

                        if (!r.IsAbsenceColorNull())
                        {
                        }
                
                }

                if (colName == "comment_Code")
                {
                    try
                    {

                        // Each listed negative code is replaced by a localized text and a color.
                        // Codes -7 and -76 show the row's own AbsenceName in its stored
                        // KnownColor, and any other value, including zero and positive codes,
                        // gives an empty cell. A value that is not an int, or a failure reading
                        // the row, also leaves the cell empty.
                        int commentCode = (int)e.Value;
                            switch (commentCode)
                            {

                                case -2:
                                    e.Value = Strings.Misc.m228;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -3:
                                    e.Value = Strings.Misc.m229;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -4:
                                    e.Value = Strings.Misc.m230;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -5:
                                    e.Value = Strings.Misc.m233;
                                    e.CellStyle.ForeColor = Color.Orange;
                                    break;
                                case -6:
                                    e.Value = Strings.Misc.m234;
                                    e.CellStyle.ForeColor = Color.Violet;
                                    break;
                                case -7:
                                    {
                                        e.Value = r.AbsenceName;
                                        KnownColor kc = (KnownColor)r.AbsenceColor;
                                        Color c = Color.FromKnownColor(kc);
                                        e.CellStyle.ForeColor = c;
                                    }
                                    break;
                                case -12:
                                    e.Value = Strings.Misc.m235;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -14:
                                    e.Value = Strings.Misc.m698;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -41:
                                    e.Value = Strings.Misc.m229;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                case -56:
                                    e.Value = Strings.Misc.m785;
                                    e.CellStyle.ForeColor = Color.OrangeRed;
                                    break;
                                case -76:
                                    {
                                        e.Value = r.AbsenceName;
                                        KnownColor kc = (KnownColor)r.AbsenceColor;
                                        Color c = Color.FromKnownColor(kc);
                                        e.CellStyle.ForeColor = c;
                                    }
                                    break;
                                case -114:
                                    e.Value = Strings.Misc.m230;
                                    e.CellStyle.ForeColor = Color.Red;
                                    break;
                                default:
                                    e.Value = string.Empty;
                                    break;
                            }
                    }
                    catch
                    {
                        e.Value = string.Empty;
                    }
                }
            }

            /// <summary>
            /// ItemCheck is raised before the checked state changes, so CheckedItems still holds
            /// the old selection, and UpdateColumnsFilter applies e.NewValue for the toggled item.
            /// For example, with items A and B checked, unchecking B gives [A, B] from
            /// GetColumnsFilter and [A] after the update.
            /// </summary>
            private void availableColumnsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
            {
                if (_filterSelectionInProgress) return;
                List<UniversalReportColumn> columnsFilter = GetColumnsFilter();
                UpdateColumnsFilter(ref columnsFilter, e.Index, e.NewValue);
                ShowFilteredDataGridColumns(columnsFilter);
            }

            /// <summary>
            /// Walks the columns in collection order, not display order. The first two columns
            /// always stay visible; every other column is shown only when a checked item's
            /// ColumnIndex equals the column's current DisplayIndex, and it then takes that item's
            /// title as its header.
            /// </summary>
            private void ShowFilteredDataGridColumns(List<UniversalReportColumn> columnsIDFilter)
            {
                int colIndex = 0;
                foreach (DataGridViewColumn oColumn in dataGridView1.Columns)
                {
                    UniversalReportColumn columnID = columnsIDFilter.Find(delegate(UniversalReportColumn ur) { return ur.ColumnIndex == oColumn.DisplayIndex; });
                    if (colIndex < 2 || columnID != null)
                    {
                        oColumn.Visible = true;
                        if (columnID != null)
                            oColumn.HeaderText = columnID.HeaderTitle;
                    }
                    else
                    {
                        // A hidden column's total is removed, so DrawSums no longer shows a box
                        // for it.
                        ColumnSums ous = _colSums.Find(delegate(ColumnSums s){
                            return s.ColName == oColumn.Name;
                            });
                        if (ous != null)
                        {
                            _colSums.Remove(ous);
                        }
                        oColumn.Visible = false;
                    }
                    colIndex++;
                }
                // Refresh repaints at once, so CellPainting recomputes the totals of the visible
                // columns before DrawSums places the boxes.
                dataGridView1.Refresh();
                DrawSums();
            }

            /// <summary>
            /// Returns the checked items in list order; items that are not UniversalReportColumn
            /// objects are ignored.
            /// </summary>
            private List<UniversalReportColumn> GetColumnsFilter()
            {
                List<UniversalReportColumn> result = new List<UniversalReportColumn>();
                foreach (object o in availableColumnsCheckedListBox.CheckedItems)
                {
                    UniversalReportColumn ur = o as UniversalReportColumn;
                    if (ur != null)
                        result.Add(ur);
                }
                return result;
            }
            /// <summary>
            /// Adds or removes the item object at idx according to the new state; Remove matches
            /// the same instance taken from Items.
            /// </summary>
            private void UpdateColumnsFilter(ref List<UniversalReportColumn> columnsIDFilter, int idx, CheckState checkState)
            {
                UniversalReportColumn columnItem = (UniversalReportColumn)availableColumnsCheckedListBox.Items[idx];

                if (checkState == CheckState.Checked)
                {
                    columnsIDFilter.Add(columnItem);
                }
                else
                {
                    columnsIDFilter.Remove(columnItem);	
                }
            }

            /// <summary>
            /// Shows the dialog that allows user to specify the column titles and 
            /// indexes of the DataGrid columns.
            /// Then reloads the columns and visualizes them on the screen.
            /// </summary>
            private void button1_Click(object sender, EventArgs e)
            {
                UniversalReportColumnInputForm dialog = new UniversalReportColumnInputForm(2, GetColumnsFilter(), _dbcon);
                dialog.ShowDialog();
                // FillDataSet runs whether or not the dialog was confirmed, and it reloads the
                // report header texts as well as the columns.
                FillDataSet();
 
            }

            /// <summary>
            /// Reads headers before columns and mutes ItemCheck while FillColumns checks items. It
            /// then applies the resulting selection to the grid in one pass.
            /// </summary>
            private void FillDataSet()
            {
                _filterSelectionInProgress = true;
                GetReportHeadersFromDB();
                FillColumns();
                _filterSelectionInProgress = false;
                List<UniversalReportColumn> columnsFilter = GetColumnsFilter();
                ShowFilteredDataGridColumns(columnsFilter);
            }

            private void GetReportHeadersFromDB()
            {
                // Constraints are turned off before the fill, so the loaded rows are not checked
                // against the dataset schema. The signature "IWRC" is the same one
                // SaveReportHeaderToDb updates, and only row 0 is used.
                universalReportHeadersDataSet1.EnforceConstraints = false;
                this.universalReportHeadersDataSet1.FillDataSet("IWRC", _dbcon);

                UniversalReportHeadersDataSet.UniversalReportHeadersDataTable table = this.universalReportHeadersDataSet1.UniversalReportHeaders;

                UniversalReportHeadersDataSet.UniversalReportHeadersRow r = table[0];

                // Each field is read in its own try block because a typed row getter throws on a
                // null column. A null field becomes an empty string, and the other fields are
                // still read.
                try
                {
                    _reportTitleToDb = r.ReportTitle;
                }
                catch
                {
                    _reportTitleToDb = string.Empty;
                }

                try
                {
                    _pageTitleToDb = r.PageTitle;
                }
                catch
                {
                    _pageTitleToDb = string.Empty;
                }
                try
                {
                    _reportSubtitle1ToDb = r.ReportSubtitle1;
                }
                catch
                {
                    _reportSubtitle1ToDb = string.Empty;
                }
                try
                {
                    _reportSubtitle2ToDb = r.ReportSubtitle2;
                }
                catch
                {
                    _reportSubtitle2ToDb = string.Empty;
                }
                try
                {
                    _reportSubtitle3ToDb = r.ReportSubtitle3;
                }
                catch
                {
                    _reportSubtitle3ToDb = string.Empty;
                }
                try
                {
                    _pageTitleToDb = r.PageTitle;
                }
                catch
                {
                    _pageTitleToDb = string.Empty;
                }
                try
                {
                    _pageFooterToDb = r.PageFooter;
                }
                catch
                {
                    _pageFooterToDb = string.Empty;
                }
                // Placeholders are substituted for the employee selected at this moment, so the
                // printable texts are only as current as the last call here or in button2_Click.
                _reportTitleToPrint = ReplaceKeywords(_reportTitleToDb);
                _reportSubtitle1ToPrint = ReplaceKeywords(_reportSubtitle1ToDb);
                _reportSubtitle2ToPrint = ReplaceKeywords(_reportSubtitle2ToDb);
                _reportSubtitle3ToPrint = ReplaceKeywords(_reportSubtitle3ToDb) ;
                _pageTitleToPrint = ReplaceKeywords(_pageTitleToDb);
                _pageFootertoPrint = ReplaceKeywords(_pageFooterToDb);
            }

            private void button2_Click(object sender, EventArgs e)
            {
                // The header row is reloaded first so the dialog starts from the stored texts. On
                // OK both the raw and the substituted texts are replaced and written back; on any
                // other result the reloaded values stay.
                GetReportHeadersFromDB();
                UniversalReportHeaderDefinitionForm dlg = new UniversalReportHeaderDefinitionForm(_reportTitleToDb, _reportSubtitle1ToDb, _reportSubtitle2ToDb,
                        _reportSubtitle3ToDb, _pageTitleToDb, _pageFooterToDb, true);
                dlg.ShowDialog();

                if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    _reportTitleToDb = dlg.Title;
                    _reportTitleToPrint = ReplaceKeywords(_reportTitleToDb);
                    _reportSubtitle1ToDb = dlg.Subtitle1;
                    _reportSubtitle1ToPrint = ReplaceKeywords(_reportSubtitle1ToDb);
                    _reportSubtitle2ToDb = dlg.Subtitle2;
                    _reportSubtitle2ToPrint = ReplaceKeywords(_reportSubtitle2ToDb);
                    _reportSubtitle3ToDb = dlg.Subtitle3;
                    _reportSubtitle3ToPrint = ReplaceKeywords(_reportSubtitle3ToDb);
                    _pageTitleToDb = dlg.PageTitle;
                    _pageTitleToPrint = ReplaceKeywords(_pageTitleToDb);
                    _pageFooterToDb = dlg.PageFooter;
                    _pageFootertoPrint = ReplaceKeywords(_pageFooterToDb);
                    SaveReportHeaderToDb();
                }
            }

            /// <summary>
            /// Replaces six placeholders, and matching is case-sensitive, so tokens must appear
            /// exactly as written here. Employee name ("FirstName LastName") and group are filled
            /// only when the data holds exactly one employee, and are removed otherwise. {Month} is
            /// taken from the end date and {Year} from the start date, so a period running from
            /// December into January yields January's name with the earlier year.
            /// </summary>
            private string ReplaceKeywords(string s)
            {
                string result = s;
                // The current employee row is read before the count check, so the employee list
                // must have a current row whenever this runs.
                IndividualEmployeeWorkHistoryDataSet.EmployeeListRow empl = (IndividualEmployeeWorkHistoryDataSet.EmployeeListRow)((DataRowView)employeeListBindingSource.Current).Row; 
                if (_employeeInfos.Count == 1)
                {
                    result = result.Replace("{EmployeeName}", string.Format("{0} {1}", empl.FirstName, empl.LastName));
                    result = result.Replace("{EmployeeGroup}", empl.GroupName);
                }
                else
                {
                    result = result.Replace("{EmployeeName}", string.Empty);
                    result = result.Replace("{EmployeeGroup}", string.Empty);
                }
                result = result.Replace("{BeginPeriod}", _startDate.ToShortDateString());
                result = result.Replace("{EndPeriod}", _endDate.ToShortDateString());
                result = result.Replace("{Month}", GetMonthNameFromDate(_endDate));
                result = result.Replace("{Year}", _startDate.Year.ToString());

                return result;
            }

            private string GetMonthNameFromDate(DateTime dt)
            {
                // The month name follows the thread's current culture.
                string result = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(dt.Month);
                return result;
            }

            private void SaveReportHeaderToDb()
            {
                // Writes the six raw header texts to the IWRC row through the connection returned
                // by Connection.DbConnection() and opened by TryOpenConnection, not through
                // _dbcon.
                const string sqlSave = "UPDATE UniversalReportHeaders SET `ReportTitle`=RT, `PageTitle`=PT, `ReportSubtitle1`=RS1, `ReportSubtitle2`=RS2, `ReportSubtitle3`=RS3, `PageFooter`=PF WHERE ReportSignature='IWRC'";
                using (System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sqlSave))
                {
                    // OleDbCommand binds parameters by position, not by name, so the Add calls
                    // must stay in the order RT, PT, RS1, RS2, RS3, PF in which the names appear
                    // in the statement.
                    cmd.Parameters.Add("RT", System.Data.OleDb.OleDbType.Char).Value = _reportTitleToDb;
                    cmd.Parameters.Add("PT", System.Data.OleDb.OleDbType.Char).Value = _pageTitleToDb;
                    cmd.Parameters.Add("RS1", System.Data.OleDb.OleDbType.Char).Value = _reportSubtitle1ToDb;
                    cmd.Parameters.Add("RS2", System.Data.OleDb.OleDbType.Char).Value = _reportSubtitle2ToDb;
                    cmd.Parameters.Add("RS3", System.Data.OleDb.OleDbType.Char).Value = _reportSubtitle3ToDb;
                    cmd.Parameters.Add("PF", System.Data.OleDb.OleDbType.Char).Value = _pageFooterToDb;
                    cmd.Connection = Dratara.TimeAndAttendance.Data.Connection.DbConnection();
                    Dratara.TimeAndAttendance.Data.Connection.TryOpenConnection();
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                    }
                }
            }

            /// <summary>
            /// Unchecks items from index 1 up and forces item 0 to checked with the handler muted,
            /// then unchecks item 0 with the handler active. Because item 0 was just checked, that
            /// last call is a real change and raises ItemCheck, which rebuilds the grid with
            /// nothing checked.
            /// </summary>
            private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                _filterSelectionInProgress = true;
                for (int i = 1; i < availableColumnsCheckedListBox.Items.Count; i++)
                {
                    availableColumnsCheckedListBox.SetItemChecked(i, false) ;
                }
                availableColumnsCheckedListBox.SetItemChecked(0, true);
                _filterSelectionInProgress = false;
                availableColumnsCheckedListBox.SetItemChecked(0, false);
            }

            private void toolStripButton2_Click(object sender, EventArgs e)
            {
                // Prints every employee: the row filter is cleared so the grid holds all daily
                // records, and selection changes are blocked until PreviewReport clears the flag.
                // The finally block puts the previous filter back into both bindingSource1 and
                // _currentemployeeFilter.
                Application.CurrentCulture = Program.CurrentCultureInfo;
                System.Threading.Thread.CurrentThread.CurrentCulture = Program.CurrentCultureInfo;
                string oldFilter = bindingSource1.Filter;
                bindingSource1.Filter = string.Empty;
                
                _currentemployeeFilter = string.Empty;
                _blockChangingFilters = true;
                try
                {
                    bool entryPres = false;
                    bool exitPres = false;

   
                    PrepareHeadersAndColumns(ref entryPres, ref exitPres);

                    PreviewReport(dataGridView1, entryPres, exitPres);
                } finally {
                    bindingSource1.Filter = oldFilter;
                    _currentemployeeFilter = oldFilter;
                }
            }

            private void PreviewReport(DataGridView dataGridView1, bool entryPres, bool exitPres)
            {
                try
                {
                    // The template receives, in this order, the employee list, the grid, the print
                    // settings, an empty string list and the two flags.
                    object[] param = new object[] { _employeeInfos, dataGridView1, dataGridViewPrint1, new List<string>(), entryPres, exitPres };
                    MainForm.ShowOtherTypeDocument(typeof(IndiwidualWorkHistLogRepTemplate), param, Dratara.TimeAndAttendance.Strings.Misc.m836);
                }
                finally
                {
                    // Blocks the UI thread for 1.5 seconds before clearing _blockChangingFilters;
                    // in toolStripButton2_Click this also delays restoring the employee filter by
                    // that time.
                    System.Threading.Thread.Sleep(1500);
                    _blockChangingFilters = false;
                }
            }

            /// <summary>
            /// Refills dataGridViewPrint1 from scratch. Non-empty header texts are copied, with the
            /// page footer going into UserName, and ColumnHeaders, ColumnWidths and ColumnsExcluded
            /// are rebuilt from the grid.
            /// </summary>
            private void PrepareHeadersAndColumns(ref bool entryPres, ref bool exitPres)
            {
                EmptyHeaders();
                if (_reportTitleToPrint != string.Empty)
                    dataGridViewPrint1.ReportHeader = _reportTitleToPrint;
                if (_reportSubtitle1ToPrint != string.Empty)
                    dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle1ToPrint);
                if (_reportSubtitle2ToPrint != string.Empty)
                    dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle2ToPrint);
                if (_reportSubtitle3ToPrint != string.Empty)
                    dataGridViewPrint1.ReportHeaderLines.Add(_reportSubtitle3ToPrint);
                if (_pageTitleToPrint != string.Empty)
                    dataGridViewPrint1.PageHeader = _pageTitleToPrint;
                if (_pageFootertoPrint != string.Empty)
                    dataGridViewPrint1.UserName = _pageFootertoPrint;

                List<UniversalReportColumn> columnsFilter = GetColumnsFilter();
                int colIndex = 0;
                dataGridViewPrint1.ColumnHeaders.Clear();
                dataGridViewPrint1.ColumnWidths.Clear();
                dataGridViewPrint1.ColumnsExcluded.Clear();
                foreach (DataGridViewColumn oColumn in dataGridView1.Columns)
                {
                    UniversalReportColumn columnID = columnsFilter.Find(delegate(UniversalReportColumn ur) { return ur.ColumnIndex == oColumn.DisplayIndex; });
                    // The first column in collection order is always taken, along with each column
                    // whose DisplayIndex matches a checked item. All other columns are added to
                    // ColumnsExcluded by DisplayIndex.
                    if ( colIndex < 1 || columnID != null )
                    {
                        // Taken columns with these names are still kept out of the printed
                        // columns; the ref flags tell the template whether the entry or exit time
                        // column was selected.
                        if (oColumn.Name != "weekday_name" && oColumn.Name != "AbsenceColor" && oColumn.Name != "comment_code" && oColumn.Name != "entry_Time" && oColumn.Name != "exit_Time")
                        {
                            dataGridViewPrint1.ColumnsExcluded.Remove(oColumn.DisplayIndex);
                            dataGridViewPrint1.ColumnHeaders.Add(oColumn.HeaderText);
                            // The first printed column gets a fixed width of 80 and the others use
                            // their current screen width. A header and a width are added together,
                            // so ColumnHeaders and ColumnWidths stay the same length.
                            if (colIndex == 0)
                            {
                                dataGridViewPrint1.ColumnWidths.Add(80);
                            }
                            else
                            {
                                dataGridViewPrint1.ColumnWidths.Add(oColumn.Width);
                            }
                        }
                        else
                        {
                            if (oColumn.Name == "entry_Time") entryPres = true;
                            if (oColumn.Name == "exit_Time") exitPres = true;
                            dataGridViewPrint1.ColumnsExcluded.Add(oColumn.DisplayIndex);
                        }
                    }
                    else
                    {
                        dataGridViewPrint1.ColumnsExcluded.Add(oColumn.DisplayIndex);
                    }
                    colIndex++;
                }
            }

            /// <summary>
            /// Clears header texts left from a previous print, so texts that are now empty are not
            /// printed again.
            /// </summary>
            private void EmptyHeaders()
            {
                dataGridViewPrint1.ReportHeaderLines.Clear();
                dataGridViewPrint1.ReportHeader = string.Empty;
                dataGridViewPrint1.PageHeader = string.Empty;
                dataGridViewPrint1.UserName = string.Empty;
            }


            /// <summary>
            /// Wired to employeeListBindingSource.CurrentChanged. It filters the daily records to
            /// the selected employee (EmployeeId 5 gives the filter WHEmployeeId = '5') and shows
            /// "FirstName LastName [TAID]" in headerControl2. DrawSums shows the totals held in
            /// _colSums at this point, and CellPainting recomputes them the next time the header
            /// row paints.
            /// </summary>
            private void emplListBindingSource_CurrentChanged(object sender, EventArgs e)
            {
                if (!_blockChangingFilters)
                {
                    IndividualEmployeeWorkHistoryDataSet.EmployeeListRow empl = (IndividualEmployeeWorkHistoryDataSet.EmployeeListRow)((DataRowView)employeeListBindingSource.Current).Row; 
                    _currentemployeeFilter = string.Format("WHEmployeeId = '{0}'", empl.EmployeeId);
                    bindingSource1.Filter = _currentemployeeFilter;
                    headerControl2.HeaderText = string.Format("{0} {1} [{2}]", empl.FirstName, empl.LastName, empl.TAID);
                    MainForm.SetWaitCursor(false);
                    DrawSums();
                }
            }

            /// <summary>
            /// Removes every TextBox whose name starts with "tbSum" from the panel under the grid.
            /// It then adds one bold, right-aligned box per _colSums entry, named "tbSum_" plus the
            /// column name.
            /// </summary>
            private void DrawSums()
            {
                List<string> lstNames = new List<string>();//The controls are removed after the loop, as removing them while iterating modifies the collection.
                foreach (object o in splitContainer6.Panel2.Controls)
                {
                    if( o is TextBox )
                    {
                        if ( ((TextBox)o).Name.StartsWith("tbSum" ))
                        {
                            lstNames.Add(((TextBox)o).Name);
                        } 
                    }
                }
                foreach(string s in lstNames)
                {
                    splitContainer6.Panel2.Controls.RemoveByKey(s);
                }
                foreach (ColumnSums s in _colSums)
                {
                    TextBox tb = new TextBox();
                    tb.Name = string.Format("{0}_{1}", "tbSum", s.ColName);
                    tb.Height = label1.Height;
                    // The box takes the column's current width and sits at the stored header
                    // position minus 3. A header whose left edge is 150 is stored as 152 and gets
                    // a box at x 149; the box's top is label1's top minus label1's height plus 8.
                    tb.Width = dataGridView1.Columns[s.ColumnIndex].Width;
                    int x = s.XCoordinate - 3;
                    tb.Location = new Point(x, label1.Location.Y - label1.Height + 8);
                    tb.Text = s.FormattedValue;
                    tb.Font = new Font( tb.Font, System.Drawing.FontStyle.Bold );
                    tb.TextAlign = HorizontalAlignment.Right;
                    // Negative totals are shown in red.
                    if (s.ColValue < 0)
                    {
                        tb.ForeColor = Color.Red;
                    }
                    splitContainer6.Panel2.Controls.Add(tb);
                }
            }

            /// <summary>
            /// Total of one grid column, with the x position of its header and a display string
            /// that is recomputed whenever ColValue is set.
            /// </summary>
            internal class ColumnSums
            {
                private int _columnindex;
                private int _colXCoordinate;
                private string _colname;
                private string _coltype;
                private double _colvalue;
                private string _formattedvalue;

                public ColumnSums(int idx, int X, string cname, string ctype, double cvalue )
                {
                    _columnindex = idx;
                    _colname = cname;
                    _coltype = ctype;
                    _colvalue = cvalue;
                    _colXCoordinate = X;
                    CalculateFormat();
                }

                /// <summary>
                /// "time" totals use the same h:mm rule as the grid cells, including the carry when
                /// minutes round to 60, but a zero total shows as "00:00" instead of blank; for
                /// example, 37.5 gives "37:30". "days" totals are rounded to whole numbers, so 2.6
                /// gives "3", and any other type uses the default ToString.
                /// </summary>
                private void CalculateFormat()
                {
                    string s = "";
                    double timeValue = _colvalue;
                    if (_coltype == "time")
                    {
                        bool sgn = false;
                        if (_colvalue < 0)
                        {
                            sgn = true;
                            timeValue = 0 - timeValue;
                        }
                        int intPart = (int)timeValue;
                        Int16 c = Convert.ToInt16((timeValue - intPart) * 60);
                        if (c == 60)
                        {
                            c = 0;
                            intPart = intPart + 1;
                        }
                        if (!sgn)
                        {
                            s = String.Format("{0:4}:{1:4}", intPart.ToString().PadLeft(2, '0'), c.ToString().PadLeft(2, '0'));
                        }
                        else
                        {
                            s = String.Format("-{0:4}:{1:4}", intPart.ToString().PadLeft(2, '0'), c.ToString().PadLeft(2, '0'));
                        }
                        _formattedvalue = s;
                    }
                    else if (_coltype == "days")
                    {
                        _formattedvalue = _colvalue.ToString("F0");
                    }
                    else
                    {
                        _formattedvalue = _colvalue.ToString();
                    }
                }
                public int ColumnIndex
                {
                    get
                    {
                        return _columnindex;
                    }
                }
                public string FormattedValue
                {
                    get
                    {
                        return _formattedvalue;
                    }

                }

                public string ColName
                {
                    get
                    {
                        return _colname;
                    }
                }

                public double ColValue
                {
                    get
                    {
                        return _colvalue;
                    }
                    set
                    {
                        _colvalue = value;
                        CalculateFormat();
                    }
                }

                public string ColType
                {
                    get
                    {
                        return _coltype;
                    }
                }

                public int XCoordinate
                {
                    get
                    {
                        return _colXCoordinate;
                    }
                    // The setter does not reformat, since the position does not affect the text.
                    set
                    {
                        _colXCoordinate = value;
                    }
                }
            }
            private void dataGridView1_RegionChanged(object sender, EventArgs e)
            {
            }

            private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
            {
                // Refresh repaints the header so CellPainting stores the new column positions;
                // DrawSums then resizes and moves the boxes.
                dataGridView1.Refresh();
                DrawSums();
            }

            private void employeeListBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
            {
                // Same refresh-then-redraw as after a column width change, run when a binding of
                // the employee list completes.
                dataGridView1.Refresh();
                DrawSums();
            }

            private void timer1_Tick(object sender, EventArgs e)
            {
                // The timer starts enabled with the default 100 ms interval and keeps ticking
                // until the first full header paint. It then draws the totals, sets
                // Application.CurrentCulture and disables itself, so this branch runs only once.
                if (!_sumNotPainted)
                {
                    DrawSums();
                    Application.CurrentCulture = Program.CurrentCultureInfo;
                    timer1.Enabled = false;
                }
            }

            private void headerControl1_Paint(object sender, PaintEventArgs e)
            {

            }

            private void toolStripButton1_Click(object sender, EventArgs e)
            {
                // Prints only the rows of the current filter, that is the selected employee,
                // without blocking or clearing the filter.
                bool entryPres = false;
                bool exitPres = false;

                PrepareHeadersAndColumns(ref entryPres, ref exitPres);

                PreviewReport(dataGridView1, entryPres, exitPres);
            }

            private void splitContainer7_Panel2_Paint(object sender, PaintEventArgs e)
            {

            }

            private void timer2_Tick(object sender, EventArgs e)
            {
                // Ticks every second, as set in InitializeComponent, and restores
                // Program.CurrentCultureInfo whenever the UI thread's culture has changed.
                if (!System.Threading.Thread.CurrentThread.CurrentCulture.Equals(Program.CurrentCultureInfo))
                {
                    Application.CurrentCulture = Program.CurrentCultureInfo;
                }
            }

        }
    }
