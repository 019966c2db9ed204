// Typed DataSet EventsEditDataSet: the events with the employees, control points and event types they name, for the import of events.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EventsEditDataSet : DataSet
    {
        /// <summary>
        /// Builds the four empty tables. The name each table passes to DsTable must match the
        /// string its accessor below uses to find it in Tables, or that accessor returns null.
        /// </summary>
        public EventsEditDataSet()
        {
            DataSetName = "EventsEditDataSet";
            Tables.Add(new EventsDataTable());
            Tables.Add(new EventTypesDataTable());
            Tables.Add(new ControlPointsDataTable());
            Tables.Add(new EmployeesDataTable());
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call and casts it. No table is held in
        /// a field of its own.
        /// </summary>
        public EventsDataTable Events => (EventsDataTable)Tables["Events"];
        public EventTypesDataTable EventTypes => (EventTypesDataTable)Tables["EventTypes"];
        public ControlPointsDataTable ControlPoints => (ControlPointsDataTable)Tables["ControlPoints"];
        public EmployeesDataTable Employees => (EmployeesDataTable)Tables["Employees"];

        public partial class EventsDataTable : DsTable<EventsRow>
        {
            /// <summary>
            /// EventID is the key (second argument), and the third argument lists the columns as
            /// Name:type in order. EventID carries a + prefix, as HardwareKeyID does, and
            /// InsertEvent leaves EventID out of its column list.
            /// </summary>
            public EventsDataTable() : base("Events", "EventID",
                "+EventID:int DateTime:DateTime EmployeeID:int ControlPointID:int EventTypeID:int Edited:bool Deleted:bool") { }
            /// <summary>
            /// Create a row with NewEventsRow, set its values, then add it with AddEventsRow, in
            /// that order. A DataTable only accepts rows it made itself.
            /// </summary>
            public EventsRow NewEventsRow() => NewTypedRow();
            public void AddEventsRow(EventsRow row) => Rows.Add(row);
        }

        public partial class EventsRow : DsRow
        {
            internal EventsRow(DataRowBuilder rb) : base(rb) { }
            public int EventID { get => G<int>(); set => S(value); }
            public DateTime DateTime { get => G<DateTime>(); set => S(value); }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public bool Edited { get => G<bool>(); set => S(value); }
            public bool Deleted { get => G<bool>(); set => S(value); }
        }

        public partial class EventTypesDataTable : DsTable<EventTypesRow>
        {
            /// <summary>
            /// EventTypeID is the key here and, unlike EventID, has no + prefix.
            /// </summary>
            public EventTypesDataTable() : base("EventTypes", "EventTypeID",
                "EventTypeID:int EventCode:int Name:string PredefinedCode:string") { }
            public EventTypesRow NewEventTypesRow() => NewTypedRow();
            public void AddEventTypesRow(EventTypesRow row) => Rows.Add(row);
        }

        public partial class EventTypesRow : DsRow
        {
            internal EventTypesRow(DataRowBuilder rb) : base(rb) { }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public int EventCode { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string PredefinedCode { get => G<string>(); set => S(value); }
            /// <summary>
            /// Tests PredefinedCode for DBNull before it is read, since an event type may have no
            /// code in the database.
            /// </summary>
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

        public partial class ControlPointsDataTable : DsTable<ControlPointsRow>
        {
            /// <summary>
            /// This table and Employees have no typed row creation or add methods. Their rows come
            /// from the adapters' GetData.
            /// </summary>
            public ControlPointsDataTable() : base("ControlPoints", "ControlPointID",
                "ControlPointID:int Name:string ControlPointTAID:string Address:int") { }
        }

        public partial class ControlPointsRow : DsRow
        {
            internal ControlPointsRow(DataRowBuilder rb) : base(rb) { }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string ControlPointTAID { get => G<string>(); set => S(value); }
            public int Address { get => G<int>(); set => S(value); }
        }

        public partial class EmployeesDataTable : DsTable<EmployeesRow>
        {
            public EmployeesDataTable() : base("Employees", "EmployeeID",
                "EmployeeID:int EmployeeTAID:string FirstName:string LastName:string") { }
        }

        public partial class EmployeesRow : DsRow
        {
            internal EmployeesRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters
{
    using DS = EventsEditDataSet;

    /// <summary>
    /// Writes events straight to the database with SQL commands. The Events table of the DataSet is
    /// neither read nor changed here.
    /// </summary>
    public class EventsTableAdapter : DsAdapter
    {
        /// <summary>
        /// OleDb binds parameters by position, so the six arguments must follow the order of the
        /// column list, matching each ? in turn. EventID is not in the list. The brackets quote the
        /// column name DateTime, which is also an SQL type name.
        /// </summary>
        public int InsertEvent(DateTime dateTime, int employeeID, int controlPointID, int eventTypeID, bool edited, bool deleted) =>
            Exec("INSERT INTO Events ([DateTime], EmployeeID, ControlPointID, EventTypeID, Edited, Deleted) VALUES (?, ?, ?, ?, ?, ?)",
                dateTime, employeeID, controlPointID, eventTypeID, edited, deleted);

        /// <summary>Sets the event of the employee at the control point and time given last.</summary>
        public int UpdateEvent(DateTime dateTime, int employeeID, int controlPointID, int eventTypeID, bool edited, bool deleted,
            DateTime originalDateTime, int originalEmployeeID, int originalControlPointID) =>
            Exec("UPDATE Events SET [DateTime] = ?, EmployeeID = ?, ControlPointID = ?, EventTypeID = ?, Edited = ?, Deleted = ? " +
                "WHERE [DateTime] = ? AND EmployeeID = ? AND ControlPointID = ?", dateTime, employeeID, controlPointID, eventTypeID, edited, deleted,
                originalDateTime, originalEmployeeID, originalControlPointID);
    }

    public class EventTypesTableAdapter : DsAdapter
    {
        /// <summary>
        /// Returns a new EventTypes table filled from the query. The SELECT names exactly the four
        /// columns of the table's spec.
        /// </summary>
        public DS.EventTypesDataTable GetData() => GetBy<DS.EventTypesDataTable>("SELECT EventTypeID, EventCode, Name, PredefinedCode FROM EventTypes");
    }

    public class ControlPointsTableAdapter : DsAdapter
    {
        /// <summary>
        /// The same pattern for control points: the SELECT names exactly the columns of
        /// ControlPointsDataTable.
        /// </summary>
        public DS.ControlPointsDataTable GetData() => GetBy<DS.ControlPointsDataTable>("SELECT ControlPointID, Name, ControlPointTAID, Address FROM ControlPoints");
    }

    public class EmployeesTableAdapter : DsAdapter
    {
        /// <summary>
        /// The same pattern for employees: the four selected columns are those of
        /// EmployeesDataTable.
        /// </summary>
        public DS.EmployeesDataTable GetData() => GetBy<DS.EmployeesDataTable>("SELECT EmployeeID, EmployeeTAID, FirstName, LastName FROM Employees");
    }
}
