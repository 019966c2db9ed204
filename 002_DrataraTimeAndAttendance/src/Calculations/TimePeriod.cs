using System;

namespace Dratara.TimeAndAttendance.Calculations
{
    /// <summary>
    /// A span of time from Begin to End, such as one day's night period.
    /// </summary>
    public class TimePeriod
    {
        public TimePeriod(DateTime begin, DateTime end)
        {
            Begin = begin;
            End = end;
        }

        public DateTime Begin { get; private set; }

        public DateTime End { get; private set; }
    }
}
