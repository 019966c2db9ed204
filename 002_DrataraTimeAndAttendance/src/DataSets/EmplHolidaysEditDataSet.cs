// Typed DataSet EmplHolidaysEditDataSet: one leave entitlement of an employee in a year, with the attendance types counted to leave.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplHolidaysEditDataSet : DataSet
    {
        /// <summary>
        /// The entitlement table and the attendance types table are added under the names their
        /// properties look them up by.
        /// </summary>
        public EmplHolidaysEditDataSet()
        {
            DataSetName = "EmplHolidaysEditDataSet";
            Tables.Add(new EmployeeHolidaysDataTable());
            Tables.Add(new AttendanceTypesDataTable());
        }

        public EmployeeHolidaysDataTable EmployeeHolidays => (EmployeeHolidaysDataTable)Tables["EmployeeHolidays"];
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        /// <summary>
        /// A new adapter is made per call, on the caller's connection.
        /// </summary>
        public static EmplHolidaysEditDataSetTableAdapters.EmployeeHolidaysTableAdapter GetEmployeeHolidaysTableAdapter(OleDbConnection dbcon) => new EmplHolidaysEditDataSetTableAdapters.EmployeeHolidaysTableAdapter { Connection = dbcon };

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        /// <summary>The entitlement to edit, or a new one of the employee and year when attendanceTypeID is -1.</summary>
        public void FillEditDataSet(int employeeID, int year, int attendanceTypeID, OleDbConnection dbcon)
        {
            var ta = GetEmployeeHolidaysTableAdapter(dbcon);
            // The types are loaded before the entitlement, so a new row can take the first of them
            // as its default.
            ta.FillAttendanceTypes(AttendanceTypes);
            // -1 marks a new entitlement. The cast of year to short keeps any four-digit year
            // unchanged.
            if (attendanceTypeID != -1)
                ta.FillByKey(EmployeeHolidays, employeeID, attendanceTypeID, (short)year);
            else
            {
                var r = EmployeeHolidays.NewEmployeeHolidaysRow();
                r.EmployeeID = employeeID;
                r.Year = (short)year;
                // The types are ordered by name, so the new row takes the alphabetically first
                // leave type. If no type counts to leave, the new row gets 0.
                r.AttendanceTypeID = AttendanceTypes.Count > 0 ? AttendanceTypes[0].AttendanceTypeID : 0;
                r.NumDays = 0;
                EmployeeHolidays.AddEmployeeHolidaysRow(r);
            }
        }

        /// <summary>Stores the entitlement; the data file's refusal (one of that type and year stored already) is a DatabaseErrorException.</summary>
        public void UpdateDatabase(OleDbConnection dbcon)
        {
            // Only OleDbException is wrapped, and its message is kept; any other exception passes
            // through unchanged.
            try { GetEmployeeHolidaysTableAdapter(dbcon).Update(EmployeeHolidays); }
            catch (OleDbException e) { throw new DatabaseErrorException(e.Message, e); }
        }


        public partial class EmployeeHolidaysDataTable : DsTable<EmployeeHolidaysRow>
        {
            /// <summary>
            /// The key is the three columns EmployeeID, AttendanceTypeID and Year, which are also
            /// the key columns Update matches stored rows by.
            /// </summary>
            public EmployeeHolidaysDataTable() : base("EmployeeHolidays", "EmployeeID,AttendanceTypeID,Year",
                "EmployeeID:int AttendanceTypeID:int Year:short NumDays:int") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public EmployeeHolidaysRow NewEmployeeHolidaysRow() => NewTypedRow();
            public void AddEmployeeHolidaysRow(EmployeeHolidaysRow row) => Rows.Add(row);
        }

        public partial class EmployeeHolidaysRow : DsRow
        {
            internal EmployeeHolidaysRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public short Year { get => G<short>(); set => S(value); }
            public int NumDays { get => G<int>(); set => S(value); }
        }

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// AttendanceTypeName holds the type's Name, renamed by the AS in FillAttendanceTypes.
            /// </summary>
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int AttendanceTypeName:string Color:int") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public AttendanceTypesRow NewAttendanceTypesRow() => NewTypedRow();
            public void AddAttendanceTypesRow(AttendanceTypesRow row) => Rows.Add(row);
        }

        public partial class AttendanceTypesRow : DsRow
        {
            internal AttendanceTypesRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string AttendanceTypeName { get => G<string>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplHolidaysEditDataSetTableAdapters
{
    using DS = EmplHolidaysEditDataSet;

    public class EmployeeHolidaysTableAdapter : DsAdapter
    {
        /// <summary>
        /// Only types whose ToLeaveAllowance is true are loaded. The true value is bound to the "?"
        /// placeholder rather than written into the SQL.
        /// </summary>
        public int FillAttendanceTypes(DS.AttendanceTypesDataTable dataTable) =>
            FillBy(dataTable, "SELECT AttendanceTypeID, Name AS AttendanceTypeName, Color FROM AttendanceTypes WHERE ToLeaveAllowance = ? ORDER BY Name", true);
        /// <summary>
        /// The arguments follow the order of the three placeholders, and year is passed as short to
        /// match the Year column.
        /// </summary>
        public int FillByKey(DS.EmployeeHolidaysDataTable dataTable, int employeeID, int attendanceTypeID, short year) =>
            FillBy(dataTable, "SELECT * FROM EmployeeHolidays WHERE EmployeeID = ? AND AttendanceTypeID = ? AND [Year] = ?", employeeID, attendanceTypeID, year);
        /// <summary>
        /// The first array names the three key columns; NumDays is the only column besides the key
        /// that is written.
        /// </summary>
        public int Update(DS.EmployeeHolidaysDataTable dataTable) => UpdateRows(dataTable, "EmployeeHolidays", new[] { "EmployeeID", "AttendanceTypeID", "Year" },
            new[] { "EmployeeID", "AttendanceTypeID", "Year", "NumDays" });
    }
}
