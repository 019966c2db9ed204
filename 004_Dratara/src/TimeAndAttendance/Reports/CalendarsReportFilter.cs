/*
 * Calendar report scope: all, one year, one calendar or employee calendar.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public enum CalendarsReportFilter
    {
        All,
        Year,
        OneCalendar,
        EmployeeCalendar
    }
}
