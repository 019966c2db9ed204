/*
 * Provides the editing logic behind a day definition's breaks, overtime periods and entry/exit
 * limits. The grid Validating handlers mark empty or conflicting cells, switch to the tab holding
 * them and cancel the focus change. UpdateEarlierEntryAndLaterExit derives earlier-entry and
 * later-exit times from the Type 1 rows of dayDefsDataSet.DayDefPeriods, using CalcPeriodDateTime
 * to place each period's time of day on a concrete date. The radio button, checkbox and picker
 * handlers enable or disable related controls, and most then call Control_TextChanged. Shared
 * state read here includes the current row from GetCurrentRow, dayDefsDataSet,
 * _notHandleCheckedChange and _addingNew.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class DayDefEdit : UserControl
    {

        // verify that required fields are present and correct
        private void dataGridView2_Validating(object sender, CancelEventArgs e)
        {

            // Every row of the sender grid is checked, but the dataGridView3 and dataGridView1
            // checks sit inside that row loop. They therefore run once per row of this grid, and
            // an empty grid skips them entirely.
            DataGridView dg = (DataGridView)sender;
            bool bShowError = false;
            foreach (DataGridViewRow row in dg.Rows)
            {
                // Cells 0 to 2 are required. Any DBNull value gets the m004 error text.
                for (int rci = 0; rci < 3; rci++)
                {
                    if (row.Cells[rci].Value == DBNull.Value)
                    {
                        row.Cells[rci].ErrorText = Strings.Misc.m004;
                        bShowError = true;
                    }
                }

                // Repeats the breaks-grid rules of dataGridView3_Validating, except that an
                // overtime clash is reported by a message box rather than by cell error text.
                if (dataGridView3.Rows.Count > 0)
                {
                    foreach(DataGridViewRow rowFromOtherGrid in dataGridView3.Rows)
                    {
                        if (rowFromOtherGrid.IsNewRow) continue;
                        // The bound DayDefPeriodsRow supplies AttendanceTypeID and DayDefinitionID
                        // for the overtime check below.
                        DayDefsEditDataSet.DayDefPeriodsRow daydef3Row =
                            (DayDefsEditDataSet.DayDefPeriodsRow)((DataRowView)rowFromOtherGrid.DataBoundItem).Row;
                        if (rowFromOtherGrid.Cells[0].Value == DBNull.Value)
                        {
                            rowFromOtherGrid.Cells[0].ErrorText = Strings.Misc.m004;
                            bShowError = true;
                        }
                        // A break needs at least one of cells 2 and 3. When both are empty, both
                        // cells get the same m217 text.
                        if (rowFromOtherGrid.Cells[2].Value == DBNull.Value &&
                            rowFromOtherGrid.Cells[3].Value == DBNull.Value)
                        {
                            rowFromOtherGrid.Cells[2].ErrorText = Strings.Misc.m217;
                            rowFromOtherGrid.Cells[3].ErrorText = rowFromOtherGrid.Cells[2].ErrorText;
                            bShowError = true;
                        }

                        // If cell 4 holds no bool (DBNull, for example), the cast throws. The
                        // exception is swallowed and the row passes this check.
                        try
                        {
                            // A row is flagged when cell 4 is true, its attendance type carries
                            // the predefined work code, and the data set holds any live Type 1
                            // period.
                            if ((bool) rowFromOtherGrid.Cells[4].Value)
                            {
                                if (IsThisWorkAttendanceType(daydef3Row.AttendanceTypeID))
                                {
                                    if (CheckIfOvertimeExistForThisDay(daydef3Row.DayDefinitionID))
                                    {
                                        MessageBox.Show(Strings.Misc.m947);
                                        bShowError = true;
                                    }
                                }
                            }


                        }
                        catch
                        {
                            
                        }
                        
                        


                    }
                }
                // When dataGridView1 has rows, each row of this grid is checked again. If live
                // Type 1 periods exist and the row has a begin and an end, its times are parsed
                // and, in radioButtonStrip1 mode, tested against fixed breaks through
                // ExistFixedBreak.
                if (dataGridView1.Rows.Count > 0)
                {


                    foreach (DataGridViewRow rowFromOtherGrid in dg.Rows)
                    {
                        for (int rci = 0; rci < 3; rci++)
                        {
                            if (rowFromOtherGrid.Cells[rci].Value == DBNull.Value)
                            {
                                rowFromOtherGrid.Cells[rci].ErrorText = Strings.Misc.m004;
                                bShowError = true;
                            }
                        }

                        if (CheckIfOvertimeExistForThisDay(_dayDefinitionID) && HasBeginAndEnd(rowFromOtherGrid))

                        {
                            // The cells are parsed from their string form, so the current
                            // culture's date format applies.
                            DateTime beginpper = DateTime.Parse(rowFromOtherGrid.Cells[0].Value.ToString());
                            DateTime endper = DateTime.Parse(rowFromOtherGrid.Cells[1].Value.ToString());

                            if (radioButtonStrip1.Checked)
                            {
                                if (ExistFixedBreak(beginpper, endper))
                                {
                                    MessageBox.Show(Strings.Misc.m951);
                                    bShowError = true;
                                }

                            }
                           
                            
                        }
                    }
                }
            }

            // Checked once all rows are marked, as switching the tab rebinds the grid's rows,
            // which ends a loop over them. Cancelling keeps focus in the grid until the errors
            // are gone.
            if (bShowError)
            {
                tabControl1.SelectedIndex = 3;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validating the work breaks grid
        /// </summary>
        private void dataGridView3_Validating(object sender, CancelEventArgs e)
        {            
            // Validates the work-breaks grid. Cell 0 is required, cell 2 or 3 is required, and a
            // checked cell 4 must not clash with existing overtime.
            DataGridView dg = (DataGridView)sender; 
            bool bShowError = false;
            DayDefsEditDataSet.DayDefPeriodsRow daydef=null;
            foreach (DataGridViewRow row in dg.Rows)
            {
                // The new-row placeholder is skipped before the DataBoundItem cast, so only bound
                // rows are read.
                if (row.IsNewRow) continue;
                daydef =
                    (DayDefsEditDataSet.DayDefPeriodsRow) ((DataRowView) row.DataBoundItem).Row;

                if (row.Cells[0].Value == DBNull.Value)
                {
                    row.Cells[0].ErrorText = Strings.Misc.m004;
                    bShowError = true;
                }
                if (row.Cells[2].Value == DBNull.Value &&
                    row.Cells[3].Value == DBNull.Value)
                {
                    row.Cells[2].ErrorText = Strings.Misc.m217;
                    row.Cells[3].ErrorText = row.Cells[2].ErrorText;
                    bShowError = true;
                }

                // A non-bool cell 4 makes the cast throw. The catch lets the row pass, while any
                // errors already set on it stay.
                try
                {
                    if ((bool)row.Cells[4].Value)
                    {
                        if (IsThisWorkAttendanceType(daydef.AttendanceTypeID))
                        {
                            if (CheckIfOvertimeExistForThisDay(daydef.DayDefinitionID))
                            {
                                row.Cells[4].ErrorText = Strings.Misc.m947;
                                bShowError = true;
                            }
                        }
                    }


                }
                catch
                {

                }

            }
            // Errors are gathered over all rows first, so every bad cell is marked in one pass
            // before switching to tab index 4 and cancelling.
            if (bShowError)
            {
                tabControl1.SelectedIndex = 4;
                e.Cancel = true;
            }
        }
        

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes the entry/exit limits each time tabPage3 is shown, so they reflect breaks
            // edited on other tabs.
            if (tabControl1.SelectedTab == tabPage3) UpdateEarlierEntryAndLaterExit();
        }

        private bool CheckIfOvertimeExistForThisDay(int p)
        {
            // The answer comes from GetOvertimeCount over the whole DayDefPeriods table. It is
            // true when at least one non-deleted Type 1 row exists.
            int overtimeCount = GetOvertimeCount();

            return overtimeCount > 0;
        }

        /// <summary>
        /// Verify that predefined work AttendanceType exist; if it doesn't, update the predefined work code in the db.
        /// Then check whether the given attendance type carries the predefined work code.
        /// </summary>
        /// <param name="attTypeID"></param>
        /// <returns>bool</returns>
        private bool IsThisWorkAttendanceType(int attTypeID)
        {            
            // A query result of 1 means the predefined work attendance type exists. Otherwise
            // UpdatePredefinedWorkCode runs first, so the lookup below can find a code.
            bool isPredefinedWorkValueExist = SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).CheckIfWorkPredefAttendanceTypeExist().Value == 1;
            //not exist
            if(!isPredefinedWorkValueExist)
            {
              SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).UpdatePredefinedWorkCode();
            }
            
           try
           {
               // The comparison with "WRK" is exact and case-sensitive. A null or different
               // result, or any exception from the lookup, yields false.
               string result = SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).GetPredefinedCodeForAttendanceTypeID(attTypeID);
               if (result == "WRK") return true;

           }
           catch
           {
               return false;
           }
            return false;
        }

        private void UpdateEarlierEntryAndLaterExit()
        {
            if (!radioButton3.Checked)
            {
                labelOvertimeBefore.Visible = false;
                labelOvertimeAfter.Visible = false;
                return; //earlierentry, laterexit are only defined in flexi mode
            }
            if (GetCurrentRow() == null) return;

            bindingSource2.EndEdit(); //force write of changed cell value back into row


            // Only the time of day of the begin and end work times is used. Both are placed on
            // today's date with seconds dropped.
            TimeSpan bwtTS = GetCurrentRow().BeginWorkTime.TimeOfDay;
            TimeSpan ewtTS = GetCurrentRow().EndWorkTime.TimeOfDay;
            DateTime now = DateTime.Now;
            //today at bwtTS and ewtTS times
            DateTime initialbegin = new DateTime(now.Year, now.Month, now.Day, bwtTS.Hours, bwtTS.Minutes, 0);
            DateTime initialbeginDay = initialbegin;
            //initialbegin .. initialend defines the period in which breaks take place - in an unlimited work day, the end doesn't have to be on the same day! :-((
            if (ewtTS <= bwtTS) initialbeginDay = initialbegin.AddDays(1);
            DateTime initialend = new DateTime(initialbeginDay.Year, initialbeginDay.Month, initialbeginDay.Day,
                                               ewtTS.Hours, ewtTS.Minutes, 0);
           
            // Breaks 
            // adjust earlierEntry, laterExit values if breaks are defined out of (here "initial") bounds regarding premature begin 
            //                                                                                and overtime after end of work time

            DateTime begin = initialbegin;
            DateTime end = initialend;

            // Both stay null unless some break reaches outside the work window. That null/non-null
            // state picks the UI branch below.
            DateTime? earlierEntry = null;
            DateTime? laterExit = null;

            //check if pre-  or overtime is defined - the value needs to be appropriately adjusted
            bool myUnlimitedDay = radioButtonStrip1.Checked; //this flag decides if Beginperiod contains date + time or time-only

            // Example: work 08:00–17:00 with a Type 1 row 07:00–07:30 gives calcBegin 07:00 on the
            // same day, so earlierEntry becomes 07:00. A row 17:30–18:00 makes laterExit 18:00.
            if (myUnlimitedDay)
            {
                foreach (DayDefsEditDataSet.DayDefPeriodsRow ddpRow in dayDefsDataSet.DayDefPeriods)
                {
                    DayDefsEditDataSet.DayDefPeriodsRow row = ddpRow;
                    if (row.RowState == DataRowState.Deleted) continue;
                    if (row.Type != 1) continue; // only work breaks are of concern for this calc

                    row.HandleNulls();
                    // (re)create temporarily so calculations are valid and correct even when storage-type no requires day datepart
                    DateTime periodBegin = row.BeginPeriod;
                    DateTime periodEnd = row.EndPeriod;

                    CalcPeriodDateTime(initialbegin, initialend, periodBegin, periodEnd, out periodBegin, out periodEnd);

                    // begin and end move with each widening. After the loop, earlierEntry holds
                    // the earliest out-of-window begin and laterExit the latest out-of-window end.
                    if (periodBegin < begin)
                    {
                        begin = periodBegin; //this period begins earlier (pre-overtime)
                        earlierEntry = periodBegin;
                    }
                    if (periodEnd > end)
                    {
                        end = periodEnd; //this period ends later (overtime)
                        laterExit = periodEnd;
                    }
                }
            }
            else
            {
                // Day ruler per day definition (1 day duration) - simple calc with time of day values
                foreach (DayDefsEditDataSet.DayDefPeriodsRow ddpRow in dayDefsDataSet.DayDefPeriods)
                {
                    DayDefsEditDataSet.DayDefPeriodsRow row = ddpRow;
                    if (row.RowState == DataRowState.Deleted) continue;
                    // Rows with a null begin or end are skipped. Only later exit is derived in
                    // this branch, so earlierEntry always stays null here.
                    if (row.Type != 1 || row.IsBeginPeriodNull() || row.IsEndPeriodNull()) continue; // only work breaks are of concern for this calc

                    DateTime periodBegin = row.BeginPeriod;
                    // The candidate adds the row's end time of day and ONE_HOUR to initialbegin,
                    // which already holds the begin work time. Example: initialbegin 08:00 plus
                    // EndPeriod 04:00 gives 12:00, plus ONE_HOUR. Any candidate beyond end becomes
                    // the new end and laterExit.
                    if ((initialbegin + row.EndPeriod.TimeOfDay + ONE_HOUR) > end)
                    {
                        end = initialbegin + row.EndPeriod.TimeOfDay + ONE_HOUR;
                        laterExit = end;
                    }
                }
            }
            
            // set the possibly changed values for begin and end INCLUDING BREAK PERIODS to the check ctrls and their labels - set to an arbitrary
            // value - unimportant - defines settings for earlier entry (given tolerance)

            if (earlierEntry != null)
            {
                // When a break starts before work begins, the picker is locked, checked and set to
                // that time. The value is also written to the row's EarlierEntryTime, so the user
                // cannot enter a later one by hand.
                earlierEntryDateTimePicker.Enabled = false;
                earlierEntryDateTimePicker.Checked = true;
                earlierEntryDateTimePicker.Value = earlierEntry.Value;
                GetCurrentRow().EarlierEntryTime = earlierEntry.Value;
                labelOvertimeBefore.Visible = true;
            }
            else
            {
                earlierEntryDateTimePicker.Enabled = true;
                labelOvertimeBefore.Visible = false;
            }

            if (laterExit != null)
            {
                // In unlimited mode the later-exit picker and label keep their state. In fixed
                // mode both branches enable the picker and hide the label, and the laterExit value
                // itself is not stored.
                if (myUnlimitedDay) return;

                laterExitDateTimePicker.Enabled = true;
                labelOvertimeAfter.Visible = false;
                laterExitDateTimePicker.Enabled = true;
            }
            else
            {
                laterExitDateTimePicker.Enabled = true;
                labelOvertimeAfter.Visible = false;
            }
        }

        // verantwortlich für die Korrektur von Zeiten textueller Anzeige 08:00h bis 05:00h - wird durch die DateTimepicker-Werte beim Speichern
        // leicht überschrieben, ist aber innerhalb der GUI richtig berücksichtigt! Das Speichern im Datenbestand ist jedoch korrekt, neue Anzeige ist
        // jedoch abhängig von der Berechnung auf Grundlage des DatenView oder auf den Daten des letzten Speichervorgangs
        public void CalcPeriodDateTime(DateTime beginWorkDateTime, DateTime endWorkDateTime, DateTime beginPeriod, DateTime endPeriod, out DateTime calcBegin, out DateTime calcEnd)
        {
            // Only hour and minute of the period are kept; seconds are dropped. endWorkDateTime
            // serves only to tell whether the work window crosses into the next day.
            int hourBeginW = beginPeriod.Hour;
            int minBeginW = beginPeriod.Minute;
            int hourEndW = endPeriod.Hour;
            int minEndW = endPeriod.Minute;
            // Same day of month means the window does not cross midnight. Example: period
            // 23:00–01:00 becomes 23:00 today and 01:00 tomorrow, since an end before the begin is
            // moved a day ahead.
            if (beginWorkDateTime.Date.Day == endWorkDateTime.Date.Day)
            {
                calcBegin = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day, hourBeginW, minBeginW, 0);
                calcEnd = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day, hourEndW, minEndW, 0);
                if (calcEnd < calcBegin) calcEnd = calcEnd.AddDays(1);   //Tagesnormale umbruch - gleich
            }
            else
            {
                // Tagesnormale umbruch - halb gleich
                DateTime calcBeginB = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day, hourBeginW, minBeginW, 0);
                DateTime calcEndB = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day, hourEndW, minEndW, 0);
                // The window crosses midnight. A period whose end is before its begin runs from
                // the first day into the second. Example: work 22:00–06:00, period 23:30–00:15
                // gives 23:30 on day one and 00:15 on day two.
                if(calcEndB < calcBeginB)
                {
                    calcBegin = calcBeginB;
                    calcEnd = calcEndB.AddDays(1);
                }
                else // Tagesnormale umbruch - ungleich
                {
                    //alle Werte sind gleich des beginWorkDateTime, der liegt im ersten Tag - wenn Ende-B später als Anfang-B ist, dann ist config korrekt - alles klar.
                    if (calcBeginB >= beginWorkDateTime)   //das ist der einzige korrekte unveränderliche Wert - alles andre ist heurstik, ist für GUI ok - ohne Gewähr (Einzelfälle):
                    {
                        // A period starting at or after the work begin, such as 22:30–23:00, stays
                        // on day one.
                        calcBegin = calcBeginB;
                        calcEnd = calcEndB;
                    }
                    else // Anfang-B liegt im zweiten Tag, alle Werte sind dann später plus 24h
                    {
                        // A period starting before the work begin is taken to lie after midnight.
                        // Example: work from 22:00, period 02:00–02:30 becomes 02:00–02:30 on the
                        // following day.
                        calcBegin = calcBeginB.AddDays(1);
                        calcEnd = calcEndB.AddDays(1);
                    }
                }
            }
        }

        #region work period checks beginning / end
        private void beginWorkPrecisionEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // label8 takes the checkbox state, and the other controls copy label8, so the whole
            // begin-precision group is enabled together.
            label8.Enabled = beginWorkPrecisionEnabledCheckBox.Checked;
            label16.Enabled = label8.Enabled;
            label17.Enabled = label8.Enabled;
            label18.Enabled = label8.Enabled;
            beginWorkPrecision.Enabled = label8.Enabled;
            beginWorkMarginNumericUpDown.Enabled = label8.Enabled;
            Control_TextChanged(sender, e);
        }

        private void endWorkPrecisionEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the end-precision group, with label19 carrying the checkbox state.
            label19.Enabled = endWorkPrecisionEnabledCheckBox.Checked;
            label20.Enabled = label19.Enabled;
            label21.Enabled = label19.Enabled;
            label22.Enabled = label19.Enabled;
            endWorkPrecision.Enabled = label19.Enabled;
            endWorkMarginNumericUpDown.Enabled = label19.Enabled;
            Control_TextChanged(sender, e);

            
        }

        private void beginWorkPrecision_Validating(object sender, CancelEventArgs e)
        {
            // A disabled combo always passes. An enabled one with no selection switches to tab
            // index 1, shows m004 next to the combo and keeps focus there.
            ComboBox combo = (ComboBox)sender;
            if (combo.Enabled)
            {
                if (combo.SelectedIndex == -1)
                {
                    tabControl1.SelectTab(1);
                    errorProvider1.SetError(combo,Strings.Misc.m004);
                    e.Cancel = true;
                }
            }
        }

        
        private void beginWorkPrecision_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
        }

        #endregion

        #region radiobuttons fixed/unlimited work description mode and breaks mode
        private void radioButtonStrip1_CheckedChanged(object sender, EventArgs e)
        {
            // Both strips share this handler. Unchecking the other strip below raises it again
            // with Checked false, which returns here, so the calls don't recurse.
            if (!((Windows.Forms.RadioButtonStrip)sender).Checked) return;
            bool B1= sender == radioButtonStrip1;

            if (B1) //set column headers depending on mode 
            {
                // radioButtonStrip1 mode uses 60-pixel columns with m511/m512 headers. The other
                // mode uses 100-pixel columns with m513/m514.
                beginPeriodDataGridViewTextBoxColumn1.Width = 60;
                endPeriodDataGridViewTextBoxColumn1.Width = 60;
                
                beginPeriodDataGridViewTextBoxColumn1.HeaderText = Strings.Misc.m511;
                endPeriodDataGridViewTextBoxColumn1.HeaderText = Strings.Misc.m512;
                radioButtonStrip2.Checked = false;
            }
            else
            {
                beginPeriodDataGridViewTextBoxColumn1.Width = 100;
                endPeriodDataGridViewTextBoxColumn1.Width = 100;
                beginPeriodDataGridViewTextBoxColumn1.HeaderText = Strings.Misc.m513;
                endPeriodDataGridViewTextBoxColumn1.HeaderText = Strings.Misc.m514;
                radioButtonStrip1.Checked = false;
            }

            if (_notHandleCheckedChange) return; //if just flipped from db record, don't changed underlying dataset

            // The loop counts down because Delete on a row that was added but not saved removes it
            // from the table at once. Counting down keeps the remaining indices valid. Already
            // deleted rows and rows whose Type is not 1 are left alone.
            int rowIndex = dayDefsDataSet.DayDefPeriods.Rows.Count - 1;
            while (rowIndex >= 0)
            {
                DayDefsEditDataSet.DayDefPeriodsRow row = dayDefsDataSet.DayDefPeriods[rowIndex];
                //logically delete previous period entries
                if (row.RowState == DataRowState.Deleted) { }
                else if (row.Type != 1) {} //break type
                else
                    row.Delete();

                rowIndex--;
            }
            // After the Type 1 rows are removed, the entry/exit limits are recomputed for the new
            // mode.
            Control_TextChanged(sender, e);
            UpdateEarlierEntryAndLaterExit();
        }

        private void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After column 0 is edited, an empty end cell gets the begin value. An empty cell 2
            // gets the AttendanceTypeID of the first item in bindingSourceOvertimes, which must
            // then hold at least one row or the index throws.
            if (e.ColumnIndex == 0)
            {
                // set default break end value same as start
                if (dataGridView2.Rows[e.RowIndex].Cells[1].Value is DBNull)
                    dataGridView2.Rows[e.RowIndex].Cells[1].Value = dataGridView2.Rows[e.RowIndex].Cells[0].Value; 

                // WT default value for AttendanceType
                if (dataGridView2.Rows[e.RowIndex].Cells[2].Value is DBNull)
                    dataGridView2.Rows[e.RowIndex].Cells[2].Value = ((DayDefsEditDataSet.AttendanceTypesRow)((DataRowView)bindingSourceOvertimes[0]).Row).AttendanceTypeID;
            }
        }

        #endregion

      

        #region info about earlier entry and later exit
        private void laterExitDateTimePicker_ValueChanged(object sender, EventArgs e)
        {

            // The label shows only while at least one live Type 1 period exists and the picker is
            // unchecked.
            if (GetOvertimeCount() > 0 && !laterExitDateTimePicker.Checked) //cannot manually set when there are overtime entries
            {
                labelOvertimeAfter.Visible = true;
            }
            else
            {
                labelOvertimeAfter.Visible = false;
            }
            Control_TextChanged(sender,e);
        }

        /// <summary>
        /// Get the number of overtime periods
        /// </summary>
        private int GetOvertimeCount()
        {
            // RowState is tested first because reading Type on a deleted DataRow throws
            // DeletedRowInaccessibleException; the && short-circuits before that read. Added,
            // modified and unchanged rows all count.
            int overtimeCount = 0;
            foreach (DayDefsEditDataSet.DayDefPeriodsRow dayDefPeriod in dayDefsDataSet.DayDefPeriods)
            {
                if (dayDefPeriod.RowState != DataRowState.Deleted && dayDefPeriod.Type == 1) overtimeCount++;
            }
            return overtimeCount;
        }

        private void earlierEntryDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
            if (!earlierEntryDateTimePicker.Checked) return; // can be enabled or disabled; score this input as valid either way

            // Only times of day are compared, and equal times pass. Example: begin 08:00 with
            // earlier entry 08:15 sets m704 and keeps focus on the picker.
            TimeSpan beginWorkTime = beginWorkTimeDateTimePicker.Value.TimeOfDay;
            TimeSpan earlierEntry = earlierEntryDateTimePicker.Value.TimeOfDay;
            if (earlierEntry > beginWorkTime)
            {
                errorProvider1.SetError(earlierEntryDateTimePicker, Strings.Misc.m704);
                e.Cancel = true;
            }
        }

        private void laterExitDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
        }

        private void finalBeginWorkTimeDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
            // Final begin must not be earlier than begin. Example: begin 08:00, final begin 07:45
            // sets m706 and cancels.
            if (!finalBeginWorkTimeDateTimePicker.Checked) return;
            TimeSpan beginWorkTime = beginWorkTimeDateTimePicker.Value.TimeOfDay;
            TimeSpan finalBeginWorkTime = finalBeginWorkTimeDateTimePicker.Value.TimeOfDay;
            if (finalBeginWorkTime < beginWorkTime)
            {
                errorProvider1.SetError(finalBeginWorkTimeDateTimePicker, Strings.Misc.m706);
                e.Cancel = true;
            }
        }

        private void earlierExitDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
            // Earlier exit must not be after the end work time. Example: end 17:00, earlier exit
            // 17:10 sets m707 and cancels.
            if (!earlierExitDateTimePicker.Checked) return;
            TimeSpan endWorkTime = endWorkTimeDateTimePicker.Value.TimeOfDay;
            TimeSpan earlierExit = earlierExitDateTimePicker.Value.TimeOfDay;
            if (earlierExit > endWorkTime)
            {
                errorProvider1.SetError(earlierExitDateTimePicker, Strings.Misc.m707);
                e.Cancel = true;
            }
        }

        private void startTimeStillinDefDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
        }

        private void endTimeStillInDefDateTimePicker_Validating(object sender, CancelEventArgs e)
        {
        }

       

        #endregion

       
       

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These four texts are read before the row and picker are changed, so they can be put
            // back below.
            string text = textBox1.Text;
            string name = name_TextBox.Text;
            string custom1 = custom1TextBox.Text;
            string custom2 = custom2TextBox.Text;


            DayDefsEditDataSet.DayDefinitionsRow ddRow = GetCurrentRow();
            // In radioButton1 mode, indices 0, 1 and 2 set UnlimitedWorkTimeDayNorm to 12:00,
            // 08:00 and 06:00. Any other index leaves the row value, and the picker reloads it. In
            // radioButton3 mode only the picker is set to 08:00 and the row is untouched.
            if (radioButton1.Checked)
            {
                if (comboBox2.SelectedIndex == 0)
                {
                    ddRow.UnlimitedWorkTimeDayNorm = new DateTime(2000, 1, 1, 12, 0, 0);
                }
                else if (comboBox2.SelectedIndex == 1)
                {
                    ddRow.UnlimitedWorkTimeDayNorm = new DateTime(2000, 1, 1, 8, 0, 0);
                }
                else if (comboBox2.SelectedIndex == 2)
                {
                    ddRow.UnlimitedWorkTimeDayNorm = new DateTime(2000, 1, 1, 6, 0, 0);
                }

                dayNormWorkTimeDateTimePicker.Value = ddRow.UnlimitedWorkTimeDayNorm;
            }
            else if (radioButton3.Checked)
            {
                dayNormWorkTimeDateTimePicker.Value = new DateTime(2000, 1, 1, 8, 0, 0);
            }

            // For a new record, the text boxes get back the values read at the start, undoing any
            // change made to them while the row and picker were set.
            if (_addingNew)
            {
                textBox1.Text = text;
                name_TextBox.Text = name;
                custom1TextBox.Text = custom1;
                custom2TextBox.Text = custom2;
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The labels and comboBox2 follow the sender's state. dateTimePicker1 is enabled only
            // in radioButton1 mode, and the unlimited-day pickers, offsets and day-norm picker
            // take the opposite state.
            bool check = ((RadioButton)sender).Checked;
            label27.Enabled = check;
            label28.Enabled = check;
            comboBox2.Enabled = check;


            dateTimePicker1.Enabled = radioButton1.Checked;
            beginUnlimitedDayDateTimePicker.Enabled = !radioButton1.Checked;
            endUnlimitedDayDateTimePicker.Enabled = !radioButton1.Checked;
            DayDefEndOffsetNumUpDown1.Enabled = !radioButton1.Checked;
            DayDefBeginOffsetUpDown1.Enabled = !radioButton1.Checked;
            dayNormWorkTimeDateTimePicker.Enabled = !radioButton1.Checked;

            // For a new record, SetDefaultValues receives the checked state of all three mode
            // buttons.
            if (_addingNew)
            {
                SetDefaultValues(radioButton3.Checked, radioButton4.Checked, radioButton1.Checked);
            }
            Control_TextChanged(sender, e);
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            // Same enabling as radioButton1_CheckedChanged, with the labels and comboBox2
            // following radioButton4 and the rest following radioButton1.
            bool check = ((RadioButton)sender).Checked;
            label27.Enabled = check;
            label28.Enabled = check;
            comboBox2.Enabled = check;

            dateTimePicker1.Enabled = radioButton1.Checked;
            beginUnlimitedDayDateTimePicker.Enabled = !radioButton1.Checked;
            endUnlimitedDayDateTimePicker.Enabled = !radioButton1.Checked;
            dayNormWorkTimeDateTimePicker.Enabled = !radioButton1.Checked;
            DayDefEndOffsetNumUpDown1.Enabled = !radioButton1.Checked;
            DayDefBeginOffsetUpDown1.Enabled = !radioButton1.Checked;
            if (dayNormWorkTimeDateTimePicker.Enabled) dateTimePicker1.Enabled = false;

            if (_addingNew)
            {
                SetDefaultValues(radioButton3.Checked, radioButton4.Checked, radioButton1.Checked);
            }

            Control_TextChanged(sender, e);
        }

        private void TimeForExitNumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
        }

        private void nightTimeBeginDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // The end picker's checked and enabled state follow the begin picker's checked state,
            // so a night time has both ends or neither.
            nightTimeEndDateTimePicker.Checked = nightTimeBeginDateTimePicker.Checked;
            nightTimeEndDateTimePicker.Enabled = nightTimeBeginDateTimePicker.Checked;
            Control_TextChanged(sender, e);
        }

        private void DayDefBeginOffsetUpDown1_ValueChanged(object sender, EventArgs e)
        {
            Control_TextChanged(sender, e);
        }

        private void dataGridView2_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Validation runs as soon as a row is added. The fresh CancelEventArgs is discarded,
            // so only the side effects remain: error texts, message boxes and the switch to tab
            // index 3.
            dataGridView2_Validating(sender, new CancelEventArgs());
        }

    }
}
