namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Values of TaCalendarWorkDayDef.OvertimeCalcType: 0 fixed overtime intervals, 1 floating
    /// overtimes, counted only late, after the worked hours (TaWorkDayHelper.HasFloatOvertimesOptionOn),
    /// 2 overtime over the whole day
    /// </summary>
    public static class TaOvertimeCalcType
    {
        public const int Fixed = 0;
        public const int OnlyLate = 1;
        public const int AllDay = 2;
    }
}
