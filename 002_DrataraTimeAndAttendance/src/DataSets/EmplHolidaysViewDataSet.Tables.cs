// The typed part of EmplHolidaysViewDataSet: tables, rows, and the leave-on-request counts its fill methods use.
using System;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplHolidaysViewDataSet
    {
        /// <summary>
        /// The three adapter fields are static, so every instance of the dataset shares them.
        /// </summary>
        private static EmplHolidaysViewDataSetTableAdapters.EmployeeHolidaysTableAdapter _emplHolidaysTableAdapter;
        private static EmplHolidaysViewDataSetTableAdapters.EmployeeAbsencesTableAdapter _emplAbsencesTableAdapter;
        private static EmplHolidaysViewDataSetTableAdapters.VacationLeaveTableAdapter _vacationLeaveTableAdapter;
        private int _holidayLeaveId;

        /// <summary>
        /// Each table is kept in its field as well as in Tables, so the typed properties below
        /// return the very instances the DataSet holds.
        /// </summary>
        public EmplHolidaysViewDataSet()
        {
            DataSetName = "EmplHolidaysViewDataSet";
            Tables.Add(tableEmployeeHolidays = new EmployeeHolidaysDataTable());
            Tables.Add(tableEmployeeAbsences = new EmployeeAbsencesDataTable());
            Tables.Add(tableVacationLeave = new VacationLeaveDataTable());
            Tables.Add(tableEmployeeAbsenceTypeSums = new EmployeeAbsenceTypeSumsDataTable());
        }

        public EmployeeHolidaysDataTable EmployeeHolidays => tableEmployeeHolidays;
        public EmployeeAbsencesDataTable EmployeeAbsences => tableEmployeeAbsences;
        public VacationLeaveDataTable VacationLeave => tableVacationLeave;
        public EmployeeAbsenceTypeSumsDataTable EmployeeAbsenceTypeSums => tableEmployeeAbsenceTypeSums;

        /// <summary>The vacation leave type (VacationLeave.AttendanceTypeId), or -1 when none is set.</summary>
        public int GetHolidayLeaveID(OleDbConnection dbcon)
        {
            // A new table is filled on each call, so VacationLeave is read from the database every
            // time. Only its first row counts, and an empty table gives -1.
            var vl = new VacationLeaveDataTable();
            GetVacationLeaveTableAdapter(dbcon).Fill(vl);
            return vl.Count == 0 ? -1 : vl[0].AttendanceTypeId;
        }

        /// <summary>
        /// Reads the same first VacationLeave row as GetHolidayLeaveID but takes its second column.
        /// It also gives -1 when the table has no rows.
        /// </summary>
        private int GetLeaveOnRequestID(OleDbConnection dbcon)
        {
            var vl = new VacationLeaveDataTable();
            GetVacationLeaveTableAdapter(dbcon).Fill(vl);
            return vl.Count == 0 ? -1 : vl[0].LeaveOnRequestAttTypeID;
        }

        /// <summary>Days of leave on request of the employee among the given absence counts.</summary>
        public int GetNumOfLeaveOnReqDays(int emplID, EmployeeAbsencesDataTable absences, OleDbConnection dbcon)
        {
            // The leave-on-request type is looked up once per call, and with no VacationLeave row
            // it is -1. The absence table can hold several employees, so rows are matched on both
            // employee and type and their DaysCount values are added. For example, the rows (7, L,
            // 2), (7, L, 1) and (8, L, 4) with emplID 7 give 3.
            int id = GetLeaveOnRequestID(dbcon), n = 0;
            foreach (EmployeeAbsencesRow r in absences)
                if (r.EmployeeID == emplID && r.AttendanceTypeID == id) n += r.DaysCount;
            return n;
        }

        /// <summary>Days of leave on request of the employee in the year.</summary>
        public int GetNumOfLeaveOnReqDays(int emplID, int year, OleDbConnection dbcon) =>
            GetNumOfLeaveOnReqDays(emplID, year, new DateTime(year, 12, 31), dbcon);

        /// <summary>Days of leave on request of the employee from the start of the year up to toDate.</summary>
        public int GetNumOfLeaveOnReqDays(int emplID, int year, DateTime toDate, OleDbConnection dbcon)
        {
            var abs = new EmployeeAbsencesDataTable();
            // Passing false takes absences of all types, so the leave-on-request type is counted
            // even when it does not count to the allowance. The upper bound is pushed to the last
            // tick of toDate's day so that the inclusive "<=" keeps absences timed later that day;
            // a toDate at 14:00 becomes 23:59:59.9999999 of the same day. The lower bound is
            // always midnight of January 1 of year, whatever toDate is.
            GetEmployeeAbsencesTableAdapter(dbcon).FillByEmployeeIDBetweenDates(abs, emplID, false, new DateTime(year, 1, 1), toDate.Date.AddDays(1).AddTicks(-1));
            return GetNumOfLeaveOnReqDays(emplID, abs, dbcon);
        }

        /// <summary>The employee's entitlements of the year of fromDate with the days used between the dates.</summary>
        public EmployeeHolidaysDataTable FillDetailsByEmplIDBetweenDates(int emplID, DateTime fromDate, DateTime toDate, OleDbConnection dbcon)
        {
            // The fill runs on a separate, new dataset, so the tables of this instance are left
            // untouched. The table returned belongs to that new dataset.
            var ds = new EmplHolidaysViewDataSet();
            ds.FillViewDataSetForReport_OneEmployee(emplID, fromDate, toDate, dbcon);
            return ds.EmployeeHolidays;
        }

        /// <summary>The employee's entitlements of the year with the days used and left in that year.</summary>
        public EmployeeHolidaysDataTable FillDetailsViewDataSetByYear(int emplID, int year, OleDbConnection dbcon)
        {
            // Both fills pass true, so entitlements and absences are limited to the types that
            // count to the leave allowance. The absences of the year are fetched once and scanned
            // again for each entitlement row.
            var holidays = new EmployeeHolidaysDataTable();
            var abs = new EmployeeAbsencesDataTable();
            GetEmployeeHolidaysTableAdapter(dbcon).FillByEmployeeIDYear(holidays, (short)year, true, emplID);
            GetEmployeeAbsencesTableAdapter(dbcon).FillEmployeeIDYear(abs, emplID, year, true);
            foreach (EmployeeHolidaysRow h in holidays)
            {
                // The sum starts from zero for each entitlement row before the matching absence
                // counts are added.
                h.DaysCount = 0;
                foreach (EmployeeAbsencesRow a in abs)
                    if (a.AttendanceTypeID == h.AttendanceTypeID) h.DaysCount += a.DaysCount;
                // With NumDays 20 and absence rows of that type adding to 3, DaysCount is 3 and
                // DaysLeft is 17. More absences than entitlement give a negative value. Absence
                // types without an entitlement row are left out of the result.
                h.DaysLeft = h.NumDays - h.DaysCount;
            }
            return holidays;
        }

        public partial class EmployeeHolidaysDataTable : DsTable<EmployeeHolidaysRow>
        {
            /// <summary>
            /// The key is the pair of attendance type and employee, and Year is not part of it.
            /// </summary>
            public EmployeeHolidaysDataTable() : base("EmployeeHolidays", "AttendanceTypeID,EmployeeID",
                "EmployeeID:int AttendanceTypeID:int EmployeeGroupID:int Year:short NumDays:int DaysCount:int DaysLeft:int DaysLeftLastYear:int TotalDaysCount:int FirstName:string LastName:string EmployeeTAID:string AttendanceTypeName:string") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public EmployeeHolidaysRow NewEmployeeHolidaysRow() => NewTypedRow();
            /// <summary>
            /// The arguments are passed in the same order as the key columns given to the base
            /// constructor: attendance type first, then employee.
            /// </summary>
            public EmployeeHolidaysRow FindByAttendanceTypeIDEmployeeID(int AttendanceTypeID, int EmployeeID) => FindKey(AttendanceTypeID, EmployeeID);
        }

        public partial class EmployeeHolidaysRow : DsRow
        {
            internal EmployeeHolidaysRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public int EmployeeGroupID { get => G<int>(); set => S(value); }
            public short Year { get => G<short>(); set => S(value); }
            public int NumDays { get => G<int>(); set => S(value); }
            public int DaysCount { get => G<int>(); set => S(value); }
            public int DaysLeft { get => G<int>(); set => S(value); }
            public int DaysLeftLastYear { get => G<int>(); set => S(value); }
            public bool IsDaysLeftLastYearNull() => IsNull("DaysLeftLastYear");
            public int TotalDaysCount { get => G<int>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string AttendanceTypeName { get => G<string>(); set => S(value); }
        }

        public partial class EmployeeAbsencesDataTable : DsTable<EmployeeAbsencesRow>
        {
            /// <summary>
            /// No key is given, so the table relies on the adapters' GROUP BY to yield one row per
            /// employee and type.
            /// </summary>
            public EmployeeAbsencesDataTable() : base("EmployeeAbsences", null,
                "EmployeeID:int AttendanceTypeID:int DaysCount:int") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public EmployeeAbsencesRow NewEmployeeAbsencesRow() => NewTypedRow();
            public void AddEmployeeAbsencesRow(EmployeeAbsencesRow row) => Rows.Add(row);
        }

        public partial class EmployeeAbsencesRow : DsRow
        {
            internal EmployeeAbsencesRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public int DaysCount { get => G<int>(); set => S(value); }
        }

        public partial class VacationLeaveDataTable : DsTable<VacationLeaveRow>
        {
            /// <summary>
            /// Only the first row of this table is read, by GetHolidayLeaveID and
            /// GetLeaveOnRequestID.
            /// </summary>
            public VacationLeaveDataTable() : base("VacationLeave", null,
                "AttendanceTypeId:int LeaveOnRequestAttTypeID:int") { }
        }

        public partial class VacationLeaveRow : DsRow
        {
            internal VacationLeaveRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeId { get => G<int>(); set => S(value); }
            public int LeaveOnRequestAttTypeID { get => G<int>(); set => S(value); }
        }

        public partial class EmployeeAbsenceTypeSumsDataTable : DsTable<EmployeeAbsenceTypeSumsRow>
        {
            /// <summary>
            /// None of the methods shown fill this table or read it.
            /// </summary>
            public EmployeeAbsenceTypeSumsDataTable() : base("EmployeeAbsenceTypeSums", null,
                "EmployeeID:int AbsenceTypeId:int Entitlement:int Used:int LeftFromLastYear:int") { }
            public EmployeeAbsenceTypeSumsRow NewEmployeeAbsenceTypeSumsRow() => NewTypedRow();
            public void AddEmployeeAbsenceTypeSumsRow(EmployeeAbsenceTypeSumsRow row) => Rows.Add(row);
        }

        public partial class EmployeeAbsenceTypeSumsRow : DsRow
        {
            internal EmployeeAbsenceTypeSumsRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AbsenceTypeId { get => G<int>(); set => S(value); }
            public int Entitlement { get => G<int>(); set => S(value); }
            public int Used { get => G<int>(); set => S(value); }
            public int LeftFromLastYear { get => G<int>(); set => S(value); }
        }
    }
}
