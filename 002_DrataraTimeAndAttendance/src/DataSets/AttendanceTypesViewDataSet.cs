// Typed DataSet AttendanceTypesViewDataSet: the attendance types, for lists.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class AttendanceTypesViewDataSet : DataSet
    {
        public AttendanceTypesViewDataSet()
        {
            // Gives the DataSet its name and adds its only table, under the name that the
            // AttendanceTypes property reads back.
            DataSetName = "AttendanceTypesViewDataSet";
            Tables.Add(new AttendanceTypesDataTable());
        }

        /// <summary>
        /// Cast of the table found by name; null if no table by that name is present.
        /// </summary>
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        /// <summary>
        /// A new adapter per call, bound to dbcon; its Fill method loads the table.
        /// </summary>
        public static AttendanceTypesViewDataSetTableAdapters.AttendanceTypesTableAdapter GetAttendanceTypesTableAdapter(OleDbConnection dbcon) => new AttendanceTypesViewDataSetTableAdapters.AttendanceTypesTableAdapter { Connection = dbcon };

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// The column list and key match the edit DataSet's table, but these are distinct
            /// nested types, so a row of one is not a row of the other.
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
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
            public int Color { get => G<int>(); set => S(value); }
            /// <summary>
            /// Unlike the edit DataSet's row, ToWorkTime, ToLeaveAllowance, Holiday and Predefined
            /// have no Is...Null method here, so code using this row cannot test them for null
            /// first.
            /// </summary>
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public bool ToLeaveAllowance { get => G<bool>(); set => S(value); }
            public bool Holiday { get => G<bool>(); set => S(value); }
            public byte PeriodType { get => G<byte>(); set => S(value); }
            public int BeginEventTypeID { get => G<int>(); set => S(value); }
            public bool IsBeginEventTypeIDNull() => IsNull("BeginEventTypeID");
            public bool Predefined { get => G<bool>(); set => S(value); }
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.AttendanceTypesViewDataSetTableAdapters
{
    using DS = AttendanceTypesViewDataSet;

    public class AttendanceTypesTableAdapter : DsAdapter
    {
        /// <summary>
        /// Reads every attendance type with no filter, sorted by Name, into the caller's table
        /// through FillBy.
        /// </summary>
        public int Fill(DS.AttendanceTypesDataTable dataTable) => FillBy(dataTable, "SELECT * FROM AttendanceTypes ORDER BY Name");
    }
}
