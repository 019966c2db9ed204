// Typed DataSet OperatorsGroupsPrivilegesDataSet: the employee groups each operator may see (OperatorsGroupsPrivileges).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class OperatorsGroupsPrivilegesDataSet : DataSet
    {
        public OperatorsGroupsPrivilegesDataSet()
        {
            DataSetName = "OperatorsGroupsPrivilegesDataSet";
            Tables.Add(new OperatorsGroupsPrivilegesDataTable());
        }

        public OperatorsGroupsPrivilegesDataTable OperatorsGroupsPrivileges => (OperatorsGroupsPrivilegesDataTable)Tables["OperatorsGroupsPrivileges"];
        /// <summary>
        /// Each call builds a fresh adapter bound to dbcon, which FillWholeDataSet and DeleteRow
        /// both use.
        /// </summary>
        public static OperatorsGroupsPrivilegesDataSetTableAdapters.OperatorsGroupsPrivilegesTableAdapter GetOperatorsGroupsPrivilegesTableAdapter(OleDbConnection dbcon) => new OperatorsGroupsPrivilegesDataSetTableAdapters.OperatorsGroupsPrivilegesTableAdapter { Connection = dbcon };

        /// <summary>
        /// Loads the privilege rows of all operators, not those of one operator.
        /// </summary>
        public void FillWholeDataSet(OleDbConnection dbcon) => GetOperatorsGroupsPrivilegesTableAdapter(dbcon).Fill(OperatorsGroupsPrivileges);

        /// <summary>
        /// Deletes one operator-group record in the data file by its own ID, not by operator or
        /// group; rows already loaded stay until the next fill.
        /// </summary>
        public static void DeleteRow(int operatorGroupRecId, OleDbConnection dbcon) => GetOperatorsGroupsPrivilegesTableAdapter(dbcon).Delete(operatorGroupRecId);


        public partial class OperatorsGroupsPrivilegesDataTable : DsTable<OperatorsGroupsPrivilegesRow>
        {
            /// <summary>
            /// Keyed on OperatorGroupRecId; each row pairs one OperatorID with one GroupID, so an
            /// operator who may see three groups has three rows.
            /// </summary>
            public OperatorsGroupsPrivilegesDataTable() : base("OperatorsGroupsPrivileges", "OperatorGroupRecId",
                "+OperatorGroupRecId:int OperatorID:int GroupID:int") { }
        }

        public partial class OperatorsGroupsPrivilegesRow : DsRow
        {
            internal OperatorsGroupsPrivilegesRow(DataRowBuilder rb) : base(rb) { }
            public int OperatorGroupRecId { get => G<int>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
            public int GroupID { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.OperatorsGroupsPrivilegesDataSetTableAdapters
{
    using DS = OperatorsGroupsPrivilegesDataSet;

    public class OperatorsGroupsPrivilegesTableAdapter : DsAdapter
    {
        /// <summary>
        /// Ordering by OperatorID, then GroupID, keeps each operator's rows together with their
        /// groups in ascending order.
        /// </summary>
        public int Fill(DS.OperatorsGroupsPrivilegesDataTable dataTable) => FillBy(dataTable, "SELECT * FROM OperatorsGroupsPrivileges ORDER BY OperatorID, GroupID");
        /// <summary>
        /// The record ID binds to the question mark; an ID with no record matches no row.
        /// </summary>
        public int Delete(int operatorGroupRecId) => Exec("DELETE FROM OperatorsGroupsPrivileges WHERE OperatorGroupRecId = ?", operatorGroupRecId);
    }
}
