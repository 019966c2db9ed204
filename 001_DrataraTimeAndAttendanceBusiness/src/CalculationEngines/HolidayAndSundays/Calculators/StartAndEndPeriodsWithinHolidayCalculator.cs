/*
 * Works out how much of a holiday or Sunday period falls inside working hours. The full period
 * length is EndPeriod minus StartPeriod. The work-time method subtracts the parts of the period
 * that lie before StartWork and after EndWork, keeps the result at zero or above, and caps it at
 * CalcTimePeriod.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
    public class StartAndEndPeriodsWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
    {
        public DateTime? StartPeriod { get; set; }
        public DateTime? EndPeriod { get; set; }
        public DateTime? StartWork { get; set; }
        public DateTime? EndWork { get; set; }
        public DateTime StartHolidayOrSunday { get; set; }
        public TimeSpan? CalcTimePeriod { get; set; }
        
        public TimeSpan? CalculateHolidayAndSundayPeriod()
        {
            return EndPeriod - StartPeriod;
        }

        public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
        {
            // If the period lies wholly inside the working hours, the full period length is
            // returned at once. It is not passed through TrimSeconds and not capped.
            if(StartPeriod != null && StartWork != null && StartPeriod >= StartWork && EndPeriod != null && EndWork != null  &&  EndPeriod <= EndWork ) return CalculateHolidayAndSundayPeriod();

            // A null comparison is false, so a missing bound gives zero here. For example, period
            // 08:00–18:00 with work 09:00–17:00 gives 1h before and 1h after, which leaves 8h.
            TimeSpan? beforeWork = (StartWork > StartPeriod) ? (StartWork - StartPeriod ) : TimeSpan.Zero ;
            TimeSpan? afterWork = (EndWork < EndPeriod) ? (EndPeriod - EndWork) : TimeSpan.Zero;


            beforeWork = SecondsTrimmer.TrimSeconds(beforeWork);
            afterWork = SecondsTrimmer.TrimSeconds(afterWork);


            TimeSpan? remainingWorking = CalculateHolidayAndSundayPeriod()-(beforeWork+afterWork);

            TimeSpan valueTrimmedSeconds = SecondsTrimmer.TrimSeconds(remainingWorking);
            if (valueTrimmedSeconds <= TimeSpan.Zero) valueTrimmedSeconds = TimeSpan.Zero;   
            
            // When CalcTimePeriod is set it caps the result, for
            // example 6h capped by 4h gives 4h.
            return CalcTimePeriod == null || valueTrimmedSeconds < CalcTimePeriod.Value ? valueTrimmedSeconds : CalcTimePeriod.Value;
        }
    }
}
