/*
 * Acceptance tests that run the calculation engine over one employee's work period and check each
 * total in the resulting work history against a fixed expected TimeSpan. Every test repeats the
 * same sequence on the shared fields of this partial class: SetupEmployee, then SetupTest, then
 * CalculationEngine.CalculateWorkResults(WorkPeriod), then CalculationEngine.WorkHistory(). Each
 * test then reads one figure from that history. Because each test rebuilds its setup and
 * recalculates, a test does not depend on another test having run first.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationPrimitives;
using Dratara.TimeAndAttendance.Library.DataAccess;
using Dratara.TimeAndAttendance.Library.DataAccess.SqlData;
using Dratara.TimeAndAttendance.Library.Common;
using Dratara.TimeAndAttendance.BusinessLogic.DbAccess;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class TorlaVik_AcceptanceTest2014_12_0514_34
    {
         #region "Test Case -Test -5.12.2014-14:34"
        /// <summary>
        /// Checks the calculated time period; the other tests in this region follow the same
        /// arrange, act and assert pattern and differ only in the history getter and the expected
        /// value.
        /// </summary>
        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsWorkTimeOK()
        {
            // Arrange
            SetupEmployee();
            // SetupEmployee runs before SetupTest in every test, and the tests keep that order.
            SetupTest();
            
            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The history is read only after CalculateWorkResults has run on WorkPeriod, so the
            // values asserted below come from this run's calculation.
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            //Assert
            TimeSpan p = Result.GetCalcTimePeriod();

            // TimeSpan(hours, minutes, seconds): 45 + 3 gives 48 minutes, so the expected value is
            // 145 h 48 min.
            Assert.AreEqual(new TimeSpan(145, 45 + 3, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsTotalTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            // GetTimePeriod is checked separately from GetCalcTimePeriod, and the two have
            // different expected values.
            TimeSpan p = Result.GetTimePeriod();
            
            // 54 + 2 gives 56 minutes, so the expected value is 155 h 56 min, which is 8 h 8 min
            // more than the calculated period asserted in the first test.
            Assert.AreEqual(new TimeSpan(155, 54 + 2, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsWorkTimeAttendanceOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            // Sums calculated time only for attendance entries with the code "PR".
            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("PR");

            // 55 + 2 gives 57 minutes, so the expected value is 130 h 57 min.
            Assert.AreEqual(new TimeSpan(130, 55 + 2, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsNightTimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetNightTime();

            // Expected night time is 65 h 8 min.
            Assert.AreEqual(new TimeSpan(65, 8, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetOvertimesSum();

            // Expected overtime total is 2 h 11 min. This is the same figure the N1 test expects,
            // while the N2 to N5 tests expect zero.
            Assert.AreEqual(new TimeSpan(2, 11, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeN1OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("N1");

            // Uses the same summing method as the "PR" test, but for code "N1", and expects all 2
            // h 11 min of the overtime total here.
            Assert.AreEqual(new TimeSpan(2, 11, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeN2OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("N2");

            // N2, N3, N4 and N5 each expect a zero TimeSpan, so any time the engine assigns to
            // these codes makes these tests fail.
            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeN3OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("N3");

            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeN4OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("N4");

            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsOvertimeN5OK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetAttendanceSumCalcTimePeriod("N5");

            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsSunAndholidayOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetSunAndHolidays();

            // Expected Sunday and holiday time is 15 h 29 min.
            Assert.AreEqual(new TimeSpan(15, 29, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsDelaysOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetDelays();

            // Delays here and early exits in the next test are both expected to be zero for this
            // period.
            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }

        [Test()]
        public void TorlaVik2014_10_31_2014_12_01IsEarlierExitsOK()
        {
            // Arrange
            SetupEmployee();
            SetupTest();

            //Act
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory Result = CalculationEngine.WorkHistory();

            TimeSpan p = Result.GetEarlierExits();

            Assert.AreEqual(new TimeSpan(0, 0, 0), p);
        }
        #endregion
    }
}
