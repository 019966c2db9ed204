using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EmployeesReport.rpt.
    /// </summary>
    public class EmployeesReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "EmployeesReport.rpt"; }
            set { }
        }
    }
}
