// The data adapter of the two WorkHistory_ResultsTableAdapter fragments: their Insert (and Update) set the
// parameters of these commands by position, in the column order of their arguments.
using System;
using System.Data.OleDb;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataSets.WorkHistory_ResultsTableAdapters
{
    public partial class WorkHistory_ResultsTableAdapter
    {
        /// <summary>
        /// The 52 columns in the order that the INSERT and UPDATE parameters take them. Callers
        /// fill parameters by index in this order, so reordering, adding or removing a column
        /// shifts every parameter after it.
        /// </summary>
        internal static readonly string[] Columns = {
            "EmployeeID", "EventDateTime", "TimePeriod", "BeginHour", "EndHour", "ProposedBeginHour", "ProposedEndHour", "CalcTimePeriod",
            "AttendanceTypeID", "IntervalTypeId", "ControlPointID", "Edited", "OT1_Total", "OT1_ToWorkTime", "OT2_Total", "OT2_ToWorkTime",
            "OT3_Total", "OT3_ToWorkTime", "OT4_Total", "OT4_ToWorkTime", "OT5_Total", "OT5_ToWorkTime", "LateComing", "EarlyExit",
            "NightPeriod_Total", "NightPeriod_ToWorkTime", "SunAndHolidayPeriod_Total", "SunAndHolidayPeriod_ToWorkTime", "BreakfastPeriod_Total", "BreakfastPeriod_ToWorkTime", "LeaveAllowance", "AbsenceWithoutExcuse",
            "LeaveOnDemand", "SumCalendarWorkTime", "SumCalcWorkTime", "OtherLeave", "VacationLeave", "Duty_Total", "Duty_ToWorkTime", "WorkOnDayOff_Total",
            "WorkOnDayOff_ToWorkTime", "SickLeave", "User1_Total", "User1_ToWorkTime", "User2_Total", "User2_ToWorkTime", "User3_Total", "User3_ToWorkTime",
            "User4_Total", "User4_ToWorkTime", "User5_Total", "User5_ToWorkTime" };

        /// <summary>
        /// Built once, on the first read of Adapter. Its commands keep the connection object
        /// Connection held at that moment, so a connection assigned after that is not used by them.
        /// </summary>
        private OleDbDataAdapter _adapter;

        /// <summary>
        /// A new OleDbConnection has no connection string, so it cannot open until the caller
        /// supplies one.
        /// </summary>
        public OleDbConnection Connection { get; set; } = new OleDbConnection();

        /// <summary>INSERT of the columns, and UPDATE of the columns of the row whose key and original values
        /// (each after a flag that is 1 for a null original) still match.</summary>
        protected internal OleDbDataAdapter Adapter => _adapter ?? (_adapter = Create(Connection, Columns, true));

        /// <summary>
        /// With n columns, the insert command has n parameters. The update command has 3n + 1: the
        /// n new values, then the WorkHistResltIntervalID key, then a pair for each column made of
        /// a null flag and the original value. For the 52 columns above, that is 52 + 1 + 104 = 157
        /// parameters.
        /// </summary>
        internal static OleDbDataAdapter Create(OleDbConnection connection, string[] columns, bool withUpdate)
        {
            // OleDb binds "?" markers by position, so the parameter names do not matter. Every
            // value starts as null and must be set by index before the command runs.
            OleDbCommand Cmd(string sql, int count)
            {
                var cmd = new OleDbCommand(sql, connection);
                for (int i = 0; i < count; i++) cmd.Parameters.Add(new OleDbParameter("?", null));
                return cmd;
            }
            // For columns {A, B} this gives "INSERT INTO WorkHistory_Results (A, B) VALUES (?,
            // ?)".
            var adapter = new OleDbDataAdapter { InsertCommand = Cmd("INSERT INTO WorkHistory_Results (" + string.Join(", ", columns) + ") VALUES (" +
                string.Join(", ", columns.Select(c => "?")) + ")", columns.Length) };
            // For a single column A this gives "SET A = ? WHERE ((WorkHistResltIntervalID = ?) AND
            // ((? = 1 AND A IS NULL) OR (A = ?)))". The parameters are the new A, the key, the
            // flag and the original A. The flag is needed because "A = ?" is never true for a null
            // original, so a null original matches only through "IS NULL". If any original value
            // differs, no row is updated.
            if (withUpdate)
                adapter.UpdateCommand = Cmd("UPDATE WorkHistory_Results SET " + string.Join(", ", columns.Select(c => c + " = ?")) +
                    " WHERE ((WorkHistResltIntervalID = ?)" + string.Concat(columns.Select(c => " AND ((? = 1 AND " + c + " IS NULL) OR (" + c + " = ?))")) + ")",
                    columns.Length * 3 + 1);
            // When withUpdate is false, UpdateCommand is left unset. SelectCommand and
            // DeleteCommand are never set here.
            return adapter;
        }
    }
}

namespace Dratara.TimeAndAttendance.DataSets.WorkHistoryResultsTableAdapters
{
    public partial class WorkHistory_ResultsTableAdapter
    {
        /// <summary>
        /// These are 53 columns with OperatorID first, and VacationLeave comes before OtherLeave,
        /// which is not the order of the other list. This class's positional parameters follow this
        /// list.
        /// </summary>
        private static readonly string[] Columns = {
            "OperatorID", "EmployeeID", "EventDateTime", "TimePeriod", "BeginHour", "EndHour", "ProposedBeginHour", "ProposedEndHour",
            "CalcTimePeriod", "AttendanceTypeID", "IntervalTypeId", "ControlPointID", "Edited", "OT1_Total", "OT1_ToWorkTime", "OT2_Total",
            "OT2_ToWorkTime", "OT3_Total", "OT3_ToWorkTime", "OT4_Total", "OT4_ToWorkTime", "OT5_Total", "OT5_ToWorkTime", "LateComing",
            "EarlyExit", "NightPeriod_Total", "NightPeriod_ToWorkTime", "SunAndHolidayPeriod_Total", "SunAndHolidayPeriod_ToWorkTime", "BreakfastPeriod_Total", "BreakfastPeriod_ToWorkTime", "LeaveAllowance",
            "AbsenceWithoutExcuse", "LeaveOnDemand", "SumCalendarWorkTime", "SumCalcWorkTime", "VacationLeave", "OtherLeave", "Duty_Total", "Duty_ToWorkTime",
            "WorkOnDayOff_Total", "WorkOnDayOff_ToWorkTime", "SickLeave", "User1_Total", "User1_ToWorkTime", "User2_Total", "User2_ToWorkTime", "User3_Total",
            "User3_ToWorkTime", "User4_Total", "User4_ToWorkTime", "User5_Total", "User5_ToWorkTime" };

        private OleDbDataAdapter _adapter;

        public OleDbConnection Connection { get; set; } = new OleDbConnection();

        /// <summary>
        /// Shares the other fragment's Create but passes withUpdate as false, so this adapter has
        /// only an insert command.
        /// </summary>
        protected internal OleDbDataAdapter Adapter => _adapter ?? (_adapter = WorkHistory_ResultsTableAdapters.WorkHistory_ResultsTableAdapter.Create(Connection, Columns, false));
    }
}
