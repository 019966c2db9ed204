/*
 * Finds which fixed overtime interval an attendance period or event falls into by searching the
 * Overtimes list for the first match. The list must be assigned before any lookup. Each search
 * walks it in list order and returns null when nothing matches. Begin and end times pass through
 * unchanged, so intervals are used exactly as stored. Attendance-period lookups bound the item by
 * the work start (begwork) and, when the item is closed, by the work end (endwork).
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BusinessObjects;

    public class EventsDuringFixedOvertimeHandler : IEventsDuringOvertimesHandler
    {
        public List<TaAttendanceInterval> Overtimes { get; set; }

        /// <summary>
        /// Returns the interval bound as given; the reference work date plays no part for fixed
        /// overtimes.
        /// </summary>
        public DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval)
        {
            return beginterval;
        }

        public DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval)
        {
            return endinterval;
        }

        public TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
        {
            TaAttendanceInterval att;
            // Clamps the start to the work start. With work starting at 06:00 and an open item
            // from 05:30, refstartvalue becomes 06:00, so an interval 06:00–08:00 matches because
            // 06:00 >= 06:00 and 05:30 < 08:00. Both StartDate values are read with .Value, so
            // both must be set.
            var refstartvalue = attendancePeriodItem.StartDate.Value;
            if (attendancePeriodItem.StartDate.Value < begwork.StartDate.Value)
                refstartvalue = begwork.StartDate.Value;

            // An item with no EndDate is still open and is matched only by its clamped start; only
            // this branch uses refstartvalue.
            if (!attendancePeriodItem.EndDate.HasValue)
                att = Overtimes.FirstOrDefault(
                     attp => attendancePeriodItem.StartDate.HasValue && (attendancePeriodItem.StartDate.HasValue &&
                     refstartvalue >= attp.BeginInterval && attendancePeriodItem.StartDate.Value < attp.EndInterval)
                    );
            else
                att = Overtimes.FirstOrDefault(
                    attp =>
                        endwork.StartDate.HasValue &&
                        attendancePeriodItem.EndDate.HasValue &&
                            begwork.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value &&
                            attendancePeriodItem.StartDate.Value >= attp.BeginInterval &&
                            attendancePeriodItem.EndDate.Value <= endwork.StartDate.Value &&
                            attendancePeriodItem.StartDate.Value < attp.EndInterval);

            return att;
        }

        public TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
        {
            TaAttendanceInterval att;
            // Matches the interval that ends exactly where the item starts, with no tolerance;
            // endwork is only checked for having a value.
            if (!attendancePeriodItem.EndDate.HasValue)
                att = Overtimes.FirstOrDefault(
                    attp => attendancePeriodItem.StartDate.HasValue && (attendancePeriodItem.StartDate.HasValue &&
                                                                        attendancePeriodItem.StartDate.Value == attp.EndInterval)
                    );
            else
                att = Overtimes.FirstOrDefault(
                    attp =>
                        endwork.StartDate.HasValue &&
                        attendancePeriodItem.EndDate.HasValue &&
                            begwork.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value &&
                            attendancePeriodItem.StartDate.Value == attp.EndInterval);
            return att;
        }

        public TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
        {
            TaAttendanceInterval att;
            // Same exact-match rule as the ending lookup, but compared against BeginInterval.
            if (!attendancePeriodItem.EndDate.HasValue)
                att = Overtimes.FirstOrDefault(
                    attp => attendancePeriodItem.StartDate.HasValue && (attendancePeriodItem.StartDate.HasValue &&
                                                                        attendancePeriodItem.StartDate.Value == attp.BeginInterval)
                    );
            else
                att = Overtimes.FirstOrDefault(
                    attp =>
                        endwork.StartDate.HasValue &&
                        attendancePeriodItem.EndDate.HasValue &&
                            begwork.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.HasValue &&
                            attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value &&
                            attendancePeriodItem.StartDate.Value == attp.BeginInterval);

            return att;
        }

        public TaAttendanceInterval GetOvertimeForEvent(TaEvent evt)
        {
            // Intervals are half-open, so an event exactly at an EndInterval falls into the next
            // interval beginning there, or into none.
            var att = Overtimes.FirstOrDefault(attp => evt.EventDate >= attp.BeginInterval && evt.EventDate < attp.EndInterval);

            return att;
        }
    }
}
