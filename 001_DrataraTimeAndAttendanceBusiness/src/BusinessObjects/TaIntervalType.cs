namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Kind of a day definition interval (stored as a number by the data layer)
    /// </summary>
    public enum TaIntervalType
    {
        TaShift,
        TaBreak,
        TaOvertime
    }
}
