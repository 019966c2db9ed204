using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EmployeeToLeaveAllowancePlus3ColumnsRpt.rpt.
    /// </summary>
    public class EmployeeToLeaveAllowancePlus3ColumnsRpt : ReportClass
    {
        public override string ResourceName
        {
            get { return "EmployeeToLeaveAllowancePlus3ColumnsRpt.rpt"; }
            set { }
        }
    }
}
