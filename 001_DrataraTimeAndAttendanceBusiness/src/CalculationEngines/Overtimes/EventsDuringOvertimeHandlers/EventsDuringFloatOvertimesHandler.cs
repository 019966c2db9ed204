/*
 * Finds which overtime interval an attendance period falls into, where each interval's begin and
 * end are times of day measured from the start of work. GetBeginOvertime and GetEndOvertime turn
 * such a time of day into an absolute time. GetOvertimeForAttendancePeriod uses that absolute
 * begin time to search the Overtimes list, which must be set before any search. The ending,
 * beginning and event lookups always return null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
    public class EventsDuringFloatOvertimesHandler : IEventsDuringOvertimesHandler
    {
        private List<TaAttendanceInterval> overtimes;
        public List<TaAttendanceInterval> Overtimes
        {
            get { return overtimes; }
            set { overtimes = value; }
        }
        public DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval)
        {
            // Only the hour and minute of beginterval are added as an offset; its date and seconds
            // are dropped. For example, a work start of 08:00 plus an interval of 02:30 adds 9000
            // seconds, giving 10:30.
            DateTime beginsolidwork =
                        refbeginworkdate.AddSeconds(beginterval.Hour * 3600 + beginterval.Minute * 60);
            return beginsolidwork;
        }

        public DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval)
        {
            DateTime endsolidwork =
                        refbeginworkdate.AddSeconds(endinterval.Hour * 3600 + endinterval.Minute * 60);
               return endsolidwork;
        }

        public TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
        {

            // Strict pass: takes the last interval whose begin is at or before the period's start,
            // with the period lying between the work start and the end-work start. If any of the
            // four dates is null, nothing matches.
            TaAttendanceInterval ov = overtimes.LastOrDefault(
                    o =>
                    endwork.StartDate != null
                    && attendancePeriodItem.EndDate != null
                    && begwork.StartDate != null
                    && attendancePeriodItem.StartDate != null
                    && (attendancePeriodItem.StartDate.Value >= begwork.StartDate.Value
                    && attendancePeriodItem.StartDate.Value >= GetBeginOvertime(begwork.StartDate.Value, o.BeginInterval)
                    && attendancePeriodItem.EndDate.Value <= endwork.StartDate.Value)
                    );

                // Fallback pass: drops the upper bound and the period end check, but requires the
                // period to start strictly after the work start.
                if (ov == null)
                {
                    return overtimes.LastOrDefault(
                    o =>
                    endwork.StartDate != null
                    && begwork.StartDate != null
                    && attendancePeriodItem.StartDate != null
                    && (attendancePeriodItem.StartDate.Value > begwork.StartDate.Value
                    && attendancePeriodItem.StartDate.Value >= GetBeginOvertime(begwork.StartDate.Value, o.BeginInterval)
                    )
                    );
                }
                else
                    return ov;
            
        }

        /// <summary>
        /// Returns null for every input.
        /// </summary>
        public TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork,TaAttendancePeriodItem endwork,TaAttendancePeriodItem attendancePeriodItem)
        {
            return null;
        }
        public TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every event.
        /// </summary>
        public TaAttendanceInterval GetOvertimeForEvent(TaEvent evt)
        {
            return null;
        }
    }
}
