/*
 * Turns a calendar's day definitions into timed boundary events for an attendance calculation, as
 * part of a partial dataset class. AddCalDayToEvents drives the work. For each non-free day it
 * builds DayDef windows, either straight from the definition or, for W2 rows, fitted around entry
 * and exit punches found by the CheckFor* searches. It then appends them to DayDefs and emits
 * events through AddEvent. The shared _calendarsDayUsed list records which dates are claimed and
 * which A, B, C, X, Y and Z records exist, which gates W2 events per date. lastDayDef, passed by
 * ref, carries the previous window between calls so overlaps can be split or rejected.
 */
namespace Dratara.TimeAndAttendance.DataSets {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Dratara.Rcl;
    using Dratara.TimeAndAttendance.Calculations;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CalcAttendancesDataSet : DataSet {

        /// <summary>
        /// Builds the DayDef windows for one calendar day into a local list, then walks that list
        /// emitting events and appending to DayDefs. Non-W2 rows get a single window from the
        /// definition dated _year/month/day. W2 rows try, in order, a window fitted from the first
        /// entry, a window fitted from the last exit, a plain first-shift window, and finally a
        /// generic fallback, each only while the date dt is not yet claimed. Windows wholly outside
        /// fromDateTime..toDateTime end the method early.
        /// </summary>
        private void AddCalDayToEvents(DateTime fromDateTime, DateTime toDateTime, ref DayDef lastDayDef, int month, int day, int calID, DayDefinitionsRow ddr, DateTime dt, EventsDataTable evts, System.Data.OleDb.OleDbConnection dbcon) {
            List<DayDef> dayDefs = new List<DayDef>();

            DateTime firstEntry = DateTime.MinValue;
            DateTime beginWorkL = DateTime.MinValue;
            DateTime excessT = DateTime.MinValue;
            // Free days only register dt in _freeDays; no window and no event is produced, and
            // lastDayDef is left untouched.
            if (ddr.DayType == (short)DayType.Free) {
                _freeDays.Add(dt);
                return;
            }

            // Dated from _year, month and day rather than from dt; the W2 branches below rebuild
            // it from other dates.
            DayDef newDayDef = new DayDef(_year, month, day, ddr);
            if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                dayDefs.Add(newDayDef);
            } else {
                bool employeeAbsenceProcessed = false;
                EmployeeAbsencesRow EARow;
                // An absence skips the punch search entirely; the date stays unclaimed here, so
                // the fallback block further down builds the window.
                if (IsEmployeeAbsence(dt, out EARow)) {
                    newDayDef = new DayDef(dt.Year, dt.Month, dt.Day, ddr);
                    employeeAbsenceProcessed = true;
                }
                if (!employeeAbsenceProcessed) {
                    // Returns the first entry punch on or after dt's date that no DayUsed already
                    // contains, or DateTime.MinValue. With no punch, the DayDef below is built on
                    // 1 January of year 1.
                    firstEntry = CheckForFirstEntryInPhysicalDay(evts, dt, newDayDef, dbcon);
                    newDayDef = new DayDef(firstEntry.Year, firstEntry.Month, firstEntry.Day, ddr);
                    DateTime beginDayDefinitionDateTime = DateTime.MinValue;
                    DateTime shiftBegin = DateTime.MinValue;
                    TimeSpan periodBetweenHalfDays = TimeSpan.Zero;
                    // Mode 0 searches around the entry and fills beginDayDefinitionDateTime by
                    // ref. The gap between that value and the returned shift begin is used as the
                    // shift length in the tests that follow.
                    shiftBegin = GetNearestShiftBegin(0, firstEntry, newDayDef, ref beginDayDefinitionDateTime);
                    periodBetweenHalfDays = beginDayDefinitionDateTime - shiftBegin;
                    // This entry-led branch applies only when a punch exists and the nearest shift
                    // begins on the same calendar date as dt; otherwise the exit-led branch is
                    // tried.
                    if (firstEntry > DateTime.MinValue && dt.Date == shiftBegin.Date) {
                        // Opens the window 120 minutes before the entry, e.g. entry 07:00 gives a
                        // window start of 05:00 and work start of 05:01.
                        newDayDef.BeginDayDefinitionDateTime = firstEntry.AddMinutes((double)(-1 * 120));
                        newDayDef.BeginWorkDateTime = newDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                        // Provisional value taken from the constructor's end; both ends are
                        // overwritten by one of the two branches below.
                        newDayDef.EndWorkDateTime = newDayDef.EndDayDefinitionDateTime.AddMinutes(-1);
                        // Half the shift length plus an hour, e.g. a 480-minute gap gives 240 + 60
                        // = 300 minutes.
                        int exitOffSetMinutes = ((int)periodBetweenHalfDays.TotalMinutes)/2 + 60;
                        excessT = CheckForLastExitInPhysicalDay(evts, firstEntry, periodBetweenHalfDays, newDayDef, dbcon);
                        TimeSpan tempsobrante = excessT - firstEntry;
                        // Since && binds tighter than ||, the exit is accepted if it lies within
                        // 22 hours of the entry, or if it is at or after shiftBegin and either no
                        // later than beginDayDefinitionDateTime plus the offset, or after the
                        // entry on shiftBegin's date. Example: entry 07:00, exit 15:30 is 8.5
                        // hours, so accepted.
                        if ((excessT > DateTime.MinValue && tempsobrante < new TimeSpan(22, 0, 0)) || (excessT > DateTime.MinValue && excessT >= shiftBegin && (excessT <= beginDayDefinitionDateTime.AddMinutes(exitOffSetMinutes) || excessT >= firstEntry && excessT.Date == shiftBegin.Date)))
                        {
                            // Window closes 30 minutes after the accepted exit and work two
                            // minutes before that, e.g. exit 15:30 gives 16:00 and 15:58.
                            newDayDef.EndDayDefinitionDateTime = excessT.AddMinutes((double)1 * 30);
                            newDayDef.EndWorkDateTime = newDayDef.EndDayDefinitionDateTime.AddMinutes(-2);

                        } else {
                            // No usable exit: the window is closed two minutes either side of
                            // beginDayDefinitionDateTime.
                            newDayDef.EndDayDefinitionDateTime = beginDayDefinitionDateTime.AddMinutes(2.0);
                            newDayDef.EndWorkDateTime = beginDayDefinitionDateTime.AddMinutes(-2.0);
                        }
                        // The still-in-definition bounds sit one minute inside the window ends;
                        // the later tests and fallback read them.
                        newDayDef.MinDateTimeStillInDef = newDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                        newDayDef.MaxDateTimestillInDef = newDayDef.EndDayDefinitionDateTime.AddMinutes(-1);
                        // Only the first window to claim dt is kept; UseDate receives the entry
                        // and exit that were matched.
                        if (!DateIsUsed(dt)) {
                            dayDefs.Add(newDayDef);
                            UseDate(dt, firstEntry, excessT, evts, newDayDef);
                        }
                    } else {
                        // No entry, or one from a later date, falls back to dt itself so the exit
                        // search starts from this day.
                        if (firstEntry == DateTime.MinValue || firstEntry.Date > dt.Date) {
                            firstEntry = dt;
                        }

                        if (firstEntry == DateTime.MinValue)
                            firstEntry = dt;
                        // Searches exits after firstEntry using the shift length from the mode-0
                        // call as its step.
                        excessT = CheckForLastExitInPhysicalDay(evts, firstEntry, periodBetweenHalfDays, newDayDef, dbcon);
                        // Dated by the exit; when no exit exists this is 1 January of year 1 and
                        // the block below is skipped.
                        DayDef nextNewDayDef = new DayDef(excessT.Year, excessT.Month, excessT.Day, ddr);
                        beginDayDefinitionDateTime = DateTime.MinValue;
                        bool used = false;
                        if (excessT > DateTime.MinValue) {
                            // Mode 1 recomputes shiftBegin and the shift length around the exit
                            // instead of the entry.
                            shiftBegin = GetNearestShiftBegin(1, excessT, nextNewDayDef, ref beginDayDefinitionDateTime);
                            periodBetweenHalfDays = beginDayDefinitionDateTime - shiftBegin;
                            TimeSpan timeSpan = excessT - firstEntry;
                            // A span up to 1.5 times the shift length is treated as one stay, e.g.
                            // a 480-minute shift allows 720 minutes, so entry 20:00 and exit 06:00
                            // next day (600) pass and get a window two minutes outside each punch.
                            if (timeSpan.TotalMinutes <= periodBetweenHalfDays.TotalMinutes * 1.5) {
                                nextNewDayDef.BeginDayDefinitionDateTime = firstEntry.AddMinutes((double) (-1 * 2));
                                nextNewDayDef.BeginWorkDateTime = firstEntry;
                                nextNewDayDef.EndWorkDateTime = excessT;
                                nextNewDayDef.EndDayDefinitionDateTime = excessT.AddMinutes((double)1 * 2);
                                nextNewDayDef.MinDateTimeStillInDef = nextNewDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                                nextNewDayDef.MaxDateTimestillInDef = nextNewDayDef.EndDayDefinitionDateTime.AddMinutes(-1);
                                // The stay is claimed for dt only if it starts or ends on dt's
                                // date, so a stay belonging wholly to another day is not taken.
                                if (firstEntry.Date == dt.Date || excessT.Date == dt.Date) {
                                    if (!DateIsUsed(dt)) {
                                        dayDefs.Add(nextNewDayDef);
                                        UseDate(dt, firstEntry, excessT, evts, nextNewDayDef);
                                        used = true;
                                    }
                                }
                            } else {
                                // Span too long: uses the planned shift instead, opening 58
                                // minutes before shiftBegin and closing 120 minutes after
                                // beginDayDefinitionDateTime.
                                nextNewDayDef.BeginDayDefinitionDateTime = shiftBegin.AddMinutes(-58);
                                nextNewDayDef.BeginWorkDateTime = shiftBegin;
                                nextNewDayDef.EndWorkDateTime = beginDayDefinitionDateTime;
                                nextNewDayDef.EndDayDefinitionDateTime = beginDayDefinitionDateTime.AddMinutes(120);
                                nextNewDayDef.MinDateTimeStillInDef = nextNewDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                                nextNewDayDef.MaxDateTimestillInDef = nextNewDayDef.EndDayDefinitionDateTime.AddMinutes(-1);
                            }
                            if (!used) {
                                // Keeps the planned window only when the exit falls inside it and
                                // the shift begins on dt's date; otherwise the day is rebuilt from
                                // scratch.
                                if (excessT >= nextNewDayDef.MinDateTimeStillInDef && excessT.Date <= nextNewDayDef.MaxDateTimestillInDef && dt.Date == shiftBegin.Date) {
                                    if (!DateIsUsed(dt)) {
                                        dayDefs.Add(nextNewDayDef);
                                        UseDate(dt, firstEntry, excessT, evts, nextNewDayDef);
                                    }
                                } else {
                                    // Discards any window gathered so far and releases the claim
                                    // on dt before the plain rebuild.
                                    dayDefs.Clear();
                                    UnUseDate(dt);
                                    int howManyShifts = SimpleQuestionsDataSet.GetQueriesTableAdapter(dbcon).GetHowManyShiftsForThisDefId(ddr.DayDefinitionID).Value;
                                    if (!DateIsUsed(dt)) {

                                        newDayDef = new DayDef(_year, month, day, ddr);
                                        // Uses the first shift's begin and end times of day on
                                        // _year/month/day, with still-in bounds one minute inside.
                                        newDayDef.BeginDayDefinitionDateTime = new DateTime(_year, month, day, newDayDef.Shifts[0].BeginPeriod.Hour, newDayDef.Shifts[0].BeginPeriod.Minute, newDayDef.Shifts[0].BeginPeriod.Second);
                                        newDayDef.EndDayDefinitionDateTime = new DateTime(_year, month, day, newDayDef.Shifts[0].EndPeriod.Hour, newDayDef.Shifts[0].EndPeriod.Minute, newDayDef.Shifts[0].EndPeriod.Second);
                                        newDayDef.MinDateTimeStillInDef = newDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                                        newDayDef.MaxDateTimestillInDef = newDayDef.EndDayDefinitionDateTime.AddMinutes(-1);

                                        dayDefs.Add(newDayDef);
                                        UseDate(dt, firstEntry, excessT, evts, newDayDef);
                                    }
                                }
                            }
                        }

                    }
                }
                // Catch-all for every W2 path that left dt unclaimed, including absences and
                // rejected exits.
                if (!DateIsUsed(dt)) {
                    newDayDef = new DayDef(_year, month, day, ddr);
                    DateTime newStartDT;
                    // With no earlier window in DayDefs, the day starts at the first shift's begin
                    // time.
                    if (DayDefs.Count == 0) {
                        newStartDT = new DateTime(_year,
                          month,
                          day,
                          newDayDef.Shifts[0].BeginPeriod.Hour,
                          newDayDef.Shifts[0].BeginPeriod.Minute,
                          newDayDef.Shifts[0].BeginPeriod.Second
                          );
                    } else {
                        DateTime defaultNextStartDT = new DateTime(_year,
                          month,
                          day,
                          newDayDef.Shifts[0].BeginPeriod.Hour,
                          newDayDef.Shifts[0].BeginPeriod.Minute,
                          newDayDef.Shifts[0].BeginPeriod.Second
                          );
                        // Otherwise starts one minute after the last stored window's end. If that
                        // falls on an earlier date, e.g. 22:01 the previous evening, the shift
                        // begin time is used instead.
                        DateTime nextStartDT = DayDefs[DayDefs.Count - 1].EndDayDefinitionDateTime.AddMinutes(1);
                        if (nextStartDT.Date < defaultNextStartDT.Date) {
                            newStartDT = defaultNextStartDT;
                        } else {
                            // Same date: that time is moved onto this day and one more minute is
                            // added, so a last end of 14:00 gives 14:01 and then 14:02.
                            newStartDT = new DateTime(_year,
                                    month,
                                    day,
                                    nextStartDT.Hour,
                                    nextStartDT.Minute,
                                    nextStartDT.Second
                                    );
                            newStartDT = newStartDT.AddMinutes(1);
                        }
                    }
                    // The first shift's length plus 120 minutes sets the end, e.g. an 08:00–16:00
                    // shift starting at 08:00 ends at 18:00.
                    TimeSpan dif = newDayDef.Shifts[0].EndPeriod - newDayDef.Shifts[0].BeginPeriod;
                    newDayDef.BeginDayDefinitionDateTime = newStartDT;
                    newDayDef.EndDayDefinitionDateTime = newStartDT + dif;
                    newDayDef.EndDayDefinitionDateTime = newDayDef.EndDayDefinitionDateTime.AddMinutes(120);
                    newDayDef.MinDateTimeStillInDef = newDayDef.BeginDayDefinitionDateTime.AddMinutes(1);
                    newDayDef.MaxDateTimestillInDef = newDayDef.EndDayDefinitionDateTime.AddMinutes(-1);
                    dayDefs.Add(newDayDef);
                    UseDate(dt, firstEntry, excessT, evts, newDayDef);
                }
            }
            DateTime dtTemp;
            foreach (DayDef dayDefinition in dayDefs) {
                // A return, not a continue: a window starting after the range ends the whole
                // method, and later windows in the list are skipped.
                if (dayDefinition.BeginWorkDateTime > toDateTime) return;
                // Night period is stored once per work-start date and is recorded even if the next
                // check then drops the window.
                if (!_nightTimePeriods.ContainsKey(dayDefinition.BeginWorkDateTime.Date)) {
                    _nightTimePeriods.Add(dayDefinition.BeginWorkDateTime.Date, new TimePeriod(dayDefinition.BeginNightDateTime, dayDefinition.EndNightDateTime));
                }
                if (dayDefinition.EndWorkDateTime < fromDateTime) return;
                // DayDefs is shared across calls; the fallback start calculation on the next day
                // reads its last entry.
                this.DayDefs.Add(dayDefinition);
                #region gestionando ddefs
                // First window seen: only a begin event is needed. W2 uses the A flag so each date
                // gets at most one such event.
                if (lastDayDef == null) {
                    if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                        AddEvent(dayDefinition.BeginDayDefinitionDateTime, BEGIN_DAY_DEF, ddr.DayDefinitionID);
                    } else {
                        if (!IsARecordTakeNForDate(dayDefinition.BeginDayDefinitionDateTime)) {
                            AddEvent(dayDefinition.BeginDayDefinitionDateTime, BEGIN_DAY_DEF, ddr.DayDefinitionID);
                            TakeARecordForDate(dayDefinition.BeginDayDefinitionDateTime);
                        }
                    }

                } else {
                    // When the work windows overlap, e.g. the new one may start before the
                    // previous may end, the calendar is read from the database, and an exception
                    // naming both windows is thrown unless either DayDef reports IsShifted.
                    if (dayDefinition.BeginDayDefinitionDateTime != lastDayDef.BeginDayDefinitionDateTime) {
                        DateTime lastMinBeginWorkDateTime = dayDefinition.GetMinBeginWorkDateTime();
                        DateTime lastMaxEndWorkDateTime = lastDayDef.GetMaxEndWorkDateTime();
                        if (lastMinBeginWorkDateTime <= lastMaxEndWorkDateTime) {
                            int calendarID = calID;
                            CalendarsDataSet.CalendarsDataTable calendar = CalendarsDataSet.GetCalendarsTableAdapter(dbcon).GetDataByCalendarID(calendarID);
                            String calendarName = calendar[0].Name;
                            short calendarYear = calendar[0].Year;

                            if (!dayDefinition.IsShifted() && !lastDayDef.IsShifted()) throw new CalendarConcurrencyDaysException(LocalizedString.Format(Properties.Strings.Misc.m036, 36, calendarName, (object)calendarYear,this.FormatDateTime(lastDayDef.GetMinBeginWorkDateTime()),this.FormatDateTime(lastDayDef.GetMaxEndWorkDateTime()),this.FormatDateTime(dayDefinition.GetMinBeginWorkDateTime()),this.FormatDateTime(dayDefinition.GetMaxEndWorkDateTime())));
                        }
                    }
                    // Overlapping definition windows are split evenly. Example: previous ends
                    // 10:00, new begins 09:00, so 3600 s overlap and 1800 s each way, both become
                    // 09:30, and the new one is nudged to 09:30:01.
                    if (dayDefinition.BeginDayDefinitionDateTime <= lastDayDef.EndDayDefinitionDateTime) {
                        TimeSpan overlappingTS = lastDayDef.EndDayDefinitionDateTime - dayDefinition.BeginDayDefinitionDateTime;
                        double totalSecondsToAddWeight = overlappingTS.TotalSeconds / 2.0;
                        lastDayDef.EndDayDefinitionDateTime = lastDayDef.EndDayDefinitionDateTime.AddSeconds(totalSecondsToAddWeight * -1.0);
                        dayDefinition.BeginDayDefinitionDateTime = dayDefinition.BeginDayDefinitionDateTime.AddSeconds(totalSecondsToAddWeight);
                        if (lastDayDef.EndDayDefinitionDateTime == dayDefinition.BeginDayDefinitionDateTime) {
                            dayDefinition.BeginDayDefinitionDateTime = dayDefinition.BeginDayDefinitionDateTime.AddSeconds(1);
                            // Keeps work from starting before its window after that one-second
                            // nudge.
                            if (dayDefinition.BeginDayDefinitionDateTime > dayDefinition.BeginWorkDateTime)
                                dayDefinition.BeginWorkDateTime = dayDefinition.BeginDayDefinitionDateTime;
                        }
                    }
                    // The previous window's end event is emitted here, after the split, so it
                    // carries the adjusted time and the previous row's own definition ID.
                    if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                        AddEvent(lastDayDef.EndDayDefinitionDateTime, END_DAY_DEF, lastDayDef.DayDefinitionsRow.DayDefinitionID);
                    } else {
                        // Z flag is looked up by the previous window's begin and stored with its
                        // date and end time.
                        if (!IsZRecordTakeNForDate(lastDayDef.BeginDayDefinitionDateTime)) {
                            AddEvent(lastDayDef.EndDayDefinitionDateTime, END_DAY_DEF, lastDayDef.DayDefinitionsRow.DayDefinitionID);
                            TakeZRecordForDate(lastDayDef.BeginDayDefinitionDateTime.Date, lastDayDef.EndDayDefinitionDateTime);
                        }
                    }
                    if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                        AddEvent(dayDefinition.BeginDayDefinitionDateTime, BEGIN_DAY_DEF, ddr.DayDefinitionID);
                    } else {
                        if (!IsARecordTakeNForDate(dayDefinition.BeginDayDefinitionDateTime)) {
                            AddEvent(dayDefinition.BeginDayDefinitionDateTime, BEGIN_DAY_DEF, ddr.DayDefinitionID);
                            TakeARecordForDate(dayDefinition.BeginDayDefinitionDateTime);
                        }
                    }
                }
                // Written back through ref so the next call compares against this window.
                lastDayDef = dayDefinition;
                if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                    AddEvent(dayDefinition.GetMinBeginWorkDateTime(), MIN_BEGIN_WORK, ddr.DayDefinitionID);
                } else {
                    // W2: one second past the earliest work start. If no A record exists, a
                    // begin-day event goes a minute before that and A is stored at this time.
                    DateTime minBeginWorkDT = dayDefinition.GetMinBeginWorkDateTime().AddSeconds(1);
                    if (!IsARecordTakeNForDate(minBeginWorkDT)) {
                        AddEvent(minBeginWorkDT.AddMinutes(-1), BEGIN_DAY_DEF, ddr.DayDefinitionID);
                        TakeARecordForDate(minBeginWorkDT);
                    }
                    if (!IsBRecordTakeNForDate(minBeginWorkDT)) {
                        // MIN_BEGIN_WORK is kept after the A record, e.g. A at 06:00:01 and a
                        // start of 05:50 gives 06:01:01. A MinValue result from GetARecordForDate
                        // never moves it.
                        DateTime aRecordDT = GetARecordForDate(dt);
                        if (minBeginWorkDT < aRecordDT) {
                            minBeginWorkDT = aRecordDT.AddMinutes(1);
                        }
                        AddEvent(minBeginWorkDT, MIN_BEGIN_WORK, ddr.DayDefinitionID);
                        TakeBRecordForDate(minBeginWorkDT);
                    }
                }
                if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                    AddEvent(dayDefinition.BeginWorkDateTime, BEGIN_WORK, ddr.DayDefinitionID);
                } else {
                    // BEGIN_WORK goes two minutes past the earliest start, or two minutes past A
                    // if that is later; C is keyed by dt.
                    DateTime minBeginWorkDT = dayDefinition.GetMinBeginWorkDateTime().AddMinutes(2);
                    if (!IsCRecordTakeNForDate(dt)) {
                        DateTime aRecordDT = GetARecordForDate(dt);
                        if (minBeginWorkDT < aRecordDT) {
                            minBeginWorkDT = aRecordDT.AddMinutes(2);
                        }
                        AddEvent(minBeginWorkDT, BEGIN_WORK, ddr.DayDefinitionID);
                        TakeCRecordForDate(dt);
                    }
                }
                // Captured before the events so the W2 MAX_END_WORK below sits one minute after
                // work end instead of using GetMaxEndWorkDateTime.
                DateTime endWorkDT = dayDefinition.EndWorkDateTime;
                if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                    AddEvent(dayDefinition.EndWorkDateTime, END_WORK, ddr.DayDefinitionID);
                } else {
                    if (!IsXRecordTakeNForDate(dt)) {
                        AddEvent(dayDefinition.EndWorkDateTime, END_WORK, ddr.DayDefinitionID);
                        TakeXRecordForDate(dt);
                    }
                }
                if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                    AddEvent(dayDefinition.GetMaxEndWorkDateTime(), MAX_END_WORK, ddr.DayDefinitionID);
                } else {
                    if (!IsYRecordTakeNForDate(dt)) {
                        AddEvent(endWorkDT.AddMinutes(1), MAX_END_WORK, ddr.DayDefinitionID);
                        TakeYRecordForDate(dt);
                    }
                }
                // Each break yields events only when it begins at or before the last exit found.
                // The 16-hour step gives 1440/960 = 1, raised to 2, so exits up to 1160 minutes
                // after the entry count.
                foreach (DayDefinitionPeriodsRow ddprRow in dayDefinition.Breaks) {
                    DayDefinitionPeriodsRow tempddpr = ddprRow;
                    dayDefinition.CalcPeriodDateTime(tempddpr.BeginPeriod, tempddpr.EndPeriod, out beginWorkL, out dtTemp);
                    firstEntry = CheckForFirstEntryInPhysicalDay(evts, beginWorkL.Date, dayDefinition, dbcon);
                    excessT = CheckForLastExitInPhysicalDay(evts, firstEntry, new TimeSpan(16, 0, 0), dayDefinition, dbcon);
                    if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                        if (beginWorkL <= excessT) {
                            AddEvent(beginWorkL, BEGIN_BREAK, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                            AddEvent(dtTemp, END_BREAK, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                        }
                    } else {
                        // W2 replaces the results just computed with searches limited to punches
                        // already inside a claimed DayUsed.
                        firstEntry = CheckForFirstEntryW2(evts, beginWorkL.Date, dayDefinition, dbcon);
                        excessT = CheckForLastExitW2(evts, firstEntry, new TimeSpan(16, 0, 0), dayDefinition, dbcon);
                        if (beginWorkL <= excessT) {
                            AddEvent(beginWorkL, BEGIN_BREAK, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                            AddEvent(dtTemp, END_BREAK, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                        }
                    }
                }
                // Overtime periods get events only under the Proportional calculation type, with
                // the same exit test and W2 override as breaks.
                if (ddr.OvertimeCalcType == (int)OvertimeCalcType.Proportional) {
                    foreach (DayDefinitionPeriodsRow ddoRow in dayDefinition.Overtimes) {
                        DayDefinitionPeriodsRow tempddpr = ddoRow;
                        dayDefinition.CalcPeriodDateTime(tempddpr.BeginPeriod, tempddpr.EndPeriod, out beginWorkL, out dtTemp);
                        firstEntry = CheckForFirstEntryInPhysicalDay(evts, beginWorkL.Date, dayDefinition, dbcon);
                        excessT = CheckForLastExitInPhysicalDay(evts, firstEntry, new TimeSpan(16, 0, 0), dayDefinition, dbcon);
                        if (!(ddr.WorkingTimeType == (short)WorkingTimeType.W2)) {
                            if (beginWorkL <= excessT) {
                                AddEvent(beginWorkL, BEGIN_OVERTIME, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                                AddEvent(dtTemp, END_OVERTIME, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                            }
                        } else {
                            firstEntry = CheckForFirstEntryW2(evts, beginWorkL.Date, dayDefinition, dbcon);
                            excessT = CheckForLastExitW2(evts, firstEntry, new TimeSpan(16, 0, 0), dayDefinition, dbcon);
                            if (beginWorkL <= excessT) {
                                AddEvent(beginWorkL, BEGIN_OVERTIME, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                                AddEvent(dtTemp, END_OVERTIME, ddr.DayDefinitionID, tempddpr.AttendanceTypeID);
                            }
                        }
                    }
                }
                #endregion gestionando ddefs
            }
        }

        /// <summary>
        /// Returns the latest exit punch after dt within the search window that no DayUsed
        /// contains, or DateTime.MinValue if none.
        /// </summary>
        private DateTime CheckForLastExitInPhysicalDay(EventsDataTable evts, DateTime dt, TimeSpan period, DayDef ddef, System.Data.OleDb.OleDbConnection dbcon) {

            // Latest first, so the loop can stop at the first event at or before dt and the first
            // kept exit is the latest one.
            DataRow[] rows = evts.Select(string.Empty, "[DateTime] DESC, Param ASC");
            DateTime res = DateTime.MinValue;

            // Window length is (steps - 1) × period + 200 minutes. A 480-minute period gives 3
            // steps, so 1160 minutes. Periods over 12 hours are raised to 2 steps.
            int maxIterations = (int)(new TimeSpan(24, 00, 00).TotalMinutes / period.TotalMinutes);
            if (maxIterations < 2) maxIterations = 2;

            List<DateTime> remuneratedAbsencesPresences = new List<DateTime>();

            foreach (EventsRow currentEvent in rows) {
                if (currentEvent.DateTime <= dt) {
                    break;
                } else if (currentEvent.DateTime > dt.AddMinutes((maxIterations - 1) * period.TotalMinutes + 200) ||
                    currentEvent.Param != BEGIN_PERIOD) continue;
                else if (IsExitEvent(currentEvent.EventID, dbcon)) {
                    // Punches already inside a claimed day are skipped so one exit is not matched
                    // to two days.
                    if (!EventIsContained(dt.Date, currentEvent.DateTime)) {
                        remuneratedAbsencesPresences.Add(currentEvent.DateTime);
                    } else
                        continue;
                }
            }
            if (remuneratedAbsencesPresences.Count > 0) {
                return remuneratedAbsencesPresences[0];
            } else
                return res;
        }

        /// <summary>
        /// Same search as CheckForLastExitInPhysicalDay, except it keeps only exits that some
        /// DayUsed already contains.
        /// </summary>
        private DateTime CheckForLastExitW2(EventsDataTable evts, DateTime dt, TimeSpan period, DayDef ddef, System.Data.OleDb.OleDbConnection dbcon) {
            DataRow[] rows = evts.Select(string.Empty, "[DateTime] DESC, Param ASC");
            DateTime res = DateTime.MinValue;

            int maxIterations = (int)(new TimeSpan(24, 00, 00).TotalMinutes / period.TotalMinutes);
            if (maxIterations < 2) maxIterations = 2;

            List<DateTime> remuneratedAbsencesPresences = new List<DateTime>();

            foreach (EventsRow currentEvent in rows) {
                if (currentEvent.DateTime <= dt) {
                    break;
                } else if (currentEvent.DateTime > dt.AddMinutes((maxIterations - 1) * period.TotalMinutes + 200) ||
                    currentEvent.Param != BEGIN_PERIOD) continue;
                else if (IsExitEvent(currentEvent.EventID, dbcon)) {
                    if (EventIsContained(dt.Date, currentEvent.DateTime)) {
                        remuneratedAbsencesPresences.Add(currentEvent.DateTime);
                    } else
                        continue;
                }
            }
            if (remuneratedAbsencesPresences.Count > 0) {
                return remuneratedAbsencesPresences[0];
            } else
                return res;
        }

        /// <summary>
        /// Scans exits later than firstEntry latest first. Each dif is then no larger than the one
        /// before, so the early return never fires and res ends as the earliest exit after
        /// firstEntry, or MinValue if none.
        /// </summary>
        private DateTime CheckForLastExitClosestToShiftEnd(EventsDataTable evts, DateTime firstEntry, DateTime shiftEnd, System.Data.OleDb.OleDbConnection dbcon) {
            DataRow[] rows = evts.Select(string.Empty, "[DateTime] DESC, Param ASC");
            DateTime res = DateTime.MinValue;
            TimeSpan absDifMin = TimeSpan.MaxValue;
            TimeSpan lastAbsChg = TimeSpan.MaxValue;

            foreach (EventsRow currentEvent in rows) {
                if (IsExitEvent(currentEvent.EventID, dbcon)) {
                    if (currentEvent.DateTime > firstEntry) {
                        TimeSpan dif = currentEvent.DateTime - shiftEnd;
                        if (dif < absDifMin) {
                            absDifMin = dif;
                            res = currentEvent.DateTime;
                        }
                        if (lastAbsChg < TimeSpan.Zero) {
                            lastAbsChg = TimeSpan.Zero - lastAbsChg;
                        }
                        if (dif > lastAbsChg) {
                            return res;
                        } else
                            lastAbsChg = dif;
                    } else
                        continue;
                }
            }
            return res;
        }

        /// <summary>
        /// Returns the earliest entry punch dated on or after dt's date, among BEGIN_PERIOD events,
        /// that no DayUsed contains; DateTime.MinValue if none.
        /// </summary>
        private DateTime CheckForFirstEntryInPhysicalDay(EventsDataTable evts, DateTime dt, DayDef ddef, System.Data.OleDb.OleDbConnection dbcon) {

            DataRow[] rows = evts.Select(string.Empty, "[DateTime] ASC, Param ASC");
            DateTime res = DateTime.MinValue;
            foreach (EventsRow currentEvent in rows) {
                if (currentEvent.DateTime.Date < dt.Date || currentEvent.Param != BEGIN_PERIOD) continue;
                else if (IsEntryEvent(currentEvent.EventID, dbcon)) {
                    if (!EventIsContained(dt.Date, currentEvent.DateTime)) {
                        return currentEvent.DateTime;
                    }
                    else continue;
                } else
                    continue;
            }
            return res;
        }

        /// <summary>
        /// Same scan as CheckForFirstEntryInPhysicalDay but keeps only entries some DayUsed already
        /// contains.
        /// </summary>
        private DateTime CheckForFirstEntryW2(EventsDataTable evts, DateTime dt, DayDef ddef, System.Data.OleDb.OleDbConnection dbcon) {

            DataRow[] rows = evts.Select(string.Empty, "[DateTime] ASC, Param ASC");
            DateTime res = DateTime.MinValue;
            foreach (EventsRow currentEvent in rows) {
                if (currentEvent.DateTime.Date < dt.Date || currentEvent.Param != BEGIN_PERIOD) continue;
                else if (IsEntryEvent(currentEvent.EventID, dbcon)) {
                    if (EventIsContained(dt.Date, currentEvent.DateTime)) {
                        return currentEvent.DateTime;
                    }
                    else continue;
                } else
                    continue;
            }
            return res;
        }

        /// <summary>
        /// Decides by evDate alone: true when any DayUsed in _calendarsDayUsed contains it.
        /// </summary>
        private bool EventIsContained(DateTime dt, DateTime evDate) {
            foreach (DayUsed du in _calendarsDayUsed) {
                if (du.ContainsEvent(evDate)) return true;
            }
            return false;
        }

        /// <summary>
        /// Appends one DayDef per shift row of the definition, each bounded by that shift's begin
        /// and end time of day.
        /// </summary>
        private void AddShiftDayDefinitions(DayDefinitionsRow ddr, int yr, int mth, int dd, ref List<DayDef> dayDefs) {
            DayDef swap = new DayDef(yr, mth, dd, ddr);
            DayDef ddef;
            foreach (DayDefinitionPeriodsRow period in swap.Shifts) {
                ddef = new DayDef(yr, mth, dd, period.BeginPeriod.TimeOfDay, period.EndPeriod.TimeOfDay, ddr);
                dayDefs.Add(ddef);
            }
        }

        /// <summary>
        /// Releases the first DayUsed matching dt and clears A, B and C; the X, Y and Z flags and
        /// all stored times stay as they are.
        /// </summary>
        private void UnUseDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.Used = false;
                otherDu.AExists = false;
                otherDu.BExists = false;
                otherDu.CExists = false;
            }
        }

        /// <summary>
        /// Lookups take the first DayUsed whose IsDatePart matches dt; with no match the date
        /// counts as unclaimed.
        /// </summary>
        private bool DateIsUsed(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.Used;
            } else {
                return false;
            }
        }

        /// <summary>
        /// False when no DayUsed matches, so callers emit the event.
        /// </summary>
        private bool IsARecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.AExists;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Marks A and stores dt as its time; does nothing when no DayUsed matches dt.
        /// </summary>
        private void TakeARecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.AExists = true;
                otherDu.ADatetime = dt;
            }
        }

        /// <summary>
        /// Stored A time, or DateTime.MinValue when A is unset or no DayUsed matches.
        /// </summary>
        private DateTime GetARecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                if (otherDu.AExists) {
                    return otherDu.ADatetime;
                } else {
                    return DateTime.MinValue;
                }
            } else {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// B flag for the matching DayUsed, false without a match.
        /// </summary>
        private bool IsBRecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.BExists;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Marks B with time dt; no-op without a matching DayUsed.
        /// </summary>
        private void TakeBRecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.BExists = true;
                otherDu.BDatetime = dt;
            }
        }

        /// <summary>
        /// C flag for the matching DayUsed, false without a match.
        /// </summary>
        private bool IsCRecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.CExists;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Marks C with time dt; no-op without a matching DayUsed.
        /// </summary>
        private void TakeCRecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.CExists = true;
                otherDu.CDatetime = dt;
            }
        }

        /// <summary>
        /// X flag for the matching DayUsed, false without a match.
        /// </summary>
        private bool IsXRecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.XExists;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Marks X with time dt; no-op without a matching DayUsed.
        /// </summary>
        private void TakeXRecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.XExists = true;
                otherDu.XDatetime = dt;
            }
        }

        /// <summary>
        /// Y flag for the matching DayUsed, false without a match.
        /// </summary>
        private bool IsYRecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.YExists;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Marks Y with time dt; no-op without a matching DayUsed.
        /// </summary>
        private void TakeYRecordForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                otherDu.YExists = true;
                otherDu.YDatetime = dt;
            }
        }

        /// <summary>
        /// Z flag for the matching DayUsed, false without a match.
        /// </summary>
        private bool IsZRecordTakeNForDate(DateTime dt) {
            DayUsed otherDu = _calendarsDayUsed.Find(
                delegate(DayUsed du) {
                    return du.IsDatePart(dt);
                }
                );
            if (otherDu != null) {
                return otherDu.ZExists;
            } else {
                return false;
            }
        }
    }
}
