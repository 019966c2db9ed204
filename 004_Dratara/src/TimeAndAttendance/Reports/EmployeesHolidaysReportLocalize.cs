/*
 * Fills the parameters of the employee holidays report with localized labels before it is shown,
 * working on any Crystal Reports ReportDocument passed in. Unlike the attendance list, it has no
 * period parameters: column labels, yes/no words, the year label and the totals labels come from
 * the Misc string table. The caller's title, operator login and product data go only to the
 * "Header.rpt" subreport.
 */
using System.Data.SqlClient;
using System.Drawing.Printing;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Description of EmployeesHolidaysReportLocalize.
    /// </summary>
    public static class EmployeesHolidaysReportLocalize
    {
        public static void SetLocalizedStrings(CrystalDecisions.CrystalReports.Engine.ReportDocument rep, string title, string operatorLogin, string productName, string productVersion)
        {
            // Parameter names must match those defined in the report file; the values are label
            // texts, and the figures themselves come from the report's data.
            rep.SetParameterValue("CodeText", Misc.m371);
            rep.SetParameterValue("NameText", Misc.m372);
            rep.SetParameterValue("NumDaysText", Misc.m373);
            rep.SetParameterValue("DaysCountText", Misc.m374);
            rep.SetParameterValue("DaysLeftText", Misc.m375);
            rep.SetParameterValue("ToWorkTimeText", Misc.m376);
            rep.SetParameterValue("YearText", Misc.m364);
            rep.SetParameterValue("GroupNameText", Misc.m377);
            // The report receives the yes and no words as parameters instead of printing raw
            // boolean values.
            rep.SetParameterValue("YesText", Misc.m378);
            rep.SetParameterValue("NoText", Misc.m379);
            rep.SetParameterValue("TotalCountText", Misc.m577);
            rep.SetParameterValue("LeftFromPreviousYearsText", Misc.m578);
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);

            // The third argument sends these five values to the subreport named "Header.rpt"
            // rather than to the main report.
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Product name and version are joined with a single space.
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }
    }
}
