/*
 * Holds one attendance interval: its type, begin and end times, linked attendance period and a
 * Trim flag. DumpToCode renders it as C# initializer source, and CompareTo sorts intervals by
 * begin time, then by end time.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaAttendanceInterval : IDumpableToCode, IComparable<TaAttendanceInterval>
    {
        public TaIntervalType AttType { get; set; }
        public DateTime BeginInterval { get; set; }
        public DateTime EndInterval { get; set; }
        public TaAttendancePeriod AttendanceType { get; set; }
        public bool Trim { get; set; }

        public string DumpToCode()
        {
            // AttendanceType is written through its own DumpToCode or as the literal null, and
            // Trim is lower-cased so the result is a valid C# bool literal.
            return string.Format("new TaAttendanceInterval {{AttType=TaIntervalType.{0}, BeginInterval = {1}, EndInterval={2}, AttendanceType={3}, Trim={4} }}",
                AttType, BeginInterval.ToCSharpCode(), EndInterval.ToCSharpCode(), AttendanceType != null ? AttendanceType.DumpToCode() : "null", Trim.ToString().ToLower());
        }

        public int CompareTo(TaAttendanceInterval other)
        {
            if (this == other) return 0;

            if (this != null && other == null) return -1;
            if (this == null && other != null) return 1;

            // When begin times are equal, end times decide: 08:00–12:00 against 08:00–10:00
            // returns a positive value, so the shorter interval sorts first.
            if (BeginInterval == other.BeginInterval)
            {
                return EndInterval.CompareTo(other.EndInterval);
            }

            if (BeginInterval < other.BeginInterval)
            {
                return -1;
            }
            return 1;
        }
    }
}
