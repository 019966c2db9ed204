namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Kind of a day definition interval, stored as DayDefinitionPeriods.Type: DayDefEdit writes
    /// breaks as 0 and overtimes as 1, and the min/max constraints are read back as 2.
    /// </summary>
    public enum TaIntervalType
    {
        TaBreak = 0,
        TaOvertime = 1,
        TaShift = 3
    }
}
