// Typed DataSet AttendanceTypesEditDataSet: one attendance type to edit, with the event types it can start with.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class AttendanceTypesEditDataSet : DataSet
    {
        public AttendanceTypesEditDataSet()
        {
            DataSetName = "AttendanceTypesEditDataSet";
            Tables.Add(new AttendanceTypesDataTable());
            Tables.Add(new EventTypesDataTable());
        }

        /// <summary>
        /// Looks the table up by name and casts it, so the name given in each table's own
        /// constructor has to stay "AttendanceTypes" or "EventTypes"; if no table has the name, the
        /// indexer yields null and so does the property.
        /// </summary>
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        public EventTypesDataTable EventTypes => (EventTypesDataTable)Tables["EventTypes"];
        /// <summary>
        /// Makes a new adapter on every call with its Connection set to dbcon; nothing is cached,
        /// so two calls give two independent adapters on the same connection.
        /// </summary>
        public static AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter GetAttendanceTypesTableAdapter(OleDbConnection dbcon) => new AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter { Connection = dbcon };

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        /// <summary>The attendance type to edit, or a new one when attendanceTypeID is -1, and all event types.</summary>
        public void FillEditDataSet(int attendanceTypeID, OleDbConnection dbcon)
        {
            var ta = GetAttendanceTypesTableAdapter(dbcon);
            // Event types are loaded before the branch, for an existing type and for a new one
            // alike, so the EventTypes table is filled before the attendance type row is read or
            // created.
            ta.FillEventTypes(EventTypes);
            // -1 marks a new attendance type. Any other ID is looked up, and the row count that
            // FillByAttendanceTypeID returns is discarded, so an ID with no match just leaves
            // AttendanceTypes without a row.
            if (attendanceTypeID != -1)
                ta.FillByAttendanceTypeID(AttendanceTypes, attendanceTypeID);
            else
            {
                // The new row gets ID -1, Name and Code set to the same value, and Color and
                // PeriodType 0; every other column keeps whatever NewRow gives it, so callers must
                // not assume they are filled.
                var r = AttendanceTypes.NewAttendanceTypesRow();
                r.AttendanceTypeID = -1;
                r.Name = r.Code = string.Empty;
                r.Color = 0;
                r.PeriodType = 0;
                // Rows.Add puts the row in the table in the Added state, so it becomes the one row
                // of AttendanceTypes for the editor to work on.
                AttendanceTypes.AddAttendanceTypesRow(r);
            }
        }


        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// The third argument lists the columns as name:type pairs in table order; the second
            /// names AttendanceTypeID as the key column.
            /// </summary>
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int Name:string Code:string Custom1:string Custom2:string Color:int ToWorkTime:bool ToLeaveAllowance:bool Holiday:bool PeriodType:byte BeginEventTypeID:int Predefined:bool PredefinedCode:string") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public AttendanceTypesRow NewAttendanceTypesRow() => NewTypedRow();
            public void AddAttendanceTypesRow(AttendanceTypesRow row) => Rows.Add(row);
        }

        public partial class AttendanceTypesRow : DsRow
        {
            internal AttendanceTypesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The accessors pass no column name to G and S. Only the columns that also have an
            /// Is...Null method here can be tested for null before they are read.
            /// </summary>
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
            public int Color { get => G<int>(); set => S(value); }
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public bool IsToWorkTimeNull() => IsNull("ToWorkTime");
            public bool ToLeaveAllowance { get => G<bool>(); set => S(value); }
            public bool IsToLeaveAllowanceNull() => IsNull("ToLeaveAllowance");
            public bool Holiday { get => G<bool>(); set => S(value); }
            public bool IsHolidayNull() => IsNull("Holiday");
            public byte PeriodType { get => G<byte>(); set => S(value); }
            public int BeginEventTypeID { get => G<int>(); set => S(value); }
            public bool IsBeginEventTypeIDNull() => IsNull("BeginEventTypeID");
            public bool Predefined { get => G<bool>(); set => S(value); }
            public bool IsPredefinedNull() => IsNull("Predefined");
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

        public partial class EventTypesDataTable : DsTable<EventTypesRow>
        {
            public EventTypesDataTable() : base("EventTypes", "EventTypeID",
                "EventTypeID:int EventCode:int Name:string ShortName:string Predefined:bool PredefinedCode:string") { }
        }

        public partial class EventTypesRow : DsRow
        {
            internal EventTypesRow(DataRowBuilder rb) : base(rb) { }
            public int EventTypeID { get => G<int>(); set => S(value); }
            public int EventCode { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string ShortName { get => G<string>(); set => S(value); }
            public bool IsShortNameNull() => IsNull("ShortName");
            public bool Predefined { get => G<bool>(); set => S(value); }
            public bool IsPredefinedNull() => IsNull("Predefined");
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSetTableAdapters
{
    using DS = AttendanceTypesEditDataSet;

    /// <summary>
    /// Each query runs on the connection that GetAttendanceTypesTableAdapter set. The ? marks are
    /// positional OLE DB parameters, bound in the order of the values passed after the SQL text.
    /// </summary>
    public class AttendanceTypesTableAdapter : DsAdapter
    {
        /// <summary>
        /// The WHERE and ORDER BY clauses below are appended straight after this text, so it must
        /// stay a bare SELECT with no filter or order of its own; adding one would make every
        /// appended query invalid.
        /// </summary>
        private const string Select = "SELECT * FROM AttendanceTypes";

        /// <summary>
        /// Fills the caller's table in place and hands back FillBy's int result unchanged.
        /// </summary>
        public int FillByAttendanceTypeID(DS.AttendanceTypesDataTable dataTable, int attendanceTypeID) => FillBy(dataTable, Select + " WHERE AttendanceTypeID = ?", attendanceTypeID);
        /// <summary>
        /// Reads EventTypes rather than AttendanceTypes, so the Select prefix is not used; ORDER BY
        /// EventCode sets the row order the editor gets.
        /// </summary>
        public int FillEventTypes(DS.EventTypesDataTable dataTable) => FillBy(dataTable, "SELECT * FROM EventTypes ORDER BY EventCode");
        /// <summary>
        /// Unlike the Fill methods, these return a new table holding the matches. Only GetData
        /// sorts (by Name); the filtered queries leave row order to the database.
        /// </summary>
        public DS.AttendanceTypesDataTable GetData() => GetBy<DS.AttendanceTypesDataTable>(Select + " ORDER BY Name");
        public DS.AttendanceTypesDataTable GetDataByName(string name) => GetBy<DS.AttendanceTypesDataTable>(Select + " WHERE Name = ?", name);
        public DS.AttendanceTypesDataTable GetDataByCode(string code) => GetBy<DS.AttendanceTypesDataTable>(Select + " WHERE Code = ?", code);
        public DS.AttendanceTypesDataTable GetDataByColor(int color) => GetBy<DS.AttendanceTypesDataTable>(Select + " WHERE Color = ?", color);
        /// <summary>
        /// Filters on the BeginEventTypeID column of AttendanceTypes, not on any key of EventTypes.
        /// </summary>
        public DS.AttendanceTypesDataTable GetDataByEventTypeID(int eventTypeID) => GetBy<DS.AttendanceTypesDataTable>(Select + " WHERE BeginEventTypeID = ?", eventTypeID);
    }
}
