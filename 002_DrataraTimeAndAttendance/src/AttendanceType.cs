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

        /// <summary>AttendanceTypes.PeriodType: 0 = a period between events, 1 = a whole day.</summary>
        public enum AttendanceTypeEnum : byte { AttendancePeriod, AllDay }
    }
}
