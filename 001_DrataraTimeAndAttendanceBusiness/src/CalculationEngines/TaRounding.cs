/*
 * Ties each rounding option to the engine's RoundType as an int, so a value casts directly between
 * the two; entry options use the Begin kinds, exit options the End kinds.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Rounding of entries and exits, as RmDrataraTaCalculationEngine.RoundType
    /// </summary>
    public enum TaRounding
    {
        AroundEntry = (int)RmDrataraTaCalculationEngine.RoundType.BeginUp,
        AfterEntry = (int)RmDrataraTaCalculationEngine.RoundType.BeginDown,
        AroundExit = (int)RmDrataraTaCalculationEngine.RoundType.EndUp,
        BeforeExit = (int)RmDrataraTaCalculationEngine.RoundType.EndDown
    }
}
