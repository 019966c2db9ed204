// Typed DataSet VacationLeaveEditDataSet: the attendance types of vacation and of leave on request (VacationLeave), with the attendance types to choose from.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class VacationLeaveEditDataSet : DataSet
    {
        /// <summary>
        /// Builds the set with its two tables, which have no relation to each other in the DataSet.
        /// </summary>
        public VacationLeaveEditDataSet()
        {
            DataSetName = "VacationLeaveEditDataSet";
            Tables.Add(new VacationLeaveDataTable());
            Tables.Add(new AttendanceTypesDataTable());
        }

        public VacationLeaveDataTable VacationLeave => (VacationLeaveDataTable)Tables["VacationLeave"];
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        /// <summary>
        /// The adapter runs on the caller's connection, opens it when needed and leaves it open.
        /// </summary>
        public static VacationLeaveEditDataSetTableAdapters.VacationLeaveTableAdapter GetVacationLeaveTableAdapter(OleDbConnection dbcon) => new VacationLeaveEditDataSetTableAdapters.VacationLeaveTableAdapter { Connection = dbcon };

        /// <summary>The vacation setting (a row of zeros when none is stored) and the attendance types counted to leave.</summary>
        public void FillEditDataSet(int holidayLeaveID, OleDbConnection dbcon)
        {
            // The attendance types are loaded first, then the setting; with ClearBeforeFill on,
            // each table is emptied before its load.
            var ta = GetVacationLeaveTableAdapter(dbcon);
            ta.FillAttendanceTypes(AttendanceTypes);
            ta.Fill(VacationLeave);
            if (VacationLeave.Count == 0)
            {
                // Both ids are set to 0 so that their getters do not throw on DBNull; the row
                // stays in the Added state.
                var r = VacationLeave.NewVacationLeaveRow();
                r.AttendanceTypeId = r.LeaveOnRequestAttTypeID = 0;
                VacationLeave.AddVacationLeaveRow(r);
            }
        }


        public partial class VacationLeaveDataTable : DsTable<VacationLeaveRow>
        {
            /// <summary>
            /// With no key, every stored row is appended on Fill; a successful Update leaves the
            /// stored table with a single row.
            /// </summary>
            public VacationLeaveDataTable() : base("VacationLeave", null,
                "AttendanceTypeId:int LeaveOnRequestAttTypeID:int") { }
            /// <summary>
            /// The new row is not in the table until AddVacationLeaveRow adds it.
            /// </summary>
            public VacationLeaveRow NewVacationLeaveRow() => NewTypedRow();
            public void AddVacationLeaveRow(VacationLeaveRow row) => Rows.Add(row);
        }

        public partial class VacationLeaveRow : DsRow
        {
            internal VacationLeaveRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeId { get => G<int>(); set => S(value); }
            public int LeaveOnRequestAttTypeID { get => G<int>(); set => S(value); }
        }

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int Name:string Code:string Custom1:string Color:int") { }
            /// <summary>
            /// Col() takes the name from this property: AttendanceTypeIDColumn without "Column" is
            /// AttendanceTypeID.
            /// </summary>
            public DataColumn AttendanceTypeIDColumn => Col();
            public AttendanceTypesRow NewAttendanceTypesRow() => NewTypedRow();
            public void AddAttendanceTypesRow(AttendanceTypesRow row) => Rows.Add(row);
        }

        /// <summary>A type without Custom1 reads it as empty, as the edit's lists show it.</summary>
        public partial class AttendanceTypesRow : DsRow
        {
            internal AttendanceTypesRow(DataRowBuilder rb) : base(rb) { }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            /// <summary>
            /// Reading never throws for Custom1; IsCustom1Null tells a stored empty string apart
            /// from no value stored.
            /// </summary>
            public string Custom1 { get => IsNull("Custom1") ? string.Empty : G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            /// <summary>
            /// Color throws StrongTypingException when the type has no color stored.
            /// </summary>
            public int Color { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.VacationLeaveEditDataSetTableAdapters
{
    using DS = VacationLeaveEditDataSet;

    public class VacationLeaveTableAdapter : DsAdapter
    {
        /// <summary>
        /// The rows of SELECT * are appended without a key after the table is cleared.
        /// </summary>
        public int Fill(DS.VacationLeaveDataTable dataTable) => FillBy(dataTable, "SELECT * FROM VacationLeave");
        /// <summary>Replaces the vacation setting, the table's one row.</summary>
        public int Update(int attendanceTypeId, int leaveOnRequestAttTypeID)
        {
            // Every stored row is removed, then the one given setting is inserted; the result is
            // the count the INSERT reports, 1 on success.
            Exec("DELETE FROM VacationLeave");
            return Exec("INSERT INTO VacationLeave (AttendanceTypeId, LeaveOnRequestAttTypeID) VALUES (?, ?)", attendanceTypeId, leaveOnRequestAttTypeID);
        }
        /// <summary>
        /// true is sent as an OleDb Boolean, so only types flagged ToLeaveAllowance are listed,
        /// sorted by Name.
        /// </summary>
        public int FillAttendanceTypes(DS.AttendanceTypesDataTable dataTable) =>
            FillBy(dataTable, "SELECT AttendanceTypeID, Name, Code, Custom1, Color FROM AttendanceTypes WHERE ToLeaveAllowance = ? ORDER BY Name", true);
    }
}
