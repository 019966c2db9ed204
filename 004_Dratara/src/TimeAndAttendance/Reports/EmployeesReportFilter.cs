/*
 * Employee report scope: all employees, one group or one employee.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public enum EmployeesReportFilter
    {
        All,
        OneGroup,
        OneEmployee
    }
}
