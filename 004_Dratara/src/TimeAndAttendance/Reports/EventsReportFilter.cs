/*
 * Event report filters by group, employee, control point, year or month, or none.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public enum EventsReportFilter
    {
        All,
        Group,
        Employee,
        ControlPoint,
        Year,
        Month
    }

    public enum R2platnikReportType
    {
        WorkCard
    }
}
