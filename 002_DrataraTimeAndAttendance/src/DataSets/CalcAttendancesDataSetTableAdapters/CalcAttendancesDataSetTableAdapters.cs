// Table adapters of CalcAttendancesDataSet: the queries the calculation reads the data file with.
using System;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets.CalcAttendancesDataSetTableAdapters
{
    using DS = CalcAttendancesDataSet;

    /// <summary>
    /// Each query marks its parameters with ?, and the arguments after the SQL are listed in the
    /// same order, since OleDb binds parameters by position rather than by name.
    /// </summary>
    public class EventsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Shared select that each query below extends with its own WHERE; the LEFT JOINs keep
        /// events whose control point or event type has no matching row, leaving ControlPointName,
        /// ControlPointTAID, EventCode and EventTypeName null for them.
        /// </summary>
        private const string Select = "SELECT e.EventID, e.[DateTime], e.EmployeeID, e.ControlPointID, e.EventTypeID, t.EventCode, c.Name AS ControlPointName, " +
            "c.ControlPointTAID, t.Name AS EventTypeName, e.Edited FROM (Events e LEFT JOIN ControlPoints c ON e.ControlPointID = c.ControlPointID) " +
            "LEFT JOIN EventTypes t ON e.EventTypeID = t.EventTypeID ";

        /// <summary>
        /// Both time bounds are inclusive and rows come oldest first; deleted chooses between the
        /// employee's live events and the removed ones.
        /// </summary>
        public int Fill(DS.EventsDataTable dataTable, DateTime fromDateTime, DateTime toDateTime, int employeeID, bool deleted) =>
            FillBy(dataTable, Select + "WHERE e.[DateTime] >= ? AND e.[DateTime] <= ? AND e.EmployeeID = ? AND e.Deleted = ? ORDER BY e.[DateTime]",
                fromDateTime, toDateTime, employeeID, deleted);

        public DS.EventsDataTable GetDataByEventId(int eventID) => GetBy<DS.EventsDataTable>(Select + "WHERE e.EventID = ?", eventID);
    }

    public class CalendarDaysTableAdapter : DsAdapter
    {
        /// <summary>
        /// fromDay and toDay are both inclusive, so passing 1 and 31 returns the whole month.
        /// </summary>
        public int FillByOneMonth(DS.CalendarDaysDataTable dataTable, int calendarID, byte month, byte fromDay, byte toDay) =>
            FillBy(dataTable, "SELECT * FROM CalendarDays WHERE CalendarID = ? AND [Month] = ? AND [Day] >= ? AND [Day] <= ?", calendarID, month, fromDay, toDay);

        /// <summary>
        /// Selects a span across months: the whole months fromMonth through toMonth, minus the days
        /// before firstDay in firstMonth and after lastDay in lastMonth. For example, 3, 5, 3, 10,
        /// 5, 20 yields March 10 through May 20. If fromMonth is greater than toMonth, no row
        /// matches, so a span over the year end needs two calls.
        /// </summary>
        public int FillManyMonth(DS.CalendarDaysDataTable dataTable, int calendarID, byte fromMonth, byte toMonth, byte firstMonth, byte firstDay, byte lastMonth, byte lastDay) =>
            FillBy(dataTable, "SELECT * FROM CalendarDays WHERE CalendarID = ? AND [Month] >= ? AND [Month] <= ? AND NOT ([Month] = ? AND [Day] < ?) AND NOT ([Month] = ? AND [Day] > ?)",
                calendarID, fromMonth, toMonth, firstMonth, firstDay, lastMonth, lastDay);
    }

    public class EmployeeCalendarDaysTableAdapter : DsAdapter
    {
        /// <summary>
        /// Same inclusive day range as the calendar adapter, narrowed to one employee's own days of
        /// the calendar.
        /// </summary>
        public int FillByOneMonth(DS.EmployeeCalendarDaysDataTable dataTable, int calendarID, int employeeID, byte month, byte fromDay, byte toDay) =>
            FillBy(dataTable, "SELECT * FROM EmployeeCalendarDays WHERE CalendarID = ? AND EmployeeID = ? AND [Month] = ? AND [Day] >= ? AND [Day] <= ?",
                calendarID, employeeID, month, fromDay, toDay);

        /// <summary>
        /// Same month-span filter as CalendarDaysTableAdapter.FillManyMonth, with employeeID bound
        /// second to match the WHERE order.
        /// </summary>
        public int FillManyMonth(DS.EmployeeCalendarDaysDataTable dataTable, int calendarID, int employeeID, byte fromMonth, byte toMonth, byte firstMonth, byte firstDay, byte lastMonth, byte lastDay) =>
            FillBy(dataTable, "SELECT * FROM EmployeeCalendarDays WHERE CalendarID = ? AND EmployeeID = ? AND [Month] >= ? AND [Month] <= ? " +
                "AND NOT ([Month] = ? AND [Day] < ?) AND NOT ([Month] = ? AND [Day] > ?)",
                calendarID, employeeID, fromMonth, toMonth, firstMonth, firstDay, lastMonth, lastDay);
    }

    public class DayDefinitionsTableAdapter : DsAdapter
    {
        public int FillAll(DS.DayDefinitionsDataTable dataTable) => FillBy(dataTable, "SELECT * FROM DayDefinitions");
    }

    public class DayDefinitionPeriodsTableAdapter : DsAdapter
    {
        public int FillAll(DS.DayDefinitionPeriodsDataTable dataTable) => FillBy(dataTable, "SELECT * FROM DayDefinitionPeriods");
    }

    public class AttendanceTypesTableAdapter : DsAdapter
    {
        public int Fill(DS.AttendanceTypesDataTable dataTable) => FillBy(dataTable, "SELECT * FROM AttendanceTypes");
    }

    public class EmployeeAbsencesTableAdapter : DsAdapter
    {
        /// <summary>
        /// The INNER JOIN drops absences whose attendance type has no row in AttendanceTypes;
        /// ToWorkTime comes from the type, and rows come ordered by date with both bounds
        /// inclusive.
        /// </summary>
        public int Fill(DS.EmployeeAbsencesDataTable dataTable, int employeeID, DateTime fromDate, DateTime toDate) =>
            FillBy(dataTable, "SELECT a.EmployeeID, a.AttendanceTypeID, a.AbsenceDate, a.[Year], a.Custom1, t.ToWorkTime FROM EmployeeAbsences a " +
                "INNER JOIN AttendanceTypes t ON a.AttendanceTypeID = t.AttendanceTypeID WHERE a.EmployeeID = ? AND a.AbsenceDate >= ? AND a.AbsenceDate <= ? ORDER BY a.AbsenceDate",
                employeeID, fromDate, toDate);
    }

    public class QueriesTableAdapter : DsQueries
    {
        /// <summary>
        /// The queries are addressed by their position in this list, so the indices used by the
        /// getters below must follow this order; reordering the list silently swaps what the
        /// getters return.
        /// </summary>
        public QueriesTableAdapter() : base(
            "SELECT Name FROM Calendars WHERE CalendarID = ?",
            "SELECT FirstName FROM Employees WHERE EmployeeID = ?",
            "SELECT LastName FROM Employees WHERE EmployeeID = ?",
            "SELECT EmployeeTAID FROM Employees WHERE EmployeeID = ?",
            "SELECT g.Name FROM EmployeeGroups g INNER JOIN Employees e ON g.EmployeeGroupID = e.EmployeeGroupID WHERE e.EmployeeID = ?",
            "SELECT PredefinedCode FROM EventTypes WHERE EventTypeID = ?",
            "SELECT [Year] FROM Calendars WHERE CalendarID = ?") { }

        public string GetCalendarName(int calendarID) => Text(0, calendarID);
        /// <summary>First and last name joined by '|'.</summary>
        public string GetEmployeeFirstLastName(int employeeID) => Text(1, employeeID) + "|" + Text(2, employeeID);
        public string GetEmployeeTAID(int employeeID) => Text(3, employeeID);
        public string GetGroupName(int employeeID) => Text(4, employeeID);
        public string GetPredefinedCodeForThisEventType(int eventTypeID) => Text(5, eventTypeID);
        public int? GetYearCalendar(int calendarID) => Value<int>(6, calendarID);
    }
}
