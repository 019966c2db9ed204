// Typed DataSet OperatorsDataSet: the operators (program users) with their permissions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class OperatorsDataSet : DataSet
    {
        public OperatorsDataSet()
        {
            DataSetName = "OperatorsDataSet";
            Tables.Add(new OperatorsDataTable());
        }

        public OperatorsDataTable Operators => (OperatorsDataTable)Tables["Operators"];
        public static OperatorsDataSetTableAdapters.OperatorsTableAdapter GetOperatorsTableAdapter(OleDbConnection dbcon) => new OperatorsDataSetTableAdapters.OperatorsTableAdapter { Connection = dbcon };

        /// <summary>
        /// Loads every operator, ordered by Login, into the Operators table.
        /// </summary>
        public void FillDataSet(OleDbConnection dbcon) => GetOperatorsTableAdapter(dbcon).Fill(Operators);

        /// <summary>
        /// Deletes the operator's row in the data file directly by its ID; rows already loaded into
        /// an OperatorsDataSet stay as they are until it is filled again.
        /// </summary>
        public static void DeleteRow(int operatorID, OleDbConnection dbcon) => GetOperatorsTableAdapter(dbcon).Delete(operatorID);


        public partial class OperatorsDataTable : DsTable<OperatorsRow>
        {
            /// <summary>
            /// Keyed on OperatorID, the key that FindByOperatorID searches.
            /// </summary>
            public OperatorsDataTable() : base("Operators", "OperatorID",
                "+OperatorID:int Login:string Password:string Permissions:string Predefined:bool") { }
            /// <summary>
            /// Searches only the rows already loaded into this table, by its key.
            /// </summary>
            public OperatorsRow FindByOperatorID(int OperatorID) => FindKey(OperatorID);
        }

        public partial class OperatorsRow : DsRow
        {
            internal OperatorsRow(DataRowBuilder rb) : base(rb) { }
            public int OperatorID { get => G<int>(); set => S(value); }
            public string Login { get => G<string>(); set => S(value); }
            public string Password { get => G<string>(); set => S(value); }
            public string Permissions { get => G<string>(); set => S(value); }
            /// <summary>
            /// Permissions and Predefined may hold DBNull; these checks let callers test for it
            /// before reading the typed properties.
            /// </summary>
            public bool IsPermissionsNull() => IsNull("Permissions");
            public bool Predefined { get => G<bool>(); set => S(value); }
            public bool IsPredefinedNull() => IsNull("Predefined");
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.OperatorsDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.OperatorsDataSet;

    public class OperatorsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Fill, GetData and GetDataByOperatorID share this column list; Password is bracketed
        /// because PASSWORD is a reserved word in Access SQL.
        /// </summary>
        private const string Select = "SELECT OperatorID, Login, [Password], Permissions, Predefined FROM Operators";

        public int Fill(DS.OperatorsDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY Login");
        /// <summary>
        /// Unlike Fill, returns a new table instead of loading one the caller already holds.
        /// </summary>
        public DS.OperatorsDataTable GetData() => GetBy<DS.OperatorsDataTable>(Select + " ORDER BY Login");
        /// <summary>
        /// The ID binds to the single question mark; the returned table holds the matching rows and
        /// is empty when no operator has that ID.
        /// </summary>
        public DS.OperatorsDataTable GetDataByOperatorID(int operatorID) => GetBy<DS.OperatorsDataTable>(Select + " WHERE OperatorID = ?", operatorID);
        public int Delete(int operatorID) => Exec("DELETE FROM Operators WHERE OperatorID = ?", operatorID);
        /// <summary>
        /// Writes Login, Password, Permissions and Predefined, matching rows by OperatorID.
        /// </summary>
        public int Update(DS.OperatorsDataTable dataTable) =>
            UpdateRows(dataTable, "Operators", new[] { "OperatorID" }, new[] { "Login", "Password", "Permissions", "Predefined" }, "OperatorID");
    }
}

namespace Dratara.TimeAndAttendance.DataSets.OperatorsDataSetTableAdapters
{
    /// <summary>
    /// Adds no members, so an instance of it can be assigned wherever the shorter-named adapter is
    /// expected.
    /// </summary>
    public class OperatorsTableAdapter : TimeAndAttendance.OperatorsDataSetTableAdapters.OperatorsTableAdapter { }
}
