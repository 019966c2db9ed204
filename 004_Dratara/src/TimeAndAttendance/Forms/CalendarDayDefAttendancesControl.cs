/*
 * Shows one year of a work calendar, an employee's calendar corrections or an employee's
 * attendances as coloured date items on a twelve-month calendar, and lets the user edit them and
 * write them back. A Fill...View method sets the work mode and the show flags, loads the data sets
 * through the database connection, then turns rows into DateItems whose Tag holds a DateItemData
 * with the item kind and definition ID. Edits act on the selected dates by replacing or removing
 * items of the kind that belongs to the current mode. UpdateDatabase then rebuilds the data set
 * tables from the items on the calendar and saves them, so a Fill call in an edit mode must come
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.Windows.Forms;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using MonthCalendar = Dratara.Windows.Forms.MonthCalendar;
using Path = System.IO.Path;

namespace Dratara.TimeAndAttendance.Forms {
	


    public partial class CalendarDayDefAttendancesControl : UserControl {
        /// <summary>
        /// Calendar whose days are loaded and saved; -1 makes the fill methods clear the calendar
        /// data set instead of loading it.
        /// </summary>
        int _calendarID;
        /// <summary>
        /// Employee whose corrections and attendances are loaded and saved; -1 makes
        /// FillEmployeeAbsencesAndAttendTypes clear the attendance data set instead of loading it.
        /// </summary>
        int _employeeID;
        /// <summary>
        /// Host dialog, if any, that receives the RowError text.
        /// </summary>
        DialogHostForm _parentForm;
        /// <summary>
        /// Dates last given to FillCalendarWarningInfoImages, kept so warning markers can be
        /// redrawn after attendances change.
        /// </summary>
        DateTime[] _datesWarningInfoImages;
        /// <summary>
        /// Dates last given to FillCalendarErrorInfoImages, kept for the same redraws as the
        /// warning dates.
        /// </summary>
        DateTime[] _datesErrorInfoImages;
        /// <summary>
        /// Set once the context menu has been filled with definition items; it is shared by all
        /// modes, so the menu is filled for the first edit mode that has definitions and then left
        /// as it is.
        /// </summary>
        bool _contextMenuInitialized;
        /// <summary>
        /// The holiday file menu is built at most once per control, even if building it failed.
        /// </summary>
        bool _holidaysMenuInitialized;

        /// <summary>
        /// Chosen by the Fill methods; only the three Edit values enable selection, show the tool
        /// strips and can be saved by UpdateDatabase.
        /// </summary>
        enum WorkMode { CalendarView, CalendarEdit, EmployeeCalendarView, EmployeeCalendarEdit, AttendanceView, AttendanceEdit };

        WorkMode _workMode;

        /// <summary>
        /// Which layers the last Fill call drew; always set together with _workMode.
        /// </summary>
        bool _showCalendar;
        bool _showEmployeeCalendar;
        bool _showEmployeeAttendances;
        bool _showErrorsAndWarnings;

        /// <summary>
        /// Panel visibility as requested through the properties; both false collapses the whole
        /// right-hand panel.
        /// </summary>
        bool _attendanceTypesVisible = true;
        bool _dayDefsVisible = true;

        /// <summary>
        /// Year shown; the draw methods give every item built from a month/day row this year. It
        /// stays -1 until a Fill call.
        /// </summary>
        int _year=-1;

        /// <summary>
        /// Last error text, forwarded to the host dialog when one is set.
        /// </summary>
        string _rowError = String.Empty;

        /// <summary>
        /// Connection shared by both data layers and by every data set load and save; it may be set
        /// from outside through DBCon or created by TryOpenDBConnection.
        /// </summary>
        OleDbConnection _dbcon;

        /// <summary>
        /// Both data layers are created together on first need and kept pointing at the current
        /// _dbcon.
        /// </summary>
        EmployeeCalendarDaysDataLayer _emplCorrectionDL;
        DayDefinitionDataLayer _dayDefDL;

        /// <summary>
        /// The minimum width of the right-hand panel is fixed at its laid-out width after
        /// InitializeComponent, so moving the splitter cannot make the definition lists narrower.
        /// </summary>
        public CalendarDayDefAttendancesControl() {
            InitializeComponent();
            _dbcon = null;

            splitContainer2.Panel2MinSize = splitContainer2.Panel2.Width;
        }

        /// <summary>
        /// Write-only; replaces the connection and repoints both data layers at it.
        /// </summary>
        public OleDbConnection DBCon {
            set {
                _dbcon = value;
                SetEmplCorrectionDL();
            }
        }

        /// <summary>
        /// Creates both data layers on the first call and on later calls only swaps their
        /// connection, so they always use _dbcon. Both are created in the same branch, so _dayDefDL
        /// is non-null whenever _emplCorrectionDL is.
        /// </summary>
        private void SetEmplCorrectionDL() {
            if (_emplCorrectionDL == null) {
				_emplCorrectionDL = new EmployeeCalendarDaysDataLayer {
					DbCon = _dbcon
				};
				_dayDefDL = new DayDefinitionDataLayer {
					DbCon = _dbcon
				};
			}
			else {
                _emplCorrectionDL.DbCon = _dbcon;
                _dayDefDL.DbCon = _dbcon;
            }

        }

        /// <summary>
        /// Makes sure _dbcon exists and is open: a null connection is created from the main form's
        /// connection string, and a closed one has its string set again before Open. The data
        /// layers are repointed only when the connection was opened here.
        /// </summary>
        void TryOpenDBConnection() {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }

            if (_dbcon.State == System.Data.ConnectionState.Closed) {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
                SetEmplCorrectionDL();
            }
        }

        /// <summary>
        /// Closes an open connection and ignores a null one; other states are left as they are.
        /// </summary>
        void TryCloseDBConnection() {
            if (_dbcon == null)
                return;
            if (_dbcon.State == System.Data.ConnectionState.Open) {
                _dbcon.Close();
            }
        }

        /// <summary>
        /// Fills the holiday drop-down from every *.xml file in the Holidays folder beside the
        /// executable; each item shows the name read from the file and keeps the file path in Tag
        /// for toolStripMenuItem1_Click. Any error, such as a missing folder or a file that cannot
        /// be read, is swallowed, items added before it stay, and because the flag is set first the
        /// menu is not rebuilt.
        /// </summary>
        void UpdateHolidaysMenu() {
            if (_holidaysMenuInitialized)
                return;
            _holidaysMenuInitialized = true;

            try {
                string path = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Holidays";
                string[] fileEntries = Directory.GetFiles(path, "*.xml");

                foreach (string fileName in fileEntries) {
                    ToolStripMenuItem itemCalendar = new ToolStripMenuItem(GetHolidaysName(fileName));
                    itemCalendar.Tag = fileName;

                    itemCalendar.Click += new EventHandler(toolStripMenuItem1_Click);

                    toolStripButton9.DropDownItems.Add(itemCalendar);
                }
            } catch { }
        }

        /// <summary>
        /// Returns the text of the first holidays/name element anywhere in the file. A value
        /// starting with $R: is used as a key into the Misc string resources, e.g. "$R:Abc" looks
        /// up Abc. The stream is closed in finally whether parsing works or throws, and exceptions
        /// reach the caller.
        /// </summary>
        string GetHolidaysName(string fileName) /* from file */ {
            FileStream source = new FileStream(fileName, FileMode.Open, FileAccess.Read);

            try {
                //Reading the file is via XPathDocument
                XPathDocument xpathDocument = new XPathDocument(XmlReader.Create(source, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }));

                XPathNavigator nav = xpathDocument.CreateNavigator();
                string xpath = "//holidays/name";
                XPathExpression expr;
                expr = nav.Compile(xpath);

                XPathNodeIterator iterator = nav.Select(expr);
                iterator.MoveNext();
                string name = iterator.Current.Value;

                if (name.StartsWith("$R:"))
                    name = Strings.Misc.ResourceManager.GetString(name.Replace("$R:", ""));

                return name;
            }
            catch (Exception) {
                throw;
            }
            finally {
                source.Close();
            }
        }

        /// <summary>
        /// Raised with the calendar control's own sender and arguments whenever it reports a day
        /// click.
        /// </summary>
        public event DayClickEventHandler DayClick;

        /// <summary>
        /// Removes the date items from all twelve months but leaves the data sets untouched;
        /// ClearCalendarData does the reverse.
        /// </summary>
        public void ClearCalendarView() {
            foreach (MonthCalendar mc in calendarControl1.YearCalendar)
                mc.Dates.Clear();
            calendarControl1.Refresh();
        }

        public void ClearCalendarData() {
            calendarDaysDataSet.Clear();
            emplAttendancesDataSet.Clear();
        }

        /// <summary>
        /// Loads and draws only the calendar's own days. The mode and flags are set before anything
        /// is loaded because the fill and draw helpers branch on them. The view is cleared first
        /// since each draw method only appends items, and the wait cursor is reset in finally even
        /// when loading throws.
        /// </summary>
        public void FillCalendarView(int calendarID, int year, bool editMode) {
            _workMode = editMode ? WorkMode.CalendarEdit : WorkMode.CalendarView;
            _showCalendar = true;
            _showEmployeeCalendar = false;
            _showEmployeeAttendances = false;
            _showErrorsAndWarnings = false;
            _year = year;
            _calendarID = calendarID;

            ClearCalendarView();

            // The calendar control's year is changed only when it differs; _year, which the draw
            // methods use for item dates, is already set above.
            if (year != this.ActiveYear)
                this.ActiveYear = year;

            MainForm.SetWaitCursor(true); try {
                FillCalendarDaysAndDayDefs();
                UpdateControlsCalendarDays();

                UpdateContextMenu();

                UpdateToolstripVisible();
                UpdateSelectionType();
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Works like FillCalendarView but can draw the calendar days, the employee's corrections,
        /// or both; employee items are drawn after calendar items, so both kinds can sit on the
        /// same date.
        /// </summary>
        public void FillEmployeeCalendarView(int calendarID, int year, int employeeID, bool editMode, bool showCalendar, bool showEmployeeCalendar) {
            _workMode = editMode ? WorkMode.EmployeeCalendarEdit : WorkMode.EmployeeCalendarView;
            _showCalendar = showCalendar;
            _showEmployeeCalendar = showEmployeeCalendar;
            _showEmployeeAttendances = false;
            _showErrorsAndWarnings = false;

            _year = year;
            _calendarID = calendarID;
            _employeeID = employeeID;

            ClearCalendarView();

            if (year != this.ActiveYear)
                this.ActiveYear = year;

            MainForm.SetWaitCursor(true); try {
                if (showCalendar) {
                    FillCalendarDaysAndDayDefs();
                    UpdateControlsCalendarDays();
                }
                if (showEmployeeCalendar) {
                    FillEmployeeCalendarDaysAndDayDefs();
                    UpdateControlsEmployeeCalendarDays();
                }

                UpdateContextMenu();

                UpdateToolstripVisible();
                UpdateSelectionType();
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Turns each EmployeeCalendarDays row into a bold, bordered item of kind
        /// EmployeeWorkDayDef in the row's month. The row's Color integer is read as a KnownColor,
        /// and only the kind and definition ID go into the Tag, so the item's definition hours keep
        /// their defaults.
        /// </summary>
        void UpdateControlsEmployeeCalendarDays() {
            for (int i = 0; i < calendarDaysDataSet.EmployeeCalendarDays.Count; i++) {
                CalendarDaysDataSet.EmployeeCalendarDaysRow dateInfo = calendarDaysDataSet.EmployeeCalendarDays[i];
                // Month is 1-based in the row, so month 3 maps to YearCalendar[2].
                MonthCalendar mc = calendarControl1.YearCalendar[dateInfo.Month - 1];
                KnownColor kc = (KnownColor)(dateInfo.Color);
                Color color = Color.FromKnownColor(kc);
                int itemID = dateInfo.DayDefinitionID;

                DateItem di = new DateItem();
                // Dates are built with _year, so rows hold only month and day. A 29 February row
                // is skipped in a year that is not a leap year.
                if (dateInfo.Day > DateTime.DaysInMonth(_year, dateInfo.Month))
                    continue;
                di.Date = new DateTime(_year, dateInfo.Month, dateInfo.Day);

                // The default struct leaves DefinitionStartsFrom at DateTime.MinValue, which
                // UpdateDataSetFromControlsEmployeeCalendarDays reads as an item without hours of
                // its own.
                DateItemData did = default(DateItemData);

                di.BackColor1 = color;
                di.BackColor2 = color;
                di.GradientMode = mcGradientMode.Horizontal;
                di.BoldedDate = true;
                di.DrawBorder = true;
                di.BorderColor = Color.Black;


                did.itemType = DateItemType.EmployeeWorkDayDef;

                did.itemID = itemID;

                di.Tag = did;
                mc.Dates.AddRange(new DateItem[1] { di });

            }

            calendarControl1.Refresh();
        }

        /// <summary>
        /// Draws up to four layers in a fixed order: calendar days, employee corrections,
        /// attendances, then error and warning markers. Markers come last because
        /// UpdateControlsInfoImages skips dates that already hold an attendance item. They reuse
        /// the date arrays from earlier FillCalendar...InfoImages calls; when none were given, the
        /// arrays are null and no markers are drawn.
        /// </summary>
        public void FillEmployeeAttendancesView(int calendarID, int year, int employeeID, bool editMode, bool showCalendar, bool showEmployeeCalendar, bool showEmployeeAttendances, bool showErrorsAndWarnings) {
            _workMode = editMode ? WorkMode.AttendanceEdit : WorkMode.AttendanceView;
            _showCalendar = showCalendar;
            _showEmployeeCalendar = showEmployeeCalendar;
            _showEmployeeAttendances = showEmployeeAttendances;
            _showErrorsAndWarnings = showErrorsAndWarnings;

            _calendarID = calendarID;
            _year = year;
            _employeeID = employeeID;

            ClearCalendarView();

            if (year != this.ActiveYear)
                this.ActiveYear = year;
            
            MainForm.SetWaitCursor(true); try {
                if (showCalendar) {
                    FillCalendarDaysAndDayDefs();
                    UpdateControlsCalendarDays();
                }

                if (showEmployeeCalendar) {
                    FillEmployeeCalendarDaysAndDayDefs();
                    UpdateControlsEmployeeCalendarDays();
                }
                
                if (showEmployeeAttendances) {
                    FillEmployeeAbsencesAndAttendTypes();
                    UpdateControlsAttendances();
                }

                if (showErrorsAndWarnings) {
                    FillCalendarErrorInfoImages(_datesErrorInfoImages);
                    FillCalendarWarningInfoImages(_datesWarningInfoImages);
                }

                UpdateContextMenu();

                UpdateToolstripVisible();
                UpdateSelectionType();
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Saves only the layer the current edit mode owns, each by rebuilding its table from the
        /// calendar items and then writing it; any view mode throws InvalidOperationException.
        /// </summary>
        public void UpdateDatabase() {
            switch (_workMode) {
                case WorkMode.CalendarEdit:
                    UpdateCalendarDays();
                    break;
                case WorkMode.EmployeeCalendarEdit:
                    UpdateEmployeeCalendarDays();
                    break;
                case WorkMode.AttendanceEdit:
                    UpdateAmployeeAttendances();
                    break;
                default:
                    throw new System.InvalidOperationException("Calendar not in edit state");
            }
        }

        /// <summary>
        /// Shows or hides the toolbar toggle for the day definition panel, not the panel itself.
        /// </summary>
        public bool ButtonPanelDaysDefVisible {
            get { return toolStripButton6.Visible; }
            set { toolStripButton6.Visible = value; }
        }

        public bool ButtonPanelAttendancesVisible {
            get { return toolStripButton7.Visible; }
            set { toolStripButton7.Visible = value; }
        }

        /// <summary>
        /// Records the wish, syncs the toggle button and lays the panels out again; hiding also
        /// raises DayDefsClosed, whether the header's close button or the toggle caused it.
        /// </summary>
        public bool PanelDaysDefVisible {
            get { return _dayDefsVisible; }
            set {
                _dayDefsVisible = value;
                toolStripButton6.Checked = value;
                UpdatePanelsView();
                if (!value)
                    OnDayDefsClosed(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same as PanelDaysDefVisible for the attendance type list, raising AttendanceTypesClosed
        /// when hidden.
        /// </summary>
        public bool PanelAttendancesVisible {
            get { return _attendanceTypesVisible; }
            set {
                _attendanceTypesVisible = value;
                toolStripButton7.Checked = value;
                UpdatePanelsView();
                if (!value)
                    OnAttendanceTypesClosed(EventArgs.Empty);
            }
        }

        public bool DefaultShowToolStrip {
            get { return toolStrip1.Visible; }
            set { toolStrip1.Visible = value; }
        }

        /// <summary>
        /// Passes straight through to the calendar control and touches neither _year nor the date
        /// items.
        /// </summary>
        public int ActiveYear {
            get { return calendarControl1.ActiveYear; }
            set { calendarControl1.ActiveYear = value; }
        }

        public CalendarControl CalendarControl {
            get { return calendarControl1; }
        }

        internal Dratara.TimeAndAttendance.DataSets.CalendarDaysDataSet CalendarDaysDataSet {
            get { return calendarDaysDataSet; }
        }

        /// <summary>
        /// Shows only months fromMonth to toMonth, both inclusive and 1-based; e.g. 4 and 6 leave
        /// April to June visible. With fromMonth greater than toMonth every month is hidden.
        /// </summary>
        public void SetRangeMonthVisible(int fromMonth, int toMonth) {
            for (int iMonth = 12; iMonth >= 1; iMonth--) {
                MonthCalendar mc = calendarControl1.YearCalendar[iMonth - 1];
                mc.Visible = (iMonth >= fromMonth) && (iMonth <= toMonth);
            }
            calendarControl1.Refresh();
        }

        public event EventHandler DayDefsClosed;

        public event EventHandler AttendanceTypesClosed;

        public event EventHandler CalendarDaysChanged;

        public event EventHandler CalendarAttendancesChanged;

        /// <summary>
        /// Each raiser does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnDayDefsClosed(EventArgs e) {
            if (DayDefsClosed != null)
                DayDefsClosed(this, e);
        }

        protected virtual void OnAttendanceTypesClosed(EventArgs e) {
            if (AttendanceTypesClosed != null)
                AttendanceTypesClosed(this, e);
        }

        protected virtual void OnCalendarDaysChanged(EventArgs e) {
            if (CalendarDaysChanged != null)
                CalendarDaysChanged(this, e);
        }

        protected virtual void OnCalendarAttendancesChanged(EventArgs e) {
            if (CalendarAttendancesChanged != null)
                CalendarAttendancesChanged(this, e);
        }

        /// <summary>
        /// Setting the text also passes it to the host dialog when one is set.
        /// </summary>
        internal string RowError {
            get { return _rowError; }
            set { _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        internal DialogHostForm DialogParentForm {
            get { return _parentForm; }
            set { _parentForm = value; }
        }

        /// <summary>
        /// Loads attendances and draws them on top of whatever items are already shown, then
        /// refreshes the context menu.
        /// </summary>
        void FillCalendarUserAttendancesView() {
            MainForm.SetWaitCursor(true); try {
                FillEmployeeAbsencesAndAttendTypes();
                UpdateControlsAttendances();

                UpdateContextMenu();
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Adds one context menu item per attendance type in AttendanceEdit, or per day definition
        /// in the two calendar edit modes, each coloured like its definition with a fore colour
        /// from CalcColor. The item's Tag holds the ID the click handlers look up in the binding
        /// source, and the last menu item also gets the matching delete handler. Only the first
        /// qualifying call does this; later calls return at once.
        /// </summary>
        void UpdateContextMenu() {
            ToolStripMenuItem item;

            if (_workMode == WorkMode.AttendanceEdit && emplAttendancesDataSet.AttendanceTypes.Count > 0) {
                if (_contextMenuInitialized)
                    return;
                _contextMenuInitialized = true;

                foreach (EmplAbsencesDataSet.AttendanceTypesRow attendancesType in emplAttendancesDataSet.AttendanceTypes) {
                    item = new ToolStripMenuItem();
                    item.Text = attendancesType.Name;
                    item.Tag = attendancesType.AttendanceTypeID;
                    item.BackColor = Color.FromKnownColor((KnownColor)attendancesType.Color);
                    item.ForeColor = CalcColor.GetForeColorBrightnessForBackColor(item.ForeColor, item.BackColor, 1.0f);

                    item.Click += new EventHandler(insertAttendances_Click);
                    // Inserting at Count - 1 keeps toolStripMenuItem6 at the bottom; e.g. with
                    // four items the first new one goes to index 3 and pushes the delete item to
                    // index 4.
                    contextMenuStrip1.Items.Insert(contextMenuStrip1.Items.Count - 1, item);
                }

                toolStripMenuItem6.Click += new EventHandler(toolStripButton5_Click);
            }

            if ((_workMode == WorkMode.CalendarEdit || _workMode == WorkMode.EmployeeCalendarEdit) && calendarDaysDataSet.DayDefinitions.Count > 0) {
                if (_contextMenuInitialized)
                    return;
                _contextMenuInitialized = true;

                foreach (CalendarDaysDataSet.DayDefinitionsRow dayDef in calendarDaysDataSet.DayDefinitions) {
                    // Employee corrections do not offer holiday definitions (DayType 2), so those
                    // are left out of the menu in this mode.
                    if (_workMode == WorkMode.EmployeeCalendarEdit) {
                        if (dayDef.DayType == 2)
                            continue;
                    }
                    item = new ToolStripMenuItem();
                    item.Text = dayDef.Name;
                    item.Tag = dayDef.DayDefinitionID;
                    item.BackColor = Color.FromKnownColor((KnownColor)dayDef.Color);
                    item.ForeColor = CalcColor.GetForeColorBrightnessForBackColor(item.ForeColor, item.BackColor, 1.0f);

                    item.Click += new EventHandler(insertDayDef_Click);
                    contextMenuStrip1.Items.Insert(contextMenuStrip1.Items.Count - 1, item);
                }

                toolStripMenuItem6.Click += new EventHandler(toolStripButton3_Click);
            }
        }

        /// <summary>
        /// Makes the clicked type current in the grid's binding source through the AttendanceTypeID
        /// kept in Tag, then runs the same insert as the toolbar button.
        /// </summary>
        void insertAttendances_Click(object sender, EventArgs e) {
            int Position = attendanceTypesBindingSource.Find("AttendanceTypeID", ((ToolStripMenuItem)sender).Tag);
            attendanceTypesBindingSource.Position = Position;

            toolStripButton4_Click(sender, e);
        }

        /// <summary>
        /// Makes the clicked definition current through the DayDefinitionID kept in Tag, then runs
        /// the same assignment as the toolbar button.
        /// </summary>
        void insertDayDef_Click(object sender, EventArgs e) {
            int Position = dayDefsBindingSource.Find("DayDefinitionID", ((ToolStripMenuItem)sender).Tag);
            dayDefsBindingSource.Position = Position;

            toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// Stores the dates and redraws warning markers; the stored array is reused whenever
        /// attendances change later.
        /// </summary>
        public void FillCalendarWarningInfoImages(DateTime[] dates) {
            MainForm.SetWaitCursor(true); try {
                _datesWarningInfoImages = dates;

                UpdateControlsInfoImages(DateItemType.WarningInfoImage);
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Stores the dates and redraws error markers, like FillCalendarWarningInfoImages.
        /// </summary>
        public void FillCalendarErrorInfoImages(DateTime[] dates) {
            MainForm.SetWaitCursor(true); try {
                _datesErrorInfoImages = dates;

                UpdateControlsInfoImages(DateItemType.ErrorInfoImage);
            }
            finally { MainForm.SetWaitCursor(false); }
        }

        /// <summary>
        /// Rebuild first, then save, since the save writes whatever CalendarDays holds at that
        /// point.
        /// </summary>
        void UpdateCalendarDays() {
            UpdateDataSetFromControlsCalendarDays();
            UpdateCalendarDaysTable();
        }

        /// <summary>
        /// Empties CalendarDays and refills it from the items now on the calendar, so the table
        /// becomes a copy of the screen; attendance, correction and marker items are skipped. Each
        /// row gets only day and month, with DayType set to the item kind's numeric value.
        /// </summary>
        void UpdateDataSetFromControlsCalendarDays() {
            calendarDaysDataSet.CalendarDays.Clear();

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateItem dateItem in monthCalendar.Dates) {
                    DateItemData did = (DateItemData)dateItem.Tag;
                    // Items of the Unknown (= WorkDayDef) and Holiday kinds are written back as
                    // calendar days.
                    if (did.itemType == DateItemType.Unknown || did.itemType == DateItemType.Holiday) {

                        CalendarDaysDataSet.CalendarDaysRow newRow = calendarDaysDataSet.CalendarDays.NewCalendarDaysRow();
                        newRow.CalendarID = _calendarID;
                        newRow.Day = (byte)dateItem.Date.Day;
                        newRow.Month = (byte)dateItem.Date.Month;
                        newRow.DayDefinitionID = did.itemID;
                        newRow.DayType = (int)did.itemType;
                        calendarDaysDataSet.CalendarDays.AddCalendarDaysRow(newRow);
                    }
                }
        }

        /// <summary>
        /// Hands the table and the calendar ID to the data set's own save on _dbcon.
        /// </summary>
        void UpdateCalendarDaysTable() {
            calendarDaysDataSet.UpdateDatabase(_calendarID, _dbcon);
        }

        void UpdateEmployeeCalendarDays() {
            UpdateDataSetFromControlsEmployeeCalendarDays();
            UpdateEmployeeCalendarDaysTable();
        }

        /// <summary>
        /// Rebuilds EmployeeCalendarDays from the EmployeeWorkDayDef items. Saved corrections are
        /// read first through a new data layer on _dbcon, so hours stored in the database can be
        /// written back for items that carry none.
        /// </summary>
        void UpdateDataSetFromControlsEmployeeCalendarDays() {
            EmployeeCalendarDaysDataLayer emplCorrectionDL = new EmployeeCalendarDaysDataLayer() { DbCon = _dbcon };
            // A copy, because GetEmployeeCorrections takes the year by ref; _year itself stays as
            // shown.
            int year = _year;

            var employeeDayDef = emplCorrectionDL.GetEmployeeCorrections(_calendarID, _employeeID, ref year);

            calendarDaysDataSet.EmployeeCalendarDays.Clear();

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateItem dateItem in monthCalendar.Dates) {
                    DateItemData did = (DateItemData)dateItem.Tag;
                    if (did.itemType == DateItemType.EmployeeWorkDayDef) {

                        CalendarDaysDataSet.EmployeeCalendarDaysRow newRow = calendarDaysDataSet.EmployeeCalendarDays.NewEmployeeCalendarDaysRow();
                        newRow.EmployeeID = _employeeID;
                        newRow.CalendarID = _calendarID;
                        newRow.Day = (byte)dateItem.Date.Day;
                        newRow.Month = (byte)dateItem.Date.Month;
                        newRow.DayDefinitionID = did.itemID;
                        newRow.DayType = (int)did.itemType;
                        // The reference date uses whatever year GetEmployeeCorrections leaves in
                        // the ref variable, which starts as the shown year _year. A saved
                        // correction is matched only when its WorkDayDate equals this date
                        // exactly, time of day included.
                        DateTime refDate = new DateTime(year, newRow.Month, newRow.Day);
                        var corr = employeeDayDef.FirstOrDefault(ec => ec.WorkDayDate == refDate);
                        // DateItemData is a struct copied out of the Tag, so the stored correction
                        // hours change only this local copy and not the item on the calendar. A
                        // stored correction fills in only an item without hours of its own (one
                        // loaded from the data file); hours set in the dialog are kept.
                        if (corr != null && did.DefinitionStartsFrom == DateTime.MinValue) {
                            did.DefinitionStartsFrom = corr.DayDefBegin;
                            did.DefinitionLastsTo = corr.DayDefEnd;
                        }

                        // Hours are written only when later than 1 January 1900, so MinValue hours
                        // leave the row's hour columns unset.
                        if (did.DefinitionStartsFrom > new DateTime(1900, 1, 1))
                            newRow.DayDefinitionBeginHour = did.DefinitionStartsFrom;

                        if (did.DefinitionLastsTo > new DateTime(1900, 1, 1))
                            newRow.DayDefinitionEndHour = did.DefinitionLastsTo;

                        // The dialog text kept on the item travels with the row.
                        newRow.Custom1 = did.custom1;

                        calendarDaysDataSet.EmployeeCalendarDays.AddEmployeeCalendarDaysRow(newRow);
                    }
                }
        }

        void UpdateEmployeeCalendarDaysTable() {
            calendarDaysDataSet.UpdateDatabaseEmployee(_calendarID, _employeeID, _dbcon);
        }

        /// <summary>
        /// Rebuild then save for attendances, scoped to the employee and _year.
        /// </summary>
        void UpdateAmployeeAttendances() {
            UpdateDataSetFromControlsCalendarAttendances();
            UpdateAttendancesTable();
        }

        /// <summary>
        /// Replaces EmployeeAbsences with one row per EmployeeAttendance item; the row's Year comes
        /// from the item's own date.
        /// </summary>
        void UpdateDataSetFromControlsCalendarAttendances() {
            emplAttendancesDataSet.EmployeeAbsences.Clear();
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateItem dateItem in monthCalendar.Dates) {
                    DateItemData did = (DateItemData)dateItem.Tag;
                    if (did.itemType == DateItemType.EmployeeAttendance) {

                        EmplAbsencesDataSet.EmployeeAbsencesRow newRow = emplAttendancesDataSet.EmployeeAbsences.NewEmployeeAbsencesRow();
                        newRow.AbsenceDate = dateItem.Date;
                        newRow.Year = dateItem.Date.Year;
                        newRow.AttendanceTypeID = did.itemID;
                        newRow.EmployeeID = _employeeID;
                        newRow.Custom1 = did.custom1;
                        emplAttendancesDataSet.EmployeeAbsences.AddEmployeeAbsencesRow(newRow);
                    }
                }
        }

        void UpdateAttendancesTable() {
            emplAttendancesDataSet.UpdateDatabase(_employeeID, _year, _dbcon);
        }

        /// <summary>
        /// Returns the row at the grid's current position, or null when the list is empty.
        /// </summary>
        CalendarDaysDataSet.DayDefinitionsRow GetCurrentDayDefinitionRow() {
            if (dayDefsBindingSource.Current != null)
                return (CalendarDaysDataSet.DayDefinitionsRow)((DataRowView)dayDefsBindingSource.Current).Row;
            return null;
        }

        /// <summary>
        /// Same as GetCurrentDayDefinitionRow for the attendance type list.
        /// </summary>
        EmplAbsencesDataSet.AttendanceTypesRow GetCurrentAttendanceTypeRow() {
            if (attendanceTypesBindingSource.Current != null)
                return (EmplAbsencesDataSet.AttendanceTypesRow)((DataRowView)attendanceTypesBindingSource.Current).Row;
            return null;
        }

        #region UpdateViews
        /// <summary>
        /// Tool strips appear only in the three edit modes: the main toolbar in all of them, the
        /// definition toolbar in the two calendar edit modes, the attendance toolbar in
        /// AttendanceEdit, and the holiday button only in CalendarEdit. Holiday files are not read
        /// in the designer.
        /// </summary>
        void UpdateToolstripVisible() {
            toolStrip1.Visible = ((_workMode == WorkMode.AttendanceEdit) || (_workMode == WorkMode.CalendarEdit) || (_workMode == WorkMode.EmployeeCalendarEdit));
            toolStripButton9.Visible = (_workMode == WorkMode.CalendarEdit);
            toolStripSeparator4.Visible = (_workMode == WorkMode.CalendarEdit);

            if (!this.DesignMode) {
                if (_workMode == WorkMode.CalendarEdit)
                    UpdateHolidaysMenu();
            }

            // Without the main toolbar the calendar gets no context menu either, so view modes
            // offer no right-click edits.
            if (toolStrip1.Visible == false)
                calendarControl1.ContextMenuStrip = null;
            else 
                calendarControl1.ContextMenuStrip = contextMenuStrip1;

            toolStrip2.Visible = ((_workMode == WorkMode.CalendarEdit) || (_workMode == WorkMode.EmployeeCalendarEdit));
            toolStrip3.Visible = (_workMode == WorkMode.AttendanceEdit);
        }

        /// <summary>
        /// Multi-range selection in edit modes and no selection in view modes, set on all twelve
        /// months.
        /// </summary>
        void UpdateSelectionType() {
            mcSelectionMode msm = mcSelectionMode.None;

            if ((_workMode == WorkMode.AttendanceEdit) || (_workMode == WorkMode.CalendarEdit) || (_workMode == WorkMode.EmployeeCalendarEdit))
                msm = mcSelectionMode.MultiRange;

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.SelectionMode = msm;
        }

        /// <summary>
        /// With both lists hidden the whole right panel collapses; otherwise each half collapses by
        /// its own flag.
        /// </summary>
        void UpdatePanelsView() {
            if ((!_attendanceTypesVisible) && (!_dayDefsVisible))
                splitContainer2.Panel2Collapsed = true;
            else {
                splitContainer1.Panel1Collapsed = !_attendanceTypesVisible;
                splitContainer1.Panel2Collapsed = !_dayDefsVisible;

                splitContainer2.Panel2Collapsed = false;
            }
        }
        #endregion

        #region Fill DataSets

        /// <summary>
        /// Opens the connection when needed, then loads the calendar data in the edit or view shape
        /// for the mode. A DatabaseErrorException is shown to the user and not rethrown, so the
        /// caller goes on drawing from the data set as it stands.
        /// </summary>
        void FillCalendarDaysAndDayDefs() {
            TryOpenDBConnection();
            try {
                if (_calendarID == -1)
                    calendarDaysDataSet.Clear();
                else {
                    if (_workMode == WorkMode.CalendarEdit)
                        calendarDaysDataSet.FillEditDataSet(_calendarID, _dbcon);
                    else
                        calendarDaysDataSet.FillViewDataSet(_calendarID, _dbcon);
                }
            }
            catch (DatabaseErrorException ex) {
                MainForm.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Uses _dbcon as it stands; with _calendarID of -1 the whole calendar data set is cleared,
        /// calendar days included.
        /// </summary>
        void FillEmployeeCalendarDaysAndDayDefs() {
            try {
                if (_calendarID == -1)
                    calendarDaysDataSet.Clear();
                else {
                    if (_workMode == WorkMode.EmployeeCalendarEdit)
                        calendarDaysDataSet.FillEmployeeEditDataSet(_calendarID, _employeeID, _dbcon);
                    else
                        calendarDaysDataSet.FillEmployeeViewDataSet(_calendarID, _employeeID, _dbcon);
                }
            }
            catch (DatabaseErrorException ex) {
                MainForm.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Loads by _employeeID and _year; a database error is shown and not rethrown.
        /// </summary>
        void FillEmployeeAbsencesAndAttendTypes() {
            try {
                if (_employeeID == -1)
                    emplAttendancesDataSet.Clear();
                else {
                    if (_workMode == WorkMode.AttendanceEdit)
                        emplAttendancesDataSet.FillEditDataSet(_employeeID, _year, _dbcon);
                    else
                        emplAttendancesDataSet.FillViewDataSet(_employeeID, _year, _dbcon);
                }
            }
            catch (DatabaseErrorException ex) {
                MainForm.ShowError(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Turns CalendarDays rows into items: DayType 2 rows become holidays shown as a bold date
        /// in the definition colour, other rows become work day items with that colour as
        /// background. Dates use _year, since the row carries only month and day.
        /// </summary>
        void UpdateControlsCalendarDays() {
            for (int i = 0; i < calendarDaysDataSet.CalendarDays.Count; i++) {
                CalendarDaysDataSet.CalendarDaysRow dateInfo = calendarDaysDataSet.CalendarDays[i];
                MonthCalendar mc = calendarControl1.YearCalendar[dateInfo.Month - 1];
                KnownColor kc = (KnownColor)(dateInfo.Color);
                Color color = Color.FromKnownColor(kc);
                int itemID = dateInfo.DayDefinitionID;

                DateItem di = new DateItem();
                di.Date = new DateTime(_year, dateInfo.Month, dateInfo.Day);

                DateItemData did = default(DateItemData);

                if (dateInfo.DayType == 2) {
                    di.BoldedDate = true;
                    di.DateColor = color;
                    did.itemType = DateItemType.Holiday;
                }
                else {
                    di.BackColor1 = color;
                    did.itemType = DateItemType.WorkDayDef;
                }
                did.itemID = itemID;

                di.Tag = did;
                mc.Dates.AddRange(new DateItem[1] { di });
            }

            calendarControl1.Refresh();
        }

        /// <summary>
        /// Draws each absence row as a bold, coloured attendance item whose Tag keeps the type ID
        /// and Custom1 text. The month and day come from AbsenceDate, but the year comes from
        /// _year.
        /// </summary>
        void UpdateControlsAttendances() {
            for (int i = 0; i < emplAttendancesDataSet.EmployeeAbsences.Count; i++) {
                EmplAbsencesDataSet.EmployeeAbsencesRow dateInfo = emplAttendancesDataSet.EmployeeAbsences[i];
                MonthCalendar mc = calendarControl1.YearCalendar[dateInfo.AbsenceDate.Month - 1];
                KnownColor kc = (KnownColor)(dateInfo.Color);
                Color color = Color.FromKnownColor(kc);
                int itemID = dateInfo.AttendanceTypeID;

                DateItem di = new DateItem();
                di.Date = new DateTime(_year, dateInfo.AbsenceDate.Month, dateInfo.AbsenceDate.Day);
                di.BackColor1 = color;
                di.BoldedDate = true;
                di.GradientMode = mcGradientMode.Vertical;

                DateItemData did = default(DateItemData);

                did.itemType = DateItemType.EmployeeAttendance;

                did.itemID = itemID;
                did.custom1 = dateInfo.Custom1;

                di.Tag = did;
                mc.Dates.AddRange(new DateItem[1] { di });
            }

            calendarControl1.Refresh();
        }

        /// <summary>
        /// Removes markers of the given kind from visible months, then adds one per stored date of
        /// that kind, skipping dates that hold an attendance item. A marker shows its image as the
        /// background with a transparent date colour and carries no ID.
        /// </summary>
        void UpdateControlsInfoImages(DateItemType dateItemType) {
            Image infoImg;
            DateTime[] infoDates;             
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                if (monthCalendar.Visible) {
                // Walks backwards so RemoveAt does not shift items still to be checked.
                for (int i = monthCalendar.Dates.Count - 1; i >= 0; i--) {
                    if (((DateItemData)monthCalendar.Dates[i].Tag).itemType == dateItemType)
                        monthCalendar.Dates.RemoveAt(i);
                }
            }

            if (dateItemType == DateItemType.WarningInfoImage) {
                infoDates = _datesWarningInfoImages;
                infoImg = Properties.Resources.WarningHS;
            }
            else {
                infoDates = _datesErrorInfoImages;
                infoImg = Properties.Resources.Control_ErrorProvider;
            }

            if (infoDates != null) {
                foreach (DateTime dt in infoDates) {
                    // Attendance items win over markers; e.g. a warning date that later gets an
                    // attendance loses its marker on the next redraw.
                    if (HasAbsence(dt))
                        continue;

                    // The stored date keeps its own year here, unlike the other draw methods,
                    // which use _year.
                    MonthCalendar mc = calendarControl1.YearCalendar[dt.Month - 1];

                    DateItem di = new DateItem();
                    // Rebuilt from year, month and day, dropping any time of day.
                    di.Date = new DateTime(dt.Year, dt.Month, dt.Day);
                    di.BackgroundImage = infoImg;
                    di.DateColor = Color.Transparent;

                    DateItemData did = default(DateItemData);

                    did.itemType = dateItemType;

                    di.Tag = did;
                    mc.Dates.AddRange(new DateItem[1] { di });
                }
            }

            calendarControl1.Refresh();
        }

        /// <summary>
        /// Compares whole days only and searches every month, visible or not.
        /// </summary>
        private bool HasAbsence(DateTime dateTime) {
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateItem dateItem in monthCalendar.Dates)
                    if (dateItem.Date.Date == dateTime.Date) {
                        DateItemData did = (DateItemData)dateItem.Tag;
                        if (did.itemType == DateItemType.EmployeeAttendance) {
                            return true;
                        }
                    }
            return false;
        }

        private void headerControl3_CloseButtonClick(object sender, EventArgs e) {
            PanelDaysDefVisible = false;
        }

        private void headerControl1_CloseButtonClick(object sender, EventArgs e) {
            PanelAttendancesVisible = false;
        }

        /// <summary>
        /// Total of selected dates across all months; zero makes the insert handlers return.
        /// </summary>
        int GetSelectionCount() {
            int selCount = 0;

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                selCount += monthCalendar.SelectedDates.Count;

            return selCount;
        }

        /// <summary>
        /// First selected date found, scanning the months in order; DateTime.MinValue when nothing
        /// is selected.
        /// </summary>
        DateTime GetEditedDate() {
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateTime dt in monthCalendar.SelectedDates) {
                    return dt;
                }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Assigns the current attendance type to each selected date, storing the dialog's Custom1
        /// text with every new item; Cancel leaves everything unchanged. The first attendance item
        /// found on a date is removed before the new one is added, and other kinds of items stay.
        /// Then the selection is cleared, markers are redrawn and CalendarAttendancesChanged is
        /// raised.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e) {
            EmplAbsencesDataSet.AttendanceTypesRow attendancesTypesRow = GetCurrentAttendanceTypeRow();
            int selCount = GetSelectionCount();

            // Nothing happens without a current type or at least one selected date.
            if (attendancesTypesRow == null) return;
            if (selCount == 0) return;

            KnownColor kc = (KnownColor)(attendancesTypesRow.Color);
            Color color = Color.FromKnownColor(kc);
            int itemID = attendancesTypesRow.AttendanceTypeID;

            string s = null;

            // The dialog label joins code and name, e.g. code A1 and name Leave give "[A1] Leave";
            // all four dates are left at MinValue for attendances.
            AttendanceControl ac= new AttendanceControl(String.Format("[{0}] {1}", attendancesTypesRow.Code, attendancesTypesRow.Name), color, selCount, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, AttendanceControlUsage.AbsenceEdit);
            DialogHostForm dialog = new DialogHostForm(ac) { Text = Misc.m011 };
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            s = ac.Custom1;

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateTime dt in monthCalendar.SelectedDates) {
                    // DateInfo returns every item on the date, so kinds are told apart by the Tag.
                    DateItem[] calendarItems = monthCalendar.Dates.DateInfo(dt);
                    DateItem sameCalendarItem = null;

                    if (calendarItems.Length > 0) {
                        foreach (DateItem oldDateItem in calendarItems) {
                            DateItemData oldDid = (DateItemData)oldDateItem.Tag;
                            if (oldDid.itemType == DateItemType.EmployeeAttendance) {
                                sameCalendarItem = oldDateItem;
                                break;
                            }
                        }
                    }

                    if (sameCalendarItem != null)
                        monthCalendar.Dates.Remove(sameCalendarItem);

                    DateItem di = new DateItem();
                    di.Date = dt;
                    di.BackColor1 = color;
                    di.BoldedDate = true;
                    di.GradientMode = mcGradientMode.Vertical;

                    DateItemData did = default(DateItemData);

                    did.itemType = DateItemType.EmployeeAttendance;

                    did.itemID = itemID;
                    did.custom1 = s;

                    di.Tag = did;
                    monthCalendar.Dates.AddRange(new DateItem[1] { di });
                }

            // The selection is cleared after the assignment, so the next action starts with
            // nothing selected.
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.ClearSelection();

            // Both marker kinds are redrawn so dates that now hold an attendance lose their
            // marker.
            UpdateControlsInfoImages(DateItemType.ErrorInfoImage);
            UpdateControlsInfoImages(DateItemType.WarningInfoImage);


            OnCalendarAttendancesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Removes the first attendance item from each selected date and clears the selection; only
        /// when something was removed are markers redrawn and CalendarAttendancesChanged raised. In
        /// AttendanceEdit the context menu's delete item calls this too.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e) {
            bool deleted = false;

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateTime dt in monthCalendar.SelectedDates) {
                    DateItem[] calendarItems = monthCalendar.Dates.DateInfo(dt);
                    if (calendarItems.Length > 0) {
                        foreach (DateItem oldDateItem in calendarItems) {
                            DateItemData did = (DateItemData)oldDateItem.Tag;
                            if (did.itemType == DateItemType.EmployeeAttendance) {
                                monthCalendar.Dates.Remove(oldDateItem);
                                deleted = true;
                                break;
                            }
                        }
                    }
                }

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.ClearSelection();

            if (deleted) {
                UpdateControlsInfoImages(DateItemType.ErrorInfoImage);
                UpdateControlsInfoImages(DateItemType.WarningInfoImage);
                OnCalendarAttendancesChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shared by the toolbar button, the grid double-click, the context menu and the holiday
        /// import. In EmployeeCalendarEdit a dialog first asks for a text and hours, and Cancel
        /// does nothing. A holiday definition (DayType 2) replaces a holiday item; other
        /// definitions replace the mode's own item kind, and the result is drawn in the mode's
        /// style. The selection is then cleared and CalendarDaysChanged raised.
        /// </summary>
        private void AssignCurrentDayDefinitionToSelected() {
            CalendarDaysDataSet.DayDefinitionsRow dayDefinitionRow = GetCurrentDayDefinitionRow();
            int selCount = GetSelectionCount();
            if (dayDefinitionRow == null) return;
            if (selCount == 0) return;

            // Only a single selected date counts as an edited day; with more, editedDate stays
            // MinValue and no saved correction is looked up.
            DateTime editedDate = selCount == 1 ? GetEditedDate() : DateTime.MinValue;

            KnownColor kc = (KnownColor)dayDefinitionRow.Color;
            Color color = Color.FromKnownColor(kc);
            int itemID = dayDefinitionRow.DayDefinitionID;
            // Makes sure both data layers exist and use _dbcon before they are queried below.
            SetEmplCorrectionDL();
            // Correction                                                                                                    
            TaCalendarWorkDayDef savedCorrection = 
                (editedDate > DateTime.MinValue)
                    ? _emplCorrectionDL.GetEmployeeCorrectionForADay(_calendarID, _employeeID, editedDate, _year)
                    : null;

            // DayDefinition
            TaWorkDayDef savedDayDef = _dayDefDL.GetDayDefinitionData(itemID);

            // These defaults stay in CalendarEdit, where no dialog is shown.
            string s = null;
            DateTime newDateFrom = DateTime.MinValue;
            DateTime newDateTo = DateTime.MinValue;

            AttendanceControl ac;
            if (_workMode == WorkMode.EmployeeCalendarEdit) {
                if (selCount == 1) {
                    if (savedCorrection == null) {
                        // With no saved correction the suggested span runs from the day's start to
                        // the next day's start; the last two dates are 18 hours before and 42
                        // hours after the day's start, e.g. for 10 March they are 9 March 06:00
                        // and 11 March 18:00.
                        ac = new AttendanceControl(String.Format("[{0}] {1}", dayDefinitionRow.Code, dayDefinitionRow.Name), 
                            color, selCount, editedDate, editedDate.AddDays(1), editedDate.AddHours(-18), editedDate.AddHours(42), 
                            AttendanceControlUsage.EmployeeCalendarCorrectionEdit);
                    } else {
                        // A saved correction supplies its own begin and end; the outer pair is
                        // computed as above.
                        ac = new AttendanceControl(String.Format("[{0}] {1}", dayDefinitionRow.Code, dayDefinitionRow.Name), 
                            color, selCount, savedCorrection.DayDefBegin, savedCorrection.DayDefEnd, editedDate.AddHours(-18), editedDate.AddHours(42), 
                            AttendanceControlUsage.EmployeeCalendarCorrectionEdit);
                    }                    
                } else {
                    // With several dates no single day's hours apply, so all four dates are
                    // MinValue.
                    ac = new AttendanceControl(String.Format("[{0}] {1}", dayDefinitionRow.Code, dayDefinitionRow.Name), 
                                               color, selCount, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, 
                                               AttendanceControlUsage.EmployeeCalendarCorrectionEdit);
                }
                // The dialog's second label and its title are fixed texts here, not resource
                // strings.
                ac.label2.Text = "Typ dnia";                    
                DialogHostForm dialog = new DialogHostForm(ac) { Text = "Dodawanie korekty kalendarza pracownika" };
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                s = ac.Custom1;
                newDateFrom = ac.DefinitionFrom;
                newDateTo = ac.DefinitionTo;
            }

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateTime dt in monthCalendar.SelectedDates) {
                    DateItem[] calendarItems = monthCalendar.Dates.DateInfo(dt);
                    DateItem sameCalendarItem = null;

                    if (calendarItems.Length > 0) {
                        foreach (DateItem oldDateItem in calendarItems) {
                            DateItemData oldDid = (DateItemData)oldDateItem.Tag;
                            // The item to replace is an Unknown item in CalendarEdit, an employee
                            // item in EmployeeCalendarEdit when the new definition is not a
                            // holiday, or a holiday item in either mode when it is. Only the first
                            // match on the date is removed.
                            if ((oldDid.itemType == DateItemType.Unknown && _workMode == WorkMode.CalendarEdit) ||
                                (oldDid.itemType == DateItemType.EmployeeWorkDayDef && _workMode == WorkMode.EmployeeCalendarEdit && dayDefinitionRow.DayType != 2) || 
                                (oldDid.itemType == DateItemType.Holiday && dayDefinitionRow.DayType == 2)) {
                                sameCalendarItem = oldDateItem;
                                break;
                            }
                        }
                    }

                    if (sameCalendarItem != null)
                        monthCalendar.Dates.Remove(sameCalendarItem);

                    DateItem di = new DateItem();
                    di.Date = dt;

                    DateItemData did = default(DateItemData);

                    // A holiday is shown through the date colour, leaving the background free for
                    // a work day definition on the same date.
                    if (dayDefinitionRow.DayType == 2) {
                        // Holiday
                        di.BoldedDate = true;
                        di.DateColor = color;

                        did.itemType = DateItemType.Holiday;
                    } else {
                        switch (_workMode) {
                            case WorkMode.CalendarEdit:
                                di.BackColor1 = color;
                                did.itemType = DateItemType.WorkDayDef;
                                break;
                            case WorkMode.EmployeeCalendarEdit:
                                di.BackColor1 = color;
                                di.BackColor2 = color;
                                di.GradientMode = mcGradientMode.Horizontal;
                                di.BoldedDate = true;

                                di.DrawBorder = true;
                                di.BorderColor = Color.Black;

                                did.itemType = DateItemType.EmployeeWorkDayDef;

                                // A null dialog text leaves custom1 unset.
                                if (s != null)
                                    did.custom1 = s;

                                // Hours from the dialog stay on the item, so the save writes them
                                // rather than looking up stored ones.
                                did.DefinitionStartsFrom = newDateFrom;
                                did.DefinitionLastsTo = newDateTo;
                                break;
                        }
                    }

                    did.itemID = itemID;

                    di.Tag = did;
                    monthCalendar.Dates.AddRange(new DateItem[1] { di });
                }

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.ClearSelection();

            OnCalendarDaysChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Any exception from the assignment, such as one from the data layer lookups, is shown in
        /// a message box instead of propagating.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e) {
            try {
                AssignCurrentDayDefinitionToSelected();
            }
            catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Deletes from the selected dates every item of the current mode's kinds: Unknown and
        /// Holiday items in CalendarEdit, EmployeeWorkDayDef items in EmployeeCalendarEdit. Any
        /// other mode throws InvalidOperationException, but only once a selected date holds items.
        /// CalendarDaysChanged is raised only if something was removed.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e) {
            bool deleted = false;

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                foreach (DateTime dt in monthCalendar.SelectedDates) {
                    DateItem[] calendarItems = monthCalendar.Dates.DateInfo(dt);
                    if (calendarItems.Length > 0) {
                        foreach (DateItem oldDateItem in calendarItems) {
                            DateItemData did = (DateItemData)oldDateItem.Tag;

                            switch (_workMode) {
                                case WorkMode.CalendarEdit:
                                    if (did.itemType == DateItemType.Unknown || did.itemType == DateItemType.Holiday) {
                                        monthCalendar.Dates.Remove(oldDateItem);
                                        deleted = true;
                                    }
                                    break;
                                case WorkMode.EmployeeCalendarEdit:
                                    if (did.itemType == DateItemType.EmployeeWorkDayDef) {
                                        monthCalendar.Dates.Remove(oldDateItem);
                                        deleted = true;
                                    }
                                    break;
                                default:
                                    throw new InvalidOperationException();
                            }
                        }
                    }
                }

            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.ClearSelection();

            if (deleted)
                OnCalendarDaysChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Selects every day of _year, one range per month; the month counter takes YearCalendar to
        /// list January to December in order.
        /// </summary>
        private void allToolStripMenuItem_Click(object sender, EventArgs e) {
            int month = 1;
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar) {
                DateTime fromDate = new DateTime(_year, month, 1);
                DateTime toDate = new DateTime(_year, month, DateTime.DaysInMonth(_year, month));

                monthCalendar.SelectRange(fromDate, toDate);

                month++;
            }
        }

        /// <summary>
        /// Selects Monday to Friday in each month; the order of the calls does not matter.
        /// </summary>
        private void workDaysToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar) {
                monthCalendar.SelectWeekday(DayOfWeek.Monday);
                monthCalendar.SelectWeekday(DayOfWeek.Tuesday);
                monthCalendar.SelectWeekday(DayOfWeek.Thursday);
                monthCalendar.SelectWeekday(DayOfWeek.Wednesday);
                monthCalendar.SelectWeekday(DayOfWeek.Friday);
            }
        }

        /// <summary>
        /// Selects Saturdays and Sundays in each month.
        /// </summary>
        private void weekendsToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar) {
                monthCalendar.SelectWeekday(DayOfWeek.Saturday);
                monthCalendar.SelectWeekday(DayOfWeek.Sunday);
            }
        }

        /// <summary>
        /// Opens the rule dialog preset to all of _year, then selects each day that lies inside the
        /// chosen range and falls on a ticked weekday; e.g. 1 to 31 March with only Monday ticked
        /// selects the Mondays of March. The dialog is disposed whatever its result.
        /// </summary>
        private void regToolStripMenuItem_Click(object sender, EventArgs e) {
            SelRules selRules = default(SelRules);
            selRules.FromDate = new DateTime(_year, 1, 1);
            selRules.ToDate = new DateTime(_year, 12, 31);
            CalendarSelRules csr = new CalendarSelRules();
            csr.SelectionRules = selRules;
            DialogHostForm dialog = new DialogHostForm(csr);
            dialog.Text = regToolStripMenuItem.Text;
            if (dialog.ShowDialog() == DialogResult.OK) {
                selRules = csr.SelectionRules;

                int month = 1;
                foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar) {
                    // Every day of every month is tested, 365 or 366 per run.
                    for (int day = 1; day <= DateTime.DaysInMonth(_year, month); day++) {
                        DateTime dt = new DateTime(_year, month, day);
                        if (dt >= selRules.FromDate && dt <= selRules.ToDate)
                            if (
                                (dt.DayOfWeek == DayOfWeek.Friday && selRules.Friday) ||
                                (dt.DayOfWeek == DayOfWeek.Monday && selRules.Monday) ||
                                (dt.DayOfWeek == DayOfWeek.Saturday && selRules.Saturday) ||
                                (dt.DayOfWeek == DayOfWeek.Sunday && selRules.Sunday) ||
                                (dt.DayOfWeek == DayOfWeek.Thursday && selRules.Thursday) ||
                                (dt.DayOfWeek == DayOfWeek.Tuesday && selRules.Tuesday) ||
                                (dt.DayOfWeek == DayOfWeek.Wednesday && selRules.Wednesday)
                            )
                            monthCalendar.SelectDate(dt);
                    }
                    month++;
                }
            }
            dialog.Dispose();
        }

        private void toolStripButton1_Click(object sender, EventArgs e) {
            ClearSelection();
        }

        private void ClearSelection() {
            foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar)
                monthCalendar.ClearSelection();
        }

        /// <summary>
        /// Paints only the colour columns of both grids: the cell's Color value, read as a
        /// KnownColor, fills the cell inset by 4 pixels on each side, e.g. a 60x20 cell gets a
        /// 52x12 swatch. Holiday definitions and null values get a white swatch, since a holiday's
        /// colour is shown on its name. Header cells (index -1) are left to the grid.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            bool bHS = false;
            bool bHoliday = false;

            if (sender == absencesGridView) {
                bHS = (absencesGridView.Columns[e.ColumnIndex].Name == "colorDataGridViewTextBoxColumn1");
            }
            else {
                // DayType is read from the table row at the grid's row index.
                CalendarDaysDataSet.DayDefinitionsRow dayDefinitionRow = calendarDaysDataSet.DayDefinitions[e.RowIndex];
                if (dayDefinitionRow.DayType == 2)
                    bHoliday = true;
                
                bHS = (dayDefinitionsDataGridView.Columns[e.ColumnIndex].Name == "colorDataGridViewTextBoxColumn");
            }

            if (bHS) {
                Color dstColor;
                if (e.Value != null && !bHoliday) {
                    KnownColor kc = (KnownColor)(e.Value);
                    dstColor = Color.FromKnownColor(kc);
                }
                else
                    dstColor = Color.White;

                using (Brush gridBrush = new SolidBrush(dstColor)) {
                    e.PaintBackground(e.CellBounds, true);

                    Rectangle r = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + 4, e.CellBounds.Width - 8, e.CellBounds.Height - 8);

                    e.Graphics.FillRectangle(gridBrush, r);

                    e.Handled = true;
                }
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e) {
            PanelAttendancesVisible = toolStripButton7.Checked;
        }

        private void toolStripButton6_Click(object sender, EventArgs e) {
            PanelDaysDefVisible = toolStripButton6.Checked;
        }

        /// <summary>
        /// Holiday definitions show their name in their own colour, selected or not.
        /// </summary>
        private void dayDefinitionsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
                return;

            if (dayDefinitionsDataGridView.Columns[e.ColumnIndex].Name == "dataGridViewTextBoxColumn10") {
                if (e.Value != null) {
                    CalendarDaysDataSet.DayDefinitionsRow dayDefinitionRow = calendarDaysDataSet.DayDefinitions[e.RowIndex];
                    if (dayDefinitionRow.DayType == 2) {
                        KnownColor kc = (KnownColor)(dayDefinitionRow.Color);
                        Color c = Color.FromKnownColor(kc);

                        e.CellStyle.ForeColor = c;
                        e.CellStyle.SelectionForeColor = c;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises the calendar control's day click with its sender and arguments.
        /// </summary>
        private void calendarControl1_DayClick(object sender, DayClickEventArgs e) {
            if (DayClick != null) {
                DayClick(sender, e);
            }
        }

        private void absencesGridView_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.toolStripButton4_Click(sender, e);
        }

        private void dayDefinitionsDataGridView_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.toolStripButton2_Click(sender, e);
        }

        /// <summary>
        /// Handles a holiday file item: reads fixed holidays from const/holiday elements and those
        /// for _year from var/holiday elements under a matching year attribute, each giving a name,
        /// month and day. After the user confirms the list, it selects exactly those dates and
        /// assigns the first day definition in the list to them.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            string scope = ((ToolStripMenuItem)sender).Tag.ToString();

            //Open a source stream using a filestream object
            FileStream source = new FileStream(scope, FileMode.Open, FileAccess.Read);

            try {

                SortedList<DateTime, string> holidays = new SortedList<DateTime, string>();

                //Reading the file is via XPathDocument
                XPathDocument xpathDocument = new XPathDocument(XmlReader.Create(source, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }));

                XPathNavigator nav = xpathDocument.CreateNavigator();
                string xpath = "//const/holiday";
                XPathExpression expr;
                expr = nav.Compile(xpath);

                XPathNodeIterator iterator = nav.Select(expr);
                string name;
                DateTime dt;
                while (iterator.MoveNext()) {
                    name = iterator.Current.GetAttribute("name", "");

                    if (name.StartsWith("$R:"))
                        name = Strings.Misc.ResourceManager.GetString(name.Replace("$R:", ""));

                    // Dates use _year, so a 29 February entry throws in a year that is not a leap
                    // year.
                    dt = new DateTime(_year,
                                      int.Parse(iterator.Current.GetAttribute("month", "")),
                                      int.Parse(iterator.Current.GetAttribute("day", "")));

                    // SortedList.Add throws on a duplicate date, e.g. a const and a var entry for
                    // the same day; the exception leaves the handler after finally closes the
                    // stream.
                    holidays.Add(dt, name);
                }

                // The year goes into the XPath text, so only holiday elements whose parent's year
                // attribute equals the shown year match.
                xpath = string.Format("//var/holiday[../@year='{0}']", _year);
                expr = nav.Compile(xpath);

                iterator = nav.Select(expr);

                while (iterator.MoveNext()) {
                    name = iterator.Current.GetAttribute("name", "");

                    if (name.StartsWith("$R:"))
                        name = Strings.Misc.ResourceManager.GetString(name.Replace("$R:", ""));

                    dt = new DateTime(_year,
                                      int.Parse(iterator.Current.GetAttribute("month", "")),
                                      int.Parse(iterator.Current.GetAttribute("day", "")));

                    holidays.Add(dt, name);
                }

                // Lines come in date order because SortedList keeps its keys sorted; each is the
                // short date, two spaces and the name.
                string txt = string.Empty;
                foreach (KeyValuePair<DateTime, string> kvp in holidays)
                    txt += string.Format("{0}  {1}\n", kvp.Key.ToShortDateString(), kvp.Value);

                // The prompt joins Misc.m485 with the list through LocalizedString.Format; Cancel
                // leaves selection and calendar unchanged.
                if (MessageBox.Show(LocalizedString.Format(Misc.m485 + "\n\n{0}", 485, new object[] { txt }), ((ToolStripMenuItem)sender).Text.ToString(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    // The selection is cleared first so only the holiday dates get the definition.
                    ClearSelection();

                    int month = 1;
                    foreach (MonthCalendar monthCalendar in calendarControl1.YearCalendar) {
                        for (int day = 1; day <= DateTime.DaysInMonth(_year, month); day++) {
                            dt = new DateTime(_year, month, day);
                            if (holidays.ContainsKey(dt))
                                monthCalendar.SelectDate(dt);
                        }
                        month++;
                    }

                    // The first definition in the binding source is the one assigned, so the
                    // result depends on the list's order.
                    dayDefsBindingSource.MoveFirst();
                    AssignCurrentDayDefinitionToSelected();
                }
            }
            finally {
                source.Close();
            }
        }

        /// <summary>
        /// In EmployeeCalendarEdit the insert button is disabled while a holiday definition
        /// (DayType 2) is current, in line with the context menu, which omits those; with no
        /// current row it stays enabled. Other modes leave the button as it is.
        /// </summary>
        private void dayDefsBindingSource_CurrentChanged(object sender, EventArgs e) {
            if (_workMode == WorkMode.EmployeeCalendarEdit) {
                CalendarDaysDataSet.DayDefinitionsRow dayDefinitionRow = GetCurrentDayDefinitionRow();
                if (dayDefinitionRow != null)
                    toolStripButton2.Enabled = (dayDefinitionRow.DayType != 2);
                else
                    toolStripButton2.Enabled = true;
            }
        }
    }
}
