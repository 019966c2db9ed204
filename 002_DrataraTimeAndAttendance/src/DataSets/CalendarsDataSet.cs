// Typed DataSet CalendarsDataSet: the calendars (Calendars).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>Holds the static adapter getters of CalendarsDataSet, whose nested classes of the same names the older callers construct.</summary>
    public abstract class CalendarsDataSetBase : DataSet
    {
        /// <summary>
        /// Builds a new adapter on each call and sets only its Connection, so callers share no
        /// adapter state. CalendarsDataSet has a nested class of the same name. Code there that
        /// calls the name still reaches this method, because C# member lookup drops non-invocable
        /// members, such as a nested type, when the name is invoked.
        /// </summary>
        public static CalendarsDataSetTableAdapters.CalendarsTableAdapter GetCalendarsTableAdapter(OleDbConnection dbcon) => new CalendarsDataSetTableAdapters.CalendarsTableAdapter { Connection = dbcon };
    }

    public partial class CalendarsDataSet : CalendarsDataSetBase
    {
        /// <summary>
        /// Registers the one table. The Calendars property finds it under the name "Calendars", so
        /// that lookup and the table's own name must agree.
        /// </summary>
        public CalendarsDataSet()
        {
            DataSetName = "CalendarsDataSet";
            Tables.Add(new CalendarsDataTable());
        }

        /// <summary>
        /// Tables returns null for an unknown name, and the cast passes that null on. A table of
        /// that name but of another type throws InvalidCastException.
        /// </summary>
        public CalendarsDataTable Calendars => (CalendarsDataTable)Tables["Calendars"];

        /// <summary>
        /// Lets callers write new CalendarsDataSet.GetCalendarsTableAdapter(dbcon) and get a
        /// CalendarsTableAdapter bound to dbcon, the same as the static getter returns.
        /// </summary>
        public class GetCalendarsTableAdapter : CalendarsDataSetTableAdapters.CalendarsTableAdapter
        {
            public GetCalendarsTableAdapter(OleDbConnection dbcon) { Connection = dbcon; }
        }

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        /// <summary>
        /// The call binds to the inherited static getter, not to the nested class, and the rows
        /// come back sorted by Year and then Name.
        /// </summary>
        public void FillViewDataSet(OleDbConnection dbcon) => GetCalendarsTableAdapter(dbcon).Fill(Calendars);

        /// <summary>The calendar to edit, or a new one of the year when calendarID is -1.</summary>
        public void FillEditDataSet(int calendarID, int year, OleDbConnection dbcon)
        {
            // -1 is the only value that means a new calendar. Any other number is queried, and a
            // number with no stored calendar leaves the table without a row.
            if (calendarID != -1)
                GetCalendarsTableAdapter(dbcon).FillByCalendarID(Calendars, calendarID);
            else
            {
                var r = Calendars.NewCalendarsRow();
                // -1 marks the row as the unsaved calendar, matching the value the caller passed
                // in.
                r.CalendarID = -1;
                // The year is narrowed to short: 2024 fits, but values above 32767 cannot be
                // stored as given.
                r.Year = (short)year;
                // Name starts as an empty string rather than null. Custom1 and Custom2 are left
                // unset.
                r.Name = string.Empty;
                // Adding the row puts it in the Added state, which is how DataTable marks rows not
                // yet saved.
                Calendars.AddCalendarsRow(r);
            }
        }

        /// <summary>Saves the changes; a new calendar gets the next free CalendarID.</summary>
        public void UpdateDatabase(OleDbConnection dbcon) => GetCalendarsTableAdapter(dbcon).Update(Calendars);


        public partial class CalendarsDataTable : DsTable<CalendarsRow>
        {
            /// <summary>
            /// CalendarID is the key column, and the spec lists five columns, one for each typed
            /// property of CalendarsRow.
            /// </summary>
            public CalendarsDataTable() : base("Calendars", "CalendarID",
                "CalendarID:int Year:short Name:string Custom1:string Custom2:string") { }
            public DataColumn CalendarIDColumn => Col();
            public CalendarsRow NewCalendarsRow() => NewTypedRow();
            public void AddCalendarsRow(CalendarsRow row) => Rows.Add(row);
        }

        public partial class CalendarsRow : DsRow
        {
            /// <summary>
            /// The constructor is internal, so rows are made through the table with NewCalendarsRow
            /// rather than by callers.
            /// </summary>
            internal CalendarsRow(DataRowBuilder rb) : base(rb) { }
            public int CalendarID { get => G<int>(); set => S(value); }
            public short Year { get => G<short>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            /// <summary>
            /// Custom1 and Custom2 may be null in stored rows. Test IsCustom1Null or IsCustom2Null
            /// before relying on them.
            /// </summary>
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.CalendarsDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.CalendarsDataSet;

    /// <summary>
    /// Every query builds on the Select column list. OleDb binds the ? placeholders by position, so
    /// arguments must follow the order of the ? marks.
    /// </summary>
    public class CalendarsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Year is bracketed so Jet reads it as a column name and not as its Year function.
        /// </summary>
        private const string Select = "SELECT CalendarID, [Year], Name, Custom1, Custom2 FROM Calendars";

        public int Fill(DS.CalendarsDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY [Year], Name");
        public int FillByCalendarID(DS.CalendarsDataTable dataTable, int calendarID) => FillBy(dataTable, Select + " WHERE CalendarID = ?", calendarID);
        public DS.CalendarsDataTable GetData() => GetBy<DS.CalendarsDataTable>(Select + " ORDER BY [Year], Name");
        public DS.CalendarsDataTable GetDataByCalendarID(int calendarID) => GetBy<DS.CalendarsDataTable>(Select + " WHERE CalendarID = ?", calendarID);
        /// <summary>
        /// Both values must match exactly. A calendar matches only if it has that year and that
        /// very name.
        /// </summary>
        public DS.CalendarsDataTable GetDataByYearAndName(short year, string name) =>
            GetBy<DS.CalendarsDataTable>(Select + " WHERE [Year] = ? AND Name = ?", year, name);
        /// <summary>
        /// COUNT(*) yields a value even for an empty table.
        /// </summary>
        public int? GetCalendarsCount() => ScalarOf<int>("SELECT COUNT(*) FROM Calendars");
        /// <summary>
        /// CalendarID serves as the key and is also among the written columns.
        /// </summary>
        public int Update(DS.CalendarsDataTable dataTable) =>
            UpdateRows(dataTable, "Calendars", new[] { "CalendarID" }, new[] { "CalendarID", "Year", "Name", "Custom1", "Custom2" }, null, "CalendarID");
    }
}

namespace Dratara.TimeAndAttendance.DataSets.CalendarsDataSetTableAdapters
{
    /// <summary>
    /// An instance of this empty subclass is also a CalendarsTableAdapter of the shorter namespace,
    /// so it can be assigned to that type, but not the other way round.
    /// </summary>
    public class CalendarsTableAdapter : TimeAndAttendance.CalendarsDataSetTableAdapters.CalendarsTableAdapter { }
}
