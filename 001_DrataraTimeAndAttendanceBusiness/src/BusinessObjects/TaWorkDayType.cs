namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Kind of a calendar day
    /// </summary>
    public enum TaWorkDayType
    {
        WorkDay,
        AdditionalWorkDay,
        Holiday,
        DayOff,
        ShiftWorkingDay,
        Vacation,
        NormalWorkingDay = WorkDay
    }
}
