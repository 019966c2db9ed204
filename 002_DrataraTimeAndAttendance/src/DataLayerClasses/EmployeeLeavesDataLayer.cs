/*
 * Loads one employee's leave entries for a given year. It joins Employees, EmployeeHolidays,
 * Calendars and EmployeeGroups with inner joins, and AttendanceTypes with a left join. Each row
 * becomes one TaEmployeeLeave, and rows come out in order of NumDays, largest first. The employee
 * object comes from an EmployeeDataLayer that shares this class's DbCon. It is fetched once per
 * call, so every leave in the result references the same instance.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class EmployeeLeavesDataLayer : AbcDataLayer, IEmployeeLeavesDataLayer
    {
        public override OleDbConnection DbCon { get; set; }

        /// <summary>
        /// An employee with no matching calendar or employee group is dropped by the inner joins,
        /// so the result is an empty list, not an error.
        /// </summary>
        public List<TaEmployeeLeave> GetEmployeeLeavesByYear(int employeeId, short ayear)
        {
            List<TaEmployeeLeave> taEmployeeLeavesList =
                new List<TaEmployeeLeave>();

            using (
                var cmd = new OleDbCommand(
                    "SELECT AttendanceTypes.Name AS AttName, Color, NumDays, ToWorkTime, AttendanceTypes.AttendanceTypeID AS AttAtttypeId,        Code, EmployeeHolidays.EmployeeID, EmployeeHolidays.[Year], EmployeeGroups.Name AS EmplGroupName, Employees.FirstName,        Employees.LastName, Employees.EmployeeTAID, EmployeeGroups.EmployeeGroupID FROM   ((((Employees INNER JOIN EmployeeHolidays ON Employees.EmployeeID=EmployeeHolidays.EmployeeID) INNER JOIN        Calendars ON Employees.CalendarID = Calendars.CalendarID) INNER JOIN        EmployeeGroups ON Employees.EmployeeGroupID = EmployeeGroups.EmployeeGroupID) LEFT OUTER JOIN        AttendanceTypes ON EmployeeHolidays.AttendanceTypeID = AttendanceTypes.AttendanceTypeID) WHERE  Employees.EmployeeID=? AND EmployeeHolidays.Year=?  ORDER BY EmployeeHolidays.NumDays DESC"))
            {
                // Placeholders are bound by position, so employee id must come before year. The
                // short year is sent as an Integer.
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeId;
                cmd.Parameters.Add("@AYEAR", OleDbType.Integer).Value = ayear;
                cmd.Connection = DbCon;

                this.TryOpenConnection();

                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // A second data layer is built on the same connection, so it works only while
                    // DbCon is valid. It runs before the row loop, giving one lookup per call.
                    var empldaledc = new EmployeeDataLayer {DbCon = DbCon};
                    var employee = empldaledc.GetEmployee(employeeId);

                    while (reader != null && reader.Read())
                    {
                        var aname = reader["AttName"].ToString();
                        // A leave row with no attendance type yields DBNull here, so the attendance
                        // type columns fall back to their defaults.
                        var acolor = reader["Color"] is System.DBNull ? (short)0 : short.Parse(reader["Color"].ToString());
                        // NumDays has no DBNull check, so every joined EmployeeHolidays row must
                        // hold a value that fits a short.
                        var aNumDays = short.Parse(reader["NumDays"].ToString());
                        // bool.Parse accepts the "True"/"False" text that a boolean column's
                        // ToString produces.
                        var ToWorkTime = reader["ToWorkTime"] is System.DBNull ? false : bool.Parse(reader["ToWorkTime"].ToString());
                        var AttAtttypeId = reader["AttAtttypeId"] is System.DBNull ? (short)0 : short.Parse(reader["AttAtttypeId"].ToString());
                        // DBNull.ToString() returns an empty string, so a leave with no attendance
                        // type gets an empty Code and an empty Name.
                        var Code = reader["Code"].ToString();

                        var thetaEmployeeLeave = new TaEmployeeLeave
                            {
                                Name = aname,
                                Color = acolor,
                                NumDays = aNumDays,
                                ToWorkTime = ToWorkTime,
                                AttendanceTypeId = AttAtttypeId,
                                Code = Code,
                                Year = ayear,
                                Employee = employee
                            };

                        taEmployeeLeavesList.Add(thetaEmployeeLeave);
                    }
                }
            }

            return taEmployeeLeavesList;
        }
    }
}
