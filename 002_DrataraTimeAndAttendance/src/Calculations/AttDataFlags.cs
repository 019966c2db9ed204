namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Flag bits of an attendance row as the sums read them; DAY marks a day-sum row, the bit of
    /// AttendanceRowFlags.DaySumRow.
    /// </summary>
    public enum AttDataFlags
    {
        DAY = 0x0200
    }
}
