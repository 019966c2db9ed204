/*
 * Checks that EndPeriodOnlyWithinHolidayCalculator counts only the part of a period after the
 * holiday start when the period starts before the window and ends inside it.
 */
using System;
using System.Linq;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.HolidayAndSundays.Calculators
{
	[TestFixture]
	public class EndPeriodOnlyWithinHolidayTest
	{
		public readonly EndPeriodOnlyWithinHolidayCalculator HolidayCalculator;

		public EndPeriodOnlyWithinHolidayTest()
		{
			HolidayCalculator = new EndPeriodOnlyWithinHolidayCalculator();
		}

		[Test]
		public void EndPeriodWithinHolidayReturns_SunHoliday_TimeSpanFromBeginningOfHoliday()
		{
			/*Demo case:
			 * Sunday from 5:00 and Start: 03:00 - end 5:15, and holiDay sundayTimer is 5 */
			HolidayCalculator.StartHolidayOrSunday = new DateTime(2014, 7, 20, 5, 0, 0);
			HolidayCalculator.StartPeriod = new DateTime(2014, 7, 20, 3, 0, 0);
			HolidayCalculator.EndPeriod = new DateTime(2014, 7, 20, 5, 15, 0);
			HolidayCalculator.CalcTimePeriod = new TimeSpan(2, 15, 0);

			// The window opens at 05:00 on the same Sunday, so only 05:00 to 05:15 of the 03:00 to
			// 05:15 period counts, giving 15 minutes.
			Assert.AreEqual(HolidayCalculator.CalculateHolidayAndSundayPeriod(), new TimeSpan(0, 15, 0));
		}
	}
}
