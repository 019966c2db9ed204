/*
 * Edits one event type record in a user control hosted by a dialog form. On load it fills a typed
 * dataset for the given ID, or for a new record when the ID is -1. Closing the host with OK
 * validates the fields and writes the dataset back through the shared OleDb connection. The name
 * and code validators query the database for duplicates. Load and save errors go to RowError,
 * which also forwards them to the host dialog once it is known.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Strings;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class EventTypeEdit : UserControl
    {
        /// <summary>
        /// Set when the constructor gets ID -1. It keeps constraints off through the save and makes
        /// any name or code match count as a duplicate.
        /// </summary>
        bool _addingNew;
        int _passTypeID;
        /// <summary>
        /// Assigned only in control_Load when the host is a DialogHostForm. While null, RowError
        /// and Control_TextChanged skip the host.
        /// </summary>
        DialogHostForm _parentForm = null;
        string _rowError = string.Empty;
        OleDbConnection _dbcon = null;

        public EventTypeEdit()
        {
            InitializeComponent();
        }

        public EventTypeEdit(int passTypeID, OleDbConnection dbcon)
        {
            InitializeComponent();
            this._passTypeID = passTypeID;
            this._addingNew = (passTypeID == -1);
            // The predef control is shown only when that command-line argument is present.
            if (MainForm.HasCommandLineArgs(MainForm.COMMAND_LINE_ARG_SHOWPREDEFINED)) predef.Visible = true;
            this._dbcon = dbcon;
        }

        bool FillDataSet()
        {
            MainForm.SetWaitCursor(true);
            try
            {
                // For a new record constraints stay off until the save, because UpdateDatabase
                // re-enables them only for existing records.
                if (_addingNew) passTypesDataSet.EnforceConstraints = false;
                passTypesDataSet.FillEditDataSet(_passTypeID, _dbcon);
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                // A false result makes control_Load close the host form.
                return false;
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }

            return true;
        }

        internal string RowError
        {
            get { return _rowError; }
            set
            {
                _rowError = value;
                if (_parentForm != null) _parentForm.SetError(value);
            }
        }

        internal int PassTypeID
        {
            get { return _passTypeID; }
        }

        bool UpdateDatabase()
        {
            try
            {
                DataSets.EventTypesDataSet.EventTypesRow passTypesRow = passTypesDataSet.EventTypes[0];
                if (!_addingNew) passTypesDataSet.EnforceConstraints = true;
                this.passTypesDataSet.UpdateDatabase(_dbcon);
                // The ID is read back from the saved row, so PassTypeID then gives the stored ID
                // instead of -1.
                this._passTypeID = passTypesDataSet.EventTypes[0].EventTypeID;
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }

            return true;
        }

        private void control_Validated(object sender, EventArgs e)
        {
            // Clears any message left by a failed earlier validation of the same control.
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        private void name_TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(name_TextBox.Text))
            {
                errorProvider1.SetError(name_TextBox, Misc.m004);
                e.Cancel = true;
            }
            else
            {
                try
                {
                    EventTypesDataSet.EventTypesDataTable dt =
                        EventTypesDataSet.GetEventTypesTableAdapter(_dbcon).GetDataByName(name_TextBox.Text);
                    // A match is accepted only when it is the row being edited. Editing ID 5 and
                    // matching ID 5 passes, but matching ID 7 fails. When adding, any match fails.
                    if (dt.Count > 0)
                        if (this._addingNew ||
                            passTypesDataSet.EventTypes[0].EventTypeID != dt[0].EventTypeID)
                        {
                            errorProvider1.SetError(name_TextBox, Misc.m137);
                            e.Cancel = true;
                        }
                }
                catch (SystemException ex)
                {
                    // A query failure is reported but does not cancel, so focus may still leave
                    // the field.
                    MainForm.ShowError(ex.Message);
                    RowError = ex.Message;
                }
            }
        }

        private void codeTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(codeTextBox.Text))
            {
                errorProvider1.SetError(codeTextBox, Misc.m004);
                e.Cancel = true;
            }
            else
            {
                try
                {
                    EventTypesDataSet.EventTypesDataTable dt = 
                        EventTypesDataSet.GetEventTypesTableAdapter(_dbcon).GetDataByEventCode(int.Parse(codeTextBox.Text));
                    if (dt.Count > 0)
                        if (this._addingNew ||
                            passTypesDataSet.EventTypes[0].EventTypeID != dt[0].EventTypeID)
                        {
                            errorProvider1.SetError(codeTextBox, Misc.m138);
                            e.Cancel = true;
                        }
                }
                catch (SystemException ex)
                {
                    MainForm.ShowError(ex.Message);
                    RowError = ex.Message;
                }
            }
        }

        private void control_Load(object sender, EventArgs e)
        {
            // Skips data access in the designer and before the application has started.
            if (DesignMode || !Program.ApplicationStarted) return;

            Form frm = FindForm();
            if (!FillDataSet())
            {
                if (frm != null) frm.Close();
                return;
            }

            if (frm != null)
            {
                frm.FormClosing += new FormClosingEventHandler(control_FormClosing);
                if (frm is DialogHostForm)
                {
                    _parentForm = (DialogHostForm)frm;
                    // The host's button1 stays disabled until Control_TextChanged sees an edit.
                    _parentForm.Controls["button1"].Enabled = false;
                }
            }

            codeTextBox.Select();
        }

        void control_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                // ValidateChildren runs both Validating handlers. A failed check or a failed save
                // cancels the close and keeps the dialog open. Other dialog results close without
                // saving.
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }

        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (this._parentForm != null) this._parentForm.Controls["button1"].Enabled = true;
        }

        private void passTypesDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
        {
            // The user's answer in the violation message decides whether the violation counts as
            // handled.
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }

        private void codeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and control keys such as Backspace pass, and every other key is swallowed.
            if ( !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)) )
                e.Handled = true;
        }
    }
}
