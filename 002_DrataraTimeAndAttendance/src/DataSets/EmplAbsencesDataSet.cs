// Typed DataSet EmplAbsencesDataSet: the absences of an employee in a year, with the attendance types.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplAbsencesDataSet : DataSet
    {
        /// <summary>
        /// Both tables are added here under the names their constructors give them, and the two
        /// table properties find them by those names; a table left out here would read as null
        /// through its property.
        /// </summary>
        public EmplAbsencesDataSet()
        {
            DataSetName = "EmplAbsencesDataSet";
            Tables.Add(new EmployeeAbsencesDataTable());
            Tables.Add(new AttendanceTypesDataTable());
        }

        public EmployeeAbsencesDataTable EmployeeAbsences => (EmployeeAbsencesDataTable)Tables["EmployeeAbsences"];
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        /// <summary>
        /// Each call makes a new adapter that uses the caller's connection; the dataset keeps no
        /// adapter between calls, so load and save each open their own.
        /// </summary>
        public static EmplAbsencesDataSetTableAdapters.EmployeeAbsencesTableAdapter GetEmployeeAbsencesTableAdapter(OleDbConnection dbcon) => new EmplAbsencesDataSetTableAdapters.EmployeeAbsencesTableAdapter { Connection = dbcon };

        /// <summary>
        /// The view and the edit screen load the same data, so both go through FillEditDataSet.
        /// </summary>
        public void FillViewDataSet(int employeeID, int year, OleDbConnection dbcon) => FillEditDataSet(employeeID, year, dbcon);

        public void FillEditDataSet(int employeeID, int year, OleDbConnection dbcon)
        {
            // The attendance types are loaded first, then the absences of the one employee and
            // year in date order. Each absence's Color is copied from its type by the join in
            // FillByEmployeeIDYear, so it shows the type's colour at load time. An absence whose
            // type has no row in AttendanceTypes is not loaded at all.
            var ta = GetEmployeeAbsencesTableAdapter(dbcon);
            ta.FillAttendanceTypes(AttendanceTypes);
            ta.FillByEmployeeIDYear(EmployeeAbsences, employeeID, year);
        }

        /// <summary>Replaces the employee's absences of the year with the rows of EmployeeAbsences.</summary>
        public void UpdateDatabase(int employeeID, int year, OleDbConnection dbcon)
        {
            var ta = GetEmployeeAbsencesTableAdapter(dbcon);
            // The employee and year come from the arguments, not from the rows. They choose which
            // stored absences are deleted and are written into every inserted row, so a row's own
            // EmployeeID and Year are not stored.
            ta.Replace(EmployeeAbsences, employeeID, year);
        }


        public partial class EmployeeAbsencesDataTable : DsTable<EmployeeAbsencesRow>
        {
            /// <summary>
            /// No key column is given, so two rows for the same date may stand side by side. Color
            /// is filled from the join and is never written back by Replace.
            /// </summary>
            public EmployeeAbsencesDataTable() : base("EmployeeAbsences", null,
                "EmployeeID:int AttendanceTypeID:int AbsenceDate:DateTime Year:int Custom1:string Color:int") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public EmployeeAbsencesRow NewEmployeeAbsencesRow() => NewTypedRow();
            public void AddEmployeeAbsencesRow(EmployeeAbsencesRow row) => Rows.Add(row);
        }

        public partial class EmployeeAbsencesRow : DsRow
        {
            internal EmployeeAbsencesRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public DateTime AbsenceDate { get => G<DateTime>(); set => S(value); }
            public int Year { get => G<int>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public int Color { get => G<int>(); set => S(value); }
        }

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// This table is keyed by AttendanceTypeID, so one type can appear only once.
            /// </summary>
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int Name:string Code:string Color:int PeriodType:byte ToWorkTime:bool") { }
            public DataColumn AttendanceTypeIDColumn => Col();
            public AttendanceTypesRow NewAttendanceTypesRow() => NewTypedRow();
            public void AddAttendanceTypesRow(AttendanceTypesRow row) => Rows.Add(row);
        }

        public partial class AttendanceTypesRow : DsRow
        {
            internal AttendanceTypesRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public int Color { get => G<int>(); set => S(value); }
            public byte PeriodType { get => G<byte>(); set => S(value); }
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplAbsencesDataSetTableAdapters
{
    using DS = EmplAbsencesDataSet;

    public class EmployeeAbsencesTableAdapter : DsAdapter
    {
        /// <summary>
        /// The types come ordered by Name, which is the order a list bound to this table shows them
        /// in.
        /// </summary>
        public int FillAttendanceTypes(DS.AttendanceTypesDataTable dataTable) =>
            FillBy(dataTable, "SELECT AttendanceTypeID, Name, Code, Color, PeriodType, ToWorkTime FROM AttendanceTypes ORDER BY Name");

        /// <summary>
        /// OleDb binds the "?" placeholders by position, so employeeID and year must be passed in
        /// the order they appear in the WHERE clause.
        /// </summary>
        public int FillByEmployeeIDYear(DS.EmployeeAbsencesDataTable dataTable, int employeeID, int year) =>
            FillBy(dataTable, "SELECT a.EmployeeID, a.AttendanceTypeID, a.AbsenceDate, a.[Year], a.Custom1, t.Color FROM EmployeeAbsences a " +
                "INNER JOIN AttendanceTypes t ON a.AttendanceTypeID = t.AttendanceTypeID WHERE a.EmployeeID = ? AND a.[Year] = ? ORDER BY a.AbsenceDate", employeeID, year);

        /// <summary>
        /// The stored absences of the employee and year are deleted first, and then one INSERT runs
        /// per row in the table.
        /// </summary>
        internal void Replace(DS.EmployeeAbsencesDataTable absences, int employeeID, int year)
        {
            Exec("DELETE FROM EmployeeAbsences WHERE EmployeeID = ? AND [Year] = ?", employeeID, year);
            // Select() with no arguments returns the current rows and leaves out rows marked
            // deleted, so an absence removed on screen is simply not inserted again. It returns an
            // array, so the table can change while the loop runs.
            foreach (DS.EmployeeAbsencesRow r in absences.Select())
                Exec("INSERT INTO EmployeeAbsences (EmployeeID, AttendanceTypeID, AbsenceDate, [Year], Custom1) VALUES (?, ?, ?, ?, ?)",
                    employeeID, r.AttendanceTypeID, r.AbsenceDate, year, r["Custom1"] as string);
            // After the save the rows count as unchanged, so the table's change tracking starts
            // again from what was just written.
            absences.AcceptChanges();
        }
    }
}
