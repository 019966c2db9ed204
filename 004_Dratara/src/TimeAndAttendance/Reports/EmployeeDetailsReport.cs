using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EmployeeDetailsReport.rpt.
    /// </summary>
    public class EmployeeDetailsReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "EmployeeDetailsReport.rpt"; }
            set { }
        }
    }
}
