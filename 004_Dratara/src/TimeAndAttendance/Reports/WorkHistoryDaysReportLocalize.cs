/*
 * Fills a WorkHistoryDaysReport's parameters before display. The main report receives a formatted
 * period line and column and summary captions, mostly taken from Misc members. The Header.rpt
 * subreport receives the caller's title, login and product details. The caller passes the period
 * bounds only for the period line.
 */
using System;

using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
	public class WorkHistoryDaysReportLocalize
	{
		public static void SetLocalizedStrings (WorkHistoryDaysReport rep, DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, string productName, string productVersion)
		{
			rep.SetParameterValue ("PeriodText", Misc.m380);
			// LocalizedString.Format receives the Misc.m381 pattern, the number 381 and four
			// strings in this order: start date, start time, end date, end time. The "d" and "t"
			// formats use the current culture's short date and short time patterns, so the text
			// changes with the machine's regional settings.
			rep.SetParameterValue ("PeriodValueText", LocalizedString.Format (Misc.m381, 381, fromDateTime.ToString ("d"), fromDateTime.ToString ("t"), toDateTime.ToString ("d"), toDateTime.ToString ("t")));
			rep.SetParameterValue ("DateTimeText", Misc.m398);
			rep.SetParameterValue ("AttendanceNameText", Misc.m399);
			rep.SetParameterValue ("CommentText", Misc.m386);
			rep.SetParameterValue ("TimePeriodText", Misc.m400);
			rep.SetParameterValue ("CalcTimePeriodText", Misc.m401);
			rep.SetParameterValue ("EditedText", Misc.m389);
			rep.SetParameterValue ("YesText", Misc.m378);
			rep.SetParameterValue ("SumCalendarWorkTimeText", Misc.m390);
			rep.SetParameterValue ("SumCalcWorkTimeText", Misc.m391);
			rep.SetParameterValue ("BilanceText", Misc.m392);
			rep.SetParameterValue ("SumEarlierExitsText", Misc.m714);
			rep.SetParameterValue ("SumDelayText", Misc.m713);
			rep.SetParameterValue ("SumSunAndHolidaysText", Misc.m394);
			rep.SetParameterValue ("SumNightTimeText", Misc.m395);
			rep.SetParameterValue ("SumOvertimeText", Misc.m396);
			rep.SetParameterValue ("WarningText", Misc.m397);
			rep.SetParameterValue ("GroupNameText", Misc.m377);

			// From here the parameters match those EmployeeGroupsReport receives: page words on
			// the main report, header fields on the Header.rpt subreport.
			rep.SetParameterValue ("Page", Misc.m610);
			rep.SetParameterValue ("of", Misc.m611);
			rep.SetParameterValue ("ReportNameText", title, "Header.rpt");
			rep.SetParameterValue ("OperatorName", Misc.m368, "Header.rpt");
			rep.SetParameterValue ("OperatorNameText", operatorLogin, "Header.rpt");
			rep.SetParameterValue ("PrintDate", Misc.m369, "Header.rpt");
			rep.SetParameterValue ("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
		}
	}
}
