/*
 * Runs the calculation engine over one employee's WorkPeriod and checks each figure it produces in
 * its own NUnit test. Every test repeats the same sequence: SetupEmployee, then SetupTest, then
 * CalculateWorkResults on WorkPeriod, then WorkHistory to get the TaWorkHistory. It then reads one
 * total and compares it to a fixed TimeSpan. The expected values cover work time, total time,
 * attendance sums per code, night time, overtime and Sunday and holiday time.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using NUnit.Framework;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;

    public partial class PrireRex_CalculationEngineOverallTest2014_07_18
    {
        [Test]
        public void PrireRex2012_12_31_2013_02_01IsWorkTimeOK()
        {
            // Both setup calls come before CalculateWorkResults, so the engine calculates from the
            // employee and test data they prepare.
            SetupEmployee();
            SetupTest();

            // WorkHistory is read only after this call, so the totals asserted below are the ones
            // this calculation produced.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetCalcTimePeriod();
            // TimeSpan(hours, minutes, seconds) accepts hours above 23, so 181 hours 13 minutes is
            // stored as 7 days 13 hours 13 minutes. AreEqual compares the exact value, so the
            // result must match to the second.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(181, 13, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetTimePeriod();
            // GetTimePeriod is expected to exceed GetCalcTimePeriod from the first test: 190:57
            // minus 181:13 leaves 9 hours 44 minutes.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(190, 57, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // With the code "PR" the sum is 173:43, which is 7 hours 30 minutes below the 181:13
            // that GetCalcTimePeriod returns.
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            NUnit.Framework.Assert.AreEqual(new TimeSpan(173, 43, 0), value);
        }




        [Test]
        public void PrireRex2012_12_31_2013_02_01IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetNightTime();

            // A zero TimeSpan is expected, so any night time calculated for this period fails the
            // test.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetOvertimesSum();
            // The overtime sum is expected to be zero. The N1 to N5 tests below query each of
            // those codes separately and also expect zero.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }


        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            // This is the same GetAttendanceSumCalcTimePeriod call used for "PR"; only the code
            // passed and the expected value differ.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }


        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }

        [Test]
        public void PrireRex2012_12_31_2013_02_01IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            NUnit.Framework.Assert.AreEqual(new TimeSpan(0, 0, 0), value);
        }



        [Test]
        public void PrireRex2012_12_31_2013_02_01IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan value = workHistory.GetSunAndHolidays();
            // Eight hours of Sunday and holiday time are expected, the only nonzero figure here
            // apart from the work, total and attendance times.
            NUnit.Framework.Assert.AreEqual(new TimeSpan(8, 0, 0), value);
        }


    }
}
