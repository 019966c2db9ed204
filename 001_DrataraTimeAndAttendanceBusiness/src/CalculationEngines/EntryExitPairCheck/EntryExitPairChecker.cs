/*
 * Answers questions about entry/exit pairs by matching an attendance period item's
 * AttendanceTypeId against the begin side, the end side or both sides of the configured
 * AttendanceTypesPairs. Each method scans the list with FirstOrDefault, so when several pairs
 * share a type id, only the first in list order is used. The methods differ only in which side
 * they compare and whether they return a yes/no answer or the opposite side of the matched pair.
 * AttendanceTypesPairs must be assigned before any of these methods is called, because none of
 * them checks it for null.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck
{
    /// <summary>
    /// Checks if given event parameter is proper part of start or end of entry/exit pair
    /// </summary>
    public class EntryExitPairChecker : IEntryExitPairChecker
    {
        /// <summary>
        /// List of AttendanceType pairs.
        /// </summary>
        public List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }

        /// <summary>
        /// Checks if attendance period item is proper start of entry/exit pair
        /// </summary>
        /// <param name="beg">Attendance period item to check.</param>
        /// <returns>True if given parameter is proper start, else false.</returns>
        public bool IsBeginOfPair(TaAttendancePeriodItem beg)
        {
            // Only the type id is compared, so any item whose type starts some pair counts as a
            // begin, whatever it is later paired with.
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId);
            return (pair != null);
        }

        /// <summary>
        /// Mirrors IsBeginOfPair, matching the end side of each pair instead.
        /// </summary>
        public bool IsEndOfPair(TaAttendancePeriodItem end)
        {
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
            return (pair != null);
        }

        /// <summary>
        /// True when the item's type appears on either side of at least one pair.
        /// </summary>
        public bool IsIncludedInAnyPair(TaAttendancePeriodItem it)
        {
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == it.AttendancePeriod.AttendanceTypeId ||
                pr.EndAttendancePeriod.AttendanceTypeId == it.AttendancePeriod.AttendanceTypeId);
            return (pair != null);
        }

        /// <summary>
        /// Both ids must match within one and the same pair; a begin from one pair and an end from
        /// another give false.
        /// </summary>
        public bool IsThisProperPair(TaAttendancePeriodItem beg, TaAttendancePeriodItem end)
        {
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId &&
                pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
            return (pair != null);
        }

        /// <summary>
        /// Returns the end period of the first pair whose begin matches, or null when no pair
        /// starts with this type.
        /// </summary>
        public TaAttendancePeriod GetEndOfPair(TaAttendancePeriodItem beg)
        {
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.BeginAttendancePeriod.AttendanceTypeId == beg.AttendancePeriod.AttendanceTypeId);
            if (pair != null)
                return pair.EndAttendancePeriod;
            else
                return null;
        }

        /// <summary>
        /// Returns the begin period of the first pair whose end matches, or null when no pair ends
        /// with this type.
        /// </summary>
        public TaAttendancePeriod GetBeginOfPair(TaAttendancePeriodItem end)
        {
            TaAttendanceTypesPair pair = AttendanceTypesPairs.FirstOrDefault(pr => pr.EndAttendancePeriod.AttendanceTypeId == end.AttendancePeriod.AttendanceTypeId);
            if (pair != null)
                return pair.BeginAttendancePeriod;
            else
                return null;
        }
    }
}
