/*
 * Edits one employee-holiday record, keyed by employee, year and attendance type, inside a host
 * dialog. Load fills the typed dataset through the OleDb connection and closes the host form if
 * that fails. Text changes in the bound controls enable the host's OK button. Closing with OK
 * validates the children and writes the dataset back, and the close is cancelled if either step
 * fails. Database errors are shown to the user, and their row error is passed to the host through
 * RowError.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;
using System.Drawing;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class EmplHolidaysEdit : UserControl
    {
        #region Instance Variables

        private bool _addingNew = false;
        private int _employeeID;
        private int _year;
        private int _attendanceTypeID;
        private DialogHostForm _parentForm;
        private OleDbConnection _dbcon;

        #endregion

        #region Constructors

        public EmplHolidaysEdit(OleDbConnection dbcon) 
        {
            InitializeComponent();
            _dbcon = dbcon;
        }
        public EmplHolidaysEdit(int employeeID, int year, int attendanceTypeID, OleDbConnection dbcon)
        {
            InitializeComponent();

            this._employeeID = employeeID;
            this._year = year;
            this._attendanceTypeID = attendanceTypeID;
            // An attendance type ID of -1 marks a new record, so the type combo stays editable.
            // For any other ID the combo is disabled on load, so the record's type can't be
            // changed.
            this._addingNew = (attendanceTypeID == -1);
            this._dbcon = dbcon;
        }

        #endregion

        #region Data Access & Update Methods
		
		/// <summary>
		/// Only DatabaseErrorException is caught and turned into false, after the message is shown
		/// and the row error stored; other exceptions propagate. The finally block resets the wait
		/// cursor on every path.
		/// </summary>
		bool FillDataSet()
		{
			MainForm.SetWaitCursor(true);
            try
            {
                employeeHolidaysDataSet.FillEditDataSet(_employeeID, _year, _attendanceTypeID, _dbcon); 
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }
            return true;
		}

        #region Property RowError
        String _rowError = string.Empty;

        internal string RowError
        {
            get { return _rowError; }
            set 
            { 
                _rowError = value;
                // The error reaches the host only after Load has found a DialogHostForm parent;
                // before that it is only stored here.
                if (_parentForm != null) _parentForm.SetError(value);
            }
        }
        #endregion

        /// <summary>
        /// After a successful UpdateDatabase this holds the type ID read back from the saved row,
        /// so a caller learns which type a new record was given.
        /// </summary>
        internal int AttendanceTypeID { get { return _attendanceTypeID; } }

        #endregion

        #region Event Handlers

        private void EmployeeHolidaysEdit_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;

            Form parent = this.FindForm();
            // Data binding runs while the data is filled, before _parentForm is set, so the text
            // changes it causes don't enable the OK button.
            if (!FillDataSet())
            {
                if (parent != null) parent.Close();
                return;
            }

            if (parent != null)
            {
                // Saving is tied to closing the host form rather than to each edit.
                parent.FormClosing += new FormClosingEventHandler(Control_FormClosing);

                if (parent is DialogHostForm) 
                {
                    _parentForm = (DialogHostForm)parent;
                    // Here and in Control_TextChanged, the OK button is found by the control name
                    // button1.
                    Control okButton = _parentForm.Controls["button1"];
                    okButton.Enabled = false; // Disabled, until user modifies something!
                }
            }

            if (_addingNew)
            {
                nameComboBox.Select();
            }
            else
            {
                nameComboBox.Enabled = false;
                numDaysTextBox.Select();
            }
        }

        #region control.FormOpeningClosing
        private void Control_FormClosing(object sender, FormClosingEventArgs e)
        {
            Form thisForm = (Form)sender;
            // Closing by any result other than OK skips validation and saving.
            if (thisForm.DialogResult != DialogResult.OK) return;
 
            // The close is cancelled unless validation and the update both succeed. For example,
            // with no type selected, Validating cancels, ValidateChildren returns false, and
            // cancel stays true. Because AutoValidate is disabled, validation happens only here.
            bool cancel = true;
            if (ValidateChildren())
                cancel = !UpdateDatabase();
            e.Cancel = cancel;
        }
        #endregion

        #region SelectedValueChanged event
        private void nameComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            Color color;
            if (nameComboBox.SelectedItem != null)
            {
                DataRowView rowView = (DataRowView)nameComboBox.SelectedItem;
                EmplHolidaysEditDataSet.AttendanceTypesRow typesRow =
                    (EmplHolidaysEditDataSet.AttendanceTypesRow)rowView.Row;

                // The Color column holds a KnownColor value that is shown as a swatch in the
                // read-only box. With no selection, the box falls back to the window colour.
                KnownColor kc = (KnownColor)typesRow.Color;
                color = Color.FromKnownColor(kc);
            }
            else color = SystemColors.Window;
            textBox1.BackColor = color;
        }

        #endregion

        #region Change Detection events
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
            {
                Control okButton = _parentForm.Controls["button1"];
                okButton.Enabled = true;
            }
        }
        #endregion

        #endregion

        #region Methods
        
        private void name_TextBox_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError(nameComboBox, string.Empty);
        }

        private void name_TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nameComboBox.SelectedItem == null)
            {
                errorProvider1.SetError(nameComboBox, Misc.m004);
                e.Cancel = true;
            }
        }

		bool UpdateDatabase()
		{
            try
            {
                employeeHolidaysDataSet.UpdateDatabase(_dbcon);
                // Row 0 is taken as the edited record, and its type ID is kept for
                // AttendanceTypeID.
                _attendanceTypeID = employeeHolidaysDataSet.EmployeeHolidays[0].AttendanceTypeID;
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError; 
                return false;
            }
            return true;
		}
        #endregion

        private void employeeHolidaysDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
        {
            // The value returned by the violation dialog for the conflicting row is stored in
            // Handled.
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }
    }
}
