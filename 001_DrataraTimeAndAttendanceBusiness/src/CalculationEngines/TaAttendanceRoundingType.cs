namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Rounding of the first entry, as RmDrataraTaCalculationEngine.RoundType: an entry rounded
    /// earlier (taBeginRounding) changes nothing, an entry rounded later (taEndRounding) leaves the
    /// time before the rounded entry uncounted
    /// </summary>
    public static class TaAttendanceRoundingType
    {
        public const int taBeginRounding = (int)RmDrataraTaCalculationEngine.RoundType.BeginUp;
        public const int taEndRounding = (int)RmDrataraTaCalculationEngine.RoundType.BeginDown;
    }
}
