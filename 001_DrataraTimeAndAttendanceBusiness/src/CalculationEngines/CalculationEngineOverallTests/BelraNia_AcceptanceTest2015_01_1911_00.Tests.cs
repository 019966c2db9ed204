/*
 * Checks attendance sums that the calculation engine produces for the codes "SN" and "PO" on two
 * dates in January 2013. Each test runs the same steps in order: SetupEmployee, SetupTest, then
 * CalculateWorkResults over WorkPeriod. Only after that does it read WorkHistory, because the sums
 * are queried from results the engine has already computed. For each code, the calculated sum and
 * the total sum are checked against each other.
 */
using System;
using System.CodeDom;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using TimeSpan = System.TimeSpan;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class BelraNia_AcceptanceTest2015_01_1911_00
    {
        [Test]
        public void BelraNia2012_12_31_2013_02_01IsBreakfastOn08_01OK()
        {
            SetupEmployee();
            // When
            SetupTest();

            // Then
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();

            var timeSpan = wh.GetAttendanceSumCalcTimePeriodForDate("SN", new DateTime(2013, 01, 08));

            Assert.AreEqual(new TimeSpan(0, 30, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsLunchBreakOn11_01OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();

            // For PO on 11 January, the calculated sum is expected to be zero. The last test
            // expects one hour from the total sum for the same code and date.
            var timeSpan = wh.GetAttendanceSumCalcTimePeriodForDate("PO", new DateTime(2013, 01, 11));

            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

       
        [Test]
        public void BelraNia2012_12_31_2013_02_01IsBreakfastTotalOn08_01OK()
        {
          
            SetupEmployee();
            // When
            SetupTest();

            // Then
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();

            // For SN on 8 January, the total sum matches the calculated sum checked in the first
            // test: both are 30 minutes.
            var timeSpan = wh.GetAttendanceSumTimePeriodForDate("SN", new DateTime(2013, 01, 08));

            Assert.AreEqual(new TimeSpan(0, 30, 0), timeSpan);

        }

       
        [Test]
        public void BelraNia2012_12_31_2013_02_01IsLunchBreaktotalOn11_01OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();

            var timeSpan = wh.GetAttendanceSumTimePeriodForDate("PO", new DateTime(2013, 01, 11));

            Assert.AreEqual(new TimeSpan(1, 0, 0), timeSpan);
        }
    }
}
