// Table adapters of EmplHolidaysViewDataSet. Their bool argument, when true, keeps to the attendance
// types that count to the leave allowance (AttendanceTypes.ToLeaveAllowance); false takes all types.
using System;

namespace Dratara.TimeAndAttendance.DataSets.EmplHolidaysViewDataSetTableAdapters
{
    using DS = EmplHolidaysViewDataSet;

    /// <summary>
    /// Every query starts from Select, which ends in a space so that an appended "AND ..."
    /// condition follows directly, and the parameters are bound by position in the order of the "?"
    /// marks.
    /// </summary>
    public class EmployeeHolidaysTableAdapter : DsAdapter
    {
        /// <summary>
        /// DaysCount comes back as 0, and DaysLeft and TotalDaysCount come back equal to NumDays.
        /// These are starting values that callers such as FillDetailsViewDataSetByYear recompute.
        /// The inner joins drop entitlement rows whose employee or attendance type is missing.
        /// </summary>
        private const string Select = "SELECT h.EmployeeID, h.AttendanceTypeID, e.EmployeeGroupID, h.[Year], h.NumDays, 0 AS DaysCount, h.NumDays AS DaysLeft, " +
            "h.NumDays AS TotalDaysCount, e.FirstName, e.LastName, e.EmployeeTAID, t.Name AS AttendanceTypeName " +
            "FROM (EmployeeHolidays h INNER JOIN Employees e ON h.EmployeeID = e.EmployeeID) INNER JOIN AttendanceTypes t ON h.AttendanceTypeID = t.AttendanceTypeID " +
            "WHERE (t.ToLeaveAllowance = ? OR t.ToLeaveAllowance = True) ";
        private const string Order = " ORDER BY e.LastName, e.FirstName, h.AttendanceTypeID";

        public int Fill(DS.EmployeeHolidaysDataTable dataTable, bool leaveAllowanceOnly) => FillBy(dataTable, Select + Order, leaveAllowanceOnly);

        public int FillByAttTypeIDGroupIdAndYear(DS.EmployeeHolidaysDataTable dataTable, bool leaveAllowanceOnly, int groupID, short year) =>
            FillBy(dataTable, Select + "AND e.EmployeeGroupID = ? AND h.[Year] = ?" + Order, leaveAllowanceOnly, groupID, year);

        /// <summary>
        /// This query passes false for the filter, so it finds the row whatever the type's
        /// ToLeaveAllowance value is.
        /// </summary>
        public int FillByEmplIdYearAttendTypeID(DS.EmployeeHolidaysDataTable dataTable, short year, int attendanceTypeID, int employeeID) =>
            FillBy(dataTable, Select + "AND h.[Year] = ? AND h.AttendanceTypeID = ? AND h.EmployeeID = ?" + Order, false, year, attendanceTypeID, employeeID);

        public int FillByEmployeeGroupID(DS.EmployeeHolidaysDataTable dataTable, bool leaveAllowanceOnly, int groupID) =>
            FillBy(dataTable, Select + "AND e.EmployeeGroupID = ?" + Order, leaveAllowanceOnly, groupID);

        /// <summary>
        /// This query has its own ORDER BY, with the newest year first, in place of Order.
        /// </summary>
        public int FillByEmployeeID(DS.EmployeeHolidaysDataTable dataTable, bool leaveAllowanceOnly, int employeeID) =>
            FillBy(dataTable, Select + "AND h.EmployeeID = ? ORDER BY h.[Year] DESC, h.AttendanceTypeID", leaveAllowanceOnly, employeeID);

        /// <summary>
        /// The year is bound before employeeID because "h.[Year] = ?" comes before "h.EmployeeID =
        /// ?" in the SQL.
        /// </summary>
        public int FillByEmployeeIDYear(DS.EmployeeHolidaysDataTable dataTable, short year, bool leaveAllowanceOnly, int employeeID) =>
            FillBy(dataTable, Select + "AND h.[Year] = ? AND h.EmployeeID = ?" + Order, leaveAllowanceOnly, year, employeeID);
    }

    /// <summary>Absence days counted by employee and attendance type.</summary>
    public class EmployeeAbsencesTableAdapter : DsAdapter
    {
        /// <summary>
        /// COUNT(*) gives DaysCount as the number of EmployeeAbsences rows in each employee and
        /// type group. The join to Employees drops absences of employees who no longer exist.
        /// </summary>
        private const string Select = "SELECT a.EmployeeID, a.AttendanceTypeID, COUNT(*) AS DaysCount " +
            "FROM (EmployeeAbsences a INNER JOIN AttendanceTypes t ON a.AttendanceTypeID = t.AttendanceTypeID) INNER JOIN Employees e ON a.EmployeeID = e.EmployeeID " +
            "WHERE (t.ToLeaveAllowance = ? OR t.ToLeaveAllowance = True) ";
        private const string Group = " GROUP BY a.EmployeeID, a.AttendanceTypeID";

        public int Fill(DS.EmployeeAbsencesDataTable dataTable, bool leaveAllowanceOnly) => FillBy(dataTable, Select + Group, leaveAllowanceOnly);

        public int FillByEmployeeGroupID(DS.EmployeeAbsencesDataTable dataTable, bool leaveAllowanceOnly, int groupID) =>
            FillBy(dataTable, Select + "AND e.EmployeeGroupID = ?" + Group, leaveAllowanceOnly, groupID);

        /// <summary>
        /// The year is widened to int before it is bound to a.[Year].
        /// </summary>
        public int FillByEmployeeGroupIdAndYear(DS.EmployeeAbsencesDataTable dataTable, bool leaveAllowanceOnly, int groupID, short year) =>
            FillBy(dataTable, Select + "AND e.EmployeeGroupID = ? AND a.[Year] = ?" + Group, leaveAllowanceOnly, groupID, (int)year);

        /// <summary>
        /// Both date bounds are inclusive, and this query does not join Employees. The employee is
        /// bound first because its "?" comes first in the WHERE clause.
        /// </summary>
        public int FillByEmployeeIDBetweenDates(DS.EmployeeAbsencesDataTable dataTable, int employeeID, bool leaveAllowanceOnly, DateTime fromDate, DateTime toDate) =>
            FillBy(dataTable, "SELECT a.EmployeeID, a.AttendanceTypeID, COUNT(*) AS DaysCount FROM EmployeeAbsences a INNER JOIN AttendanceTypes t ON a.AttendanceTypeID = t.AttendanceTypeID " +
                "WHERE a.EmployeeID = ? AND (t.ToLeaveAllowance = ? OR t.ToLeaveAllowance = True) AND a.AbsenceDate >= ? AND a.AbsenceDate <= ?" + Group,
                employeeID, leaveAllowanceOnly, fromDate, toDate);

        /// <summary>
        /// The bool comes last here, after employee and year, to match where its "?" sits in this
        /// query.
        /// </summary>
        public int FillEmployeeIDYear(DS.EmployeeAbsencesDataTable dataTable, int employeeID, int year, bool leaveAllowanceOnly) =>
            FillBy(dataTable, "SELECT a.EmployeeID, a.AttendanceTypeID, COUNT(*) AS DaysCount FROM EmployeeAbsences a INNER JOIN AttendanceTypes t ON a.AttendanceTypeID = t.AttendanceTypeID " +
                "WHERE a.EmployeeID = ? AND a.[Year] = ? AND (t.ToLeaveAllowance = ? OR t.ToLeaveAllowance = True)" + Group,
                employeeID, year, leaveAllowanceOnly);
    }

    public class VacationLeaveTableAdapter : DsAdapter
    {
        public int Fill(DS.VacationLeaveDataTable dataTable) => FillBy(dataTable, "SELECT * FROM VacationLeave");

        /// <summary>
        /// Fills only the rows whose leave-on-request type equals attendanceTypeID. A caller can
        /// tell whether the type is leave on request by checking whether the table has any rows.
        /// </summary>
        public int IsLeaveOnRequest(DS.VacationLeaveDataTable dataTable, int attendanceTypeID) =>
            FillBy(dataTable, "SELECT * FROM VacationLeave WHERE LeaveOnRequestAttTypeID = ?", attendanceTypeID);
    }
}
