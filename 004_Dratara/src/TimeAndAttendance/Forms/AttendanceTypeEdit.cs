/*
 * Edits one attendance type. On load it fills a typed dataset for the given ID, or -1 for a new
 * type, and loads the color, period-type and starting-event combo boxes, then hooks the host
 * form's closing. Text boxes and check boxes are data-bound to the row, but color, period type and
 * starting event are copied into the row by hand just before saving. Validating handlers reject
 * empty required fields and query the database for another type that already uses the same name,
 * code, color or starting event. Closing the host with OK validates all children, then inserts or
 * updates the type, and an update also recalculates employee holidays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using P = Dratara.TimeAndAttendance.Strings.Misc;
using Ds = Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet;
using EmplDs = Dratara.TimeAndAttendance.DataSets.EmplViewDataSet;
using AttendPerAdapter = Dratara.TimeAndAttendance.DataLayerClasses.AttendanceTypeDataLayer;
using Bus = Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.Rcl;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class AttendanceTypeEdit : UserControl
    {
		/// <summary>
		/// True when the constructor got -1. It turns constraints off while filling, makes any
		/// duplicate the validators find an error, and picks insert over update when saving.
		/// </summary>
		private bool _addingNew = false;
		/// <summary>
		/// The ID to load. After an insert it holds the ID returned by InsertAttendanceType, which
		/// AttendanceTypeID exposes.
		/// </summary>
		private int _attendanceTypeID;
        /// <summary>
        /// Set only when the hosting form is a DialogHostForm. It receives row errors and has its
        /// button1 enabled or disabled.
        /// </summary>
        private DialogHostForm _parentForm;
        private string _rowError = string.Empty;
        /// <summary>
        /// Used by every lookup and by the save. The parameterless constructor leaves it null.
        /// </summary>
        private OleDbConnection _dbcon;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AttendanceTypeEdit()
        {
            InitializeComponent();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AttendanceTypeEdit(OleDbConnection dbcon)
        {
			InitializeComponent();
            _dbcon = dbcon;
        }

        /// <summary>
        /// Fills comboBox1 with every KnownColor value in enum order, and ComboBoxColorValue maps
        /// between an item and its int through Items.IndexOf.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AttendanceTypeEdit(int attendanceTypeID, OleDbConnection dbcon)
        {
			InitializeComponent();
			_attendanceTypeID = attendanceTypeID;
			_addingNew = attendanceTypeID == -1;
            _dbcon = dbcon;

            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
                comboBox1.Items.Add(kc);

            // The Predefined check box is shown only when the program was started with this
            // command line argument.
            if (MainForm.HasCommandLineArgs(MainForm.COMMAND_LINE_ARG_SHOWPREDEFINED))
                predef.Visible = true;
        }

        private bool FillDataSet()
        {
			// Returns false after showing the error, which makes control_Load close the host form.
			try
			{
				// Constraints stay off for a new row; UpdateDatabase turns them back on only when
				// editing an existing one.
				if (_addingNew)
					attendanceTypesDataSet.EnforceConstraints = false;

				attendanceTypesDataSet.FillEditDataSet(_attendanceTypeID, _dbcon);
                // The event type list must be filled before BeginPassTypeID is set below, because
                // its setter searches comboBox3.Items.
                UpdatePassTypesControls();

				// Row 0 is read for new and existing types alike; the validators and
				// UpdateDatabase read the same row.
				Ds.AttendanceTypesRow row = attendanceTypesDataSet.AttendanceTypes[0];

                if (!_addingNew)
                {
					ComboBoxColorValue = row.Color;
                    ComboBoxPeriodTypeValue = row.PeriodType;

                    // A null starting event leaves comboBox3 with no selection.
                    if (!row.IsBeginEventTypeIDNull())
                        BeginPassTypeID = row.BeginEventTypeID;
                }
            }
            catch (DatabaseErrorException exc)
			{
				MainForm.ShowError(exc.Message);
                // During loading _parentForm is still null, so the error is only stored here.
                this.RowError = exc.RowError;
				return false;
			}
            
			return true;
        }

        private void UpdatePassTypesControls()
        {
            // Adds items without clearing, so the list is built once per load.
            foreach (Ds.EventTypesRow row in attendanceTypesDataSet.EventTypes)
                comboBox3.Items.Add(new ComboItemData(row));
        }

        internal string RowError
        {
            get {
                return _rowError;
            }
            // Stores the error and also shows it on the host dialog once one is attached.
            set {
                _rowError = value;
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        internal int AttendanceTypeID
        {
            get {
                return _attendanceTypeID;
            }
        }

        /// <summary>
        /// Copies the three unbound combo values into the row, builds a business object and inserts
        /// or updates it through the data layer. It returns false on DatabaseErrorException, and
        /// control_FormClosing then cancels the close.
        /// </summary>
        private bool UpdateDatabase(OleDbConnection dbcon)
        {
            try
            {
                Ds.AttendanceTypesRow row = attendanceTypesDataSet.AttendanceTypes[0];

                row.Color = this.ComboBoxColorValue;
				// The period type saved is the combo index, so 0 or 1.
				row.PeriodType = (byte)this.ComboBoxPeriodTypeValue;

                if (this.BeginPassTypeID != null)
                    row.BeginEventTypeID = this.BeginPassTypeID.Value;

                if (!_addingNew)
					attendanceTypesDataSet.EnforceConstraints = true;

                AttendPerAdapter adapter = new AttendPerAdapter();
                adapter.DbCon = dbcon;
                
				row.HandleNulls();

                // Null optional columns become false or an empty string. A stored PeriodType of 1
                // maps to AllDay and any other value, such as 0, maps to Interval.
                Bus.TaAttendancePeriod period = new Bus.TaAttendancePeriod()
                {
                    Code = row.Code,
                    ToWorkTime = row.IsToWorkTimeNull() ? false : row.ToWorkTime,
                    Name = row.Name,
                    Comments = new List<string>() {
						row.IsCustom1Null() ? string.Empty : row.Custom1,
						row.IsCustom2Null() ? string.Empty : row.Custom2
					},
					Color = row.Color,
                    Holiday = row.IsHolidayNull() ? false : row.Holiday,
                    PeriodType = row.PeriodType == 1 ? Bus.TaAttendancePeriodType.AllDay : Bus.TaAttendancePeriodType.Interval,
                    BeginEventId = row.BeginEventTypeID,
					PredefinedCode = row.IsPredefinedCodeNull() ? string.Empty : row.PredefinedCode,
					Predefined = !row.IsPredefinedNull() && row.Predefined
                };

                if (_addingNew)
				{
					// Only an insert replaces _attendanceTypeID; an update sends the ID of the
					// existing row.
					_attendanceTypeID = adapter.InsertAttendanceType(period);
				}
                else
                {
					period.AttendanceTypeId = row.AttendanceTypeID;
					adapter.UpdateAttendanceType(period);
				}

                // Holiday recalculation runs only after an existing type was updated, and only for
                // employees that have a calendar.
                if (!_addingNew)
                {
                    // получить календари всех сотрудников
                    EmplDs.EmployeesDataTable empls = EmplDs.GetEmployeesTableAdapter(dbcon).GetEmployeeIDs();
                    List<EmployeeStructData> list = new List<EmployeeStructData>();

                    foreach (EmplDs.EmployeesRow empl in empls)
                    {
                        // проверить, если у сотрудника календарь не назначен, то нечего перерасчитывать
                        if (empl.IsCalendarIDNull())
                            continue;

                        list.Add(new EmployeeStructData(empl.EmployeeID, empl.CalendarID));
                    }

                    // The wait cursor is reset in finally, so a failing recalculation does not
                    // leave it on.
                    MainForm.SetWaitCursor(true);

                    try
                    {
                        EmplHolidaysUpdateDataSet.UpdateEmployeeHolidays(list, _dbcon);
                    }
                    finally
                    {
                        MainForm.SetWaitCursor(false);
                    }
                }
            }
            catch (DatabaseErrorException exc)
			{
				MainForm.ShowError(exc.Message);
                this.RowError = exc.RowError;
				return false;
			}
            
            return true;
        }

		/// <summary>
		/// Clears the error icon once a control has passed its Validating handler.
		/// </summary>
		private void control_Validated(object sender, EventArgs e)
		{
			errorProvider1.SetError((Control)sender, string.Empty);
		}

		/// <summary>
		/// An empty name is rejected. Otherwise a name match is a conflict when adding new or when
		/// it belongs to another row. Example: editing type 5, a match on row 5 passes but a match
		/// on row 7 fails. A database failure is shown but does not cancel, so focus can leave the
		/// field.
		/// </summary>
		private void name_TextBox_Validating(object sender, CancelEventArgs e)
		{
			if (string.IsNullOrEmpty(name_TextBox.Text))
			{
				errorProvider1.SetError(name_TextBox, P.m004);
				e.Cancel = true;
			}
			else
			{
				try
				{
					Ds.AttendanceTypesDataTable table = Ds.GetAttendanceTypesTableAdapter(_dbcon).GetDataByName(name_TextBox.Text);

					if (table.Count > 0)
					{
						if (_addingNew || attendanceTypesDataSet.AttendanceTypes[0].AttendanceTypeID != table[0].AttendanceTypeID)
						{
							errorProvider1.SetError(name_TextBox, P.m005);
							e.Cancel = true;
						}
					}
				}
				catch (SystemException exc)
				{
					MainForm.ShowError(exc.Message);
                    this.RowError = exc.Message;
				}
			}
		}

		/// <summary>
		/// The same rule as for the name, applied to the code through GetDataByCode.
		/// </summary>
		private void codeTextBox_Validating(object sender, CancelEventArgs e)
		{
			if (string.IsNullOrEmpty(codeTextBox.Text))
			{
				errorProvider1.SetError(codeTextBox, P.m004);
				e.Cancel = true;
			}
			else
			{
				try
				{
					Ds.AttendanceTypesDataTable table = Ds.GetAttendanceTypesTableAdapter(_dbcon).GetDataByCode(codeTextBox.Text);

					if (table.Count > 0)
					{
						if (_addingNew || attendanceTypesDataSet.AttendanceTypes[0].AttendanceTypeID != table[0].AttendanceTypeID)
						{
							errorProvider1.SetError(codeTextBox, P.m006);
							e.Cancel = true;
						}
					}
				}
				catch (SystemException exc)
				{
					MainForm.ShowError(exc.Message);
                    this.RowError = exc.Message;
				}
			}
		}

		/// <summary>
		/// The getter returns the selected KnownColor as an int, and comboBox1_Validating checks
		/// for no selection before calling it. The setter clears the selection when the value is
		/// not in the list, because IndexOf gives -1.
		/// </summary>
		private int ComboBoxColorValue
		{
			get
			{
				return (int)(KnownColor)comboBox1.Items[comboBox1.SelectedIndex];
			}
			set
			{
				KnownColor id = (KnownColor)value;
				int index = comboBox1.Items.IndexOf(id);
				comboBox1.SelectedIndex = index;
			}
		}

        private int ComboBoxPeriodTypeValue
        {
            get
            {
                // The period type is the list index. Index 1 maps to AllDay and any other index
                // maps to Interval when saving.
                return comboBox2.SelectedIndex;
            }
            set
            {
                comboBox2.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Null means no starting event is selected. The setter clears the selection first, so an
        /// ID with no match leaves nothing selected, and it stops at the first match.
        /// </summary>
        private int? BeginPassTypeID
        {
            get
            {
                if (comboBox3.SelectedIndex == -1)
                    return null;

                return ((ComboItemData)comboBox3.SelectedItem)._row.EventTypeID;
            }
            set
            {
                comboBox3.SelectedIndex = -1;

                for (int i = 0; i < comboBox3.Items.Count; i++)
                {
                    if (((ComboItemData)comboBox3.Items[i])._row.EventTypeID == value)
                    {
                        comboBox3.SelectedIndex = i;
                        return;
                    }
                }
            }
        }

		/// <summary>
		/// Does nothing in the designer or before the application has started.
		/// </summary>
		private void control_Load(object sender, EventArgs e)
		{
			if (this.DesignMode || !Program.ApplicationStarted)
				return;

            // The leave allowance check box is shown only when the user has one of these two
            // function keys.
            if (!MainForm.CheckPersonalFunctionsKeyCode("ITM_IXLEVEL") &&
              !MainForm.CheckPersonalFunctionsKeyCode("ITM_IXLEVEL-1"))
            {
                toLeaveAllowancecheckBox.Visible = false;
            }
            else
            {
                //if the key bit is set, the checbox will be visible
                toLeaveAllowancecheckBox.Visible = true;
            }

			Form parentForm = this.FindForm();
			
			if (!FillDataSet())
			{
				if (parentForm != null)
					parentForm.Close();

				return;
			}

			// _parentForm is attached only after filling, so change events raised while the row
			// and combos are loaded do not enable button1. The button then stays disabled until
			// the user edits something.
			if (parentForm != null)
			{
				parentForm.FormClosing += new FormClosingEventHandler(control_FormClosing);

				if (parentForm is DialogHostForm)
				{
					_parentForm = (DialogHostForm)parentForm;
					_parentForm.Controls["button1"].Enabled = false;
				}
			}

			codeTextBox.Select();
		}

		/// <summary>
		/// Only an OK close validates and saves. AutoValidate is disabled in the designer, so
		/// ValidateChildren here is where the Validating handlers run. A failure in either step
		/// keeps the dialog open.
		/// </summary>
		private void control_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (((Form)sender).DialogResult == DialogResult.OK)
			{
				if (!this.ValidateChildren())
					e.Cancel = true;
				else
					e.Cancel = !UpdateDatabase(_dbcon);
			}
		}

        /// <summary>
        /// Shared by every edit event wired in the designer; it enables the host's button1.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

		/// <summary>
		/// Paints each item as a swatch of its color with no text. A selected item also gets an
		/// outline inset by 1 px in a color from CalcColor: for bounds of 100x16 that is 97x13 at
		/// X+1, Y+1.
		/// </summary>
		private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
		{
		    e.DrawFocusRectangle();

			if (e.Index > -1)
			{
				Graphics g = e.Graphics;
                    
				KnownColor kc = (KnownColor)comboBox1.Items[e.Index];

				Color kcColor = Color.FromKnownColor(kc);
				SolidBrush sb = new SolidBrush(kcColor);

				if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				{
					g.FillRectangle(sb, e.Bounds);

				    Color color = CalcColor.GetForeColorBrightnessForBackColor( Color.Black, kcColor,1);
                    
				    Pen p = new Pen(color);
					g.DrawRectangle(p, new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 3, e.Bounds.Height - 3));
                    p.Dispose();
				}
				else
				{
					g.FillRectangle(sb, e.Bounds);
				}

                sb.Dispose();
            }
		}

		private void attendanceTypesDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
		{
			// Handled takes the result of the violation message.
			e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
		}

		/// <summary>
		/// Requires a period type. Disabled holiday and leave allowance boxes are unchecked here,
		/// so their bound columns are saved as false.
		/// </summary>
		private void comboBox2_Validating(object sender, CancelEventArgs e)
		{
			if (comboBox2.SelectedIndex == -1)
			{
                errorProvider1.SetError(comboBox2, P.m004);
				e.Cancel = true;
			}

            if (!holidayCheckBox.Enabled)
                holidayCheckBox.Checked = false;

            if (!toLeaveAllowancecheckBox.Enabled)
                toLeaveAllowancecheckBox.Checked = false;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1, which is saved as AllDay, enables the two check boxes.
            holidayCheckBox.Enabled = comboBox2.SelectedIndex == 1;
            toLeaveAllowancecheckBox.Enabled = comboBox2.SelectedIndex == 1;
            Control_TextChanged(sender, e);
        }

		/// <summary>
		/// A starting event is optional. When one is chosen, it is rejected if another attendance
		/// type already uses the same event type.
		/// </summary>
		private void comboBox3_Validating(object sender, CancelEventArgs e)
		{
			ComboBox senderBox = (ComboBox)sender;

            if (sender == comboBox3 && senderBox.SelectedIndex > -1)
			{
				try
				{
                    int m_passtype = ((ComboItemData)senderBox.SelectedItem)._row.EventTypeID;
                    Ds.AttendanceTypesDataTable table = Ds.GetAttendanceTypesTableAdapter(_dbcon).GetDataByEventTypeID(m_passtype);

					if (table.Count > 0)
					{
						if (_addingNew || attendanceTypesDataSet.AttendanceTypes[0].AttendanceTypeID != table[0].AttendanceTypeID)
						{
                            errorProvider1.SetError(senderBox, P.m538);
							e.Cancel = true;
						}
					}
				}
				catch (SystemException exc)
				{
					MainForm.ShowError(exc.Message);
                    this.RowError = exc.Message;
				}
			}
		}

		/// <summary>
		/// A color is required and must not already belong to another attendance type.
		/// </summary>
		private void comboBox1_Validating(object sender, CancelEventArgs e)
		{
			if (comboBox1.SelectedIndex == -1)
			{
				errorProvider1.SetError(comboBox1, P.m004);
				e.Cancel = true;
			}
			else
			{    
				try
				{
					Ds.AttendanceTypesDataTable table = Ds.GetAttendanceTypesTableAdapter(_dbcon).GetDataByColor(ComboBoxColorValue);

					if (table.Count > 0)
					{
						if (_addingNew || attendanceTypesDataSet.AttendanceTypes[0].AttendanceTypeID != table[0].AttendanceTypeID)
						{
							errorProvider1.SetError(comboBox1, P.m007);
							e.Cancel = true;
						}
					}
				}
				catch (SystemException exc)
				{
					MainForm.ShowError(exc.Message);
                    this.RowError = exc.Message;
				}
			}
		}

        /// <summary>
        /// An event type of the starting-event list, shown by its name.
        /// </summary>
        internal class ComboItemData
        {
            public Ds.EventTypesRow _row;
            public ComboItemData(Ds.EventTypesRow row)
            {
                _row = row;
            }

            /// <summary>
            /// Gives the text that comboBox3 shows for the item.
            /// </summary>
            public override string ToString()
            {
                return _row.Name;
            }
        }
    }
}
