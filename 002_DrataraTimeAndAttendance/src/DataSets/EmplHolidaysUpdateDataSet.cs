// Typed DataSet EmplHolidaysUpdateDataSet: completes the leave entitlements of employees.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplHolidaysUpdateDataSet : DataSet
    {
        public EmplHolidaysUpdateDataSet()
        {
            DataSetName = "EmplHolidaysUpdateDataSet";
        }


        /// <summary>Gives each employee an entitlement row (of 0 days) for every attendance type counted to the leave
        /// allowance, in the year of the employee's calendar, where the row is missing.</summary>
        public static void UpdateEmployeeHolidays(List<EmployeeStructData> employees, OleDbConnection dbcon)
        {
            var ta = new EmplHolidaysUpdateDataSetTableAdapters.QueriesTableAdapter { Connection = dbcon };
            foreach (var e in employees)
                ta.InsertMissingHolidays(e.EmployeeID, e.CalendarID);
        }



    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplHolidaysUpdateDataSetTableAdapters
{
    using DS = EmplHolidaysUpdateDataSet;

    public class QueriesTableAdapter : DsAdapter
    {
        internal void InsertMissingHolidays(int employeeID, int calendarID)
        {
            var year = ScalarOf<short>("SELECT [Year] FROM Calendars WHERE CalendarID = ?", calendarID);
            if (year == null) return;
            var types = GetBy<DataTable>("SELECT AttendanceTypeID FROM AttendanceTypes WHERE ToLeaveAllowance = ?", true);
            foreach (DataRow t in types.Rows)
                if (ScalarOf<int>("SELECT COUNT(*) FROM EmployeeHolidays WHERE EmployeeID = ? AND AttendanceTypeID = ? AND [Year] = ?", employeeID, t[0], year.Value) == 0)
                    Exec("INSERT INTO EmployeeHolidays (EmployeeID, AttendanceTypeID, [Year], NumDays) VALUES (?, ?, ?, ?)", employeeID, t[0], year.Value, 0);
        }
    }
}
