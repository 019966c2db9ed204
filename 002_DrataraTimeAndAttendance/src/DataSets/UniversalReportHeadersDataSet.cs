// Typed DataSet UniversalReportHeadersDataSet: the titles, subtitles and footers of a report. They are kept in the table IndividualWorkRecordCardColumns,
// which the data file upgrade creates with these columns, under the report's signature (e.g. "IWRC").
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class UniversalReportHeadersDataSet : DataSet
    {
        /// <summary>
        /// Builds the set with its one table.
        /// </summary>
        public UniversalReportHeadersDataSet()
        {
            DataSetName = "UniversalReportHeadersDataSet";
            Tables.Add(new UniversalReportHeadersDataTable());
        }

        /// <summary>
        /// Finds the table by the name its constructor gives it, which is not the name of the
        /// stored table it is filled from.
        /// </summary>
        public UniversalReportHeadersDataTable UniversalReportHeaders => (UniversalReportHeadersDataTable)Tables["UniversalReportHeaders"];
        /// <summary>
        /// The adapter runs on the caller's connection, opens it when needed and leaves it open.
        /// </summary>
        public static UniversalReportHeadersDataSetTableAdapters.UniversalReportHeadersTableAdapter GetUniversalReportHeadersTableAdapter(OleDbConnection dbcon) => new UniversalReportHeadersDataSetTableAdapters.UniversalReportHeadersTableAdapter { Connection = dbcon };

        /// <summary>
        /// With ClearBeforeFill on by default, the table is emptied before it takes the rows of the
        /// given signature; FillBy matches columns by name, so the table names do not have to
        /// agree.
        /// </summary>
        public void FillDataSet(string reportSignature, OleDbConnection dbcon) => GetUniversalReportHeadersTableAdapter(dbcon).FillBySignature(UniversalReportHeaders, reportSignature);


        public partial class UniversalReportHeadersDataTable : DsTable<UniversalReportHeadersRow>
        {
            /// <summary>
            /// Added rows get key values counting down from -1; the remaining columns are text,
            /// apart from OperatorID.
            /// </summary>
            public UniversalReportHeadersDataTable() : base("UniversalReportHeaders", "UnivRepColumnID",
                "+UnivRepColumnID:int ReportSignature:string ReportTitle:string PageTitle:string ReportSubtitle1:string ReportSubtitle2:string ReportSubtitle3:string PageFooter:string OperatorID:int") { }
        }

        public partial class UniversalReportHeadersRow : DsRow
        {
            internal UniversalReportHeadersRow(DataRowBuilder rb) : base(rb) { }
            public int UnivRepColumnID { get => G<int>(); set => S(value); }
            public string ReportSignature { get => G<string>(); set => S(value); }
            /// <summary>
            /// A getter throws StrongTypingException when its column is empty, so a title, subtitle
            /// or footer that may be empty in the file is checked with IsNull before it is read.
            /// </summary>
            public string ReportTitle { get => G<string>(); set => S(value); }
            public string PageTitle { get => G<string>(); set => S(value); }
            public string ReportSubtitle1 { get => G<string>(); set => S(value); }
            public string ReportSubtitle2 { get => G<string>(); set => S(value); }
            public string ReportSubtitle3 { get => G<string>(); set => S(value); }
            public string PageFooter { get => G<string>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.UniversalReportHeadersDataSetTableAdapters
{
    using DS = UniversalReportHeadersDataSet;

    public class UniversalReportHeadersTableAdapter : DsAdapter
    {
        /// <summary>
        /// The signature is the one positional argument; stored columns without a match in this
        /// table are dropped by FillBy.
        /// </summary>
        public int FillBySignature(DS.UniversalReportHeadersDataTable dataTable, string reportSignature) =>
            FillBy(dataTable, "SELECT * FROM IndividualWorkRecordCardColumns WHERE ReportSignature = ?", reportSignature);
    }
}
