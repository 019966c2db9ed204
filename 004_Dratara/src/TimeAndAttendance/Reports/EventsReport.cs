using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EventsReport.rpt.
    /// </summary>
    public class EventsReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "EventsReport.rpt"; }
            set { }
        }
    }
}
