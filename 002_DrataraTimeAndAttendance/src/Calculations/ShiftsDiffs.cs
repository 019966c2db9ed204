using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// How far a time of day lies from a shift boundary: forward to it (FromNext) and back across
    /// midnight (FromPrev, the rest of 24 hours).
    /// </summary>
    public class ShiftsDiffs
    {
        public ShiftsDiffs(TimeSpan fromNext, TimeSpan fromPrev)
        {
            FromNext = fromNext;
            FromPrev = fromPrev;
        }

        public TimeSpan FromNext { get; private set; }

        public TimeSpan FromPrev { get; private set; }
    }
}
