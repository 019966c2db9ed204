using System;

namespace Dratara.TimeAndAttendance.DataSets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ReportEmplWorkHistRepDataSet : global::System.Data.DataSet {

        private bool FillEmplHolidaysLeft(global::System.Data.OleDb.OleDbConnection dbcon)
		{
			bool bProgressCancel = false;
			bool bSomethingFound = false;
			int i = -1;
			string progressMessage;
			foreach (EmplViewDataSet.EmployeesRow emplRow in _emplViewDataSet.Employees) {
				progressMessage = null;
				++i;
				if (emplRow.IsCalendarIDNull()) {  // Employee does not have an associated calendar.
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m201, 201, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
				} else if (!emplRow.IsDismissedDateNull() && emplRow.DismissedDate < this._fromDateTime || !emplRow.IsEmploymentDateNull() && emplRow.EmploymentDate > this._toDateTime){
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m539, 539, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
				} else {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m202, 202, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, false, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					// Fill the CalcAttendances table with actual data
					try {
					    bool bFilledWithData = false;
						_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
							this._fromDateTime, _toDateTime, emplRow.EmployeeID,
							emplRow.CalendarID, CalcViewType.PeriodTotal, dbcon);
					} catch (CalendarConcurrencyDaysException ex) {
						Forms.MainForm.ShowError(ex.Message);
						return false;
					}
					if (IsNoData()) {
						progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m542, 542, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
						DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
						if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					} else {
						bSomethingFound = true;
						bool bEmployeeHasIncompleteData = HasIncompleteData();
						
						foreach (CalcAttendancesDataSet.SumResultRow sumRow in this._calcAttendancesDataSet.SumResult)
                        {
                            WorkHistoryRow r = WorkHistory.NewWorkHistoryRow();
							FillBasicValues(r, emplRow);
							r.AttendanceCode = sumRow.AttendanceCode;
							r.AttendanceName = sumRow.AttendanceName;
							r.TimePeriod = FormatTime(sumRow.Sum);
							if (!sumRow.IsCalcSumNull()) r.CalcTimePeriod = FormatTime(sumRow.CalcSum);
							if (!sumRow.IsSumSunAndHolidaysNull()) r.SunAndHolidayPeriod_ToWorkTime = FormatTime(sumRow.SumSunAndHolidays);
							if (!sumRow.IsSumNightsNull()) r.NightTimePeriod_ToWorkTime = FormatTime(sumRow.SumNights);
							r.HasError = bEmployeeHasIncompleteData;
							if (r.Flag == -1) {
								r.SunAndHolidayPeriod_Total = "";
								r.SunAndHolidayPeriod_ToWorkTime = "";
								r.NightTimePeriod_Total = "";
								r.NightTimePeriod_ToWorkTime = "";
							}
							WorkHistory.AddWorkHistoryRow(r);
						}
						AddSums(emplRow);
					}
				}
			}
			return bSomethingFound;
		}

        private bool FillEmplWorkHistAllSums(global::System.Data.OleDb.OleDbConnection dbcon)
		{
			bool bProgressCancel = false;
			bool bSomethingFound = false;
			int i = -1;
			string progressMessage;
			foreach (EmplViewDataSet.EmployeesRow emplRow in _emplViewDataSet.Employees) {
				progressMessage = null;
				++i;
				if (emplRow.IsCalendarIDNull()) {  // Employee does not have an associated calendar.
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m201, 201, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
				} else if (!emplRow.IsDismissedDateNull() && emplRow.DismissedDate < this._fromDateTime || !emplRow.IsEmploymentDateNull() && emplRow.EmploymentDate > this._toDateTime) {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m539, 539, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
				} else {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m202, 202, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, false, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					// Fill the CalcAttendances table with actual data
					try {
					    bool bFilledWithData = false;
						_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
							this._fromDateTime, _toDateTime, emplRow.EmployeeID,
							emplRow.CalendarID, CalcViewType.PeriodTotal, dbcon);
					} catch (CalendarConcurrencyDaysException ex) {
						Forms.MainForm.ShowError(ex.Message);
						return false;
					}
					if (IsNoData()) {
						progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m542, 542, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
						DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
						if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					} else {
						bSomethingFound = true;
						bool bEmployeeHasIncompleteData = HasIncompleteData();
						foreach (CalcAttendancesDataSet.SumResultRow sumRow in this._calcAttendancesDataSet.SumResult)
                        {
							WorkHistoryRow r = WorkHistory.NewWorkHistoryRow();
							FillBasicValues(r, emplRow);
							r.AttendanceCode = sumRow.AttendanceCode;
							r.AttendanceName = sumRow.AttendanceName;
							if( sumRow.Sum < TimeSpan.Zero ){
							    sumRow.Sum = TimeSpan.Zero;
							}
							r.TimePeriod = FormatTime(sumRow.Sum);
							if (!sumRow.IsCalcSumNull()) r.CalcTimePeriod = FormatTime(sumRow.CalcSum);
							if (!sumRow.IsSumSunAndHolidaysNull()) r.SunAndHolidayPeriod_ToWorkTime = FormatTime(sumRow.SumSunAndHolidays);
							if (!sumRow.IsSumNightsNull()) r.NightTimePeriod_ToWorkTime = FormatTime(sumRow.SumNights);
							r.HasError = bEmployeeHasIncompleteData;
							if (r.Flag == -1) {
								r.SunAndHolidayPeriod_Total = "";
								r.SunAndHolidayPeriod_ToWorkTime = "";
								r.NightTimePeriod_Total = "";
								r.NightTimePeriod_ToWorkTime = "";
							}
							WorkHistory.AddWorkHistoryRow(r);
						}
						AddSums(emplRow);
					}
				}
			}
			return bSomethingFound;
		}
        private bool FillEmplWorkHistDisagreement(global::System.Data.OleDb.OleDbConnection dbcon, int opID)
		{
            bool bSomethingFound = false;
			int i = -1;
            bool bProgressCancel = false;
			TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter srTa = WorkHistoryResults.GetWHRTableAdapter(dbcon);
			srTa.DeleteAll(opID); // Извършваме и при добавяне, за да не натрупват данни при повторна операция

            // Цикъл през всички служители.
			string progressMessage;
            foreach (EmplViewDataSet.EmployeesRow emplRow in _emplViewDataSet.Employees) {
                progressMessage = null;
				++i;
                if (emplRow.IsCalendarIDNull()) {  // Служителят няма календар.
                    progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m201, 201, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
			   } else if (!emplRow.IsDismissedDateNull() && emplRow.DismissedDate < this._fromDateTime || !emplRow.IsEmploymentDateNull() && emplRow.EmploymentDate > this._toDateTime) {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m539, 539, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                } else {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m202, 202, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, false, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                    // Попълваме CalcAttendances с данни.
					try {
					    bool bFilledWithData = false;
						_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
							this._fromDateTime, this._toDateTime, emplRow.EmployeeID,
							emplRow.CalendarID, CalcViewType.PeriodDisagree, dbcon);
					} catch (CalendarConcurrencyDaysException ex) {
						Forms.MainForm.ShowError(ex.Message);
						return false;
					}
					if (IsNoData()) {  // Няма данни за служителя.
                        progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m542, 542, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
						DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
						if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					} else {
						bSomethingFound = true;
						bool bEmployeeHasIncompleteData = HasIncompleteData();
						AssignBeginHoursForDays(_calcAttendancesDataSet.AttendancePeriods);
						RemoveUnusedExits(_calcAttendancesDataSet.AttendancePeriods);
						TimeSpan sumWorkTime = _calcAttendancesDataSet.CalculationEngine.WorkHistory().GetCalendarTime();
						foreach( CalcAttendancesDataSet.AttendancePeriodsRow attRow in _calcAttendancesDataSet.AttendancePeriods) {
							WorkHistoryRow whRow = WorkHistory.NewWorkHistoryRow();
							FillNewRecord(whRow,
								emplRow,
								attRow,
								false,
								_calcAttendancesDataSet.ResultsList,
							    sumWorkTime,
							    _calcAttendancesDataSet.GlobalSums.SumCalcWorkTime
							);
							whRow.HasError = bEmployeeHasIncompleteData;
							if (whRow.Flag == -1) {
								whRow.SunAndHolidayPeriod_Total = "";
								whRow.SunAndHolidayPeriod_ToWorkTime = "";
								whRow.NightTimePeriod_Total = "";
								whRow.NightTimePeriod_ToWorkTime = "";
							}
							WorkHistory.AddWorkHistoryRow(whRow);
						}
			            AddSums(emplRow);
					}
                }
            }
			return bSomethingFound;
        }

		private void RemoveUnusedExits(CalcAttendancesDataSet.AttendancePeriodsDataTable attDT) {
		}

        private bool FillEmplWorkHistDayPeriodSums(global::System.Data.OleDb.OleDbConnection dbcon, int opID)
		{
            bool bSomethingFound = false;
			int i = -1;
            bool bProgressCancel = false;
			TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter srTa = WorkHistoryResults.GetWHRTableAdapter(dbcon);
			srTa.DeleteAll(opID); // Извършваме и при добавяне, за да не натрупват данни при повторна операция
			string progressMessage;
            // Цикъл през всички служители.
            foreach (EmplViewDataSet.EmployeesRow emplRow in _emplViewDataSet.Employees) {
                progressMessage = null;
				++i;
                if (emplRow.IsCalendarIDNull()) {  // Служителят няма календар.
                    progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m201, 201, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
			   } else if (!emplRow.IsDismissedDateNull() && emplRow.DismissedDate < this._fromDateTime || !emplRow.IsEmploymentDateNull() && emplRow.EmploymentDate > this._toDateTime) {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m539, 539, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                } else {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m202, 202, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, false, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                    // Попълваме CalcAttendances с данни.
					try {
					    bool bFilledWithData = true;
						_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
							this._fromDateTime, this._toDateTime, emplRow.EmployeeID,
							emplRow.CalendarID, CalcViewType.PeriodAgreeOfFact, dbcon);
					} catch (CalendarConcurrencyDaysException ex) {
						Forms.MainForm.ShowError(ex.Message);
						return false;
					}
					if (IsNoData()) {  // Няма данни за служителя.
                        progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m542, 542, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
						DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
						if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					} else {
						bSomethingFound = true;
						bool bEmployeeHasIncompleteData = HasIncompleteData();
						AssignBeginHoursForDays(_calcAttendancesDataSet.AttendancePeriods);
						RemoveUnusedExits(_calcAttendancesDataSet.AttendancePeriods);
						TimeSpan sumWorkTime = _calcAttendancesDataSet.CalculationEngine.WorkHistory().GetCalendarTime();
						foreach( CalcAttendancesDataSet.AttendancePeriodsRow attRow in _calcAttendancesDataSet.AttendancePeriods) {
							WorkHistoryRow whRow = WorkHistory.NewWorkHistoryRow();
							FillNewRecord(whRow,
								emplRow,
								attRow,
								false,
								_calcAttendancesDataSet.ResultsList,
							    sumWorkTime,
							    _calcAttendancesDataSet.GlobalSums.SumCalcWorkTime
							);
                            if (!attRow.IsSunAndHolidayPeriod_ToWorkTimeNull()) whRow.SunAndHolidayPeriod_ToWorkTime = FormatTime(attRow.SunAndHolidayPeriod_ToWorkTime);
				            if (!attRow.IsNightTimePeriod_ToWorkTimeNull()) whRow.NightTimePeriod_ToWorkTime = FormatTime(attRow.NightTimePeriod_ToWorkTime);
							whRow.HasError = bEmployeeHasIncompleteData;
							if (whRow.Flag == -1) {
								whRow.SunAndHolidayPeriod_Total = "";
								whRow.SunAndHolidayPeriod_ToWorkTime = "";
								whRow.NightTimePeriod_Total = "";
								whRow.NightTimePeriod_ToWorkTime = "";
							}
							WorkHistory.AddWorkHistoryRow(whRow);
						}
						AddSums(emplRow);
						if (_xmlWriter != null) { 
							_calcAttendancesDataSet.EmployeeAttendanceReportToXml( this._xmlWriter, true, true, true, true);
						}
                    }
                }
            }
			return bSomethingFound;
        }
        
        private bool FillEmplWorkHistDaysDetails(int opID, bool hideUnreg) {
            using (global::System.Data.OleDb.OleDbConnection ordersDBConnection =
					new global::System.Data.OleDb.OleDbConnection(Dratara.TimeAndAttendance.Forms.MainForm.GetDatabaseConnectionString())) {
                string fn = string.Format(@"{0}\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("{0}_DaysDetails.txt", "WorkHistory"));
                return FillEmplWorkHistDaysDetails(fn, ordersDBConnection, opID, hideUnreg);
            }
        }
        
        private bool FillEmplWorkHistDaysDetails(string reportFileName, global::System.Data.OleDb.OleDbConnection dbcon, int opID, bool hideUnreg)
		{
            bool bSomethingFound = false;
			int i = -1;
            bool bProgressCancel = false;
			TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter srTa = WorkHistoryResults.GetWHRTableAdapter(dbcon);
			srTa.DeleteAll(opID); // Извършваме и при добавяне, за да не натрупват данни при повторна операция
			// Цикъл през всички служители.
			string progressMessage;
            foreach (EmplViewDataSet.EmployeesRow emplRow in _emplViewDataSet.Employees) {
                progressMessage = null;
				++i;
                if (emplRow.IsCalendarIDNull()) {  // Служителят няма календар.
                    progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m201, 201, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
			   } else if (!emplRow.IsDismissedDateNull() && emplRow.DismissedDate < this._fromDateTime || !emplRow.IsEmploymentDateNull() && emplRow.EmploymentDate > this._toDateTime) {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m539, 539, 
						emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                } else {
					progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m202, 202, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
					DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, false, ref bProgressCancel);
					if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
                    // Попълваме CalcAttendances с данни.
					try {
					    bool bFilledWithData = false;
						// Don't display unregistered items on request
						_calcAttendancesDataSet.Clear(); 
						if (!hideUnreg) {
							_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
								this._fromDateTime, this._toDateTime, emplRow.EmployeeID,
								emplRow.CalendarID, CalcViewType.PeriodTotal, dbcon);
						} else {
							_calcAttendancesDataSet.FillDataSet(ref bFilledWithData, Dratara.Properties.Settings.Default.CalcDateTimeMonth,
								this._fromDateTime, this._toDateTime, emplRow.EmployeeID,
								emplRow.CalendarID, CalcViewType.CommonWithoutUnreg, dbcon);
						}
					} catch (CalendarConcurrencyDaysException ex) {
						Forms.MainForm.ShowError(ex.Message);
						return false;
					}
					if (IsNoData()) {  // Няма данни за служителя.
                        progressMessage = Dratara.Rcl.LocalizedString.Format(Strings.Misc.m542, 542, emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);
						DoProgress(i, _emplViewDataSet.Employees.Count - 1, progressMessage, true, ref bProgressCancel);
						if (bProgressCancel) throw new Dratara.TimeAndAttendance.UserBreakException();
					} else {
						bSomethingFound = true;
						bool bEmployeeHasIncompleteData = HasIncompleteData();
						AssignBeginHoursForDays(_calcAttendancesDataSet.AttendancePeriods);
						RemoveUnusedExits(_calcAttendancesDataSet.AttendancePeriods);
						TimeSpan sumWorkTime = _calcAttendancesDataSet.CalculationEngine.WorkHistory().GetCalendarTime();
						foreach (CalcAttendancesDataSet.AttendancePeriodsRow attRow in _calcAttendancesDataSet.AttendancePeriods) {
							WorkHistoryRow whRow = WorkHistory.NewWorkHistoryRow();
							FillNewRecord(whRow,
								emplRow,
								attRow,
								false,
								_calcAttendancesDataSet.ResultsList,
							    sumWorkTime,
							    _calcAttendancesDataSet.GlobalSums.SumCalcWorkTime
							);
							if (!attRow.IsInEventTypeNameNull()) whRow.EventTypeName = attRow.InEventTypeName;
							if (!attRow.IsInControlPointNameNull()) whRow.ControlPointName = attRow.InControlPointName;
							whRow.HasError = bEmployeeHasIncompleteData;
							if (whRow.Flag == -1) {
								whRow.SunAndHolidayPeriod_Total = "";
								whRow.SunAndHolidayPeriod_ToWorkTime = "";
								whRow.NightTimePeriod_Total = "";
								whRow.NightTimePeriod_ToWorkTime = "";
							}
							WorkHistory.AddWorkHistoryRow(whRow);
						}
			            AddSums(emplRow);
                    }
                }
            }
			UpdateWorkHistoryResults();
			WorkHistory.WriteXml(reportFileName);
			return bSomethingFound;
        }
		
		private void AssignBeginHoursForDays(CalcAttendancesDataSet.AttendancePeriodsDataTable attDataTable) {
			DateTime oWorkDay = System.DateTime.Now;
			foreach (CalcAttendancesDataSet.AttendancePeriodsRow row in attDataTable) {
				if ((object)row.Tag != null && row.Tag is  Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay) {
					oWorkDay = ((Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaWorkDay)row.Tag).WorkDayDef.WorkDayDate.Date;
				} else {
					if (row.Flags == 512) {
						if (!row.IsBeginHourNull())	{
							oWorkDay = row.BeginHour;
						} else {
							try {
								oWorkDay = row.InDateTime.Date;
							} catch {}
						}
					}
				}
				row.BeginHour = oWorkDay;
			}			
		}

		private TimeSpan SumTimePeriods(CalcAttendancesDataSet.SumResultDataTable sumResultDataTable) {
			TimeSpan workAttPeriodTime = TimeSpan.Zero;
            foreach (CalcAttendancesDataSet.SumResultRow sumRow in sumResultDataTable) {
	           workAttPeriodTime += sumRow.Sum;
			}
			return workAttPeriodTime;
		}

		private TimeSpan SumCalcTimePeriods(CalcAttendancesDataSet.SumResultDataTable sumResultDataTable) {
			TimeSpan oCalcWorkAttPeriodTime = TimeSpan.Zero;
            foreach (CalcAttendancesDataSet.SumResultRow sumRow in sumResultDataTable) {
				oCalcWorkAttPeriodTime += sumRow.CalcSum;
			}
			return oCalcWorkAttPeriodTime;
		}
        private void UpdateWorkHistoryResults() {
        }
    }
}
