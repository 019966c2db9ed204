/*
 * Fills the parameters of the attendance list report with localized labels and run values before
 * it is displayed. Column labels and paging words come from the Misc string table. The last five
 * values are sent to the subreport named "Header.rpt" by passing its name as a third argument.
 */
using System;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    public class EmployeeListOfAttendanceRptLocalize
    {
        public static void SetLocalizedStrings(EmployeeListOfAttendanceRpt rep, DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, string productName, string productVersion)
        {
            rep.SetParameterValue("PeriodText", Misc.m380);
            // The period is formatted through LocalizedString.Format with the string and its
            // number 381. Each bound is given as the culture's short date ("d") and short time
            // ("t"), so four values fill the pattern in the order from-date, from-time, to-date,
            // to-time.
            rep.SetParameterValue("PeriodValueText", LocalizedString.Format(Misc.m381, 381,
            fromDateTime.ToString("d"), fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
            rep.SetParameterValue("FirstAndLastNameText", Misc.m580);
            rep.SetParameterValue("DayOfTheMonthText", Misc.m605);
            rep.SetParameterValue("DayOfWeekText", Misc.m606);
            rep.SetParameterValue("AttendanceText", Misc.m607);
            rep.SetParameterValue("AbsenceText", Misc.m608);
            rep.SetParameterValue("GroupNameText", Misc.m377);
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);

            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            // PrintDate receives only a label text, not a date value.
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Product name and version are joined with a single space.
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }
    }
}
