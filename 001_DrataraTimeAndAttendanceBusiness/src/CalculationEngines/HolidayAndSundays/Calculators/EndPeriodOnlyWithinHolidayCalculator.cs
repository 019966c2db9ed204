/*
 * Works out how much of an attendance period that ends inside a holiday or Sunday counts for that
 * day. The count runs from the holiday start to EndPeriod and is capped by CalcTimePeriod. The
 * work-time method then removes any part after EndWork and trims seconds. Set all properties
 * before calling either method.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
    public class EndPeriodOnlyWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
    {
        #region Members

        #region IHolidayAndSundayAttendancePeriodCalculator Members

        public DateTime? StartPeriod { get; set; }
        public DateTime? EndPeriod { get; set; }
        public DateTime? StartWork { get; set; }
        public DateTime? EndWork { get; set; }
        public DateTime StartHolidayOrSunday { get; set; }
        public TimeSpan? CalcTimePeriod { get; set; }

        #endregion

        #endregion

        #region IHolidayAndSundayAttendancePeriodCalculator Members

        public TimeSpan? CalculateHolidayAndSundayPeriod()
        {
            // If EndPeriod is null, the lifted subtraction yields null, and that null is returned.
            TimeSpan? holidayTimePeriod = EndPeriod - StartHolidayOrSunday;
            if (CalcTimePeriod != null)
            {
                // Example: a holiday from 05:00 and EndPeriod 07:30 give 2:30, and a
                // CalcTimePeriod of 2:00 caps this at 2:00.
                if (holidayTimePeriod > CalcTimePeriod)
                    holidayTimePeriod = CalcTimePeriod.Value;
            }
            return holidayTimePeriod;
        }

        public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
        {
            if (StartPeriod >= StartWork && EndPeriod <= EndWork)
                return SecondsTrimmer.TrimSeconds(CalculateHolidayAndSundayPeriod()); // all is within work shift
            // Only overrun past the shift end is subtracted. A null EndWork or EndPeriod makes the
            // comparison false, so zero is taken.
            TimeSpan? workTimeOutsideShiftLength = EndWork < EndPeriod ? EndPeriod - EndWork : TimeSpan.Zero;
            var attendancePeriod = CalculateHolidayAndSundayPeriod() - workTimeOutsideShiftLength;
            return SecondsTrimmer.TrimSeconds(attendancePeriod);
        }
        #endregion
    }
}
