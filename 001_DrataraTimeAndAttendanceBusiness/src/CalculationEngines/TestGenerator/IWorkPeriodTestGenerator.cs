using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TestGenerator
{
    /// <summary>
    /// Writes an NUnit acceptance test from a live work period
    /// </summary>
    public interface IWorkPeriodTestGenerator
    {
        TaWorkPeriod WorkPeriod { get; set; }
        string GenerateAll(DateTime date);
        bool SaveToFile(string srccode, string baseFilename);
    }
}
