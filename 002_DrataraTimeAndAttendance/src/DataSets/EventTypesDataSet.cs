// Typed DataSet EventTypesDataSet: the event (pass) types.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EventTypesDataSet : DataSet
    {
        public EventTypesDataSet()
        {
            DataSetName = "EventTypesDataSet";
            Tables.Add(new EventTypesDataTable());
        }

        public EventTypesDataTable EventTypes => (EventTypesDataTable)Tables["EventTypes"];
        public static EventTypesDataSetTableAdapters.EventTypesTableAdapter GetEventTypesTableAdapter(OleDbConnection dbcon) => new EventTypesDataSetTableAdapters.EventTypesTableAdapter { Connection = dbcon };

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        public void FillViewDataSet(OleDbConnection dbcon) => GetEventTypesTableAdapter(dbcon).Fill(EventTypes);

        /// <summary>The event type to edit, or a new one when eventTypeID is -1.</summary>
        public void FillEditDataSet(int eventTypeID, OleDbConnection dbcon)
        {
            // The value -1 selects the new-row case: nothing is read from the database, and a
            // blank event type is added.
            if (eventTypeID != -1)
                GetEventTypesTableAdapter(dbcon).FillByEventTypeID(EventTypes, eventTypeID);
            else
            {
                var r = EventTypes.NewEventTypesRow();
                // Every column except the key is given a value, so the editor starts with no null
                // fields and the row is not predefined.
                r.EventCode = 0;
                r.Name = r.PredefinedCode = r.ShortName = string.Empty;
                r.Predefined = false;
                EventTypes.AddEventTypesRow(r);
            }
        }

        /// <summary>
        /// Saves all changes to EventTypes; the ConcurrencyViolation event is not wired to this
        /// call.
        /// </summary>
        public void UpdateDatabase(OleDbConnection dbcon) => GetEventTypesTableAdapter(dbcon).Update(EventTypes);


        public partial class EventTypesDataTable : DsTable<EventTypesRow>
        {
            /// <summary>
            /// EventTypeID is the key that Update uses to find rows.
            /// </summary>
            public EventTypesDataTable() : base("EventTypes", "EventTypeID",
                "+EventTypeID:int EventCode:int Name:string Predefined:bool PredefinedCode:string ShortName:string") { }
            public EventTypesRow NewEventTypesRow() => NewTypedRow();
            public void AddEventTypesRow(EventTypesRow row) => Rows.Add(row);
        }

        public partial class EventTypesRow : DsRow
        {
            internal EventTypesRow(DataRowBuilder rb) : base(rb) { }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public int EventCode { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public bool Predefined { get => G<bool>(); set => S(value); }
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
            public string ShortName { get => G<string>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EventTypesDataSetTableAdapters
{
    using DS = EventTypesDataSet;

    public class EventTypesTableAdapter : DsAdapter
    {
        private const string Select = "SELECT * FROM EventTypes";

        /// <summary>
        /// Event types come back in the order of their codes.
        /// </summary>
        public int Fill(DS.EventTypesDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY EventCode");
        public int FillByEventTypeID(DS.EventTypesDataTable dataTable, int eventTypeID) => FillBy(dataTable, Select + " WHERE EventTypeID = ?", eventTypeID);
        /// <summary>
        /// Both lookups match exactly and return a table that may be empty, so a caller can test a
        /// code or a name for existing rows.
        /// </summary>
        public DS.EventTypesDataTable GetDataByEventCode(int eventCode) => GetBy<DS.EventTypesDataTable>(Select + " WHERE EventCode = ?", eventCode);
        public DS.EventTypesDataTable GetDataByName(string name) => GetBy<DS.EventTypesDataTable>(Select + " WHERE Name = ?", name);
        /// <summary>
        /// PredefinedCode is not written here and is left to the database.
        /// </summary>
        public int InsertEventType(int eventCode, string name, bool predefined, string shortName) =>
            Exec("INSERT INTO EventTypes (EventCode, Name, Predefined, ShortName) VALUES (?, ?, ?, ?)", eventCode, name, predefined, shortName);
        /// <summary>
        /// Rows are matched on the old EventCode, so the code itself can be changed. Every row with
        /// that code is updated. PredefinedCode and ShortName are not touched.
        /// </summary>
        public int UpdateEventType(int eventCode, string name, bool predefined, int originalEventCode) =>
            Exec("UPDATE EventTypes SET EventCode = ?, Name = ?, Predefined = ? WHERE EventCode = ?", eventCode, name, predefined, originalEventCode);
        /// <summary>
        /// EventTypeID is the key and is left out of the written columns, while PredefinedCode and
        /// ShortName are saved along with the others.
        /// </summary>
        public int Update(DS.EventTypesDataTable dataTable) => UpdateRows(dataTable, "EventTypes", new[] { "EventTypeID" },
            new[] { "EventCode", "Name", "Predefined", "PredefinedCode", "ShortName" }, "EventTypeID");
    }
}
