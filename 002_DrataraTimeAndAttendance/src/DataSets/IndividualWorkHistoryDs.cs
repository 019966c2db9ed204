// Typed DataSet IndividualWorkHistoryDs: the rows of the printed individual work history log (in memory).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class IndividualWorkHistoryDs : DataSet
    {
        /// <summary>
        /// The constructor adds the only table, so every instance holds one
        /// IndividualWorkHistoryLog table whose rows the caller fills in memory; nothing here reads
        /// or writes the data file.
        /// </summary>
        public IndividualWorkHistoryDs()
        {
            DataSetName = "IndividualWorkHistoryDs";
            Tables.Add(new IndividualWorkHistoryLogDataTable());
        }

        /// <summary>
        /// Looks the table up by the name passed to its constructor; if the two names ever
        /// differed, Tables would return null and this property would return null rather than
        /// throw.
        /// </summary>
        public IndividualWorkHistoryLogDataTable IndividualWorkHistoryLog => (IndividualWorkHistoryLogDataTable)Tables["IndividualWorkHistoryLog"];

        public partial class IndividualWorkHistoryLogDataTable : DsTable<IndividualWorkHistoryLogRow>
        {
            /// <summary>
            /// No key column is passed (null); six text columns come first, then ten doubles named
            /// Column1 to Column10.
            /// </summary>
            public IndividualWorkHistoryLogDataTable() : base("IndividualWorkHistoryLog", null,
                "EmployeeInfo:string EmployeeGrpName:string WorkDate:string Entry:string Exit:string CommentText:string Column1:double Column2:double Column3:double Column4:double Column5:double Column6:double Column7:double Column8:double Column9:double Column10:double") { }
            public IndividualWorkHistoryLogRow NewIndividualWorkHistoryLogRow() => NewTypedRow();
            /// <summary>
            /// Rows.Add throws if the row already belongs to this or another table, so each row
            /// from NewIndividualWorkHistoryLogRow can be added only once.
            /// </summary>
            public void AddIndividualWorkHistoryLogRow(IndividualWorkHistoryLogRow row) => Rows.Add(row);
        }

        public partial class IndividualWorkHistoryLogRow : DsRow
        {
            /// <summary>
            /// Internal, so rows come from the table's own row building and not from callers
            /// constructing them.
            /// </summary>
            internal IndividualWorkHistoryLogRow(DataRowBuilder rb) : base(rb) { }
            public string EmployeeInfo { get => G<string>(); set => S(value); }
            public string EmployeeGrpName { get => G<string>(); set => S(value); }
            public string WorkDate { get => G<string>(); set => S(value); }
            public string Entry { get => G<string>(); set => S(value); }
            public string Exit { get => G<string>(); set => S(value); }
            public string CommentText { get => G<string>(); set => S(value); }
            public double Column1 { get => G<double>(); set => S(value); }
            public double Column2 { get => G<double>(); set => S(value); }
            public double Column3 { get => G<double>(); set => S(value); }
            public double Column4 { get => G<double>(); set => S(value); }
            public double Column5 { get => G<double>(); set => S(value); }
            public double Column6 { get => G<double>(); set => S(value); }
            public double Column7 { get => G<double>(); set => S(value); }
            public double Column8 { get => G<double>(); set => S(value); }
            public double Column9 { get => G<double>(); set => S(value); }
            public double Column10 { get => G<double>(); set => S(value); }
        }

    }
}
