namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Reads and marks a work day (implemented by TaWorkDayHelper)
    /// </summary>
    public interface ITaWorkDayManipulator
    {
    }
}
