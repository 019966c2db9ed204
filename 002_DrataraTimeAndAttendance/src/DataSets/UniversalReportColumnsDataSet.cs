// Typed DataSet UniversalReportColumnsDataSet: the columns of the report centre (UniversalReportColumns).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class UniversalReportColumnsDataSet : DataSet
    {
        /// <summary>
        /// Builds the set with its one table; the table's columns come from that table's own
        /// constructor.
        /// </summary>
        public UniversalReportColumnsDataSet()
        {
            DataSetName = "UniversalReportColumnsDataSet";
            Tables.Add(new UniversalReportColumnsDataTable());
        }

        /// <summary>
        /// Finds the table by the name its constructor gives it.
        /// </summary>
        public UniversalReportColumnsDataTable UniversalReportColumns => (UniversalReportColumnsDataTable)Tables["UniversalReportColumns"];
        /// <summary>
        /// The adapter runs on the caller's connection, opens it when needed and leaves it open.
        /// </summary>
        public static UniversalReportColumnsDataSetTableAdapters.UniversalReportColumnsTableAdapter GetUniversalReportColumnsTableAdapter(OleDbConnection dbcon) => new UniversalReportColumnsDataSetTableAdapters.UniversalReportColumnsTableAdapter { Connection = dbcon };

        public partial class UniversalReportColumnsDataTable : DsTable<UniversalReportColumnsRow>
        {
            /// <summary>
            /// UnivRepColumnID is the key and autoincrements, so added rows get -1, -2 and so on;
            /// the other columns take stored values of the same name when filled.
            /// </summary>
            public UniversalReportColumnsDataTable() : base("UniversalReportColumns", "UnivRepColumnID",
                "+UnivRepColumnID:int HeaderTitle:string DefaultHeaderTitle:string WorkHistoryResultColumnName:string DataGridIdx:int IsChecked:bool OperatorID:int") { }
        }

        public partial class UniversalReportColumnsRow : DsRow
        {
            internal UniversalReportColumnsRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each property reads its own column by name, and an empty value throws
            /// StrongTypingException.
            /// </summary>
            public int UnivRepColumnID { get => G<int>(); set => S(value); }
            public string HeaderTitle { get => G<string>(); set => S(value); }
            public string DefaultHeaderTitle { get => G<string>(); set => S(value); }
            public string WorkHistoryResultColumnName { get => G<string>(); set => S(value); }
            public int DataGridIdx { get => G<int>(); set => S(value); }
            public bool IsChecked { get => G<bool>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.UniversalReportColumnsDataSetTableAdapters
{
    using DS = UniversalReportColumnsDataSet;

    public class UniversalReportColumnsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Rows come in DataGridIdx order; columns of SELECT * without a match in this table are
        /// dropped by FillBy.
        /// </summary>
        public int Fill(DS.UniversalReportColumnsDataTable dataTable) => FillBy(dataTable, "SELECT * FROM UniversalReportColumns ORDER BY DataGridIdx");
    }
}
