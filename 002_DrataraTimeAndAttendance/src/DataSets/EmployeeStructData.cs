/*
 * Holds an employee ID paired with a calendar ID as a small mutable value type.
 */
namespace Dratara.TimeAndAttendance.DataSets
{
    public struct EmployeeStructData
    {
        public int EmployeeID;
        public int CalendarID;
        public EmployeeStructData(int employeeID, int calendarID)
        {
            EmployeeID = employeeID;
            CalendarID = calendarID;
        }
    }
}
