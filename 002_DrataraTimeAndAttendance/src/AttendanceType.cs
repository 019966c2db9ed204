namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// This type has no members.
    /// </summary>
    public class AttendanceType
    {
        public AttendanceType()
        {
        }
    }
}
