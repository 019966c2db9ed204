/*
 * Acceptance tests that run the calculation engine over an employee's work period and check how
 * many absences the resulting work history records on a single date. Each test follows the same
 * sequence: SetupEmployee, then SetupTest, then CalculateWorkResults over WorkPeriod. Only after
 * that does it read WorkHistory, because the history is what the calculation produces. The three
 * tests differ only in the absence code and the date they check, and each expects exactly one
 * absence.
 */
using System;

using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.DataProvider;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjectsConstants;
using Dratara.TimeAndAttendance.BusinessLogicEngine.CalculationEngines.RMCalculationEngine;
using Dratara.TimeAndAttendance.DLL.DtoBases;
using Dratara.TimeAndAttendance.BusinessLogicEngine.CalculationEngines.RMCalculationEngine.Helpers;
using Dratara.TimeAndAttendance.DLL.HelperClasses;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner;



namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    public partial class BelraNia_AcceptanceTest2015_01_1909_17
    {
        [Test]
        public void BelraNia2012_12_31_2013_02_01HasVacationOnDay()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            // Counts absences with code "UW" on 29 January 2013; any other count, including zero,
            // fails the test.
            var daysAbsenceValue = workHistory.GetHowManyAbsencesOnDate("UW", new DateTime(2013, 1, 29));

            Assert.AreEqual(1, daysAbsenceValue);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01HasLeaveOnDemanOnDay()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            // Same check with code "UWZ" on 4 January 2013.
            var daysAbsenceValue = workHistory.GetHowManyAbsencesOnDate("UWZ", new DateTime(2013, 1, 4));

            Assert.AreEqual(1, daysAbsenceValue);
        }

        [Test]
        public void BelraNia2012_12_31_2013_02_01HasTripOnDutyOnDay()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = CalculationEngine.WorkHistory();
            // Same check with code "DE" on 17 January 2013.
            var daysAbsenceValue = workHistory.GetHowManyAbsencesOnDate("DE", new DateTime(2013, 1, 17));

            Assert.AreEqual(1, daysAbsenceValue);
        }
    }
}
