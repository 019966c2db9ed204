/*
 * Communication channel report scope: all channels or a single one.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public enum CommunicationChannelsReportFilter
    {
        All,
        OneCommChannel
    }
}
