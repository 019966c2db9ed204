/*
 * Fills the text parameters of a leave-allowance report document with captions from the Misc
 * string table, a formatted period and header values. Main-report parameters are set by name
 * alone, while the last five go to the subreport named Header.rpt through the three-argument
 * overload.
 */
using System;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    public class EmployeeToLeaveAllowanceRptLocalize
    {
        public static void SetLocalizedStrings(
            CrystalDecisions.CrystalReports.Engine.ReportDocument rep,
            DateTime fromDateTime,
            DateTime toDateTime,
            string title,
            string operatorLogin,
            string productName,
            string productVersion
            )
        {
            rep.SetParameterValue("PeriodText", Misc.m380);
            // Four arguments fill the Misc.m381 template: start date, start time, end date and end
            // time, using the current culture's short date ("d") and short time ("t") patterns.
            rep.SetParameterValue("PeriodValueText", LocalizedString.Format(Misc.m381, 381,
                fromDateTime.ToString("d"), fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
            rep.SetParameterValue("EmployeeTAIDText", Misc.m579);
            rep.SetParameterValue("FirstAndLastNameText", Misc.m580);
            rep.SetParameterValue("DaysToLeaveAllowanceText", Misc.m581);

            rep.SetParameterValue("SumCalendarWorkTimeText", Misc.m390);
            rep.SetParameterValue("SumCalcWorkTimeText", Misc.m391);
            rep.SetParameterValue("GroupNameText", Misc.m377);

            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);
         
            // Set localized values in controls, in report header
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Product name and version are joined with one space; a null version still yields the
            // name followed by a trailing space.
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }
    }
}
