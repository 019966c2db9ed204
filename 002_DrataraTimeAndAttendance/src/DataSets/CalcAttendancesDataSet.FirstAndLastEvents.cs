/*
 * Builds one employee's per-day rows in the AttendancePeriods table: boundary markers, clipped and
 * rounded durations, and a summary row. ProcessFirstAndLastEvents works on the rows after a day's
 * begin index up to its end index. It hides too-early entries and applies begin/end precision
 * rounding. It inserts delay, missing-entry, missing-exit and earlier-exit rows, and replays the
 * rows through a OneDayManipulator to set first-entry hours and handle exit-with-closing.
 * AddSumsToDay totals the same range into a summary row inserted right after the begin index and
 * caps calculated work time. Every insertion goes through an AddIn overload and shifts later row
 * indexes, so callers must adjust _firstEventToWorkIdx, _lastEventIdx, _lastEventExitIdx and loop
 * bounds, as logEventsCorrector does.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Dratara.TimeAndAttendance.DataSets {
    
    
    public partial class CalcAttendancesDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Totals the rows after beginDayDefAttPeriodRowIndex through endDayDefAttPeriodRowIndex
        /// into a new summary row, or appends an absence row for an absence day. isWorkTrimmed
        /// reports whether the calculated total was cut to the configured maximum; it is left
        /// unchanged on the absence path.
        /// </summary>
        private void AddSumsToDay(int beginDayDefAttPeriodRowIndex,
            int endDayDefAttPeriodRowIndex, DayDef currentDayDef, ref bool isWorkTrimmed) {

            // Records the day in the shared _currentDayDef field before any row is added.
            _currentDayDef = currentDayDef;

            // Accumulates TimePeriod of visible rows whose Flags have bit 4 set, whether or not
            // the row is skipped for the totals below.
            TimeSpan fixedAbsenceTime = TimeSpan.Zero;

            // An absence day gets no totals from the range, only one absence row appended at the
            // end of the table.
            if (currentDayDef != null && currentDayDef.EmployeeAbsence) {
                    // dzien jest dniem absencji pracownika
                    AddIn(currentDayDef, currentDayDef.BeginWorkDateTime, flagEmployeeAbsence, -1);

                    // Because the row was appended, it is the last row of the table.
                    AttendancePeriodsRow anewrow = AttendancePeriods[AttendancePeriods.Count - 1];
                    // The absence row's length is the day's work time; a null work time leaves
                    // both durations null.
                    TimeSpan? delayTime = currentDayDef.GetDayWorkTime();

                    if (delayTime.HasValue) {
                        anewrow.TimePeriod = delayTime.Value;
                        // Rounding is applied after assignment, so TimePeriod holds the rounded
                        // value that CalcTimePeriod may copy.
                        anewrow.TimePeriod = RoundTimeSpan(anewrow.TimePeriod);

                        // The absence's ToWorkTime decides whether it counts as worked time. For
                        // example, an 8h absence gives CalcTimePeriod 8h if it counts, otherwise
                        // 0.
                        if (currentDayDef.EmployeeAbsencesRow.ToWorkTime) {
                            anewrow.CalcTimePeriod = anewrow.TimePeriod;
                        }
                        else {
                            anewrow.CalcTimePeriod = TimeSpan.Zero;
                        }
                    }
                    else {
                        anewrow.SetTimePeriodNull();
                        anewrow.SetCalcTimePeriodNull();
                    }

                }
                else {
                    // dzien nie jest dniem absencji pracownika

                    TimeSpan totalTimeSpan = TimeSpan.Zero;
                    TimeSpan totalCalcTimeSpan = TimeSpan.Zero;

                    // The begin index is excluded and the end index included, matching the range
                    // used by ProcessFirstAndLastEvents.
                    for (int i = beginDayDefAttPeriodRowIndex + 1;
                        i <= endDayDefAttPeriodRowIndex; i++) {

                        AttendancePeriodsRow attendancePeriodsRow = AttendancePeriods[i];

                        // Hidden rows contribute to neither total nor to fixedAbsenceTime.
                        if (!attendancePeriodsRow.Hide) {
                            if ((attendancePeriodsRow.Flags & 4)
                                == 4) {
                                fixedAbsenceTime +=
                                    attendancePeriodsRow.TimePeriod;
                            }

                            // Rows for which HasSkipFlag is true stay out of both totals.
                            if (!HasSkipFlag(attendancePeriodsRow)) {
                                // TimeSpan.MinValue marks an exit without reserve, written in
                                // ProcessFirstAndLastEvents, so such rows never enter
                                // totalTimeSpan.
                                if (!attendancePeriodsRow.IsTimePeriodNull()
                                    && attendancePeriodsRow.TimePeriod
                                     != TimeSpan.MinValue) {

                                    // Any exception from the outside-work check or the rounding is
                                    // swallowed, and that row is simply not added.
                                    try {

                                        if (!IsOutsideWork(AttendanceTypes,
                                            attendancePeriodsRow.AttendanceTypeID)) {
                                            totalTimeSpan += RoundTimeSpan(
                                                attendancePeriodsRow.TimePeriod);
                                        }
                                    }
                                    catch {
                                    }

                                }

                                // This unbraced if guards only the next block. A to-work row with
                                // a usable CalcTimePeriod loses its AttendanceToWorkTime flag when
                                // its attendance type does not count to work time, so the block at
                                // the next check no longer adds it.
                                if (!attendancePeriodsRow.IsCalcTimePeriodNull()
                                    && attendancePeriodsRow.CalcTimePeriod
                                    != TimeSpan.MinValue)
                                if (attendancePeriodsRow.AttendanceToWorkTime) {

                                    // z bazy danych wyłączamy te wszystkie przerwy, które mają flagę "Czas 2. Dop. wli"
                                    // ale tylko do typu "oczekiwane przerwy"
                                    // po zmianach w bazie danych ta iteracja jest niedostosowana do typu "oczekiwane przerwy"

                                    AttendanceTypesRow attendanceType
                                        = AttendanceTypes.FindByAttendanceTypeID(attendancePeriodsRow.AttendanceTypeID);

                                    if (attendancePeriodsRow.AttendanceToWorkTime && !attendanceType.ToWorkTime) {                                    
                                        attendancePeriodsRow.AttendanceToWorkTime = false;
                                    }

                                }

                                // The row's flag may have been cleared just above, so this
                                // re-reads it rather than reusing the earlier result.
                                if (attendancePeriodsRow.AttendanceToWorkTime) {

                                    try {

                                        int pRoundType = -1;

                                        // Reading a null RoundType column on a typed row throws;
                                        // the empty catch keeps -1, meaning no rounding.
                                        try {
                                            pRoundType = attendancePeriodsRow.RoundType;
                                        }
                                        catch { }


                                        // Example: CalcTimeBegin 08:00 and CalcTimeEnd 16:00 give
                                        // CalcTimePeriod 8:00. Rows with any RoundType keep the
                                        // CalcTimePeriod already written by the precision
                                        // handling.
                                        if (pRoundType == -1) // dodałem to, żeby nie uległy zmianie okresy rozliczane w strefie dynamicznej
                                        attendancePeriodsRow.CalcTimePeriod = attendancePeriodsRow.CalcTimeEnd - attendancePeriodsRow.CalcTimeBegin;

                                        // Only rows with a positive TimePeriod add to the
                                        // calculated total. The rounded value is stored back into
                                        // the row as well.
                                        if (attendancePeriodsRow.TimePeriod > TimeSpan.Zero) {
                                            attendancePeriodsRow.CalcTimePeriod
                                                = RoundTimeSpan(attendancePeriodsRow.CalcTimePeriod);
                                            totalCalcTimeSpan
                                                += attendancePeriodsRow.CalcTimePeriod;
                                        }


                                    }
                                    catch {
                                        // A failure while computing, such as a null CalcTimeBegin
                                        // or CalcTimeEnd (which a typed row reports by throwing),
                                        // zeroes the row's calculated time and adds nothing.
                                        attendancePeriodsRow.CalcTimePeriod
                                            = TimeSpan.Zero;
                                    }
                                }
                            }
                        }
                    }

                    // The summary row is inserted at the first position of the day's range,
                    // pushing every range row down by one. It uses the same flag as the absence
                    // path, so it passes the absence guard and takes the day definition's ID as
                    // its type.
                    AddIn(currentDayDef, currentDayDef.BeginWorkDateTime,
                        flagEmployeeAbsence, beginDayDefAttPeriodRowIndex + 1);

                    AttendancePeriodsRow summaryRow =
                        AttendancePeriods[beginDayDefAttPeriodRowIndex + 1];
                    summaryRow.TimePeriod = totalTimeSpan;
                    summaryRow.CalcTimePeriod = totalCalcTimeSpan;

                    // The limit applies only when a CalcMaxStruct is found and its trim is set;
                    // otherwise calcmax equals the total and nothing is trimmed.
                    CalcMaxStruct cmax = FindCalcMaxStruct(_calcMaxStructList, 1);
                    TimeSpan calcmax = totalCalcTimeSpan;

                    if (cmax != null) {
                        if (cmax.trim) {
                            calcmax = cmax.max;
                        }
                    }

                    // Example: total 9h and cap 8h give summary CalcTimePeriod 8h,
                    // _sums.SumCalcWorkTime 8h and isWorkTrimmed true; total 7h leaves 7h and
                    // false.
                    if (totalCalcTimeSpan <= calcmax) {
                        summaryRow.CalcTimePeriod = totalCalcTimeSpan;
                        isWorkTrimmed = false;
                    }
                    else {
                        summaryRow.CalcTimePeriod = calcmax;


                        // On trimming, the running sum is overwritten with the cap rather than
                        // reduced by the excess.
                        _sums.SumCalcWorkTime = calcmax;

                        isWorkTrimmed = true;
                    }
                }

        }

        /// <summary>
        /// Settles the start and end of one day's range. It handles early entries, precision
        /// rounding, late arrival or missing entry, and the final exit, which may be missing, early
        /// or with closing. It writes the manipulator's updated day back to currentDayDef. It sets
        /// exitwithclose when the last work exit is an exit on duty with closing. notAdded supplies
        /// a replacement first entry when no to-work entry exists.
        /// </summary>
        private void ProcessFirstAndLastEvents(int beginDayDefAttPeriodRowIndex,
            int endDayDefAttPeriodRowIndex,
            ref DayDef currentDayDef, ref bool canNullBeginAttendanceType, 
            AttendanceTypesDataTable dta, out bool exitwithclose, List<EventsRow> notAdded)
        {

            // Set to the InDateTime of each outside-work row met in the precision loops, or of a
            // row whose check throws.
            DateTime minenddt = DateTime.Now;

            OneDayManipulator manipulatorDay = new OneDayManipulator();

            _currentDayDef = currentDayDef;

            // Counts rows inserted into the range by this method, so the event loop and the
            // last-event indexes below can shift by the same amount.
            int logEventsCorrector = 0;
            // Stays false unless the last work exit is an exit with closing.
            exitwithclose = false;

            // pierwszy event type 1 w strefie roboczej
            if (_firstEventToWorkIdx > -1) {
                // ukrywam zbyt wczesne wejścia
                DateTime minbegindt = currentDayDef.GetMinBeginWorkDateTime();                

                // Only rows before the first to-work event are considered; those earlier than the
                // day's minimum begin are hidden and later ignored by the sums.
                for (int i = beginDayDefAttPeriodRowIndex + 1;
                    i < _firstEventToWorkIdx; i++)

                    if (AttendancePeriods[i].InDateTime < minbegindt)
                        AttendancePeriods[i].Hide = true;

                // Walks the range clearing day errors for each row's date until the first row that
                // has a RoundType. The break at the end of the if ends the whole for loop, so only
                // that first rounded row is acted on.
                if (currentDayDef.DayDefinitionsRow.BeginWorkPrecisionEnabled) {

                    for (int i = beginDayDefAttPeriodRowIndex + 1;
                        i <= endDayDefAttPeriodRowIndex; i++) {

                        AttendancePeriodsRow row = AttendancePeriods[i];

                        try {

                            // An exception from the outside-work check is handled the same as an
                            // outside-work row.
                            if (IsOutsideWork(AttendanceTypes, row.AttendanceTypeID))
                                minenddt = row.InDateTime;
                            
                        }
                        catch {
                            minenddt = row.InDateTime;
                        }

                        // ClearDayErrors runs for every row visited, including rows before the
                        // first rounded one.
                        _sums.ClearDayErrors(AttendancePeriods[i].InDateTime.Date, _employeeID);

                        if (!row.IsRoundTypeNull()) {

                            switch ((RoundType)row.RoundType) {
                                case RoundType.BeginUp:
                                    break;
                                case RoundType.BeginDown:
                                    // BeginDown walks backwards from the rounded row to just after
                                    // the begin index. It zeroes every non-null calculated, night
                                    // and holiday period and tags each such row with BeginDown.
                                    for (int j = i - 1;
                                        j > beginDayDefAttPeriodRowIndex; j--) {

                                        AttendancePeriodsRow anotherRow =
                                            AttendancePeriods[j];

                                        if (!anotherRow.IsCalcTimePeriodNull()) {

                                            AttendancePeriods[j].CalcTimePeriod =
                                                TimeSpan.Zero;
                                            AttendancePeriods[j].RoundType
                                                = (int)RoundType.BeginDown;
                                        }
                                        if (!anotherRow.IsNightTimePeriod_ToWorkTimeNull())
                                        {

                                            AttendancePeriods[j].NightTimePeriod_ToWorkTime
                                                = TimeSpan.Zero;
                                            AttendancePeriods[j].RoundType
                                                = (int)RoundType.BeginDown;
                                        }
                                        if (!anotherRow.IsSunAndHolidayPeriod_ToWorkTimeNull()) {

                                            AttendancePeriods[j].SunAndHolidayPeriod_ToWorkTime
                                                = TimeSpan.Zero;
                                            AttendancePeriods[j].RoundType
                                                = (int)RoundType.BeginDown;
                                        }


                                    }
                                    break;
                            }

                            // This break exits the for loop, not the switch.
                            break;
                        }
                    }
                } // from if currentDayDef.DayDefinitionsRow.BeginWorkPrecisionEnabled

                // Unlike the begin pass, this loop does not stop at the first rounded row, so
                // every EndDown row zeroes all rows after it.
                if (currentDayDef.DayDefinitionsRow.EndWorkPrecisionEnabled) {

                    for (int i = beginDayDefAttPeriodRowIndex + 1;
                        i <= endDayDefAttPeriodRowIndex; i++) {

                        AttendancePeriodsRow row = AttendancePeriods[i];

                        try {

                            if (IsOutsideWork(AttendanceTypes, row.AttendanceTypeID))
                                minenddt = row.InDateTime;
                        }
                        catch {
                            minenddt = row.InDateTime;
                        }
                        _sums.ClearDayErrors(AttendancePeriods[i].InDateTime.Date, _employeeID);

                        // The unbraced switch belongs to this if, so rows with a null RoundType
                        // only get their errors cleared.
                        if (!row.IsRoundTypeNull())
                        switch ((RoundType)row.RoundType) {
                            case RoundType.EndUp:
                                break;
                            // EndDown mirrors BeginDown, but walks forward from the rounded row.
                            case RoundType.EndDown:

                                // The loop runs through the end index, so the row at
                                // endDayDefAttPeriodRowIndex itself is zeroed by EndDown too.
                                for (int j = i + 1;
                                    j <= endDayDefAttPeriodRowIndex; j++) {

                                    AttendancePeriodsRow anotherRow =
                                        AttendancePeriods[j];

                                    if (!anotherRow.IsCalcTimePeriodNull()) {

                                        AttendancePeriods[j].CalcTimePeriod =
                                            TimeSpan.Zero;
                                        AttendancePeriods[j].RoundType =
                                            (int)RoundType.EndDown;
                                    }
                                    if (!anotherRow.IsNightTimePeriod_ToWorkTimeNull()) {

                                        AttendancePeriods[j].NightTimePeriod_ToWorkTime =
                                            TimeSpan.Zero;
                                        AttendancePeriods[j].RoundType =
                                            (int)RoundType.EndDown;
                                    }

                                    if (
                                        !anotherRow.IsSunAndHolidayPeriod_ToWorkTimeNull()
                                        ) {

                                            AttendancePeriods[j].SunAndHolidayPeriod_ToWorkTime =
                                                TimeSpan.Zero;
                                            AttendancePeriods[j].RoundType =
                                                (int)RoundType.EndDown;
                                        }


                                }
                                break;
                        }
                    }

                }  // from if currentDayDef.DayDefinitionsRow.EndWorkPrecisionEnabled

                // tryb pracownik utracił opóźnienie

                if (currentDayDef.DayDefinitionsRow.WorkingTimeType
                    == DayDefinitionsDataTable.TypePrimary) {

                    // The expected start is FinalBeginWorkDateTime, falling back to
                    // BeginWorkDateTime when it is null.
                    DateTime? computedBeginWorkDateTime
                        = currentDayDef.FinalBeginWorkDateTime;
                    if (!computedBeginWorkDateTime.HasValue)
                        computedBeginWorkDateTime =
                            currentDayDef.BeginWorkDateTime;

                    // epawbp keeps a reference to the original entry row. After the insert below,
                    // the index _firstEventToWorkIdx points at the new delay row instead.
                    AttendancePeriodsRow epawbp = AttendancePeriods[_firstEventToWorkIdx];
                    if (epawbp.InDateTime > computedBeginWorkDateTime) {

                        // The delay row is inserted in front of the late entry, unless the day is
                        // an absence day, and the corrector is raised.
                        AddDelayEntry(currentDayDef, epawbp.InDateTime,
                            _firstEventToWorkIdx);
                        logEventsCorrector++;

                        // przerobka na prawdziwe dane 
                        // - liczenie spoznienia od RozpoczeciePracyOd do godziny wejścia

                        TimeSpan delayTime = epawbp.InDateTime -
                            computedBeginWorkDateTime.Value;

                        AttendancePeriods[_firstEventToWorkIdx].TimePeriod =
                            delayTime;
                        AttendancePeriods[_firstEventToWorkIdx].LateComing =
                            delayTime;

                        _sums.AddToDelay(delayTime);

                    }

                }
            }
            else {

                // tryb pracownik utracił opóźnienie - zdarzenia wejścia na zewnątrz okna Praca od do

                int firstRowBeginningDayDef = -1;

                // With no to-work entry, the first visible row at or after BeginWorkDateTime
                // becomes the place for the missing or replacement entry. If none exists, the
                // first row of the range is used.
                for (int i = beginDayDefAttPeriodRowIndex + 1;
                    i <= endDayDefAttPeriodRowIndex; i++) {

                    AttendancePeriodsRow epafdd = AttendancePeriods[i];

                    if (!epafdd.Hide && epafdd.InDateTime >=
                        currentDayDef.BeginWorkDateTime) {

                        // potencjalny poczatek pracy - pierwsze rejestrowane wejscie,
                        // ktore jest rozpoczyna pierwsza strefe pracowniczą.

                        firstRowBeginningDayDef = i;
                        break;
                    }
                }

                if (firstRowBeginningDayDef == -1)
                    firstRowBeginningDayDef = beginDayDefAttPeriodRowIndex + 1;

                // With no pending events, a missing-entry row dated at BeginWorkDateTime is
                // inserted. The error is then recorded for the date of the row now at that index,
                // which is the inserted row.
                if (notAdded.Count == 0) {

                    AddEnterNAError(currentDayDef, firstRowBeginningDayDef); // dodaje zdarzenie "Brak wejścia" do pierwszego pustego wiersza
                    _sums.InsertNoEntryError(AttendancePeriods[firstRowBeginningDayDef].InDateTime.Date, _employeeID);
                    logEventsCorrector++;

                } else {

                    // Otherwise, the first pending event is inserted as the entry row. UpdateOut
                    // then stamps it with the first row of the AttendanceTypes table.
                    AddIn(notAdded[0], currentDayDef, firstRowBeginningDayDef);
                    
                    AttendancePeriodsRow row = AttendancePeriods[firstRowBeginningDayDef];
                    UpdateOut(row, notAdded[0], currentDayDef,
                        AttendanceTypes[0]);

                    logEventsCorrector++;
                }

            }

            // Gets one value per exit-with-closing row: the summed length of unpaid breaks
            // starting later that day. Only the largest value is later subtracted.
            List<TimeSpan> listOfBreakAdjustments = new List<TimeSpan>();
            DateTime eventTime = DateTime.MinValue;

            // The upper bound is widened by logEventsCorrector so rows pushed down by the inserts
            // are still visited.
            for (int i = beginDayDefAttPeriodRowIndex + 1;
                i <= (endDayDefAttPeriodRowIndex + logEventsCorrector); i++) {

                // Any failure on a row, such as a null column, skips that row's description
                // entirely.
                try {
                    AttendancePeriodsRow attendancePeriodsRow
                        = AttendancePeriods[i];

                    int attendancePeriodTypeID = -1;
                    eventTime = attendancePeriodsRow.InDateTime;

                    attendancePeriodTypeID = attendancePeriodsRow.AttendanceTypeID;

                    bool isExit = IsExitAttendanceType(dta, attendancePeriodTypeID);
                    bool isEnter = IsEnterAttendanceType(dta, attendancePeriodTypeID);
                    bool isExitOnDutyWithClosing
                        = IsExitOnDutyWithClosingAttendanceType(dta, attendancePeriodTypeID);

                    // When an exit with closing falls on a break's begin or end (same hour and
                    // minute), the time given to the manipulator moves one minute later. The row's
                    // own InDateTime is left unchanged.
                    if (isExitOnDutyWithClosing) {

                        if (currentDayDef.Breaks != null) {

                            TimeSpan brToSubtract = TimeSpan.Zero;

                            if (AnyBreakOverlapswithExitWithClose(dta, currentDayDef.Breaks, attendancePeriodsRow.InDateTime, ref brToSubtract)) {
                                eventTime = AttendancePeriods[i].InDateTime.AddMinutes(1);
                            }

                            listOfBreakAdjustments.Add(brToSubtract);

                        }

                    }

                    String attendanceName = attendancePeriodsRow.AttendanceName;

                    // The last argument is false only for the row at the original, uncorrected end
                    // index.
                    manipulatorDay.AddAttendanceDescription(attendancePeriodTypeID,
                        attendanceName, eventTime, eventTime,
                        isExit, isEnter, isExitOnDutyWithClosing, (i != endDayDefAttPeriodRowIndex));


                    // to dodaje do aktywności sztuczne wyjście
                    if (isEnter) {
                        // Only an entry sitting at the original end index gets the artificial
                        // exit. A null CalcTimeBegin or CalcTimeEnd throws, and the artificial
                        // exit is skipped.
                        if (i == endDayDefAttPeriodRowIndex) {
                            try {
                                manipulatorDay.AddAttendanceDescription(2,
                                    "Poza pracą",
                                    attendancePeriodsRow.CalcTimeBegin,
                                    attendancePeriodsRow.CalcTimeEnd, true,
                                    false, false, false);
                            }
                            catch {
                            }
                        }
                    }

                }
                catch {
                }

            }

            // The manipulator works on the day, and its possibly changed DayDefinition flows back
            // to the caller through the ref parameter and to _currentDayDef.
            manipulatorDay.DayDefinition = currentDayDef;

            manipulatorDay.UpdateDateOuts();
            manipulatorDay.UpdateNightTimes();

            currentDayDef = manipulatorDay.DayDefinition;

            _currentDayDef = currentDayDef;

            int firsteventidx = -1;
            // Every row in the uncorrected range gets BeginHour set to the manipulator's first
            // entry date. If none exists (MinValue), it gets eventTime, the time of the last row
            // described in the loop above, possibly shifted by one minute.
            DateTime dtfirstevent = manipulatorDay.GetFirstEntryDate(ref firsteventidx);

            for (int i = beginDayDefAttPeriodRowIndex + 1; 
                i <= endDayDefAttPeriodRowIndex; i++) {

                if (dtfirstevent != DateTime.MinValue)
                    AttendancePeriods[i].BeginHour = dtfirstevent;
                else
                    AttendancePeriods[i].BeginHour = eventTime;

            }

            // ostatni event type 1 - koniec pracy
            #region ostatni event type 1 - koniec pracy

            if (_lastEventIdx > -1) {

                // Example: one delay row inserted moves _lastEventIdx from 20 to 21;
                // _lastEventExitIdx moves only when it is set.
                if (logEventsCorrector > 0) { // jeżeli dodałem zdarzenia, aby wszystko rozliczyło, to przesunąć indexy
                    _lastEventIdx += logEventsCorrector;
                    if (_lastEventExitIdx > -1) _lastEventExitIdx += logEventsCorrector;
                    endDayDefAttPeriodRowIndex += logEventsCorrector;
                }

                int firsteventwithcloseidx = -1;
                // firsteventwithcloseidx is relative to the first row of the range. Example: begin
                // index 10 and relative 3 give absolute row 14, and both last indexes are set to
                // 14.
                manipulatorDay.GetFirstExitWithClose(ref firsteventwithcloseidx);

                if (firsteventwithcloseidx != -1) {
                    int diff = _lastEventIdx - (beginDayDefAttPeriodRowIndex + 1 + firsteventwithcloseidx);
                    _lastEventIdx -= diff;
                    _lastEventExitIdx = _lastEventIdx;
                }

                AttendancePeriodsRow attendancePeriodsRow
                    = AttendancePeriods[_lastEventIdx];

                // Reading a null AttendanceToWorkTime throws; the catch stores false so later
                // reads succeed.
                bool toWorkTime = false;
                try {
                    toWorkTime = attendancePeriodsRow.AttendanceToWorkTime;
                }
                catch {                    
                    attendancePeriodsRow.AttendanceToWorkTime = false;
                }
                // wyjście z pracownikiem
                if (toWorkTime) {

                    bool isExitOnDutyWithClosing = false;

                    if (IsExitOnDutyWithClosingAttendanceType(dta, attendancePeriodsRow.AttendanceTypeID)) {
                        isExitOnDutyWithClosing = true;
                    }

                    // For an ordinary exit, the limit is the day's maximum end. For an exit with
                    // closing on an unlimited or shifted day, it is the first work entry plus the
                    // day's work time, e.g. 07:00 + 8h = 15:00. A BeginUp rounding moves the start
                    // to the next row's time. Other days use EndWorkDateTime.
                    DateTime maxendwdt;

                    if (isExitOnDutyWithClosing == false) {
                        maxendwdt = currentDayDef.GetMaxEndWorkDateTime();
                    }
                    else
                        if (currentDayDef.IsUnlimited() || currentDayDef.IsShifted()) {

                            TimeSpan plt = (TimeSpan)currentDayDef.GetDayWorkTime();
                            DateTime begindt = AttendancePeriods[_firstEventToWorkIdx].InDateTime;

                            if (!AttendancePeriods[_firstEventToWorkIdx].IsRoundTypeNull())
                                if (AttendancePeriods[_firstEventToWorkIdx].RoundType == (int)RoundType.BeginUp)
                                {
                                    begindt = AttendancePeriods[_firstEventToWorkIdx + 1].InDateTime;

                                }
                            maxendwdt = begindt + plt;

                        }
                        else {
                            maxendwdt = currentDayDef.EndWorkDateTime;
                        }


                    canNullBeginAttendanceType = true;

                    // prle is the last exit row, after the shifts above.
                    AttendancePeriodsRow prle = AttendancePeriods[_lastEventExitIdx];

                    if (isExitOnDutyWithClosing == false)  // wyjscie bez rezerwy
                    {

                        // MinValue marks the open period, so AddSumsToDay leaves this row out of
                        // both totals.
                        prle.TimePeriod = TimeSpan.MinValue;
                        prle.CalcTimePeriod = TimeSpan.MinValue;
                    }
                    else // wyjscie z rezerwą
                    {

                        // Example: CalcTimeBegin 14:00, limit 15:00 and a largest unpaid-break
                        // adjustment of 15 min give TimePeriod 1h, CalcTimePeriod 45 min and
                        // CalcTimeEnd 14:45. A null CalcTimeBegin throws; the catch then measures
                        // from InDateTime and stores it as CalcTimeBegin.
                        try {
                            prle.TimePeriod = maxendwdt - prle.CalcTimeBegin;
                            prle.CalcTimePeriod = prle.TimePeriod - GetMaxBreakTimeToSubtract(listOfBreakAdjustments);
                        }
                        catch {

                            // TimeBegin == null
                            prle.TimePeriod = maxendwdt - prle.InDateTime;
                            prle.CalcTimeBegin = prle.InDateTime;
                        }

                        if (prle.TimePeriod < TimeSpan.Zero) prle.TimePeriod = TimeSpan.Zero; // prevent negative
                        prle.CalcTimeEnd = maxendwdt - GetMaxBreakTimeToSubtract(listOfBreakAdjustments);

                        // On the catch path CalcTimePeriod may still be null, so it is taken from
                        // TimePeriod; it is then capped at TimePeriod.
                        if (prle.IsCalcTimePeriodNull())
                            prle.CalcTimePeriod = prle.TimePeriod;

                        if (prle.TimePeriod < prle.CalcTimePeriod)
                            prle.CalcTimePeriod = prle.TimePeriod;

                    }

                    // pokazuję zdarzenia wychodzenia po dacie, gdy wyjscie po zakonczeniu dnia pracy

                    DateTime endwdt = currentDayDef.EndWorkDateTime;

                    // For an exit later than the planned end, the missing-exit row uses
                    // FinalEndWorkDateTime when that has a value.
                    if (prle.InDateTime > currentDayDef.EndWorkDateTime) {

                        DateTime? finalEndWork = currentDayDef.FinalEndWorkDateTime;

                        if (finalEndWork.HasValue)
                            endwdt = (DateTime)finalEndWork;

                    }

                    // Rows after the last exit, up to the corrected end index, are hidden.
                    for (int i = endDayDefAttPeriodRowIndex;
                        i > _lastEventExitIdx; i--)
                        AttendancePeriods[i].Hide = true;

                    // An ordinary last exit gets a missing-exit row right after the last event,
                    // and an error dated at the exit time.
                    if (isExitOnDutyWithClosing == false) {
                        AddExitNAError(currentDayDef, endwdt,
                            _lastEventIdx + 1);
                        _sums.InsertNoExitError(prle.InDateTime, _employeeID);

                    }
                    else {
                        // An exit with closing instead sets the out flag and marks the row with
                        // flagExitWithClose.
                        exitwithclose = true;
                        prle.Flags |= flagExitWithClose;
                    }

                }

                else  // wyjscie bez pracownika
                    #region wyjscie bez pracownika
                {
                    canNullBeginAttendanceType = true;

                    if (_lastEventExitIdx > -1)
                    {

                        // A last exit flagged flagToClose moves the index to the next row, but
                        // never past the end of the table.
                        if ((AttendancePeriods[_lastEventExitIdx].Flags & flagToClose)
                            == flagToClose)
                            if (_lastEventExitIdx < (AttendancePeriods.Count - 1)) {
                                _lastEventExitIdx++;
                            }

                        if ((AttendancePeriods[_lastEventExitIdx].Flags & flagToCloseNew)
                            == flagToCloseNew) {


                            // przeniesione zostaje wszystko co do wyjścia, poza godziną zdarzenia

                            // jeżeli ostatni wierzsz poza pracownikiem jest pusty
                            if (_lastEventExitIdx + 1 < AttendancePeriods.Count) {
                                // Type, colour and name come from the next row only if that row
                                // does not count as work time; InDateTime is kept.
                                if (!AttendancePeriods[_lastEventExitIdx + 1].AttendanceToWorkTime) {
                                    AttendancePeriods[_lastEventExitIdx].AttendanceTypeID =
                                        AttendancePeriods[_lastEventExitIdx + 1].AttendanceTypeID;
                                    AttendancePeriods[_lastEventExitIdx].AttendanceColor =
                                        AttendancePeriods[_lastEventExitIdx + 1].AttendanceColor;
                                    AttendancePeriods[_lastEventExitIdx].AttendanceName =
                                        AttendancePeriods[_lastEventExitIdx + 1].AttendanceName;
                                }

                            }


                        }

                        // Widening the end index to the table's last row hides every row after the
                        // last exit, including rows past this day's range.
                        endDayDefAttPeriodRowIndex = AttendancePeriods.Count - 1;

                        for (int i = endDayDefAttPeriodRowIndex;
                            (i > _lastEventExitIdx); i--) {
                            try {
                                AttendancePeriods[i].Hide = true;
                            }
                            catch {
                                // wyjatek wylatuje podczas wyliczaniu spoznien gdy nie ma wejscia
                            }
                        }

                        _lastEventIdx = _lastEventExitIdx;  // zmienne używane dalej wskazują w AttendancePeriods index danych type 0 LastEvent...
                        attendancePeriodsRow = AttendancePeriods[_lastEventIdx];
                    }

                    // For WorkingTimeType 1 the end is taken one second later. An exit at or after
                    // the end makes ts zero.
                    DateTime? enddt = currentDayDef.EndWorkDateTime;

                    if (currentDayDef.DayDefinitionsRow.WorkingTimeType == 1) {

                        enddt = currentDayDef.EndWorkDateTime.AddSeconds(1);

                    }

                    if (attendancePeriodsRow.InDateTime > enddt.Value)
                        enddt = attendancePeriodsRow.InDateTime;

                    TimeSpan ts = enddt.Value - attendancePeriodsRow.InDateTime;

                    // Example: end 16:00 and exit 15:30 give TimePeriod 00:30. For other cases,
                    // all four period columns are nulled.
                    if (currentDayDef.DayDefinitionsRow.WorkingTimeType
                        == DayDefinitionsDataTable.TypePrimary
                        && ts > TimeSpan.Zero) {
                        attendancePeriodsRow.TimePeriod = ts;
                    }
                    else {

                            attendancePeriodsRow.SetTimePeriodNull();
                            attendancePeriodsRow.SetCalcTimePeriodNull();
                            attendancePeriodsRow.SetSunAndHolidayPeriod_ToWorkTimeNull();
                            attendancePeriodsRow.SetNightTimePeriod_ToWorkTimeNull();

                        }

                    if (currentDayDef.DayDefinitionsRow.WorkingTimeType
                        == DayDefinitionsDataTable.TypePrimary) {

                        // Despite its name, this holds the earlier-end time, falling back to
                        // EndWorkDateTime. An exit before it counts as an early departure.
                        DateTime? computedBeginWorkDateTime
                            = currentDayDef.EarlierEndWorkDateTime;
                        if (!computedBeginWorkDateTime.HasValue)
                            computedBeginWorkDateTime = currentDayDef.EndWorkDateTime;

                        if (attendancePeriodsRow.InDateTime <
                            computedBeginWorkDateTime) {

                            // A last row that does not count as work time gets zero durations
                            // instead of the remaining time set above.
                            if (!attendancePeriodsRow.AttendanceToWorkTime) {
                                attendancePeriodsRow.TimePeriod =
                                    TimeSpan.Zero;
                                attendancePeriodsRow.CalcTimePeriod =
                                   TimeSpan.Zero;
                            }



                            DateTime lastExitDt = DateTime.Now;

                            int ccindex = 0;
                            try {
                                lastExitDt = manipulatorDay.GetLastExitDate(ref ccindex);
                            }
                            catch {
                            }

                            // ccindex comes back relative to the first row of the range; the
                            // conversion makes it absolute and moves one row past the last exit,
                            // where the new row goes.
                            ccindex = beginDayDefAttPeriodRowIndex + 1 + ccindex + 1;

                            if (lastExitDt > DateTime.MinValue) {
                                // After the insert, AttendancePeriods[ccindex] is the new
                                // earlier-exit row. Example: end 16:00 and last exit 15:20 give
                                // 00:40 on that row, on the last event row and in the sums.
                                AddEarlierExit(currentDayDef, lastExitDt, ccindex);

                                ts = computedBeginWorkDateTime.Value - lastExitDt;
                                AttendancePeriods[ccindex].TimePeriod = ts;
                                AttendancePeriods[ccindex].EarlierExit = ts;

                                attendancePeriodsRow.EarlierExit = ts;

                                _sums.AddToEarlierExits(ts);

                            }
                            else {
                                // When the manipulator reports no exit (MinValue), a missing-exit
                                // row is inserted after the last event instead.
                                AddExitNAError(currentDayDef,
                                    attendancePeriodsRow.InDateTime,
                                    _lastEventIdx + 1);
                            }

                        }

                    }

                }
                #endregion
            }

            #endregion        
        }

        /// <summary>
        /// Returns the largest adjustment, or zero for an empty list; e.g. 10, 30 and 15 minutes
        /// give 30.
        /// </summary>
        private TimeSpan GetMaxBreakTimeToSubtract(List<TimeSpan> list) {

            TimeSpan max = TimeSpan.Zero;

            foreach (var item in list) {
                if (item > max) max = item;
            }
            
            return max;
        }

        /// <summary>
        /// Returns true when any break begins or ends at the same hour and minute as dateTime;
        /// seconds and dates are ignored. It also adds to brTimeToSubtract the length of each
        /// unpaid break that begins later in the day. A break across midnight, such as 22:00 to
        /// 06:00, counts as -16h + 24h = 8h.
        /// </summary>
        private bool AnyBreakOverlapswithExitWithClose(AttendanceTypesDataTable dta, List<DayDefinitionPeriodsRow> breaks, DateTime dateTime, ref TimeSpan brTimeToSubtract) {

            bool prop = false;

            foreach (DayDefinitionPeriodsRow br in breaks) {
                if (br.BeginPeriod.Hour == dateTime.Hour && br.BeginPeriod.Minute == dateTime.Minute) {
                    prop = true;
                }
                if (br.EndPeriod.Hour == dateTime.Hour && br.EndPeriod.Minute == dateTime.Minute) {
                    prop = true;
                }

                if (br.BeginPeriod.TimeOfDay > dateTime.TimeOfDay) {
                    if (!IsPayable(dta, br.AttendanceTypeID)) {
                        TimeSpan brLength = br.EndPeriod.TimeOfDay - br.BeginPeriod.TimeOfDay;
                        brTimeToSubtract += brLength < TimeSpan.Zero ? brLength + TimeSpan.FromDays(1) : brLength;
                    }
                }
            }

            return prop;
        }

        /// <summary>
        /// Inserts a row carrying only flagExitWithClose at the given index.
        /// </summary>
        private void AddExitWithCloseFlag(DayDef dayDef, DateTime dateTime,
            int insertAtIndex) {

            AddIn(dayDef, dateTime, flagExitWithClose, insertAtIndex);
        }

        /// <summary>
        /// Closes an open period at the event's time. For a to-work type, it also clips the period
        /// to the day's minimum begin and maximum end for the calculated columns. Example: in
        /// 06:30, out 15:30, window 07:00 to 15:00 give TimePeriod 9h, CalcTimePeriod 8h,
        /// CalcTimeBegin 07:00 and CalcTimeEnd 15:00. A null type does nothing.
        /// </summary>
        private void CloseAttendancePeriod(AttendanceTypesRow currentBeginAttendanceType,
            AttendancePeriodsRow lastBeginAttendancePeriodRow,
            DayDef currentDayDef, EventsRow eventRow) {

            if (currentBeginAttendanceType != null) {

                DateTime begtime = lastBeginAttendancePeriodRow.InDateTime;
                DateTime endtime = eventRow.DateTime;

                TimeSpan periodTimeSpan = eventRow.DateTime -
                        lastBeginAttendancePeriodRow.InDateTime;

                lastBeginAttendancePeriodRow.TimePeriod = periodTimeSpan;

                if (currentBeginAttendanceType.ToWorkTime) {

                    DateTime minbegindt = currentDayDef.GetMinBeginWorkDateTime();

                    if (lastBeginAttendancePeriodRow.InDateTime <
                        minbegindt) {

                        // A period lying wholly before the minimum begin resets
                        // _firstEventToWorkIdx and returns. TimePeriod is already set, but
                        // UpdateOut is not called and the day is not marked used.
                        if (eventRow.DateTime < minbegindt) {

                            _firstEventToWorkIdx = -1;
                            return;
                        }

                        periodTimeSpan -= minbegindt -
                            lastBeginAttendancePeriodRow.InDateTime;

                        begtime = minbegindt;

                    }

                    DateTime maxenddt = currentDayDef.GetMaxEndWorkDateTime();

                    if (eventRow.DateTime > maxenddt) {
                        // A period starting after the maximum end returns early in the same way,
                        // with only TimePeriod written.
                        if (lastBeginAttendancePeriodRow.InDateTime >
                            maxenddt) {

                            return;
                        }

                        periodTimeSpan -= eventRow.DateTime - maxenddt;

                        endtime = maxenddt;

                    }

                    lastBeginAttendancePeriodRow.CalcTimePeriod =
                        periodTimeSpan;

                    lastBeginAttendancePeriodRow.CalcTimeBegin = begtime;
                    lastBeginAttendancePeriodRow.CalcTimeEnd = endtime;

                }

                UpdateOut(lastBeginAttendancePeriodRow, eventRow,
                    currentDayDef, currentBeginAttendanceType);

                // The day is marked used only after a complete close.
                currentDayDef.Used = true;

            } //if(currentBeginAttendanceType != null)
        }

        /// <summary>
        /// Appends the event as a new row at the end of the table.
        /// </summary>
        private void AddIn(EventsRow row, DayDef dayDef) {
            AddIn(row, dayDef, -1);
        }

        private void AddIn(EventsRow row, DayDef dayDef, int instertAtIndex) {
            
            AttendancePeriodsRow eer =
                AttendancePeriods.NewAttendancePeriodsRow();

            eer.InDateTime = row.DateTime;

            // Details of the event's source (control point, event type, edit flag, ID) are copied
            // only for events whose Param is not begin work, break or overtime. A missing control
            // point name shows as "?".
            if (!((row.Param == BEGIN_WORK)
                    || (row.Param == BEGIN_BREAK || row.Param == END_BREAK)
                    || (row.Param == BEGIN_OVERTIME || row.Param == END_OVERTIME)
                )) {

                eer.InControlPointID = row.ControlPointID;

                if (row.IsControlPointNameNull())
                    eer.InControlPointName = "?";
                else
                    eer.InControlPointName = row.ControlPointName;

                eer.InEventTypeID = row.EventTypeID;
                eer.InEventTypeName = row.EventTypeName;

                eer.InEdited = row.Edited;
                eer.InEventID = row.EventID;
            }

            if (dayDef != null) {
                eer.DayDefinitionID = dayDef.DayDefinitionID;
                eer.DayDefinitionColor = dayDef.DayDefinitionsRow.Color;
            }

            // On an absence day the row is hidden. Without a day, IsEmployeeAbsence decides from
            // the row's time.
            if (dayDef != null) {
                if (dayDef.EmployeeAbsence) eer.Hide = true;
            }
            else {

                EmployeeAbsencesRow absence;
                eer.Hide = IsEmployeeAbsence(eer.InDateTime, out absence);
            }

            if (instertAtIndex == -1)
                AttendancePeriods.AddAttendancePeriodsRow(eer);
            else
                AttendancePeriods.Rows.InsertAt(eer, instertAtIndex);


        }


        /// <summary>
        /// Copies the closing type's identity, colour, period type and work-time flag onto the row.
        /// On an absence day, it hides the row unless the event's Param is end work, break or
        /// overtime; a null event hides nothing.
        /// </summary>
        private void UpdateOut(AttendancePeriodsRow eer, EventsRow row, DayDef dayDef,
            AttendanceTypesRow currentBeginAttendanceType) {

            if (currentBeginAttendanceType != null) {
                eer.AttendanceTypeID = currentBeginAttendanceType.AttendanceTypeID;
                eer.AttendanceName = currentBeginAttendanceType.Name;
                eer.AttendanceColor = currentBeginAttendanceType.Color;
                eer.AttendancePeriodType = currentBeginAttendanceType.PeriodType;
                eer.AttendanceToWorkTime = currentBeginAttendanceType.ToWorkTime;
            }

            if (row != null && !((row.Param == END_WORK)
                    || (row.Param == BEGIN_BREAK || row.Param == END_BREAK)
                    || (row.Param == BEGIN_OVERTIME || row.Param == END_OVERTIME)
                )) {
                // hide if absence
                if (dayDef != null && dayDef.EmployeeAbsence) eer.Hide = true;
            }
        }

        /// <summary>
        /// Hides rows from the end of the table backwards until the first one earlier than the day
        /// definition's begin. It then appends a row with flags 3 at BeginWorkDateTime.
        /// </summary>
        private void InsertAbsence(DayDef dayDef) {

            for (int i = AttendancePeriods.Count - 1; i >= 0; i--) {
                if (AttendancePeriods[i].InDateTime < dayDef.BeginDayDefinitionDateTime) {
                    break;
                }
                AttendancePeriods[i].Hide = true;
            }
            
            AddIn(dayDef, dayDef.BeginWorkDateTime, 3, -1);

        }

        /// <summary>
        /// These helpers insert a marker row through the flags overload of AddIn. On an absence
        /// day, that overload drops any non-absence flag, so nothing is inserted and no index
        /// shifts.
        /// </summary>
        private void AddEnterNAError(DayDef dayDef, int insertAtIndex) {
            AddIn(dayDef, dayDef.BeginWorkDateTime, flagEnterNA, insertAtIndex);
        }

        private void AddExitNAError(DayDef dayDef, DateTime dateTime,
            int insertAtIndex) {

            AddIn(dayDef, dateTime, flagExitNA, insertAtIndex);

        }

        private void AddDelayEntry(DayDef dayDef, DateTime dateTime,
            int insertAtIndex) {

            AddIn(dayDef, dateTime, flagDelayEntry, insertAtIndex);

        }

        private void AddEarlierExit(DayDef dayDef, DateTime dateTime,
            int insertAtIndex) {

            AddIn(dayDef, dateTime, flagEarlierExit, insertAtIndex);
        }

        private void AddRoundedTime(DayDef dayDef, DateTime dateTime,
            int insertAtIndex) {

            AddIn(dayDef, dateTime, flagRoundedTime, insertAtIndex);
        }

        /// <summary>
        /// Appends a row with no day definition. Both arguments false give Flags 0.
        /// </summary>
        private void AddConstraintWarning(DateTime dateTime,
            bool min, bool max) {
            int flags = 0;

            if (min) flags |= flagConstraintTimeWorkMin;
            if (max) flags |= flagConstraintTimeWorkMax;

            AddIn(null, dateTime, flags, -1);
        }

        /// <summary>
        /// Creates a marker row at dateTime with the given flags, appending it for index -1 or
        /// inserting it otherwise. Rows with the absence flag need a non-null dayDef, because their
        /// type and colour come from it.
        /// </summary>
        private void AddIn(DayDef dayDef, DateTime dateTime, int flags
            , int insertAtIndex) {

            // zapobiega dodaniu wiersza w dniu absencji pracownika, jeżeli nie jest to wiersz absencji
            bool isglob = (flags & flagEmployeeAbsence) == flagEmployeeAbsence;
            if (dayDef != null && dayDef.EmployeeAbsence && !isglob) return;

            var AttendancePeriodsRow = AttendancePeriods.NewAttendancePeriodsRow();
            AttendancePeriodsRow.InDateTime = dateTime;
            AttendancePeriodsRow.InEdited = false;

            if (dayDef != null)
                AttendancePeriodsRow.DayDefinitionID = dayDef.DayDefinitionID;

            AttendancePeriodsRow.Flags = flags;

            if (isglob) {

                AttendancePeriodsRow.AttendanceTypeID =
                        dayDef.DayDefinitionID;
                AttendancePeriodsRow.AttendanceColor =
                    dayDef.DayDefinitionsRow.Color;

                // The calendar is matched on month and day only. The first match marks the row
                // edited and copies Custom1 into Comment.
                DataRow[] rows = EmployeeCalendarDays.Select(
                    string.Format("[Month]={0} AND [Day]={1}", dateTime.Month, dateTime.Day)
                );

                if (rows.Length > 0) {
                    AttendancePeriodsRow.InEdited = true;

                    EmployeeCalendarDaysRow rrr = (EmployeeCalendarDaysRow)rows[0];
                    if (!rrr.IsCustom1Null())
                        AttendancePeriodsRow.Comment = rrr.Custom1;
                }
            }
            // For rows with bit 2 set, BeginHour is copied from the nearest row before the insert
            // position that has a non-MinValue BeginHour. The search starts at the row about to be
            // pushed down, never checks index 0, and skips rows that throw. For index -1 the loop
            // does not run.
            if ((flags & 2) == 2) {

                int aaaindex = insertAtIndex;
                DateTime rrrtime = DateTime.MinValue;

                for (aaaindex = insertAtIndex; aaaindex > 0; aaaindex--) {
                    try {
                        rrrtime = AttendancePeriods[aaaindex].BeginHour;
                        AttendancePeriodsRow.BeginHour = rrrtime;

                        if (rrrtime != DateTime.MinValue) break;
                    }
                    catch { }
                }


            }


            if (insertAtIndex == -1)
                AttendancePeriods.AddAttendancePeriodsRow(AttendancePeriodsRow);
            else
                AttendancePeriods.Rows.InsertAt(AttendancePeriodsRow, insertAtIndex);

        }
    }

}
