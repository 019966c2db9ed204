/*
 * Builds and classifies the pieces the attendance calculation works on. It classifies attendance
 * types and events by their codes, finds the day definition that covers a moment, and works out
 * how much of a period falls on a holiday. It also derives a day definition's time window from its
 * nearest shift and seeds events and absence rows from calendar days. AddCalDaysToEvents fills the
 * shared _normativeCalendardefinitionId, _calendarsDayUsed and _holidays state and hands each
 * working day to AddCalDayToEvents. CalculateBeginEndDayDefinitionDateTime combines IsExitEvent or
 * IsEntryEvent, which query the database, with GetNearestShiftBegin and CalculateShiftPeriod.
 * AddAttendAndAbsencesDays joins EmployeeAbsences, Events and AttendancePeriods, relying on
 * AttendancePeriods being in ascending InDateTime order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// This class represents in memory for the server algorithm the standard DataSet  for calculating attendances
    /// </summary>
    public partial class CalcAttendancesDataSet
    {
        #region helpers------------------------------------------------------------------------------
        /// <summary>
        /// Returns whether the period touches a holiday, and puts the holiday part of it into
        /// SunHolidayPeriod. Holiday days are split at a boundary time on the start date: 06:00 by
        /// default, or curday.BeginEndHour when a day definition is given. SunHolidayPeriod is
        /// always reset to zero first, so a false result leaves it zero.
        /// </summary>
        private bool IsHolidayOrSunday(DateTime startPeriod, DateTime endPeriod, bool ToWorkTime, ref TimeSpan SunHolidayPeriod, DayDef curday, int emplid, int calid)
        {
            DateTime daydefendtm = new DateTime(startPeriod.Year, startPeriod.Month, startPeriod.Day, 6, 0, 0);
            if (curday != null)
            {
                daydefendtm = new DateTime(startPeriod.Year, startPeriod.Month, startPeriod.Day, curday.BeginEndHour.Hour, curday.BeginEndHour.Minute, curday.BeginEndHour.Second);
            }
            SunHolidayPeriod = TimeSpan.Zero;
            // Periods that do not count toward work time never count as holiday time, and
            // _holidays is not even filled for them.
            if (!ToWorkTime)
                return false;
            // Holidays for the period must be loaded into _holidays before any IsHoliday query
            // below.
            _holidays.FillHolidays(_calendarId, startPeriod, endPeriod);
            if (!_holidays.IsHoliday(_calendarId, startPeriod, daydefendtm) && !_holidays.IsHoliday(_calendarId, endPeriod, daydefendtm))
            {
                return false;//no holidays in the period
            }
            else if (_holidays.IsHoliday(_calendarId, startPeriod, daydefendtm) && _holidays.IsHoliday(_calendarId, endPeriod, daydefendtm))
            {
                // Both ends fall on holiday days, so the whole span counts.
                SunHolidayPeriod = endPeriod - startPeriod;
                return true; //a holiday at the beginning and at the end
            }
            else if (_holidays.IsHoliday(_calendarId, endPeriod, daydefendtm))
            {
                // Only the end is a holiday, so the holiday part runs from the next boundary to
                // the end. Example: start Fri 22:00, end Sat 08:00, boundary 06:00: 22:00 is past
                // the boundary, so it moves to Sat 06:00 and the result is 2h.
                SunHolidayPeriod = endPeriod - (startPeriod.TimeOfDay < daydefendtm.TimeOfDay ? daydefendtm : startPeriod.Date.AddDays(1).Add(daydefendtm.TimeOfDay));
                return true; //an holiday on the end to the next morning
            }
            else if (!_holidays.IsHoliday(_calendarId, endPeriod, daydefendtm))
            {
                // Given the earlier checks, this branch is reached when the start is a holiday and
                // the end is not. This repeats the test with _employeeID as the first argument,
                // and if both ends pass it counts the whole span.
                if(_holidays.IsHoliday(_employeeID, endPeriod, daydefendtm) && _holidays.IsHoliday(_employeeID, startPeriod, daydefendtm))
                {
                    SunHolidayPeriod = endPeriod - startPeriod;
                    return true; //a holiday at the beginning and at the end
                }
                DateTime dayDefBegin = DateTime.MinValue;
                // dayDefBegin is the first boundary after the start: the same day if the start is
                // before the boundary time, otherwise the next day.
                if (startPeriod.TimeOfDay < daydefendtm.TimeOfDay)
                {
                    dayDefBegin = new DateTime(startPeriod.Year, startPeriod.Month, startPeriod.Day, daydefendtm.Hour, daydefendtm.Minute, daydefendtm.Second);
                }
                else
                {
                    dayDefBegin = startPeriod.Date.AddDays(1).Add(daydefendtm.TimeOfDay);
                }
                if (_holidays.IsHoliday(_calendarId, startPeriod, daydefendtm))
                {
                    // Holiday part runs from the start to the boundary. Example: start Sun 22:00,
                    // end Mon 07:00, boundary 06:00 gives Mon 06:00 minus Sun 22:00, which is 8h.
                    SunHolidayPeriod = dayDefBegin - startPeriod;
                    return true; //an holiday on the begining
                }
                else
                {
                    SunHolidayPeriod = endPeriod - dayDefBegin;
                    return true; //a holiday at the end
                }
            }
            return true;
        }

        /// <summary>
        /// Linear search that returns the first DayDef with this ID in list order, or null when
        /// none matches.
        /// </summary>
        private DayDef GetDayDefFromID(int id)
        {
            foreach (DayDef dday in DayDefs)
            {
                if (dday.DayDefinitionID == id)
                    return dday;
            }
            return null;
        }

        /// <summary>
        /// Any exception while reading the row, for example a null dayDef or a missing related row,
        /// is reported as not a day off.
        /// </summary>
        private bool IsDayOff(DayDef dayDef)
        {
            try
            {
                return dayDef.DayDefinitionsRow.DayType == (int)DayDefinitionType.DayOff;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True for types flagged Holiday that are not the vacation codes UW or UWZ. A missing ID
        /// makes the row null, and the resulting exception yields false.
        /// </summary>
        private bool IsOtherLeave(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.Holiday && !IsVacationLeave(dta, val);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each type predicate below follows the same pattern. It looks up the row by ID and
        /// compares one column. A missing row or a null column throws inside the try, and the
        /// predicate answers false.
        /// </summary>
        private bool IsOnDuty(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "DUT";
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Static and public, so it can be used without a dataset instance. It tests the same OWR
        /// code as IsExitAttendanceType.
        /// </summary>
        public static bool IsOutsideWork(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "OWR";
            }
            catch
            {
                return false;
            }
        }
        private bool IsSickLeave(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "CH";
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Both UW and UWZ count as vacation, so a UWZ type is vacation leave and also leave on
        /// demand.
        /// </summary>
        private bool IsVacationLeave(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "UW" || row.PredefinedCode == "UWZ";
            }
            catch
            {
                return false;
            }
        }


        private bool IsIncludedInLeaveAllowance(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.ToLeaveAllowance;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the Code column rather than PredefinedCode, unlike most predicates here.
        /// </summary>
        private bool IsBreakfastTime(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.Code == "SN";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Also matches on Code, with NN, not on PredefinedCode.
        /// </summary>
        private bool IsAbsenceWithoutExcuse(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.Code == "NN";
            }
            catch
            {
                return false;
            }
        }


        private bool IsLeaveOnDemand(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "UWZ";
            }
            catch
            {
                return false;
            }
        }
        
        private bool IsExitOnDutyWithClosingAttendanceType(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "WSZ";
            }
            catch
            {
                return false;
            }
        }

        private bool IsExitAttendanceType(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "OWR";
            }
            catch
            {
                return false;
            }
        }
        private bool IsEnterAttendanceType(AttendanceTypesDataTable dta, int val)
        {
            try
            {
                AttendanceTypesRow row = dta.FindByAttendanceTypeID(val);
                return row.PredefinedCode == "WRK";
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks calcTimePeriod against the first period row of the day definition with this
        /// attendance type. min gets the shortfall below BeginPeriod's time of day and max gets the
        /// excess over EndPeriod's. Example: begin 00:30, end 02:00, calc 00:20 gives min 10 min
        /// and false; calc 02:30 gives max 30 min and false. A null bound is not checked. With no
        /// matching row it returns true and both outputs stay zero.
        /// </summary>
        private bool CheckMinMaxConstraints(DayDef currentDayDef, int attendanceTypeID, TimeSpan calcTimePeriod, out TimeSpan min, out TimeSpan max, OleDbConnection dbcon)
        {
            min = TimeSpan.Zero;
            max = TimeSpan.Zero;
            bool toAdd = true;
            foreach (DayDefinitionPeriodsRow row in currentDayDef.TimeAttendances)
            {
                if (row.AttendanceTypeID == attendanceTypeID)
                {
                    if (!row.IsBeginPeriodNull() && calcTimePeriod < row.BeginPeriod.TimeOfDay)
                    {
                        min = row.BeginPeriod.TimeOfDay - calcTimePeriod;
                        toAdd = false;
                    }
                    if (!row.IsEndPeriodNull() && calcTimePeriod > row.EndPeriod.TimeOfDay)
                    {
                        max = calcTimePeriod - row.EndPeriod.TimeOfDay;
                        toAdd = false;
                    }
                    // Only the first matching row is considered; any later rows for the same type
                    // are ignored.
                    return toAdd;
                }
            }
            return toAdd;
        }


        //Absence for the whole day
        private void AddAttendAndAbsencesDays(int emplid, OleDbConnection dbcon)
        {
            // The first pass adjusts half-time day definitions that fall on an absence date.
            EmployeeAbsencesRow absence;
            AttendancePeriodsRow row2;
            foreach (DayDef dd in DayDefs)
            {
                if (IsEmployeeAbsence(dd.BeginWorkDateTime.Date, out absence))
                {

                    // For half-time days with an absence, the day definition is pulled back to
                    // midnight and work begins at 00:01. Attendance periods entered on that date
                    // are moved to 00:02.
                    if (dd.DayDefinitionsRow.WorkingTimeType == (int)DayDefWorkingTimeType.HalfTime)
                    {
                        dd.BeginDayDefinitionDateTime = new DateTime(dd.BeginWorkDateTime.Year, dd.BeginWorkDateTime.Month,dd.BeginWorkDateTime.Day,0,0,0);
                        dd.BeginWorkDateTime = dd.BeginDayDefinitionDateTime.AddMinutes(1);
                        row2 = null;
                        for (int u = 0; u < AttendancePeriods.Count; u++)
                        {
                            row2 = AttendancePeriods[u];
                            if (!row2.IsInDateTimeNull() && row2.InDateTime.Date == dd.BeginWorkDateTime.Date) row2.InDateTime = dd.BeginWorkDateTime.AddMinutes(1);
                            // The scan stops at the first row dated after the day, which assumes
                            // rows are in ascending InDateTime order.
                            if (!row2.IsInDateTimeNull() && row2.InDateTime.Date > dd.BeginWorkDateTime.Date)
                            {
                                break;
                            }   
                        }
                    }
                }
            }
            EventsRow beginWork = null, endWork;
            AttendancePeriodsRow row;
            int xi, count;
            AttendanceTypesRow att;
            DayDef tdd;
            TimeSpan? dwt;
            // The second pass gives each absence one begin/end pair built from its events.
            foreach (EmployeeAbsencesRow absence1 in EmployeeAbsences)
            {
                beginWork = null;
                row = null;
                foreach (EventsRow rr in Events)
                {
                    // A begin-work event on the absence date becomes a new "in" row inserted after
                    // the last period whose InDateTime is at or before the event.
                    if (rr.Param == BEGIN_WORK && rr.DateTime.Date == absence1.AbsenceDate)
                    {
                        xi = -1;
                        count = 0;
                        // xi ends as the index of the last earlier-or-equal row, or -1 if none.
                        // The increment then gives the insertion position. Example: rows at 07:00
                        // and 12:00 with an event at 08:00 give xi 0, so the insert goes at 1.
                        for (count = 0; count < AttendancePeriods.Count; count++)
                        {
                            row = AttendancePeriods[count];
                            if (!row.IsInDateTimeNull() && rr.DateTime >= row.InDateTime)
                                xi = count;
                            else
                            {
                                break;
                            }
                        }
                        xi++;
                        AddIn(rr, null, xi);
                        beginWork = rr;
                        if (xi == -1)
                            row = AttendancePeriods[AttendancePeriods.Count - 1];
                        else
                            row = AttendancePeriods[xi];
                        // The row at the insertion index is marked as a whole-day absence, takes
                        // its comment from the absence's Custom1, and is flagged as edited.
                        row.Flags = (int)AttendanceFlags.AbsenceForOneDay;
                        row.Comment = absence1.Custom1;
                        row.InEdited = true;
                    }
                    else if (rr.Param == END_WORK && beginWork != null)
                    {
                        att = beginWork.AttendanceTypesRow;
                        UpdateOut(row, rr, null, att);
                        row.Hide = false;
                        // The period length is the day definition's work time rather than the
                        // clock difference. If FindDayDef returns null or GetDayWorkTime throws,
                        // dwt stays null and TimePeriod is set to null.
                        tdd = FindDayDef(row.InDateTime, rr.EventID, emplid, false, dbcon);
                        dwt = null;
                        try
                        {
                            dwt = tdd.GetDayWorkTime();
                        }
                        catch
                        {
                        }
                        if (dwt != null)
                        {
                            row.TimePeriod = dwt.Value;
                            try
                            {
                                // CalcTimePeriod is set only for attendance types that count
                                // toward work time. Any failure reading the flag is ignored.
                                if (att.ToWorkTime)
                                    row.CalcTimePeriod = dwt.Value;
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            row.SetTimePeriodNull();
                        }
                        beginWork = null;
                        // Only the first begin/end pair is processed for each absence.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the event the first attendance type whose begin event type matches. An existing
        /// Param is kept and BEGIN_PERIOD is set only when it is null. An event with no matching
        /// type has its Param overwritten with UNKNOWN_EVENT.
        /// </summary>
        private void AssignAttTypeToEvent(EventsRow row)
        {
            bool found = false;
            foreach (AttendanceTypesRow att in AttendanceTypes)
            {
                if (!att.IsBeginEventTypeIDNull() && att.BeginEventTypeID == row.EventTypeID)
                {
                    row.AttendanceTypeID = att.AttendanceTypeID;
                    if(row.IsParamNull()) row.Param = BEGIN_PERIOD;
                    found = true;
                    break;
                }
            }
            if (!found)
                row.Param = UNKNOWN_EVENT;
        }
        private void AssignAttTypesToEvents()
        {
            foreach (EventsRow row in Events)
                AssignAttTypeToEvent(row);
        }

        /// <summary>
        /// Truncates event times to whole minutes rather than rounding, so 08:15:59 becomes
        /// 08:15:00.
        /// </summary>
        private void RoundEventsTime()
        {
            DateTime dt;
            foreach (EventsRow row in Events)
            {
                dt = row.DateTime;
                row.DateTime = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
            }
            // AcceptChanges commits the truncated times so they do not appear as pending
            // modifications.
            Events.AcceptChanges();
        }

        private void RemoveHideRows()
        {
            // Iterates backwards so rows removed by Delete do not shift the indices still to be
            // visited.
            for (int i = this.AttendancePeriods.Count - 1; i >= 0; i--)
            {
                // Rows that need an excuse but have no comment are dropped along with rows already
                // hidden.
                if (AttendancePeriods[i].Flags == (int)AttendanceFlags.NeedsExcuse && string.IsNullOrEmpty(AttendancePeriods[i].Comment))
                {
                    AttendancePeriods[i].Hide = true;
                }
                if (AttendancePeriods[i].Hide)
                    AttendancePeriods[i].Delete();
            }
        }


        /// <summary>
        /// Compares dates only, so any time of day on a listed free day matches.
        /// </summary>
        private bool IsFreeDay(DateTime date)
        {
            foreach (DateTime dt in _freeDays)
            {
                if (dt.Date == date.Date)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first absence on the same calendar date; row is null when there is none.
        /// </summary>
        private bool IsEmployeeAbsence(DateTime date, out EmployeeAbsencesRow row)
        {
            foreach (EmployeeAbsencesRow rw in EmployeeAbsences)
            {
                if (rw.AbsenceDate.Date == date.Date)
                {
                    row = rw;
                    return true;
                }
            }
            row = null;
            return false;
        }

#endregion

        /// <summary>
        /// Returns the first DayDef in list order whose begin/end window contains dateTime, with
        /// both ends included. When absence is true, a DayDef whose window begins on the same date
        /// also matches, and this test runs first for each DayDef. Returns null if nothing matches.
        /// </summary>
        private DayDef FindDayDef(DateTime dateTime, int evid, int emplid, bool absence, OleDbConnection dbcon)
        {
            DayDef unAnsDayDef = null;
            foreach (DayDef dayDef in DayDefs)
            {
                if (absence)
                {
                    if (dateTime.Date == dayDef.BeginDayDefinitionDateTime.Date)
                    {
                        unAnsDayDef = dayDef;
                        return unAnsDayDef;
                    }
                }
                if (dateTime >= dayDef.BeginDayDefinitionDateTime && dateTime <= dayDef.EndDayDefinitionDateTime)
                {
                    unAnsDayDef = dayDef;
                    return unAnsDayDef;
                }
            }
            return unAnsDayDef;
        }

        /// <summary>
        /// Same lookup as GetDayDefFromID, done with List.Find, which returns null when no DayDef
        /// has the ID.
        /// </summary>
        private DayDef FindDayDefById(int dayDefId)
        {
            return DayDefs.Find(delegate(DayDef dayDef)
            {
                return dayDef.DayDefinitionID == dayDefId;
            });

        }

        /// <summary>
        /// Sets the day definition's window from the shift nearest to the event time. The window
        /// opens one hour before that shift's start and closes four hours after its end. Example:
        /// shift 06:00–14:00 gives a window of 05:00 to 18:00. Exit events pass direction 1 and all
        /// other events pass 0; the entry and fallback branches are identical. Each event check
        /// queries the database.
        /// </summary>
        private void CalculateBeginEndDayDefinitionDateTime(DateTime dateTime, int evid, ref DayDef ddef, OleDbConnection dbcon)
        {
            DateTime shiftEndDate;
            if (IsExitEvent(evid, dbcon))
            {
                shiftEndDate = dateTime;
                ddef.BeginDayDefinitionDateTime = GetNearestShiftBegin(1, dateTime, ddef, ref shiftEndDate).AddHours(-1);
                ddef.EndDayDefinitionDateTime = shiftEndDate.AddHours(4);
            }
            else if (IsEntryEvent(evid, dbcon))
            {
                shiftEndDate = dateTime;
                ddef.BeginDayDefinitionDateTime = GetNearestShiftBegin(0, dateTime, ddef, ref shiftEndDate).AddHours(-1);
                ddef.EndDayDefinitionDateTime = shiftEndDate.AddHours(4);
            }
            else
            {
                shiftEndDate = dateTime;
                ddef.BeginDayDefinitionDateTime = GetNearestShiftBegin(0, dateTime, ddef, ref shiftEndDate).AddHours(-1);
                ddef.EndDayDefinitionDateTime = shiftEndDate.AddHours(4);
            }
        }

        /// <summary>
        /// For each shift, it computes the distance in time of day from datetime to the shift's
        /// begin and end (FromNext) and the complement to 24h (FromPrev). Example: at 05:40, a
        /// 06:00 begin gives 20 min and 23h40. The begin distances drive the After direction; in
        /// the Before direction the end distances choose the shift. It returns the chosen shift's
        /// begin on the derived date and sets shiftEndDate to that begin plus the shift length. A
        /// direction matching neither returns datetime and leaves shiftEndDate unchanged.
        /// </summary>
        private DateTime GetNearestShiftBegin(int direction, DateTime datetime, DayDef ddef, ref DateTime shiftEndDate)
        {
            int index1 = 0, index2 = 0, i = 0;
            List<ShiftsDiffs> nextBeginEndTime = new List<ShiftsDiffs>();
            List<ShiftsDiffs> prevBeginEndTime = new List<ShiftsDiffs>();
            DateTime result = datetime;
            TimeSpan ts24hours = new TimeSpan(24, 0, 0);
            foreach (DayDefinitionPeriodsRow row in ddef.Shifts)
            {
                //next begin diff
                TimeSpan datetmptm = datetime.TimeOfDay;
                TimeSpan beginPeriodtm = row.BeginPeriod.TimeOfDay;
                TimeSpan fromNextBegin = datetmptm - beginPeriodtm;
                if (fromNextBegin < TimeSpan.Zero) fromNextBegin = TimeSpan.Zero - fromNextBegin;
                //back time
                TimeSpan fromPrevBegin = ts24hours - fromNextBegin;
                if (fromPrevBegin < TimeSpan.Zero) fromPrevBegin = TimeSpan.Zero - fromPrevBegin;
                ShiftsDiffs diff = new ShiftsDiffs(fromNextBegin, fromPrevBegin);
                nextBeginEndTime.Add(diff);
                //next end diff
                TimeSpan endPeriodtm = row.EndPeriod.TimeOfDay;
                TimeSpan fromNextEnd = datetmptm - endPeriodtm;
                if (fromNextEnd < TimeSpan.Zero) fromNextEnd = TimeSpan.Zero - fromNextEnd;
                //back time
                TimeSpan fromPrevEnd = ts24hours - fromNextEnd;
                if (fromPrevEnd < TimeSpan.Zero) fromPrevEnd = TimeSpan.Zero - fromPrevEnd;
                ShiftsDiffs diff2 = new ShiftsDiffs(fromNextEnd, fromPrevEnd);
                prevBeginEndTime.Add(diff2);
            }
            // Before direction: pick the shift whose end is nearest by FromNext or by FromPrev.
            // Because the comparisons use <=, ties go to the later shift.
            if (direction == (int)WorkTimeType.Before)
            {
                index1 = 0; i = index1;
                foreach (ShiftsDiffs diff1 in prevBeginEndTime)
                {
                    if (diff1.FromNext <= prevBeginEndTime[index1].FromNext)
                    {
                        index1 = i;//find index of the nearest begin
                        index2 = index1;
                    }
                    i++;
                }
                int otherIndex1 = 0;int otherIndex2 = otherIndex1;
                foreach (ShiftsDiffs diff1 in prevBeginEndTime)
                {
                    if (diff1.FromPrev <= prevBeginEndTime[otherIndex1].FromPrev)
                    {
                        otherIndex1 = otherIndex2;//find index of the nearest begin
                        index1 = otherIndex1;
                    }
                    otherIndex2++;
                }
                TimeSpan tmpFromPrev;
                if (prevBeginEndTime[index2].FromNext < prevBeginEndTime[index1].FromPrev)
                {
                    i = index2;
                    tmpFromPrev = nextBeginEndTime[index2].FromNext;
                }
                else
                {
                    i = index1;
                    tmpFromPrev = nextBeginEndTime[index1].FromPrev;
                }
                TimeSpan diffshiftPeriod = CalculateShiftPeriod(ddef.Shifts[i].EndPeriod.TimeOfDay, ddef.Shifts[i].BeginPeriod.TimeOfDay);
                // The date comes from stepping back by the begin distance. Example: 14:10 Mon with
                // shift 06:00–14:00: end distance 10 min wins, begin distance 8h10 gives Mon
                // 06:00, and shiftEndDate is Mon 14:00.
                DateTime tmp1 = datetime - tmpFromPrev;
                result = new DateTime(tmp1.Year, tmp1.Month, tmp1.Day, ddef.Shifts[i].BeginPeriod.TimeOfDay.Hours, ddef.Shifts[i].BeginPeriod.TimeOfDay.Minutes, ddef.Shifts[i].BeginPeriod.TimeOfDay.Seconds);
                shiftEndDate = result + diffshiftPeriod;
            }
            else if (direction == (int)WorkTimeType.After)
            {
                index1 = 0; i = index1;
                foreach (ShiftsDiffs diff1 in nextBeginEndTime)
                {
                    // A shift beginning exactly at datetime's time of day is returned at once,
                    // with its end computed from datetime.
                    if (diff1.FromNext == TimeSpan.Zero)
                    {
                        TimeSpan diffshiftPeriod = CalculateShiftPeriod(ddef.Shifts[i].EndPeriod.TimeOfDay, ddef.Shifts[i].BeginPeriod.TimeOfDay);
                        shiftEndDate = result + diffshiftPeriod;
                        return datetime;//we are on the begin of a shift return the current datetime
                    }
                    if (diff1.FromNext <= nextBeginEndTime[index1].FromNext)
                    {
                        index1 = i;//find index of the nearest begin
                        index2 = index1;
                    }
                    i++;
                }
                int otherIndex1 = 0; int otherIndex2 = otherIndex1;
                foreach (ShiftsDiffs diff1 in nextBeginEndTime)
                {
                    if (diff1.FromPrev <= nextBeginEndTime[otherIndex1].FromPrev)
                    {
                        otherIndex1 = otherIndex2;//find index of the nearest begin
                        index1 = otherIndex1;
                    }
                    otherIndex2++;
                }
                TimeSpan tmpFromPrev;
                // Takes the nearer of the two candidates and moves forward by that distance to get
                // the date. Example: 05:40 Mon with a 06:00–14:00 shift gives 20 min, so the
                // result is Mon 06:00 and shiftEndDate is Mon 14:00.
                if (nextBeginEndTime[index2].FromNext < nextBeginEndTime[index1].FromPrev)
                {
                    i = index2;
                    tmpFromPrev = nextBeginEndTime[index2].FromNext;
                }
                else
                {
                    i = index1;
                    tmpFromPrev = nextBeginEndTime[index1].FromPrev;
                }
                TimeSpan diff = CalculateShiftPeriod(ddef.Shifts[i].EndPeriod.TimeOfDay, ddef.Shifts[i].BeginPeriod.TimeOfDay);
                // A DateTime.MinValue input returns MinValue and leaves shiftEndDate unchanged.
                if (datetime == DateTime.MinValue)
                    return DateTime.MinValue;
                DateTime tmp = datetime + tmpFromPrev;
                result = new DateTime(tmp.Year, tmp.Month, tmp.Day, ddef.Shifts[i].BeginPeriod.TimeOfDay.Hours, ddef.Shifts[i].BeginPeriod.TimeOfDay.Minutes, ddef.Shifts[i].BeginPeriod.TimeOfDay.Seconds);
                shiftEndDate = result + diff;
            }
            return result;
        }

        /// <summary>
        /// Length of a shift given its begin and end times of day. When the end is earlier than the
        /// begin, the shift crosses midnight and the end is placed on the following day;
        /// DateTime.Now only supplies the dates. Example: 22:00 to 06:00 gives 8h. Equal times give
        /// zero.
        /// </summary>
        private TimeSpan CalculateShiftPeriod(TimeSpan endTs, TimeSpan beginTs)
        {
            DateTime dtEnd = DateTime.Now;
            DateTime dtBegin = dtEnd.AddDays(-1);
            if (endTs < beginTs)
            {
                dtBegin = new DateTime(dtBegin.Year, dtBegin.Month, dtBegin.Day, beginTs.Hours, beginTs.Minutes, beginTs.Seconds);
                dtEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, endTs.Hours, endTs.Minutes, endTs.Seconds);
                return dtEnd - dtBegin;
            }
            else
            {
                return endTs - beginTs;
            }
        }

        /// <summary>
        /// Loads the event by ID from the database, then looks up the predefined code of its type.
        /// Only WE counts as entry; a missing event or any database error yields false.
        /// </summary>
        private bool IsEntryEvent(int evid, OleDbConnection dbcon)
        {
            try
            {
                EventsDataTable tbl = GetEventsTableAdapter(dbcon).GetDataByEventId(evid);
                if (tbl.Count > 0)
                {
                    int eventTypeID = tbl[0].EventTypeID;
                    string eventTypeCode = GetQueriesTableAdapter(dbcon).GetPredefinedCodeForThisEventType(eventTypeID);
                    return (eventTypeCode == "WE");
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// WY, WSZ and WS count as exit codes; other codes, a missing event or a query error give
        /// false.
        /// </summary>
        private bool IsExitEvent(int evid, OleDbConnection dbcon)
        {
            try
            {
                EventsDataTable tbl = GetEventsTableAdapter(dbcon).GetDataByEventId(evid);
                if (tbl.Count > 0)
                {
                    int eventTypeID = tbl[0].EventTypeID;
                    string eventTypeCode = GetQueriesTableAdapter(dbcon).GetPredefinedCodeForThisEventType(eventTypeID);
                    return  (eventTypeCode == "WY" || eventTypeCode == "WSZ" || eventTypeCode=="WS");
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Short date and short time in the current culture, separated by a space.
        /// </summary>
        private string FormatDateTime(DateTime dateTime)
        {
            return dateTime.ToString("d") + " " + dateTime.ToString("t");
        }

        /// <summary>
        /// Rebuilds the per-day state for the range. The year comes from _year, so only the month
        /// and day of fromDateTime and toDateTime are used, and 29 February throws if _year is not
        /// a leap year. Every day starts as unused in _calendarsDayUsed. For each day, an employee
        /// calendar day takes precedence over the calendar's own days.
        /// </summary>
        private void AddCalDaysToEvents(int calendarID, DateTime fromDateTime, DateTime toDateTime, EventsDataTable evts, OleDbConnection dbcon)
        {
            DayDef unAnsDayDef = null;
            _normativeCalendardefinitionId.Clear();
            DateTime fromDateTime1 = new DateTime(_year, fromDateTime.Month, fromDateTime.Day, 0, 0, 0);
            DateTime toDateTime1 = new DateTime(_year, toDateTime.Month, toDateTime.Day, 0, 0, 0);
            _calendarsDayUsed.Clear();
            for (DateTime dt = fromDateTime1; dt <= toDateTime1; dt = dt.AddDays(1))
            {
                DayUsed dayU = new DayUsed(dt, false);
                _calendarsDayUsed.Add(dayU);
            }
            for (DateTime dt = fromDateTime1; dt <= toDateTime1; dt = dt.AddDays(1))
            {
                DayDefinitionsRow ddf;
                DataRow[] emplRow = EmployeeCalendarDays.Select(string.Format("[Month]={0} AND [Day]={1}", dt.Month, dt.Day));
                if (emplRow.Length > 0)
                {
                    // Only the first employee row for the day is used. Because the map was cleared
                    // and each date is visited once, no duplicate-key check is needed before Add.
                    EmployeeCalendarDaysRow emplDef = (EmployeeCalendarDaysRow)emplRow[0];
                    ddf = emplDef.DayDefinitionsRow;
                    _normativeCalendardefinitionId.Add(dt, ddf.DayDefinitionID);
                    AddCalDayToEvents(fromDateTime, toDateTime, ref unAnsDayDef, dt.Month, dt.Day, calendarID, ddf, dt, evts, dbcon);
                    continue;
                }
                DataRow[] rw = CalendarDays.Select(string.Format("[Month]={0} AND [Day]={1}", dt.Month, dt.Day));
                if (rw.Length > 0)
                {
                    CalendarDaysRow caldef;
                    foreach (DataRow r in rw)
                    {
                        caldef = (CalendarDaysRow)r;
                        ddf = caldef.DayDefinitionsRow;
                        // Holiday day definitions are only recorded in _holidays and the map; they
                        // produce no events. The first day definition recorded for a date wins
                        // when several calendar rows match.
                        if (ddf.DayType == (int)DayDefinitionType.Holiday)
                        {
                            DateTime dth = new DateTime(_year, caldef.Month, caldef.Day);
                            if(!_normativeCalendardefinitionId.ContainsKey(dt))
                                _normativeCalendardefinitionId.Add(dt, ddf.DayDefinitionID);
                            _holidays.AddCalendarHoliday(caldef.CalendarID, dth);
                        }
                        else
                        {
                            AddCalDayToEvents(fromDateTime, toDateTime, ref unAnsDayDef, dt.Month, dt.Day, calendarID, ddf, dt, evts, dbcon);
                            if(!_normativeCalendardefinitionId.ContainsKey(dt))
                                _normativeCalendardefinitionId.Add(dt, ddf.DayDefinitionID);
                        }
                    }
                }
            }
            // unAnsDayDef holds whatever AddCalDayToEvents last left in it. Its end is closed with
            // an END_DAY_DEF event. For half-time days this happens only when
            // IsZRecordTakeNForDate is false, and TakeZRecordForDate then records it so the event
            // is not added again for that date.
            if (unAnsDayDef != null)
            {
                if (!(unAnsDayDef.DayDefinitionsRow.WorkingTimeType == (int)DayDefWorkingTimeType.HalfTime))
                {
                    this.AddEvent(unAnsDayDef.EndDayDefinitionDateTime, END_DAY_DEF, unAnsDayDef.DayDefinitionsRow.DayDefinitionID);
                }
                else
                {
                    if (!IsZRecordTakeNForDate(unAnsDayDef.EndDayDefinitionDateTime))
                    {
                        this.AddEvent(unAnsDayDef.EndDayDefinitionDateTime, END_DAY_DEF, unAnsDayDef.DayDefinitionsRow.DayDefinitionID);
                        TakeZRecordForDate(unAnsDayDef.BeginDayDefinitionDateTime.Date, unAnsDayDef.EndDayDefinitionDateTime);
                    }
                }
            }
        }
    }
}
