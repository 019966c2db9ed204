/*
 * Builds the AttendancePeriods rows for one employee by walking the Events table in time order,
 * opening and closing work, break and overtime periods as the events arrive. BEGIN_DAY_DEF and
 * END_DAY_DEF events frame each day. At each day's end a fixed chain of steps runs over that day's
 * rows: first and last events, per-type caps, optional overtime insertion, night times, day sums,
 * and for some views period sums. The steps share state through fields such as _sums,
 * _currentDayDef, _firstEventToWorkIdx, _lastEventIdx and _calcMaxStructList. Because several
 * steps insert rows, each step's end index is recomputed from the table count just before the
 * call. HasSkipFlag decides which rows the summing loops pass over.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.DataSets {
    
    
    public partial class CalcAttendancesDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Drives the whole calculation. flagSum is passed on by reference to AddDayPeriodSums, and
        /// dta and currentRecords go to ProcessFirstAndLastEvents. A day's rows always lie between
        /// the row count taken at its BEGIN_DAY_DEF and the row count at its END_DAY_DEF.
        /// </summary>
        private void FillEntrExitsPairsDataSet(ref bool flagSum, AttendanceTypesDataTable dta, int emplid, global::System.Data.OleDb.OleDbConnection dbcon)
        {
            // Sorting by Param second means events at the same instant are handled in the string
            // order of their Param codes. That order decides, for example, whether a period is
            // closed before another is opened at the same moment.
            global::System.Data.DataRow[] eventsRows = this.Events.Select(string.Empty, "[DateTime] ASC, Param ASC");
            // Handed to ProcessFirstAndLastEvents at every END_DAY_DEF. The same list object is
            // kept for the whole run.
            global::System.Collections.Generic.List<CalcAttendancesDataSet.EventsRow> currentRecords = new global::System.Collections.Generic.List<CalcAttendancesDataSet.EventsRow>();

            // Starts as an empty dictionary, so InsertRoundedEvents still receives a valid
            // dictionary when CreateEventsList throws.
            global::System.Collections.Generic.Dictionary<DateTime, global::System.Collections.Generic.List<Dratara.TimeAndAttendance.DTO.EventsRowWrapper>> dictionaryRoundedEvents = new global::System.Collections.Generic.Dictionary<DateTime, global::System.Collections.Generic.List<Dratara.TimeAndAttendance.DTO.EventsRowWrapper>>();
            
            try
            {
                // Any failure is only shown in a message box, and the calculation continues with
                // whatever the dictionary holds.
                dictionaryRoundedEvents = CreateEventsList(eventsRows);
            }
            catch (global::System.Exception ex)
            {
                global::System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            try
            {
                // A true result means rounding events were added to the Events table. The Select
                // is run again so the loop also sees the new rows; the earlier array would not
                // contain them.
                if (InsertRoundedEvents(dictionaryRoundedEvents, emplid, dbcon))
                    eventsRows = this.Events.Select(string.Empty, "[DateTime] ASC, Param ASC");
            }
            catch (global::System.Exception ex)
            {
                global::System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            
            // Per-day state. currentDayDefAttPeriodRowIndex is the index of the last row that
            // existed before the day started, and -1 means no day has started yet.
            DayDef currentDayDef = null;
            int currentDayDefAttPeriodRowIndex = -1;
            // togoMi and togoRow are the attendance type and row of the period that is currently
            // open. breakAttType with breakRow, and overtimeAttType with overtimeRow, track an
            // open break and an open overtime in the same way.
            AttendanceTypesRow togoMi = null;
            AttendancePeriodsRow togoRow = null;
            AttendanceTypesRow breakAttType = null;
            AttendancePeriodsRow breakRow = null;
            AttendanceTypesRow overtimeAttType = null;
            AttendancePeriodsRow overtimeRow = null;
            // The running sums and event indexes are reset so that nothing from an earlier call
            // carries into this run.
            _sums.SumCalendarWorkTime = TimeSpan.Zero;
            _sums.SumDelay = TimeSpan.Zero;
            _sums.SumEarlierExits = TimeSpan.Zero;
            _firstEventToWorkIdx = -1;
            _lastEventIdx = -1;
            _lastEventExitIdx = -1;
            _sums.ClearAllDayErrors();

            // Row notifications, index upkeep and constraint checks stay suspended while rows are
            // added. EndLoadData at the end of the method restores them.
            this.AttendancePeriods.BeginLoadData();
            for (int i = 0; i < eventsRows.Length; i++)
            {
                CalcAttendancesDataSet.EventsRow currentRecord = (CalcAttendancesDataSet.EventsRow)eventsRows[i];
                // Reset to null on every iteration and never assigned anywhere in the loop.
                DayDef currentDayDefForNA = null;
                // These marker events produce no rows of their own.
                if ((currentRecord.Param == UNKNOWN_EVENT) ||
                    (currentRecord.Param == MIN_BEGIN_WORK) ||
                    (currentRecord.Param == MAX_END_WORK))
                {
                    continue;
                }
                CalcAttendancesDataSet.AttendanceTypesRow attType = null;
                // attType stays null when the event carries no attendance type.
                if (!currentRecord.IsAttendanceTypeIDNull())
                    attType = currentRecord.AttendanceTypesRow;

                if (currentRecord.Param == BEGIN_DAY_DEF)
                {
                    // _currentDayDef mirrors the local so the helper methods see the same day.
                    // When no definition is found, the events up to the next day marker are
                    // handled as belonging to no day.
                    currentDayDef = FindDayDef(currentRecord.DateTime, currentRecord.EventID, emplid, false, dbcon);
                    _currentDayDef = currentDayDef;
                    if (_currentDayDef == null)
                        continue;

                    CalcAttendancesDataSet.EmployeeAbsencesRow currentAbsenceRow;
                    // The absence lookup is keyed on the day's begin-work time. A match marks the
                    // whole day as absence, and the period-event branches then skip that day's
                    // events.
                    if (IsEmployeeAbsence(currentDayDef.BeginWorkDateTime, out currentAbsenceRow))
                    {
                        currentDayDef.EmployeeAbsence = true;
                        currentDayDef.EmployeeAbsencesRow = currentAbsenceRow;
                        _currentDayDef = currentDayDef;
                    }

                    // Example: with 10 rows already in the table the index becomes 9, and this
                    // day's first row will be at 10. The per-day loops therefore always start at
                    // this index plus one.
                    currentDayDefAttPeriodRowIndex = this.AttendancePeriods.Count - 1;
                    // Everything tied to the previous day is cleared, so no open period, break or
                    // overtime leaks into the new day.
                    _firstEventToWorkIdx = -1;
                    _lastEventIdx = -1;
                    _lastEventExitIdx = -1;
                    _lastDayDefNADateTime = null;
                    togoRow = null;
                    togoMi = null;
                    breakAttType = null;
                    breakRow = null;
                    overtimeAttType = null;
                    overtimeRow = null;
                }
                else if (currentRecord.Param == END_DAY_DEF)
                {
                    // ProcessFirstAndLastEvents may set change to false. In that case togoRow and
                    // togoMi survive into the next day. On the unused-day path change stays true.
                    bool change = true;
                    // attid is the index of the current last row. That makes the range
                    // (currentDayDefAttPeriodRowIndex, attid] the rows of this day.
                    int attid = this.AttendancePeriods.Count - 1;

                    if (currentDayDef == null)
                        continue;

                    // Used is set only when a period row was added for this day. A day with no
                    // rows gets an absence row when its DayType is not 1. A DayType 1 day gets its
                    // sums only when it is an employee absence, and otherwise gets nothing at all.
                    if (!currentDayDef.Used)
                    {
                        if (currentDayDef.DayDefinitionsRow.DayType != 1)
                        {
                            InsertAbsence(currentDayDef);
                            bool svatek = false;
                            AddSumsToDay(currentDayDefAttPeriodRowIndex, attid, currentDayDef, ref svatek);
                        }
                        if (currentDayDef.DayDefinitionsRow.DayType == 1 && currentDayDef.EmployeeAbsence)
                        {
                            bool svatek = false;
                            AddSumsToDay(currentDayDefAttPeriodRowIndex, attid, currentDayDef, ref svatek);
                        }
                    }
                    else
                    {
                        bool cot;
                        // When cot comes back true, the overtime insertion below is skipped.
                        ProcessFirstAndLastEvents(currentDayDefAttPeriodRowIndex, attid, ref currentDayDef, ref change, dta, out cot, currentRecords);
                        // Read again because ProcessFirstAndLastEvents can add rows, and each
                        // later step also adds rows. That is why attid is refreshed before every
                        // call.
                        attid = this.AttendancePeriods.Count - 1;
                        // false means every to-work attendance type is capped, not only those
                        // whose predefined code starts with "OT".
                        CalcMaxDayPeriodSums(currentDayDefAttPeriodRowIndex, attid, currentDayDef, false);
                        if (!cot)
                        {
                            // Overtime rows are inserted only when the day definition has
                            // OvertimeCalcType 1.
                            if (currentDayDef.DayDefinitionsRow.OvertimeCalcType == 1)
                            {
                                attid = this.AttendancePeriods.Count - 1;
                                CalcAndInsertOvertime(currentDayDefAttPeriodRowIndex, attid, currentDayDef);
                            }
                        }

                        attid = this.AttendancePeriods.Count - 1;
                        
                        CalcSunAndHolidaysAndNightTimes(currentDayDefAttPeriodRowIndex, attid, currentDayDef);

                        attid = this.AttendancePeriods.Count - 1;
                        bool svatek = false;
                        AddSumsToDay(currentDayDefAttPeriodRowIndex, attid, currentDayDef, ref svatek);

                        TimeSpan daySum = TimeSpan.Zero;
                        // Period sums, and the database access they take, run only for the day-sum
                        // and disagreement views.
                        if (ViewType == CalcViewType.DaysAttendanceSum || ViewType == CalcViewType.Disagreements)
                        {
                            attid = this.AttendancePeriods.Count - 1;
                            AddDayPeriodSums(ref flagSum, currentDayDefAttPeriodRowIndex, attid, currentDayDef, _employeeID, _calendarId, ref daySum, dbcon);
                        }
                    }

                    // After the day ends, a BEGIN_WORK event that arrives before the next
                    // BEGIN_DAY_DEF falls back on GetDayDefFromDate.
                    currentDayDef = null;
                    if (change)
                    {
                        togoRow = null;
                        togoMi = null;
                    }
                    _lastDayDefNADateTime = null;
                }
                else if (currentRecord.Param == BEGIN_WORK)
                {
                    // A work start outside a framed day is matched to a calendar day by date. If
                    // no calendar day matches, the event is ignored.
                    if (currentDayDef == null)
                    {
                        currentDayDef = GetDayDefFromDate(currentRecord.DateTime);

                        if (currentDayDef == null)
                            continue;
                    }
                    // Only days whose DayType is not 1 add their planned work time to the calendar
                    // work total.
                    if (currentDayDef.DayDefinitionsRow.DayType != 1)
                    {
                        TimeSpan? tmp = currentDayDef.GetDayWorkTime();
                        if (tmp.HasValue)
                            _sums.AddToCalendarWorkTime(tmp.Value);
                    }
                    // On an absence day the event row itself is retyped to the absence's
                    // attendance type.
                    if (currentDayDef.EmployeeAbsence)
                        currentRecord.AttendanceTypeID = currentDayDef.EmployeeAbsencesRow.AttendanceTypeID;
                }
                else if (currentRecord.Param == END_WORK)
                {
                }
                else if ((currentRecord.Param == BEGIN_PERIOD) ||
                        (currentRecord.Param == ROUND_UP_BEGIN_WORK_PERIOD) ||
                        (currentRecord.Param == ROUND_DOWN_BEGIN_WORK_PERIOD) ||
                        (currentRecord.Param == ROUND_UP_END_WORK_PERIOD) ||
                        (currentRecord.Param == ROUND_DOWN_END_WORK_PERIOD))
                {
                    //pokud neexistuje reference na den, tak pridavam nedefinvany arbitrarni zaznam
                    if (currentDayDef == null)
                    {
                        // Periods with no day definition get one 0x4000 header row per calendar
                        // date. Example: two such events on the same date produce one header row
                        // and then two period rows. _lastDayDefNADateTime is cleared at each day
                        // marker, so the next undefined date gets its own header.
                        if ((!_lastDayDefNADateTime.HasValue) || ((_lastDayDefNADateTime.HasValue) && (_lastDayDefNADateTime.Value.Date != currentRecord.DateTime.Date)))
                        {
                            _lastDayDefNADateTime = currentRecord.DateTime;
                            if (currentDayDefForNA == null)
                                AddIn(null, currentRecord.DateTime, 0x4000, -1);
                        }
                        if (currentDayDefForNA == null)
                        {
                            // The row just added is the last one in the table. Setting Flags to 16
                            // replaces whatever AddIn set and raises bit 0x10, so HasSkipFlag
                            // excludes the row from every sum.
                            AddIn(currentRecord, null);
                            CalcAttendancesDataSet.AttendancePeriodsRow lastAdded = (CalcAttendancesDataSet.AttendancePeriodsRow)AttendancePeriods.Rows[AttendancePeriods.Count - 1];
                            lastAdded.Flags = 16;
                        }
                        else
                            currentRecords.Add(currentRecord);

                        continue;
                    }
                    // On an absence day, work-period events add no rows.
                    if (currentDayDef.EmployeeAbsence)
                        continue;
                    // Events after the day's latest allowed end are filtered. To-work types are
                    // always dropped. Other types are dropped once the day is used, unless the
                    // open row carries 0x8000 or counts toward work time. A null flag that throws
                    // on read also drops the event. Before the day is used, they are kept.
                    DateTime max = currentDayDef.GetMaxEndWorkDateTime();
                    if (currentRecord.DateTime > max)
                    {
                        if (attType.ToWorkTime)
                        {
                            continue;
                        }
                        else
                        {
                            if (currentDayDef.Used)
                            {
                                if (togoRow == null)
                                    continue;
                                if ((togoRow.Flags & 32768) == 32768)
                                {
                                }
                                else
                                {
                                    try
                                    {
                                        if (!togoRow.AttendanceToWorkTime)
                                            continue;
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    // The previous period is closed at this event's time before a new one opens.
                    if((togoRow != null) && (togoMi != null))
                        CloseAttendancePeriod(togoMi, togoRow, currentDayDef, currentRecord);
                    togoMi = null;
                    // An open break, after the day's first to-work row, is closed on the current
                    // row with the break type. The calculated span copies the raw span only when
                    // the break counts as work time. Example: In 12:00 with TimePeriod 0:30 gives
                    // CalcTimeBegin 12:00 and CalcTimeEnd 12:30; otherwise the calculated fields
                    // are nulled.
                    if ((breakAttType != null) && (_firstEventToWorkIdx > -1))
                    {
                        UpdateOut(togoRow, currentRecord, currentDayDef, breakAttType);
                        CloseAttendancePeriod(breakAttType, togoRow, currentDayDef, currentRecord);
                        if (breakAttType.ToWorkTime)
                        {
                            togoRow.CalcTimePeriod = togoRow.TimePeriod;
                            togoRow.CalcTimeBegin = togoRow.InDateTime;
                            togoRow.CalcTimeEnd = togoRow.InDateTime + togoRow.CalcTimePeriod;
                        }
                        else
                        {
                            togoRow.SetCalcTimePeriodNull();
                            togoRow.SetCalcTimeBeginNull();
                            togoRow.SetCalcTimeEndNull();
                        }
                    }
                    // An open overtime is closed only when the current row counts toward work
                    // time. Its calculated span is taken from the raw span and bit 0x40 is added.
                    if ((overtimeAttType != null) && (_firstEventToWorkIdx > -1))
                    {
                        if(togoRow.AttendanceToWorkTime)
                        {
                            UpdateOut(togoRow, currentRecord, currentDayDef, overtimeAttType);
                            CloseAttendancePeriod(overtimeAttType, togoRow, currentDayDef, currentRecord);
                            togoRow.CalcTimePeriod = togoRow.TimePeriod;
                            togoRow.CalcTimeBegin = togoRow.InDateTime;
                            togoRow.CalcTimeEnd = togoRow.InDateTime + togoRow.CalcTimePeriod;
                            togoRow.Flags = togoRow.Flags | 0x40;
                        }
                    }

                    // An event with errors adds no row, even though the previous period has
                    // already been closed at its time.
                    if (currentRecord.HasErrors)
                        continue;
                    // Marking the day Used sends END_DAY_DEF down the full processing path instead
                    // of the absence path.
                    AddIn(currentRecord, currentDayDef);
                    currentDayDef.Used = true;
                    // The first to-work row is recorded once per day. Until it is set, break and
                    // overtime events are only remembered, not turned into rows.
                    if ((attType.ToWorkTime) && (_firstEventToWorkIdx == -1))
                        _firstEventToWorkIdx = this.AttendancePeriods.Count -1;
                    _lastEventIdx = this.AttendancePeriods.Count -1;
                    _lastEventExitIdx = this.AttendancePeriods.Count -1;
                    togoMi = attType;
                    togoRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                    UpdateOut(togoRow, currentRecord, currentDayDef, togoMi);
                    bool currentOvertrime = false;
                    // breakAttType and overtimeAttType are not cleared when a period opens, so
                    // this row still gets 128 or 256 while the break or overtime remains open.
                    // currentOvertrime and currentAbsence record those two cases.
                    if ((breakAttType != null) && (_firstEventToWorkIdx > -1))
                    {
                        togoRow.Flags |= 128;
                        currentOvertrime = true;
                    }
                    bool currentAbsence = false;
                    if ((overtimeAttType != null) && (_firstEventToWorkIdx > -1))
                    {
                        togoRow.Flags |= 256;
                        currentAbsence = true;
                    }
                    // Rounding events are synthetic, so the row keeps no In event or control-point
                    // data. RoundType records which rounding produced the row.
                    if (currentRecord.Param != BEGIN_PERIOD)
                    {
                        togoRow.Flags |= 0x8000; // aby se nezohlednovalo v pocitczich
                        togoRow.SetInEventIDNull();
                        togoRow.SetInEventTypeIDNull();

                        togoRow.SetInEventTypeNameNull();
                        togoRow.SetInControlPointIDNull();
                        togoRow.SetInControlPointNameNull();

                        var param = currentRecord.Param;
                        switch (param)
                        {
                            case ROUND_UP_BEGIN_WORK_PERIOD:
                                togoRow.RoundType = 0;
                                break;
                            case ROUND_DOWN_BEGIN_WORK_PERIOD:
                                togoRow.RoundType = 1;
                                // Rounding a start down retypes the row before it, at index
                                // Count-2, which must exist. That row gets the same RoundType,
                                // Flags replaced by 0x20000, and zero calculated time. If that row
                                // is a non-work type, the new row takes over its type and day data
                                // with zero calculated time.
                                CalcAttendancesDataSet.AttendancePeriodsRow pred = (CalcAttendancesDataSet.AttendancePeriodsRow)AttendancePeriods[AttendancePeriods.Count - 2];
                                pred.RoundType = togoRow.RoundType;
                                pred.Flags = 0x20000;
                                pred.CalcTimePeriod = TimeSpan.Zero;
                                if (!pred.IsAttendanceToWorkTimeNull() && pred.AttendanceToWorkTime == false)
                                {
                                    togoRow.AttendanceColor = pred.AttendanceColor;
                                    togoRow.AttendanceName = pred.AttendanceName;
                                    togoRow.AttendancePeriodType = pred.AttendancePeriodType;
                                    togoRow.AttendanceToWorkTime = pred.AttendanceToWorkTime;
                                    togoRow.AttendanceTypeID = pred.AttendanceTypeID;
                                    togoRow.CalcTimePeriod = TimeSpan.Zero;
                                    togoRow.DayDefinitionColor = pred.DayDefinitionColor;
                                    togoRow.DayDefinitionID = pred.DayDefinitionID;
                                    togoRow.DayDefinitionsRow = pred.DayDefinitionsRow;
                                    // nasatuju "lokalni atttypepoint z prde absence
                                    if (!currentOvertrime && !currentAbsence)
                                        togoMi = AttendanceTypes.FindByAttendanceTypeID(pred.AttendanceTypeID);
                                }
                                break;
                            case ROUND_UP_END_WORK_PERIOD:
                            case ROUND_DOWN_END_WORK_PERIOD:
                                // Both end-roundings share RoundType 4.
                                togoRow.RoundType = 4;
                                break;
                        }
                    }
                }
                else if (currentRecord.Param.StartsWith(BEGIN_BREAK))
                {
                    if (currentDayDef == null)
                        continue;
                    if (currentDayDef.EmployeeAbsence)
                        continue;
                    // The break type is stored before the first-to-work check. A break seen before
                    // any work row therefore stays pending and affects the next period row.
                    breakAttType = currentRecord.AttendanceTypesRow;
                    if (_firstEventToWorkIdx == -1)
                        continue;
                    // An open overtime row is closed in preference to the ordinary open row.
                    if (overtimeRow != null)
                    {
                        CloseAttendancePeriod(overtimeAttType, overtimeRow, currentDayDef, currentRecord);
                    }
                    else
                    {
                        if(togoRow != null)
                            CloseAttendancePeriod(togoMi, togoRow, currentDayDef, currentRecord);
                    }
                    // Flags is replaced with 32, not ORed. togoRow now points at the break row,
                    // while togoMi still holds the type that was open before the break.
                    AddIn(currentRecord, currentDayDef);
                    breakRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                    breakRow.Flags = 32;
                    togoRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                }
                else if (currentRecord.Param == END_BREAK)
                {
                    // Because of the finally block, the break state is cleared even when a guard
                    // below leaves through continue.
                    try
                    {
                        if (currentDayDef == null)
                            continue;
                        if (currentDayDef.EmployeeAbsence)
                            continue;
                        if (_firstEventToWorkIdx == -1)
                            continue;
                        if (breakAttType != null)
                        {
                            CloseAttendancePeriod(breakAttType, togoRow, currentDayDef, currentRecord);
                        }
                        if(togoRow != null)
                            UpdateOut(togoRow, currentRecord, currentDayDef, breakAttType);
                        if (breakRow != null)
                            UpdateOut(breakRow, currentRecord, currentDayDef, breakAttType);
                    }
                    finally
                    {
                        breakRow = null;
                        breakAttType = null;
                    }
                    // When a type was open before the break, a new row of that type resumes at the
                    // break's end time.
                    if (togoMi != null)
                    {
                        AddIn(currentRecord, currentDayDef);
                        currentDayDef.Used = true;
                        togoRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                        UpdateOut(togoRow, currentRecord, currentDayDef, togoMi);
                        _lastEventIdx = this.AttendancePeriods.Count - 1;
                    }
                }
                else if (currentRecord.Param.StartsWith(BEGIN_OVERTIME))
                {
                    if (currentDayDef == null)
                        continue;
                    if (currentDayDef.EmployeeAbsence)
                        continue;
                    overtimeAttType = currentRecord.AttendanceTypesRow;
                    if (_firstEventToWorkIdx == -1)
                        continue;
                    if ((togoRow != null) && (!togoRow.IsAttendanceToWorkTimeNull()) && (!togoRow.AttendanceToWorkTime))
                        continue;

                    // ukoncim 
                    if(togoRow != null)
                        CloseAttendancePeriod(togoMi, togoRow, currentDayDef, currentRecord);
                    AddIn(currentRecord, currentDayDef);
                    overtimeRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                    // Flags is replaced with 64, which is the same bit 0x40 that is ORed in when
                    // an overtime is closed at a period start.
                    overtimeRow.Flags = 64;
                    togoRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                }
                else if (currentRecord.Param.StartsWith(END_OVERTIME))
                {
                    // The finally block clears the overtime state on every exit from the try,
                    // including through continue.
                    try
                    {
                        if (currentDayDef == null)
                            continue;
                        if (currentDayDef.EmployeeAbsence)
                            continue;
                        if (_firstEventToWorkIdx == -1)
                            continue;
                        if ((togoRow != null) && (!togoRow.IsAttendanceToWorkTimeNull()) && (!togoRow.AttendanceToWorkTime))
                            continue;

                        if (overtimeAttType != null)
                        {
                            CloseAttendancePeriod(overtimeAttType, togoRow, currentDayDef, currentRecord);
                        }
                        if(togoRow != null)
                            UpdateOut(togoRow, currentRecord, currentDayDef, overtimeAttType);
                        if (overtimeRow != null)
                            UpdateOut(overtimeRow, currentRecord, currentDayDef, overtimeAttType);
                    }
                    finally
                    {
                        overtimeRow = null;
                        overtimeAttType = null;
                    }
                    // When a type was open before the overtime, a new row of that type resumes at
                    // the overtime's end time.
                    if (togoMi != null)
                    {
                        AddIn(currentRecord, currentDayDef);
                        currentDayDef.Used = true;
                        togoRow = this.AttendancePeriods[this.AttendancePeriods.Count - 1];
                        UpdateOut(togoRow, currentRecord, currentDayDef, togoMi);
                        _lastEventIdx = this.AttendancePeriods.Count - 1;
                    }
                }
            }
            this.AttendancePeriods.EndLoadData();
        }

        /// <summary>
        /// Matches on the date of the day definition's BeginPeriod only, so the time of day is
        /// ignored. Returns the first match, or null when no calendar day has that date.
        /// </summary>
        private DayDef GetDayDefFromDate(DateTime dt)
        {
            DayUsed du = _calendarsDayUsed.Find(delegate(DayUsed inside) { return inside.DayDefinition.BeginPeriod.Date == dt.Date; });
            if (du != null)
                return du.DayDefinition;
            else
                return null;
        }

        /// <summary>
        /// Linear search over the list by attendance type ID.
        /// </summary>
        private bool ContainsCalcMaxStruct(global::System.Collections.Generic.List<CalcAttendancesDataSet.CalcMaxStruct> list, int attendanceTypeID)
        {
            return FindCalcMaxStruct(list,attendanceTypeID) != null;
        }

        /// <summary>
        /// Returns the first entry with that type ID, or null when there is none.
        /// </summary>
        private CalcAttendancesDataSet.CalcMaxStruct FindCalcMaxStruct(global::System.Collections.Generic.List<CalcAttendancesDataSet.CalcMaxStruct> list, int attendanceTypeID)
        {
            foreach (CalcMaxStruct s in list)
                if (s.attendanceTypeID == attendanceTypeID)
                    return s;
            return null;
        }

        /// <summary>
        /// Enforces per-type daily maximums from the day definition in two passes. The first pass
        /// builds a cap for each to-work type present in the range. The second adds the calculated
        /// time of each row of that type in order. The row that crosses the cap gets 0x10000, is
        /// trimmed when the definition says so, and is followed by an inserted 0x2000 marker row.
        /// </summary>
        private void CalcMaxDayPeriodSums(int beginAttendancePeriodIdx, int endAttendancePeriodIdx, DayDef currentDayDef, bool onlyOvertimes)
        {
            // The list is a shared field, so it is cleared before each day's caps are built.
            _calcMaxStructList.Clear();
            bool mapToPresence = false;
            for (int i = beginAttendancePeriodIdx + 1; i <= endAttendancePeriodIdx; i++)
            {
                if (this.AttendancePeriods[i].IsAttendanceTypeIDNull())
                    continue;
                // A row with 0x200 or 0x400 is checked as type 1 for the to-work test. Its own
                // type ID is still the one used for the cap lookup.
                if (((this.AttendancePeriods[i].Flags & 0x200) == 0x200) ||
                    ((this.AttendancePeriods[i].Flags & 0x400) == 0x400))
                {
                    mapToPresence = true;
                }
                else
                    mapToPresence = false;
                int attid = -1;
                if (!mapToPresence)
                {
                    attid = this.AttendancePeriods[i].AttendanceTypeID;
                }
                else
                    attid = 1;

                CalcAttendancesDataSet.AttendanceTypesRow row = this.AttendanceTypes.FindByAttendanceTypeID(attid);
                if (!row.ToWorkTime)  //jen pracovní doba
                    continue;

                // jen PPS Přesčasy
                if (onlyOvertimes &&
                    (!row.IsPredefinedCodeNull()) &&
                    (!row.PredefinedCode.StartsWith("OT")))
                    continue;

                int id = this.AttendancePeriods[i].AttendanceTypeID;

                // Caps are built once per type ID. When several definition periods of one type
                // have an end, all of them are added, but lookups always return the first.
                if (!ContainsCalcMaxStruct(_calcMaxStructList, id))
                {
                    foreach (global::System.Data.DataRow dayDefRowGen in currentDayDef.TimeAttendances)
                    {
                        CalcAttendancesDataSet.DayDefinitionPeriodsRow dayDefRow = (CalcAttendancesDataSet.DayDefinitionPeriodsRow)dayDefRowGen;
                        if ((dayDefRow.AttendanceTypeID == id) && (!dayDefRow.IsEndPeriodNull()))
                        {
                            CalcMaxStruct s = new CalcMaxStruct();
                            s.attendanceTypeID = id;
                            // The cap is the time of day of EndPeriod, so an EndPeriod of 08:00
                            // means at most 8 hours for that type.
                            s.max = dayDefRow.EndPeriod.TimeOfDay;
                            s.currentSum = TimeSpan.Zero;
                            s.flag = false;
                            s.trim = dayDefRow.Trim;
                            _calcMaxStructList.Add(s);
                        }
                    }
                }
            }
            if (_calcMaxStructList.Count == 0)
                return;
            int newRows = 0;
            System.TimeSpan otherTimeExceeded = currentDayDef.GetAllPayableBreaks();
            System.TimeSpan allowTime = TimeSpan.Zero;
            
            bool alreadyPresence = false;
            // The upper bound grows by the number of inserted rows so the day's last row is still
            // reached. The extra i++ after an insertion steps over the new marker row.
            for (int i = beginAttendancePeriodIdx + 1; i <= endAttendancePeriodIdx + newRows; i++)
            {
                CalcAttendancesDataSet.AttendancePeriodsRow iRow = this.AttendancePeriods[i];
                if (iRow.Hide)
                    continue;
                // Rows with bit 0x4 are counted into allowTime before the skip test, because
                // HasSkipFlag would otherwise drop them. That total is added once, to the first
                // type-1 row's running sum.
                if ((iRow.Flags & 0x4) == 0x4)
                {
                    allowTime += iRow.TimePeriod;
                }
                if (HasSkipFlag(iRow)) 
                    continue;
                // Rows with null, minimum or zero calculated time do not count toward any cap.
                if ((!iRow.IsCalcTimePeriodNull()) &&
                    (iRow.CalcTimePeriod != TimeSpan.MinValue) &&
                    (iRow.CalcTimePeriod != TimeSpan.Zero))
                {
                    CalcMaxStruct s = FindCalcMaxStruct(_calcMaxStructList, iRow.AttendanceTypeID);
                    if (s == null)
                    {
                        continue;
                    }
                    CalcAttendancesDataSet.AttendanceTypesRow attTypeRow = this.AttendanceTypes.FindByAttendanceTypeID(iRow.AttendanceTypeID);

                    if ((!alreadyPresence) && (iRow.AttendanceTypeID == 1))
                    {
                        s.currentSum += allowTime;
                        alreadyPresence = true;
                    }
                    // Example with an 8:00 cap and trim: a sum of 7:30 plus a 1:00 row trims the
                    // row to 0:30 and the sum reaches 8:00. Every later row then trims to zero.
                    // Without trim the row keeps 1:00, the sum becomes 8:30, and each later row of
                    // that type is flagged again.
                    if (s.currentSum + iRow.CalcTimePeriod > s.max)
                    {
                        TimeSpan originalPeriod = iRow.CalcTimePeriod;
                        s.flag = false;
                        if (!s.flag)
                        {
                            s.flag = true;
                            if (s.trim)
                            {
                                TimeSpan remaining = s.max - s.currentSum;
                                iRow.CalcTimeEnd = iRow.CalcTimeBegin + remaining;
                                iRow.CalcTimePeriod = remaining;
                                iRow.Flags |= 0x10000;
                            }
                            else
                            {
                                iRow.Flags |= 0x10000;
                            }
                            int flags = 0x2000;
                            // The marker row goes directly after the flagged row. Its 0x2000 bit
                            // makes HasSkipFlag exclude it from the sums.
                            AddIn(null, iRow.InDateTime, flags, i + 1);
                            CalcAttendancesDataSet.AttendancePeriodsRow newRow = this.AttendancePeriods[i + 1];
                            newRow.AttendanceName = attTypeRow.Name;
                            if (s.trim)
                            {
                                DateTime dtz = new DateTime();
                                dtz = dtz.Add(s.max);
                                // The comment shows the cap as total hours followed by the minutes
                                // part, so a 7:30 cap gives "7" and then the formatted minutes.
                                newRow.Comment = string.Format("{0}{1}", (s.max.Days * 24) + s.max.Hours, dtz.ToString(":mm"));
                                this.AttendancePeriods[i + 1].Comment = string.Format("{0}{1}", (s.max.Days * 24) + s.max.Hours, dtz.ToString(":mm"));
                            }
                            newRows++;
                            i++;
                        }
                        else
                        {
                            iRow.CalcTimePeriod = TimeSpan.Zero;
                        }
                    }
                    s.currentSum += iRow.CalcTimePeriod;
                }
            }
        }
        /// <summary>
        /// Fills the night-time fields of each counted row in the day, using the day's night
        /// window. The method sets only these two night fields.
        /// </summary>
        private void CalcSunAndHolidaysAndNightTimes(int beginDayDefAttPeriodRowIndex, int endDayDefAttPeriodRowIndex, DayDef currentDayDef)
        {
            _currentDayDef = currentDayDef;
            for (int i = beginDayDefAttPeriodRowIndex + 1; i <= endDayDefAttPeriodRowIndex; i++)
            {
                CalcAttendancesDataSet.AttendancePeriodsRow iRow = this.AttendancePeriods[i];
                if (iRow.Hide)
                    continue;
                if (HasSkipFlag(iRow)) // pred secteni popripade skip
                    continue;
                // Reading a null typed column throws. The catch turns a null calculated time into
                // zero, so the checks below see a value.
                try
                {
                    TimeSpan v = iRow.CalcTimePeriod;
                }
                catch
                {
                    iRow.CalcTimePeriod = TimeSpan.Zero;
                }

                if ((!iRow.IsTimePeriodNull()) &&
                    (!iRow.IsCalcTimePeriodNull()) &&
                    (iRow.CalcTimePeriod != TimeSpan.MinValue) &&
                    (iRow.CalcTimePeriod != TimeSpan.Zero))
                {
                    // Night work time is the overlap of the row's calculated span with the day's
                    // night window. It is never stored as negative.
                    TimeSpan ts = OneDayManipulator.WhatNightTime(currentDayDef.BeginNightDateTime, currentDayDef.EndNightDateTime, iRow.CalcTimeBegin, iRow.CalcTimeEnd);
                    if (ts > TimeSpan.Zero)
                        iRow.NightTimePeriod_ToWorkTime = ts;
                    else
                        iRow.NightTimePeriod_ToWorkTime = TimeSpan.Zero;
                    iRow.NightPeriod_Total = iRow.NightTimePeriod_ToWorkTime;
                }
                else if ((!iRow.IsTimePeriodNull()) && (iRow.CalcTimePeriod == TimeSpan.MinValue || iRow.CalcTimePeriod == TimeSpan.Zero))
                {
                    try
                    {
                        TimeSpan ts = CalcNightTimes(iRow.InDateTime, iRow.InDateTime + iRow.TimePeriod);
                        iRow.NightPeriod_Total = ts;
                        iRow.NightTimePeriod_ToWorkTime = TimeSpan.Zero;
                    }
                    catch
                    {
                        iRow.NightTimePeriod_ToWorkTime = TimeSpan.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Splits the day's rows at overtime thresholds taken from the day definition.
        /// BeginPeriod's time of day is the cumulative calculated time at which an overtime starts.
        /// EndPeriod's time of day is the day total required to grant it. Each granted threshold
        /// inserts a row at the crossing point, shortens the row it splits, and retypes the later
        /// to-work rows.
        /// </summary>
        private void CalcAndInsertOvertime(int beginDayDefAttPeriodRowIndex, int endDayDefAttPeriodRowIndex, DayDef currentDayDef)
        {
            _currentDayDef = currentDayDef;
            if (currentDayDef.Overtimes.Count == 0)
                return;
            System.Collections.Generic.List<OvertimeToInsert> otherHours = new System.Collections.Generic.List<OvertimeToInsert>();

            foreach (global::System.Data.DataRow dr in currentDayDef.Overtimes)
            {
                CalcAttendancesDataSet.DayDefinitionPeriodsRow row = (CalcAttendancesDataSet.DayDefinitionPeriodsRow)dr;
                OvertimeToInsert of = new OvertimeToInsert();
                of._startTime = row.BeginPeriod.TimeOfDay;
                of._conditionMinTime = row.EndPeriod.TimeOfDay;
                of._indexToInsert = -1;
                of._dayDefRepriodRow = row;
                of._toWorkTime = (row.AttendanceTypesRow.ToWorkTime);
                otherHours.Add(of);
            }

            // Thresholds are put in OvertimeToInsertComparer order before the scan, and that order
            // decides which entries sit next to each other below.
            otherHours.Sort(new OvertimeToInsertComparer());

            System.TimeSpan calcSum = System.TimeSpan.Zero;
            for (int i = beginDayDefAttPeriodRowIndex + 1; i <= endDayDefAttPeriodRowIndex; i++)
            {
                CalcAttendancesDataSet.AttendancePeriodsRow iRow = this.AttendancePeriods[i];
                if (iRow.Hide)
                    continue;
                if (HasSkipFlag(iRow)) // pred secteni popripade skip
                    continue;
                // Zero calculated time is added here, unlike in the other loops. Only null and
                // minimum values are left out.
                if ((!iRow.IsCalcTimePeriodNull()) && (iRow.CalcTimePeriod != TimeSpan.MinValue))
                {
                    calcSum += iRow.CalcTimePeriod;

                    int found = 0;
                    foreach (OvertimeToInsert item in otherHours)
                    {
                        OvertimeToInsert oti = item;
                        if (oti._indexToInsert != -1)
                            continue;
                        // Example: thresholds at 8:00 and 10:00 with rows of 4:00, 4:30 and 2:00
                        // give running sums of 4:00, 8:30 and 10:30. The first threshold is caught
                        // in the second row and the second threshold in the third row. Each
                        // threshold is caught only once.
                        if (calcSum >= oti._startTime)
                        {
                            // When more than one threshold falls in the same row, later ones
                            // record _prevIndex i+found. After the earlier insertions, that index
                            // holds the row inserted for the previous threshold, so that row is
                            // split in turn.
                            if (found == 0)
                                oti._prevAttRow = this.AttendancePeriods[i + found];
                            else
                                oti._prevIndex = i + found;
                            // The row's calculated end is saved before any insertion changes it,
                            // and it is used to place the split point.
                            oti._prevCalcTimeEndOryg = AttendancePeriods[i].CalcTimeEnd;
                            oti._indexToInsert = i + 1;
                            oti._currentSumCalcTimePeriod = calcSum;
                            found++;
                        }
                    }
                }
            }

            // Only thresholds that were reached and whose required day total was met are inserted.
            List<OvertimeToInsert> afterApproval = new List<OvertimeToInsert>();
            foreach (OvertimeToInsert item in otherHours)
            {
                OvertimeToInsert oti = item;
                if (oti._indexToInsert == -1)
                    continue;
                if (calcSum >= oti._conditionMinTime)
                    afterApproval.Add(oti);
            }
            // vyprazdnim co nemuze na tento den prijit - posledni
            for (int x = afterApproval.Count - 1; x > 0; x--)
            {
                while (afterApproval[x - 1]._startTime == afterApproval[x]._startTime)
                {
                    if (afterApproval[x - 1]._conditionMinTime <= afterApproval[x]._conditionMinTime)
                    {
                        if (afterApproval[x]._prevAttRow == null)
                        {
                            // pokud omylem one dve do stejen hodnoty v tabulce
                            afterApproval[x]._prevAttRow = afterApproval[x - 1]._prevAttRow;
                        }
                        afterApproval.RemoveAt(x - 1);
                        x--;
                        if (x == 0)
                            break;
                        continue;
                    }
                }
            }
            // zapis do attendancePeriods
            int sumVlozenych = 0;
            foreach (OvertimeToInsert item in afterApproval)
            {
                OvertimeToInsert oti = item;

                // Each earlier insertion shifts the target index down by one row.
                oti._indexToInsert += sumVlozenych;
                if (oti._prevAttRow == null)
                    oti._prevAttRow = this.AttendancePeriods[oti._prevIndex];

                oti._nextAttRow = this.AttendancePeriods[oti._indexToInsert];
                // Example: a split row ending at 17:30 whose running sum was 8:30 against an 8:00
                // threshold gives a split point of 17:00. The new row then covers 17:00 to 17:30
                // of calculated time.
                DateTime dtz = oti._prevCalcTimeEndOryg - (oti._currentSumCalcTimePeriod - oti._startTime);
                AddIn(currentDayDef, dtz, 64, oti._indexToInsert);
                CalcAttendancesDataSet.AttendancePeriodsRow oRow = this.AttendancePeriods[oti._indexToInsert];
                oti._insertedAttRow = oRow;
                // The raw span runs from the split point to the next row's start. The same amount
                // is taken off the split row's raw span.
                oRow.TimePeriod = oti._nextAttRow.InDateTime - dtz;
                if (oti._toWorkTime)
                    oRow.CalcTimePeriod = oti._prevCalcTimeEndOryg - dtz;
                else
                    oRow.CalcTimePeriod = TimeSpan.Zero;
                oRow.CalcTimeBegin = dtz;
                oRow.CalcTimeEnd = oti._prevCalcTimeEndOryg;
                oRow.AttendanceColor = oti._dayDefRepriodRow.AttendanceTypesRow.Color;
                oRow.AttendanceName = oti._dayDefRepriodRow.AttendanceTypesRow.Name;
                oRow.AttendancePeriodType = oti._dayDefRepriodRow.AttendanceTypesRow.PeriodType;
                oRow.AttendanceToWorkTime = oti._dayDefRepriodRow.AttendanceTypesRow.ToWorkTime;
                oRow.AttendanceTypeID = oti._dayDefRepriodRow.AttendanceTypeID;
                oRow.DayDefinitionColor = currentDayDef.DayDefinitionsRow.Color;
                oRow.DayDefinitionID = currentDayDef.DayDefinitionID;
                oRow.DayDefinitionsRow = currentDayDef.DayDefinitionsRow;
                try
                {
                    // A null TimePeriod throws on read, in which case the split row's raw span is
                    // set to zero.
                    oti._prevAttRow.TimePeriod -= oRow.TimePeriod;
                }
                catch
                {
                    oti._prevAttRow.TimePeriod = TimeSpan.Zero;
                }
                // Only a positive calculated time is reduced. For a non-work overtime type, the
                // span removed is still the length from the split point to the original end.
                if ((!oti._prevAttRow.IsCalcTimePeriodNull()) &&
                    (oti._prevAttRow.CalcTimePeriod > TimeSpan.Zero))
                {
                    if (oti._toWorkTime)
                        oti._prevAttRow.CalcTimePeriod -= oRow.CalcTimePeriod;
                    else
                        oti._prevAttRow.CalcTimePeriod -= (oti._prevCalcTimeEndOryg - dtz);
                } 
                oti._prevAttRow.CalcTimeEnd = dtz;
                // The day's last index moves by one for the inserted row, so the retyping loop
                // below still reaches the final row.
                endDayDefAttPeriodRowIndex++;
                for (int i = oti._indexToInsert + 1; i <= endDayDefAttPeriodRowIndex; i++)
                {
                    CalcAttendancesDataSet.AttendancePeriodsRow iRow = this.AttendancePeriods[i];
                    if (iRow.Hide)
                        continue;
                    if (HasSkipFlag(iRow)) // pred secteni popripade skip
                        continue;
                    // Every later to-work row in the day takes the overtime type and bit 0x40. Its
                    // calculated time is zeroed when that type does not count toward work time.
                    if ((!iRow.IsAttendanceToWorkTimeNull()) && (iRow.AttendanceToWorkTime))
                    {
                        iRow.AttendanceColor = oti._dayDefRepriodRow.AttendanceTypesRow.Color;
                        iRow.AttendanceName = oti._dayDefRepriodRow.AttendanceTypesRow.Name;
                        iRow.AttendancePeriodType = oti._dayDefRepriodRow.AttendanceTypesRow.PeriodType;
                        iRow.AttendanceTypeID = oti._dayDefRepriodRow.AttendanceTypeID;
                        iRow.Flags = iRow.Flags | 0x40;
                        if(!oti._dayDefRepriodRow.AttendanceTypesRow.ToWorkTime)
                            iRow.CalcTimePeriod = TimeSpan.Zero;
                    }
                }
                sumVlozenych++;
            }
        }
        /// <summary>
        /// Returns true when any of bits 0x1, 0x2, 0x4, 0x8, 0x2000 or 0x10 is set. Example: Flags
        /// 0x8040 gives false, and Flags 0x2010 gives true.
        /// </summary>
        private bool HasSkipFlag(CalcAttendancesDataSet.AttendancePeriodsRow row)
        {
            return !(((row.Flags & 0x1) != 0x1) && ((row.Flags & 0x2) != 0x2) && ((row.Flags & 0x4) != 0x4) && ((row.Flags & 0x8) != 0x8) && ((row.Flags & 0x2000) != 0x2000)) || ((row.Flags & 0x10) == 0x10);
        }
    }
}

#pragma warning restore 1591
