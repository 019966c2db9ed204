/*
 * Fills a CalendarsReport's parameters with localized captions and caller-supplied values.
 * Main-report captions are set by name alone. Header captions and the operator and product details
 * go into the Header.rpt subreport, and the legend caption goes into CalendarDayTypesReport.rpt.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public static class CalendarsReportLocalize
    {

        public static void SetLocalizedStrings(CalendarsReport rep, string title, string operatorLogin, string productName, string productVersion)
        {
            rep.SetParameterValue("YearText", Strings.Misc.m364);
            rep.SetParameterValue("NameText", Strings.Misc.m365);
            rep.SetParameterValue("Custom1Text", Strings.Misc.m366);
            rep.SetParameterValue("Custom2Text", Strings.Misc.m367);
            rep.SetParameterValue("Page", Strings.Misc.m610);
            rep.SetParameterValue("of", Strings.Misc.m611);
            // The third argument names the subreport, so the parameter is looked up inside
            // Header.rpt rather than in the main report.
            rep.SetParameterValue("ReportNameText", title,"Header.rpt");
            rep.SetParameterValue("OperatorName", Strings.Misc.m368,"Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin,"Header.rpt");
            // PrintDate receives only the localized label text; no date value is passed here.
            rep.SetParameterValue("PrintDate", Strings.Misc.m369,"Header.rpt");
            // The product name and version are joined with a single space into one caption.
            rep.SetParameterValue("ProgramInfoText", productName+" "+productVersion,"Header.rpt");
		rep.SetParameterValue("LegendText", Strings.Misc.m370,"CalendarDayTypesReport.rpt");



        }

    }
}
