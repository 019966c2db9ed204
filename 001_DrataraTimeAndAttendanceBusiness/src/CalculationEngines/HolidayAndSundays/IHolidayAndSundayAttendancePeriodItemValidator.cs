using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays
{
    /// <summary>
    /// Tells whether an attendance item touches a Sunday or a holiday, and which part of it does
    /// </summary>
    public interface IHolidayAndSundayAttendancePeriodItemValidator
    {
        DateTime StartSundayOrHoliday { get; set; }
        TaWorkPeriod WorkPeriod { get; set; }
        TaAttendancePeriodItem AttendancePeriodItem { get; set; }
        bool IsAttendancePeriodValidInTermsOfHolidayAndSundays();
        bool IsHoliday(DateTime startdate);
        DateTime? GetStartPeriod();
        DateTime? GetEndPeriod();
    }
}
