namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The report centre's printout as a document of MainForm: the 8-column template, whose
    /// parameters it takes (the grid, its print helper and the report parameters).
    /// </summary>
    public class ReportCenterReport : ReportCenterTemplate8Columns
    {
        public ReportCenterReport(object[] parameters) : base(parameters)
        {
        }
    }
}
