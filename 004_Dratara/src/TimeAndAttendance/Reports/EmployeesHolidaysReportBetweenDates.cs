using CrystalDecisions.CrystalReports.Engine;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Typed wrapper over the embedded Crystal Reports file EmployeesHolidaysReportBetweenDates.rpt.
    /// </summary>
    public class EmployeesHolidaysReportBetweenDates : ReportClass
    {
        public override string ResourceName
        {
            get { return "EmployeesHolidaysReportBetweenDates.rpt"; }
            set { }
        }
    }
}
