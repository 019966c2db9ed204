/*
 * Declares the queries that match area entry and exit items against the attendance type pairs:
 * whether an item begins, ends or belongs to a pair, whether two items form one, and the opposite
 * end's attendance period.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck
{
    /// <summary>
    /// Checks area entries and exits against the attendance type pairs
    /// </summary>
    public interface IEntryExitPairChecker
    {
        List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }
        bool IsBeginOfPair(TaAttendancePeriodItem beg);
        bool IsEndOfPair(TaAttendancePeriodItem end);
        bool IsIncludedInAnyPair(TaAttendancePeriodItem it);
        bool IsThisProperPair(TaAttendancePeriodItem beg, TaAttendancePeriodItem end);
        TaAttendancePeriod GetEndOfPair(TaAttendancePeriodItem beg);
        TaAttendancePeriod GetBeginOfPair(TaAttendancePeriodItem end);
    }
}
