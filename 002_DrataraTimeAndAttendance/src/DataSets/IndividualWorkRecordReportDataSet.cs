// Typed DataSet IndividualWorkRecordReportDataSet: the columns of the individual work record card. They are kept in the table UniversalReportHeaders, which the
// data file upgrade creates with these columns, as its rows without a report signature (those with one hold report titles).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class IndividualWorkRecordReportDataSet : DataSet
    {
        /// <summary>
        /// Holds only the card column table; its rows come from
        /// IndividualWorkRecordCardColumnsTableAdapter.Fill.
        /// </summary>
        public IndividualWorkRecordReportDataSet()
        {
            DataSetName = "IndividualWorkRecordReportDataSet";
            Tables.Add(new IndividualWorkRecordCardColumnsDataTable());
        }

        public IndividualWorkRecordCardColumnsDataTable IndividualWorkRecordCardColumns => (IndividualWorkRecordCardColumnsDataTable)Tables["IndividualWorkRecordCardColumns"];
        /// <summary>
        /// Each call builds a fresh adapter whose Connection is dbcon.
        /// </summary>
        public static IndividualWorkRecordReportDataSetTableAdapters.IndividualWorkRecordCardColumnsTableAdapter GetIndividualWorkRecordCardColumnsTableAdapter(OleDbConnection dbcon) => new IndividualWorkRecordReportDataSetTableAdapters.IndividualWorkRecordCardColumnsTableAdapter { Connection = dbcon };

        public partial class IndividualWorkRecordCardColumnsDataTable : DsTable<IndividualWorkRecordCardColumnsRow>
        {
            /// <summary>
            /// Keyed on UnivReportHeadersID; the other six columns are exactly the value columns
            /// that the adapter's Update names, so a column added here must also be added there to
            /// be saved.
            /// </summary>
            public IndividualWorkRecordCardColumnsDataTable() : base("IndividualWorkRecordCardColumns", "UnivReportHeadersID",
                "+UnivReportHeadersID:int HeaderTitle:string DefaultHeaderTitle:string WorkHistoryResultColumnName:string DataGridIdx:int IsChecked:bool OperatorID:int") { }
        }

        public partial class IndividualWorkRecordCardColumnsRow : DsRow
        {
            internal IndividualWorkRecordCardColumnsRow(DataRowBuilder rb) : base(rb) { }
            public int UnivReportHeadersID { get => G<int>(); set => S(value); }
            public string HeaderTitle { get => G<string>(); set => S(value); }
            public string DefaultHeaderTitle { get => G<string>(); set => S(value); }
            public string WorkHistoryResultColumnName { get => G<string>(); set => S(value); }
            public int DataGridIdx { get => G<int>(); set => S(value); }
            public bool IsChecked { get => G<bool>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.IndividualWorkRecordReportDataSetTableAdapters
{
    using DS = IndividualWorkRecordReportDataSet;

    /// <summary>
    /// Reads and writes the card column rows of UniversalReportHeaders through the connection set
    /// on it.
    /// </summary>
    public class IndividualWorkRecordCardColumnsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Only rows with a null ReportSignature are card columns; ordering by DataGridIdx makes
        /// the rows' order in the table follow their grid position, for example DataGridIdx 0, 1, 2
        /// load as the first, second and third row.
        /// </summary>
        public int Fill(DS.IndividualWorkRecordCardColumnsDataTable dataTable) => FillBy(dataTable, "SELECT * FROM UniversalReportHeaders WHERE ReportSignature IS NULL ORDER BY DataGridIdx");
        /// <summary>
        /// Names UnivReportHeadersID as the key and the other six table columns as values;
        /// ReportSignature is in neither list.
        /// </summary>
        public int Update(DS.IndividualWorkRecordCardColumnsDataTable dataTable) => UpdateRows(dataTable, "UniversalReportHeaders", new[] { "UnivReportHeadersID" },
            new[] { "HeaderTitle", "DefaultHeaderTitle", "WorkHistoryResultColumnName", "DataGridIdx", "IsChecked", "OperatorID" }, "UnivReportHeadersID");
    }
}
