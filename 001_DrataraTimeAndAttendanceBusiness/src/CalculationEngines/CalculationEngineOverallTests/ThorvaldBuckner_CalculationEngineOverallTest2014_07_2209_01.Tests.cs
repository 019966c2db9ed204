/*
 * Runs the calculation engine over one work period and checks the totals it records in the work
 * history. Each test calls SetupEmployee, SetupTest, CalculateWorkResults on WorkPeriod and then
 * WorkHistory, in that order. Every assertion therefore sees a fresh calculation, whichever tests
 * ran before it. The expected values fit together: PR attendance plus overtime equals the total
 * work time.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using BusinessObjects;
    using NUnit.Framework;

    public partial class ThorvaldBuckner_CalculationEngineOverallTest2014_07_2209_01
    {
        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // The calculation fills the engine's work history, and WorkHistory is read only
            // afterwards, so the getters below report the results of this run.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetCalcTimePeriod();
            // TimeSpan(hours, minutes, seconds) accepts hours above 23, so 203 hours 21 minutes is
            // 8 days 11:21. The calculated and raw totals are both expected to equal this for this
            // data.
            Assert.AreEqual(new TimeSpan(203, 21, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(203, 21, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("PR");
            // Time counted under PR is 189:57, and adding the 13:24 of overtime gives 189:57 +
            // 13:24 = 203:21, the whole work time asserted above.
            Assert.AreEqual(new TimeSpan(189, 57, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetOvertimesSum();
            // The overtime sum matches the N1 total exactly, since N2 through N5 are each expected
            // to be zero below.
            Assert.AreEqual(new TimeSpan(13, 24, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(13, 24, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("N2");
            // Zero here, and for N3 to N5, shows that all overtime of this period lands in N1.
            Assert.AreEqual(new TimeSpan(00, 00, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(00, 00, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 00), cal);
        }

        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 00), cal);
        }


        [Test]
        public void ThorvaldBuckner2012_12_31_2013_02_01IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var hist = CalculationEngine.WorkHistory();
            var cal = hist.GetSunAndHolidays();
            // Sunday and holiday time is a separate figure, expected at 7 hours 51 minutes.
            Assert.AreEqual(new TimeSpan(07, 51, 00), cal);
        }
    }
}
