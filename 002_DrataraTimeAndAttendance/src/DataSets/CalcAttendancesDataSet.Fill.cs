using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.Data;

namespace Dratara.TimeAndAttendance.DataSets {
    
    
    public partial class CalcAttendancesDataSet : global::System.Data.DataSet {

        /// <summary>
        /// Produces two items per absence day: the day-definition item and the absence item.
        /// Returns an empty list when warningsonly is set.
        /// </summary>
        private System.Collections.Generic.List<Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> CreateDtoItemFromAbsence(Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay tAWorkDay, bool warningsonly, System.DateTime firstvalidTime) {
            System.Collections.Generic.List<Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper> rtValues = new System.Collections.Generic.List<Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper>();
            if (warningsonly) return rtValues;

            // The start is clamped to firstvalidTime. With a day beginning at 06:00 and
            // firstvalidTime 08:00, the item starts at 08:00. CalcTimePeriod is the norm only if
            // the absence type counts to work time; TimePeriod is always the norm.
            Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper np1 = new Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper() { Flags = (int) AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence, InDateTime = tAWorkDay.WorkDayDef.DayDefBegin < firstvalidTime ? firstvalidTime : tAWorkDay.WorkDayDef.DayDefBegin, AttendanceTypeID = tAWorkDay.WorkDayDef.DayDefinitionId, AttendanceName = (tAWorkDay.WorkDayDef.WorkingTimeType == Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkingTimeType.Weekend ? $"{tAWorkDay.WorkDayDef.Name} ({tAWorkDay.WorkDayDef.StartWork.ToString("t")} - {tAWorkDay.WorkDayDef.StartWork.ToString("t")})" : tAWorkDay.WorkDayDef.Name), AttendanceColor = tAWorkDay.WorkDayDef.ColorCode, CalcTimePeriod = tAWorkDay.Absence.AttendanceType.ToWorkTime ? tAWorkDay.WorkDayDef.WorkHoursNorm : TimeSpan.Zero, TimePeriod = tAWorkDay.WorkDayDef.WorkHoursNorm };

            // On vacation days the plain day-definition name replaces the name built above.
            if (tAWorkDay.WorkDayDef.WorkDayType == Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDayType.Vacation) np1.AttendanceName = tAWorkDay.WorkDayDef.Name;
            rtValues.Add(np1);

            // The absence item starts one minute after the day item (08:00 gives 08:01). If the
            // day item has no start, this item gets DateTime.MinValue.
            Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper np2 = new Dratara.TimeAndAttendance.DTO.AttendancePeriodsWrapper() { AttendanceTypeID = tAWorkDay.Absence.AttendanceType.AttendanceTypeId, Flags = (int) AttendancePeriodsDataTable.MaskRows.HaveAbsence, InDateTime = np1.InDateTime.HasValue ? np1.InDateTime.Value.AddMinutes(1) : DateTime.MinValue, AttendanceName = tAWorkDay.Absence.AttendanceType.Name, AttendanceColor = tAWorkDay.Absence.AttendanceType.Color, CalcTimePeriod = tAWorkDay.Absence.AttendanceType.ToWorkTime ? tAWorkDay.WorkDayDef.WorkHoursNorm : TimeSpan.Zero, Comment = tAWorkDay.Absence.name, TimePeriod = tAWorkDay.WorkDayDef.WorkHoursNorm, VacationLeave = AttendancePeriodHelper.IsVacationLeave(tAWorkDay.Absence.AttendanceType) ? 1 : 0, LeaveOnDemand = AttendancePeriodHelper.IsLeaveOnDemand(tAWorkDay.Absence.AttendanceType) ? 1 : 0, SickLeave = AttendancePeriodHelper.IsSickLeave(tAWorkDay.Absence.AttendanceType) ? 1 : 0, LeaveAllowance = AttendancePeriodHelper.IsIncludedToLeaveAllowance(tAWorkDay.Absence.AttendanceType) ? 1 : 0, OtherLeave = AttendancePeriodHelper.IsOtherLeave(tAWorkDay.Absence.AttendanceType) ? 1 : 0, AbsenceWithoutExcuse = AttendancePeriodHelper.IsAbsenceWithoutExcuse(tAWorkDay.Absence.AttendanceType) ? 1 : 0 };
            rtValues.Add(np2);
            return rtValues;
        }

        public void FillDataSet_1(ref bool flagSum, DateTime fromDateTime, DateTime toDateTime, int employeeId, int calendarId, CalcViewType viewType, System.Data.OleDb.OleDbConnection dbcon) {
            // Reset so the check after FillPeriodSums can tell whether a sum record was produced
            // during this fill.
            GlobalSumRecord = null;
            _debugDateTime = DateTime.Now;
            Dratara.TimeAndAttendance.Data.Connection.CheckConnectionString();
            _dbcon = dbcon;
            // This table is filled even when the calendar is out of range and is passed to
            // FillEntrExitsPairsDataSet. AttendanceTypes is filled only after the range check.
            Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSet.AttendanceTypesDataTable allAttendanceTypes = new AttendanceTypesDataTable();

            EmplHolidaysViewDataSet.GetVacationLeaveTableAdapter(_dbcon).Fill(_vacation);

            GetAttendanceTypesTableAdapter(_dbcon).Fill(allAttendanceTypes);

            _holidays = Connection.holManager(_dbcon);
            // Cached holidays are reused only when they are non-empty and cover exactly the
            // requested period. Otherwise they are reloaded.
            if (_holidays.Count == 0 || (_holidays.StartPeriod != fromDateTime || _holidays.EndPeriod != toDateTime)) {
                _holidays.FillHolidaysGlobal();
            }

            _fromDateTime = fromDateTime;
            _toDateTime = toDateTime;
            _employeeID = employeeId;
            ViewType = viewType;

            // The range is clipped to the calendar year first and then to employment/dismissal
            // dates. The _Calc fields hold the clipped range, while _fromDateTime/_toDateTime keep
            // the requested one.
            bool calkendaroutofrange = SetRangePeriodFromCalendar(calendarId, ref fromDateTime, ref toDateTime);
            SetRangePeriodFromEmplymentDismissedDate(employeeId, ref fromDateTime, ref toDateTime);

            _fromDateTimeCalc = fromDateTime;
            _toDateTimeCalc = toDateTime;
            _calendarId = calendarId;
            _year = fromDateTime.Year;

            // Tables are cleared before the out-of-range return, so an empty calendar range leaves
            // empty results rather than rows from an earlier fill.
            AttendancePeriods.Clear();
            SumResult.Clear();
            _freeDays.Clear();
            DayDefs.Clear();
            _nightTimePeriods.Clear();

            // no calendar days in periods so return
            if (calkendaroutofrange) return;

            GetAttendanceTypesTableAdapter(_dbcon).Fill(AttendanceTypes);
            GetEventsTableAdapter(_dbcon).Fill(Events, fromDateTime, toDateTime, employeeId, false);
            AssignAttTypesToEvents();

            RoundEventsTime();

            GetDayDefinitionsTableAdapter(_dbcon).FillAll(DayDefinitions);
            GetDayDefinitionPeriodsTableAdapter(_dbcon).FillAll(DayDefinitionPeriods);

            DateTime fromTimeCalendar = fromDateTime;
            // Calendar rows are loaded from the day before the range, except when the range starts
            // on 1 January, since that day before is in the previous year. From the 2nd of a month
            // the load starts on the 1st; from the 1st it starts on the last day of the previous
            // month, which sends it to the many-month query.
            if (fromDateTime.Month != 1 || fromDateTime.Day != 1) fromTimeCalendar = fromDateTime.AddDays(-1);

            // Only months are compared, so this relies on the range lying within one calendar
            // year, which SetRangePeriodFromCalendar ensures. Month and day always fit in a byte.
            if (fromTimeCalendar.Month != toDateTime.Month) {
                GetCalendarDaysTableAdapter(_dbcon).FillManyMonth(CalendarDays, calendarId,
                                                                   (byte) fromTimeCalendar.Month, (byte) toDateTime.Month,
                                                                   (byte) fromTimeCalendar.Month, (byte) fromTimeCalendar.Day,
                                                                   (byte) toDateTime.Month, (byte) toDateTime.Day);


                GetEmployeeCalendarDaysTableAdapter(_dbcon).FillManyMonth(EmployeeCalendarDays, calendarId, employeeId,
                                                                           (byte) fromTimeCalendar.Month, (byte) toDateTime.Month,
                                                                           (byte)fromTimeCalendar.Month, (byte) fromTimeCalendar.Day,
                                                                           (byte) toDateTime.Month, (byte) toDateTime.Day);
            }
            else {
                GetCalendarDaysTableAdapter(_dbcon).FillByOneMonth(CalendarDays, calendarId,
                                                                    (byte) fromTimeCalendar.Month, (byte) fromTimeCalendar.Day,
                                                                    (byte) toDateTime.Day);

                GetEmployeeCalendarDaysTableAdapter(_dbcon).FillByOneMonth(EmployeeCalendarDays, calendarId, employeeId,
                                                                            (byte) fromTimeCalendar.Month, (byte) fromTimeCalendar.Day,
                                                                            (byte) toDateTime.Day);
            }

                AddCalDaysToEvents(calendarId, fromDateTime, toDateTime, Events, _dbcon);

                GetEmployeeAbsencesTableAdapter(dbcon).Fill(EmployeeAbsences, employeeId, fromDateTime, toDateTime);

                FillEntrExitsPairsDataSet(ref flagSum, allAttendanceTypes, employeeId, _dbcon);

                RemoveHideRows();

                RemoveZeroTimePeriodRows();

                AddAttendAndAbsencesDays(employeeId, _dbcon);

                FillPeriodSums(ref flagSum, _employeeID, _calendarId, _dbcon);


                // If no sum record exists yet, the result list and global sums are built here.
                // Otherwise only the rounding correction runs on the existing _resultslist.
                if (GlobalSumRecord == null) {
                    _resultslist = CreateAttendancePeriodList(AttendancePeriods);
                    CorrectRoundingErrors(_resultslist);
                    CalculateResultSumRecord();
                }
                else {
                    CorrectRoundingErrors(_resultslist);
                }

                // Summary views delete detail rows, and DaysDetails keeps them. Disagreements
                // additionally drops days that have no flagged rows.
                if (viewType == CalcViewType.DaysSimple || viewType == CalcViewType.DaysAttendanceSum) {
                    RemoveDetailRows(true);
                }
                else if (viewType == CalcViewType.DaysDetails) {
                    RemoveDetailRows(false);
                }

                if (viewType == CalcViewType.Disagreements) RemoveUnusedDayRows();
            
        }

        private void UnhideAllrows() {
            for (int iRows = AttendancePeriods.Count - 1; iRows >= 0; iRows--) {
                AttendancePeriods[iRows].Hide = false;
            }
        }

        private void RemoveUnneededRows(CalcViewType viewType) {

            // Rows are hidden, not deleted. Rows carrying any of the listed flags keep their Hide
            // value. Others are hidden unless the view is DaysDetails, and rows without a day
            // definition are hidden unless the view is DaysAttendanceSum.
            bool hideDetail = !(viewType == CalcViewType.DaysAttendanceSum);
            bool hidepermet = !(viewType == CalcViewType.DaysDetails);


            for (int iRows = AttendancePeriods.Count - 1; iRows >= 0; --iRows) {
                if (((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence)) ==
                           (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence))
                           || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.NoEvent)) ==
                           (uint)(AttendancePeriodsDataTable.MaskRows.NoEvent))
                           || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.NoExit)) ==
                           (uint)(AttendancePeriodsDataTable.MaskRows.NoExit))
                           || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.HaveAbsence)) ==
                               (uint)(AttendancePeriodsDataTable.MaskRows.HaveAbsence))
                               || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod)) ==
                               (uint)(AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod))
                               || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime)) ==
                               (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime))) continue;

                AttendancePeriods[iRows].Hide = hidepermet;
                    if (AttendancePeriods[iRows].IsDayDefinitionIDNull()) {
                        AttendancePeriods[iRows].Hide = hideDetail;
                        continue;
                    }
            }
        }

        private void GenerateAttendancePeriods(CalcViewType viewType) {


            foreach (var groupedItems in _resultslist)
            {
                // Items lacking CalcTimePeriod or DayDefId are left out of the per-period sums.
                // Each remaining group of the same AttendancePeriod yields one sum record.
                IEnumerable<TaSumResultRecord> results =
                    groupedItems.Value.Where(attitem => attitem.CalcTimePeriod != null &&
                                                        attitem.DayDefId != null)
                        .GroupBy(attitem => attitem.AttendancePeriod)
                        .Select(
                            perAttGroup =>
                                AttendancePeriodHelper.SumAttendancePeriodForWorkDay(perAttGroup));
                foreach (var workedHours in results)
                {
                    groupedItems.Key.AttendancesSums.Add(workedHours);
                }
                CalculateGlobalSumForWorkday(groupedItems.Key);
            }
        }

        private void CalculateResultSumRecord() {
            // The record carries the requested range (_fromDateTime/_toDateTime), not the range
            // clipped to the calendar year and employment dates.
            GlobalSumRecord = new TaSumResultRecord();
            GlobalSumRecord.Employee = new TaEmployee();
            GlobalSumRecord.Calendar = new TaCalendar();
            GlobalSumRecord.Employee.EmployeeId = _employeeID;
            GlobalSumRecord.FromTime = _fromDateTime;
            GlobalSumRecord.ToTime = _toDateTime;
            GlobalSumRecord.Calendar.CalendarId = _calendarId;

            foreach (var groupedItems in _resultslist)
            {
                try
                {
                    // Where/GroupBy/Select run lazily, so any exception from
                    // SumAttendancePeriodForWorkDay appears in the foreach inside the try. The day
                    // is still passed to CalculateGlobalSumForWorkday with whatever sums were
                    // added before the failure.
                    var results =
                        groupedItems.Value.Where(attitem => attitem.CalcTimePeriod != null &&
                                                            attitem.DayDefId != null)
                            .GroupBy(attitem => attitem.AttendancePeriod)
                            .Select(
                                perAttGroup =>
                                    AttendancePeriodHelper.SumAttendancePeriodForWorkDay(perAttGroup));
                    if (results != null)
                    {
                        foreach (var workedHours in results)
                    {
                        groupedItems.Key.AttendancesSums.Add(workedHours);
                    }
                    }
                }
                catch (Exception exception)
                {

                    var debEx = exception.Message;
                }
                CalculateGlobalSumForWorkday(groupedItems.Key);
            }
        }

        private void CalculateGlobalSumForWorkday(TaWorkDay workDay) {
            // DaySums is created on first use, and later calls add to it. Calling this twice for
            // one workday counts its sums twice, both here and in GlobalSumRecord. GlobalSumRecord
            // must already exist.
            if (workDay.DaySums == null) {
                workDay.DaySums = new TaSumResultRecord();
                workDay.DaySums.AttendanceType = new TaAttendancePeriod();
                workDay.DaySums.AttendanceType.Name = "Global Day Sum";
            }
            foreach (var attendancesSumse in workDay.AttendancesSums) {
                workDay.DaySums.CalcTimePeriod += attendancesSumse.CalcTimePeriod;
                workDay.DaySums.Delays += attendancesSumse.Delays;
                workDay.DaySums.EarlierExits += attendancesSumse.EarlierExits;
                workDay.DaySums.Overtime += attendancesSumse.Overtime;
                workDay.DaySums.NightHours += attendancesSumse.NightHours;
                workDay.DaySums.SunAndHolidaysToWorkTime += attendancesSumse.SunAndHolidaysToWorkTime;
                workDay.DaySums.SunAndHolidaysTotal += attendancesSumse.SunAndHolidaysTotal;
            }
            AddWorkdaySumsToGlobalSum(workDay);
        }

        private void AddWorkdaySumsToGlobalSum(TaWorkDay workDay) {
            // CalendarTimePeriod is carried into the global sum here but is not accumulated into
            // DaySums by CalculateGlobalSumForWorkday.
            GlobalSumRecord.CalendarTimePeriod += workDay.DaySums.CalendarTimePeriod;
            GlobalSumRecord.CalcTimePeriod += workDay.DaySums.CalcTimePeriod;
            GlobalSumRecord.Delays += workDay.DaySums.Delays;
            GlobalSumRecord.EarlierExits += workDay.DaySums.EarlierExits;
            GlobalSumRecord.Overtime += workDay.DaySums.Overtime;
            GlobalSumRecord.NightHours += workDay.DaySums.NightHours;
            GlobalSumRecord.SunAndHolidaysToWorkTime += workDay.DaySums.SunAndHolidaysToWorkTime;
            GlobalSumRecord.SunAndHolidaysTotal += workDay.DaySums.SunAndHolidaysTotal;
        }

        /// <summary>
        /// Returns zero for a null id, an id not in DayDefs, or a definition with no work time.
        /// </summary>
        private TimeSpan GetDayNorm(short? defid) {
            if (defid == null) return TimeSpan.Zero;
            var def = DayDefs.Find(df => df.Id == (int) defid);
            if (def == null) {
                return TimeSpan.Zero;
            }
            else {
                var workingTime = def.GetDayWorkTime();
                return workingTime == null ? TimeSpan.Zero : workingTime.Value;
            }
        }


        private void EliminateRoundingIfNotNeeded() {
        }

        private void SetRangePeriodFromEmplymentDismissedDate(int employeeID, ref DateTime fromDateTime, ref DateTime toDateTime) {
            var ada = EmplViewDataSet.GetEmployeesTableAdapter(_dbcon);
            var table = ada.GetDataByEmployeeID(employeeID);
            if (table.Count == 0) return;
            var row = table[0];

            //EmploymentDate
            if (!row.IsEmploymentDateNull()) {
                // The start is raised to midnight of the employment date. The end is lowered to
                // 23:59:59 of the dismissal day. When no employee row is found, the range is
                // unchanged.
                if (fromDateTime < row.EmploymentDate.Date) fromDateTime = row.EmploymentDate.Date;
            }

            if (!row.IsDismissedDateNull()) {
                var del = new DateTime(row.DismissedDate.Year, row.DismissedDate.Month, row.DismissedDate.Day, 23, 59, 59);
                if (toDateTime > del) toDateTime = del;
            }
        }

        private TimeSpan CalcNightTimes(DateTime begin, DateTime end) {
            TimeSpan sum = TimeSpan.Zero;
            foreach (var day in _nightTimePeriods.Keys) {
                // A night window keyed by day D is used only when the period starts no earlier
                // than D-1 00:00 and ends no later than D+2 00:00. Periods outside that span add
                // nothing for that key, even if they overlap.
                if (begin < day.AddDays(-1) || end > day.AddDays(2)) continue;
                var np = _nightTimePeriods[day];
                sum += CalcIntersection(np.Begin, np.End, begin, end);
            }
            return sum;
        }

        /// <summary>
        /// Returns how much of the period overlaps the night window, or zero when they do not
        /// touch. With a night of 22:00–06:00: a period of 20:00–23:00 gives 1 h, 23:00–05:00 gives
        /// 6 h, and 20:00–07:00 gives the full 8 h.
        /// </summary>
        private TimeSpan CalcIntersection(DateTime begNight, DateTime endNight, DateTime begPeriod, DateTime endPeriod) {
            // Period is inside Night
            if (begPeriod >= begNight && endPeriod <= endNight) {
                return endPeriod - begPeriod;
            }

            // Fully outside left
            if (begPeriod <= begNight) {
                if (endPeriod >= begNight && endPeriod <= endNight) {
                    return endPeriod - begNight;
                }
                if (endPeriod > endNight) {
                    return endNight - begNight;
                }
            }
            // Fully outside right
            else if (endPeriod >= endNight) {
                if (begPeriod >= begNight && begPeriod <= endNight) {
                    return endNight - begPeriod;
                }
                if (begPeriod < begNight) {
                    return endNight - begNight;
                }
            }
            return TimeSpan.Zero;
        }

        /// <summary>
        /// Clips the time range to the calendar year
        /// </summary>
        /// <returns>True if the entire time range lies outside the calendar year, otherwise clips the range and returns false.</returns>
        private bool SetRangePeriodFromCalendar(int calendarID, ref DateTime fromDateTime, ref DateTime toDateTime) {
            var ta = new Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters.QueriesTableAdapter();
            ((OleDbCommand)ta.CommandCollection[0]).Connection.ConnectionString = Connection.ConnectionString;


            var year = ta.GetYearCalendar(calendarID).Value;
            var calFrom = new DateTime(year, 1, 1);
            var calTo = new DateTime(year, 12, 31, 23, 59, 59);
            // Returns true only when both ends lie on the same side outside year Y. A range
            // starting in Y-1 is moved to 1 January of Y, and one ending in Y+1 is moved to 31
            // December of Y at 23:59:59.
            if ((fromDateTime < calFrom && toDateTime < calFrom) || (fromDateTime > calTo && toDateTime > calTo)) return true;
            if (fromDateTime.Year < year) fromDateTime = calFrom;
            if (toDateTime.Year > year) toDateTime = calTo;
            ta.Dispose();
            return false;
        }

        /// <summary>
        /// Removes days without data. Used by disagreement
        /// </summary>
        private void RemoveUnusedDayRows() {
            bool confirmedday = false;
            // Walking from the end keeps the remaining indexes valid when Delete removes a row
            // from the collection.
            for (int iRows = AttendancePeriods.Count - 1; iRows >= 0; iRows--) {
                if (((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence)) ==
                    (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence))
                    ||((AttendancePeriods[iRows].Flags & (uint) AttendancePeriodsDataTable.MaskRows.NoSummary) ==
                        (uint) AttendancePeriodsDataTable.MaskRows.NoSummary)) {
                    if (!confirmedday) AttendancePeriods[iRows].Delete();
                    confirmedday = false;
                    continue;
                }

                if (((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.NoEvent) == (uint)AttendancePeriodsDataTable.MaskRows.NoEvent)
                    || ((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.NoExit) == (uint)AttendancePeriodsDataTable.MaskRows.NoExit)
                    || ((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod) == (uint)AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod)
                    || ((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime) == (uint)AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime)
                    || ((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.IsDayDefinitionWeekDay) == (uint)AttendancePeriodsDataTable.MaskRows.IsDayDefinitionWeekDay)
                    || ((AttendancePeriods[iRows].Flags & (uint)AttendancePeriodsDataTable.MaskRows.Delay) == (uint)AttendancePeriodsDataTable.MaskRows.Delay)
                    || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.EarlierExit)) ==
                        (uint)(AttendancePeriodsDataTable.MaskRows.EarlierExit))) confirmedday = true;
                else AttendancePeriods[iRows].Delete();
            }
        }

        /// <summary>
        /// Valid only for the Disagreements and BreakingRules views; other views throw. Returns
        /// false as soon as any row carries NoEvent or NoExit.
        /// </summary>
        public bool CheckValidData() {
            if (ViewType != CalcViewType.Disagreements && ViewType != CalcViewType.BreakingRules) throw new InvalidOperationException("CalcViewType musi być Disagreements lub BreakingRules");
            foreach (AttendancePeriodsRow row in AttendancePeriods) {
                if ((row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoEvent))
                    == (uint) AttendancePeriodsDataTable.MaskRows.NoEvent ||
                    (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoExit))
                    == (uint) AttendancePeriodsDataTable.MaskRows.NoExit)
                {
                    if ((row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoExit))
                        == (uint) AttendancePeriodsDataTable.MaskRows.NoExit && _toDateTime.Date == _fromDateTime.Date)
                    {                        
                        if (DayDefs.Count > 0 && _toDateTime.TimeOfDay < DayDefs[0].EndWorkDateTime.TimeOfDay )
                        {
                            return false;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        public bool CheckBreakingWorkRules() {
            // Valid only for the Disagreements view. Returns false on the first row carrying any
            // rule-related flag.
            if (ViewType != CalcViewType.Disagreements) throw new InvalidOperationException("CalcViewType musi być Disagreements");
            foreach (AttendancePeriodsRow row in AttendancePeriods) {
                if ((row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.IsDayDefinitionWeekDay))
                    == (uint) AttendancePeriodsDataTable.MaskRows.IsDayDefinitionWeekDay
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.Delay))
                    == (uint) AttendancePeriodsDataTable.MaskRows.Delay
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.EarlierExit))
                    == (uint) AttendancePeriodsDataTable.MaskRows.EarlierExit
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod))
                    == (uint) AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime))
                    == (uint) AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.Break))
                            == (uint) AttendancePeriodsDataTable.MaskRows.Break
                    || (row.Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoRegularBreak))
                            == (uint) AttendancePeriodsDataTable.MaskRows.NoRegularBreak) {
                    return false;
                }
            }
            return true;
        }

        private void RemoveDetailRows(bool hidedetail) {
            // Rows with any listed flag are always kept. Other rows are deleted only when
            // hidedetail is true, so DaysDetails deletes nothing here.
            for (int iRows = AttendancePeriods.Count - 1; iRows >= 0; --iRows) {
                if (((AttendancePeriods[iRows].Flags & (uint) AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence) ==
                     (uint) AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence)
                    || ((AttendancePeriods[iRows].Flags & (uint) AttendancePeriodsDataTable.MaskRows.IsDayDefinitionFreeDay) ==
                         (uint) AttendancePeriodsDataTable.MaskRows.IsDayDefinitionFreeDay)
                    || ((AttendancePeriods[iRows].Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoEvent)) ==
                        (uint) (AttendancePeriodsDataTable.MaskRows.NoEvent))
                    || ((AttendancePeriods[iRows].Flags & (uint) (AttendancePeriodsDataTable.MaskRows.NoExit)) ==
                        (uint) (AttendancePeriodsDataTable.MaskRows.NoExit))
                    || ((AttendancePeriods[iRows].Flags & (uint) (AttendancePeriodsDataTable.MaskRows.HaveAbsence)) ==
                        (uint) (AttendancePeriodsDataTable.MaskRows.HaveAbsence))
                    || ((AttendancePeriods[iRows].Flags & (uint) (AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod)) ==
                        (uint) (AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod))
                        || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime)) ==
                        (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime))) continue;

                if (hidedetail) AttendancePeriods[iRows].Delete();
            }
        }

        private void RemoveZeroTimePeriodRows() {
            for (int iRows = AttendancePeriods.Count - 1; iRows >= 0; iRows--) {
                if (((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence)) ==
                     (uint)(AttendancePeriodsDataTable.MaskRows.AttendTodayHasAbsence))
                    || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod)) ==
                         (uint)(AttendancePeriodsDataTable.MaskRows.IsNightTimePeriod))
                    || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsDayDefinitionVacation)) ==
                        (uint)(AttendancePeriodsDataTable.MaskRows.IsDayDefinitionVacation))
                    || ((AttendancePeriods[iRows].Flags & (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime)) ==
                        (uint)(AttendancePeriodsDataTable.MaskRows.IsSundayOrHolidayTime))) continue;

                // Deletes only rows with no in-event and a TimePeriod of exactly zero. Rows with a
                // null TimePeriod stay.
                if (AttendancePeriods[iRows].IsInEventIDNull() && !AttendancePeriods[iRows].IsTimePeriodNull() &&
                    AttendancePeriods[iRows].TimePeriod == TimeSpan.Zero)
                    AttendancePeriods[iRows].Delete();
            }
        }




        private void AddDayPeriodSums(ref bool flagSum, int beginAttendancePeriodIdx, int endAttendancePeriodIdx, DayDef currentDayDef, int emplid, int calid, ref TimeSpan delays, System.Data.OleDb.OleDbConnection dbcon) {
            FillPeriodSums(ref flagSum, false, beginAttendancePeriodIdx, endAttendancePeriodIdx, currentDayDef, emplid, calid, ref delays, dbcon);
        }

        private void FillPeriodSums(ref bool flagSum, int emplid, int calid, System.Data.OleDb.OleDbConnection dbcon) {
            var delays = new TimeSpan();
            // Sums the whole table as one span (-1 to the last index) with no day definition.
            // AddDayPeriodSums sums one day's slice with the flag set to false.
            FillPeriodSums(ref flagSum, true, -1, AttendancePeriods.Count - 1, (DayDef)null, emplid, calid, ref delays, dbcon);
        }
    }
}
