#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("EmplHolidaysViewDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class EmplHolidaysViewDataSet : global::System.Data.DataSet {
    }

    public partial class EmplHolidaysViewDataSet
    {
        private ReportProgressEvent _progress;

        private EmployeeHolidaysDataTable tableEmployeeHolidays;
        private EmployeeAbsencesDataTable tableEmployeeAbsences;
        private VacationLeaveDataTable tableVacationLeave;
        private EmployeeAbsenceTypeSumsDataTable tableEmployeeAbsenceTypeSums;

        private global::System.Data.DataRelation relationAbsenceTypesEmployeeAbsences;
        private global::System.Data.DataRelation relationAttendanceTypesVacationLeave;
        private global::System.Data.DataRelation relationAttendanceTypesVacationLeave1;

        public static Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.EmployeeHolidaysTableAdapter GetEmployeeHolidaysTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_emplHolidaysTableAdapter == null)
            {
                _emplHolidaysTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.EmployeeHolidaysTableAdapter();
            }
            else
            {
                if (_emplHolidaysTableAdapter.Connection.State == System.Data.ConnectionState.Open)
                {
                    _emplHolidaysTableAdapter.Connection.Close();
                    _emplHolidaysTableAdapter.Dispose();
                }
                _emplHolidaysTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.EmployeeHolidaysTableAdapter();
            }
            _emplHolidaysTableAdapter.Connection = dbcon;
            return _emplHolidaysTableAdapter;
        }

        public static Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.EmployeeAbsencesTableAdapter GetEmployeeAbsencesTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_emplAbsencesTableAdapter == null) _emplAbsencesTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.EmployeeAbsencesTableAdapter();
            _emplAbsencesTableAdapter.Connection = dbcon;
            return _emplAbsencesTableAdapter;
        }

        public static Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.VacationLeaveTableAdapter GetVacationLeaveTableAdapter(System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_vacationLeaveTableAdapter == null) _vacationLeaveTableAdapter = new Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters.VacationLeaveTableAdapter();
            _vacationLeaveTableAdapter.Connection = dbcon;
            return _vacationLeaveTableAdapter;
        }

        public void FillViewDataSet(System.Data.OleDb.OleDbConnection dbcon)
        {
            Data.Connection.CheckConnectionString();
            int daysCountHoliday = 0;
            try
            {

                GetEmployeeHolidaysTableAdapter(dbcon).Fill(this.EmployeeHolidays, true);

                GetEmployeeAbsencesTableAdapter(dbcon).Fill(this.EmployeeAbsences, true);
                GetVacationLeaveTableAdapter(dbcon).Fill(this.VacationLeave);

                foreach (EmployeeAbsencesRow empAbs in this.EmployeeAbsences)
                {
                    var empHoliday = this.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(empAbs.AttendanceTypeID, empAbs.EmployeeID);
                    if (empHoliday == null) continue;
                    daysCountHoliday = 0;
                    if (IsHolidayLeave(empAbs.AttendanceTypeID, dbcon))
                    {
                        daysCountHoliday = GetNumOfLeaveOnReqDays(empAbs.EmployeeID, this.EmployeeAbsences, dbcon);
                    }
                    empHoliday.DaysCount = empAbs.DaysCount;
                    empHoliday.DaysLeft = empHoliday.NumDays - empHoliday.DaysCount - daysCountHoliday;
                }


            }

            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }

        }

        private EmployeeHolidaysDataTable FillViewDTByIDGroupBetweenDates(int groupID, DateTime data_od, DateTime data_do, OleDbConnection con)
        {
            EmployeeHolidaysDataTable employeeHolidaysDT = new EmployeeHolidaysDataTable();
            EmplViewDataSet emplViewDataSet = new EmplViewDataSet();
            emplViewDataSet.FillViewDataSet(groupID, con);
            EmployeeHolidaysDataTable emplHolidaysTemp;
            foreach (EmplViewDataSet.EmployeesRow employees in emplViewDataSet.Employees)
            {
                emplHolidaysTemp = FillDetailsByEmplIDBetweenDates(employees.EmployeeID, data_od, data_do, con);
                foreach (EmployeeHolidaysRow employeeHolidaysRow in emplHolidaysTemp)
                {
                    EmployeeHolidaysRow employeeHolidaysRowTemp = employeeHolidaysDT.NewEmployeeHolidaysRow();
                    employeeHolidaysRowTemp.ItemArray = employeeHolidaysRow.ItemArray;
                    employeeHolidaysDT.Rows.Add(employeeHolidaysRowTemp);
                }
            }
            return employeeHolidaysDT;
        }
        public void FillViewDataSetByGroupIdAndBetweenDates(int groupID, DateTime data_od, DateTime data_do, OleDbConnection con)
        {
            Data.Connection.CheckConnectionString();
            try
            {
                this.EmployeeHolidays.Clear();

                var emplHolidaysDT = FillViewDTByIDGroupBetweenDates(groupID, data_od, data_do, con);

                foreach (EmplHolidaysViewDataSet.EmployeeHolidaysRow empHolidayRow in emplHolidaysDT)
                {
                    var empHolidayRowTemp = this.EmployeeHolidays.NewEmployeeHolidaysRow();
                    empHolidayRowTemp.ItemArray = empHolidayRow.ItemArray;
                    this.EmployeeHolidays.Rows.Add(empHolidayRowTemp);
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        public void FillViewDataSetByGroupsAndBetweenDatesRM(List<int> groupsIDFilter, DateTime data_od, DateTime data_do, OleDbConnection dbcon)
        {
            Data.Connection.CheckConnectionString();
            short repYear = (short)data_od.Year;
            try
            {
                EmployeeHolidaysDataTable tempHolidays;
                foreach (int GroupID in groupsIDFilter)
                {
                    tempHolidays = new EmployeeHolidaysDataTable();
                    GetEmployeeHolidaysTableAdapter(dbcon).FillByAttTypeIDGroupIdAndYear(tempHolidays, true, GroupID, repYear);

                    foreach (var empHolidayRow in tempHolidays.Rows)
                    {
                        var empHolidayRowTemp = this.EmployeeHolidays.NewEmployeeHolidaysRow();
                        empHolidayRowTemp.ItemArray = ((EmployeeHolidaysRow)empHolidayRow).ItemArray;
                        this.EmployeeHolidays.Rows.Add(empHolidayRowTemp);
                    }
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        public void FillViewDataSetByGroupsAndBetweenDates(List<int> groupsIDFilter, DateTime data_od, DateTime data_do, OleDbConnection con)
        {
            Data.Connection.CheckConnectionString();
            try
            {
                EmployeeHolidaysDataTable emplHolidaysDT;
                foreach (int GroupID in groupsIDFilter)
                {
                    emplHolidaysDT = FillViewDTByIDGroupBetweenDates(GroupID, data_od, data_do, con);

                    foreach (EmplHolidaysViewDataSet.EmployeeHolidaysRow empHolidayRow in emplHolidaysDT.Rows)
                    {
                        var empHolidayRowTemp = this.EmployeeHolidays.NewEmployeeHolidaysRow();
                        empHolidayRowTemp.ItemArray = empHolidayRow.ItemArray;
                        this.EmployeeHolidays.Rows.Add(empHolidayRowTemp);
                    }
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }

        }

        public void FillViewDataSet(Int32 groupID, System.Data.OleDb.OleDbConnection dbcon)
        {
            Data.Connection.CheckConnectionString();
            try
            {
                GetEmployeeHolidaysTableAdapter(dbcon).FillByEmployeeGroupID(this.EmployeeHolidays, true, groupID);

                GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeGroupID(this.EmployeeAbsences, true, groupID);

                foreach (EmployeeAbsencesRow empAbsence in this.EmployeeAbsences)
                {
                    var empHoliday = this.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(empAbsence.AttendanceTypeID, empAbsence.EmployeeID);
                    if (empHoliday == null) continue;
                    empHoliday.DaysCount = empAbsence.DaysCount;
                    empHoliday.DaysLeft = empHoliday.NumDays - empHoliday.DaysCount;
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }

        }

        public void FillViewDataSetForReport(Int32 groupID, DateTime dateFrom, DateTime toDate, ReportProgressEvent progress, System.Data.OleDb.OleDbConnection dbcon)
        {
            string statusText;
            bool breakImporting = false;
            short repYear = (short)dateFrom.Year;

            Data.Connection.CheckConnectionString();
            _progress = progress;
            try
            {
                this.EmployeeHolidays.Clear();
                GetEmployeeHolidaysTableAdapter(dbcon).FillByAttTypeIDGroupIdAndYear(this.EmployeeHolidays, true, groupID, repYear);

                this.EmployeeAbsenceTypeSums.Clear();
                GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeGroupIdAndYear(this.EmployeeAbsences, true, groupID, repYear);
                int i = -1;
                foreach (EmployeeHolidaysRow empHoliday in this.EmployeeHolidays)
                {
                    i++;
                    statusText = Dratara.Rcl.LocalizedString.Format(Properties.Strings.Misc.m202, 202, new object[] { empHoliday.LastName, empHoliday.FirstName, empHoliday.EmployeeTAID });
                    DoProgress(i, this.EmployeeHolidays.Count - 1, statusText, false, ref breakImporting);
                    if (breakImporting) throw new UserBreakException();

                    empHoliday.DaysCount = GetEmplAbsences(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, dateFrom, toDate, dbcon);

                    EmployeeAbsenceTypeSumsRow ratRow = this.EmployeeAbsenceTypeSums.NewEmployeeAbsenceTypeSumsRow();
                    ratRow.EmployeeID = empHoliday.EmployeeID;
                    ratRow.AbsenceTypeId = empHoliday.AttendanceTypeID;

                    if (IsHolidayLeave(empHoliday.AttendanceTypeID, dbcon))
                    {
                        empHoliday.DaysLeftLastYear = GetDaysLeftLastYear(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, repYear, dbcon);
                    }
                    else
                    {
                        empHoliday.DaysLeftLastYear = 0;
                        ratRow.LeftFromLastYear = 0;
                    }
                    ratRow.LeftFromLastYear = empHoliday.DaysLeftLastYear;
                    ratRow.Entitlement = empHoliday.NumDays;
                    ratRow.Used = empHoliday.DaysCount;
                    this.EmployeeAbsenceTypeSums.AddEmployeeAbsenceTypeSumsRow(ratRow);

                    empHoliday.TotalDaysCount = empHoliday.NumDays + empHoliday.DaysLeftLastYear;
                    empHoliday.DaysLeft = empHoliday.TotalDaysCount - empHoliday.DaysCount;
                }

            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        private void DoProgress(int current, int count, string newStatusText, bool addToListBox, ref bool breakImporting)
        {
            if (_progress != null)
                _progress(current, count, newStatusText, addToListBox, ref breakImporting);
        }

        public void FillViewDataSetForReport(List<int> groupsIDFilter, DateTime dateFrom, DateTime toDate, ReportProgressEvent progress, System.Data.OleDb.OleDbConnection dbcon)
        {
            short repYear = (short)dateFrom.Year;
            string statusText;
            bool breakImporting = false;
            _progress = progress;

            Data.Connection.CheckConnectionString();
            try
            {
                this.EmployeeHolidays.Clear();
                FillViewDataSetByGroupsAndBetweenDatesRM(groupsIDFilter, dateFrom, toDate, dbcon);
                this.EmployeeAbsenceTypeSums.Clear();
                int i = -1;
                foreach (EmployeeHolidaysRow empHoliday in this.EmployeeHolidays)
                {
                    i++;
                    statusText = Dratara.Rcl.LocalizedString.Format(Properties.Strings.Misc.m202, 202, new object[] { empHoliday.LastName, empHoliday.FirstName, empHoliday.EmployeeTAID });
                    DoProgress(i, this.EmployeeHolidays.Count - 1, statusText, false, ref breakImporting);
                    if (breakImporting) throw new UserBreakException();

                    empHoliday.DaysCount = GetEmplAbsences(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, dateFrom, toDate, dbcon);

                    EmployeeAbsenceTypeSumsRow ratRow = this.EmployeeAbsenceTypeSums.NewEmployeeAbsenceTypeSumsRow();
                    ratRow.EmployeeID = empHoliday.EmployeeID;
                    ratRow.AbsenceTypeId = empHoliday.AttendanceTypeID;

                    if (IsHolidayLeave(empHoliday.AttendanceTypeID, dbcon))
                    {
                        
                        empHoliday.DaysLeftLastYear = GetDaysLeftLastYear(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, repYear, dbcon);
                    }
                    else
                    {
                        empHoliday.DaysLeftLastYear = 0;
                        ratRow.LeftFromLastYear = 0;
                    }
                    ratRow.LeftFromLastYear = empHoliday.DaysLeftLastYear;
                    ratRow.Entitlement = empHoliday.NumDays;
                    ratRow.Used = empHoliday.DaysCount;
                    this.EmployeeAbsenceTypeSums.AddEmployeeAbsenceTypeSumsRow(ratRow);

                    empHoliday.TotalDaysCount = empHoliday.NumDays + empHoliday.DaysLeftLastYear;
                    empHoliday.DaysLeft = empHoliday.TotalDaysCount - empHoliday.DaysCount;
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }


        public void FillViewDataSetForReport(Int32 groupID, short repYear, ReportProgressEvent progress, System.Data.OleDb.OleDbConnection dbcon)
        {
            string statusText;
            bool breakImporting = false;
            Data.Connection.CheckConnectionString();
            _progress = progress;
            try
            {
                GetEmployeeHolidaysTableAdapter(dbcon).FillByAttTypeIDGroupIdAndYear(this.EmployeeHolidays, true, groupID, repYear);
                GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeGroupIdAndYear(this.EmployeeAbsences, true, groupID, repYear);

                int i = -1;
                foreach (EmployeeHolidaysRow empHoliday in this.EmployeeHolidays)
                {
                    i++;
                    statusText = Dratara.Rcl.LocalizedString.Format(Properties.Strings.Misc.m202, 202, new object[] { empHoliday.LastName, empHoliday.FirstName, empHoliday.EmployeeTAID });
                    DoProgress(i, this.EmployeeHolidays.Count - 1, statusText, false, ref breakImporting);
                    if (breakImporting) throw new UserBreakException();

                    empHoliday.DaysCount = GetEmplAbsences(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, repYear, dbcon);

                    if (IsHolidayLeave(empHoliday.AttendanceTypeID, dbcon))
                    {
                        empHoliday.DaysLeftLastYear = GetDaysLeftLastYear(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, repYear, dbcon);
                        empHoliday.DaysCount = empHoliday.DaysCount;
                    }
                    else
                    {
                        empHoliday.DaysLeftLastYear = 0;
                    }

                    empHoliday.TotalDaysCount = empHoliday.NumDays + empHoliday.DaysLeftLastYear;
                    empHoliday.DaysLeft = empHoliday.TotalDaysCount - empHoliday.DaysCount;
                }

            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        public void FillViewDataSetForReport_OneEmployee(int emplID, DateTime datefrom, DateTime dateto, System.Data.OleDb.OleDbConnection dbcon)
        {
            Data.Connection.CheckConnectionString();
            try
            {
                GetEmployeeHolidaysTableAdapter(dbcon).FillByEmployeeIDYear(this.EmployeeHolidays, (short)datefrom.Year, true, emplID);

                GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeIDBetweenDates(this.EmployeeAbsences, emplID, true, datefrom, dateto);

                foreach (EmployeeHolidaysRow empHoliday in this.EmployeeHolidays)
                {
                    empHoliday.DaysCount = GetEmplAbsences(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, datefrom, dateto, dbcon);

                    EmployeeAbsenceTypeSumsRow ratRow = this.EmployeeAbsenceTypeSums.NewEmployeeAbsenceTypeSumsRow();
                    ratRow.EmployeeID = empHoliday.EmployeeID;
                    ratRow.AbsenceTypeId = empHoliday.AttendanceTypeID;

                    if (IsHolidayLeave(empHoliday.AttendanceTypeID, dbcon))
                    {
                        empHoliday.DaysLeftLastYear = GetDaysLeftLastYear(empHoliday.EmployeeID, empHoliday.AttendanceTypeID, (short)datefrom.Year, dbcon);
                    }
                    else
                    {
                        empHoliday.DaysLeftLastYear = 0;
                        ratRow.LeftFromLastYear = 0;
                    }
                    ratRow.LeftFromLastYear = empHoliday.DaysLeftLastYear;
                    ratRow.Entitlement = empHoliday.NumDays;
                    ratRow.Used = empHoliday.DaysCount;
                    this.EmployeeAbsenceTypeSums.AddEmployeeAbsenceTypeSumsRow(ratRow);

                    empHoliday.TotalDaysCount = empHoliday.NumDays + empHoliday.DaysLeftLastYear;
                    empHoliday.DaysLeft = empHoliday.TotalDaysCount - empHoliday.DaysCount;
                }

            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        private int GetDaysLeftLastYear(int emplID, int attTypeID, short repYear, System.Data.OleDb.OleDbConnection dbcon)
        {
            int sumTo3YearsBefore = 0;
            sumTo3YearsBefore = GetEmplHolidayEntitlement(emplID, attTypeID, (short)(repYear - 3), dbcon) +
                                    GetEmplHolidayEntitlement(emplID, attTypeID, (short)(repYear - 2), dbcon) +
                                    GetEmplHolidayEntitlement(emplID, attTypeID, (short)(repYear - 1), dbcon);

            int sumTo3YearsReaded = 0;
            sumTo3YearsReaded = GetEmplAbsences(emplID, attTypeID, repYear - 3, dbcon) +
                                  GetEmplAbsences(emplID, attTypeID, repYear - 2, dbcon) +
                                  GetEmplAbsences(emplID, attTypeID, repYear - 1, dbcon);
            return sumTo3YearsBefore - sumTo3YearsReaded;
        }

        private int GetEmplAbsences(int emplID, int attTypeID, int theyear, System.Data.OleDb.OleDbConnection dbcon)
        {
            EmployeeAbsencesDataTable emplAbsencesDT = new EmployeeAbsencesDataTable();
            GetEmployeeAbsencesTableAdapter(dbcon).FillEmployeeIDYear(emplAbsencesDT, emplID, theyear, true);
            int daysCount = 0;
            foreach (EmplHolidaysViewDataSet.EmployeeAbsencesRow empAbsenceROw in emplAbsencesDT.Rows)
            {
                if (empAbsenceROw.AttendanceTypeID == attTypeID)
                {
                    daysCount = daysCount + empAbsenceROw.DaysCount;
                }
            }

            if (IsHolidayLeave(attTypeID, dbcon))
            {
                var daysCountHoliday = GetNumOfLeaveOnReqDays(emplID, theyear, dbcon);
                daysCount = daysCount + daysCountHoliday;
            }
            return daysCount;
        }

        private int GetEmplAbsences(int emplID, int attTypeID, DateTime fromDate, DateTime toDate, System.Data.OleDb.OleDbConnection dbcon)
        {
            int theyear = fromDate.Year;
            EmployeeAbsencesDataTable emplAbsencesDT = new EmployeeAbsencesDataTable();
            GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeIDBetweenDates(emplAbsencesDT, emplID, true, fromDate, toDate);
            int daysCount = 0;
            foreach (EmplHolidaysViewDataSet.EmployeeAbsencesRow empAbsence in emplAbsencesDT.Rows)
            {
                if (empAbsence.AttendanceTypeID == attTypeID)
                {
                    daysCount = daysCount + empAbsence.DaysCount;
                }
            }

            if (IsHolidayLeave(attTypeID, dbcon))
            {
                var daysCountHoliday = GetNumOfLeaveOnReqDays(emplID, theyear, toDate, dbcon);
                daysCount = daysCount + daysCountHoliday;
            }
            return daysCount;
        }


        private int GetEmplHolidayEntitlement(int emplID, int attTypeID, short theyear, System.Data.OleDb.OleDbConnection dbcon)
        {
            EmployeeHolidaysDataTable emplAbsencesDT = new EmployeeHolidaysDataTable();
            GetEmployeeHolidaysTableAdapter(dbcon).FillByEmplIdYearAttendTypeID(emplAbsencesDT, theyear, attTypeID, emplID);
            if (emplAbsencesDT.Count == 0)
            {
                return 0;
            }
            var emplHoliday = (EmployeeHolidaysRow)emplAbsencesDT.Rows[0];
            return emplHoliday.NumDays;
        }

        public void FillViewDataSet(List<int> groupsIDFilter, OleDbConnection con)
        {
            Data.Connection.CheckConnectionString();

            try
            {
                GetEmployeeHolidaysTableAdapter(con).Fill(this.EmployeeHolidays, true);
                GetEmployeeAbsencesTableAdapter(con).Fill(this.EmployeeAbsences, true);

                this.EmployeeHolidays.BeginLoadData();

                foreach (EmployeeHolidaysRow emplHoliday in this.EmployeeHolidays)
                {
                    if (!groupsIDFilter.Contains(emplHoliday.EmployeeGroupID)) emplHoliday.Delete();
                }

                this.EmployeeHolidays.EndLoadData();
                this.EmployeeHolidays.AcceptChanges();

                EmployeeHolidaysRow emplHolidayRow;
                foreach (EmployeeAbsencesRow empAbsence in this.EmployeeAbsences)
                {
                    emplHolidayRow = this.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(empAbsence.AttendanceTypeID, empAbsence.EmployeeID);
                    if (emplHolidayRow != null)
                    {
                        emplHolidayRow.DaysCount = empAbsence.DaysCount;
                        emplHolidayRow.DaysLeft = emplHolidayRow.NumDays - emplHolidayRow.DaysCount;
                    }
                }


            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        public void FillDetailsViewDataSet(int employeeID, System.Data.OleDb.OleDbConnection dbcon)
        {
            Data.Connection.CheckConnectionString();
            try
            {
                this.EnforceConstraints = false;
                int theYear = 0;
                GetEmployeeHolidaysTableAdapter(dbcon).FillByEmployeeID(this.EmployeeHolidays, true, employeeID);
                if (this.EmployeeHolidays.Rows.Count > 0)
                {
                    short theYearNullable = this.EmployeeHolidays[0].Year;
                    theYear = theYearNullable;
                    int theyearInt = theYearNullable;

                    int daysCountHoliday = 0;
                    GetEmployeeAbsencesTableAdapter(dbcon).FillEmployeeIDYear(this.EmployeeAbsences, employeeID, theyearInt, true);
                    EmployeeHolidaysRow emplHolidayRow;
                    if (this.EmployeeAbsences != null && this.EmployeeAbsences.Rows.Count > 0)
                    {
                        foreach (EmployeeAbsencesRow empAbsence in this.EmployeeAbsences)
                        {
                            emplHolidayRow = this.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(empAbsence.AttendanceTypeID, employeeID);
                            if (emplHolidayRow == null) continue;

                            if (IsHolidayLeave(empAbsence.AttendanceTypeID, dbcon))
                            {

                                daysCountHoliday = GetNumOfLeaveOnReqDays(employeeID, this.EmployeeAbsences, dbcon);
                                emplHolidayRow.DaysCount = emplHolidayRow.DaysCount + daysCountHoliday;
                            }

                            emplHolidayRow.DaysCount = empAbsence.DaysCount;
                            emplHolidayRow.DaysLeft = emplHolidayRow.NumDays - emplHolidayRow.DaysCount;
                        }
                    }
                    else
                    {
                        foreach (EmployeeHolidaysRow empAbsenceRW in this.EmployeeHolidays)
                        {
                            var empAbsenceRow = empAbsenceRW as EmployeeHolidaysRow;
                            empAbsenceRow.DaysLeft = empAbsenceRow.NumDays - empAbsenceRow.DaysCount;
                        }
                    }
                    CalendarsDataSet cds = new CalendarsDataSet();
                    cds.FillViewDataSet(dbcon);
                    List<int> years = new List<int>();
                    foreach (CalendarsDataSet.CalendarsRow crow in cds.Calendars)
                    {
                        if (crow.Year < theYear)
                        {
                            if (!years.Contains(crow.Year)) years.Add(crow.Year);
                        }
                    }
                    foreach (var year in years)
                    {
                        var theYearUtil = year;
                        EmployeeHolidaysDataTable emplHolidaysDT = FillDetailsViewDataSetByYear(employeeID, theYearUtil, dbcon);
                        if (emplHolidaysDT != null && emplHolidaysDT.Rows.Count > 0)
                        {
                            foreach (var empHolidayRW in emplHolidaysDT.Rows)
                            {
                                var empHolidayRow = empHolidayRW as EmployeeHolidaysRow;
                                emplHolidayRow = this.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(empHolidayRow.AttendanceTypeID, employeeID);
                                if (emplHolidayRow != null)
                                {
                                    if (IsHolidayLeave(emplHolidayRow.AttendanceTypeID, dbcon))
                                    {
                                        emplHolidayRow.DaysLeftLastYear = emplHolidayRow.IsDaysLeftLastYearNull() ? 0 : emplHolidayRow.DaysLeftLastYear;
                                        emplHolidayRow.DaysLeftLastYear += empHolidayRow.DaysLeft;
                                        daysCountHoliday = GetNumOfLeaveOnReqDays(emplHolidayRow.EmployeeID, theYearUtil, dbcon);
                                        emplHolidayRow.DaysLeftLastYear = emplHolidayRow.DaysLeftLastYear - daysCountHoliday;
                                    }
                                    else
                                    {
                                        emplHolidayRow.DaysLeftLastYear = 0;
                                    }

                                    emplHolidayRow.TotalDaysCount = emplHolidayRow.NumDays + emplHolidayRow.DaysLeftLastYear;
                                    emplHolidayRow.DaysLeft += emplHolidayRow.NumDays - emplHolidayRow.DaysCount + emplHolidayRow.DaysLeftLastYear;
                                }
                            }

                        }
                        else
                        {
                            foreach (EmployeeHolidaysRow empAbsenceRW in this.EmployeeHolidays)
                            {
                                var empAbsenceRow = empAbsenceRW as EmployeeHolidaysRow;
                                if (empAbsenceRow.IsDaysLeftLastYearNull()) empAbsenceRow["DaysLeftLastYear"] = 0;
                                empAbsenceRow.DaysLeft += empAbsenceRow.NumDays - empAbsenceRow.DaysCount + empAbsenceRow.DaysLeftLastYear;
                            }
                        }
                    }

                    foreach (var empHolidayRow in this.EmployeeHolidays)
                    {
                        var hRow = empHolidayRow as EmployeeHolidaysRow;
                        if (IsHolidayLeave(hRow.AttendanceTypeID, dbcon))
                        {
                            daysCountHoliday = GetNumOfLeaveOnReqDays(hRow.EmployeeID, this.EmployeeAbsences, dbcon);
                            hRow.DaysCount = hRow.DaysCount + daysCountHoliday;
                        }
                        hRow.DaysLeftLastYear = hRow.IsDaysLeftLastYearNull() ? 0 : hRow.DaysLeftLastYear;
                        hRow.DaysLeft = hRow.NumDays - hRow.DaysCount + hRow.DaysLeftLastYear;
                        hRow.TotalDaysCount = hRow.NumDays + hRow.DaysLeftLastYear;
                    }
                }
            }
            catch (SystemException e)
            {
                throw new DatabaseErrorException(e.Message, e);
            }
        }

        private bool IsLeaveOnReq(int AttendanceTypeID, System.Data.OleDb.OleDbConnection dbcon)
        {
            // проверяет, является ли AttendanceTypeID отпуском по требованию
            GetVacationLeaveTableAdapter(dbcon).IsLeaveOnRequest(this.VacationLeave, AttendanceTypeID);
            if (this.VacationLeave.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        private bool IsHolidayLeave(int AttendanceTypeID, System.Data.OleDb.OleDbConnection dbcon)
        {
            if (_holidayLeaveId == 0)
            {
                _holidayLeaveId = GetHolidayLeaveID(dbcon);
            }
            return AttendanceTypeID == _holidayLeaveId;
        }
    }
}
#pragma warning restore 1591
