using System;
using System.Collections.Generic;
using System.Data;
using OleDb = System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets {
    using BusinessObjects = Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

    
    
    public partial class CalcAttendancesDataSet : DataSet {
        /// <summary>
        /// Marks as Z for selected element idx (DayUsed key) with the value
        /// </summary>
        /// <param name="idx">Day index</param>
        /// <param name="value">"Z" value for this index</param>
        private void TakeZRecordForDate(DateTime idx, DateTime value) {
            // Only the date part is compared. If no DayUsed exists for that date, the call does
            // nothing.
            DayUsed selFindDate = _calendarsDayUsed.Find(delegate(DayUsed d) {
                return d.day.Date == idx.Date;
            });
            if (selFindDate != null) {
                selFindDate.ZExists = true;
                selFindDate.ZDatetime = value;
            }
        }

        /// <summary>
        /// This function allows to take record from the given day (date)
        /// </summary>
        /// <param name="dt">Day index</param>
        private void UseDate(DateTime dt, DateTime firstEntry, DateTime lastExit, EventsDataTable evts, DayDef df) {
            DayUsed selFindDate = _calendarsDayUsed.Find(delegate(DayUsed d) {
                return d.day.Date == dt.Date;
            });

            // A date missing from _calendarsDayUsed is ignored, and it gets neither the definition
            // nor the events.
            if (selFindDate != null) {
                selFindDate.Used = true;

                selFindDate.DayDefinition = df;

                // An empty filter selects every row. Sorting by DateTime, then Param, is what lets
                // the loop stop at the first event after lastExit.
                DataRow[] evtsFilter = evts.Select("", "[DateTime] ASC, Param ASC");

                foreach (EventsRow evt in evtsFilter) {
                    // Both bounds are inclusive, so events exactly at firstEntry or lastExit
                    // belong to the day.
                    if (evt.DateTime >= firstEntry && evt.DateTime <= lastExit) {
                        selFindDate.AddEventsToDay(evt.DateTime);
                    }

                    if (evt.DateTime > lastExit) {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This function widens the range still belonging to every day definition and limits it to 14h when the work range reaches 14h
        /// </summary>
        /// <param name="cdfs">List of day definitions</param>
        private void CorrectPossibleErrorsInCdf(List<DayDef> cdfs) {
            foreach (DayDef cdf in cdfs) {
                // Widens the window from 2 minutes before the begin to 58 minutes after the end,
                // e.g. a 06:00–22:00 definition covers 05:58–22:58.
                cdf.MaxDateTimestillInDef = cdf.EndDayDefinitionDateTime.AddMinutes(58);
                cdf.MinDateTimeStillInDef = cdf.BeginDayDefinitionDateTime.AddMinutes(-2);

                DateTime begWork = cdf.GetMinBeginWorkDateTime();
                DateTime endWork = cdf.GetMaxEndWorkDateTime();

                // When the work span is 14h or more, the upper bound becomes the lower bound plus
                // 14h. For work 06:00–20:00 with a 05:58 lower bound, the upper bound becomes
                // 19:58.
                if (endWork - begWork >= new TimeSpan(14, 0, 0)) {
                    cdf.MaxDateTimestillInDef = cdf.MinDateTimeStillInDef + new TimeSpan(14, 0, 0);
                }
            }
        }

        private void AddEvent(DateTime? dateTime, string param, int dayDefinitionID, int attendanceTypeID) {
            EventsRow newRow = Events.NewEventsRow();
            // dateTime must have a value, because Nullable.Value throws InvalidOperationException
            // when it is null.
            newRow.DateTime = dateTime.Value;
            newRow.Param = param;
            newRow.DayDefinitionID = dayDefinitionID;
            newRow.EmployeeID = _employeeID;
            // -1 means no attendance type, so the column is left unset instead of being stored as
            // -1.
            if (attendanceTypeID != -1) newRow.AttendanceTypeID = attendanceTypeID;
            Events.AddEventsRow(newRow);
        }

        private void AddEvent(DateTime? dateTime, string param, int dayDefinitionID) {
            AddEvent(dateTime, param, dayDefinitionID, -1);
        }

        private bool InsertRoundedEvents(Dictionary<DateTime, List<DTO.EventsRowWrapper>> listDayEvents, int emplid, OleDb.OleDbConnection dbcon) {
            bool anyInserted = false;
            foreach (KeyValuePair<DateTime, List<DTO.EventsRowWrapper>> kpair in listDayEvents) {

                EventsRow dayDef = null;
                // A day without BEGIN_DAY_DEF is skipped. This includes the DateTime.MinValue
                // group that CreateEventsList builds from rows before the first day marker.
                DTO.EventsRowWrapper dayDefWr = kpair.Value.Find(delegate(DTO.EventsRowWrapper evtWr) { return evtWr.EventRow.Param == BEGIN_DAY_DEF; });
                if (dayDefWr != null) {
                    dayDef = dayDefWr.EventRow;
                } else {
                    continue;
                }

                // The definition found for the event comes first, then the one for the date. A day
                // that has neither gets no rounding.
                DayDef df = FindDayDef(dayDef.DateTime, dayDef.EventID, emplid, false, dbcon);
                if (df == null) {
                    df = GetDayDefFromDate(dayDef.DateTime);
                    if (df == null) {
                        continue;
                    }
                }

                if (df.DayDefinitionsRow.BeginWorkPrecisionEnabled || df.DayDefinitionsRow.EndWorkPrecisionEnabled) {
                    // These indexes point into the day's own list, not into the whole table.
                    // Unlike the array overload, the first work entry here is the first work
                    // BEGIN_PERIOD anywhere in the day, even one before MIN_BEGIN_WORK.
                    int minBeginIdx = kpair.Value.FindIndex(delegate(DTO.EventsRowWrapper evtWr) { return evtWr.EventRow.Param == MIN_BEGIN_WORK; });
                    int endDayIdx = kpair.Value.FindIndex(delegate(DTO.EventsRowWrapper evtWr) { return evtWr.EventRow.Param == END_DAY_DEF; });
                    int firstWorkToIdx = kpair.Value.FindIndex(delegate(DTO.EventsRowWrapper evtWr) { return evtWr.EventRow.Param == BEGIN_PERIOD && evtWr.EventRow.AttendanceTypesRow.ToWorkTime; });

                    int idxLastEntryOfDay = -1;

                    if (df.DayDefinitionsRow.EndWorkPrecisionEnabled) {
                        // The last exit is searched only after the first work entry, or after
                        // MIN_BEGIN_WORK if there is none. When both are missing, -1 + 1 gives 0
                        // and the whole day is searched.
                        int searchLastEntry = firstWorkToIdx != -1 ? firstWorkToIdx + 1 : minBeginIdx + 1;

                        // Walks back from just before END_DAY_DEF and takes the nearest
                        // BEGIN_PERIOD of a non-work type as the exit. If END_DAY_DEF is missing,
                        // i starts at -2 and no exit is found.
                        for (int i = endDayIdx - 1; i >= searchLastEntry; i--) {
                            EventsRow evt = kpair.Value[i].EventRow;
                            if (evt.Param == BEGIN_PERIOD) {
                                if (!evt.AttendanceTypesRow.ToWorkTime) {
                                    idxLastEntryOfDay = i;
                                    break;
                                }
                            }
                        }
                    }

                    if (firstWorkToIdx != -1 && df.DayDefinitionsRow.BeginWorkPrecisionEnabled) {
                        EventsRow evtFirstEntry = kpair.Value[firstWorkToIdx].EventRow;

                        EventsRow newFirstEntryEvt = Events.NewEventsRow();
                        CopyFieldValues(newFirstEntryEvt, evtFirstEntry);

                        DateTime roundedBeginWork = df.RoundBeginWorkDateTime(evtFirstEntry.DateTime);

                        // A row is added only when rounding moves the time. The original event
                        // stays in place and the rounded one is added next to it, so anyInserted
                        // reports whether the table grew.
                        if (roundedBeginWork != evtFirstEntry.DateTime) {
                            newFirstEntryEvt.DateTime = roundedBeginWork;

                            // A rounded time earlier than the original gets
                            // ROUND_UP_BEGIN_WORK_PERIOD and a later one gets
                            // ROUND_DOWN_BEGIN_WORK_PERIOD. Code that reads these params relies on
                            // this mapping.
                            if (roundedBeginWork < evtFirstEntry.DateTime)
                                newFirstEntryEvt.Param = ROUND_UP_BEGIN_WORK_PERIOD;
                            else
                                newFirstEntryEvt.Param = ROUND_DOWN_BEGIN_WORK_PERIOD;

                            // The new row goes into Events, not into kpair.Value, so the indexes
                            // found above stay valid for the rest of this day.
                            Events.AddEventsRow(newFirstEntryEvt);
                            anyInserted = true;
                        }
                    }

                    if (idxLastEntryOfDay != -1) {
                        EventsRow lastEntryOfDay = kpair.Value[idxLastEntryOfDay].EventRow;

                        EventsRow newLastEntryEvt = Events.NewEventsRow();
                        CopyFieldValues(newLastEntryEvt, lastEntryOfDay);

                        DateTime roundedEndWork = df.RoundEndWorkDateTime(lastEntryOfDay.DateTime);

                        if (roundedEndWork != lastEntryOfDay.DateTime) {
                            newLastEntryEvt.DateTime = roundedEndWork;

                            if (roundedEndWork < lastEntryOfDay.DateTime)
                                newLastEntryEvt.Param = ROUND_UP_END_WORK_PERIOD;
                            else
                                newLastEntryEvt.Param = ROUND_DOWN_END_WORK_PERIOD;

                            Events.AddEventsRow(newLastEntryEvt);
                            anyInserted = true;
                        }
                    }
                }
            }

            return anyInserted;
        }

        private bool InsertRoundedEvents(DataRow[] eventRows, int emplid, OleDb.OleDbConnection dbcon) {
            bool anyInserted = false;
            for (int i = 0; i < eventRows.Length; i++) {
                EventsRow auxEvt = (EventsRow)eventRows[i];
                if (auxEvt.Param == BEGIN_DAY_DEF) {
                    DayDef df = FindDayDef(auxEvt.DateTime, auxEvt.EventID, emplid, false, dbcon);
                    if (df == null) {
                        df = GetDayDefFromDate(auxEvt.DateTime);
                        if (df == null) continue;
                    }
                    if (!df.DayDefinitionsRow.BeginWorkPrecisionEnabled && !df.DayDefinitionsRow.EndWorkPrecisionEnabled) continue;

                    int m = i, minBeginIdx = -1, maxEndIdx = -1, endDayIdx = -1;
                    // Scans forward from this BEGIN_DAY_DEF up to the first END_DAY_DEF. If
                    // MIN_BEGIN_WORK or MAX_END_WORK occurs more than once, the last one wins.
                    // Without END_DAY_DEF, endDayIdx stays -1 and the backward search for the last
                    // exit never runs.
                    for (int k = i; k < eventRows.Length; k++) {
                        EventsRow evt = (EventsRow)eventRows[k];
                        if (evt.Param == MIN_BEGIN_WORK)
                            minBeginIdx = k;
                        if (evt.Param == MAX_END_WORK)
                            maxEndIdx = k;
                        if (evt.Param == END_DAY_DEF) {
                            endDayIdx = k;
                            break;
                        }
                    }

                    int firstWorkToIdx = -1;
                    // Only the BEGIN_PERIOD nearest before MIN_BEGIN_WORK counts, because a later
                    // non-work entry resets the index to -1. An entry before the minimum begin
                    // therefore becomes the first work entry only if the person was still in a
                    // work period when that minimum was reached.
                    for (int k = m; k < minBeginIdx; k++) {
                        EventsRow evt = (EventsRow)eventRows[k];
                        if (evt.Param == BEGIN_PERIOD) {
                            if (evt.AttendanceTypesRow.ToWorkTime)
                                firstWorkToIdx = k;
                            else
                                firstWorkToIdx = -1;
                        }
                    }

                    // Fallback: the first work BEGIN_PERIOD strictly between MIN_BEGIN_WORK and
                    // MAX_END_WORK. When MAX_END_WORK is missing (-1), this loop does nothing.
                    if (firstWorkToIdx == -1) {
                        //We have to check the events between minimum begin work and maximum end work
                        for (int k = minBeginIdx + 1; k < maxEndIdx; k++) {
                            EventsRow evt = (EventsRow)eventRows[k];
                            if (evt.Param == BEGIN_PERIOD) {
                                if (evt.AttendanceTypesRow.ToWorkTime) {
                                    firstWorkToIdx = k;
                                    break;
                                }
                            }
                        }
                    }

                    int idxLastEntryOfDay = -1;

                    int searchLastEntry;
                    if (df.DayDefinitionsRow.EndWorkPrecisionEnabled) {
                        searchLastEntry = firstWorkToIdx != -1 ? firstWorkToIdx + 1 : minBeginIdx + 1;
                        for (int k = endDayIdx - 1; k >= searchLastEntry; k--) {
                            EventsRow evt = (EventsRow)eventRows[k];
                            if (evt.Param == BEGIN_PERIOD) {
                                if (!evt.AttendanceTypesRow.ToWorkTime) {
                                    idxLastEntryOfDay = k;
                                    break;
                                }
                            }
                        }
                    }

                    if (firstWorkToIdx != -1 && df.DayDefinitionsRow.BeginWorkPrecisionEnabled) {
                        EventsRow evtFirstEntry = (EventsRow)eventRows[firstWorkToIdx];

                        EventsRow newFirstEntryEvt = Events.NewEventsRow();
                        CopyFieldValues(newFirstEntryEvt, evtFirstEntry);

                        DateTime roundedBeginWork = df.RoundBeginWorkDateTime(evtFirstEntry.DateTime);

                        if (roundedBeginWork != evtFirstEntry.DateTime) {
                            newFirstEntryEvt.DateTime = roundedBeginWork;

                            if (roundedBeginWork < evtFirstEntry.DateTime)
                                newFirstEntryEvt.Param = ROUND_UP_BEGIN_WORK_PERIOD;
                            else
                                newFirstEntryEvt.Param = ROUND_DOWN_BEGIN_WORK_PERIOD;

                            // eventRows is a fixed array, so the rows added here are never visited
                            // by the outer loop.
                            Events.AddEventsRow(newFirstEntryEvt);
                            anyInserted = true;
                        }
                    }

                    if (idxLastEntryOfDay != -1) {
                        EventsRow lastEntryOfDay = (EventsRow)eventRows[idxLastEntryOfDay];

                        EventsRow newLastEntryEvt = Events.NewEventsRow();
                        CopyFieldValues(newLastEntryEvt, lastEntryOfDay);

                        DateTime roundedEndWork = df.RoundEndWorkDateTime(lastEntryOfDay.DateTime);

                        if (roundedEndWork != lastEntryOfDay.DateTime) {
                            newLastEntryEvt.DateTime = roundedEndWork;

                            if (roundedEndWork < lastEntryOfDay.DateTime)
                                newLastEntryEvt.Param = ROUND_UP_END_WORK_PERIOD;
                            else
                                newLastEntryEvt.Param = ROUND_DOWN_END_WORK_PERIOD;

                            Events.AddEventsRow(newLastEntryEvt);
                            anyInserted = true;
                        }
                    }
                }

            }
            return anyInserted;
        }

        private EventsRow SearchRowBefore(DataRow[] eventRows, int startIdx) {
            EventsRow lastInCell = null;
            // Walks backwards and never crosses the BEGIN_DAY_DEF of the current day. The first
            // earlier row with an attendance type decides the result: it is returned if it is work
            // time, otherwise null. A startIdx of 0 returns null.
            for (int i = startIdx - 1; lastInCell == null && i >= 0; i--) {
                EventsRow auxEvt = (EventsRow)eventRows[i];
                if (auxEvt.Param == BEGIN_DAY_DEF) {
                    break;
                }
                if (!auxEvt.IsAttendanceTypeIDNull()) {
                    if (auxEvt.AttendanceTypesRow.ToWorkTime)
                        lastInCell = auxEvt;
                    break;
                }
            }
            return lastInCell;
        }

        private void CopyFieldValues(EventsRow newRow, EventsRow sourceRow) {
            // DateTime and Param are not copied, so the caller must set them. Edited is reset so
            // that generated rows are not taken for manual edits.
            newRow.AttendanceTypeID = sourceRow.AttendanceTypeID;
            newRow.AttendanceTypesRow = sourceRow.AttendanceTypesRow;
            newRow.ControlPointID = sourceRow.ControlPointID;
            newRow.ControlPointName = sourceRow.ControlPointName;
            newRow.ControlPointTAID = sourceRow.ControlPointTAID;
            newRow.EventCode = sourceRow.EventCode;
            newRow.EventTypeID = sourceRow.EventTypeID;
            newRow.EventTypeName = sourceRow.EventTypeName;
            newRow.Edited = false;
        }

        private Dictionary<BusinessObjects.TaWorkDay, List<BusinessObjects.TaAttendancePeriodItem>> CreateAttendancePeriodList(AttendancePeriodsDataTable attDtaTb) {
            Dictionary<BusinessObjects.TaWorkDay, List<BusinessObjects.TaAttendancePeriodItem>> result = new Dictionary<BusinessObjects.TaWorkDay, List<BusinessObjects.TaAttendancePeriodItem>>();

            List<BusinessObjects.TaAttendancePeriodItem> taPeriodItems = new List<BusinessObjects.TaAttendancePeriodItem>();

            DateTime taStartDateTime = DateTime.MinValue;
            BusinessObjects.TaCalendarWorkDayDef thisDayDef = new BusinessObjects.TaCalendarWorkDayDef();

            for (int i = 0; i < attDtaTb.Count; i++) {
                AttendancePeriodsRow row = attDtaTb[i];

                // A row with Flags 512 opens a new day. Items collected so far are stored under
                // the previous day, and a day with no items is dropped.
                if (row.Flags == 512) {
                    if (taPeriodItems.Count > 0) {
                        result.Add(new BusinessObjects.TaWorkDay() {
                            StartDateTime = taStartDateTime,
                            WorkDayDef = thisDayDef,
                            DaySums = new BusinessObjects.TaSumResultRecord() {
                                CalendarTimePeriod = thisDayDef.WorkHoursNorm
                            },
                            AttendancesSums = new List<BusinessObjects.TaSumResultRecord>()
                        }, taPeriodItems);
                        taPeriodItems = new List<BusinessObjects.TaAttendancePeriodItem>();
                    }

                    // The day key uses only the date of InDateTime. Items before the first
                    // Flags-512 row are grouped under DateTime.MinValue.
                    taStartDateTime = row.InDateTime.Date;

                    BusinessObjects.TaWorkDayDescriptor wdd = new BusinessObjects.TaWorkDayDescriptor();

                    BusinessObjects.TaWorkDayDef taWDDef = new BusinessObjects.TaWorkDayDef() {
                        WorkingTimeType = wdd.WorkingTimeType,
                        DayDefBegin = wdd.DayDefBegin,
                        DayDefEnd = wdd.DayDefEnd,
                        StartWork = wdd.StartWork,
                        EndWork = wdd.EndWork,
                        LaterExitTime = wdd.LaterExitTime,
                        EarlierEntryTime = wdd.EarlierEntryTime,
                        OvertimeCalcType = wdd.OvertimeCalcType,
                        WorkHoursNorm = wdd.WorkHoursNorm,
                        NightTimeBegin = wdd.NightTimeBegin,
                        NightTimeEnd = wdd.NightTimeEnd,
                        NumberOfShifts = wdd.NumberOfShifts,
                        BegFirstShiftDate = wdd.BegFirstShiftDate,
                        BegEndWorkHour = wdd.BegEndWorkHour,
                        BeginWorkPrecisionEnabled = wdd.BeginWorkPrecisionEnabled,
                        EndWorkPrecisionEnabled = wdd.EndWorkPrecisionEnabled,
                        BeginWorkPresision = wdd.BeginWorkPresision,
                        EndWorkPrecision = wdd.EndWorkPrecision,
                        BeginWorkMargin = wdd.BeginWorkMargin,
                        EndWorkMargin = wdd.EndWorkMargin,
                        DelayAfterTime = wdd.DelayAfterTime,
                        EarlierExitBeforeTime = wdd.EarlierExitBeforeTime
                    };

                    BusinessObjects.TaWorkDayDescriptor wd = new BusinessObjects.TaWorkDayDescriptor();

                    thisDayDef = new BusinessObjects.TaCalendarWorkDayDef() {
                        DayDefinitionId = taWDDef.DayDefinitionId,
                        Breaks = taWDDef.Breaks,
                        Code = taWDDef.Code,
                        ColorCode = taWDDef.ColorCode,
                        Comments = taWDDef.Comments,
                        ListNormativeMaxConstraints = taWDDef.ListNormativeMaxConstraints,
                        ListNormativeMinConstraints = taWDDef.ListNormativeMinConstraints,
                        Name = taWDDef.Name,
                        Overtimes = taWDDef.Overtimes,
                        Shifts = taWDDef.Shifts,
                        WorkDayType = taWDDef.WorkDayType,
                        WorkingTimeType = wd.WorkingTimeType,
                        DayDefBegin = wd.DayDefBegin,
                        DayDefEnd = wd.DayDefEnd,
                        StartWork = wd.StartWork,
                        EndWork = wd.EndWork,
                        LaterExitTime = wd.LaterExitTime,
                        EarlierEntryTime = wd.EarlierEntryTime,
                        OvertimeCalcType = wd.OvertimeCalcType,
                        WorkHoursNorm = wd.WorkHoursNorm,
                        NightTimeBegin = wd.NightTimeBegin,
                        NightTimeEnd = wd.NightTimeEnd,
                        NumberOfShifts = wd.NumberOfShifts,
                        BegFirstShiftDate = wd.BegFirstShiftDate,
                        BegEndWorkHour = wd.BegEndWorkHour,
                        BeginWorkPrecisionEnabled = wd.BeginWorkPrecisionEnabled,
                        EndWorkPrecisionEnabled = wd.EndWorkPrecisionEnabled,
                        BeginWorkPresision = wd.BeginWorkPresision,
                        EndWorkPrecision = wd.EndWorkPrecision,
                        BeginWorkMargin = wd.BeginWorkMargin,
                        EndWorkMargin = wd.EndWorkMargin,
                        DelayAfterTime = wd.DelayAfterTime,
                        EarlierExitBeforeTime = wd.EarlierExitBeforeTime
                    };
                } else {
                    // Every row that has a day definition overwrites the current day's definition,
                    // so the last such row of the day wins.
                    if (!row.IsDayDefinitionIDNull()) {
                        thisDayDef.DayDefinitionId = row.DayDefinitionID;

                        DayDef tmp = DayDefs.Find(delegate(DayDef d) {
                            return d.DayDefinitionsRow.ID == row.DayDefinitionID;
                        });

                        if (tmp != null) {
                            thisDayDef.Name = tmp.DayDefinitionsRow.Name;
                            // The ID is narrowed to short, so day definition IDs must fit in 16
                            // bits.
                            thisDayDef.WorkHoursNorm = GetDayNorm((short)thisDayDef.DayDefinitionId);
                        } else {
                            thisDayDef.Name = row.AttendanceName;

                            // No matching DayDef was loaded, so the norm is taken from the
                            // normative calendar for the day's date. When that has no entry, the
                            // norm is zero.
                            int? dayDef = GetDayDefNormativeFromDate(taStartDateTime);
                            if (dayDef != null) {
                                thisDayDef.DayDefinitionId = (int)dayDef;
                                thisDayDef.WorkHoursNorm = GetDayNorm((short?)dayDef);
                            } else {
                                thisDayDef.WorkHoursNorm = TimeSpan.Zero;
                            }
                        }
                    }

                    // DataTableIdx ties each item back to its row in attDtaTb. Null columns become
                    // null for IDs and dates, and TimeSpan.Zero for durations.
                    taPeriodItems.Add(new BusinessObjects.TaAttendancePeriodItem() {
                        DataTableIdx = i,
                        StartDate = row.IsCalcTimeBeginNull() ? (DateTime?)null : DateTime.Parse(row.CalcTimeBegin.ToString()),
                        EndDate = row.IsCalcTimeEndNull() ? (DateTime?)null : DateTime.Parse(row.CalcTimeEnd.ToString()),
                        AttendanceId = row.IsAttendanceTypeIDNull() ? (short?)null : short.Parse(row.AttendanceTypeID.ToString()),
                        AttendanceColor = row.IsAttendanceColorNull() ? (short?)null : short.Parse(row.AttendanceColor.ToString()),
                        DayDefId = row.IsDayDefinitionIDNull() ? (short?)null : short.Parse(row.DayDefinitionID.ToString()),
                        AttendanceName = row.IsAttendanceNameNull() ? null : row.AttendanceName.ToString(),
                        Flags = row.Flags,
                        TimePeriod = row.IsTimePeriodNull() ? TimeSpan.Zero : TimeSpan.Parse(row.TimePeriod.ToString()),
                        Overtime1 = row.IsN1_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.N1_ToWorkTime.ToString()),
                        Overtime2 = row.IsN2_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.N2_ToWorkTime.ToString()),
                        Overtime3 = row.IsN3_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.N3_ToWorkTime.ToString()),
                        Overtime4 = row.IsN4_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.N4_ToWorkTime.ToString()),
                        Overtime5 = row.IsN5_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.N5_ToWorkTime.ToString()),
                        CalcTimePeriod = row.IsCalcTimePeriodNull() ? TimeSpan.Zero : TimeSpan.Parse(row.CalcTimePeriod.ToString()),
                        EarlierExits = row.IsEarlierExitNull() ? TimeSpan.Zero : TimeSpan.Parse(row.EarlierExit.ToString()),
                        LateComings = row.IsLateComingNull() ? TimeSpan.Zero : TimeSpan.Parse(row.LateComing.ToString()),
                        NightPeriods = row.IsNightTimePeriod_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.NightTimePeriod_ToWorkTime.ToString()),
                        SunAndHolidaysPeriods = row.IsSunAndHolidayPeriod_ToWorkTimeNull() ? TimeSpan.Zero : TimeSpan.Parse(row.SunAndHolidayPeriod_ToWorkTime.ToString()),
                        RoundType = row.IsRoundTypeNull() ? (int?)null : (int?)short.Parse(row.RoundType.ToString())
                    });
                }
            }

            // Flushes the last day, which has no following Flags-512 row to trigger the store.
            if (taPeriodItems.Count > 0) {
                result.Add(new BusinessObjects.TaWorkDay() {
                    StartDateTime = taStartDateTime,
                    WorkDayDef = thisDayDef,
                    DaySums = new BusinessObjects.TaSumResultRecord() {
                        CalendarTimePeriod = thisDayDef.WorkHoursNorm
                    },
                    AttendancesSums = new List<BusinessObjects.TaSumResultRecord>()
                }, taPeriodItems);
            }

            return result;
        }

        private int? GetDayDefNormativeFromDate(DateTime dt) {
            return _normativeCalendardefinitionId[dt];
        }

        private Dictionary<DateTime, List<DTO.EventsRowWrapper>> CreateEventsList(DataRow[] eventRows) {
            Dictionary<DateTime, List<DTO.EventsRowWrapper>> result = new Dictionary<DateTime, List<DTO.EventsRowWrapper>>();


            List<DTO.EventsRowWrapper> events = new List<DTO.EventsRowWrapper>();

            DateTime currentDate = DateTime.MinValue;
            for (int i = 0; i < eventRows.Length; i++) {
                EventsRow currEvt = (EventsRow)eventRows[i];

                // Each BEGIN_DAY_DEF starts a new group keyed by its DateTime. Two markers with
                // the same DateTime would make Dictionary.Add throw ArgumentException.
                if (currEvt.Param == BEGIN_DAY_DEF) {
                    if (events.Count > 0) {
                        result.Add(currentDate, events);
                        events = new List<DTO.EventsRowWrapper>();
                    }
                    currentDate = currEvt.DateTime;

                    // EventIdx keeps the row's position in eventRows, so a wrapper can be mapped
                    // back to the source array.
                    events.Add(new DTO.EventsRowWrapper() {
                        EventIdx = i,
                        EventRow = currEvt
                    });
                } else {
                    events.Add(new DTO.EventsRowWrapper() {
                        EventIdx = i,
                        EventRow = currEvt
                    });
                }
            }

            // Stores the last group, which no later BEGIN_DAY_DEF closes.
            if (events.Count > 0) {
                result.Add(currentDate, events);
            }

            return result;
        }
    }
}
