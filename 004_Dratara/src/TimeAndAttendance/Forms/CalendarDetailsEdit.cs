/*
 * Loads one calendar row, chosen by ID and year, into a typed data set bound to the year, name and
 * custom fields, and writes the edits back when the hosting form closes with OK. Control_Load
 * fills the data set, applies any default values, hooks the form's FormClosing and disables the
 * host's "button1" until a bound control changes. On closing with OK, every child is validated
 * (the name must be non-empty and unique within the year) before UpdateDatabase saves and copies
 * ID, name and year back for callers. Database errors are shown and kept in RowError.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms {
    public partial class CalendarDetailsEdit : UserControl {

        private bool _addingNew;
        private int _calendarID;
        private string _calendarName;
        private string _defCalendarName;
        private string _defCustom1;
        private string _defCustom2;
        private DialogHostForm _parentForm;
        private int _year;
        private OleDbConnection _dbcon;
        private string _rowError = string.Empty;

        public CalendarDetailsEdit(OleDbConnection dbcon) {
            InitializeComponent();
            _dbcon = dbcon;
        }

        public CalendarDetailsEdit(int calendarID, int year, OleDbConnection dbcon) {
            InitializeComponent();
            Init(calendarID, year);
            _dbcon = dbcon;
        }

        public CalendarDetailsEdit(int calendarID, int year, string defaultCalendarName, string defaultCustom1, string defaultCustom2, OleDbConnection dbcon) {
            InitializeComponent();
            Init(calendarID, year);
            _defCalendarName = defaultCalendarName;
            _defCustom1 = defaultCustom1;
            _defCustom2 = defaultCustom2;
            _dbcon = dbcon;
        }

        private void Init(int calendarID, int year) {
            _calendarID = calendarID;
            // A calendar ID of -1 means a new calendar is being created.
            _addingNew = calendarID == -1;
            // A year of -1 means the current year. The year picker is enabled only for a new
            // calendar with no given year: Init(-1, -1) enables it, while Init(-1, 2024) or
            // Init(5, -1) leave it disabled.
            _year = year == -1 ? DateTime.Now.Year : year;
            year_NumericUpDown.Enabled = _addingNew && year == -1;
        }

        /// <summary>
        /// Creates the connection if there is none; a closed connection has its connection string
        /// reset from MainForm before opening, and an open one is left as it is.
        /// </summary>
        private void TryOpenDBConnection() {
            if (_dbcon == null) {
                _dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
            }
            if (_dbcon.State == ConnectionState.Closed) {
                _dbcon.ConnectionString = MainForm.GetDatabaseConnectionString();
                _dbcon.Open();
            }
        }

        private void TryCloseDBConnection() {
            if (_dbcon == null)
                return;
            if (_dbcon.State == ConnectionState.Open) {
                _dbcon.Close();
            }
        }

        /// <summary>
        /// Returns false after showing the error and storing RowError; the wait cursor is reset in
        /// every case by the finally block.
        /// </summary>
        private bool FillDataSet() {
            MainForm.SetWaitCursor(true);
            try {
                calendarsDataSet.FillEditDataSet(_calendarID, _year, _dbcon);
            } catch (DataSets.DatabaseErrorException ex) {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            } finally {
                MainForm.SetWaitCursor(false);
            }
            return true;
        }

        /// <summary>
        /// The setter also pushes the error to a DialogHostForm host, but only after Control_Load
        /// has found that host; before that the value is just stored.
        /// </summary>
        internal string RowError {
            get { return _rowError; }
            set {
                _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        internal int CalendarID {
            get { return _calendarID; }
        }

        /// <summary>
        /// Stays null until UpdateDatabase succeeds, since only that method assigns it.
        /// </summary>
        internal string CalendarName {
            get { return _calendarName; }
        }

        internal int Year {
            get { return _year; }
        }

        private bool UpdateDatabase() {
            try {
                TryOpenDBConnection();
                calendarsDataSet.UpdateDatabase(_dbcon);
                // Reads the first Calendars row as the edited calendar, so callers get the values
                // as saved.
                _calendarID = calendarsDataSet.Calendars[0].CalendarID;
                _calendarName = calendarsDataSet.Calendars[0].Name;
                _year = calendarsDataSet.Calendars[0].Year;
            } catch (DataSets.DatabaseErrorException ex) {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }
            return true;
        }

        private void Control_Validated(object sender, EventArgs e) {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        private void name_TextBox_Validating(object sender, CancelEventArgs e) {
            TryOpenDBConnection();
            if (string.IsNullOrEmpty(name_TextBox.Text)) {
                errorProvider1.SetError(name_TextBox, Strings.Misc.m004);
                e.Cancel = true;
            } else {
                // Looks up calendars with the same year and name.
                DataSets.CalendarsDataSet.CalendarsDataTable calendars = DataSets.CalendarsDataSet.GetCalendarsTableAdapter(_dbcon).GetDataByYearAndName((short)year_NumericUpDown.Value, name_TextBox.Text);
                if (calendars.Count > 0) {
                    // A match is a conflict for a new calendar, or when it belongs to another
                    // calendar: editing ID 5 and finding ID 5 passes, finding ID 7 fails.
                    if (_addingNew || calendarsDataSet.Calendars[0].CalendarID != calendars[0].CalendarID) {
                        errorProvider1.SetError(name_TextBox, Strings.Misc.m012);
                        e.Cancel = true;
                    }
                }
            }
        }

        private void Control_Load(object sender, EventArgs e) {
            // Skips loading in the designer and before the application has started.
            if (DesignMode || !Program.ApplicationStarted)
                return;
            Form form = FindForm();
            if (!FillDataSet()) {
                if (form != null)
                    form.Close();
            } else {
                if (form != null) {
                    form.FormClosing += new FormClosingEventHandler(Control_FormClosing);
                    if (form is DialogHostForm) {
                        _parentForm = (DialogHostForm)form;
                        // The host's "button1" stays disabled until Control_TextChanged sees an
                        // edit.
                        _parentForm.Controls["button1"].Enabled = false;
                    }
                }
                // Defaults overwrite the freshly filled row so the bound controls show them.
                if (_defCalendarName != null) {
                    calendarsDataSet.Calendars[0].Name = _defCalendarName;
                    calendarsDataSet.Calendars[0].Custom1 = _defCustom1;
                    calendarsDataSet.Calendars[0].Custom2 = _defCustom2;
                }
                name_TextBox.Select();
            }
        }

        private void Control_FormClosing(object sender, FormClosingEventArgs e) {
            // Only an OK result validates and saves; ValidateChildren is needed because
            // AutoValidate is disabled. A failed check or save keeps the form open.
            if (((Form)sender).DialogResult == DialogResult.OK) {
                if (!ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }

        private void Control_TextChanged(object sender, EventArgs e) {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void calendarsDataSet_ConcurrencyViolation(object sender, DataSets.ConcurrencyViolationEventArgs e) {
            // The violation counts as handled according to the result of the message shown.
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }
    }
}
