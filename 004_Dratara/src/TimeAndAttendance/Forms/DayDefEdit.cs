/*
 * Edits a single day definition, either a new one or a stored one, inside a dialog host form. When
 * the control loads, FillDataSet reads the definition and its period grids into dayDefsDataSet and
 * copies the row's values into radio buttons, pickers and combo boxes. While the user works,
 * change handlers keep the row and the enabled controls in line with the chosen working time type.
 * Validating handlers check that the name, code and colour are unique and that the period grids
 * are complete. On an OK close the form runs validation and then UpdateDatabase, which writes the
 * controls back into the row and saves. The handlers share some state: _notHandleCheckedChange
 * mutes check handlers during a load, the host's "button1" is enabled by any change, and two
 * recorded heights drive the collapse and expand toggle.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class DayDefEdit : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Last error text for the row; the RowError property also forwards it to the host form.
        /// </summary>
        private string _rowError = string.Empty;
        /// <summary>
        /// Only the first expand through button1_Click moves the host form up.
        /// </summary>
        private bool _firstTime = true;
        private readonly TimeSpan ONE_HOUR = new TimeSpan(1, 0, 0);

        public DayDefEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A dayDefinitionID of -1 means a new definition is being created; any other value loads
        /// that stored definition.
        /// </summary>
        public DayDefEdit(int dayDefinitionID, System.Data.OleDb.OleDbConnection dbcon)
        {
            InitializeComponent();
            _dbcon = dbcon;
            _dayDefinitionID = dayDefinitionID;
            _addingNew = dayDefinitionID == -1;
            // comboBox1 holds every KnownColor value in enum order, so ComboBoxColorValue can map
            // a stored colour to an item with IndexOf.
            foreach (KnownColor myColor in Enum.GetValues(typeof(KnownColor)))
                comboBox1.Items.Add(myColor);
            // The predef control is shown only when the matching command-line argument was given.
            if (MainForm.HasCommandLineArgs(MainForm.COMMAND_LINE_ARG_SHOWPREDEFINED))
                predef.Visible = true;
        }

        private DayDefsEditDataSet.DayDefinitionsRow GetCurrentRow()
        {
            // Returns null when the binding source has no rows, for example before FillDataSet has
            // run.
            if (dayDefinitionsBindingSource.Current == null) return null;
            return (DayDefsEditDataSet.DayDefinitionsRow)((DataRowView)dayDefinitionsBindingSource.Current).Row;
        }

        internal string RowError
        {
            get { return _rowError; }
            set
            {
                _rowError = value;
                // Pushes the error to the host dialog as well, when the control sits in a
                // DialogHostForm.
                if (_parentForm != null)
                    _parentForm.SetError(value);
            }
        }

        internal int DayDefinitionID
        {
            get { return _dayDefinitionID; }
        }

        /// <summary>
        /// Returns false on a database error, and control_Load then closes the form.
        /// _notHandleCheckedChange stays true for the whole load, so check handlers do not count
        /// the programmatic changes as user edits; the finally block clears it again.
        /// </summary>
        private bool FillDataSet()
        {
            _notHandleCheckedChange = true;
            MainForm.SetWaitCursor(true);
            try
            {
                dayDefsDataSet.FillEditDataSet(_dayDefinitionID, _dbcon);
                // The bound fields show the loaded row (the fill replaces the rows under the binding).
                dayDefinitionsBindingSource.ResetBindings(false);
                DayDefsEditDataSet.DayDefinitionsRow r = GetCurrentRow();
                int maxshift = 0;
                // A new row receives its defaults from the pickers. The optional time pickers
                // start unchecked, and the night time range starts enabled.
                if (_addingNew)
                {
                    earlierEntryDateTimePicker.Checked = false;
                    beginWorkTimeDateTimePicker.Checked = false;
                    finalBeginWorkTimeDateTimePicker.Checked = false;
                    earlierExitDateTimePicker.Checked = false;
                    endWorkTimeDateTimePicker.Checked = false;
                    laterExitDateTimePicker.Checked = false;

                    nightTimeBeginDateTimePicker.Checked = true;
                    nightTimeEndDateTimePicker.Enabled = nightTimeBeginDateTimePicker.Checked;

                    // Only the preset of the first checked working-time radio button is applied.
                    SetDefaultValues(radioButton3.Checked, radioButton4.Checked, radioButton1.Checked);

                    r.EarlierEntryTime = earlierEntryDateTimePicker.Value;
                    r.BeginWorkTime = beginWorkTimeDateTimePicker.Value;
                    r.FinalBeginWorkTime = finalBeginWorkTimeDateTimePicker.Value;
                    r.EarlyEndWorkTime = earlierExitDateTimePicker.Value;
                    r.EndWorkTime = endWorkTimeDateTimePicker.Value;
                    r.LaterExitTime = laterExitDateTimePicker.Value;
                    r.EarliestEventStillInDef = beginUnlimitedDayDateTimePicker.Value;
                    r.LatestEventStillInDef = endUnlimitedDayDateTimePicker.Value;
                    r.NightTimeBegin = nightTimeBeginDateTimePicker.Value;
                    r.NightTimeEnd = nightTimeEndDateTimePicker.Value;
                    r.UnlimitedWorkTimeDayNorm = dayNormWorkTimeDateTimePicker.Value;
                    // Fixed defaults for a new row: a 05:00 day boundary, precision 30 for begin
                    // and 15 for end (both disabled), night option off, and overtime calc type 0.
                    r.BeginEndUnlimitedDay = new DateTime(2000, 1, 1, 5, 0, 0);
                    r.BeginWorkPrecision = 30;
                    r.BeginWorkMargin = (short)beginWorkMarginNumericUpDown.Value;
                    r.BeginWorkPrecisionEnabled = false;
                    r.EndWorkPrecision = 15;
                    r.EndWorkMargin = (short)endWorkMarginNumericUpDown.Value;
                    r.EndWorkPrecisionEnabled = false;
                    r.NightZeroOption = false;
                    r.OvertimeCalcType = 0;
                    comboBox2.SelectedIndex = 1;

                    // Unchecked again after the row writes, so the four optional times start empty
                    // whatever the writes did to the bound pickers.
                    earlierEntryDateTimePicker.Checked = false;
                    finalBeginWorkTimeDateTimePicker.Checked = false;
                    earlierExitDateTimePicker.Checked = false;
                    laterExitDateTimePicker.Checked = false;
                }
                else
                {
                    ComboBoxColorValue = r.Color;

                    // A null optional time in the row shows as an unchecked picker, and
                    // UpdateDatabase writes it back as null.
                    earlierEntryDateTimePicker.Checked = !r.IsEarlierEntryTimeNull();
                    finalBeginWorkTimeDateTimePicker.Checked = !r.IsFinalBeginWorkTimeNull();
                    earlierExitDateTimePicker.Checked = !r.IsEarlyEndWorkTimeNull();
                    laterExitDateTimePicker.Checked = !r.IsLaterExitTimeNull();
                    radioButtonStrip1.Checked = r.OvertimeCalcType == 0;
                    radioButtonStrip2.Checked = !radioButtonStrip1.Checked;

                    // NightZeroOption is stored inverted: true means the night-time range is
                    // switched off.
                    nightTimeBeginDateTimePicker.Checked = !r.NightZeroOption;
                    nightTimeEndDateTimePicker.Enabled = nightTimeBeginDateTimePicker.Checked;

                    // A null offset shows as 1 day.
                    DayDefEndOffsetNumUpDown1.Value = r.IsEndUnlimitedDayOffsetNull() ? 1 : r.EndUnlimitedDayOffset;
                    DayDefBeginOffsetUpDown1.Value = r.IsBeginUnlimitedDayOffsetNull() ? 1 : r.BeginUnlimitedDayOffset;
                    DayType = r.DayType;

                    WorkingTimeType = r.WorkingTimeType;
                    OvertimeCalcType = r.OvertimeCalcType;
                    // For the shifted type (2), a count of 2, 3 or 4 shifts selects comboBox2
                    // index 0, 1 or 2. For example, 3 shifts gives index 1. Any other count leaves
                    // the selection alone and sets the first shift time to 05:00.
                    if (r.WorkingTimeType == 2)
                    {
                        maxshift = SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).GetHowManyShiftsForThisDefId(r.DayDefinitionID).Value;
                        if (maxshift == 2 || maxshift == 3 || maxshift == 4)
                        {
                            comboBox2.SelectedIndex = maxshift - 2;
                            dateTimePicker1.Value = SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).GetFirstShiftTimeOfDayForThisDefId(r.DayDefinitionID).Value;
                        }
                        else
                        {
                            dateTimePicker1.Value = new DateTime(2001, 1, 1, 5, 0, 0);
                        }
                        // Processes pending window messages so the combo and picker changes take
                        // effect before the code continues.
                        Application.DoEvents();
                    }
                }
                // Fallback when a stored definition still has no comboBox2 value. Non-shifted
                // types get index 1, and shifted types use the shift count mapping again.
                if (comboBox2.SelectedValue == null && !_addingNew)
                {
                    if (r.WorkingTimeType != 2)
                        comboBox2.SelectedIndex = 1;
                    else
                    {
                        maxshift = SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).GetHowManyShiftsForThisDefId(r.DayDefinitionID).Value;
                        if (maxshift == 2)
                            comboBox2.SelectedIndex = 0;
                        else if (maxshift == 3)
                            comboBox2.SelectedIndex = 1;
                        else if (maxshift == 4)
                            comboBox2.SelectedIndex = 2;
                    }
                }
                UpdateEarlierEntryAndLaterExit();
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
                _notHandleCheckedChange = false;
            }
            return true;
        }

        /// <summary>
        /// Applies a preset to the day window pickers, their day offsets, comboBox2 and
        /// dateTimePicker2. The flags are tested in order and only the first true one is used; with
        /// none true, nothing changes.
        /// </summary>
        private void SetDefaultValues(bool afixed, bool aflexible, bool ashifted)
        {
            if (afixed)
            {
                // afixed preset: the window runs from 05:00 to 19:00 on the same day, since both
                // offsets are 0.
                comboBox2.SelectedValue = 3;
                beginUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 5, 0, 0);
                DayDefBeginOffsetUpDown1.Value = 0;
                endUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 19, 0, 0);
                DayDefEndOffsetNumUpDown1.Value = 0;
                dateTimePicker2.Value = new DateTime(2000, 1, 1, 5, 0, 0);
            }
            else if (aflexible)
            {
                // aflexible preset: the window runs from 05:00 to 05:00 with an end offset of 1
                // day, so it covers a full 24 hours.
                comboBox2.SelectedValue = 3;
                beginUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 5, 0, 0);
                DayDefBeginOffsetUpDown1.Value = 0;
                endUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 5, 0, 0);
                DayDefEndOffsetNumUpDown1.Value = 1;
                dateTimePicker2.Value = new DateTime(2000, 1, 1, 5, 0, 0);
            }
            else if (ashifted)
            {
                // ashifted preset: the window runs from midnight to midnight with both offsets at
                // 0.
                comboBox2.SelectedValue = 3;
                beginUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 0, 0, 0);
                DayDefBeginOffsetUpDown1.Value = 0;
                endUnlimitedDayDateTimePicker.Value = new DateTime(2000, 1, 1, 0, 0, 0);
                DayDefEndOffsetNumUpDown1.Value = 0;
                dateTimePicker2.Value = new DateTime(2000, 1, 1, 5, 0, 0);
            }
        }

        /// <summary>
        /// A colour of -1 means none and shows the system Control colour. Any other value is cast
        /// to KnownColor.
        /// </summary>
        private void ProcessColor(TextBox tb, int color)
        {
            KnownColor aColor = KnownColor.Control;
            if (color != -1)
                aColor = (KnownColor)color;
            tb.BackColor = Color.FromKnownColor(aColor);
        }

        /// <summary>
        /// Copies the control state into the current row and saves it with the shift count and
        /// first shift time. It returns false on a database error, and control_FormClosing then
        /// cancels the close.
        /// </summary>
        private bool UpdateDatabase()
        {
            // Overtime calc type 1 falls back to 0 when GetOvertimeCount reports no overtime.
            if (radioButtonStrip2.Checked)
            {
                if (GetOvertimeCount() == 0)
                    radioButtonStrip1.Checked = true;
            }

            this.UpdateEarlierEntryAndLaterExit();
            try
            {
                DayDefsEditDataSet.DayDefinitionsRow r = GetCurrentRow();
                r.Color = ComboBoxColorValue;
                r.LatestEventStillInDef = endUnlimitedDayDateTimePicker.Value;
                r.EarliestEventStillInDef = beginUnlimitedDayDateTimePicker.Value;
                r.EndUnlimitedDayOffset = (int)Convert.ToInt16(DayDefEndOffsetNumUpDown1.Value);
                r.BeginUnlimitedDayOffset = (int)Convert.ToInt16(DayDefBeginOffsetUpDown1.Value);
                // The night option is stored as the inverse of the night-begin picker's checked
                // state.
                r.NightZeroOption = !nightTimeBeginDateTimePicker.Checked;

                if (!earlierEntryDateTimePicker.Checked)
                    r.SetEarlierEntryTimeNull();
                if (!finalBeginWorkTimeDateTimePicker.Checked)
                    r.SetFinalBeginWorkTimeNull();
                if (!earlierExitDateTimePicker.Checked)
                    r.SetEarlyEndWorkTimeNull();
                if (!laterExitDateTimePicker.Checked)
                    r.SetLaterExitTimeNull();

                r.DayType = (short)DayType;
                r.OvertimeCalcType = (short)OvertimeCalcType;
                r.WorkingTimeType = (short)WorkingTimeType;
                // The working time type decides which time fields are kept. Type 0 keeps the begin
                // and end of work, type 1 keeps only the day norm, and the shifted type keeps
                // neither.
                if (WorkingTimeType == 0)
                {
                    r.SetUnlimitedWorkTimeDayNormNull();
                    r.BeginWorkTime = beginWorkTimeDateTimePicker.Value;
                    r.EndWorkTime = endWorkTimeDateTimePicker.Value;
                }
                else if (WorkingTimeType == 1)
                {
                    r.SetBeginWorkTimeNull();
                    r.SetEndWorkTimeNull();
                    r.UnlimitedWorkTimeDayNorm = dayNormWorkTimeDateTimePicker.Value;
                }
                else //shifted
                {
                    r.SetBeginWorkTimeNull();
                    r.SetEndWorkTimeNull();
                    r.SetUnlimitedWorkTimeDayNormNull();
                }
                // Reads the ID from the dataset's first definition row before the save.
                _dayDefinitionID = dayDefsDataSet.DayDefinitions[0].DayDefinitionID;

                // The shift count is parsed from the text of the selected comboBox2 item, or is -1
                // when nothing is selected.
                int shifts = (comboBox2.SelectedItem != null ? short.Parse(comboBox2.SelectedItem.ToString()) : -1);
                DateTime? time = dateTimePicker1.Value;
                dayDefsDataSet.UpdateDatabase(_dbcon, shifts, time);
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the error mark once a control passes validation.
        /// </summary>
        private void control_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        /// <summary>
        /// The name must not be empty, and no other definition may use it. When adding, any match
        /// is a conflict; when editing, a match on its own ID is allowed.
        /// </summary>
        private void name_TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(name_TextBox.Text))
            {
                errorProvider1.SetError(name_TextBox, Strings.Misc.m004);
                e.Cancel = true;
            }
            else
            {
                try
                {
                    DayDefsEditDataSet.DayDefinitionsDataTable dt = DayDefsEditDataSet.GetDayDefinitionsTableAdapter(_dbcon).GetDataByName(name_TextBox.Text);
                    if (dt.Count > 0)
                        if (_addingNew || dayDefsDataSet.DayDefinitions[0].DayDefinitionID != dt[0].DayDefinitionID)
                        {
                            errorProvider1.SetError(name_TextBox, Strings.Misc.m020);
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

        /// <summary>
        /// Converts between comboBox1's selected item and the KnownColor value as an int.
        /// </summary>
        private int ComboBoxColorValue
        {
            get
            {
                KnownColor myColor = (KnownColor)comboBox1.Items[comboBox1.SelectedIndex];
                return (int)myColor;
            }
            set
            {
                KnownColor myColor = (KnownColor)value;
                // A value not among the items gives -1, which clears the selection.
                int idx = comboBox1.Items.IndexOf(myColor);
                comboBox1.SelectedIndex = idx;
            }
        }

        /// <summary>
        /// Maps the day type radio buttons to 0 = work, 1 = additional work, 2 = holiday and 3 =
        /// free. When none is checked, the getter returns 0, and the setter ignores values outside
        /// 0–3.
        /// </summary>
        private int DayType
        {
            get
            {
                int dayType = 0;
                if (radioButtonWork.Checked) dayType = 0;
                if (radioButtonAddWork.Checked) dayType = 1;
                if (radioButtonHoliday.Checked) dayType = 2;
                if (radioButtonFree.Checked) dayType = 3;
                return dayType;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        radioButtonWork.Checked = true;
                        break;
                    case 1:
                        radioButtonAddWork.Checked = true;
                        break;
                    case 2:
                        radioButtonHoliday.Checked = true;
                        break;
                    case 3:
                        radioButtonFree.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps radioButton3, radioButton4 and radioButton1 to working time types 0, 1 and 2, with
        /// 2 being the shifted type. When none is checked, the getter returns 0.
        /// </summary>
        private int WorkingTimeType
        {
            get
            {
                int type = 0;
                if (radioButton3.Checked)
                    type = 0;
                else if (radioButton4.Checked)
                    type = 1;
                else if (radioButton1.Checked)
                    type = 2;
                return type;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        radioButton3.Checked = true;
                        break;
                    case 1:
                        radioButton4.Checked = true;
                        break;
                    case 2:
                        radioButton1.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps radioButtonStrip1 to overtime calc type 0 and radioButtonStrip2 to type 1. Other
        /// values passed to the setter change nothing.
        /// </summary>
        private int OvertimeCalcType
        {
            get
            {
                int type = 0;
                if (radioButtonStrip1.Checked)
                    type = 0;
                if (radioButtonStrip2.Checked)
                    type = 1;
                return type;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        radioButtonStrip1.Checked = true;
                        break;
                    case 1:
                        radioButtonStrip2.Checked = true;
                        break;
                }
            }

        }

        /// <summary>
        /// A colour must be chosen, and no other definition may use it, following the same ID rule
        /// as the name check.
        /// </summary>
        private void comboBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (comboBox1.SelectedIndex == -1)
            {
                errorProvider1.SetError(comboBox1, Strings.Misc.m004);
                e.Cancel = true;
            }
            else
            {
                try
                {
                    DayDefsEditDataSet.DayDefinitionsDataTable dt = DayDefsEditDataSet.GetDayDefinitionsTableAdapter(_dbcon).GetDataByColor(ComboBoxColorValue);
                    if (dt.Count > 0)
                        if (_addingNew || dayDefsDataSet.DayDefinitions[0].DayDefinitionID != dt[0].DayDefinitionID)
                        {
                            errorProvider1.SetError(comboBox1, Strings.Misc.m021);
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

        /// <summary>
        /// The code in textBox1 must not be empty, and no other definition may use it, following
        /// the same ID rule as the name check.
        /// </summary>
        private void textBox1_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                errorProvider1.SetError(textBox1, Strings.Misc.m004);
                e.Cancel = true;
            }
            else
            {
                try
                {
                    DayDefsEditDataSet.DayDefinitionsDataTable dt = DayDefsEditDataSet.GetDayDefinitionsTableAdapter(_dbcon).GetDataByCode(textBox1.Text);
                    if (dt.Count > 0)
                        if (_addingNew || dayDefsDataSet.DayDefinitions[0].DayDefinitionID != dt[0].DayDefinitionID)
                        {
                            errorProvider1.SetError(textBox1, Strings.Misc.m022);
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

        /// <summary>
        /// Owner-draws each colour item as a swatch. A selected item also gets a border inset by 1
        /// pixel, in a colour CalcColor derives from the swatch colour so the border stays visible.
        /// </summary>
        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawFocusRectangle();
            if (e.Index > -1)
            {
                Graphics g = e.Graphics;
                KnownColor myColor = (KnownColor)comboBox1.Items[e.Index];
                Color myRealColor = Color.FromKnownColor(myColor);
                SolidBrush myBrush = new SolidBrush(myRealColor);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    g.FillRectangle(myBrush, e.Bounds);
                    Color textBrush = CalcColor.GetForeColorBrightnessForBackColor(Color.Black, myRealColor, 1);
                    Pen myPen = new Pen(textBrush);
                    g.DrawRectangle(myPen, e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 3, e.Bounds.Height - 3);
                    myPen.Dispose();
                }

                else
                {
                    g.FillRectangle(myBrush, e.Bounds);
                }
                myBrush.Dispose();
            }
        }

        /// <summary>
        /// Skipped in the designer and before the application has started. If loading fails, the
        /// host form is closed.
        /// </summary>
        private void control_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;
            Form f = FindForm();
            if (!FillDataSet())
            {
                if (f != null)
                    f.Close();
            }
            else if (f != null)
            {
                // The save happens in the closing handler, so OK only closes the form once
                // validation and the save both succeed.
                f.FormClosing += new FormClosingEventHandler(control_FormClosing);
                if (f is DialogHostForm)
                {
                    _parentForm = (DialogHostForm)f;
                    // The host's "button1" stays disabled until Control_TextChanged reports a
                    // change.
                    _parentForm.Controls["button1"].Enabled = false;
                }

                _oryginalHeight = Parent.Height;
                // _minHeight is the parent height without panel1's share. For example, a parent of
                // 600 with this control at 500 and panel1 at 200 gives 600 - 300 = 300.
                _minHeight = _oryginalHeight - (this.Height - panel1.Height);
                // Since the parent height still equals _oryginalHeight, this call collapses the
                // view at the start.
                button1_Click(this, null);
            }
        }

        /// <summary>
        /// Only an OK close is checked. ValidateChildren runs every Validating handler, and a
        /// failed save also keeps the form open.
        /// </summary>
        private void control_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Form)sender).DialogResult == DialogResult.OK)
            {
                if (!this.ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase();
            }
        }

        /// <summary>
        /// Every user change enables the host's "button1".
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (_parentForm != null)
                _parentForm.Controls["button1"].Enabled = true;
        }

        private void dayDefsDataSet_ConcurrencyViolation(object sender, ConcurrencyViolationEventArgs e)
        {
            // Whether the conflict counts as handled is decided by the shared ConcurrencyViolation
            // message, which gets the database row and the edited row.
            e.Handled = ConcurrencyViolation.ShowViolationMessage(e.DatabaseRow, e.EditedRow, e.FieldsAndCaptions);
        }

        /// <summary>
        /// Toggles the parent between _oryginalHeight and _minHeight and swaps button1's text and
        /// icon to match. On the first expand the host form moves up by half the height difference.
        /// For example, heights of 600 and 300 move it up by 300 - 150 = 150 pixels.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (Parent.Height == _oryginalHeight)
            {
                Parent.Height = _minHeight;
                button1.Text = Strings.Misc.m214;
                button1.Image = Properties.Resources.FillDownHS;
            }
            else
            {
                Parent.Height = _oryginalHeight;
                button1.Text = Strings.Misc.m215;
                button1.Image = Properties.Resources.FillUpHS;
                if (_firstTime)
                {
                    _firstTime = false;
                    if (_parentForm != null)
                        _parentForm.Top -= (_oryginalHeight / 2 - _minHeight / 2);
                }
            }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The flag stops re-entry and mutes the handler while FillDataSet is running.
            if (_notHandleCheckedChange) return;
            _notHandleCheckedChange = true;
            Control_TextChanged(sender, e);
            _notHandleCheckedChange = false;
        }

        private void checkBox10_CheckedChanged(object sender, EventArgs e)
        {
            if (_notHandleCheckedChange) return;
            _notHandleCheckedChange = true;
            Control_TextChanged(sender, e);
            _notHandleCheckedChange = false;
        }

        /// <summary>
        /// Holiday (2) and free (3) days collapse the view and hide button1 and groupBox3. They
        /// also get red or white as the default colour, but only when no colour has been chosen
        /// yet.
        /// </summary>
        private void radioButtonWork_CheckedChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
            bool dayTypeHoliday = (DayType == 2 || DayType == 3);

            if (dayTypeHoliday)
            {
                if (Parent.Height == _oryginalHeight)
                    button1_Click(null, e);

                button1.Visible = false;
                groupBox3.Visible = false;
                if (DayType == 2) //holidays usually RED (set only if color not already chosen)
                {
                    if (comboBox1.SelectedIndex == -1)
                        ComboBoxColorValue = (int)KnownColor.Red;
                }
                if (DayType == 3) //free days usually WHITE (set only if color not already chosen)
                {
                    if (comboBox1.SelectedIndex == -1)
                        ComboBoxColorValue = (int)KnownColor.White;
                }
            }
            else
            {
                button1.Visible = true;
                groupBox3.Visible = true;
            }
        }

        /// <summary>
        /// Runs when the working time type changes. It writes the type's time fields into the row
        /// and enables the controls that fit: begin and end for radioButton3, the day norm for
        /// radioButton4, and the first shift time for radioButton1. A new definition also gets the
        /// matching preset.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);

            bool afixed = radioButton3.Checked;
            bool aflexible = radioButton1.Checked;

            DayDefsEditDataSet.DayDefinitionsRow r = GetCurrentRow();

            // The four text boxes are saved here and restored after the row edits, so they show
            // the same text as before.
            string k1 = textBox1.Text;
            string k2 = name_TextBox.Text;
            string k3 = custom1TextBox.Text;
            string k4 = custom2TextBox.Text;
            if (afixed)
            {
                dayNormWorkTimeDateTimePicker.Enabled = false;
                r.SetUnlimitedWorkTimeDayNormNull();
                r.BeginWorkTime = beginWorkTimeDateTimePicker.Value;
                r.EndWorkTime = endWorkTimeDateTimePicker.Value;
            }
            else
            {
                r.SetBeginWorkTimeNull();
                r.SetEndWorkTimeNull();
                r.UnlimitedWorkTimeDayNorm = dayNormWorkTimeDateTimePicker.Value;

                // A type other than radioButton3 clears the four optional times, since their
                // pickers are disabled below.
                earlierEntryDateTimePicker.Checked = false;
                finalBeginWorkTimeDateTimePicker.Checked = false;
                earlierExitDateTimePicker.Checked = false;
                laterExitDateTimePicker.Checked = false;
            }

            textBox1.Text = k1;
            name_TextBox.Text = k2;
            custom1TextBox.Text = k3;
            custom2TextBox.Text = k4;

            label3.Enabled = afixed;
            label4.Enabled = afixed;
            beginWorkTimeDateTimePicker.Enabled = afixed;
            endWorkTimeDateTimePicker.Enabled = afixed;

            label2.Enabled = !afixed;
            dayNormWorkTimeDateTimePicker.Enabled = !(afixed || aflexible);
            // The end offset cannot be edited for the radioButton1 type.
            DayDefEndOffsetNumUpDown1.Enabled = !radioButton1.Checked;

            label27.Enabled = aflexible;
            label28.Enabled = aflexible;
            dateTimePicker1.Enabled = aflexible;

            label9.Enabled = afixed;
            label10.Enabled = afixed;
            finalBeginWorkTimeLabel.Enabled = afixed;
            label7.Enabled = afixed;
            earlierEntryDateTimePicker.Enabled = afixed;
            earlierExitDateTimePicker.Enabled = afixed;
            laterExitDateTimePicker.Enabled = afixed;
            finalBeginWorkTimeDateTimePicker.Enabled = afixed;

            if (_addingNew)
            {
                SetDefaultValues(radioButton3.Checked, radioButton4.Checked, radioButton1.Checked);
            }
            UpdateEarlierEntryAndLaterExit();
        }

        /// <summary>
        /// In columns whose name starts with AttendanceColor, the cell text is a KnownColor number.
        /// It is drawn as a swatch inset 4 pixels on each side, so a 100x20 cell gets a 92x12 box.
        /// Empty cells fall back to default painting.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            DataGridView dg = (DataGridView)sender;
            if (dg.Columns[e.ColumnIndex].Name.StartsWith("AttendanceColor"))
            {
                if (string.IsNullOrEmpty((string)e.FormattedValue))
                    return;
                Color newColor;
                KnownColor known = (KnownColor)int.Parse((string)e.FormattedValue);
                newColor = Color.FromKnownColor(known);

                using (Brush gridBrush = new SolidBrush(newColor))
                {
                    e.PaintBackground(e.CellBounds, true);
                    Rectangle box = new Rectangle(e.CellBounds.X + 4, e.CellBounds.Y + 4, e.CellBounds.Width - 8, e.CellBounds.Height - 8);
                    e.Graphics.FillRectangle(gridBrush, box);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only a FormatException is handled. Unparsable non-empty text shows a message and keeps
        /// the user in the cell, while empty text is stored as DBNull and accepted.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception is FormatException)
            {
                DataGridView dg = (DataGridView)sender;
                if (!string.IsNullOrEmpty((string)dg.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue))
                {
                    MessageBox.Show(Strings.Misc.m216);
                    e.Cancel = true;
                }
                else
                {
                    dg.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = System.DBNull.Value;
                    e.Cancel = false;
                }
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            this.Control_TextChanged(sender, e);
            this.UpdateEarlierEntryAndLaterExit();
        }

        /// <summary>
        /// The three grids share the DayDefPeriods table, and each new row is tagged with its
        /// grid's period type: 0, 1 or 2.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            DayDefsEditDataSet.DayDefPeriodsRow row = (DayDefsEditDataSet.DayDefPeriodsRow)((DataRowView)dg.Rows[e.RowIndex].DataBoundItem).Row;
            switch (dg.Name)
            {
                case "dataGridView1":
                    row.Type = 0;
                    break;
                case "dataGridView2":
                    row.Type = 1;
                    break;
                case "dataGridView3":
                    row.Type = 2;
                    break;
            }
            // A new definition still has -1 as _dayDefinitionID, so new period rows take the ID of
            // the dataset's current definition row instead.
            if (_addingNew)
                row.DayDefinitionID = GetCurrentRow().DayDefinitionID;
            else
                row.DayDefinitionID = _dayDefinitionID;

            this.Control_TextChanged(sender, e);
        }

        /// <summary>
        /// Every row needs values in its first three cells, and only DBNull counts as empty here.
        /// When overtime exists for the day and radioButtonStrip1 is checked, a row may not overlap
        /// any period in dataGridView2. Any error switches to tab index 2 and cancels.
        /// </summary>
        private void dataGridView1_Validating(object sender, CancelEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            bool error = false;
            foreach (DataGridViewRow dgr in dg.Rows)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (dgr.Cells[i].Value == System.DBNull.Value)
                    {
                        dgr.Cells[i].ErrorText = Strings.Misc.m004;
                        error = true;
                    }
                }

                if (HasBeginAndEnd(dgr) && CheckIfOvertimeExistForThisDay(_dayDefinitionID))
                {
                    DateTime st = DateTime.Parse(dgr.Cells[0].Value.ToString());
                    DateTime endint = DateTime.Parse(dgr.Cells[1].Value.ToString());
                    if (radioButtonStrip1.Checked)
                    {
                        if (ExistFixedOvertime(st, endint))
                        {
                            dgr.Cells[0].ErrorText = Strings.Misc.m951;
                            error = true;
                        }
                    }
                }
            }
            if (error)
            {
                tabControl1.SelectedIndex = 2;
                e.Cancel = true;
            }
        }

        /// <summary>True when the row's begin and end cells (0 and 1) both hold a value.</summary>
        private static bool HasBeginAndEnd(DataGridViewRow row)
        {
            return row.Cells[0].Value != null && row.Cells[0].Value != System.DBNull.Value &&
                   row.Cells[1].Value != null && row.Cells[1].Value != System.DBNull.Value;
        }

        /// <summary>
        /// Compares only the time of day of each complete row in dataGridView2 with st–endint; the
        /// dates are ignored. Rows missing a begin or end are skipped.
        /// </summary>
        private bool ExistFixedOvertime(DateTime st, DateTime endint)
        {
            DataGridView dg = this.dataGridView2;
            foreach (DataGridViewRow dgr in dg.Rows)
            {
                if (!HasBeginAndEnd(dgr))
                    continue;
                DateTime stDG = DateTime.Parse(dgr.Cells[0].Value.ToString());
                DateTime endintDG = DateTime.Parse(dgr.Cells[1].Value.ToString());

                if (stDG.TimeOfDay >= st.TimeOfDay && stDG.TimeOfDay >= endint.TimeOfDay)
                    continue;   //overtime period starts after the checked interval - no collision


                // For example, a check of 12:00–13:00 against overtime from 12:30 to 14:00: 12:30
                // >= 12:00 and 13:00 <= 14:00, so this counts as a collision.
                if (stDG.TimeOfDay >= st.TimeOfDay && endint.TimeOfDay <= endintDG.TimeOfDay)
                    return true;
                if (st.TimeOfDay > stDG.TimeOfDay && st.TimeOfDay <= endintDG.TimeOfDay)
                    return true;
                if (st.TimeOfDay <= stDG.TimeOfDay && endint.TimeOfDay <= endintDG.TimeOfDay)
                    return true;

                // This case covers an overtime period lying wholly inside st–endint, such as
                // 12:15–12:45 within 12:00–13:00.
                if (st.TimeOfDay <= stDG.TimeOfDay && endint.TimeOfDay >= endintDG.TimeOfDay)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares only the time of day of st–endint with each complete break row in
        /// dataGridView1.
        /// </summary>
        private bool ExistFixedBreak(DateTime st, DateTime endint)
        {
            DataGridView dg = this.dataGridView1;
            foreach (DataGridViewRow dgr in dg.Rows)
            {
                if (!HasBeginAndEnd(dgr))
                    continue;
                DateTime stDG = DateTime.Parse(dgr.Cells[0].Value.ToString());
                DateTime endintDG = DateTime.Parse(dgr.Cells[1].Value.ToString());

                // Breaks that start and end no later than st are passed over without a collision,
                // as with 07:00–08:00 against 08:00–16:00.
                if (stDG.TimeOfDay <= st.TimeOfDay && endintDG.TimeOfDay <= st.TimeOfDay)
                    continue;
                if (stDG.TimeOfDay >= endint.TimeOfDay)
                    continue;   //break starts after the end of work time - no collision

                // For example, work from 08:00 to 16:00 against a break from 12:00 to 17:00: 12:00
                // >= 08:00 and 16:00 <= 17:00, so it collides.
                if (stDG.TimeOfDay >= st.TimeOfDay && endint.TimeOfDay <= endintDG.TimeOfDay)
                    return true;
                if (st.TimeOfDay > stDG.TimeOfDay && st.TimeOfDay <= endintDG.TimeOfDay)
                    return true;
                if (st.TimeOfDay <= stDG.TimeOfDay && endint.TimeOfDay <= endintDG.TimeOfDay)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Entering a cell clears the error text left on it by the grid validation.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            dg.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
        }

    }
}
