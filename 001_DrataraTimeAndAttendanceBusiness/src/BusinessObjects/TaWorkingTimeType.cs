namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Working time system of a day definition
    /// </summary>
    public enum TaWorkingTimeType
    {
        Fixed,
        Flexible,
        Shifted,
        Accounts,
        None,
        Weekend
    }
}
