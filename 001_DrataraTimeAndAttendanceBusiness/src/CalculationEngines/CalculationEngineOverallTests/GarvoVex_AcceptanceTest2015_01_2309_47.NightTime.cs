/*
 * Acceptance test in a partial fixture. It prepares the employee and work period, runs the
 * calculation engine over that period, and expects the resulting work history to report exactly 1
 * hour 20 minutes of night time on 13 January 2015. Both setup calls must come before
 * CalculateWorkResults, and WorkHistory is read only after it.
 */
using System;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class GarvoVex_AcceptanceTest2015_01_2309_47
    {
        [Test]
        public void GarvoVex2014_12_31_2015_02_01IsNightTimeOn13_01OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan nightTime =
                workHistory.GetNightTimeForDate(new DateTime(2015, 1, 13));
            Assert.AreEqual(new TimeSpan(1, 20, 00), nightTime);
        }
    }
}
