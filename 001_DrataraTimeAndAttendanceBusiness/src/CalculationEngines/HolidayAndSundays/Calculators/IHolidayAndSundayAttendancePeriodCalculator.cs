using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
    /// <summary>
    /// Calculates the part of an attendance period that falls on a Sunday or a holiday
    /// </summary>
    public interface IHolidayAndSundayAttendancePeriodCalculator
    {
        DateTime? StartPeriod { get; set; }
        DateTime? EndPeriod { get; set; }
        DateTime? StartWork { get; set; }
        DateTime? EndWork { get; set; }
        DateTime StartHolidayOrSunday { get; set; }
        TimeSpan? CalcTimePeriod { get; set; }
        TimeSpan? CalculateHolidayAndSundayPeriod();
        TimeSpan? CalculateHolidayAndSundayWorkTimePeriod();
    }
}
