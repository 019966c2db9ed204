/*
 * Lets a user edit one employee's attendances for one year and calendar, using a single embedded
 * calendar attendances control. On Load it fills that control with error and warning day markers
 * and the employee's attendance view. If the fill fails, the hosting form is closed. Otherwise the
 * control hooks the form's FormClosing event; when the host is a DialogHostForm it also disables
 * button1 until the calendar reports a change. Closing with OK validates, saves the calendar and
 * recalculates the employee's holidays. Any failure cancels the close and routes the message
 * through RowError to the dialog.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public class EmplAttendancesEdit : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only in Control_Load when the host form is a DialogHostForm. While it is null,
        /// RowError and the change handler leave the dialog untouched.
        /// </summary>
        private DialogHostForm _parentForm = null;
        /// <summary>
        /// Dates handed unchanged to the calendar control in FillDataSet to mark days with errors;
        /// the warning array below is used the same way.
        /// </summary>
        private DateTime[] _calendarErrorInfoImages;
        private DateTime[] _calendarWarningInfoImages;
        private OleDbConnection _dbcon;
        private CalendarDayDefAttendancesControl calendarDayDefAttendControl1;
        private string _rowError = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Leaves employee, year and calendar IDs at 0 and both marker arrays null, and these
        /// values still reach the calendar control on Load.
        /// </summary>
        public EmplAttendancesEdit(OleDbConnection dbcon)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            _dbcon = dbcon;
        }

        public EmplAttendancesEdit(int employeeID, int year, int calendarID, DateTime[] calendarErrorInfoImages, DateTime[] calendarWarningInfoImages, OleDbConnection dbcon)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            _employeeID = employeeID;
            _year = year;
            _calendarID = calendarID;
            _calendarErrorInfoImages = calendarErrorInfoImages;
            _calendarWarningInfoImages = calendarWarningInfoImages;
            _dbcon = dbcon;
        }

        #region Public Methods

        public void SetRangeMonthVisible(Int32 fromMonth, Int32 toMonth)
        {
            this.calendarDayDefAttendControl1.SetRangeMonthVisible(fromMonth, toMonth);
        }

        #endregion

        #region Private Properties
        /// <summary>
        /// Both FillDataSet and UpdateDatabase set this on failure. The setter stores the text and
        /// also shows it in the parent dialog when one is known.
        /// </summary>
        internal string RowError
        {
            get
            {
                return _rowError;
            }
            set
            {
                _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }
        #endregion
        #region Private Event handlers

        private void Control_Load(object sender, System.EventArgs e)
        {
            // Skips all data access in the designer and before application startup.
            if ((this.DesignMode == true) || (Program.ApplicationStarted == false))
                return;

            Form form = this.FindForm();
            if (!this.FillDataSet())
            {
                // The error has already been shown by FillDataSet, so the form just closes.
                if (form != null)
                    form.Close();
            }
            else
            {
                if (form != null)
                {
                    // Hooked only after a successful fill, so a save is never attempted on data
                    // that failed to load.
                    form.FormClosing += new FormClosingEventHandler(Control_FormClosing);
                    if (form is DialogHostForm)
                    {
                        this._parentForm = (DialogHostForm)form;
                        // Stays disabled until the calendar raises CalendarAttendancesChanged,
                        // which re-enables it in calendarDayDefAbsencesControl1_AbsencesChanged.
                        _parentForm.Controls["button1"].Enabled = false;
                        this.calendarDayDefAttendControl1.DialogParentForm = this._parentForm;
                    }
                }
            }
        }

        private void Control_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Only an OK result leads to validation and saving; any other dialog result closes
            // without writing.
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                // Setting Cancel keeps the form open so the user can correct the input or retry
                // after a save error.
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }

        /// <summary>
        /// Wired to the calendar control's CalendarAttendancesChanged event in InitializeComponent.
        /// </summary>
        private void calendarDayDefAbsencesControl1_AbsencesChanged(object sender, System.EventArgs e)
        {
            if (this._parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        #endregion

        #region Private fields
        private Int32 _employeeID;
        private Int32 _year;
        private Int32 _calendarID;
        #endregion

        #region Private methods

        private Boolean FillDataSet()
        {
            // The finally block resets the cursor on success, on a caught SystemException and on
            // any other exception that escapes.
            MainForm.SetWaitCursor(true);
            try
            {
                this.calendarDayDefAttendControl1.FillCalendarErrorInfoImages(this._calendarErrorInfoImages);
                this.calendarDayDefAttendControl1.FillCalendarWarningInfoImages(this._calendarWarningInfoImages);
                this.calendarDayDefAttendControl1.FillEmployeeAttendancesView(this._calendarID, this._year, this._employeeID,
                            true, true, true, true, true);
            }
            catch (SystemException exc)
            {
                MainForm.ShowError(exc.Message);
                this.RowError = exc.Message;
                return false;
            }
            finally
            {
                MainForm.SetWaitCursor(false);
            }
            return true;
        }

        private Boolean UpdateDatabase()
        {
            try
            {
                // Attendances are saved first, then holidays are recalculated for this one
                // employee and calendar, passed as a one-element list. If the first step throws,
                // the holiday update is skipped.
                this.calendarDayDefAttendControl1.UpdateDatabase();
                EmplHolidaysUpdateDataSet.UpdateEmployeeHolidays(
                    new System.Collections.Generic.List<EmployeeStructData>(
                    new EmployeeStructData[] { new EmployeeStructData(
                        this._employeeID, this._calendarID) }), this._dbcon);
            }
            catch (SystemException exc)
            {
                MainForm.ShowError(exc.Message);
                this.RowError = exc.Message;
                return false;
            }
            return true;
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmplAttendancesEdit));
            this.calendarDayDefAttendControl1 = new Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl();
            this.SuspendLayout();
            // 
            // calendarDayDefAttendControl1
            // 
            this.calendarDayDefAttendControl1.ActiveYear = 2006;
            this.calendarDayDefAttendControl1.ButtonPanelAttendancesVisible = true;
            this.calendarDayDefAttendControl1.ButtonPanelDaysDefVisible = true;
            resources.ApplyResources(this.calendarDayDefAttendControl1, "calendarDayDefAttendControl1");
            this.calendarDayDefAttendControl1.Name = "calendarDayDefAttendControl1";
            this.calendarDayDefAttendControl1.PanelAttendancesVisible = true;
            this.calendarDayDefAttendControl1.PanelDaysDefVisible = false;
            this.calendarDayDefAttendControl1.CalendarAttendancesChanged += new System.EventHandler(this.calendarDayDefAbsencesControl1_AbsencesChanged);
            // 
            // EmplAttendancesEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.calendarDayDefAttendControl1);
            this.Name = "EmplAttendancesEdit";
            this.Load += new System.EventHandler(this.Control_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
