namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Round type of an entry rounded by its begin (RmDrataraTaCalculationEngine.RoundType)
    /// </summary>
    public static class TaAttendanceTimeRoundType
    {
        public const int ByBegin = (int)RmDrataraTaCalculationEngine.RoundType.BeginDown;
    }
}
