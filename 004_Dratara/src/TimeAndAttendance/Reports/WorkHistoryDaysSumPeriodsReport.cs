using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file WorkHistoryDaysSumPeriodsReport.rpt.
    /// </summary>
    public class WorkHistoryDaysSumPeriodsReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "WorkHistoryDaysSumPeriodsReport.rpt"; }
            set { }
        }
    }
}
