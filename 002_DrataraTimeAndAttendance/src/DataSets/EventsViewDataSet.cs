// Typed DataSet EventsViewDataSet: the events with their employees, groups, control points and event types, for reports.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EventsViewDataSet : DataSet
    {
        /// <summary>
        /// Only the Events table exists in this DataSet. It is filled by the joined query of
        /// EventsTableAdapter.
        /// </summary>
        public EventsViewDataSet()
        {
            DataSetName = "EventsViewDataSet";
            Tables.Add(new EventsDataTable());
        }

        public EventsDataTable Events => (EventsDataTable)Tables["Events"];
        /// <summary>
        /// Makes a new adapter over the given connection on each call, so each of the three Fill
        /// methods below gets a fresh one.
        /// </summary>
        public static EventsViewDataSetTableAdapters.EventsTableAdapter GetEventsTableAdapter(OleDbConnection dbcon) => new EventsViewDataSetTableAdapters.EventsTableAdapter { Connection = dbcon };

        /// <summary>The events between the dates of one group (all groups when groupID is null), of the groups the operator
        /// may see unless the operator is an administrator.</summary>
        public void FillViewDataSet(DateTime fromDateTime, DateTime toDateTime, int? groupID, int howSorted, List<int> operatorGroups, bool isAdmin, OleDbConnection dbcon)
        {
            // Loads every non-deleted event in the range first. The group and operator filters
            // then run in memory on the loaded rows.
            GetEventsTableAdapter(dbcon).FillBetweenDates(Events, fromDateTime, toDateTime);
            // Select() returns an array of the rows, so deleting rows inside the loop does not
            // disturb the iteration.
            foreach (EventsRow r in Events.Select())
            {
                // The LEFT JOINs leave EmployeeGroupID as DBNull when the event's employee or that
                // employee's group is missing. The as int? conversion turns that into null instead
                // of throwing.
                int? g = r["EmployeeGroupID"] as int?;
                // A row is dropped in two cases. First, when a group is asked for and the row has
                // another group or none: groupID 3 drops rows with group 5 or null. Second, for a
                // non-administrator with a group list, when the row's group is null or not in that
                // list. A null operatorGroups skips the second test.
                if ((groupID.HasValue && g != groupID) || (!isAdmin && operatorGroups != null && !(g.HasValue && operatorGroups.Contains(g.Value))))
                    r.Delete();
            }
            // Commits the deletions, so the marked rows leave the table and only the kept events
            // remain.
            Events.AcceptChanges();
        }

        /// <summary>
        /// Unlike FillViewDataSet, this fill and the next apply no group or operator filter.
        /// </summary>
        public void FillViewDetailsDataSet(DateTime fromDateTime, DateTime toDateTime, int employeeID, OleDbConnection dbcon) =>
            GetEventsTableAdapter(dbcon).FillByEmployeeID(Events, fromDateTime, toDateTime, employeeID);

        public void FillViewByControlPointDataSet(DateTime fromDateTime, DateTime toDateTime, int controlPointID, OleDbConnection dbcon) =>
            GetEventsTableAdapter(dbcon).FillByControlPointID(Events, fromDateTime, toDateTime, controlPointID);


        public partial class EventsDataTable : DsTable<EventsRow>
        {
            /// <summary>
            /// The columns follow the names and aliases of the SELECT in EventsTableAdapter.
            /// GroupName, ControlPointName and EventTypeName exist only through those aliases.
            /// </summary>
            public EventsDataTable() : base("Events", "EventID",
                "EventID:int DateTime:DateTime EmployeeID:int FirstName:string LastName:string EmployeeTAID:string EmployeeGroupID:int GroupName:string ControlPointID:int ControlPointName:string ControlPointTAID:string EventTypeID:int EventTypeName:string EventCode:int Edited:bool") { }
            public EventsRow NewEventsRow() => NewTypedRow();
            public void AddEventsRow(EventsRow row) => Rows.Add(row);
        }

        public partial class EventsRow : DsRow
        {
            internal EventsRow(DataRowBuilder rb) : base(rb) { }
            public int EventID { get => G<int>(); set => S(value); }
            public DateTime DateTime { get => G<DateTime>(); set => S(value); }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public int EmployeeGroupID { get => G<int>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public string ControlPointName { get => G<string>(); set => S(value); }
            /// <summary>
            /// ControlPointName is DBNull when the LEFT JOIN finds no control point for the event.
            /// </summary>
            public bool IsControlPointNameNull() => IsNull("ControlPointName");
            public string ControlPointTAID { get => G<string>(); set => S(value); }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public string EventTypeName { get => G<string>(); set => S(value); }
            public int EventCode { get => G<int>(); set => S(value); }
            public bool Edited { get => G<bool>(); set => S(value); }
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.EventsViewDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.EventsViewDataSet;

    public class EventsTableAdapter : DsAdapter
    {
        /// <summary>
        /// All four joins are LEFT, so an event stays even when its employee, group, control point
        /// or type row is missing. The WHERE takes three positional parameters: Deleted, then both
        /// ends of the range, each end inclusive. The trailing space lets a further AND clause be
        /// appended.
        /// </summary>
        private const string Select = "SELECT e.EventID, e.[DateTime], e.EmployeeID, m.FirstName, m.LastName, m.EmployeeTAID, m.EmployeeGroupID, g.Name AS GroupName, " +
            "e.ControlPointID, c.Name AS ControlPointName, c.ControlPointTAID, e.EventTypeID, t.Name AS EventTypeName, t.EventCode, e.Edited " +
            "FROM (((Events e LEFT JOIN Employees m ON e.EmployeeID = m.EmployeeID) LEFT JOIN EmployeeGroups g ON m.EmployeeGroupID = g.EmployeeGroupID) " +
            "LEFT JOIN ControlPoints c ON e.ControlPointID = c.ControlPointID) LEFT JOIN EventTypes t ON e.EventTypeID = t.EventTypeID " +
            "WHERE e.Deleted = ? AND e.[DateTime] >= ? AND e.[DateTime] <= ? ";
        /// <summary>
        /// Appended last, after any extra AND clause, so rows come sorted by event time.
        /// </summary>
        private const string Order = " ORDER BY e.[DateTime]";

        /// <summary>
        /// The false binds to e.Deleted, so soft-deleted events are left out. The remaining
        /// arguments follow the ? order of the query.
        /// </summary>
        public int FillBetweenDates(DS.EventsDataTable dataTable, DateTime fromDateTime, DateTime toDateTime) =>
            FillBy(dataTable, Select + Order, false, fromDateTime, toDateTime);
        /// <summary>
        /// The extra parameter comes last, matching the position of its ? after the two range
        /// parameters.
        /// </summary>
        public int FillByEmployeeID(DS.EventsDataTable dataTable, DateTime fromDateTime, DateTime toDateTime, int employeeID) =>
            FillBy(dataTable, Select + "AND e.EmployeeID = ?" + Order, false, fromDateTime, toDateTime, employeeID);
        public int FillByControlPointID(DS.EventsDataTable dataTable, DateTime fromDateTime, DateTime toDateTime, int controlPointID) =>
            FillBy(dataTable, Select + "AND e.ControlPointID = ?" + Order, false, fromDateTime, toDateTime, controlPointID);
        /// <summary>
        /// Counts every event, deleted ones included, because this query has no Deleted condition.
        /// </summary>
        public int? GetEventsCount() => ScalarOf<int>("SELECT COUNT(*) FROM Events");
    }

    /// <summary>The date range of the events.</summary>
    public class EventsTreeViewTableAdapter : DsAdapter
    {
        /// <summary>
        /// SQL MIN and MAX return NULL when no non-deleted event exists. Both queries bind false to
        /// Deleted.
        /// </summary>
        public DateTime? GetMinDateTime() => ScalarOf<DateTime>("SELECT MIN([DateTime]) FROM Events WHERE Deleted = ?", false);
        public DateTime? GetMaxDateTime() => ScalarOf<DateTime>("SELECT MAX([DateTime]) FROM Events WHERE Deleted = ?", false);
    }
}

namespace Dratara.TimeAndAttendance.DataSets.EventsViewDataSetTableAdapters
{
    /// <summary>
    /// Empty subclasses that inherit all members. An instance made under this name is also an
    /// instance of the shorter-name type and can be assigned to it, but not the other way round.
    /// </summary>
    public class EventsTableAdapter : TimeAndAttendance.EventsViewDataSetTableAdapters.EventsTableAdapter { }
    public class EventsTreeViewTableAdapter : TimeAndAttendance.EventsViewDataSetTableAdapters.EventsTreeViewTableAdapter { }
}
