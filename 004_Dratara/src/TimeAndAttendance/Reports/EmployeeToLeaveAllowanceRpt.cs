using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EmployeeToLeaveAllowanceRpt.rpt.
    /// </summary>
    public class EmployeeToLeaveAllowanceRpt : ReportClass
    {
        public override string ResourceName
        {
            get { return "EmployeeToLeaveAllowanceRpt.rpt"; }
            set { }
        }
    }
}
