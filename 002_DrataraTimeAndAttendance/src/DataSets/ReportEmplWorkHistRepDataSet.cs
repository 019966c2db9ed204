// Typed DataSet ReportEmplWorkHistRepDataSet: the rows of the work history reports (days, details, period sums, disagreements, all sums, leave left, absences)
// and the engine's work histories of the employees, filled for the report type by the fill methods of the class.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Xml;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ReportEmplWorkHistRepDataSet : DataSet
    {
        public ReportEmplWorkHistRepDataSet()
        {
            DataSetName = "ReportEmplWorkHistRepDataSet";
            Tables.Add(new WorkHistoryDataTable());
            Tables.Add(new ListOfAttendanceDataTable());
            Tables.Add(new AttendanceTypesSummaryDataTable());
        }

        public WorkHistoryDataTable WorkHistory => (WorkHistoryDataTable)Tables["WorkHistory"];
        public ListOfAttendanceDataTable ListOfAttendance => (ListOfAttendanceDataTable)Tables["ListOfAttendance"];
        public AttendanceTypesSummaryDataTable AttendanceTypesSummary => (AttendanceTypesSummaryDataTable)Tables["AttendanceTypesSummary"];

        private readonly CalcAttendancesDataSet _calcAttendancesDataSet = new CalcAttendancesDataSet();
        private readonly EmplViewDataSet _emplViewDataSet = new EmplViewDataSet();
        private DateTime _fromDateTime, _toDateTime;
        private XmlWriter _xmlWriter;
        private ReportWHProgressEvent _progress;

        /// <summary>The engine's work histories of the employees of the last fill.</summary>
        public List<TaWorkHistory> WorkHistoryList { get; set; }
        public List<TaWorkHistory> CalculatedWorkHistory { get => WorkHistoryList; set => WorkHistoryList = value; }

        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupIDs, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, OleDbConnection dbcon) =>
            FillDataSet(reportType, filter, groupIDs, fromDateTime, toDateTime, objectID, progress, null, null, dbcon, 0, false);

        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupIDs, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, OleDbConnection dbcon, bool hideUnregistered) =>
            FillDataSet(reportType, filter, groupIDs, fromDateTime, toDateTime, objectID, progress, null, null, dbcon, 0, hideUnregistered);

        /// <summary>Fills the report of the type for the employees of the filter (all or those of the groups, one group, or one
        /// employee) between the dates; false when no employee had data. The details report is also written to reportFile
        /// (by default WorkHistory_DaysDetails.txt on the desktop), the period sums also to xmlWriter.</summary>
        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupIDs, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, string reportFile, XmlWriter xmlWriter, OleDbConnection dbcon, int operatorID, bool hideUnregistered)
        {
            _fromDateTime = fromDateTime;
            _toDateTime = toDateTime;
            _progress = progress;
            _xmlWriter = xmlWriter;
            WorkHistory.Clear();
            _emplViewDataSet.Employees.Clear();
            _calcAttendancesDataSet.WorkHistoryList = null;
            if (filter == EmployeesReportFilter.OneEmployee)
                _emplViewDataSet.FillDetailsViewDataSet(objectID, dbcon);
            else if (filter == EmployeesReportFilter.OneGroup)
                _emplViewDataSet.FillViewDataSet(objectID, dbcon);
            else if (groupIDs != null)
                _emplViewDataSet.FillViewDataSet(groupIDs, dbcon);
            else
                _emplViewDataSet.FillViewDataSet(dbcon);
            bool found;
            switch (reportType)
            {
                case RCPMasterReportType.EmplWorkHistDays: found = FillEmplWorkHistDays(dbcon); break;
                case RCPMasterReportType.EmplWorkHistDaysDetails:
                    found = FillEmplWorkHistDaysDetails(reportFile ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "WorkHistory_DaysDetails.txt"),
                        dbcon, operatorID, hideUnregistered);
                    break;
                case RCPMasterReportType.EmplWorkHistDayPeriodSums: found = FillEmplWorkHistDayPeriodSums(dbcon, operatorID); break;
                case RCPMasterReportType.EmplWorkHistDisagreement: found = FillEmplWorkHistDisagreement(dbcon, operatorID); break;
                case RCPMasterReportType.EmplWorkHistAllSums: found = FillEmplWorkHistAllSums(dbcon); break;
                case RCPMasterReportType.EmplHolidaysLeft: found = FillEmplHolidaysLeft(dbcon); break;
                case RCPMasterReportType.EmplAbsencesInGivenPeriod: found = FillEmplWorkHistDaysDetails2(dbcon); break;
                default: found = false; break;
            }
            WorkHistoryList = _calcAttendancesDataSet.WorkHistoryList;
            return found;
        }

        private void DoProgress(int current, int count, string text, bool addToListBox, ref bool cancel) => _progress?.Invoke(current, count, text, addToListBox, ref cancel);

        /// <summary>Hours (over 24 as they come) and minutes, "???" for an unknown time.</summary>
        private string FormatTime(TimeSpan ts) => ts == TimeSpan.MinValue ? "???" : string.Format("{0}:{1:00}", (int)ts.TotalHours, Math.Abs(ts.Minutes));

        private bool IsNoData() => _calcAttendancesDataSet.AttendancePeriods.Count == 0 && _calcAttendancesDataSet.SumResult.Count == 0;

        /// <summary>Whether a day of the employee lacks an entry, an exit or a day definition.</summary>
        private bool HasIncompleteData() => _calcAttendancesDataSet.AttendancePeriods.Cast<CalcAttendancesDataSet.AttendancePeriodsRow>()
            .Any(r => (r.Flags & (int)(AttendanceRowFlags.EnterNaError | AttendanceRowFlags.ExitNaError | AttendanceRowFlags.DayDefNaError)) != 0);

        private void FillBasicValues(WorkHistoryRow r, EmplViewDataSet.EmployeesRow e)
        {
            r.EmployeeID = e.EmployeeID;
            r.EmployeeTAID = e.EmployeeTAID;
            r.EmployeeFirstName = e.FirstName;
            r.EmployeeLastName = e.LastName;
            r.GroupName = e["GroupName"] as string;
        }

        /// <summary>The employee's total row (Flag 1): the calendar's and the accounted work time of the period.</summary>
        private void AddSums(EmplViewDataSet.EmployeesRow e)
        {
            var r = WorkHistory.NewWorkHistoryRow();
            FillBasicValues(r, e);
            r.Flag = 1;
            var sums = _calcAttendancesDataSet.GlobalSums;
            r.TimePeriod = FormatTime(sums.SumCalendarWorkTime);
            r.CalcTimePeriod = FormatTime(sums.SumCalcWorkTime);
            r.NightTimePeriod_ToWorkTime = FormatTime(sums.SumNightTime_ToWorkTime);
            r.SunAndHolidayPeriod_Total = FormatTime(sums.SumSunAndHolidays_Total);
            r.SunAndHolidayPeriod_ToWorkTime = FormatTime(sums.SumSunAndHolidays_ToWorkTime);
            WorkHistory.AddWorkHistoryRow(r);
        }

        private static bool IsDayRow(CalcAttendancesDataSet.AttendancePeriodsRow r) => (r.Flags & (int)AttendanceRowFlags.DaySumRow) != 0;

        /// <summary>A day row shows its date; any other row its time, or date and time when viewAllDate is set.</summary>
        private string CalcDateTime(CalcAttendancesDataSet.AttendancePeriodsRow r, bool viewAllDate) =>
            r.IsInDateTimeNull() ? string.Empty : r.InDateTime.ToString(IsDayRow(r) ? "d" : viewAllDate ? "g" : "t");

        private string CalcAttendanceName(CalcAttendancesDataSet.AttendancePeriodsRow r, CalcAttendancesDataSet ds)
        {
            if (!r.IsAttendanceNameNull() || IsDayRow(r) || r.IsAttendanceTypeIDNull()) return r.IsAttendanceNameNull() ? string.Empty : r.AttendanceName;
            var t = ds.AttendanceTypes.FindByAttendanceTypeID(r.AttendanceTypeID);
            return t == null ? string.Empty : t.Name;
        }

        private string CalcComment(CalcAttendancesDataSet.AttendancePeriodsRow r) => r.IsCommentNull() ? string.Empty : r.Comment;

        /// <summary>0 for a row in order, 1 for a missing entry, exit or day definition, 2 for an edited event.</summary>
        private int CalcIcon(CalcAttendancesDataSet.AttendancePeriodsRow r) =>
            (r.Flags & (int)(AttendanceRowFlags.EnterNaError | AttendanceRowFlags.ExitNaError | AttendanceRowFlags.DayDefNaError)) != 0 ? 1
            : !r.IsInEditedNull() && r.InEdited ? 2 : 0;

        /// <summary>The period's sums of the overtimes, night, Sunday and holiday, duty and day-off work, as the stored work
        /// history keeps them.</summary>
        private void FillWorkHistoryResultsRow(WorkHistoryRow r, CalcAttendancesDataSet.AttendancePeriodsRow a, TimeSpan sumCalendar, TimeSpan sumCalc)
        {
            if (!a.IsNightPeriod_TotalNull()) r.NightTimePeriod_Total = FormatTime(a.NightPeriod_Total);
            if (!a.IsSunAndHolidayPeriod_TotalNull()) r.SunAndHolidayPeriod_Total = FormatTime(a.SunAndHolidayPeriod_Total);
            if (!a.IsLateComingNull()) r.LateComing = FormatTime(a.LateComing);
            if (!a.IsEarlierExitNull()) r.EarlyExit = FormatTime(a.EarlierExit);
        }


        public partial class WorkHistoryDataTable : DsTable<WorkHistoryRow>
        {
            public WorkHistoryDataTable() : base("WorkHistory", null,
                "EmployeeID:int EmployeeTAID:string EmployeeFirstName:string EmployeeLastName:string GroupName:string Flag:int:0 HasError:bool:False Edited:bool:False InDateTime:string EventDate:DateTime BeginHour:string EndHour:string AttendanceCode:string AttendanceName:string AttendancePeriodType:int TimePeriod:string CalcTimePeriod:string Comment:string Icon:int UID:string EventTypeName:string ControlPointName:string SunAndHolidayPeriod_Total:string SunAndHolidayPeriod_ToWorkTime:string NightTimePeriod_Total:string NightTimePeriod_ToWorkTime:string LateComing:string EarlyExit:string N1_Total:string N1_ToWorkTime:string N2_Total:string N2_ToWorkTime:string N3_Total:string N3_ToWorkTime:string N4_Total:string N4_ToWorkTime:string N5_Total:string N5_ToWorkTime:string BreakfastPeriod_Total:string BreakfastPeriod_ToWorkTime:string DutyHrs_Total:string DutyHrs_ToWorkTime:string WorkOnDayOffs_Total:string WorkOnDayOffs_ToWorkTime:string User1_Total:string User1_ToWorkTime:string User2_Total:string User2_ToWorkTime:string User3_Total:string User3_ToWorkTime:string User4_Total:string User4_ToWorkTime:string User5_Total:string User5_ToWorkTime:string LeaveAllowance:string AbsenceWithoutExcuse:string LeaveOnDemand:string OtherLeaves:string VacationLeave:string SickLeave:string") { }
            public DataColumn FlagColumn => Col();
            public WorkHistoryRow NewWorkHistoryRow() => NewTypedRow();
            public void AddWorkHistoryRow(WorkHistoryRow row) => Rows.Add(row);
        }

        public partial class WorkHistoryRow : DsRow
        {
            internal WorkHistoryRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string EmployeeFirstName { get => G<string>(); set => S(value); }
            public string EmployeeLastName { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public int Flag { get => G<int>(); set => S(value); }
            public bool HasError { get => G<bool>(); set => S(value); }
            public bool Edited { get => G<bool>(); set => S(value); }
            public string InDateTime { get => G<string>(); set => S(value); }
            public bool IsInDateTimeNull() => IsNull("InDateTime");
            public DateTime EventDate { get => G<DateTime>(); set => S(value); }
            public string BeginHour { get => G<string>(); set => S(value); }
            public bool IsBeginHourNull() => IsNull("BeginHour");
            public string EndHour { get => G<string>(); set => S(value); }
            public string AttendanceCode { get => G<string>(); set => S(value); }
            public bool IsAttendanceCodeNull() => IsNull("AttendanceCode");
            public string AttendanceName { get => G<string>(); set => S(value); }
            public bool IsAttendanceNameNull() => IsNull("AttendanceName");
            public int AttendancePeriodType { get => G<int>(); set => S(value); }
            public bool IsAttendancePeriodTypeNull() => IsNull("AttendancePeriodType");
            public string TimePeriod { get => G<string>(); set => S(value); }
            public bool IsTimePeriodNull() => IsNull("TimePeriod");
            public void SetTimePeriodNull() => SetNull("TimePeriod");
            public string CalcTimePeriod { get => G<string>(); set => S(value); }
            public bool IsCalcTimePeriodNull() => IsNull("CalcTimePeriod");
            public void SetCalcTimePeriodNull() => SetNull("CalcTimePeriod");
            public string Comment { get => G<string>(); set => S(value); }
            public bool IsCommentNull() => IsNull("Comment");
            public int Icon { get => G<int>(); set => S(value); }
            public string UID { get => G<string>(); set => S(value); }
            public string EventTypeName { get => G<string>(); set => S(value); }
            public string ControlPointName { get => G<string>(); set => S(value); }
            public bool IsControlPointNameNull() => IsNull("ControlPointName");
            public string SunAndHolidayPeriod_Total { get => G<string>(); set => S(value); }
            public bool IsSunAndHolidayPeriod_TotalNull() => IsNull("SunAndHolidayPeriod_Total");
            public string SunAndHolidayPeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsSunAndHolidayPeriod_ToWorkTimeNull() => IsNull("SunAndHolidayPeriod_ToWorkTime");
            public void SetSunAndHolidayPeriod_ToWorkTimeNull() => SetNull("SunAndHolidayPeriod_ToWorkTime");
            public string NightTimePeriod_Total { get => G<string>(); set => S(value); }
            public string NightTimePeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsNightTimePeriod_ToWorkTimeNull() => IsNull("NightTimePeriod_ToWorkTime");
            public void SetNightTimePeriod_ToWorkTimeNull() => SetNull("NightTimePeriod_ToWorkTime");
            public string LateComing { get => G<string>(); set => S(value); }
            public bool IsLateComingNull() => IsNull("LateComing");
            public string EarlyExit { get => G<string>(); set => S(value); }
            public string N1_Total { get => G<string>(); set => S(value); }
            public string N1_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsN1_ToWorkTimeNull() => IsNull("N1_ToWorkTime");
            public string N2_Total { get => G<string>(); set => S(value); }
            public string N2_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsN2_ToWorkTimeNull() => IsNull("N2_ToWorkTime");
            public string N3_Total { get => G<string>(); set => S(value); }
            public string N3_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsN3_ToWorkTimeNull() => IsNull("N3_ToWorkTime");
            public string N4_Total { get => G<string>(); set => S(value); }
            public string N4_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsN4_ToWorkTimeNull() => IsNull("N4_ToWorkTime");
            public string N5_Total { get => G<string>(); set => S(value); }
            public string N5_ToWorkTime { get => G<string>(); set => S(value); }
            public bool IsN5_ToWorkTimeNull() => IsNull("N5_ToWorkTime");
            public string BreakfastPeriod_Total { get => G<string>(); set => S(value); }
            public string BreakfastPeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public string DutyHrs_Total { get => G<string>(); set => S(value); }
            public string DutyHrs_ToWorkTime { get => G<string>(); set => S(value); }
            public string WorkOnDayOffs_Total { get => G<string>(); set => S(value); }
            public string WorkOnDayOffs_ToWorkTime { get => G<string>(); set => S(value); }
            public string User1_Total { get => G<string>(); set => S(value); }
            public string User1_ToWorkTime { get => G<string>(); set => S(value); }
            public string User2_Total { get => G<string>(); set => S(value); }
            public string User2_ToWorkTime { get => G<string>(); set => S(value); }
            public string User3_Total { get => G<string>(); set => S(value); }
            public string User3_ToWorkTime { get => G<string>(); set => S(value); }
            public string User4_Total { get => G<string>(); set => S(value); }
            public string User4_ToWorkTime { get => G<string>(); set => S(value); }
            public string User5_Total { get => G<string>(); set => S(value); }
            public string User5_ToWorkTime { get => G<string>(); set => S(value); }
            public string LeaveAllowance { get => G<string>(); set => S(value); }
            public string AbsenceWithoutExcuse { get => G<string>(); set => S(value); }
            public string LeaveOnDemand { get => G<string>(); set => S(value); }
            public string OtherLeaves { get => G<string>(); set => S(value); }
            public string VacationLeave { get => G<string>(); set => S(value); }
            public string SickLeave { get => G<string>(); set => S(value); }
        }

        public partial class ListOfAttendanceDataTable : DsTable<ListOfAttendanceRow>
        {
            public ListOfAttendanceDataTable() : base("ListOfAttendance", null,
                "EmployeeID:int AttendanceDate:DateTime AttendanceDateDayOfWeek:string AttendanceStatus:string AbsenceType:string") { }
            public ListOfAttendanceRow NewListOfAttendanceRow() => NewTypedRow();
            public void AddListOfAttendanceRow(ListOfAttendanceRow row) => Rows.Add(row);
        }

        public partial class ListOfAttendanceRow : DsRow
        {
            internal ListOfAttendanceRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public DateTime AttendanceDate { get => G<DateTime>(); set => S(value); }
            public string AttendanceDateDayOfWeek { get => G<string>(); set => S(value); }
            public string AttendanceStatus { get => G<string>(); set => S(value); }
            public string AbsenceType { get => G<string>(); set => S(value); }
        }

        public partial class AttendanceTypesSummaryDataTable : DsTable<AttendanceTypesSummaryRow>
        {
            public AttendanceTypesSummaryDataTable() : base("AttendanceTypesSummary", null,
                "EmployeeID:int EmployeeTAID:string EmployeeFirstName:string EmployeeLastName:string GroupName:string AttendanceCode:string AttendanceName:string DateTimeFrom:string DateTimeTo:string HowManyDays:string Comment:string") { }
            public AttendanceTypesSummaryRow NewAttendanceTypesSummaryRow() => NewTypedRow();
            public void AddAttendanceTypesSummaryRow(AttendanceTypesSummaryRow row) => Rows.Add(row);
        }

        public partial class AttendanceTypesSummaryRow : DsRow
        {
            internal AttendanceTypesSummaryRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string EmployeeFirstName { get => G<string>(); set => S(value); }
            public string EmployeeLastName { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public string AttendanceCode { get => G<string>(); set => S(value); }
            public bool IsAttendanceCodeNull() => IsNull("AttendanceCode");
            public string AttendanceName { get => G<string>(); set => S(value); }
            public bool IsAttendanceNameNull() => IsNull("AttendanceName");
            public string DateTimeFrom { get => G<string>(); set => S(value); }
            public string DateTimeTo { get => G<string>(); set => S(value); }
            public string HowManyDays { get => G<string>(); set => S(value); }
            public string Comment { get => G<string>(); set => S(value); }
            public bool IsCommentNull() => IsNull("Comment");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>The stored work history (WorkHistory_Results) the reports regenerate.</summary>
    public static class WorkHistoryResults
    {
        public static TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter GetWHRTableAdapter(System.Data.OleDb.OleDbConnection dbcon) =>
            new TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter { Connection = dbcon };
    }
}

namespace Dratara.TimeAndAttendance.TA.WorkHistoryDataSetTableAdapters
{
    using Dratara.TimeAndAttendance.DataSets;

    public class WHRTableAdapter : DsAdapter
    {
        /// <summary>Removes the operator's stored work history.</summary>
        public int DeleteAll(int operatorID) => Exec("DELETE FROM WorkHistory_Results WHERE OperatorID = ?", operatorID);
    }
}
