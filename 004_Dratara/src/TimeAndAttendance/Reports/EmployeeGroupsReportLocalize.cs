/*
 * Fills an EmployeeGroupsReport's parameters with display text. Captions and page-numbering words
 * taken from Misc members go to the main report. The caller's title and operator login, a caption
 * pair and a product line go to the Header.rpt subreport.
 */
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
	public static class EmployeeGroupsReportLocalize
	{
		public static void SetLocalizedStrings (EmployeeGroupsReport rep, string title, string operatorLogin, string productName, string productVersion)
		{
			rep.SetParameterValue ("NameText", Misc.m365);
			rep.SetParameterValue ("Custom1Text", Misc.m366);
			rep.SetParameterValue ("Custom2Text", Misc.m367);
			rep.SetParameterValue ("Page", Misc.m610);
			rep.SetParameterValue ("of", Misc.m611);
			// The third argument targets the subreport named Header.rpt rather than the main
			// report.
			rep.SetParameterValue ("ReportNameText", title, "Header.rpt");
			rep.SetParameterValue ("OperatorName", Misc.m368, "Header.rpt");
			rep.SetParameterValue ("OperatorNameText", operatorLogin, "Header.rpt");
			rep.SetParameterValue ("PrintDate", Misc.m369, "Header.rpt");
			// Joined with one space, so an empty version still leaves a trailing space.
			rep.SetParameterValue ("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
		}
	}
}
