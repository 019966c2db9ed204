using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file WorkHistoryAllSumsReport.rpt.
    /// </summary>
    public class WorkHistoryAllSumsReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "WorkHistoryAllSumsReport.rpt"; }
            set { }
        }
    }
}
