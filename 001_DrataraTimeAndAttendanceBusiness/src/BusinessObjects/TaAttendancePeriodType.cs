namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// How an attendance type is registered, stored as a number: 0 an interval started by an event,
    /// 1 a whole day (absence). The engine names them Period and Day.
    /// </summary>
    public enum TaAttendancePeriodType
    {
        Interval = 0,
        AllDay = 1,
        Period = Interval,
        Day = AllDay
    }
}
