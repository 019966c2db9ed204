/*
 * Works out how much of a holiday or Sunday falls inside an attendance period that starts on that
 * day, and how much of it was worked. The day marker moves back one day at a time until it is not
 * after StartPeriod. The span from StartPeriod to that day's end is then capped by CalcTimePeriod.
 * The work-time method reuses this span and subtracts any gap before work began.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators
{
    public class StartPeriodOnlyWithinHolidayCalculator : IHolidayAndSundayAttendancePeriodCalculator
    {
        public DateTime? StartPeriod { get; set; }

        public DateTime? EndPeriod { get; set; }

        public DateTime? StartWork { get; set; }

        public DateTime? EndWork { get; set; }

        public DateTime StartHolidayOrSunday { get; set; }

        public TimeSpan? CalcTimePeriod { get; set; }

        public TimeSpan? CalculateHolidayAndSundayPeriod()
        {
            // Example: day 10 May 00:00 and StartPeriod 9 May 22:00 shift the marker to 9 May,
            // giving a 2-hour span. A null StartPeriod makes the comparison false, so the loop is
            // skipped.
            while (StartHolidayOrSunday > StartPeriod)
            {
                ShiftBackUntilBeforeStartDate();
            }
            var endMarkerOfHolidayOrSundayDay = StartHolidayOrSunday.AddDays(1);

            // A null StartPeriod makes this span null.
            var endMarkerOfHolidayOrSundayPeriod = endMarkerOfHolidayOrSundayDay - StartPeriod;

            if (CalcTimePeriod != null &&
                endMarkerOfHolidayOrSundayPeriod > CalcTimePeriod.Value)
            {
                endMarkerOfHolidayOrSundayPeriod = CalcTimePeriod.Value;
            }

            return endMarkerOfHolidayOrSundayPeriod;
        }

        public TimeSpan? CalculateHolidayAndSundayWorkTimePeriod()
        {
            // The property itself is overwritten before any comparison.
            StartWork = SecondsTrimmer.TrimSeconds(StartWork);
            TimeSpan? numOfHolidayOrSundayPeriodSecondsToRemoveFromTotal;
            if (StartPeriod >= StartWork &&
                EndPeriod <= EndWork)
            {
                    //// Holiday and sunday is all in attendance period
                return CalculateHolidayAndSundayPeriod();
            }

            // Example: StartPeriod 22:00 and StartWork 22:30 remove 30 minutes from the span.
            if (StartWork > StartPeriod)
            {
                //Holiday and sunday start within attendance period
                numOfHolidayOrSundayPeriodSecondsToRemoveFromTotal = StartWork - StartPeriod;
            }
            else
            {
                //Sunday start => Holiday and sunday not start attendance period
                numOfHolidayOrSundayPeriodSecondsToRemoveFromTotal = TimeSpan.Zero;
            }

            return CalculateHolidayAndSundayPeriod() - numOfHolidayOrSundayPeriodSecondsToRemoveFromTotal;
        }

        private void ShiftBackUntilBeforeStartDate()
        {
            StartHolidayOrSunday = StartHolidayOrSunday.AddDays(-1);
        }
    }
}
