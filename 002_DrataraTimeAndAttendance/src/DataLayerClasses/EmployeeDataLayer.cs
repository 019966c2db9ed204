/*
 * Reads and inserts rows of the Employees table over an OleDb connection and turns each row into a
 * TaEmployee. Every method builds a parameterised command on the shared DbCon, calls
 * TryOpenConnection, then runs it. The read methods hand that same connection to
 * EmployeeTransponderDataLayer and CalendarDataLayer, so nested lookups for transponders and
 * calendars run on it while the employee reader is still open. Null columns become fixed defaults:
 * DateTime.MinValue for dates, null for the photo, and no calendar when CalendarID is empty.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// Implements IEmployeeDataLayer on top of AbcDataLayer, which supplies TryOpenConnection and
    /// declares the DbCon property overridden here.
    /// </summary>
    public class EmployeeDataLayer : AbcDataLayer, IEmployeeDataLayer
    {
        private OleDbConnection _dbCon;
        /// <summary>
        /// Connection used by every command here and passed on to the helper data layers, so it
        /// must be set before any method is called.
        /// </summary>
        public override OleDbConnection DbCon
        {
            get => _dbCon;
            set => _dbCon = value;
        }
        public TaEmployee GetEmployee(int emplid)
        {
            TaEmployee employee = null; ;
            using (var com = new OleDbCommand("SELECT FirstName, LastName, CalendarID, EmployeeTAID, EmployeeGroupID, EmploymentDate, DismissedDate, Photo FROM Employees WHERE EmployeeID=?")
            {
                Parameters =
                {
                    new OleDbParameter("@EEMPL",OleDbType.Integer){Value = emplid },
                },
                Connection = DbCon
            })
            {
                // Runs before ExecuteReader so the command has an open connection.
                this.TryOpenConnection();
                using (OleDbDataReader reader = com.ExecuteReader())
                {

                    // When several rows share the EmployeeID, each one overwrites employee, so the
                    // last row read wins. When no row matches, the method returns null.
                    while (reader != null && reader.Read())
                    {

                        var fName = (string)reader["FirstName"];
                        var lName = (string)reader["LastName"];
                        var taId = (string)reader["EmployeeTAID"];
                        var emplGroup = Int32.Parse(reader["EmployeeGroupID"].ToString());
                        var emplDate = reader["EmploymentDate"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EmploymentDate"].ToString());
                        var dismDate = reader["DismissedDate"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["DismissedDate"].ToString());
                        var photo = reader["Photo"] is DBNull ? null : (byte[])reader["Photo"];
                        // Transponders are looked up by EmployeeTAID read as a 64-bit number, so a
                        // TAID with non-digit characters throws a FormatException here.
                        var transponders = new EmployeeTransponderDataLayer() { DbCon = DbCon }.GetTransponders(Int64.Parse(taId));
                        // -1 marks a missing calendar. For example, a CalendarID of 3 becomes "3",
                        // parses to 3, and GetCalendarDescription(3) is called. A DBNull value
                        // gives -1, so Calendar stays null.
                        int calId = reader["CalendarID"] is DBNull ? -1 : short.Parse(reader["CalendarID"].ToString());
                        var calendar = calId != -1 ? new CalendarDataLayer() { DbCon = DbCon }.GetCalendarDescription(calId) : null;
                        employee = new TaEmployee() { EmployeeId = emplid, LastName = lName, FirstName = fName, Groupid = emplGroup, EmployeeTaid = taId, EmploymentDate = emplDate, DismissDate = dismDate, Photo = photo, Transponders = transponders, Calendar = calendar };
                    }
                    return employee;
                }
            }

        }
        /// <summary>
        /// Builds one TaEmployee per row, with transponders and calendar attached. EmploymentDate
        /// and DismissDate are not selected, so they keep their default values on these objects.
        /// </summary>
        public List<TaEmployee> GetEmployees()
        {
            var employees = new List<TaEmployee>();
            using (OleDbCommand com = new OleDbCommand("SELECT EmployeeID, FirstName, LastName,  CalendarID, EmployeeGroupID, EmployeeTAID, Photo FROM Employees")
            {
                Connection = DbCon
            })
            {
                this.TryOpenConnection();
                using (OleDbDataReader reader = com.ExecuteReader())
                {

                    while (reader != null && reader.Read())
                    {
                        // short.Parse only accepts -32768 to 32767, so a larger EmployeeID throws
                        // an OverflowException and aborts the whole list.
                        var emplId = short.Parse(reader["EmployeeId"].ToString());
                        var fName = (string)reader["FirstName"];
                        var lName = (string)reader["LastName"];
                        var taId = (string)reader["EmployeeTAID"];
                        var emplGroup = Int32.Parse(reader["EmployeeGroupID"].ToString());
                        var photo = reader["Photo"] is DBNull ? null : (byte[])reader["Photo"];
                        var transponders = new EmployeeTransponderDataLayer() { DbCon = DbCon }.GetTransponders(Int64.Parse(taId));
                        // Calls TryOpenConnection again on the shared connection after the nested
                        // transponder query and before the calendar lookup.
                        this.TryOpenConnection();
                        int calId = reader["CalendarID"] is DBNull ? -1 : short.Parse(reader["CalendarID"].ToString());
                        var calendar = calId != -1 ? new CalendarDataLayer() { DbCon = DbCon }.GetCalendarDescription(calId) : null;
                        var employee = new TaEmployee() { EmployeeId = emplId, LastName = lName, FirstName = fName, Groupid = emplGroup, EmployeeTaid = taId, Photo = photo, Transponders = transponders, Calendar = calendar };
                        employees.Add(employee);
                    }
                }
            }
            return employees;

        }
        /// <summary>
        /// Looks an employee up by EmployeeTAID. Unlike GetEmployee, it leaves Transponders unset
        /// and copies the TAID from the argument rather than from the row.
        /// </summary>
        public TaEmployee GetEmployeeByTaid(string empltaid)
        {
            TaEmployee employee = null;
            using (var com = new OleDbCommand("SELECT FirstName, LastName, EmployeeID,  CalendarID, EmployeeGroupID, EmploymentDate, DismissedDate, Photo FROM Employees WHERE EmployeeTAID=?")
            {
                Parameters =
                {
                    new OleDbParameter("@ETAID",OleDbType.Char){Value = empltaid},
                },
                Connection = DbCon
            })
            {
                this.TryOpenConnection();
                using (OleDbDataReader reader = com.ExecuteReader())
                {
                    // As in GetEmployee, a duplicate TAID leaves the last matching row, and no
                    // match returns null.
                    while (reader != null && reader.Read())
                    {
                        var fName = (string)reader["FirstName"];
                        var lName = (string)reader["LastName"];
                        var emplId = Int32.Parse(reader["EmployeeID"].ToString());
                        var emplDate = reader["EmploymentDate"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["EmploymentDate"].ToString());
                        var dismDate = reader["DismissedDate"] is DBNull ? DateTime.MinValue : DateTime.Parse(reader["DismissedDate"].ToString());
                        var emplGroup = Int32.Parse(reader["EmployeeGroupID"].ToString());
                        var photo = reader["Photo"] is DBNull ? null : (byte[])reader["Photo"];
                        int calId = reader["CalendarID"] is DBNull ? -1 : short.Parse(reader["CalendarID"].ToString());
                        var calendar = calId != -1 ? new CalendarDataLayer() { DbCon = DbCon }.GetCalendarDescription(calId) : null;
                        employee = new TaEmployee() { EmployeeId = emplId, LastName = lName, FirstName = fName, Groupid = emplGroup, EmployeeTaid = empltaid, EmploymentDate = emplDate, DismissDate = dismDate, Photo = photo, Calendar = calendar };
                    }
                    return employee;
                }
            }
        }
        /// <summary>
        /// Returns true only when ExecuteNonQuery reports exactly one affected row. Errors raised
        /// by the provider are not caught here.
        /// </summary>
        public bool InsertEmployee(TaEmployee taEmployee)
        {
            using (OleDbCommand com = new OleDbCommand("INSERT INTO Employees(`FirstName`, `LastName`, `EmployeeID`, `EmployeeTAID`, `CalendarID`, `EmployeeGroupID`, `EmploymentDate`, `DismissedDate`, `Photo`)                VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)")
            {
                Connection = DbCon,
                Parameters =
                {
                    new OleDbParameter("@FNAME",OleDbType.Char){Value = taEmployee.FirstName},
                    new OleDbParameter("@LNAME",OleDbType.Char){Value=taEmployee.LastName},
                    new OleDbParameter("@EMPLID",OleDbType.Integer){Value=taEmployee.EmployeeId},
                    new OleDbParameter("@EMPLTAID",OleDbType.Integer){Value=taEmployee.EmployeeTaid},
                    new OleDbParameter("@CALID",OleDbType.Integer){Value=(object)taEmployee.Calendar?.CalendarId ?? DBNull.Value},
                    new OleDbParameter("@GRPID",OleDbType.Integer){Value=taEmployee.Groupid},
                    new OleDbParameter("@EMPLDATE",OleDbType.DBDate){Value=taEmployee.EmploymentDate},
                    new OleDbParameter("@DISMDATE",OleDbType.DBDate){Value=taEmployee.DismissDate},
                    new OleDbParameter("@PHTO",OleDbType.Binary){Value=(object)taEmployee.Photo ?? DBNull.Value}
                },

            })
            {
                this.TryOpenConnection();
                var result = (com.ExecuteNonQuery() == 1);
                return result;
            }

        }


    }
}
