namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// A work day of the calculation (implemented by TaWorkDay)
    /// </summary>
    public interface ITaWorkDay
    {
    }
}
