namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Values of TaCalendarWorkDayDef.OvertimeCalcType: 0 fixed overtime intervals, 1 floating
    /// overtimes counted over the whole day after the worked hours
    /// </summary>
    public static class TaOvertimeCalcType
    {
        public const int Fixed = 0;
        public const int AllDay = 1;
        public const int OnlyLate = 2;
    }
}
