// Typed DataSet CalendarDaysDataSet: the days of a calendar and the employee days, with the day definitions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>Holds the static adapter getters of CalendarDaysDataSet, whose nested classes of the same names the older callers construct.</summary>
    public abstract class CalendarDaysDataSetBase : DataSet
    {
        /// <summary>
        /// Returns a new adapter bound to dbcon; the data set's fill and update methods call this
        /// each time, so every call gets its own adapter on the same connection.
        /// </summary>
        public static CalendarDaysDataSetTableAdapters.CalendarDaysTableAdapter GetCalendarDaysTableAdapter(OleDbConnection dbcon) => new CalendarDaysDataSetTableAdapters.CalendarDaysTableAdapter { Connection = dbcon };
    }

    public partial class CalendarDaysDataSet : CalendarDaysDataSetBase
    {
        /// <summary>
        /// The three tables are added here, and the typed properties below look them up by table
        /// name, not by index.
        /// </summary>
        public CalendarDaysDataSet()
        {
            DataSetName = "CalendarDaysDataSet";
            Tables.Add(new CalendarDaysDataTable());
            Tables.Add(new EmployeeCalendarDaysDataTable());
            Tables.Add(new DayDefinitionsDataTable());
        }

        public CalendarDaysDataTable CalendarDays => (CalendarDaysDataTable)Tables["CalendarDays"];
        public EmployeeCalendarDaysDataTable EmployeeCalendarDays => (EmployeeCalendarDaysDataTable)Tables["EmployeeCalendarDays"];
        public DayDefinitionsDataTable DayDefinitions => (DayDefinitionsDataTable)Tables["DayDefinitions"];

        /// <summary>
        /// Nested type with the same name as the inherited static getter; its constructor builds
        /// the same kind of adapter and sets Connection to dbcon.
        /// </summary>
        public class GetCalendarDaysTableAdapter : CalendarDaysDataSetTableAdapters.CalendarDaysTableAdapter
        {
            public GetCalendarDaysTableAdapter(OleDbConnection dbcon) { Connection = dbcon; }
        }

        /// <summary>
        /// The view load and the edit load read exactly the same rows.
        /// </summary>
        public void FillViewDataSet(int calendarID, OleDbConnection dbcon) => FillEditDataSet(calendarID, dbcon);

        /// <summary>
        /// Loads every day definition, then the calendar's days ordered by month and day; each
        /// CalendarDays row also carries DayType and Color taken from its definition.
        /// </summary>
        public void FillEditDataSet(int calendarID, OleDbConnection dbcon)
        {
            var ta = GetCalendarDaysTableAdapter(dbcon);
            ta.FillDayDefinitions(DayDefinitions);
            ta.FillByCalendarID(CalendarDays, calendarID);
        }

        public void FillEmployeeViewDataSet(int calendarID, int employeeID, OleDbConnection dbcon) => FillEmployeeEditDataSet(calendarID, employeeID, dbcon);

        /// <summary>
        /// Loads the whole calendar as FillEditDataSet does, then adds the employee's own days of
        /// the same calendar.
        /// </summary>
        public void FillEmployeeEditDataSet(int calendarID, int employeeID, OleDbConnection dbcon)
        {
            FillEditDataSet(calendarID, dbcon);
            GetCalendarDaysTableAdapter(dbcon).FillEmployeeDays(EmployeeCalendarDays, calendarID, employeeID);
        }

        /// <summary>Replaces the calendar's days in the data file with the rows of CalendarDays.</summary>
        public void UpdateDatabase(int calendarID, OleDbConnection dbcon)
        {
            var ta = GetCalendarDaysTableAdapter(dbcon);
            // Every stored day of the calendar is removed first, so days dropped from the table
            // also vanish from the file and the inserts never duplicate a stored row.
            ta.Exec("DELETE FROM CalendarDays WHERE CalendarID = ?", calendarID);
            // Select() with no filter returns only current rows, so rows marked deleted are not
            // written back. calendarID comes from the argument rather than from each row, and a
            // null Flag is written as false.
            foreach (CalendarDaysRow r in CalendarDays.Select())
                ta.Exec("INSERT INTO CalendarDays (CalendarID, [Month], [Day], DayDefinitionID, Flag) VALUES (?, ?, ?, ?, ?)",
                    calendarID, r.Month, r.Day, r.DayDefinitionID, !r.IsFlagNull() && r.Flag);
            // Marks the remaining rows Unchanged and drops the deleted ones, so the table now
            // matches what was written.
            CalendarDays.AcceptChanges();
        }

        /// <summary>Replaces the employee's own days of the calendar with the rows of EmployeeCalendarDays.</summary>
        public void UpdateDatabaseEmployee(int calendarID, int employeeID, OleDbConnection dbcon)
        {
            var ta = GetCalendarDaysTableAdapter(dbcon);
            // Deletes only this employee's days of this calendar; the rows of other employees stay
            // as they are.
            ta.Exec("DELETE FROM EmployeeCalendarDays WHERE CalendarID = ? AND EmployeeID = ?", calendarID, employeeID);
            // Reading through the indexer with as turns a DBNull Custom1 or hour into null instead
            // of going through the typed getters; EmployeeID and CalendarID come from the
            // arguments, not from the rows.
            foreach (EmployeeCalendarDaysRow r in EmployeeCalendarDays.Select())
                ta.Exec("INSERT INTO EmployeeCalendarDays (EmployeeID, CalendarID, [Month], [Day], DayDefinitionID, Custom1, DayDefinitionBeginHour, DayDefinitionEndHour) " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?)", employeeID, calendarID, r.Month, r.Day, r.DayDefinitionID, r["Custom1"] as string,
                    r["DayDefinitionBeginHour"] as DateTime?, r["DayDefinitionEndHour"] as DateTime?);
            EmployeeCalendarDays.AcceptChanges();
        }


        public partial class CalendarDaysDataTable : DsTable<CalendarDaysRow>
        {
            /// <summary>
            /// The first argument names the table, the second names the key column (none here), and
            /// the third lists the columns as Name:type pairs separated by spaces. DayType and
            /// Color are filled from the joined DayDefinitions row.
            /// </summary>
            public CalendarDaysDataTable() : base("CalendarDays", null,
                "CalendarID:int Month:byte Day:byte DayDefinitionID:int Flag:bool DayType:int Color:int") { }
            public DataColumn CalendarIDColumn => Col();
            public DataColumn MonthColumn => Col();
            public DataColumn DayColumn => Col();
            public DataColumn DayDefinitionIDColumn => Col();
            public DataColumn FlagColumn => Col();
            public CalendarDaysRow NewCalendarDaysRow() => NewTypedRow();
            public void AddCalendarDaysRow(CalendarDaysRow row) => Rows.Add(row);
        }

        public partial class CalendarDaysRow : DsRow
        {
            internal CalendarDaysRow(DataRowBuilder rb) : base(rb) { }
            public int CalendarID { get => G<int>(); set => S(value); }
            public byte Month { get => G<byte>(); set => S(value); }
            public byte Day { get => G<byte>(); set => S(value); }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public bool Flag { get => G<bool>(); set => S(value); }
            /// <summary>
            /// Flag may be null in the data file, and UpdateDatabase checks for this before reading
            /// Flag.
            /// </summary>
            public bool IsFlagNull() => IsNull("Flag");
            public int DayType { get => G<int>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
        }

        public partial class EmployeeCalendarDaysDataTable : DsTable<EmployeeCalendarDaysRow>
        {
            /// <summary>
            /// The table has no key column; Custom1 and the two hour columns may hold DBNull, which
            /// UpdateDatabaseEmployee turns into null.
            /// </summary>
            public EmployeeCalendarDaysDataTable() : base("EmployeeCalendarDays", null,
                "EmployeeID:int CalendarID:int Month:byte Day:byte DayDefinitionID:int Custom1:string DayDefinitionBeginHour:DateTime DayDefinitionEndHour:DateTime DayType:int Color:int") { }
            public DataColumn CalendarIDColumn => Col();
            public DataColumn MonthColumn => Col();
            public DataColumn DayColumn => Col();
            public DataColumn DayDefinitionIDColumn => Col();
            public EmployeeCalendarDaysRow NewEmployeeCalendarDaysRow() => NewTypedRow();
            public void AddEmployeeCalendarDaysRow(EmployeeCalendarDaysRow row) => Rows.Add(row);
        }

        public partial class EmployeeCalendarDaysRow : DsRow
        {
            internal EmployeeCalendarDaysRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int CalendarID { get => G<int>(); set => S(value); }
            public byte Month { get => G<byte>(); set => S(value); }
            public byte Day { get => G<byte>(); set => S(value); }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public DateTime DayDefinitionBeginHour { get => G<DateTime>(); set => S(value); }
            public DateTime DayDefinitionEndHour { get => G<DateTime>(); set => S(value); }
            public int DayType { get => G<int>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
        }

        public partial class DayDefinitionsDataTable : DsTable<DayDefinitionsRow>
        {
            /// <summary>
            /// DayDefinitionID is the key, and FindByDayDefinitionID looks rows up by it. DayType
            /// is short here but int in the two day tables.
            /// </summary>
            public DayDefinitionsDataTable() : base("DayDefinitions", "DayDefinitionID",
                "DayDefinitionID:int Name:string Code:string Color:int DayType:short WorkingTimeType:short") { }
            public DataColumn DayDefinitionIDColumn => Col();
            public DayDefinitionsRow FindByDayDefinitionID(int DayDefinitionID) => FindKey(DayDefinitionID);
        }

        public partial class DayDefinitionsRow : DsRow
        {
            internal DayDefinitionsRow(DataRowBuilder rb) : base(rb) { }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
            public short DayType { get => G<short>(); set => S(value); }
            public short WorkingTimeType { get => G<short>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.CalendarDaysDataSetTableAdapters
{
    using DS = CalendarDaysDataSet;

    public class CalendarDaysTableAdapter : DsAdapter
    {
        /// <summary>
        /// Base query for a calendar's days. It ends with the CalendarID filter, so callers append
        /// further AND conditions and an ORDER BY, and calendarID always binds first. The INNER
        /// JOIN leaves out days whose DayDefinitionID has no definition.
        /// </summary>
        private const string Days = "SELECT c.CalendarID, c.[Month], c.[Day], c.DayDefinitionID, c.Flag, d.DayType, d.Color " +
            "FROM CalendarDays c INNER JOIN DayDefinitions d ON c.DayDefinitionID = d.DayDefinitionID WHERE c.CalendarID = ?";

        public int FillByCalendarID(DS.CalendarDaysDataTable dataTable, int calendarID) => FillBy(dataTable, Days + " ORDER BY c.[Month], c.[Day]", calendarID);

        /// <summary>The calendar's holidays: its days whose day definition is of type 2 (holiday).</summary>
        public int FillAllHolidaysForCalendar(DS.CalendarDaysDataTable dataTable, int calendarID) =>
            FillBy(dataTable, Days + " AND d.DayType = ? ORDER BY c.[Month], c.[Day]", calendarID, 2);

        /// <summary>
        /// Works like the Days query but for one employee's days; calendarID binds before
        /// employeeID to match the WHERE order.
        /// </summary>
        public int FillEmployeeDays(DS.EmployeeCalendarDaysDataTable dataTable, int calendarID, int employeeID) =>
            FillBy(dataTable, "SELECT e.EmployeeID, e.CalendarID, e.[Month], e.[Day], e.DayDefinitionID, e.Custom1, e.DayDefinitionBeginHour, e.DayDefinitionEndHour, " +
                "d.DayType, d.Color FROM EmployeeCalendarDays e INNER JOIN DayDefinitions d ON e.DayDefinitionID = d.DayDefinitionID " +
                "WHERE e.CalendarID = ? AND e.EmployeeID = ? ORDER BY e.[Month], e.[Day]", calendarID, employeeID);

        /// <summary>
        /// Ordered by Name rather than by DayDefinitionID.
        /// </summary>
        public int FillDayDefinitions(DS.DayDefinitionsDataTable dataTable) =>
            FillBy(dataTable, "SELECT DayDefinitionID, Name, Code, Color, DayType, WorkingTimeType FROM DayDefinitions ORDER BY Name");

        /// <summary>
        /// Hides the base Exec with an internal one that forwards the same arguments, so the data
        /// set in this assembly can run its DELETE and INSERT statements through the adapter.
        /// </summary>
        internal new int Exec(string sql, params object[] args) => base.Exec(sql, args);
    }
}
