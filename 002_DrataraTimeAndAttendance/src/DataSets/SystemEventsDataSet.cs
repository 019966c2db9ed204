// Typed DataSet SystemEventsDataSet: the system events of the control points with their names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class SystemEventsDataSet : DataSet
    {
        /// <summary>
        /// Holds one table, which FillViewByControlPointDataSet loads.
        /// </summary>
        public SystemEventsDataSet()
        {
            DataSetName = "SystemEventsDataSet";
            Tables.Add(new SystemEventsDataTable());
        }

        public SystemEventsDataTable SystemEvents => (SystemEventsDataTable)Tables["SystemEvents"];
        /// <summary>
        /// Each call builds a fresh adapter bound to dbcon.
        /// </summary>
        public static SystemEventsDataSetTableAdapters.SystemEventsTableAdapter GetSystemEventsTableAdapter(OleDbConnection dbcon) => new SystemEventsDataSetTableAdapters.SystemEventsTableAdapter { Connection = dbcon };

        /// <summary>The system events between the dates, of one control point (all when controlPointID is -1).</summary>
        public void FillViewByControlPointDataSet(DateTime fromDateTime, DateTime toDateTime, int controlPointID, OleDbConnection dbcon) =>
            GetSystemEventsTableAdapter(dbcon).FillByControlPoint(SystemEvents, fromDateTime, toDateTime, controlPointID);


        public partial class SystemEventsDataTable : DsTable<SystemEventsRow>
        {
            /// <summary>
            /// Keyed on SystEventId; the two name columns come from joined tables and are not
            /// stored in SystemEvents.
            /// </summary>
            public SystemEventsDataTable() : base("SystemEvents", "SystEventId",
                "SystEventId:int SystEvDateTime:DateTime ControlPointID:int ControlPointsName:string SystEvTypeId:int SystemEventName:string") { }
        }

        public partial class SystemEventsRow : DsRow
        {
            internal SystemEventsRow(DataRowBuilder rb) : base(rb) { }
            public int SystEventId { get => G<int>(); set => S(value); }
            public DateTime SystEvDateTime { get => G<DateTime>(); set => S(value); }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public string ControlPointsName { get => G<string>(); set => S(value); }
            public int SystEvTypeId { get => G<int>(); set => S(value); }
            public string SystemEventName { get => G<string>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.SystemEventsDataSetTableAdapters
{
    using DS = SystemEventsDataSet;

    public class SystemEventsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Both date bounds are inclusive. The control point ID binds twice, once to each of the
        /// last two question marks: when it is -1, the second test holds for every row, so the
        /// events of all control points pass.
        /// </summary>
        private const string Where = " WHERE s.SystEvDateTime >= ? AND s.SystEvDateTime <= ? AND (s.ControlPointID = ? OR ? = -1)";

        /// <summary>
        /// LEFT JOINs keep events whose control point or type has no row, with null names. The
        /// joins are nested in parentheses, as Access SQL requires for more than one join, and the
        /// aliases give the result the table's column names.
        /// </summary>
        public int FillByControlPoint(DS.SystemEventsDataTable dataTable, DateTime fromDateTime, DateTime toDateTime, int controlPointID) =>
            FillBy(dataTable, "SELECT s.SystEventId, s.SystEvDateTime, s.ControlPointID, c.Name AS ControlPointsName, s.SystEvTypeID AS SystEvTypeId, t.SystemEventName " +
                "FROM (SystemEvents s LEFT JOIN ControlPoints c ON s.ControlPointID = c.ControlPointID) LEFT JOIN SystemEventTypes t ON s.SystEvTypeID = t.SystemEventTypeID" +
                Where + " ORDER BY s.SystEvDateTime", fromDateTime, toDateTime, controlPointID, controlPointID);

        /// <summary>
        /// Counts with the same Where and the same four arguments, but over SystemEvents alone,
        /// without the joins.
        /// </summary>
        public int? GetRecordCount(DateTime fromDateTime, DateTime toDateTime, int controlPointID) =>
            ScalarOf<int>("SELECT COUNT(*) FROM SystemEvents s" + Where, fromDateTime, toDateTime, controlPointID, controlPointID);
    }
}
