using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file WorkHistoryDisagreementReport.rpt.
    /// </summary>
    public class WorkHistoryDisagreementReport : ReportClass
    {
        public override string ResourceName
        {
            get { return "WorkHistoryDisagreementReport.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Component that lets a report cache hold WorkHistoryDisagreementReport; the forms declare it
    /// and call none of its members.
    /// </summary>
    public class CachedWorkHistoryDisagreementReport : Component, ICachedReport
    {
    }
}
