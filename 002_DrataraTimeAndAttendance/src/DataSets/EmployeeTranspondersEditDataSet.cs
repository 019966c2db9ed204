// Typed DataSet EmployeeTranspondersEditDataSet: the transponders (cards) of the employees with their controller user ids.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmployeeTranspondersEditDataSet : DataSet
    {
        public EmployeeTranspondersEditDataSet()
        {
            DataSetName = "EmployeeTranspondersEditDataSet";
            // The table is reached only through Tables by its name, which the constructor of its
            // class sets.
            Tables.Add(new EmployeeTranspondersDataTable());
        }

        public EmployeeTranspondersDataTable EmployeeTransponders => (EmployeeTranspondersDataTable)Tables["EmployeeTransponders"];
        public static EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter GetEmployeesTranspondersTableAdapter(OleDbConnection dbcon) => new EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter { Connection = dbcon };

        public void FillWholeDataSet(OleDbConnection dbcon) => GetEmployeesTranspondersTableAdapter(dbcon).Fill(EmployeeTransponders);

        /// <summary>The transponder to edit, or a new one when transponderID is -1.</summary>
        public void FillEditDataSet(OleDbConnection dbcon, int transponderID)
        {
            // The value -1 selects the new-row case: nothing is read from the database, and one
            // row is added in its place.
            if (transponderID != -1)
                GetEmployeesTranspondersTableAdapter(dbcon).FillByTransponderID(EmployeeTransponders, transponderID);
            else
            {
                var r = EmployeeTransponders.NewEmployeeTranspondersRow();
                // The new row is added in the Added state with UserID -1. Its other columns are
                // left unset.
                r.UserID = -1;
                EmployeeTransponders.AddEmployeeTranspondersRow(r);
            }
        }

        /// <summary>Saves the changes; with acceptChanges the rows are then marked unchanged.</summary>
        public void UpdateDatabase(OleDbConnection dbcon, bool acceptChanges) => GetEmployeesTranspondersTableAdapter(dbcon).Update(EmployeeTransponders);


        public partial class EmployeeTranspondersDataTable : DsTable<EmployeeTranspondersRow>
        {
            /// <summary>
            /// TransponderID is the key, and Update finds the rows by it.
            /// </summary>
            public EmployeeTranspondersDataTable() : base("EmployeeTransponders", "TransponderID",
                "+TransponderID:int UserID:int EmployeeTAID:string TransponderNo:string DescriptiveName:string Comment1:string Comment2:string") { }
            public EmployeeTranspondersRow NewEmployeeTranspondersRow() => NewTypedRow();
            public void AddEmployeeTranspondersRow(EmployeeTranspondersRow row) => Rows.Add(row);
        }

        public partial class EmployeeTranspondersRow : DsRow
        {
            internal EmployeeTranspondersRow(DataRowBuilder rb) : base(rb) { }
            public int TransponderID { get => G<int>(); set => S(value); }
            public int UserID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public bool IsEmployeeTAIDNull() => IsNull("EmployeeTAID");
            public string TransponderNo { get => G<string>(); set => S(value); }
            public bool IsTransponderNoNull() => IsNull("TransponderNo");
            public string DescriptiveName { get => G<string>(); set => S(value); }
            public bool IsDescriptiveNameNull() => IsNull("DescriptiveName");
            public string Comment1 { get => G<string>(); set => S(value); }
            public bool IsComment1Null() => IsNull("Comment1");
            public string Comment2 { get => G<string>(); set => S(value); }
            public bool IsComment2Null() => IsNull("Comment2");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSetTableAdapters
{
    using DS = EmployeeTranspondersEditDataSet;

    public class EmployeeTranspondersTableAdapter : DsAdapter
    {
        private const string Select = "SELECT * FROM EmployeeTransponders";

        /// <summary>
        /// Rows are returned in UserID order.
        /// </summary>
        public int Fill(DS.EmployeeTranspondersDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY UserID");
        public int FillByTransponderID(DS.EmployeeTranspondersDataTable dataTable, int transponderID) => FillBy(dataTable, Select + " WHERE TransponderID = ?", transponderID);
        public DS.EmployeeTranspondersDataTable GetData() => GetBy<DS.EmployeeTranspondersDataTable>(Select + " ORDER BY UserID");
        /// <summary>
        /// Matches the transponder number exactly. The returned table is empty when no transponder
        /// has that number.
        /// </summary>
        public DS.EmployeeTranspondersDataTable GetDataByTransponderNo(string transponderNo) => GetBy<DS.EmployeeTranspondersDataTable>(Select + " WHERE TransponderNo = ?", transponderNo);
        /// <summary>
        /// SQL MAX gives NULL on a table with no rows, so callers must handle a result with no
        /// value.
        /// </summary>
        public int? GetMaxUserID() => ScalarOf<int>("SELECT MAX(UserID) FROM EmployeeTransponders");
        /// <summary>
        /// Only three columns are written; DescriptiveName and both comments are left to the
        /// database.
        /// </summary>
        public int InsertTransponder(int userID, string employeeTAID, string transponderNo) =>
            Exec("INSERT INTO EmployeeTransponders (UserID, EmployeeTAID, TransponderNo) VALUES (?, ?, ?)", userID, employeeTAID, transponderNo);
        /// <summary>
        /// TransponderID is the key and is left out of the written columns. Only the six listed
        /// columns are saved.
        /// </summary>
        public int Update(DS.EmployeeTranspondersDataTable dataTable) => UpdateRows(dataTable, "EmployeeTransponders", new[] { "TransponderID" },
            new[] { "UserID", "EmployeeTAID", "TransponderNo", "DescriptiveName", "Comment1", "Comment2" }, "TransponderID");
    }
}
