// Typed DataSet WorkHistory_Results: the stored work history (WorkHistory_Results) summed by employee, with its group names and its period (WorkHistoryMetric).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class WorkHistory_Results : DataSet
    {
        /// <summary>
        /// Builds the set with its three tables, which have no relations in the DataSet; the
        /// GroupID shared by the first two tables is matched only in code.
        /// </summary>
        public WorkHistory_Results()
        {
            DataSetName = "WorkHistory_Results";
            Tables.Add(new WorkHistoryAggregatedByEmployeesDataTable());
            Tables.Add(new WorkHistoryTxt_GroupNamesDataTable());
            Tables.Add(new WorkHistoryMetricDataTable());
        }

        /// <summary>
        /// The three accessors find their tables by the names the table constructors give them.
        /// </summary>
        public WorkHistoryAggregatedByEmployeesDataTable WorkHistoryAggregatedByEmployees => (WorkHistoryAggregatedByEmployeesDataTable)Tables["WorkHistoryAggregatedByEmployees"];
        public WorkHistoryTxt_GroupNamesDataTable WorkHistoryTxt_GroupNames => (WorkHistoryTxt_GroupNamesDataTable)Tables["WorkHistoryTxt_GroupNames"];
        public WorkHistoryMetricDataTable WorkHistoryMetric => (WorkHistoryMetricDataTable)Tables["WorkHistoryMetric"];
        /// <summary>
        /// The adapter runs on the caller's connection, opens it when needed and leaves it open.
        /// </summary>
        public static WorkHistory_ResultsTableAdapters.WorkHistoryAggregatedByEmployeesTableAdapter GetWorkHistoryAggregatedByEmployeesTableAdapter(OleDbConnection dbcon) => new WorkHistory_ResultsTableAdapters.WorkHistoryAggregatedByEmployeesTableAdapter { Connection = dbcon };

        /// <summary>The operator's stored work history period and group names.</summary>
        public void FillDataSet(OleDbConnection dbcon, int operatorID)
        {
            // The metric rows come newest first and all of them are kept, as that table has no
            // key; the group names come sorted by GroupName.
            var ta = GetWorkHistoryAggregatedByEmployeesTableAdapter(dbcon);
            ta.FillMetric(WorkHistoryMetric, operatorID);
            ta.FillGroupNames(WorkHistoryTxt_GroupNames, operatorID);
        }

        /// <summary>The operator's stored work history summed by employee, of the employees of the group rows (GroupUniqueId of
        /// WorkHistoryTxt_GroupNames, which FillDataSet reads); the balance is the time accounted for less the calendar's work time.</summary>
        public void FillViewDataSet(List<int> groupIDs, OleDbConnection dbcon, int operatorID)
        {
            // FillBy leaves each row Unchanged; the computed values set below mark the rows
            // Modified until the closing AcceptChanges.
            GetWorkHistoryAggregatedByEmployeesTableAdapter(dbcon).Fill(WorkHistoryAggregatedByEmployees, operatorID);
            // Select() returns an array of the rows, so deleting rows inside the loop does not
            // disturb the iteration.
            foreach (WorkHistoryAggregatedByEmployeesRow r in WorkHistoryAggregatedByEmployees.Select())
            {
                // With a group list, a row stays only when its GroupID is not empty and some group
                // name row with that GroupID has its GroupUniqueId in the list: groupIDs {5} keeps
                // GroupID 2 only if a name row holds GroupID 2 and GroupUniqueId 5. A null list
                // keeps every row, and an empty list removes them all.
                if (groupIDs != null && !(r["GroupID"] is int g && WorkHistoryTxt_GroupNames.Any(n => n.GroupID == g && groupIDs.Contains(n.GroupUniqueId)))) { r.Delete(); continue; }
                // Adds the five overtime columns of one kind, counting an empty one as 0: with OT1
                // 2.5, OT2 empty, OT3 1.0 and OT4 and OT5 empty, the Total sum is 3.5.
                double Sum(string f) => Enumerable.Range(1, 5).Sum(i => r["SumaOfOT" + i + f] is double d ? d : 0);
                r.Overtimes_Total = Sum("Total");
                r.Overtimes_ToWorkTime = Sum("ToWorkTime");
                // An empty sum counts as 0: SumCalcWorkTime 150 and SumCalendarWorkTime 160 give a
                // balance of -10.
                r.Balance = (r["SumCalcWorkTime"] is double c ? c : 0) - (r["SumCalendarWorkTime"] is double w ? w : 0);
            }
            // Drops the deleted rows and marks the rest Unchanged, so the computed columns read as
            // loaded data.
            WorkHistoryAggregatedByEmployees.AcceptChanges();
        }


        public partial class WorkHistoryAggregatedByEmployeesDataTable : DsTable<WorkHistoryAggregatedByEmployeesRow>
        {
            /// <summary>
            /// Balance, Overtimes_Total and Overtimes_ToWorkTime are not in the Fill query and stay
            /// empty until FillViewDataSet computes them; every column after them is a sum from the
            /// query. WHEmployeeID is the key.
            /// </summary>
            public WorkHistoryAggregatedByEmployeesDataTable() : base("WorkHistoryAggregatedByEmployees", "WHEmployeeID",
                "WHEmployeeID:int LastName:string FirstName:string TAID:string GroupID:int GroupName:string Balance:double Overtimes_Total:double Overtimes_ToWorkTime:double SumCalendarWorkTime:double SumCalcWorkTime:double SumaOfTimePeriod:double SumaOfOT1Total:double SumaOfOT1ToWorkTime:double SumaOfOT2Total:double SumaOfOT2ToWorkTime:double SumaOfOT3Total:double SumaOfOT3ToWorkTime:double SumaOfOT4Total:double SumaOfOT4ToWorkTime:double SumaOfOT5Total:double SumaOfOT5ToWorkTime:double SumaOfLateComing:double SumaOfEarlyExit:double SumaOfNightPeriod_Total:double SumaOfNightPeriod_ToWorkTime:double SumaOfDuty_Total:double SumaOfDuty_ToWorkTime:double SumaOfWorkOnDayOff_Total:double SumaOfWorkOnDayOff_ToWorkTime:double SumaOfSunAndHolidayPeriod_Total:double SumaOfSunAndHolidayPeriod_ToWorkTime:double SumaOfBreakfastPeriod_Total:double SumaOfBreakfastPeriod_ToWorkTime:double SumaOfUser1_Total:double SumaOfUser1_ToWorkTime:double SumaOfUser2_Total:double SumaOfUser2_ToWorkTime:double SumaOfUser3_Total:double SumaOfUser3_ToWorkTime:double SumaOfUser4_Total:double SumaOfUser4_ToWorkTime:double SumaOfUser5_Total:double SumaOfUser5_ToWorkTime:double SumaOfSickLeave:double SumaOfAbsenceWithoutExcuse:double SumaOfVacationLeave:double SumaOfLeaveOnDemand:double") { }
        }

        public partial class WorkHistoryAggregatedByEmployeesRow : DsRow
        {
            internal WorkHistoryAggregatedByEmployeesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Getters throw StrongTypingException on an empty column: GroupName is empty for an
            /// employee whose group has no name row, and a SUM over NULL values only is empty.
            /// </summary>
            public int WHEmployeeID { get => G<int>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string TAID { get => G<string>(); set => S(value); }
            /// <summary>
            /// GroupID may be empty, which is why FillViewDataSet reads it through the row indexer
            /// and not through this getter.
            /// </summary>
            public int GroupID { get => G<int>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            /// <summary>
            /// Balance and the two overtime totals are set only by FillViewDataSet; read before
            /// that, they throw.
            /// </summary>
            public double Balance { get => G<double>(); set => S(value); }
            public double Overtimes_Total { get => G<double>(); set => S(value); }
            public double Overtimes_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumCalendarWorkTime { get => G<double>(); set => S(value); }
            public double SumCalcWorkTime { get => G<double>(); set => S(value); }
            /// <summary>
            /// SumaOfTimePeriod is the summed TimePeriod divided by 60 in the query, so a sum of
            /// 480 gives 8.0.
            /// </summary>
            public double SumaOfTimePeriod { get => G<double>(); set => S(value); }
            /// <summary>
            /// The OT1 to OT5 Total and ToWorkTime pairs are the columns that FillViewDataSet adds
            /// into Overtimes_Total and Overtimes_ToWorkTime.
            /// </summary>
            public double SumaOfOT1Total { get => G<double>(); set => S(value); }
            public double SumaOfOT1ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT2Total { get => G<double>(); set => S(value); }
            public double SumaOfOT2ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT3Total { get => G<double>(); set => S(value); }
            public double SumaOfOT3ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT4Total { get => G<double>(); set => S(value); }
            public double SumaOfOT4ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfOT5Total { get => G<double>(); set => S(value); }
            public double SumaOfOT5ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfLateComing { get => G<double>(); set => S(value); }
            public double SumaOfEarlyExit { get => G<double>(); set => S(value); }
            public double SumaOfNightPeriod_Total { get => G<double>(); set => S(value); }
            public double SumaOfNightPeriod_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfDuty_Total { get => G<double>(); set => S(value); }
            public double SumaOfDuty_ToWorkTime { get => G<double>(); set => S(value); }
            public double SumaOfWorkOnDayOff_Total { get => G<double>(); set => S(value); }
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
        }

        public partial class WorkHistoryTxt_GroupNamesDataTable : DsTable<WorkHistoryTxt_GroupNamesRow>
        {
            /// <summary>
            /// With no key, rows are only appended; FillViewDataSet searches this table by GroupID
            /// and reads GroupUniqueId from it.
            /// </summary>
            public WorkHistoryTxt_GroupNamesDataTable() : base("WorkHistoryTxt_GroupNames", null,
                "GroupUniqueId:int GroupID:int GroupName:string OperatorID:int GRArchiveAutonumer:int") { }
        }

        public partial class WorkHistoryTxt_GroupNamesRow : DsRow
        {
            internal WorkHistoryTxt_GroupNamesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// GroupUniqueId is the value matched against the group list passed to FillViewDataSet,
            /// while GroupID is the value shared with the aggregated rows.
            /// </summary>
            public int GroupUniqueId { get => G<int>(); set => S(value); }
            public int GroupID { get => G<int>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
            public int GRArchiveAutonumer { get => G<int>(); set => S(value); }
        }

        public partial class WorkHistoryMetricDataTable : DsTable<WorkHistoryMetricRow>
        {
            /// <summary>
            /// With no key and rows loaded newest GenerationDate first, the first row after
            /// FillMetric is the latest stored period.
            /// </summary>
            public WorkHistoryMetricDataTable() : base("WorkHistoryMetric", null,
                "WorkHistoryMetricId:int BeginDate:DateTime EndDate:DateTime GenerationDate:DateTime GroupIds:string OperatorName:string DatabasePath:string IsExternal:bool OperatorID:int") { }
        }

        public partial class WorkHistoryMetricRow : DsRow
        {
            internal WorkHistoryMetricRow(DataRowBuilder rb) : base(rb) { }
            public int WorkHistoryMetricId { get => G<int>(); set => S(value); }
            /// <summary>
            /// BeginDate and EndDate bound the stored period; GenerationDate sets the order of the
            /// rows.
            /// </summary>
            public DateTime BeginDate { get => G<DateTime>(); set => S(value); }
            public DateTime EndDate { get => G<DateTime>(); set => S(value); }
            public DateTime GenerationDate { get => G<DateTime>(); set => S(value); }
            public string GroupIds { get => G<string>(); set => S(value); }
            public string OperatorName { get => G<string>(); set => S(value); }
            public string DatabasePath { get => G<string>(); set => S(value); }
            public bool IsExternal { get => G<bool>(); set => S(value); }
            public int OperatorID { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.WorkHistory_ResultsTableAdapters
{
    using DS = WorkHistory_Results;

    public class WorkHistoryAggregatedByEmployeesTableAdapter : DsAdapter
    {
        /// <summary>
        /// Joins each stored result row to its employee and, by LEFT JOIN, to the operator's group
        /// name, then sums per employee. An employee without result rows does not appear, and one
        /// without a group name row still appears with an empty GroupName. Only data of the given
        /// operator is read, and because FillBy loads by WHEmployeeID, a second result row for the
        /// same employee overwrites the first.
        /// </summary>
        public int Fill(DS.WorkHistoryAggregatedByEmployeesDataTable dataTable, int operatorID) =>
            FillBy(dataTable, "SELECT d.WHEmployeeID, d.LastName, d.FirstName, d.TAID, d.GroupID, g.GroupName, " +
            "SUM(r.SumCalendarWorkTime) AS SumCalendarWorkTime, SUM(r.SumCalcWorkTime) AS SumCalcWorkTime, SUM(r.TimePeriod) / 60.0 AS SumaOfTimePeriod, SUM(r.OT1_Total) AS SumaOfOT1Total, SUM(r.OT1_ToWorkTime) AS SumaOfOT1ToWorkTime, " +
            "SUM(r.OT2_Total) AS SumaOfOT2Total, SUM(r.OT2_ToWorkTime) AS SumaOfOT2ToWorkTime, SUM(r.OT3_Total) AS SumaOfOT3Total, SUM(r.OT3_ToWorkTime) AS SumaOfOT3ToWorkTime, SUM(r.OT4_Total) AS SumaOfOT4Total, " +
            "SUM(r.OT4_ToWorkTime) AS SumaOfOT4ToWorkTime, SUM(r.OT5_Total) AS SumaOfOT5Total, SUM(r.OT5_ToWorkTime) AS SumaOfOT5ToWorkTime, SUM(r.LateComing) AS SumaOfLateComing, SUM(r.EarlyExit) AS SumaOfEarlyExit, " +
            "SUM(r.NightPeriod_Total) AS SumaOfNightPeriod_Total, SUM(r.NightPeriod_ToWorkTime) AS SumaOfNightPeriod_ToWorkTime, SUM(r.Duty_Total) AS SumaOfDuty_Total, SUM(r.Duty_ToWorkTime) AS SumaOfDuty_ToWorkTime, SUM(r.WorkOnDayOff_Total) AS SumaOfWorkOnDayOff_Total, " +
            "SUM(r.WorkOnDayOff_ToWorkTime) AS SumaOfWorkOnDayOff_ToWorkTime, SUM(r.SunAndHolidayPeriod_Total) AS SumaOfSunAndHolidayPeriod_Total, SUM(r.SunAndHolidayPeriod_ToWorkTime) AS SumaOfSunAndHolidayPeriod_ToWorkTime, SUM(r.BreakfastPeriod_Total) AS SumaOfBreakfastPeriod_Total, SUM(r.BreakfastPeriod_ToWorkTime) AS SumaOfBreakfastPeriod_ToWorkTime, " +
            "SUM(r.User1_Total) AS SumaOfUser1_Total, SUM(r.User1_ToWorkTime) AS SumaOfUser1_ToWorkTime, SUM(r.User2_Total) AS SumaOfUser2_Total, SUM(r.User2_ToWorkTime) AS SumaOfUser2_ToWorkTime, SUM(r.User3_Total) AS SumaOfUser3_Total, " +
            "SUM(r.User3_ToWorkTime) AS SumaOfUser3_ToWorkTime, SUM(r.User4_Total) AS SumaOfUser4_Total, SUM(r.User4_ToWorkTime) AS SumaOfUser4_ToWorkTime, SUM(r.User5_Total) AS SumaOfUser5_Total, SUM(r.User5_ToWorkTime) AS SumaOfUser5_ToWorkTime, " +
            "SUM(r.SickLeave) AS SumaOfSickLeave, SUM(r.AbsenceWithoutExcuse) AS SumaOfAbsenceWithoutExcuse, SUM(r.VacationLeave) AS SumaOfVacationLeave, SUM(r.LeaveOnDemand) AS SumaOfLeaveOnDemand " +
            "FROM (WorkHistory_Results r INNER JOIN WorkHistoryEmployeeData d ON r.EmployeeID = d.WHEmployeeID) LEFT JOIN WorkHistoryTxt_GroupNames g " +
            "ON d.GroupID = g.GroupID AND d.OperatorId = g.OperatorID WHERE d.OperatorId = ? " +
            "GROUP BY d.WHEmployeeID, d.LastName, d.FirstName, d.TAID, d.GroupID, g.GroupName ORDER BY d.LastName, d.FirstName", operatorID);

        /// <summary>
        /// All group names of the operator, sorted by name.
        /// </summary>
        public int FillGroupNames(DS.WorkHistoryTxt_GroupNamesDataTable dataTable, int operatorID) =>
            FillBy(dataTable, "SELECT * FROM WorkHistoryTxt_GroupNames WHERE OperatorID = ? ORDER BY GroupName", operatorID);

        /// <summary>
        /// All stored periods of the operator, newest generation first.
        /// </summary>
        public int FillMetric(DS.WorkHistoryMetricDataTable dataTable, int operatorID) =>
            FillBy(dataTable, "SELECT * FROM WorkHistoryMetric WHERE OperatorID = ? ORDER BY GenerationDate DESC", operatorID);
    }
}
