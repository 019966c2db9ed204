/*
 * Localizes a daily work-history details report. It pushes column captions, summary labels and a
 * warning caption from the Misc string table into named parameters, formats the chosen period into
 * one line, and fills the Header.rpt subreport with title, operator and product data. The period,
 * page and header calls match those of the other report localizers; only the column and summary
 * captions differ.
 */
using System;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    public static class WorkHistoryDaysDetailsReportLocalize
    {
        public static void SetLocalizedStrings(
            CrystalDecisions.CrystalReports.Engine.ReportDocument rep,
            DateTime fromDateTime,
            DateTime toDateTime,
            string title,
            string operatorLogin, 
            string productName,
            string productVersion)
        {
            rep.SetParameterValue("PeriodText", Misc.m380);
            // The period string fills the Misc.m381 template with the start date, start time, end
            // date and end time, each in the current culture's short date or short time form.
            rep.SetParameterValue("PeriodValueText",
                LocalizedString.Format(Misc.m381, 381, fromDateTime.ToString("d"), fromDateTime.ToString("t"),
                    toDateTime.ToString("d"), toDateTime.ToString("t")));
            rep.SetParameterValue("DateTimeText", Misc.m382);
            rep.SetParameterValue("AttendanceNameText", Misc.m383);
            rep.SetParameterValue("EventNameText", Misc.m384);
            rep.SetParameterValue("ControlPointNameText", Misc.m385);
            rep.SetParameterValue("CommentText", Misc.m386);
            rep.SetParameterValue("TimePeriodText", Misc.m387);
            rep.SetParameterValue("CalcTimePeriodText", Misc.m388);
            rep.SetParameterValue("EditedText", Misc.m389);
            rep.SetParameterValue("YesText", Misc.m378);
            rep.SetParameterValue("SumCalendarWorkTimeText", Misc.m390);
            rep.SetParameterValue("SumCalcWorkTimeText", Misc.m391);
            rep.SetParameterValue("BilanceText", Misc.m392);
            // The earlier-exits and delay captions come from m714 and m713, outside the m390 to
            // m397 run used by the neighbouring summary labels.
            rep.SetParameterValue("SumEarlierExitsText", Misc.m714);
            rep.SetParameterValue("SumDelayText", Misc.m713);
            rep.SetParameterValue("SumSunAndHolidaysText", Misc.m394);
            rep.SetParameterValue("SumNightTimeText", Misc.m395);
            rep.SetParameterValue("SumOvertimeText", Misc.m396);
            rep.SetParameterValue("WarningText", Misc.m397);
            rep.SetParameterValue("GroupNameText", Misc.m377);
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);

            // Set localized values in controls, in report header
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }
    }
}
