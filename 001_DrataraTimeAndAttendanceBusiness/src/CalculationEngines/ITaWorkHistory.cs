namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// The calculated work history of a period (implemented by TaWorkHistory)
    /// </summary>
    public interface ITaWorkHistory
    {
    }
}
