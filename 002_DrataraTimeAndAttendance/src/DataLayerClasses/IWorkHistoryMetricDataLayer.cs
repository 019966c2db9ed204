/*
 * Declares reading the single work-history metric; the method takes no arguments.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IWorkHistoryMetricDataLayer
    {
        TaWorkHistoryMetric GetWorkHistoryMetric();
    }
}
