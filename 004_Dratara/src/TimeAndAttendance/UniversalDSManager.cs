/*
 * Builds a per-operator snapshot of calculated attendance for a set of groups and employees, and
 * moves such snapshots in and out of XML. GenerateUnivDS deletes the operator's rows in five
 * tables and writes a metric row, the group names and the custom field names. It then writes, for
 * each employee, an employee row and any result rows, and finally exports each table to its own
 * file. ImportDataSourceFromExternalFile reads five such files back and reinserts their rows under
 * the operator, giving employees new keys and repointing the results at them. Both methods open
 * the shared connection only if it is closed, and close it only in that case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance
{
    /// <summary>An employee of a group the universal data source is made for.</summary>
    public class EmployeeData
    {
        public EmployeeData(int employeeID, int groupID, string firstName, string lastName, string taid)
        {
            EmployeeID = employeeID;
            GroupID = groupID;
            FirstName = firstName;
            LastName = lastName;
            TAID = taid;
        }

        public int EmployeeID { get; private set; }
        public int GroupID { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string TAID { get; private set; }
    }

    /// <summary>The names the user gave the attendance types US1 to US5.</summary>
    public class CustomFieldNames
    {
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
    }

    /// <summary>
    /// The report centre's data source: the work history of the employees of some groups over a
    /// period, as the calculation gives it, stored per operator in WorkHistory_Results with its
    /// metric, group names, employees and custom field names, and archived in five XML files
    /// (data, .metric, .groups, .emplgrps, .custflds). Times are stored in hours, TimePeriod (an INTEGER column) in minutes.
    /// </summary>
    public class UniversalDSManager
    {
        /// <summary>
        /// Tables and OperatorColumns are parallel arrays: index t names a table and its operator
        /// column. The same index picks the file in _files and the companion file on import. Index
        /// 0 is the results table and index 3 the employee table, and the import order depends on
        /// this.
        /// </summary>
        private static readonly string[] Tables = { "WorkHistory_Results", "WorkHistoryMetric", "WorkHistoryTxt_GroupNames", "WorkHistoryEmployeeData", "WorkHistoryCustomFieldsNames" };
        private static readonly string[] OperatorColumns = { "OperatorID", "OperatorID", "OperatorID", "OperatorId", "OperatorId" };

        private readonly OleDbConnection _dbcon;
        private readonly List<int> _groups;
        private readonly List<EmployeeData> _employees;
        private readonly CustomFieldNames _customFieldNames;
        private readonly string _operatorLogin;
        /// <summary>
        /// Archive paths in the order of Tables: data, metric, groups, employees, custom fields.
        /// </summary>
        private readonly string[] _files;
        private readonly ReportWHProgressEvent _progress;
        private readonly bool _isExternal;

        /// <summary>
        /// Sets up only the connection. GenerateUnivDS needs the other constructor, because it
        /// reads the groups and employees, which stay null here.
        /// </summary>
        public UniversalDSManager(OleDbConnection dbcon)
        {
            _dbcon = dbcon;
            DatabasePath = string.Empty;
            XMLArchive = string.Empty;
        }

        public UniversalDSManager(List<int> groups, List<EmployeeData> employees, CustomFieldNames customFieldNames, DateTime startDate, DateTime endDate,
            string databasePath, string operatorLogin, string fileForData, string fileForDataMetrics, string fileForDataGroups, string fileForDataEmplGrps,
            string fileForDataCustomFields, ReportWHProgressEvent progress, bool isExternal, OleDbConnection dbcon)
            : this(dbcon)
        {
            _groups = groups;
            _employees = employees;
            // A null set of names is replaced by an empty one, so the custom field row is still
            // written, with all five names null.
            _customFieldNames = customFieldNames ?? new CustomFieldNames();
            StartDate = startDate;
            EndDate = endDate;
            DatabasePath = databasePath;
            _operatorLogin = operatorLogin;
            _files = new[] { fileForData, fileForDataMetrics, fileForDataGroups, fileForDataEmplGrps, fileForDataCustomFields };
            XMLArchive = fileForData;
            _progress = progress;
            _isExternal = isExternal;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string DatabasePath { get; private set; }
        public string XMLArchive { get; private set; }

        /// <summary>The percentage done of the running import.</summary>
        public int GetProgress { get; private set; }

        /// <summary>Calculates the work history of every employee, stores it for the operator and archives it.</summary>
        public void GenerateUnivDS(int operatorID)
        {
            // True only when this call opened the connection. The finally block then closes it,
            // and a connection the caller had opened stays open.
            bool close = Open();
            try
            {
                Clear(operatorID);
                // GroupIds holds the group numbers joined by commas; for example, groups 3 and 7
                // give "3,7".
                Exec("INSERT INTO WorkHistoryMetric (BeginDate, EndDate, GroupIds, OperatorName, GenerationDate, DatabasePath, IsExternal, OperatorID) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                    StartDate, EndDate, string.Join(",", _groups), _operatorLogin, DateTime.Now, DatabasePath, _isExternal, operatorID);
                // Copies each group's name from EmployeeGroups. A group number missing there
                // inserts no row.
                foreach (int group in _groups)
                    Exec("INSERT INTO WorkHistoryTxt_GroupNames (GroupID, GroupName, OperatorID) SELECT EmployeeGroupID, Name, ? FROM EmployeeGroups WHERE EmployeeGroupID = ?", operatorID, group);
                Exec("INSERT INTO WorkHistoryCustomFieldsNames (Cust1Name, Cust2Name, Cust3Name, Cust4Name, Cust5Name, OperatorId) VALUES (?, ?, ?, ?, ?, ?)",
                    _customFieldNames.Custom1, _customFieldNames.Custom2, _customFieldNames.Custom3, _customFieldNames.Custom4, _customFieldNames.Custom5, operatorID);

                CalcAttendancesDataSet calc = new CalcAttendancesDataSet();
                bool cancel = false;
                for (int i = 0; i < _employees.Count; i++)
                {
                    EmployeeData employee = _employees[i];
                    // The callback may set cancel, and Progress then throws. Rows written so far
                    // stay in place, while the finally block still closes the connection.
                    Progress(i, _employees.Count, string.Format("{0} {1}", employee.LastName, employee.FirstName), ref cancel);
                    Exec("INSERT INTO WorkHistoryEmployeeData (EmployeeID, GroupID, TAID, FirstName, LastName, OperatorId) VALUES (?, ?, ?, ?, ?, ?)",
                        employee.EmployeeID, employee.GroupID, employee.TAID, employee.FirstName, employee.LastName, operatorID);
                    // @@IDENTITY gives the key of the employee row just inserted on this
                    // connection, so it must be read before any other insert. The result rows
                    // point at this key, not at the employee's EmployeeID.
                    int whEmployeeID = Convert.ToInt32(Scalar("SELECT @@IDENTITY"));
                    object calendar = Scalar("SELECT CalendarID FROM Employees WHERE EmployeeID = ?", employee.EmployeeID);
                    // An employee without a calendar keeps its employee row but gets no results.
                    if (calendar == null || calendar is DBNull)
                        continue;
                    bool filled = false;
                    // One dataset serves every employee, so it is emptied before each fill.
                    calc.Clear();
                    calc.FillDataSet(ref filled, Dratara.Properties.Settings.Default.CalcDateTimeMonth, StartDate, EndDate, employee.EmployeeID,
                        Convert.ToInt32(calendar), CalcViewType.DaysDetails, _dbcon);
                    // The calendar time goes with the first written result row only, and zero goes
                    // with the rest. Summing SumCalendarWorkTime over an employee therefore counts
                    // it once: with 160 calendar hours and three rows, the rows hold 160, 0 and 0.
                    TimeSpan calendarTime = calc.CalculationEngine.WorkHistory().GetCalendarTime();
                    bool first = true;
                    DateTime? day = null;
                    foreach (CalcAttendancesDataSet.AttendancePeriodsRow row in calc.AttendancePeriods)
                    {
                        // A day row sets the date for the rows that follow it. Rows before the
                        // first day row are skipped, because day is still null for them.
                        if ((row.Flags & (int)AttendanceRowFlags.DaySumRow) != 0 && !row.IsInDateTimeNull())
                            day = row.InDateTime.Date;
                        // The day rows and the error rows (no attendance type) hold no time of their own.
                        if (day == null || (row.Flags & (int)AttendanceRowFlags.DaySumRow) != 0 || row.IsAttendanceTypeIDNull() || row.AttendanceTypeID == 0)
                            continue;
                        // A day's sum of an attendance type has no time of its own: it is the day's.
                        if (row.IsInDateTimeNull())
                            row.InDateTime = day.Value;
                        // first turns false only after a row is written, so skipped rows never use
                        // up the calendar time.
                        InsertResult(row, whEmployeeID, first ? calendarTime : TimeSpan.Zero, operatorID);
                        first = false;
                    }
                }
                // Reports the full count with the archive path as its text. A cancel here still
                // stops before any file is written.
                Progress(_employees.Count, _employees.Count, XMLArchive, ref cancel);
                for (int t = 0; t < Tables.Length; t++)
                    Select(Tables[t], OperatorColumns[t], operatorID).WriteXml(_files[t], XmlWriteMode.WriteSchema);
            }
            finally
            {
                if (close) _dbcon.Close();
            }
        }

        /// <summary>
        /// Replaces the operator's data source with the one archived in fileName and its companion
        /// files. 0: done; -1: a file is missing; -5: the files could not be read.
        /// </summary>
        public int ImportDataSourceFromExternalFile(string fileName, int operatorID)
        {
            // fileName is expected as a base, four characters, then the extension. For
            // report.rt2.xml the last dot is at 10, and 10 - 4 = 6 gives the base report, so the
            // companions are report.metric.rt2.xml and so on. If the last dot sits before index 4,
            // the length is negative and Substring throws.
            string baseName = fileName.Substring(0, fileName.LastIndexOf('.') - 4);
            string[] files = { fileName, baseName + ".metric.rt2.xml", baseName + ".groups.rt2.xml", baseName + ".emplgrps.rt2.xml", baseName + ".custflds.rt2.xml" };
            // All five files must exist before anything is read or deleted, so -1 leaves the
            // operator's current rows untouched.
            foreach (string file in files)
                if (!File.Exists(file))
                    return -1;
            DataTable[] tables = new DataTable[files.Length];
            try
            {
                for (int t = 0; t < files.Length; t++)
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(files[t], XmlReadMode.ReadSchema);
                    // Only the first table of each file is used. A file with no table gives an
                    // empty one, which inserts nothing.
                    tables[t] = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
                }
            }
            catch (Exception)
            {
                return -5;
            }
            bool close = Open();
            try
            {
                GetProgress = 0;
                // Clear runs only after all five files have been read, so -5 also leaves the
                // current rows in place.
                Clear(operatorID);
                // Maps each archived WHEmployeeID to the key that the new employee row receives.
                Dictionary<object, int> employeeIDs = new Dictionary<object, int>();
                int done = 0, count = 0;
                // count is the total number of rows in all files and drives GetProgress; done
                // rises by one per inserted row.
                foreach (DataTable table in tables) count += table.Rows.Count;
                // The employees first, so that the results point at their new numbers.
                foreach (int t in new[] { 3, 1, 2, 4, 0 })
                {
                    foreach (DataRow row in tables[t].Rows)
                    {
                        List<string> columns = new List<string>();
                        List<object> values = new List<object>();
                        foreach (DataColumn c in tables[t].Columns)
                        {
                            string name = c.ColumnName;
                            // These columns are not copied. For the employee table, the new
                            // WHEmployeeID comes from @@IDENTITY below.
                            if (name == "WHEmployeeID" || name == "WorkHistResltIntervalID" || name == "WorkHistoryMetricId" || name == "GroupUniqueId" || name == "WHCustomFieldID")
                                continue;
                            object value = row[c];
                            // The operator column gets the importing operator, matched without
                            // case because the tables spell it OperatorID or OperatorId. The
                            // metric row is marked external. A result's EmployeeID is replaced by
                            // the new employee key when the archived employee rows contained it,
                            // and is kept as read otherwise.
                            if (name.Equals(OperatorColumns[t], StringComparison.OrdinalIgnoreCase)) value = operatorID;
                            else if (t == 1 && name == "IsExternal") value = true;
                            else if (t == 0 && name == "EmployeeID" && employeeIDs.ContainsKey(value)) value = employeeIDs[value];
                            columns.Add("[" + name + "]");
                            // DBNull becomes null here, and Command turns it back into
                            // DBNull.Value.
                            values.Add(value is DBNull ? null : value);
                        }
                        Exec("INSERT INTO " + Tables[t] + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", columns.ConvertAll(c => "?")) + ")", values.ToArray());
                        if (t == 3)
                            employeeIDs[row["WHEmployeeID"]] = Convert.ToInt32(Scalar("SELECT @@IDENTITY"));
                        // Integer percentage of all rows: the 3rd of 40 rows gives 100 * 3 / 40 =
                        // 7.
                        GetProgress = 100 * ++done / count;
                    }
                }
                // The data source now comes from the archive, so it carries no database path.
                XMLArchive = fileName;
                DatabasePath = string.Empty;
                return 0;
            }
            finally
            {
                if (close) _dbcon.Close();
            }
        }

        /// <summary>
        /// Writes one result row. Parameters are positional, so the argument order must match the
        /// column list exactly; the 50 placeholders match its 50 columns. Several dataset columns
        /// have other names here, such as N1_Total for OT1_Total, EarlierExit for EarlyExit and
        /// OnDuty_Total for Duty_Total.
        /// </summary>
        private void InsertResult(CalcAttendancesDataSet.AttendancePeriodsRow row, int whEmployeeID, TimeSpan calendarTime, int operatorID)
        {
            // h turns a time column into decimal hours, so 7 h 30 min gives 7.5, and it turns
            // anything that is not a TimeSpan, DBNull included, into null. v passes values
            // through, with DBNull as null.
            Func<string, object> h = c => row[c] is TimeSpan ? (object)((TimeSpan)row[c]).TotalHours : null;
            Func<string, object> v = c => row[c] is DBNull ? null : row[c];
            // TimePeriod is stored in whole minutes, truncated, so 1 h 30 min 40 s gives 90.
            // SumCalcWorkTime repeats CalcTimePeriod, and the leave columns are passed as read,
            // not converted to hours.
            Exec("INSERT INTO WorkHistory_Results (EmployeeID, EventDateTime, TimePeriod, BeginHour, EndHour, CalcTimePeriod, AttendanceTypeID, ControlPointID, Edited, " +
                "OT1_Total, OT1_ToWorkTime, OT2_Total, OT2_ToWorkTime, OT3_Total, OT3_ToWorkTime, OT4_Total, OT4_ToWorkTime, OT5_Total, OT5_ToWorkTime, LateComing, EarlyExit, " +
                "NightPeriod_Total, NightPeriod_ToWorkTime, SunAndHolidayPeriod_Total, SunAndHolidayPeriod_ToWorkTime, BreakfastPeriod_Total, BreakfastPeriod_ToWorkTime, " +
                "Duty_Total, Duty_ToWorkTime, WorkOnDayOff_Total, WorkOnDayOff_ToWorkTime, User1_Total, User1_ToWorkTime, User2_Total, User2_ToWorkTime, User3_Total, User3_ToWorkTime, " +
                "User4_Total, User4_ToWorkTime, User5_Total, User5_ToWorkTime, LeaveAllowance, AbsenceWithoutExcuse, LeaveOnDemand, VacationLeave, OtherLeave, SickLeave, " +
                "SumCalendarWorkTime, SumCalcWorkTime, OperatorID) VALUES (" + string.Join(", ", System.Linq.Enumerable.Repeat("?", 50)) + ")",
                whEmployeeID, v("InDateTime"), row["TimePeriod"] is TimeSpan ? (object)(int)((TimeSpan)row["TimePeriod"]).TotalMinutes : null, v("BeginHour"), v("EndHour"),
                h("CalcTimePeriod"), v("AttendanceTypeID"), v("InControlPointID"), v("InEdited"),
                h("N1_Total"), h("N1_ToWorkTime"), h("N2_Total"), h("N2_ToWorkTime"), h("N3_Total"), h("N3_ToWorkTime"), h("N4_Total"), h("N4_ToWorkTime"),
                h("N5_Total"), h("N5_ToWorkTime"), h("LateComing"), h("EarlierExit"), h("NightPeriod_Total"), h("NightTimePeriod_ToWorkTime"),
                h("SunAndHolidayPeriod_Total"), h("SunAndHolidayPeriod_ToWorkTime"), h("BreakfastPeriod_Total"), h("BreakfastPeriod_ToWorkTime"),
                h("OnDuty_Total"), h("OnDuty_ToWorkTime"), h("WorkOnDayOff_Total"), h("WorkOnDayOff_ToWorkTime"), h("User1_Total"), h("User1_ToWorkTime"),
                h("User2_Total"), h("User2_ToWorkTime"), h("User3_Total"), h("User3_ToWorkTime"), h("User4_Total"), h("User4_ToWorkTime"), h("User5_Total"), h("User5_ToWorkTime"),
                v("LeaveAllowance"), v("AbsenceWithoutExcuse"), v("LeaveOnDemand"), v("VacationLeave"), v("OtherLeave"), v("SickLeave"),
                calendarTime.TotalHours, h("CalcTimePeriod"), operatorID);
        }

        /// <summary>
        /// Reports through the callback if one is set, and throws UserBreakException when cancel is
        /// true. Without a callback, cancel stays as the caller passed it.
        /// </summary>
        private void Progress(int current, int count, string text, ref bool cancel)
        {
            if (_progress != null)
                _progress(current, count, text, false, ref cancel);
            if (cancel)
                throw new UserBreakException();
        }

        private void Clear(int operatorID)
        {
            for (int t = 0; t < Tables.Length; t++)
                Exec("DELETE FROM " + Tables[t] + " WHERE " + OperatorColumns[t] + " = ?", operatorID);
        }

        /// <summary>
        /// The DataTable is named after the table because DataTable.WriteXml needs a table name.
        /// </summary>
        private DataTable Select(string table, string operatorColumn, int operatorID)
        {
            DataTable result = new DataTable(table);
            using (OleDbCommand cmd = Command("SELECT * FROM " + table + " WHERE " + operatorColumn + " = ?", operatorID))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
                adapter.Fill(result);
            return result;
        }

        private bool Open()
        {
            if (_dbcon.State == ConnectionState.Open)
                return false;
            _dbcon.Open();
            return true;
        }

        /// <summary>
        /// OLE DB binds parameters by position, so the "?" names are ignored and args must follow
        /// the placeholders in the SQL. DateTime values are bound as OleDbType.Date, and null
        /// becomes DBNull.Value.
        /// </summary>
        private OleDbCommand Command(string sql, params object[] args)
        {
            OleDbCommand cmd = new OleDbCommand(sql, _dbcon);
            foreach (object a in args)
                cmd.Parameters.Add(a is DateTime ? new OleDbParameter("?", OleDbType.Date) { Value = a } : new OleDbParameter("?", a ?? DBNull.Value));
            return cmd;
        }

        private int Exec(string sql, params object[] args)
        {
            using (OleDbCommand cmd = Command(sql, args))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is no row. The command is
        /// disposed after it runs.
        /// </summary>
        private object Scalar(string sql, params object[] args)
        {
            using (OleDbCommand cmd = Command(sql, args))
                return cmd.ExecuteScalar();
        }
    }
}
