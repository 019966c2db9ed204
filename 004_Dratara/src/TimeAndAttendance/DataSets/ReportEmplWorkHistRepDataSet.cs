// Typed DataSet ReportEmplWorkHistRepDataSet: the work-history reports' rows, computed per
// employee by CalcAttendancesDataSet and its calculation engine. The Fill* methods of the report
// types stand in the two .Designer.cs parts; this part holds the tables, the state of a fill and
// the helpers those methods share.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Xml;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ReportEmplWorkHistRepDataSet : DataSet
    {
        /// <summary>
        /// The per-employee calculation. IsNoData and HasIncompleteData read its AttendancePeriods
        /// and SumResult tables, and AddSums takes the work history from its CalculationEngine.
        /// </summary>
        private readonly CalcAttendancesDataSet _calcAttendancesDataSet = new CalcAttendancesDataSet();
        /// <summary>
        /// The employees of a fill, loaded by FillDataSet according to the filter before the report
        /// type's fill runs. FillBasicValues copies from its EmployeesRow.
        /// </summary>
        private readonly EmplViewDataSet _emplViewDataSet = new EmplViewDataSet();
        /// <summary>
        /// The period bounds, progress callback and writer are set at the start of every
        /// FillDataSet, so a fill only sees the values of its own call.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Either the caller's writer or one over _xml. It is reset to null in the finally block,
        /// so it is only valid while a fill runs.
        /// </summary>
        private XmlWriter _xmlWriter;
        /// <summary>
        /// A new builder is made for every fill, so WorkHistoryXml holds only the last fill's
        /// fragments. Before any fill it is null, and WorkHistoryXml gives an empty string.
        /// </summary>
        private StringBuilder _xml;
        private ReportWHProgressEvent _progress;

        public ReportEmplWorkHistRepDataSet()
        {
            // The three tables are added under the names that the typed properties below look up.
            DataSetName = "ReportEmplWorkHistRepDataSet";
            Tables.Add(new WorkHistoryDataTable());
            Tables.Add(new ListOfAttendanceDataTable());
            Tables.Add(new AttendanceTypesSummaryDataTable());
        }

        /// <summary>
        /// Each property finds its table by name and casts it to the type the constructor added.
        /// </summary>
        public WorkHistoryDataTable WorkHistory => (WorkHistoryDataTable)Tables["WorkHistory"];
        public ListOfAttendanceDataTable ListOfAttendance => (ListOfAttendanceDataTable)Tables["ListOfAttendance"];
        public AttendanceTypesSummaryDataTable AttendanceTypesSummary => (AttendanceTypesSummaryDataTable)Tables["AttendanceTypesSummary"];

        /// <summary>The engine's work history of each employee the last fill found data for.</summary>
        public List<TaWorkHistory> CalculatedWorkHistory { get; set; }

        /// <summary>
        /// Returns the same list object as CalculatedWorkHistory, not a copy.
        /// </summary>
        public List<TaWorkHistory> WorkHistoryList => CalculatedWorkHistory;

        /// <summary>The employeeAttendanceReport elements the last period-sums fill wrote, when no writer was given.</summary>
        public string WorkHistoryXml => _xml == null ? string.Empty : _xml.ToString();

        /// <summary>
        /// Passes no report file and no writer, the operator from MainForm.OperatorID, and
        /// hideUnreg false. With these, the days-details fill takes its operator overload and the
        /// period-sums fill keeps its XML in WorkHistoryXml.
        /// </summary>
        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupsID, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, OleDbConnection dbcon)
        {
            return FillDataSet(reportType, filter, groupsID, fromDateTime, toDateTime, objectID, progress, null, null, dbcon, Forms.MainForm.OperatorID, false);
        }

        /// <summary>
        /// Like the overload above, but the caller chooses hideUnreg.
        /// </summary>
        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupsID, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, OleDbConnection dbcon, bool hideUnreg)
        {
            return FillDataSet(reportType, filter, groupsID, fromDateTime, toDateTime, objectID, progress, null, null, dbcon, Forms.MainForm.OperatorID, hideUnreg);
        }

        /// <summary>
        /// Fills the tables for one report type with the employees the filter selects: all (or those
        /// of groupsID), the group objectID, or the employee objectID. Returns whether any employee
        /// had data. The period-sums fill also writes each employee's report to xmlWriter, or, when
        /// none is given, keeps it in WorkHistoryXml.
        /// </summary>
        public bool FillDataSet(RCPMasterReportType reportType, EmployeesReportFilter filter, List<int> groupsID, DateTime fromDateTime, DateTime toDateTime,
            int objectID, ReportWHProgressEvent progress, string reportFileName, XmlWriter xmlWriter, OleDbConnection dbcon, int opID, bool hideUnreg)
        {
            // The tables and the list are emptied first, so rows from an earlier fill never mix
            // with this one's.
            WorkHistory.Clear();
            ListOfAttendance.Clear();
            AttendanceTypesSummary.Clear();
            CalculatedWorkHistory = new List<TaWorkHistory>();
            _fromDateTime = fromDateTime;
            _toDateTime = toDateTime;
            _progress = progress;
            _xml = new StringBuilder();
            // With no caller writer, a fragment writer is made over _xml. Fragment conformance
            // accepts several top-level elements, one per employee, where document conformance
            // would reject a second root.
            _xmlWriter = xmlWriter ?? XmlWriter.Create(_xml, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment });

            // OneGroup and OneEmployee use objectID as a group or an employee ID. Every other
            // filter loads the employees of groupsID, or all employees when groupsID is null.
            switch (filter)
            {
                case EmployeesReportFilter.OneGroup:
                    _emplViewDataSet.FillViewDataSet(objectID, dbcon);
                    break;
                case EmployeesReportFilter.OneEmployee:
                    _emplViewDataSet.FillDetailsViewDataSet(objectID, dbcon);
                    break;
                default:
                    if (groupsID != null)
                        _emplViewDataSet.FillViewDataSet(groupsID, dbcon);
                    else
                        _emplViewDataSet.FillViewDataSet(dbcon);
                    break;
            }

            // The finally block flushes the writer even when a fill throws, so output written up
            // to that point is not lost.
            try
            {
                switch (reportType)
                {
                    case RCPMasterReportType.EmplWorkHistDays:
                        return FillEmplWorkHistDays(dbcon);
                    case RCPMasterReportType.EmplWorkHistDaysDetails:
                        // A report file name selects the overload that also takes the connection.
                        // Otherwise the fill works from the operator and hideUnreg alone.
                        return reportFileName == null ? FillEmplWorkHistDaysDetails(opID, hideUnreg) : FillEmplWorkHistDaysDetails(reportFileName, dbcon, opID, hideUnreg);
                    case RCPMasterReportType.EmplWorkHistDayPeriodSums:
                        return FillEmplWorkHistDayPeriodSums(dbcon, opID);
                    case RCPMasterReportType.EmplWorkHistDisagreement:
                        return FillEmplWorkHistDisagreement(dbcon, opID);
                    case RCPMasterReportType.EmplWorkHistAllSums:
                        return FillEmplWorkHistAllSums(dbcon);
                    case RCPMasterReportType.EmplHolidaysLeft:
                        return FillEmplHolidaysLeft(dbcon);
                    case RCPMasterReportType.EmplAbsencesInGivenPeriod:
                        return FillEmplWorkHistDaysDetails2(dbcon);
                    // An unknown report type fills nothing and returns false, though the employees
                    // were already loaded.
                    default:
                        return false;
                }
            }
            finally
            {
                // Flushing moves buffered output into the caller's writer or into _xml. Only a
                // writer created here is closed; the caller's writer stays open for further
                // writing.
                _xmlWriter.Flush();
                if (xmlWriter == null)
                    _xmlWriter.Close();
                _xmlWriter = null;
            }
        }

        /// <summary>
        /// Passes cancel by reference, so the callback can set it to ask the running fill to stop.
        /// With no callback, cancel keeps the value it came in with.
        /// </summary>
        private void DoProgress(int current, int count, string text, bool addToListBox, ref bool cancel)
        {
            if (_progress != null)
                _progress(current, count, text, addToListBox, ref cancel);
        }

        /// <summary>Hours and minutes, the hours running past 24: 1.02:30 gives "26:30".</summary>
        private string FormatTime(TimeSpan time)
        {
            // The sign is written separately, and the hours and minutes are made positive. For
            // minus 30 minutes, TotalHours is -0.5, which casts to 0, so the sign alone keeps the
            // result "-0:30". For minus 90 minutes it gives "-1:30".
            return string.Format("{0}{1}:{2:00}", time < TimeSpan.Zero ? "-" : "", (int)Math.Abs(time.TotalHours), Math.Abs(time.Minutes));
        }

        private bool IsNoData()
        {
            // Data counts as missing only when both the period table and the sum table are empty.
            return _calcAttendancesDataSet.AttendancePeriods.Count == 0 && _calcAttendancesDataSet.SumResult.Count == 0;
        }

        private bool HasIncompleteData()
        {
            // Returns true at the first period row with either the EnterNaError or the ExitNaError
            // bit set. An empty table gives false.
            foreach (CalcAttendancesDataSet.AttendancePeriodsRow row in _calcAttendancesDataSet.AttendancePeriods)
                if ((row.Flags & (int)(AttendanceRowFlags.EnterNaError | AttendanceRowFlags.ExitNaError)) != 0)
                    return true;
            return false;
        }

        /// <summary>Ends an employee's part: keeps the engine's work history of the employee.</summary>
        private void AddSums(EmplViewDataSet.EmployeesRow emplRow)
        {
            // Adds one entry per call, taken from the engine's state at that moment, so it must
            // run after the employee's calculation and before the next employee's.
            CalculatedWorkHistory.Add(_calcAttendancesDataSet.CalculationEngine.WorkHistory());
        }

        private void FillBasicValues(WorkHistoryRow row, EmplViewDataSet.EmployeesRow emplRow)
        {
            // EmployeeID goes through the typed setter; the other values are copied by column
            // name. The source columns FirstName and LastName map to EmployeeFirstName and
            // EmployeeLastName.
            row.EmployeeID = emplRow.EmployeeID;
            row["EmployeeTAID"] = emplRow["EmployeeTAID"];
            row["EmployeeFirstName"] = emplRow["FirstName"];
            row["EmployeeLastName"] = emplRow["LastName"];
            row["GroupName"] = emplRow["GroupName"];
        }

        /// <summary>The day of a day row, the day and time of any other row; viewAllDate gives the time on day rows too.</summary>
        private string CalcDateTime(CalcAttendancesDataSet.AttendancePeriodsRow row, bool viewAllDate)
        {
            // A row with no in-time gives an empty text before InDateTime is read.
            if (row.IsInDateTimeNull())
                return string.Empty;
            // A row counts as a day when its Tag is a TaWorkDay or its Flags equal 512 exactly.
            // This is an equality test, not a bit test, so 512 combined with other bits does not
            // count.
            bool day = (object)row.Tag is TaWorkDay || row.Flags == 512;
            // Day rows give "yyyy-MM-dd" unless viewAllDate is set. All other rows give
            // "yyyy-MM-dd HH:mm".
            return row.InDateTime.ToString(day && !viewAllDate ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm");
        }

        private string CalcAttendanceName(CalcAttendancesDataSet.AttendancePeriodsRow row, CalcAttendancesDataSet ds)
        {
            // Needs the row's AttendanceTypeID to be present in the AttendanceTypes table of ds;
            // the name is read from the row found there.
            return ds.AttendanceTypes.FindByAttendanceTypeID(row.AttendanceTypeID).Name;
        }

        private string CalcComment(CalcAttendancesDataSet.AttendancePeriodsRow row)
        {
            // A null comment becomes an empty string, matching the empty default the report tables
            // give their string columns.
            return row.IsCommentNull() ? string.Empty : row.Comment;
        }

        /// <summary>The row's flags, from which the report layout picks its icon.</summary>
        private int CalcIcon(CalcAttendancesDataSet.AttendancePeriodsRow row)
        {
            // Returns the whole flag value unchanged, not one chosen bit.
            return row.Flags;
        }

        /// <summary>The calendar and calculated work time of the employee's period, beside each row.</summary>
        private void FillWorkHistoryResultsRow(WorkHistoryRow row, CalcAttendancesDataSet.AttendancePeriodsRow apr, TimeSpan sumCalendar, TimeSpan sumCalc)
        {
            // Both sums pass through FormatTime, so totals over a day show as hours such as
            // "26:30", and negative totals keep their sign.
            row.SumCalendarWorkTime = FormatTime(sumCalendar);
            row.SumCalcWorkTime = FormatTime(sumCalc);
        }

        public class WorkHistoryDataTable : DsTable<WorkHistoryRow>
        {
            /// <summary>
            /// The third argument lists the columns as name:type pairs separated by spaces. Each
            /// name must match a WorkHistoryRow property and the names used with the row indexer,
            /// such as EmployeeTAID and GroupName.
            /// </summary>
            public WorkHistoryDataTable() : base("WorkHistory", null,
                "EmployeeID:int EmployeeTAID:string EmployeeFirstName:string EmployeeLastName:string GroupName:string InDateTime:string EventDate:DateTime " +
                "AttendanceCode:string AttendanceName:string AttendancePeriodType:int TimePeriod:string CalcTimePeriod:string Edited:bool Icon:int Comment:string " +
                "UID:string BeginHour:string EndHour:string EventTypeName:string ControlPointName:string HasError:bool Flag:int " +
                "N1_ToWorkTime:string N1_Total:string N2_ToWorkTime:string N2_Total:string N3_ToWorkTime:string N3_Total:string N4_ToWorkTime:string N4_Total:string " +
                "N5_ToWorkTime:string N5_Total:string EarlyExit:string LateComing:string NightTimePeriod_ToWorkTime:string NightTimePeriod_Total:string " +
                "SunAndHolidayPeriod_ToWorkTime:string SunAndHolidayPeriod_Total:string BreakfastPeriod_ToWorkTime:string BreakfastPeriod_Total:string " +
                "DutyHrs_ToWorkTime:string DutyHrs_Total:string WorkOnDayOffs_ToWorkTime:string WorkOnDayOffs_Total:string User1_ToWorkTime:string User1_Total:string " +
                "User2_ToWorkTime:string User2_Total:string User3_ToWorkTime:string User3_Total:string User4_ToWorkTime:string User4_Total:string " +
                "User5_ToWorkTime:string User5_Total:string LeaveAllowance:string AbsenceWithoutExcuse:string LeaveOnDemand:string OtherLeaves:string " +
                "VacationLeave:string SickLeave:string SumCalendarWorkTime:string SumCalcWorkTime:string")
            {
                // Defaults covers only string and int columns, so the two bool columns get false
                // here. EventDate, the only DateTime column, gets no default.
                Defaults(this);
                Columns["HasError"].DefaultValue = false;
                Columns["Edited"].DefaultValue = false;
            }

            /// <summary>
            /// The typed row from this method must be passed to AddWorkHistoryRow before the table
            /// contains it.
            /// </summary>
            public WorkHistoryRow NewWorkHistoryRow() => NewTypedRow();
            public void AddWorkHistoryRow(WorkHistoryRow row) => Rows.Add(row);
        }

        /// <summary>Strings read as empty and numbers as 0 until they are set, as the reports read every column.</summary>
        private static void Defaults(DataTable table)
        {
            // Only string and int columns are changed. Bool and DateTime columns keep the default
            // that their table sets, if any.
            foreach (DataColumn c in table.Columns)
                if (c.DataType == typeof(string)) c.DefaultValue = string.Empty;
                else if (c.DataType == typeof(int)) c.DefaultValue = 0;
        }

        public class WorkHistoryRow : DsRow
        {
            internal WorkHistoryRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each property here has the same name and type as its column in the specification of
            /// WorkHistoryDataTable.
            /// </summary>
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string EmployeeFirstName { get => G<string>(); set => S(value); }
            public string EmployeeLastName { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public string InDateTime { get => G<string>(); set => S(value); }
            public DateTime EventDate { get => G<DateTime>(); set => S(value); }
            public string AttendanceCode { get => G<string>(); set => S(value); }
            public string AttendanceName { get => G<string>(); set => S(value); }
            public int AttendancePeriodType { get => G<int>(); set => S(value); }
            public string TimePeriod { get => G<string>(); set => S(value); }
            public string CalcTimePeriod { get => G<string>(); set => S(value); }
            public bool Edited { get => G<bool>(); set => S(value); }
            public int Icon { get => G<int>(); set => S(value); }
            public string Comment { get => G<string>(); set => S(value); }
            public string UID { get => G<string>(); set => S(value); }
            public string BeginHour { get => G<string>(); set => S(value); }
            public string EndHour { get => G<string>(); set => S(value); }
            public string EventTypeName { get => G<string>(); set => S(value); }
            public string ControlPointName { get => G<string>(); set => S(value); }
            public bool HasError { get => G<bool>(); set => S(value); }
            public int Flag { get => G<int>(); set => S(value); }
            public string N1_ToWorkTime { get => G<string>(); set => S(value); }
            public string N1_Total { get => G<string>(); set => S(value); }
            public string N2_ToWorkTime { get => G<string>(); set => S(value); }
            public string N2_Total { get => G<string>(); set => S(value); }
            public string N3_ToWorkTime { get => G<string>(); set => S(value); }
            public string N3_Total { get => G<string>(); set => S(value); }
            public string N4_ToWorkTime { get => G<string>(); set => S(value); }
            public string N4_Total { get => G<string>(); set => S(value); }
            public string N5_ToWorkTime { get => G<string>(); set => S(value); }
            public string N5_Total { get => G<string>(); set => S(value); }
            public string EarlyExit { get => G<string>(); set => S(value); }
            public string LateComing { get => G<string>(); set => S(value); }
            public string NightTimePeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public string NightTimePeriod_Total { get => G<string>(); set => S(value); }
            public string SunAndHolidayPeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public string SunAndHolidayPeriod_Total { get => G<string>(); set => S(value); }
            public string BreakfastPeriod_ToWorkTime { get => G<string>(); set => S(value); }
            public string BreakfastPeriod_Total { get => G<string>(); set => S(value); }
            public string DutyHrs_ToWorkTime { get => G<string>(); set => S(value); }
            public string DutyHrs_Total { get => G<string>(); set => S(value); }
            public string WorkOnDayOffs_ToWorkTime { get => G<string>(); set => S(value); }
            public string WorkOnDayOffs_Total { get => G<string>(); set => S(value); }
            public string User1_ToWorkTime { get => G<string>(); set => S(value); }
            public string User1_Total { get => G<string>(); set => S(value); }
            public string User2_ToWorkTime { get => G<string>(); set => S(value); }
            public string User2_Total { get => G<string>(); set => S(value); }
            public string User3_ToWorkTime { get => G<string>(); set => S(value); }
            public string User3_Total { get => G<string>(); set => S(value); }
            public string User4_ToWorkTime { get => G<string>(); set => S(value); }
            public string User4_Total { get => G<string>(); set => S(value); }
            public string User5_ToWorkTime { get => G<string>(); set => S(value); }
            public string User5_Total { get => G<string>(); set => S(value); }
            public string LeaveAllowance { get => G<string>(); set => S(value); }
            public string AbsenceWithoutExcuse { get => G<string>(); set => S(value); }
            public string LeaveOnDemand { get => G<string>(); set => S(value); }
            public string OtherLeaves { get => G<string>(); set => S(value); }
            public string VacationLeave { get => G<string>(); set => S(value); }
            public string SickLeave { get => G<string>(); set => S(value); }
            public string SumCalendarWorkTime { get => G<string>(); set => S(value); }
            public string SumCalcWorkTime { get => G<string>(); set => S(value); }
        }

        public class ListOfAttendanceDataTable : DsTable<ListOfAttendanceRow>
        {
            /// <summary>
            /// Unlike WorkHistory, this table passes a second argument naming EmployeeID and
            /// AttendanceDate, and it does not call Defaults, so its string columns get no empty
            /// default.
            /// </summary>
            public ListOfAttendanceDataTable() : base("ListOfAttendance", "EmployeeID,AttendanceDate",
                "EmployeeID:int AttendanceDate:DateTime AttendanceDateDayOfWeek:string AttendanceStatus:string AbsenceType:string") { }

            public ListOfAttendanceRow NewListOfAttendanceRow() => NewTypedRow();
            public void AddListOfAttendanceRow(ListOfAttendanceRow row) => Rows.Add(row);
        }

        public class ListOfAttendanceRow : DsRow
        {
            internal ListOfAttendanceRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The properties follow the five columns of the ListOfAttendance specification, name
            /// for name.
            /// </summary>
            public int EmployeeID { get => G<int>(); set => S(value); }
            public DateTime AttendanceDate { get => G<DateTime>(); set => S(value); }
            public string AttendanceDateDayOfWeek { get => G<string>(); set => S(value); }
            public string AttendanceStatus { get => G<string>(); set => S(value); }
            public string AbsenceType { get => G<string>(); set => S(value); }
        }

        public class AttendanceTypesSummaryDataTable : DsTable<AttendanceTypesSummaryRow>
        {
            /// <summary>
            /// Dates and day counts are kept as strings, ready for display. This table does not
            /// call Defaults either.
            /// </summary>
            public AttendanceTypesSummaryDataTable() : base("AttendanceTypesSummary", null,
                "EmployeeID:int EmployeeTAID:string EmployeeFirstName:string EmployeeLastName:string GroupName:string AttendanceCode:string " +
                "AttendanceName:string DateTimeFrom:string DateTimeTo:string HowManyDays:string Comment:string") { }

            public AttendanceTypesSummaryRow NewAttendanceTypesSummaryRow() => NewTypedRow();
            public void AddAttendanceTypesSummaryRow(AttendanceTypesSummaryRow row) => Rows.Add(row);
        }

        public class AttendanceTypesSummaryRow : DsRow
        {
            internal AttendanceTypesSummaryRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The properties follow the eleven columns of the AttendanceTypesSummary
            /// specification, name for name.
            /// </summary>
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string EmployeeFirstName { get => G<string>(); set => S(value); }
            public string EmployeeLastName { get => G<string>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public string AttendanceCode { get => G<string>(); set => S(value); }
            public string AttendanceName { get => G<string>(); set => S(value); }
            public string DateTimeFrom { get => G<string>(); set => S(value); }
            public string DateTimeTo { get => G<string>(); set => S(value); }
            public string HowManyDays { get => G<string>(); set => S(value); }
            public string Comment { get => G<string>(); set => S(value); }
        }
    }
}
