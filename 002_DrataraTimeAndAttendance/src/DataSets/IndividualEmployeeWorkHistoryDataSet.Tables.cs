// The typed part of IndividualEmployeeWorkHistoryDataSet: the DataSet shell, the daily work record row, the
// employee list, and the fill of the daily records from the stored work history (WorkHistory_Results).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class IndividualEmployeeWorkHistoryDataSet
    {
        /// <summary>
        /// Two tables: the daily records that Fill builds and the employee list. Their names must
        /// match the strings the accessors below use.
        /// </summary>
        public IndividualEmployeeWorkHistoryDataSet()
        {
            DataSetName = "IndividualEmployeeWorkHistoryDataSet";
            Tables.Add(new IndividualDailyWorkRecordDataTable());
            Tables.Add(new EmployeeListDataTable());
        }

        /// <summary>
        /// Each accessor finds its table by the name its constructor set and casts it.
        /// </summary>
        public IndividualDailyWorkRecordDataTable IndividualDailyWorkRecord => (IndividualDailyWorkRecordDataTable)Tables["IndividualDailyWorkRecord"];
        public EmployeeListDataTable EmployeeList => (EmployeeListDataTable)Tables["EmployeeList"];

        /// <summary>An employee of the stored work history (WorkHistoryEmployeeData.WHEmployeeID).</summary>
        public class EmployeeInfoData
        {
            /// <summary>
            /// All values are set once here and the properties have only getters, so an instance
            /// never changes. EmplInfo treats only -1 as no employee; any other ID, 0 included, is
            /// formatted.
            /// </summary>
            public EmployeeInfoData(int employeeId, string firstName, string lastName, string taid, string groupName)
            {
                EmployeeId = employeeId;
                FirstName = firstName;
                LastName = lastName;
                TAID = taid;
                GroupName = groupName;
            }
            public int EmployeeId { get; }
            public string FirstName { get; }
            public string LastName { get; }
            public string TAID { get; }
            public string GroupName { get; }
            /// <summary>"LastName FirstName [TAID]", empty for no employee.</summary>
            public string EmplInfo => EmployeeId == -1 ? string.Empty : string.Format("{0} {1} [{2}]", LastName, FirstName, TAID);
        }

        /// <summary>
        /// Each name is SumaOf plus a column of WorkHistory_Results. Fill strips the six-letter
        /// prefix with Substring(6), so SumaOfLateComing reads LateComing. Every entry must name a
        /// column of both the daily table and the query result, or indexing it throws. The OT
        /// entries are read back for the overtime totals.
        /// </summary>
        private static readonly string[] SumColumns = { "SumaOfTimePeriod", "SumaOfLateComing", "SumaOfEarlyExit", "SumaOfNightPeriod_Total", "SumaOfNightPeriod_ToWorkTime", "SumaOfDuty_Total", "SumaOfDuty_ToWorkTime", "SumaOfWorkOnDayOff_ToWorkTime", "SumaOfSunAndHolidayPeriod_Total", "SumaOfSunAndHolidayPeriod_ToWorkTime", "SumaOfBreakfastPeriod_Total", "SumaOfBreakfastPeriod_ToWorkTime", "SumaOfUser1_Total", "SumaOfUser1_ToWorkTime", "SumaOfUser2_Total", "SumaOfUser2_ToWorkTime", "SumaOfUser3_Total", "SumaOfUser3_ToWorkTime", "SumaOfUser4_Total", "SumaOfUser4_ToWorkTime", "SumaOfUser5_Total", "SumaOfUser5_ToWorkTime", "SumaOfSickLeave", "SumaOfAbsenceWithoutExcuse", "SumaOfVacationLeave", "SumaOfLeaveOnDemand", "SumaOfCalcTimePeriod", "SumaOfOT1_Total", "SumaOfOT1_ToWorkTime", "SumaOfOT2_Total", "SumaOfOT2_ToWorkTime", "SumaOfOT3_Total", "SumaOfOT3_ToWorkTime", "SumaOfOT4_Total", "SumaOfOT4_ToWorkTime", "SumaOfOT5_Total", "SumaOfOT5_ToWorkTime", "SumaOfLeaveAllowance", "SumaOfOtherLeave", "SumaOfWorkOnDayOff_Total" };

        /// <summary>The daily records of one employee of the stored work history between the dates.</summary>
        public void FillDataSetsByEmployeeId(int whEmployeeID, DateTime fromDate, DateTime toDate, OleDbConnection dbcon) =>
            Fill(dbcon, fromDate, toDate, "d.WHEmployeeID = ?", whEmployeeID);

        /// <summary>The daily records of the operator's stored work history, of the employees of the group rows (GroupUniqueId of
        /// WorkHistoryTxt_GroupNames), between the dates.</summary>
        public void FillDataSetsForAllEmployees(List<int> groupIDs, DateTime fromDate, DateTime toDate, OleDbConnection dbcon, int operatorID)
        {
            // Builds every daily record of the operator first. The group filter below then works
            // on the built records.
            Fill(dbcon, fromDate, toDate, "d.OperatorId = ?", operatorID);
            // A null list means no group filter, so every record of the operator stays. An empty
            // list removes them all.
            if (groupIDs == null) return;
            // Group name rows of this operator, each pairing a GroupID with the GroupUniqueId that
            // groupIDs holds.
            var names = new WorkHistory_Results.WorkHistoryTxt_GroupNamesDataTable();
            WorkHistory_Results.GetWorkHistoryAggregatedByEmployeesTableAdapter(dbcon).FillGroupNames(names, operatorID);
            // Select() returns an array, so deleting rows inside the loop is allowed.
            foreach (var r in IndividualDailyWorkRecord.Select())
                if (!names.Any(n => n.GroupID == (int)r["GroupID"] && groupIDs.Contains(n.GroupUniqueId))) r.Delete();
            // Fill accepted the rows, so Delete only marked them. AcceptChanges here removes them.
            IndividualDailyWorkRecord.AcceptChanges();
        }

        /// <summary>Sums the stored periods of each employee and day (of their EventDateTime; the data source leaves BeginHour
        /// and EndHour empty) into one daily record: the first entry, the last exit, the first error code of the day (negative
        /// IntervalTypeId) and the whole-day absence.</summary>
        private void Fill(OleDbConnection dbcon, DateTime fromDate, DateTime toDate, string where, object arg)
        {
            // The ? in where is bound first, then the two dates. The range covers whole days,
            // half-open: a fromDate at 14:00 starts at midnight of that day, and a toDate at 09:00
            // ends just before the midnight after it. The INNER JOIN drops results with no
            // WorkHistoryEmployeeData row. The group join also matches the operator, and
            // AttendanceTypes supplies the absence name, colour and PeriodType.
            var periods = new WorkHistoryQuery { Connection = dbcon }.Read(
                "SELECT r.*, d.WHEmployeeID AS WHEmplID, d.GroupID, d.TAID, d.FirstName, d.LastName, g.GroupName, t.Name AS AttName, t.Color AS AttColor, t.PeriodType " +
                "FROM ((WorkHistory_Results r INNER JOIN WorkHistoryEmployeeData d ON r.EmployeeID = d.WHEmployeeID) LEFT JOIN WorkHistoryTxt_GroupNames g " +
                "ON d.GroupID = g.GroupID AND d.OperatorId = g.OperatorID) LEFT JOIN AttendanceTypes t ON r.AttendanceTypeID = t.AttendanceTypeID " +
                "WHERE " + where + " AND r.EventDateTime >= ? AND r.EventDateTime < ? ORDER BY r.EventDateTime", arg, fromDate.Date, toDate.Date.AddDays(1));
            // Each fill replaces the previous records rather than adding to them.
            IndividualDailyWorkRecord.Clear();
            // Groups by employee and calendar day of EventDateTime. GroupBy keeps the order in
            // which keys first appear, and the rows arrive sorted by EventDateTime. So records
            // come day by day, and each group's rows stay in time order.
            foreach (var day in periods.Rows.Cast<DataRow>().GroupBy(p => new { Id = Convert.ToInt32(p["WHEmplID"]), Date = Convert.ToDateTime(p["EventDateTime"]).Date }))
            {
                var r = IndividualDailyWorkRecord.NewIndividualDailyWorkRecordRow();
                // The day's earliest period, since the rows are in time order. The name and group
                // fields at the end of the loop come from it.
                var first = day.First();
                r.WHEmployeeID = day.Key.Id;
                r.EvDate = day.Key.Date;
                // The earliest EventDateTime of the day.
                r.Entry = day.Min(p => Convert.ToDateTime(p["EventDateTime"]));
                // Takes the latest EndHour, or EventDateTime where EndHour is DBNull. With EndHour
                // empty, periods starting at 07:58 and 16:05 give Entry 07:58 and Exit 16:05.
                r.Exit = day.Max(p => p["EndHour"] is DBNull ? Convert.ToDateTime(p["EventDateTime"]) : Convert.ToDateTime(p["EndHour"]));
                // DBNull counts as 0, so a day whose periods all lack a value sums to 0.0 rather
                // than DBNull.
                foreach (var c in SumColumns)
                    r[c] = day.Sum(p => p[c.Substring(6)] is DBNull ? 0.0 : Convert.ToDouble(p[c.Substring(6)]));
                // Only TimePeriod is converted: 510 minutes become 8.5. The other sums stay in
                // their stored units.
                r.SumaOfTimePeriod /= 60; // TimePeriod is stored in minutes, the card shows hours
                // Must run after the sums are set. OT1_Total 1.5 and OT3_Total 0.5, with the rest
                // 0, give 2.0. The double casts hold because the loop above stored doubles.
                r.OvertimesTotal = Enumerable.Range(1, 5).Sum(i => (double)r["SumaOfOT" + i + "_Total"]);
                r.OvertimesToWorkTime = Enumerable.Range(1, 5).Sum(i => (double)r["SumaOfOT" + i + "_ToWorkTime"]);
                // Takes the first negative IntervalTypeId in time order, reading DBNull as 0.
                // Values 0, -3, -1 give -3, and a day with no negative value gives 0.
                r.CommentCode = day.Select(p => p["IntervalTypeId"] is DBNull ? 0 : Convert.ToInt32(p["IntervalTypeId"])).FirstOrDefault(v => v < 0);
                // Finds the first period of the day whose attendance type has PeriodType 1. A
                // period with no matching type has DBNull there and never matches.
                var absence = day.FirstOrDefault(p => !(p["PeriodType"] is DBNull) && Convert.ToInt32(p["PeriodType"]) == 1);
                // Without such a period, the three absence columns stay unset for the day.
                if (absence != null)
                {
                    r.AbsenceAttendanceTypeID = Convert.ToInt32(absence["AttendanceTypeID"]);
                    r.AbsenceName = absence["AttName"] as string;
                    r.AbsenceColor = Convert.ToInt32(absence["AttColor"]);
                }
                // The as string cast yields null where the column is DBNull.
                r.FirstName = first["FirstName"] as string;
                r.LastName = first["LastName"] as string;
                r.TAID = first["TAID"] as string;
                r.GroupName = first["GroupName"] as string;
                // A missing group becomes 0 rather than DBNull. The group filter in
                // FillDataSetsForAllEmployees compares against this value.
                r.GroupID = first["GroupID"] is DBNull ? 0 : Convert.ToInt32(first["GroupID"]);
                IndividualDailyWorkRecord.AddIndividualDailyWorkRecordRow(r);
            }
            // Marks the built rows unchanged. A later Delete then only marks a row, and the row
            // stays until the next AcceptChanges.
            IndividualDailyWorkRecord.AcceptChanges();
        }

        /// <summary>
        /// A DsAdapter that runs the Fill query and returns its rows as a plain DataTable, whose
        /// columns are whatever the SELECT names.
        /// </summary>
        private class WorkHistoryQuery : DsAdapter
        {
            internal DataTable Read(string sql, params object[] args) => GetBy<DataTable>(sql, args);
        }

        /// <summary>
        /// Handler type for the typed row events of the daily table.
        /// </summary>
        public delegate void IndividualDailyWorkRecordRowChangeEventHandler(object sender, IndividualDailyWorkRecordRowChangeEvent e);

        /// <summary>
        /// Carries the typed row and its DataRowAction to those handlers through DsRowChangeEvent.
        /// </summary>
        public class IndividualDailyWorkRecordRowChangeEvent : DsRowChangeEvent<IndividualDailyWorkRecordRow>
        {
            public IndividualDailyWorkRecordRowChangeEvent(IndividualDailyWorkRecordRow row, DataRowAction action) : base(row, action) { }
        }

        public partial class IndividualDailyWorkRecordDataTable
        {
            /// <summary>
            /// One field for each column of the daily record. The part of each name after the
            /// column prefix matches a row property, and the sum columns also match SumColumns.
            /// </summary>
            private DataColumn columnSumaOfTimePeriod;
            private DataColumn columnSumaOfLateComing;
            private DataColumn columnSumaOfEarlyExit;
            private DataColumn columnSumaOfNightPeriod_Total;
            private DataColumn columnSumaOfNightPeriod_ToWorkTime;
            private DataColumn columnSumaOfDuty_Total;
            private DataColumn columnSumaOfDuty_ToWorkTime;
            private DataColumn columnSumaOfWorkOnDayOff_ToWorkTime;
            private DataColumn columnSumaOfSunAndHolidayPeriod_Total;
            private DataColumn columnSumaOfSunAndHolidayPeriod_ToWorkTime;
            private DataColumn columnSumaOfBreakfastPeriod_Total;
            private DataColumn columnSumaOfBreakfastPeriod_ToWorkTime;
            private DataColumn columnSumaOfUser1_Total;
            private DataColumn columnSumaOfUser1_ToWorkTime;
            private DataColumn columnSumaOfUser2_Total;
            private DataColumn columnSumaOfUser2_ToWorkTime;
            private DataColumn columnSumaOfUser3_Total;
            private DataColumn columnSumaOfUser3_ToWorkTime;
            private DataColumn columnSumaOfUser4_Total;
            private DataColumn columnSumaOfUser4_ToWorkTime;
            private DataColumn columnSumaOfUser5_Total;
            private DataColumn columnSumaOfUser5_ToWorkTime;
            private DataColumn columnSumaOfSickLeave;
            private DataColumn columnSumaOfAbsenceWithoutExcuse;
            private DataColumn columnSumaOfVacationLeave;
            private DataColumn columnSumaOfLeaveOnDemand;
            private DataColumn columnEvDate;
            private DataColumn columnEntry;
            private DataColumn columnExit;
            private DataColumn columnSumaOfCalcTimePeriod;
            private DataColumn columnSumaOfOT1_Total;
            private DataColumn columnSumaOfOT1_ToWorkTime;
            private DataColumn columnSumaOfOT2_Total;
            private DataColumn columnSumaOfOT2_ToWorkTime;
            private DataColumn columnSumaOfOT3_Total;
            private DataColumn columnSumaOfOT3_ToWorkTime;
            private DataColumn columnSumaOfOT4_Total;
            private DataColumn columnSumaOfOT4_ToWorkTime;
            private DataColumn columnSumaOfOT5_Total;
            private DataColumn columnSumaOfOT5_ToWorkTime;
            private DataColumn columnSumaOfLeaveAllowance;
            private DataColumn columnSumaOfOtherLeave;
            private DataColumn columnSumaOfWorkOnDayOff_Total;
            private DataColumn columnCommentCode;
            private DataColumn columnOvertimesTotal;
            private DataColumn columnOvertimesToWorkTime;
            private DataColumn columnFirstName;
            private DataColumn columnLastName;
            private DataColumn columnTAID;
            private DataColumn columnGroupName;
            private DataColumn columnGroupID;
            private DataColumn columnAbsenceName;
            private DataColumn columnAbsenceAttendanceTypeID;
            private DataColumn columnAbsenceColor;
            private DataColumn columnWHEmployeeID;
            /// <summary>
            /// BeginInit and EndInit wrap InitClass, so the columns and settings it defines are
            /// applied as one initialization.
            /// </summary>
            public IndividualDailyWorkRecordDataTable()
            {
                TableName = "IndividualDailyWorkRecord";
                BeginInit();
                InitClass();
                EndInit();
            }

            public event IndividualDailyWorkRecordRowChangeEventHandler IndividualDailyWorkRecordRowChanged;
            public event IndividualDailyWorkRecordRowChangeEventHandler IndividualDailyWorkRecordRowChanging;
            /// <summary>
            /// Rows.Count includes rows marked Deleted until AcceptChanges removes them.
            /// </summary>
            public int Count => Rows.Count;
            /// <summary>
            /// Casts the row at the index. It throws for an index outside 0 to Count - 1.
            /// </summary>
            public IndividualDailyWorkRecordRow this[int index] => (IndividualDailyWorkRecordRow)Rows[index];
        }

        public partial class IndividualDailyWorkRecordRow : DsRow
        {
            internal IndividualDailyWorkRecordRow(DataRowBuilder rb) : base(rb) { }
            public double SumaOfTimePeriod { get => G<double>(); set => S(value); }
            public double SumaOfLateComing { get => G<double>(); set => S(value); }
            public double SumaOfEarlyExit { get => G<double>(); set => S(value); }
            public double SumaOfNightPeriod_Total { get => G<double>(); set => S(value); }
            public double SumaOfNightPeriod_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfDuty_Total { get => G<double>(); set => S(value); }
            public double SumaOfDuty_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfWorkOnDayOff_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfSunAndHolidayPeriod_Total { get => G<double>(); set => S(value); }
            public double SumaOfSunAndHolidayPeriod_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfBreakfastPeriod_Total { get => G<double>(); set => S(value); }
            public double SumaOfBreakfastPeriod_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfUser1_Total { get => G<double>(); set => S(value); }
            public double SumaOfUser1_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfUser2_Total { get => G<double>(); set => S(value); }
            public double SumaOfUser2_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfUser3_Total { get => G<double>(); set => S(value); }
            public double SumaOfUser3_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfUser4_Total { get => G<double>(); set => S(value); }
            public double SumaOfUser4_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfUser5_Total { get => G<double>(); set => S(value); }
            public double SumaOfUser5_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfSickLeave { get => G<double>(); set => S(value); }
            public double SumaOfAbsenceWithoutExcuse { get => G<double>(); set => S(value); }
            public double SumaOfVacationLeave { get => G<double>(); set => S(value); }
            public double SumaOfLeaveOnDemand { get => G<double>(); set => S(value); }
            public DateTime EvDate { get => G<DateTime>(); set => S(value); }
            public DateTime Entry { get => G<DateTime>(); set => S(value); }
            public DateTime Exit { get => G<DateTime>(); set => S(value); }
            public double SumaOfCalcTimePeriod { get => G<double>(); set => S(value); }
            public double SumaOfOT1_Total { get => G<double>(); set => S(value); }
            public double SumaOfOT1_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT2_Total { get => G<double>(); set => S(value); }
            public double SumaOfOT2_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT3_Total { get => G<double>(); set => S(value); }
            public double SumaOfOT3_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT4_Total { get => G<double>(); set => S(value); }
            public double SumaOfOT4_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT5_Total { get => G<double>(); set => S(value); }
            public double SumaOfOT5_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfLeaveAllowance { get => G<double>(); set => S(value); }
            public double SumaOfOtherLeave { get => G<double>(); set => S(value); }
            public double SumaOfWorkOnDayOff_Total { get => G<double>(); set => S(value); }
            /// <summary>
            /// Fill sets this to the day's first negative IntervalTypeId, or to 0 when there is
            /// none.
            /// </summary>
            public int CommentCode { get => G<int>(); set => S(value); }
            public double OvertimesTotal { get => G<double>(); set => S(value); }
            public double OvertimesToWorkTime { get => G<double>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string TAID { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            /// <summary>
            /// Fill stores 0 here when the employee data has no group.
            /// </summary>
            public int GroupID { get => G<int>(); set => S(value); }
            public string AbsenceName { get => G<string>(); set => S(value); }
            public int AbsenceAttendanceTypeID { get => G<int>(); set => S(value); }
            public int AbsenceColor { get => G<int>(); set => S(value); }
            /// <summary>
            /// Fill sets AbsenceColor only on days with a PeriodType 1 period. This tests the
            /// column for DBNull before it is read.
            /// </summary>
            public bool IsAbsenceColorNull() => IsNull("AbsenceColor");
            /// <summary>
            /// The WorkHistoryEmployeeData employee ID, the first part of Fill's grouping key.
            /// </summary>
            public int WHEmployeeID { get => G<int>(); set => S(value); }
        }

        public partial class EmployeeListDataTable : DsTable<EmployeeListRow>
        {
            /// <summary>
            /// Keyed on EmployeeId, with columns named like the properties of EmployeeInfoData.
            /// </summary>
            public EmployeeListDataTable() : base("EmployeeList", "EmployeeId", "EmployeeId:int FirstName:string LastName:string GroupName:string TAID:string") { }
            public EmployeeListRow NewEmployeeListRow() => NewTypedRow();
            public void AddEmployeeListRow(EmployeeListRow row) => Rows.Add(row);
        }

        public partial class EmployeeListRow : DsRow
        {
            internal EmployeeListRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeId { get => G<int>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public string TAID { get => G<string>(); set => S(value); }
        }
    }
}
