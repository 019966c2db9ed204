// Typed DataSet DayDefsEditDataSet: one day definition to edit, with its periods and the attendance types they use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class DayDefsEditDataSet : DataSet
    {
        /// <summary>
        /// Adds the definition, period and attendance type tables. Each typed property below finds
        /// its table by name.
        /// </summary>
        public DayDefsEditDataSet()
        {
            DataSetName = "DayDefsEditDataSet";
            Tables.Add(new DayDefinitionsDataTable());
            Tables.Add(new DayDefPeriodsDataTable());
            Tables.Add(new AttendanceTypesDataTable());
        }

        public DayDefinitionsDataTable DayDefinitions => (DayDefinitionsDataTable)Tables["DayDefinitions"];
        public DayDefPeriodsDataTable DayDefPeriods => (DayDefPeriodsDataTable)Tables["DayDefPeriods"];
        public AttendanceTypesDataTable AttendanceTypes => (AttendanceTypesDataTable)Tables["AttendanceTypes"];
        /// <summary>
        /// Each call builds a fresh adapter with only its Connection set.
        /// </summary>
        public static DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter GetDayDefinitionsTableAdapter(OleDbConnection dbcon) => new DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter { Connection = dbcon };

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        /// <summary>
        /// Lists the columns UpdateDatabase writes: every column of DayDefinitionsDataTable except
        /// DayDefinitionID, 34 in all and in the same order. A column left out of this list is not
        /// saved by UpdateDatabase.
        /// </summary>
        private static readonly string[] DayDefColumns = { "Name", "Code", "Color", "Custom1", "Custom2", "DayType", "WorkingTimeType", "OvertimeCalcType",
            "BeginWorkTime", "EndWorkTime", "BeginEndUnlimitedDay", "UnlimitedWorkTimeDayNorm", "NumberOfShifts", "BegFirstShiftDate", "EarlierEntryTime",
            "LaterExitTime", "EarlyEndWorkTime", "FinalBeginWorkTime", "NightTimeBegin", "NightTimeEnd", "BeginWorkPrecisionEnabled", "EndWorkPrecisionEnabled",
            "BeginWorkPrecision", "EndWorkPrecision", "BeginWorkMargin", "EndWorkMargin", "EarliestEventStillInDef", "LatestEventStillInDef", "TimeForExit",
            "EndUnlimitedDay", "EndUnlimitedDayOffset", "BeginUnlimitedDayOffset", "SunAndHolidayCountBegin", "NightZeroOption" };

        /// <summary>The day definition to edit (a new one when dayDefinitionID is -1), its periods and the attendance types.</summary>
        public void FillEditDataSet(int dayDefinitionID, OleDbConnection dbcon)
        {
            // One adapter loads all three tables over the same connection.
            var ta = GetDayDefinitionsTableAdapter(dbcon);
            // Loaded first and in every case, so a new definition also has the attendance types
            // its periods can use.
            ta.FillAttendanceTypes(AttendanceTypes);
            if (dayDefinitionID != -1)
            {
                // An ID with no stored definition leaves DayDefinitions without a row.
                ta.FillByDayDefinitionID(DayDefinitions, dayDefinitionID);
                // Periods come sorted by Type and then BeginPeriod.
                ta.FillPeriods(DayDefPeriods, dayDefinitionID);
                // Returning here keeps an existing definition from getting the blank new row
                // below.
                return;
            }
            // The new row leaves DayDefinitionID to the table. Every other row property that has
            // no Is…Null check gets a value in the lines below.
            var r = DayDefinitions.NewDayDefinitionsRow();
            r.Name = string.Empty;
            // Color and the two margins are int, and the chained assignment sets all three to 0.
            r.Color = r.BeginWorkMargin = r.EndWorkMargin = 0;
            // These five are short properties. Each assignment yields a short, so the chain gives
            // all of them 0.
            r.DayType = r.WorkingTimeType = r.OvertimeCalcType = r.BeginWorkPrecision = r.EndWorkPrecision = 0;
            // Both precision switches start off.
            r.BeginWorkPrecisionEnabled = r.EndWorkPrecisionEnabled = false;
            // The Added state marks the row as not yet stored.
            DayDefinitions.AddDayDefinitionsRow(r);
        }

        /// <summary>Saves the day definition with its shift count and first shift time, and replaces its periods.</summary>
        public void UpdateDatabase(OleDbConnection dbcon, int shifts, DateTime? firstShift)
        {
            var ta = GetDayDefinitionsTableAdapter(dbcon);
            // Only the first row is saved. FillEditDataSet leaves one row there, either a new
            // definition or the stored one found by its ID.
            var r = DayDefinitions[0];
            // A negative count clears the column; zero or more is stored as a short. For example,
            // 2 saves 2 and -1 stores null.
            if (shifts >= 0) r.NumberOfShifts = (short)shifts; else r.SetNumberOfShiftsNull();
            // Without a first shift time, the column is cleared.
            if (firstShift.HasValue) r.BegFirstShiftDate = firstShift.Value; else r.SetBegFirstShiftDateNull();
            // The definition is saved before its periods are touched.
            ta.Update(DayDefinitions, DayDefColumns);
            // The ID is read after the save, so periods are written under the ID the row carries
            // once saved. They go under that ID whatever their own DayDefinitionID column holds.
            ta.ReplacePeriods(DayDefPeriods, DayDefinitions[0].DayDefinitionID);
        }


        public partial class DayDefinitionsDataTable : DsTable<DayDefinitionsRow>
        {
            /// <summary>
            /// Keyed on DayDefinitionID. Its 35 columns are the key plus the 34 names in
            /// DayDefColumns.
            /// </summary>
            public DayDefinitionsDataTable() : base("DayDefinitions", "DayDefinitionID",
                "+DayDefinitionID:int Name:string Code:string Color:int Custom1:string Custom2:string DayType:short WorkingTimeType:short OvertimeCalcType:short BeginWorkTime:DateTime EndWorkTime:DateTime BeginEndUnlimitedDay:DateTime UnlimitedWorkTimeDayNorm:DateTime NumberOfShifts:short BegFirstShiftDate:DateTime EarlierEntryTime:DateTime LaterExitTime:DateTime EarlyEndWorkTime:DateTime FinalBeginWorkTime:DateTime NightTimeBegin:DateTime NightTimeEnd:DateTime BeginWorkPrecisionEnabled:bool EndWorkPrecisionEnabled:bool BeginWorkPrecision:short EndWorkPrecision:short BeginWorkMargin:int EndWorkMargin:int EarliestEventStillInDef:DateTime LatestEventStillInDef:DateTime TimeForExit:int EndUnlimitedDay:DateTime EndUnlimitedDayOffset:int BeginUnlimitedDayOffset:int SunAndHolidayCountBegin:DateTime NightZeroOption:bool") { }
            /// <summary>
            /// Typed access to the key column, for callers building relations or views.
            /// </summary>
            public DataColumn DayDefinitionIDColumn => Col();
            public DayDefinitionsRow NewDayDefinitionsRow() => NewTypedRow();
            public void AddDayDefinitionsRow(DayDefinitionsRow row) => Rows.Add(row);
        }

        public partial class DayDefinitionsRow : DsRow
        {
            /// <summary>
            /// The constructor is internal, so rows come from NewDayDefinitionsRow or from a fill.
            /// </summary>
            internal DayDefinitionsRow(DataRowBuilder rb) : base(rb) { }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Code { get => G<string>(); set => S(value); }
            public bool IsCodeNull() => IsNull("Code");
            public int Color { get => G<int>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
            public short DayType { get => G<short>(); set => S(value); }
            public short WorkingTimeType { get => G<short>(); set => S(value); }
            public short OvertimeCalcType { get => G<short>(); set => S(value); }
            public DateTime BeginWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsBeginWorkTimeNull() => IsNull("BeginWorkTime");
            public void SetBeginWorkTimeNull() => SetNull("BeginWorkTime");
            public DateTime EndWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsEndWorkTimeNull() => IsNull("EndWorkTime");
            public void SetEndWorkTimeNull() => SetNull("EndWorkTime");
            public DateTime BeginEndUnlimitedDay { get => G<DateTime>(); set => S(value); }
            public bool IsBeginEndUnlimitedDayNull() => IsNull("BeginEndUnlimitedDay");
            public DateTime UnlimitedWorkTimeDayNorm { get => G<DateTime>(); set => S(value); }
            public bool IsUnlimitedWorkTimeDayNormNull() => IsNull("UnlimitedWorkTimeDayNorm");
            public void SetUnlimitedWorkTimeDayNormNull() => SetNull("UnlimitedWorkTimeDayNorm");
            /// <summary>
            /// UpdateDatabase sets or clears this from its shifts argument, whatever the editor put
            /// here.
            /// </summary>
            public short NumberOfShifts { get => G<short>(); set => S(value); }
            public bool IsNumberOfShiftsNull() => IsNull("NumberOfShifts");
            public void SetNumberOfShiftsNull() => SetNull("NumberOfShifts");
            /// <summary>
            /// UpdateDatabase sets or clears this from its firstShift argument.
            /// </summary>
            public DateTime BegFirstShiftDate { get => G<DateTime>(); set => S(value); }
            public bool IsBegFirstShiftDateNull() => IsNull("BegFirstShiftDate");
            public void SetBegFirstShiftDateNull() => SetNull("BegFirstShiftDate");
            public DateTime EarlierEntryTime { get => G<DateTime>(); set => S(value); }
            public bool IsEarlierEntryTimeNull() => IsNull("EarlierEntryTime");
            public void SetEarlierEntryTimeNull() => SetNull("EarlierEntryTime");
            public DateTime LaterExitTime { get => G<DateTime>(); set => S(value); }
            public bool IsLaterExitTimeNull() => IsNull("LaterExitTime");
            public void SetLaterExitTimeNull() => SetNull("LaterExitTime");
            public DateTime EarlyEndWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsEarlyEndWorkTimeNull() => IsNull("EarlyEndWorkTime");
            public void SetEarlyEndWorkTimeNull() => SetNull("EarlyEndWorkTime");
            public DateTime FinalBeginWorkTime { get => G<DateTime>(); set => S(value); }
            public bool IsFinalBeginWorkTimeNull() => IsNull("FinalBeginWorkTime");
            public void SetFinalBeginWorkTimeNull() => SetNull("FinalBeginWorkTime");
            /// <summary>
            /// NightTimeBegin and NightTimeEnd have Is…Null checks but no Set…Null method.
            /// </summary>
            public DateTime NightTimeBegin { get => G<DateTime>(); set => S(value); }
            public bool IsNightTimeBeginNull() => IsNull("NightTimeBegin");
            public DateTime NightTimeEnd { get => G<DateTime>(); set => S(value); }
            public bool IsNightTimeEndNull() => IsNull("NightTimeEnd");
            /// <summary>
            /// None of the properties from here to EndWorkMargin has a null check. FillEditDataSet
            /// gives each of them a value on a new row.
            /// </summary>
            public bool BeginWorkPrecisionEnabled { get => G<bool>(); set => S(value); }
            public bool EndWorkPrecisionEnabled { get => G<bool>(); set => S(value); }
            public short BeginWorkPrecision { get => G<short>(); set => S(value); }
            public short EndWorkPrecision { get => G<short>(); set => S(value); }
            public int BeginWorkMargin { get => G<int>(); set => S(value); }
            public int EndWorkMargin { get => G<int>(); set => S(value); }
            public DateTime EarliestEventStillInDef { get => G<DateTime>(); set => S(value); }
            public bool IsEarliestEventStillInDefNull() => IsNull("EarliestEventStillInDef");
            public DateTime LatestEventStillInDef { get => G<DateTime>(); set => S(value); }
            public bool IsLatestEventStillInDefNull() => IsNull("LatestEventStillInDef");
            /// <summary>
            /// TimeForExit may be null in stored rows; check IsTimeForExitNull first.
            /// </summary>
            public int TimeForExit { get => G<int>(); set => S(value); }
            public bool IsTimeForExitNull() => IsNull("TimeForExit");
            public DateTime EndUnlimitedDay { get => G<DateTime>(); set => S(value); }
            public bool IsEndUnlimitedDayNull() => IsNull("EndUnlimitedDay");
            public int EndUnlimitedDayOffset { get => G<int>(); set => S(value); }
            public bool IsEndUnlimitedDayOffsetNull() => IsNull("EndUnlimitedDayOffset");
            public int BeginUnlimitedDayOffset { get => G<int>(); set => S(value); }
            public bool IsBeginUnlimitedDayOffsetNull() => IsNull("BeginUnlimitedDayOffset");
            public DateTime SunAndHolidayCountBegin { get => G<DateTime>(); set => S(value); }
            public bool IsSunAndHolidayCountBeginNull() => IsNull("SunAndHolidayCountBegin");
            public bool NightZeroOption { get => G<bool>(); set => S(value); }
            public bool IsNightZeroOptionNull() => IsNull("NightZeroOption");
        }

        public partial class DayDefPeriodsDataTable : DsTable<DayDefPeriodsRow>
        {
            /// <summary>
            /// No key is given, since a definition has several periods and ReplacePeriods rewrites
            /// them as a whole rather than row by row.
            /// </summary>
            public DayDefPeriodsDataTable() : base("DayDefPeriods", null,
                "DayDefinitionID:int Type:int AttendanceTypeID:int BeginPeriod:DateTime EndPeriod:DateTime Trim:bool") { }
            /// <summary>
            /// Typed access to the columns that tie a period to its definition and to its
            /// attendance type.
            /// </summary>
            public DataColumn DayDefinitionIDColumn => Col();
            public DataColumn AttendanceTypeIDColumn => Col();
        }

        public partial class DayDefPeriodsRow : DsRow
        {
            /// <summary>
            /// The constructor is internal; rows come from the table or from FillPeriods.
            /// </summary>
            internal DayDefPeriodsRow(DataRowBuilder rb) : base(rb) { }
            public int DayDefinitionID { get => G<int>(); set => S(value); }
            public int Type { get => G<int>(); set => S(value); }
            public int AttendanceTypeID { get => G<int>(); set => S(value); }
            /// <summary>
            /// BeginPeriod and EndPeriod may be null. ReplacePeriods reads them with as DateTime?,
            /// so a null column is inserted as null.
            /// </summary>
            public DateTime BeginPeriod { get => G<DateTime>(); set => S(value); }
            public bool IsBeginPeriodNull() => IsNull("BeginPeriod");
            public DateTime EndPeriod { get => G<DateTime>(); set => S(value); }
            public bool IsEndPeriodNull() => IsNull("EndPeriod");
            /// <summary>
            /// ReplacePeriods saves a null Trim as false.
            /// </summary>
            public bool Trim { get => G<bool>(); set => S(value); }
            public bool IsTrimNull() => IsNull("Trim");
        }

        public partial class AttendanceTypesDataTable : DsTable<AttendanceTypesRow>
        {
            /// <summary>
            /// Keyed on AttendanceTypeID. It is filled by FillAttendanceTypes, and nothing in this
            /// adapter writes it back.
            /// </summary>
            public AttendanceTypesDataTable() : base("AttendanceTypes", "AttendanceTypeID",
                "AttendanceTypeID:int Name:string Code:string Color:int ToWorkTime:bool PeriodType:byte PredefinedCode:string") { }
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
            public bool ToWorkTime { get => G<bool>(); set => S(value); }
            public byte PeriodType { get => G<byte>(); set => S(value); }
            /// <summary>
            /// PredefinedCode may be null; check IsPredefinedCodeNull first.
            /// </summary>
            public string PredefinedCode { get => G<string>(); set => S(value); }
            public bool IsPredefinedCodeNull() => IsNull("PredefinedCode");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSetTableAdapters
{
    using DS = DayDefsEditDataSet;

    /// <summary>
    /// Reads definitions, periods and attendance types, and writes definitions and periods.
    /// </summary>
    public class DayDefinitionsTableAdapter : DsAdapter
    {
        /// <summary>
        /// SELECT * returns every stored column of DayDefinitions.
        /// </summary>
        private const string Select = "SELECT * FROM DayDefinitions";

        public int FillByDayDefinitionID(DS.DayDefinitionsDataTable dataTable, int dayDefinitionID) => FillBy(dataTable, Select + " WHERE DayDefinitionID = ?", dayDefinitionID);
        public int FillPeriods(DS.DayDefPeriodsDataTable dataTable, int dayDefinitionID) =>
            FillBy(dataTable, "SELECT * FROM DayDefinitionPeriods WHERE DayDefinitionID = ? ORDER BY Type, BeginPeriod", dayDefinitionID);
        /// <summary>
        /// Attendance types come sorted by name.
        /// </summary>
        public int FillAttendanceTypes(DS.AttendanceTypesDataTable dataTable) => FillBy(dataTable, "SELECT * FROM AttendanceTypes ORDER BY Name");
        /// <summary>
        /// Returns all definitions, sorted by name, in a new table.
        /// </summary>
        public DS.DayDefinitionsDataTable GetData() => GetBy<DS.DayDefinitionsDataTable>(Select + " ORDER BY Name");
        /// <summary>
        /// These are exact-match lookups by name, code or color, and each returns a new table.
        /// </summary>
        public DS.DayDefinitionsDataTable GetDataByName(string name) => GetBy<DS.DayDefinitionsDataTable>(Select + " WHERE Name = ?", name);
        public DS.DayDefinitionsDataTable GetDataByCode(string code) => GetBy<DS.DayDefinitionsDataTable>(Select + " WHERE Code = ?", code);
        public DS.DayDefinitionsDataTable GetDataByColor(int color) => GetBy<DS.DayDefinitionsDataTable>(Select + " WHERE Color = ?", color);

        /// <summary>
        /// Internal. The caller supplies the columns to write, and DayDefinitionID is the key.
        /// </summary>
        internal int Update(DS.DayDefinitionsDataTable dataTable, string[] columns) =>
            UpdateRows(dataTable, "DayDefinitions", new[] { "DayDefinitionID" }, columns, "DayDefinitionID");

        /// <summary>
        /// Rewrites a definition's periods from scratch. With three stored periods and two current
        /// rows in the table, two stored periods remain afterwards.
        /// </summary>
        internal void ReplacePeriods(DS.DayDefPeriodsDataTable periods, int dayDefinitionID)
        {
            // Deleting first makes the inserts below the complete set.
            Exec("DELETE FROM DayDefinitionPeriods WHERE DayDefinitionID = ?", dayDefinitionID);
            // Select() with no arguments skips rows in the Deleted state, so periods removed in
            // the editor are not inserted again. Each row is stored under the dayDefinitionID
            // argument; DBNull dates become null and a null Trim becomes false.
            foreach (DS.DayDefPeriodsRow p in periods.Select())
                Exec("INSERT INTO DayDefinitionPeriods (DayDefinitionID, Type, AttendanceTypeID, BeginPeriod, EndPeriod, Trim) VALUES (?, ?, ?, ?, ?, ?)",
                    dayDefinitionID, p.Type, p.AttendanceTypeID, p["BeginPeriod"] as DateTime?, p["EndPeriod"] as DateTime?, !p.IsTrimNull() && p.Trim);
            // Clears the table's pending row states after the rewrite: the remaining rows read as
            // unchanged, and deleted rows leave the table.
            periods.AcceptChanges();
        }
    }
}
