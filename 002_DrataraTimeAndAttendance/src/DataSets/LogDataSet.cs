// Typed DataSet LogDataSet: the program log (Log).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class LogDataSet : DataSet
    {
        /// <summary>
        /// Holds the single Log table, which LogTableAdapter.Fill loads.
        /// </summary>
        public LogDataSet()
        {
            DataSetName = "LogDataSet";
            Tables.Add(new LogDataTable());
        }

        public LogDataTable Log => (LogDataTable)Tables["Log"];
        /// <summary>
        /// Each call builds a fresh adapter bound to dbcon.
        /// </summary>
        public static LogDataSetTableAdapters.LogTableAdapter GetLogTableAdapter(OleDbConnection dbcon) => new LogDataSetTableAdapters.LogTableAdapter { Connection = dbcon };

        public partial class LogDataTable : DsTable<LogRow>
        {
            /// <summary>
            /// Keyed on LogID, the only column that InsertLogItem does not supply.
            /// </summary>
            public LogDataTable() : base("Log", "LogID",
                "+LogID:int DateTime:DateTime Type:int Code:int OperatorID:int Description:string") { }
        }

        public partial class LogRow : DsRow
        {
            internal LogRow(DataRowBuilder rb) : base(rb) { }
            public int LogID { get => G<int>(); set => S(value); }
            public DateTime DateTime { get => G<DateTime>(); set => S(value); }
            public int Type { get => G<int>(); set => S(value); }
            public int Code { get => G<int>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
            public string Description { get => G<string>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.LogDataSetTableAdapters
{
    using DS = LogDataSet;

    public class LogTableAdapter : DsAdapter
    {
        /// <summary>
        /// Newest entries come first; DateTime is bracketed because DATETIME is a reserved word in
        /// Access SQL.
        /// </summary>
        public int Fill(DS.LogDataTable dataTable) => FillBy(dataTable, "SELECT * FROM Log ORDER BY [DateTime] DESC");

        /// <summary>
        /// Stamps the entry with the local clock at the moment of the call (DateTime.Now), so
        /// callers cannot choose its time; the five values bind to the question marks by position,
        /// so their order must match the column list.
        /// </summary>
        public int InsertLogItem(int type, int code, int? operatorID, string description) =>
            Exec("INSERT INTO Log ([DateTime], Type, Code, OperatorID, Description) VALUES (?, ?, ?, ?, ?)", DateTime.Now, type, code, operatorID, description);
    }
}
