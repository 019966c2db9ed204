/*
 * Checks the calculation engine's totals for one employee over one work period. Each test repeats
 * the same steps in the same order: SetupEmployee, then SetupTest, then CalculateWorkResults on
 * WorkPeriod, and only then WorkHistory. One total is read from the returned TaWorkHistory and
 * compared with a fixed TimeSpan. The expected values agree with one another, as traced below, so
 * changing one usually means rechecking the others.
 */
using System;
using rmTimeAndAttendanceAdministration.DataAccessLayer;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using rmTA.Services.ServiceContracts;
using rmTA.Services;
using rmCardDefinitionsConsoleTest;
using NUnit.Framework;
using rmTimeAndAttendanceServiceTest;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests.Shared;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests { 
public partial class rmCalculationEngineOverallTest2014_07_18_2 
{
    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsWorkTimeOK()
    {
        // Each test calls both setup methods itself before calculating, so none relies on an
        // earlier test having run them.
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetCalcTimePeriod();
        // The three-argument TimeSpan is hours, minutes and seconds, so this is 193 hours 34
        // minutes. Hours above 23 roll into days, which gives 8 days 1 hour 34 minutes.
        Assert.AreEqual(new TimeSpan(193, 34, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsTotalTimeOK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetTimePeriod();
        // The four-argument form starts with days. 8 days 1 hour 34 minutes is 8*24+1 = 193 hours
        // 34 minutes, the same span the calculated work time test expects.
        Assert.AreEqual(new TimeSpan(8, 1, 34, 00), actualHours); 
    }


    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsWorkTimeAttendanceOK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
        // Attendance code "PR" is expected at 182:27. Adding the 11:07 overtime sum gives 182:27 +
        // 11:07 = 193:34, the calculated work time above.
        Assert.AreEqual(new TimeSpan(182, 27, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsNightTimeOK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetNightTime();
        // 44 hours 49 minutes, given in hours and minutes like the other single totals.
        Assert.AreEqual(new TimeSpan(44, 49, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeOK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetOvertimesSum();
        // The overtime sum of 11:07 splits into the N1 and N2 totals below, 10:46 + 0:21 = 11:07,
        // with N3 to N5 expected at zero.
        Assert.AreEqual(new TimeSpan(11, 7, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsSunAndholidayOK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetSunAndHolidays();
        // Zero is expected, so GetSunAndHolidays must report no time at all for this period.
        Assert.AreEqual(new TimeSpan(0, 0, 00), actualHours); 
    }


    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeN1OK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
        // 10 hours 46 minutes. Together with N2's 21 minutes, this accounts for all of the
        // overtime that the overtime-sum test checks.
        Assert.AreEqual(new TimeSpan(10, 46, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeN2OK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("N2");
        Assert.AreEqual(new TimeSpan(0, 21, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeN3OK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("N3");
        // N3, N4 and N5 are each expected at zero, so any time the engine places under these codes
        // fails these tests.
        Assert.AreEqual(new TimeSpan(0, 0, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeN4OK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("N4");
        Assert.AreEqual(new TimeSpan(0, 0, 00), actualHours); 
    }

    [Test]
    public void WeldeMex2012_12_31_2013_02_01IsOvertimeN5OK()
    {
        SetupEmployee();
        SetupTest();
        CalculationEngine.CalculateWorkResults(this.WorkPeriod);
        TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();

        TimeSpan actualHours = taWorkHistory.GetAttendanceSumCalcTimePeriod("N5");
        Assert.AreEqual(new TimeSpan(0, 0, 00), actualHours); 
    }
}

}
