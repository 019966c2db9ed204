/*
 * Pairs a typed events row from CalcAttendancesDataSet with an integer EventIdx value.
 */
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.DTO
{
    public class EventsRowWrapper
    {
        public int EventIdx
        {
            get; set;
        }

        public CalcAttendancesDataSet.EventsRow EventRow
        {
            get; set;
        }
    }
}
