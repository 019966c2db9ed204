/*
 * Fills the captions, period line and Header.rpt subreport fields of any ReportDocument passed in.
 * Because it accepts a plain ReportDocument instead of a typed report, the layout must define
 * every name set here. That includes DateTimeText, CommentText, EditedText and YesText, which
 * WorkHistoryAllSumsReportLocalize does not set, while AttendanceCodeText is left unset.
 */
using System;
using Dratara.TimeAndAttendance.Strings;
using Dratara.Rcl;


namespace Dratara.TimeAndAttendance.Reports
{
	public static class WorkHistoryDaysSumPeriodsReportLocalize
	{

		/// <summary>
		/// Наполняет параметры отчета локализованными строками
		/// </summary>
		public static void SetLocalizedStrings(CrystalDecisions.CrystalReports.Engine.ReportDocument rep,
			DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, 
            string productName, string productVersion)
		{
			rep.SetParameterValue("PeriodText", Misc.m380);
			// The period is built as in WorkHistoryAllSumsReportLocalize: short date and short
			// time of each bound in the current culture, passed in from-date, from-time, to-date,
			// to-time order.
			rep.SetParameterValue("PeriodValueText",
				LocalizedString.Format(Misc.m381, 381, fromDateTime.ToString("d"),
				fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
			
			rep.SetParameterValue("DateTimeText", Misc.m398);
			rep.SetParameterValue("AttendanceNameText", Misc.m383);
			rep.SetParameterValue("CommentText", Misc.m386);
			rep.SetParameterValue("SunAndHolidayPeriodText", Misc.m402);
			rep.SetParameterValue("NightTimePeriodText", Misc.m403);
			rep.SetParameterValue("TimePeriodText", Misc.m387);
			rep.SetParameterValue("CalcTimePeriodText", Misc.m388);
			rep.SetParameterValue("EditedText", Misc.m389);
			rep.SetParameterValue("YesText", Misc.m378);
			rep.SetParameterValue("SumCalendarWorkTimeText", Misc.m390);
			rep.SetParameterValue("SumCalcWorkTimeText", Misc.m391);
			rep.SetParameterValue("BilanceText", Misc.m392);
			rep.SetParameterValue("SumEarlierExitsText", Misc.m714);
			rep.SetParameterValue("SumDelayText", Misc.m713);
			rep.SetParameterValue("SumSunAndHolidaysText", Misc.m394);
			rep.SetParameterValue("SumNightTimeText", Misc.m395);
			rep.SetParameterValue("SumOvertimeText", Misc.m396);
			rep.SetParameterValue("WarningText", Misc.m397);
			rep.SetParameterValue("GroupNameText", Misc.m377);
			rep.SetParameterValue("Page", Misc.m610);
			rep.SetParameterValue("of", Misc.m611);

			// These go to the "Header.rpt" subreport. Title and operatorLogin pass through
			// unchanged, while PrintDate and OperatorName receive Misc strings.
			rep.SetParameterValue("ReportNameText", title, "Header.rpt");
			rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
			rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
			rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
			rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
		}
	}
}
