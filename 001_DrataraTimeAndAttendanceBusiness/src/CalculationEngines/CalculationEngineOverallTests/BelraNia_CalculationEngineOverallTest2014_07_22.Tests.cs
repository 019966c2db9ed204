/*
 * NUnit tests that run the calculation engine over one work period and check each time total it
 * reports against a fixed expected TimeSpan. Every test follows the same path: SetupEmployee, then
 * SetupTest, then CalculateWorkResults on WorkPeriod, then WorkHistory, then one getter checked
 * with AreEqual. CalculationEngine and WorkPeriod come from the other part of this partial class
 * and are used only after both setup calls. Each test repeats the whole sequence, so none depends
 * on another having run first.
 */
using System;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.RulesObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.ConfigurationService;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class BelraNia_CalculationEngineOverallTest2014_07_22
    {
        [Test]
        public void BelraNia2012_12_31_2013_02_01IsWorkTimeOK()
        {
            // Employee setup comes before test setup in every test; keep this order when adding
            // tests.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetCalcTimePeriod();
            // TimeSpan(191, 55, 0) means 191 hours 55 minutes. Hours above 23 roll into days,
            // giving 7 days 23:55. AreEqual compares the resulting values, so the expectation can
            // be written in total hours.
            Assert.AreEqual(new TimeSpan(191, 55, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetTimePeriod();
            // The total from GetTimePeriod is 222:19, which is 30:24 more than the 191:55
            // calculated time checked in the first test.
            Assert.AreEqual(new TimeSpan(222, 19, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // Only the attendance code "PR" is summed here. Its expected 158:25 is 33:30 below the
            // 191:55 calculated time.
            Assert.AreEqual(new TimeSpan(158, 25, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetNightTime();
            // The expected night time is zero for this period.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // Zero overtime is expected, which agrees with the five N-code sums checked below,
            // each also expected to be zero.
            var timeSpan = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The five N-code tests differ only in the code string passed to
            // GetAttendanceSumCalcTimePeriod.
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsAunAndHolidaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetSunAndHolidays();
            // Sundays and holidays are expected to total exactly 8 hours within the period.
            Assert.AreEqual(new TimeSpan(8, 0, 0), timeSpan);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var timeSpan = workHistory.GetDelays();
            // Delays are expected to total zero over the whole period.
            Assert.AreEqual(new TimeSpan(0, 0, 0), timeSpan);
        }
    }
}
