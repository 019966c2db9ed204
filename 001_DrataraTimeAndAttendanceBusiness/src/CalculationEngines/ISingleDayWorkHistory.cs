namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// The attendance of one work day (implemented by SingleDayWorkHistory)
    /// </summary>
    public interface ISingleDayWorkHistory
    {
    }
}
