/*
 * Control point report scope: all control points or a single one.
 */
namespace  Dratara.TimeAndAttendance.Reports
{
    public enum ControlPointsReportFilter
    {
        All,
        OneControlPoint
    }
}
