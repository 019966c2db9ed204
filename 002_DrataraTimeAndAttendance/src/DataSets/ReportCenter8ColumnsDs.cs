// Typed DataSet ReportCenter8ColumnsDs: the rows of the printed report centre table of eight columns (in memory).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ReportCenter8ColumnsDs : DataSet
    {
        /// <summary>
        /// Holds one table that callers fill in memory; no adapter reads or writes it.
        /// </summary>
        public ReportCenter8ColumnsDs()
        {
            DataSetName = "ReportCenter8ColumnsDs";
            Tables.Add(new ReportCenter8ColumnsDataTable());
        }

        /// <summary>
        /// Returns null if the table name here and the one in the table's constructor ever differ.
        /// </summary>
        public ReportCenter8ColumnsDataTable ReportCenter8Columns => (ReportCenter8ColumnsDataTable)Tables["ReportCenter8Columns"];

        public partial class ReportCenter8ColumnsDataTable : DsTable<ReportCenter8ColumnsRow>
        {
            /// <summary>
            /// No key column is passed (null); three text columns come first, then eight doubles
            /// named Column1 to Column8.
            /// </summary>
            public ReportCenter8ColumnsDataTable() : base("ReportCenter8Columns", null,
                "EmployeeName:string EmployeeTAID:string EmployeeGroup:string Column1:double Column2:double Column3:double Column4:double Column5:double Column6:double Column7:double Column8:double") { }
            public ReportCenter8ColumnsRow NewReportCenter8ColumnsRow() => NewTypedRow();
            /// <summary>
            /// Rows.Add throws if the row already belongs to this or another table, so each new row
            /// can be added only once.
            /// </summary>
            public void AddReportCenter8ColumnsRow(ReportCenter8ColumnsRow row) => Rows.Add(row);
        }

        public partial class ReportCenter8ColumnsRow : DsRow
        {
            /// <summary>
            /// Internal, so rows are made through NewReportCenter8ColumnsRow and not by callers.
            /// </summary>
            internal ReportCenter8ColumnsRow(DataRowBuilder rb) : base(rb) { }
            public string EmployeeName { get => G<string>(); set => S(value); }
            /// <summary>
            /// EmployeeTAID is held as text, like the name and group columns, not as a number.
            /// </summary>
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string EmployeeGroup { get => G<string>(); set => S(value); }
            public double Column1 { get => G<double>(); set => S(value); }
            public double Column2 { get => G<double>(); set => S(value); }
            public double Column3 { get => G<double>(); set => S(value); }
            public double Column4 { get => G<double>(); set => S(value); }
            public double Column5 { get => G<double>(); set => S(value); }
            public double Column6 { get => G<double>(); set => S(value); }
            public double Column7 { get => G<double>(); set => S(value); }
            public double Column8 { get => G<double>(); set => S(value); }
        }

    }
}
