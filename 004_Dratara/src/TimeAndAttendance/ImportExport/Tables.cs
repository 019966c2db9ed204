/*
 * Reads whole database tables into typed DataTables, one static method per table, for import and
 * export code. Every table except communication channels has two overloads. One sets a connection
 * string on the new adapter's own connection, and the other puts a connection the caller already
 * holds onto the adapter. Each method creates a table adapter, fills a new table with GetData,
 * disposes the adapter and returns the table. The result is an in-memory copy: edits made to it
 * are not written back by anything here.
 */
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataLayerClasses;

namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// Table getter methods class
    /// </summary>
    public static class Tables
    {
        #region Tables Data Methods

        /// <summary>
        /// Gets employees database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EmployeesDataTable GetEmployeesDataTable(string connectionString)
        {
            // Every call makes a new adapter, so calls never share adapter state and each call
            // returns its own table instance.
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EmployeesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EmployeesTableAdapter();
            // The adapter's connection was only just created and is still closed, which is why its
            // ConnectionString can be replaced here. The string must be an OLE DB connection
            // string.
            adap.Connection.ConnectionString = connectionString;
            // GetData runs the adapter's select query and returns a newly filled table. There is
            // no try block, so a database error, such as a bad connection string, propagates to
            // the caller.
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EmployeesDataTable table = adap.GetData();
            // Disposing the adapter leaves the returned table intact, since a DataTable keeps its
            // rows in memory.
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets employees database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EmployeesDataTable GetEmployeesDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EmployeesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EmployeesTableAdapter();
            // The caller's connection replaces the adapter's default one, so the caller keeps
            // ownership of it. This method never calls Open or Close on it, and several reads can
            // share that one connection.
            adap.Connection = conn;
            // If conn is null, the fill inside GetData throws instead of falling back to a default
            // connection.
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EmployeesDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets control points database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.ControlPointsDataTable GetControlPointsDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.ControlPointsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.ControlPointsTableAdapter();
            // Same pattern as the employees reader: the caller passes only text, and the adapter
            // builds and uses its own connection.
            adap.Connection.ConnectionString = connectionString;
            // Returns every row the adapter's query selects. An empty database table yields an
            // empty table object, not null.
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.ControlPointsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets control points database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.ControlPointsDataTable GetControlPointsDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.ControlPointsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.ControlPointsTableAdapter();
            // Using the caller's connection lets control points be read together with other tables
            // over one connection instead of one new connection per call.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.ControlPointsDataTable table = adap.GetData();
            // The adapter is released as soon as the rows are loaded, and the connection passed in
            // stays with the caller.
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets event types database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EventTypesDataTable GetEventTypesDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EventTypesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EventTypesTableAdapter();
            // For example, two calls with the same string build two adapters and two connection
            // objects, and they return two independent tables with equal rows.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EventTypesDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets event types database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EventTypesDataTable GetEventTypesDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EventTypesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EventsEditDataSetTableAdapters.EventTypesTableAdapter();
            // A typed adapter fills through a DataAdapter, which opens a closed connection for the
            // read and closes it again but leaves an already open connection open. The caller's
            // connection state is therefore preserved.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.EventsEditDataSet.EventTypesDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets employee groups database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable GetEmployeeGroupsDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
            // This adapter comes from the employee groups dataset's adapters, so the table type
            // differs from the one the employee readers return.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable table = adap.GetData();
            // The table is returned after disposal. Only the adapter is released, not the rows.
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets employee groups database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable GetEmployeeGroupsDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
            // Sharing conn here lets the group table and the employee table be loaded over the
            // same connection.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets empolyee transponders database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable GetEmployeeTranspondersDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter();
            // Transponder rows are loaded in full. Filtering by employee, if needed, happens on
            // the returned table.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets empolyee transponders database table
        /// </summary>
        /// <param name="con">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable GetEmployeeTranspondersDataTable(OleDbConnection con)
        {
            Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSetTableAdapters.EmployeeTranspondersTableAdapter();
            // The parameter is named con rather than conn, but it works the same way: it becomes
            // the adapter's connection.
            adap.Connection = con;
            Dratara.TimeAndAttendance.DataSets.EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets attendance types database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet.AttendanceTypesDataTable GetAttendanceTypesDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter();
            // The fresh, closed connection receives the string, and GetData then reads through it.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet.AttendanceTypesDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets attendance types database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet.AttendanceTypesDataTable GetAttendanceTypesDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSetTableAdapters.AttendanceTypesTableAdapter();
            // The caller's connection is attached before GetData so that the read goes through it
            // and not through the adapter's default connection.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.AttendanceTypesEditDataSet.AttendanceTypesDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets calendars database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.CalendarsDataSet.CalendarsDataTable GetCalendarsDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.CalendarsDataSetTableAdapters.CalendarsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.CalendarsDataSetTableAdapters.CalendarsTableAdapter();
            // Calendars follow the same create, fill, dispose and return order. Disposing before
            // GetData would leave nothing to read with.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.CalendarsDataSet.CalendarsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets calendars database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.CalendarsDataSet.CalendarsDataTable GetCalendarsDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.CalendarsDataSetTableAdapters.CalendarsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.CalendarsDataSetTableAdapters.CalendarsTableAdapter();
            // The caller's connection is used as given, and nothing here checks which database it
            // points at.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.CalendarsDataSet.CalendarsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets day defintioions database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet.DayDefinitionsDataTable GetDayDefinitionsDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter();
            // A failure in GetData leaves the exception with the caller, and no partial table is
            // returned.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet.DayDefinitionsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets day defintioions database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet.DayDefinitionsDataTable GetDayDefinitionsDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSetTableAdapters.DayDefinitionsTableAdapter();
            // The day definitions are read through the supplied connection, and the connection
            // remains usable by the caller afterwards.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.DayDefsEditDataSet.DayDefinitionsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets operators database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.OperatorsDataSet.OperatorsDataTable GetOperatorsDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.OperatorsDataSetTableAdapters.OperatorsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.OperatorsDataSetTableAdapters.OperatorsTableAdapter();
            // All operator rows the adapter selects are copied into memory in one call.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.OperatorsDataSet.OperatorsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets operators database table
        /// </summary>
        /// <param name="conn">Database connection</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.OperatorsDataSet.OperatorsDataTable GetOperatorsDataTable(OleDbConnection conn)
        {
            Dratara.TimeAndAttendance.DataSets.OperatorsDataSetTableAdapters.OperatorsTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.OperatorsDataSetTableAdapters.OperatorsTableAdapter();
            // Attaching the caller's connection means no new connection object is created for this
            // read.
            adap.Connection = conn;
            Dratara.TimeAndAttendance.DataSets.OperatorsDataSet.OperatorsDataTable table = adap.GetData();
            adap.Dispose();
            return table;
        }

        /// <summary>
        /// Gets communication channels database table
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <returns></returns>
        public static Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSet.CommunicationChannelDataTable GetCommunicationChannelDataTable(string connectionString)
        {
            Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter adap = new Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter();
            // Communication channels can only be read by connection string, because no overload
            // here takes an open connection.
            adap.Connection.ConnectionString = connectionString;
            Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSet.CommunicationChannelDataTable table = adap.GetData();
            // The adapter is disposed only after GetData has returned, since the table must be
            // filled first.
            adap.Dispose();
            return table;
        }

        #endregion //Tables Data Methods
    }
}
