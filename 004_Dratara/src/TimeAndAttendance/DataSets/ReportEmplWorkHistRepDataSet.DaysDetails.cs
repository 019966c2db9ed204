using System;
using System.Collections.Generic;
using System.Data;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ReportEmplWorkHistRepDataSet : global::System.Data.DataSet {

        /// <summary>
        /// For each employee, adds to WorkHistory one row per absence in the period, in date order,
        /// or a single "Brak wpisów" row when there are none. Returns true if at least one employee
        /// had absences. A CalendarConcurrencyDaysException ends the run with false and keeps rows
        /// already added. A cancel from DoProgress throws UserBreakException.
        /// </summary>
        private bool FillEmplWorkHistDaysDetails2(global::System.Data.OleDb.OleDbConnection dbcon) {
            bool result = false;
            // Starts at -1 so the first employee is step 0 of Count - 1. With three employees the
            // steps run 0, 1, 2 of 2.
            int iterator = -1;
            bool cancel = false;
            string status = null;
            foreach (EmplViewDataSet.EmployeesRow row in _emplViewDataSet.Employees) {
                status = null;
                iterator++;
                // Employees without a calendar only get a progress message and no report row.
                if (row.IsCalendarIDNull()) {
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m201, 201, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                    if (cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                } else if ((!row.IsDismissedDateNull() && (row.DismissedDate < this._fromDateTime)) || (!row.IsEmploymentDateNull() && (row.EmploymentDate > this._toDateTime))) {
                    // Reached when employment ended before the period began or started after it
                    // ended. A null date counts as open-ended. Such employees are skipped like
                    // those above.
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m539, 539, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                    if (cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                }
                else {
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m202, 202, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, false, ref cancel);
                    if (cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                    try {
                        // The same _calcAttendancesDataSet instance is reused for every employee,
                        // and the reads below run right after this fill.
                        this._calcAttendancesDataSet.FillDataSet(this._fromDateTime, this._toDateTime, row.EmployeeID, dbcon);
                    }
                    catch (global::Dratara.TimeAndAttendance.DataSets.CalendarConcurrencyDaysException exp) {
                        // Stops the whole report rather than skipping the employee.
                        global::Dratara.TimeAndAttendance.Forms.MainForm.ShowError(exp.Message);
                        return false;
                    }
                    // An employee with no absences still gets one placeholder row, so the employee
                    // appears in the report.
                    if (_calcAttendancesDataSet.EmployeeAbsences.Rows.Count == 0) {
                        status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m542, 542, row.LastName, row.FirstName, row.EmployeeTAID);
                        this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                        if (cancel)
                            throw new global::Dratara.TimeAndAttendance.UserBreakException();
                        ReportEmplWorkHistRepDataSet.WorkHistoryRow newRow = this.WorkHistory.NewWorkHistoryRow();
                        newRow.EmployeeID = row.EmployeeID;
                        newRow.EmployeeTAID = row.EmployeeTAID;
                        newRow.EmployeeFirstName = row.FirstName;
                        newRow.EmployeeLastName = row.LastName;
                        newRow.GroupName = row.GroupName;
                        newRow.AttendanceName = "Brak wpisów";
                        // No Flag is assigned in this method, so this blanking depends on the
                        // default Flag a new WorkHistory row carries.
                        if (newRow.Flag == -1) {
                            newRow.SunAndHolidayPeriod_Total = "";
                            newRow.SunAndHolidayPeriod_ToWorkTime = "";
                            newRow.NightTimePeriod_Total = "";
                            newRow.NightTimePeriod_ToWorkTime = "";
                        }
                        this.WorkHistory.AddWorkHistoryRow(newRow);
                    }
                    else {
                        // Set only here, so employees who have only placeholder rows leave the
                        // result false.
                        result = true;
                        bool bHasIncompleteData = HasIncompleteData();
                        
                        bool ok = false;
                        // An empty filter takes every current row, and the sort gives ascending
                        // AbsenceDate.
                        DataRow[] drs = _calcAttendancesDataSet.EmployeeAbsences.Select("", "AbsenceDate");
                        foreach (DataRow drr in drs) {
                            CalcAttendancesDataSet.EmployeeAbsencesRow dr = (CalcAttendancesDataSet.EmployeeAbsencesRow)drr;
                            ok = true;
                            ReportEmplWorkHistRepDataSet.WorkHistoryRow newRow = this.WorkHistory.NewWorkHistoryRow();
                            DataRow[] drt = _calcAttendancesDataSet.AttendanceTypes.Select("AttendanceTypeID=" + dr.AttendanceTypeID);
                            bool bHoliday = false;
                            if (drt.Length > 0)
                                bHoliday = (bool)drt[0]["Holiday"];
                            newRow.EmployeeID = row.EmployeeID;
                            newRow.EmployeeTAID = row.EmployeeTAID;
                            newRow.EmployeeFirstName = row.FirstName;
                            newRow.EmployeeLastName = row.LastName;
                            newRow.GroupName = row.GroupName;
                            // Stays empty when no attendance type has this ID.
                            string attendanceName = string.Empty;
                            foreach (CalcAttendancesDataSet.AttendanceTypesRow attendanceType in _calcAttendancesDataSet.AttendanceTypes) {
                                if (attendanceType.AttendanceTypeID == dr.AttendanceTypeID) {
                                    attendanceName = attendanceType.Name;
                                    break;
                                }
                            }
                            newRow.AttendanceName = attendanceName;
                            newRow.Comment = dr.Custom1;
                            // Date only, as yyyy-MM-dd. A null AbsenceDate gives an empty string.
                            newRow.InDateTime = dr.IsAbsenceDateNull() ? "" : dr.AbsenceDate.ToString("yyyy-MM-dd");

                            if (newRow.Flag == -1) {
                                newRow.SunAndHolidayPeriod_Total = "";
                                newRow.SunAndHolidayPeriod_ToWorkTime = "";
                                newRow.NightTimePeriod_Total = "";
                                newRow.NightTimePeriod_ToWorkTime = "";
                            }
                            this.WorkHistory.AddWorkHistoryRow(newRow);
                        }
                        // Select skips deleted rows, so drs can be empty even though Rows.Count
                        // was above zero. The employee then still gets the placeholder row.
                        if (!ok) {
                            ReportEmplWorkHistRepDataSet.WorkHistoryRow newRow = this.WorkHistory.NewWorkHistoryRow();
                            newRow.EmployeeID = row.EmployeeID;
                            newRow.EmployeeTAID = row.EmployeeTAID;
                            newRow.EmployeeFirstName = row.FirstName;
                            newRow.EmployeeLastName = row.LastName;
                            newRow.GroupName = row.GroupName;
                            newRow.AttendanceName = "Brak wpisów";
                            this.WorkHistory.AddWorkHistoryRow(newRow);
                        }
                        // Runs once per employee with data, after all of that employee's rows are
                        // added.
                        this.AddSums(row);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same employee loop and skip rules as FillEmplWorkHistDaysDetails2, but adds one row per
        /// attendance period of every day (GlobalViewWithAllDays), built by FillNewRecord. An
        /// employee without data gets only a progress message and no placeholder row. Returns true
        /// if any employee had data.
        /// </summary>
        private bool FillEmplWorkHistDays(global::System.Data.OleDb.OleDbConnection dbcon) {
            bool result = false;
            int iterator = -1;
            bool cancel = false;
            string status = null;
            foreach (EmplViewDataSet.EmployeesRow row in _emplViewDataSet.Employees) {
                status = null;
                iterator++;
                if (row.IsCalendarIDNull()) {
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m201, 201, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                    if(cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                } else if((!row.IsDismissedDateNull() && (row.DismissedDate < this._fromDateTime)) || (!row.IsEmploymentDateNull() && (row.EmploymentDate >this._toDateTime))) {
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m539, 539, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                    if (cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                }
                else {
                    status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m202, 202, row.LastName, row.FirstName, row.EmployeeTAID);
                    this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, false, ref cancel);
                    if (cancel)
                        throw new global::Dratara.TimeAndAttendance.UserBreakException();
                    try {
                        bool __isCancel = false;
                        this._calcAttendancesDataSet.FillDataSet(ref __isCancel, Dratara.Properties.Settings.Default.CalcDateTimeMonth, this._fromDateTime, this._toDateTime, 
                            row.EmployeeID, row.CalendarID, CalcViewType.GlobalViewWithAllDays, dbcon);
                    }
                    catch (global::Dratara.TimeAndAttendance.DataSets.CalendarConcurrencyDaysException exp) {
                        global::Dratara.TimeAndAttendance.Forms.MainForm.ShowError(exp.Message);
                        return false;
                    }
                    // No placeholder row is added here, unlike in the absences report.
                    if (this.IsNoData()) {
                        status = global::Dratara.Rcl.LocalizedString.Format(global::Dratara.TimeAndAttendance.Strings.Misc.m542, 542, row.LastName, row.FirstName, row.EmployeeTAID);
                        this.DoProgress(iterator, _emplViewDataSet.Employees.Count - 1, status, true, ref cancel);
                        if (cancel)
                            throw new global::Dratara.TimeAndAttendance.UserBreakException();
                    } else {
                        result = true;
                        // Worked out once per employee and copied into every row of that employee
                        // as HasError.
                        bool bHasIncompleteData = HasIncompleteData();
                        foreach (CalcAttendancesDataSet.AttendancePeriodsRow newPer in _calcAttendancesDataSet.AttendancePeriods) {
                            ReportEmplWorkHistRepDataSet.WorkHistoryRow newRow = this.WorkHistory.NewWorkHistoryRow();
                            FillNewRecord(newRow, row, newPer, false, _calcAttendancesDataSet.ResultsList, _calcAttendancesDataSet.GetCalendarWorkTime, _calcAttendancesDataSet.GlobalSums.SumCalcWorkTime);
                            newRow.HasError = bHasIncompleteData;
                            // Flag comes from FillNewRecord. -1 remains only on ledger or
                            // incomplete-data rows that no later flag check replaced, and those
                            // rows show blanks instead of times in these four columns.
                            if (newRow.Flag == -1) {
                                newRow.SunAndHolidayPeriod_Total = "";
                                newRow.SunAndHolidayPeriod_ToWorkTime = "";
                                newRow.NightTimePeriod_Total = "";
                                newRow.NightTimePeriod_ToWorkTime = "";
                            }
                            this.WorkHistory.AddWorkHistoryRow(newRow);
                        }
                        this.AddSums(row);
                    }
                }
            }
            return result;
        }

        #region MethodsFor_FillNewRecord

        /// <summary>
        /// Copies one attendance period into a report row and also writes to apr: missing values
        /// become zero there, and ledger rows get the day's sums. A typed column holding DBNull
        /// throws on read, so each copy sits in its own try and falls back to zero or an empty
        /// string instead of losing the row.
        /// </summary>
        private void FillNewRecord(ReportEmplWorkHistRepDataSet.WorkHistoryRow newRow, EmplViewDataSet.EmployeesRow row, CalcAttendancesDataSet.AttendancePeriodsRow apr,
            bool view_all_date, Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> resltlist, TimeSpan sumCalnd, TimeSpan sumCalc) {
            TimeSpan ts = TimeSpan.Zero;
            this.FillBasicValues(newRow, row);
            DataRow dr = (DataRow)apr;
            dr.HandleNulls();
            newRow.InDateTime = this.CalcDateTime(apr, view_all_date);
            try {
                // Falls back to the name stored on the period when the lookup throws.
                newRow.AttendanceName = this.CalcAttendanceName(apr, _calcAttendancesDataSet);
            }
            catch {
                newRow.AttendanceName = apr.AttendanceName;
            }
            try {
                newRow.AttendanceCode = GetCodeByAttendanceTypeId(apr.AttendanceTypeID);
            } catch {
                newRow.AttendanceCode = "";
            }
            if (!apr.IsTimePeriodNull()) newRow.TimePeriod = this.FormatTime(apr.TimePeriod);
            if (!apr.IsCalcTimePeriodNull()) {
                newRow.CalcTimePeriod = this.FormatTime(apr.CalcTimePeriod);
            }
            else {
                // A null CalcTimePeriod becomes zero in apr, while newRow.CalcTimePeriod stays
                // unset.
                apr.CalcTimePeriod = TimeSpan.Zero;
            }
            if (!apr.IsInEditedNull()) {
                newRow.Edited = apr.InEdited;
            }
            else {
                newRow.Edited = false;
            }
            newRow.Icon = this.CalcIcon(apr);
            newRow.Comment = this.CalcComment(apr);
            if (!apr.IsAttendancePeriodTypeNull()) {
                newRow.AttendancePeriodType = apr.AttendancePeriodType;
            }
            else {
                newRow.AttendancePeriodType = 0;
            }
            try {
                // A null InDateTime leaves EventDate unset.
                newRow.EventDate = apr.InDateTime;
            }
            catch {
            }
            TimeSpan h = TimeSpan.Zero;
            bool bEmployeeLedger = ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpEmployeeLedger) == (int)TaAttendancePeriodItem.SpecFlags.acpEmployeeLedger);
            // Must stay before the copies below, which read the values WriteSumsToAttPeriodRow
            // puts into apr. A null aparsum leaves apr unchanged.
            if (bEmployeeLedger) {
                AttendanceParametersAccumulator aparsum = _calcAttendancesDataSet.GlobalSums.GetSumsForDay(row.EmployeeID, apr.InDateTime.Date);
                if (aparsum != null)
                    _calcAttendancesDataSet.GlobalSums.WriteSumsToAttPeriodRow(ref apr, aparsum);
            }

            // Empty when there is no in event or its ID is 0.
            newRow.UID = (apr.IsInEventIDNull() || apr.InEventID == 0) ? string.Empty : apr.InEventID.ToString();
            int dummy;
            try {
                // Read only to find out whether it throws. A null ID is stored as 0 in apr.
                dummy = apr.AttendanceTypeID;
            }
            catch {
                apr.AttendanceTypeID = 0;
            }
            try {
                // Uses the full default format here, while EndHour uses "t", the short time
                // pattern.
                newRow.BeginHour = apr.BeginHour.ToString();
            }
            catch {
                newRow.BeginHour = apr.InDateTime.ToString();
            }
            try {
                newRow.EndHour = apr.EndHour.ToString("t");
            }
            catch {
                // Empty when InDateTime is null too.
                newRow.EndHour = apr.IsInDateTimeNull() ? string.Empty : apr.InDateTime.ToString("t");
            }
            try {
                newRow.N1_ToWorkTime = apr.N1_ToWorkTime.ToString();
            }
            catch {
                // Zero is also written back into apr, so later readers of apr, such as
                // FillWorkHistoryResultsRow, meet no null. TimeSpan.Zero.ToString() gives
                // "00:00:00".
                apr.N1_ToWorkTime = TimeSpan.Zero;
                newRow.N1_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N1_Total = apr.N1_Total.ToString();
            }
            catch {
                apr.N1_Total = TimeSpan.Zero;
                newRow.N1_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N2_ToWorkTime = apr.N2_ToWorkTime.ToString();
            }
            catch {
                apr.N2_ToWorkTime = TimeSpan.Zero;
                newRow.N2_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N2_Total = apr.N2_Total.ToString();
            }
            catch {
                apr.N2_Total = TimeSpan.Zero;
                newRow.N2_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N3_ToWorkTime = apr.N3_ToWorkTime.ToString();
            }
            catch {
                apr.N3_ToWorkTime = TimeSpan.Zero;
                newRow.N3_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N3_Total = apr.N3_Total.ToString();
            }
            catch {
                apr.N3_Total = TimeSpan.Zero;
                newRow.N3_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N4_ToWorkTime = apr.N4_ToWorkTime.ToString();
            }
            catch {
                apr.N4_ToWorkTime = TimeSpan.Zero;
                newRow.N4_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N4_Total = apr.N4_Total.ToString();
            }
            catch {
                apr.N4_Total = TimeSpan.Zero;
                newRow.N4_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N5_ToWorkTime = apr.N5_ToWorkTime.ToString();
            }
            catch {
                apr.N5_ToWorkTime = TimeSpan.Zero;
                newRow.N5_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.N5_Total = apr.N5_Total.ToString();
            }
            catch {
                apr.N5_Total = TimeSpan.Zero;
                newRow.N5_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.EarlyExit = apr.EarlierExit.ToString();
            }
            catch {
                apr.EarlierExit = TimeSpan.Zero;
                newRow.EarlyExit = TimeSpan.Zero.ToString();
            }
            try {
                newRow.LateComing = apr.LateComing.ToString();
            }
            catch {
                apr.LateComing = TimeSpan.Zero;
                newRow.LateComing = TimeSpan.Zero.ToString();
            }
            try {
                newRow.NightTimePeriod_ToWorkTime = apr.NightTimePeriod_ToWorkTime.ToString();
            }
            catch {
                apr.NightTimePeriod_ToWorkTime = TimeSpan.Zero;
                newRow.NightTimePeriod_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.NightTimePeriod_Total = apr.NightPeriod_Total.ToString();
            }
            catch {
                apr.NightPeriod_Total = TimeSpan.Zero;
                newRow.NightTimePeriod_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.SunAndHolidayPeriod_ToWorkTime = apr.SunAndHolidayPeriod_ToWorkTime.ToString();
            }
            catch {
                apr.SunAndHolidayPeriod_ToWorkTime = TimeSpan.Zero;
                newRow.SunAndHolidayPeriod_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.SunAndHolidayPeriod_Total = apr.SunAndHolidayPeriod_Total.ToString();
            }
            catch {
                apr.SunAndHolidayPeriod_Total = TimeSpan.Zero;
                newRow.SunAndHolidayPeriod_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.BreakfastPeriod_ToWorkTime = apr.BreakfastPeriod_ToWorkTime.ToString();
            }
            catch {
                apr.BreakfastPeriod_ToWorkTime = TimeSpan.Zero;
                newRow.BreakfastPeriod_ToWorkTime = TimeSpan.Zero.ToString();
            }
            try {
                newRow.BreakfastPeriod_Total = apr.BreakfastPeriod_Total.ToString();
            }
            catch {
                apr.BreakfastPeriod_Total = TimeSpan.Zero;
                newRow.BreakfastPeriod_Total = TimeSpan.Zero.ToString();
            }
            try {
                newRow.LeaveAllowance = apr.LeaveAllowance.ToString();
            }
            catch {
                // Day counts fall back to 0 and "0" rather than to a time.
                apr.LeaveAllowance = 0;
                newRow.LeaveAllowance = "0";
            }

            try {
                newRow.AbsenceWithoutExcuse = apr.AbsenceWithoutExcuse.ToString();
            }
            catch {
                apr.AbsenceWithoutExcuse = 0;
                newRow.AbsenceWithoutExcuse = "0";
            }

            try {
                newRow.LeaveOnDemand = apr.LeaveOnDemand.ToString();
            }
            catch {
                apr.LeaveOnDemand = 0;
                newRow.LeaveOnDemand = "0";
            }

            try {
                newRow.OtherLeaves = apr.OtherLeave.ToString();
            }
            catch {
                apr.OtherLeave = 0;
                newRow.OtherLeaves = "0";
            }

            try {
                newRow.VacationLeave = apr.VacationLeave.ToString();
            }
            catch {
                apr.VacationLeave = 0;
                newRow.VacationLeave = "0";
            }
            try {
                newRow.DutyHrs_ToWorkTime = apr.OnDuty_ToWorkTime.ToString();
            }
            catch {
                apr.OnDuty_ToWorkTime = TimeSpan.Zero;
                // Formats the field after zeroing it, which gives the same "00:00:00" as the
                // copies above.
                newRow.DutyHrs_ToWorkTime = apr.OnDuty_ToWorkTime.ToString();
            }
            try {
                newRow.DutyHrs_Total = apr.OnDuty_Total.ToString();
            }
            catch {
                apr.OnDuty_Total = TimeSpan.Zero;
                newRow.DutyHrs_Total = apr.OnDuty_Total.ToString();
            }
            try
            {
                newRow.WorkOnDayOffs_ToWorkTime = apr.WorkOnDayOff_ToWorkTime.ToString();
            }
            catch
            {
                apr.WorkOnDayOff_ToWorkTime = TimeSpan.Zero;
                newRow.WorkOnDayOffs_ToWorkTime = apr.WorkOnDayOff_ToWorkTime.ToString();
            }
            try
            {
                newRow.WorkOnDayOffs_Total = apr.WorkOnDayOff_Total.ToString();
            }
            catch
            {
                apr.WorkOnDayOff_Total = TimeSpan.Zero;
                newRow.WorkOnDayOffs_Total = apr.WorkOnDayOff_Total.ToString();
            }

            try {
                newRow.User1_ToWorkTime = apr.User1_ToWorkTime.ToString();
            }
            catch {
                apr.User1_ToWorkTime = TimeSpan.Zero;
                newRow.User1_ToWorkTime = apr.User1_ToWorkTime.ToString();
            }
            try {
                newRow.User1_Total = apr.User1_Total.ToString();
            }
            catch {
                apr.User1_Total = TimeSpan.Zero;
                newRow.User1_Total = apr.User1_Total.ToString();
            }
            try {
                newRow.User2_ToWorkTime = apr.User2_ToWorkTime.ToString();
            }
            catch {
                apr.User2_ToWorkTime = TimeSpan.Zero;
                newRow.User2_ToWorkTime = apr.User2_ToWorkTime.ToString();
            }
            try {
                newRow.User2_Total = apr.User2_Total.ToString();
            }
            catch {
                apr.User2_Total = TimeSpan.Zero;
                newRow.User2_Total = apr.User2_Total.ToString();
            }
            try {
                newRow.User3_ToWorkTime = apr.User3_ToWorkTime.ToString();
            }
            catch {
                apr.User3_ToWorkTime = TimeSpan.Zero;
                newRow.User3_ToWorkTime = apr.User3_ToWorkTime.ToString();
            }
            try {
                newRow.User3_Total = apr.User3_Total.ToString();
            }
            catch {
                apr.User3_Total = TimeSpan.Zero;
                newRow.User3_Total = apr.User3_Total.ToString();
            }
            try {
                newRow.User4_ToWorkTime = apr.User4_ToWorkTime.ToString();
            }
            catch {
                apr.User4_ToWorkTime = TimeSpan.Zero;
                newRow.User4_ToWorkTime = apr.User4_ToWorkTime.ToString();
            }
            try {
                newRow.User4_Total = apr.User4_Total.ToString();
            }
            catch {
                apr.User4_Total = TimeSpan.Zero;
                newRow.User4_Total = apr.User4_Total.ToString();
            }
            try {
                newRow.User5_ToWorkTime = apr.User5_ToWorkTime.ToString();
            }
            catch {
                apr.User5_ToWorkTime = TimeSpan.Zero;
                newRow.User5_ToWorkTime = apr.User5_ToWorkTime.ToString();
            }
            try {
                newRow.User5_Total = apr.User5_Total.ToString();
            }
            catch {
                apr.User5_Total = TimeSpan.Zero;
                newRow.User5_Total = apr.User5_Total.ToString();
            }
            try {
                newRow.SickLeave = apr.SickLeave.ToString();
            }
            catch {
                apr.SickLeave = 0;
                newRow.SickLeave = "0";
            }

            // The flag checks below run in this order, and a later match overwrites an earlier one
            // unless the check tests Flag first. Reordering them changes which flag wins.
            newRow.Flag = 0; // default is ok

            if (bEmployeeLedger) {
                // Overrides the AttendancePeriodType copied above.
                newRow.AttendancePeriodType = -1;
            }

            bool bIncompleteData = ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpIncompleteData) == (int)TaAttendancePeriodItem.SpecFlags.acpIncompleteData);
            // -1 also makes FillEmplWorkHistDays blank the sun/holiday and night columns, unless a
            // later check replaces it.
            if (bEmployeeLedger || bIncompleteData)
                newRow.Flag = -1;

            // Both events missing gives -2. The next two checks leave -2 alone, so only one
            // missing side gives -3 (no coming) or -4 (no going).
            if (((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpNoComingAcceptWorkEvent) == (int)TaAttendancePeriodItem.SpecFlags.acpNoComingAcceptWorkEvent) &&
                ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpNoGoingAcceptWorkEvent) == (int)TaAttendancePeriodItem.SpecFlags.acpNoGoingAcceptWorkEvent))
                newRow.Flag = -2;

            if ((newRow.Flag != -2) && ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpNoComingAcceptWorkEvent) == (int)TaAttendancePeriodItem.SpecFlags.acpNoComingAcceptWorkEvent))
                newRow.Flag = -3;

            if ((newRow.Flag != -2) && ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpNoGoingAcceptWorkEvent) == (int)TaAttendancePeriodItem.SpecFlags.acpNoGoingAcceptWorkEvent))
                newRow.Flag = -4;

            if ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpIsOpenDay) == (int)TaAttendancePeriodItem.SpecFlags.acpIsOpenDay) {
                newRow.Flag = -5;
                // Only apr changes here; newRow.TimePeriod was already formatted from the earlier
                // value.
                apr.TimePeriod = TimeSpan.Zero;
            }

            if ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpNotValidTimePayed) == (int)TaAttendancePeriodItem.SpecFlags.acpNotValidTimePayed) {
                newRow.Flag = -15;
            }

            if ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpAllDayLeave) == (int)TaAttendancePeriodItem.SpecFlags.acpAllDayLeave) {
                // -56 needs the open-day -5 still in place. If -15 was set in between, open day
                // plus all-day leave ends as -6.
                if (newRow.Flag == -5)
                    newRow.Flag = -56;// OpenDay and allday leave
                else
                    newRow.Flag = -6;
                apr.TimePeriod = TimeSpan.Zero;
            }

            if ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpSwapPeriod) == (int)TaAttendancePeriodItem.SpecFlags.acpSwapPeriod)
                newRow.Flag = -7;

            // -8 to -11 apply only while no earlier check has flagged the row. Since each needs
            // Flag still at 0, the first match wins.
            if (newRow.Flag == 0 && (apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpAddPeriod) == (int)TaAttendancePeriodItem.SpecFlags.acpAddPeriod)
                newRow.Flag = -8;

            if (newRow.Flag == 0 && (apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpToCalcLevel) == (int)TaAttendancePeriodItem.SpecFlags.acpToCalcLevel)
                newRow.Flag = -9;

            if (newRow.Flag == 0 && (apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpsBreakfast) == (int)TaAttendancePeriodItem.SpecFlags.acpsBreakfast)
                newRow.Flag = -10;

            if (newRow.Flag == 0 && (apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpsPeriodChange) == (int)TaAttendancePeriodItem.SpecFlags.acpsPeriodChange)
                newRow.Flag = -11;

            // Overtime replaces every earlier flag. A BeginHour on a different day from InDateTime
            // is moved to midnight of InDateTime's day. newRow.BeginHour was filled above, so only
            // apr sees the change, and FillWorkHistoryResultsRow reads apr.
            if ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpIsOvertime) == (int)TaAttendancePeriodItem.SpecFlags.acpIsOvertime) {
                newRow.Flag = -12;
                if (apr.BeginHour.Date != apr.InDateTime.Date)
                    apr.BeginHour = apr.InDateTime.Date;
            }

            // -14 replaces any flag except -4, including the overtime -12.
            if ((newRow.Flag != -4) && ((apr.Flags & (int)TaAttendancePeriodItem.SpecFlags.acpWrongShift) == (int)TaAttendancePeriodItem.SpecFlags.acpWrongShift))
                newRow.Flag = -14;

            try {
                // Ledger rows get no results columns. An exception in FillWorkHistoryResultsRow is
                // swallowed and leaves the row as filled so far.
                if (!bEmployeeLedger) {
                    FillWorkHistoryResultsRow(newRow, apr, sumCalnd, sumCalc);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Returns an empty string when there is no dataset or no attendance type with this ID.
        /// </summary>
        private string GetCodeByAttendanceTypeId(int att) {
            if (this._calcAttendancesDataSet != null) {
                CalcAttendancesDataSet.AttendanceTypesRow r = _calcAttendancesDataSet.AttendanceTypes.FindByAttendanceTypeID(att);
                if (r != null) {
                    return r.Code;
                }
                else {
                    return string.Empty;
                }
            }
            else {
                return string.Empty;
            }
        }
        #endregion
    }
}
