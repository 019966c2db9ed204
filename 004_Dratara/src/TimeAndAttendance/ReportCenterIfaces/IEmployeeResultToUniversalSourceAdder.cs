/*
 * Takes a CalcAttendancesDataSet and returns ReportEmplWorkHistDTO rows for employee work-history
 * reporting.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DTO;

namespace Dratara.TimeAndAttendance.ReportCenterIfaces
{
    public interface IEmployeeResultToUniversalSourceAdder
    {
        List<ReportEmplWorkHistDTO> AddEmployeeHistory(CalcAttendancesDataSet cs);
    }
}
