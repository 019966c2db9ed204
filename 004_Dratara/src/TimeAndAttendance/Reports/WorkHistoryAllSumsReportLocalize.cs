/*
 * Fills a WorkHistoryAllSumsReport's parameters with display text before it is shown.
 * SetLocalizedStrings takes captions from the Misc string table, builds the period line from the
 * two dates, and then sets the title, operator, print-date and program fields of the Header.rpt
 * subreport. Each name passed to SetParameterValue must match a parameter defined in that layout.
 */
using System;
using Dratara.TimeAndAttendance.Strings;
using Dratara.Rcl;


namespace Dratara.TimeAndAttendance.Reports
{
	public static class WorkHistoryAllSumsReportLocalize
	{

		/// <summary>
		/// Наполняет параметры отчета локализованными строками
		/// </summary>
		public static void SetLocalizedStrings(WorkHistoryAllSumsReport rep,
			DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin,
            string productName, string productVersion)
		{
			rep.SetParameterValue("PeriodText", Misc.m380);
			// Both bounds use the current culture's short date ("d") and short time ("t")
			// patterns, so an 08:00 start prints as "8:00 AM" under en-US.
			rep.SetParameterValue("PeriodValueText",
				LocalizedString.Format(Misc.m381, 381, fromDateTime.ToString("d"),
				fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
			
			rep.SetParameterValue("AttendanceCodeText", "Kod");
			rep.SetParameterValue("AttendanceNameText", Misc.m383);
			rep.SetParameterValue("SunAndHolidayPeriodText", Misc.m402);
			rep.SetParameterValue("NightTimePeriodText", Misc.m403);
			rep.SetParameterValue("TimePeriodText", Misc.m387);
			rep.SetParameterValue("CalcTimePeriodText", Misc.m388);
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

			// The three-argument overload sets the parameter on the subreport named "Header.rpt"
			// instead of the main report.
			rep.SetParameterValue("ReportNameText", title, "Header.rpt");
			rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
			rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
			rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
			// productName and productVersion are joined with one space; C# treats a null part as
			// empty, so "A" and null give "A ".
			rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
		}
	}
}
