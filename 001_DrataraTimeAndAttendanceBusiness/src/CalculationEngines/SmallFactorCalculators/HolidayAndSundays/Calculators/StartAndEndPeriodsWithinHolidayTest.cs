/*
 * Checks the calculator that counts time inside a holiday or Sunday when the period lies after the
 * holiday start. One calculator instance serves all tests, so each test sets all four inputs
 * before calling it. The expected result follows the calculated time, not the clock span of the
 * period.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
    using System;
    using NUnit.Framework;
    using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;
    

    [TestFixture]
    public class StartAndEndPeriodsWithinHolidayTest
    {
        public readonly StartAndEndPeriodsWithinHolidayCalculator HolidayCalculator;

        public StartAndEndPeriodsWithinHolidayTest()
        {
            HolidayCalculator = new StartAndEndPeriodsWithinHolidayCalculator();
        }

        [Test]
        public void StartAndEndPeriodWithinHolidayReturns_WholeCalcTimePeriod()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20, 8, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20, 9, 15, 0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(1, 15, 0);

            // The span 08:00–09:15 equals the CalcTimePeriod of 1:15, and that value comes back.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayPeriod(), (new TimeSpan(1, 15, 0)));
        }

        [Test]
        public void StartAndEndPeriodWithinHolidayReturnsAtMostWholeCalcTimePeriod()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20, 8, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20, 9, 15, 0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(0, 15, 0);

            // The clock span is 1:15, but only 0:15 is calculated, and 0:15 is returned.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayWorkTimePeriod(), (new TimeSpan(0, 15, 0)));
        }

        [Test]
        public void MuhhamadArab15_01_2013_Rounding()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2013, 1, 15, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2013, 1, 15, 6, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2013, 1, 15, 6, 1, 20);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(0, 1, 0);

            // 06:00–06:01:20 spans 1 minute 20 seconds; the result follows CalcTimePeriod's 1
            // minute, dropping the 20 seconds.
            Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayWorkTimePeriod(), (new TimeSpan(0, 1, 0)));
        }
        
    }
}
