/*
 * Declares lookups over the Overtimes list that find the interval an attendance item or a single
 * punch falls in, and turn an interval's begin or end into a date from the workday's reference
 * begin. The three item lookups share one signature: the work's begin and end items plus the item
 * being placed.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers
{
    /// <summary>
    /// Finds the overtime interval an attendance item or a punch falls in (fixed or floating overtimes)
    /// </summary>
    public interface IEventsDuringOvertimesHandler
    {
        List<TaAttendanceInterval> Overtimes { get; set; }
        DateTime GetBeginOvertime(DateTime refbeginworkdate, DateTime beginterval);
        DateTime GetEndOvertime(DateTime refbeginworkdate, DateTime endinterval);
        /// <summary>
        /// This call and the two after it differ only in which overtime they look for: any
        /// overtime, the one ending the work, or the one beginning it.
        /// </summary>
        TaAttendanceInterval GetOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
        TaAttendanceInterval GetEndingOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
        TaAttendanceInterval GetBeginningOvertimeForAttendancePeriod(TaAttendancePeriodItem begwork, TaAttendancePeriodItem endwork, TaAttendancePeriodItem attendancePeriodItem);
        TaAttendanceInterval GetOvertimeForEvent(TaEvent evt);
    }
}
