/*
 * NUnit test checking that StartPeriodOnlyWithinHolidayCalculator counts a period beginning inside
 * a holiday only up to that holiday's end. The constructor creates one calculator that the test
 * reuses.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
    [TestFixture]
    public class StartPeriodOnlyWithinHolidayTest
    {
        public readonly StartPeriodOnlyWithinHolidayCalculator HolidayCalculator;
        public StartPeriodOnlyWithinHolidayTest()
        {
            HolidayCalculator = new StartPeriodOnlyWithinHolidayCalculator();
        }

        [Test]
        public void StartPeriodWithinHolidayReturnsPartToTheEndOfHolidayOnly()
        {
            HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
            HolidayCalculator.StartPeriod = new DateTime(2014, 7, 21, 4, 0, 0);
            HolidayCalculator.EndPeriod = new DateTime(2014, 7, 21, 5, 15, 0);
            HolidayCalculator.CalcTimePeriod = new TimeSpan(1, 15, 0);
            // The period runs 04:00–05:15 on 21 July. The expected 1:00 stops at 05:00, 24 hours
            // after the holiday start, which drops 15 minutes even though CalcTimePeriod is 1:15.
            Assert.AreEqual(new TimeSpan(1, 0, 0), HolidayCalculator.CalculateHolidayAndSundayPeriod());
        }

    }
}
