/*
 * Sets every localized caption of an EventsReport: column labels and the yes word from the Misc
 * string table, the requested period and the page labels. In the Header.rpt subreport it also sets
 * the title, operator login, print-date label and product info.
 */
using System;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{ 
    public static class EventsReportLocalize
    {
        /// <summary>
        /// Takes the typed EventsReport rather than a plain ReportDocument, so only that report can
        /// be passed; each parameter name used below must match one defined in its layout.
        /// </summary>
        public static void SetLocalizedStrings(
            EventsReport rep, 
            DateTime fromDateTime, 
            DateTime toDateTime,
            string title,
            string operatorLogin, 
            string productName,
            string productVersion
            )
        {
            rep.SetParameterValue("PeriodText", Misc.m380);
            // The period line is built exactly as in the other localizers, from the start and end
            // dates and times in short culture formats.
            rep.SetParameterValue("PeriodValueText", LocalizedString.Format(Misc.m381, 381,
                fromDateTime.ToString("d"), fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
            rep.SetParameterValue("DateTimeText", Misc.m434);
            rep.SetParameterValue("EmployeeTAIDText", Misc.m163);
            rep.SetParameterValue("FirstNameText", Misc.m164);
            rep.SetParameterValue("LastNameText", Misc.m165);
            rep.SetParameterValue("EmployeeGroupsNameText", Misc.m124);
            rep.SetParameterValue("ControlPointsNameText", Misc.m146);
            rep.SetParameterValue("EventTypesNameText", Misc.m435);
            rep.SetParameterValue("EditedText", Misc.m389);
            rep.SetParameterValue("DeletedText", Misc.m436);
            rep.SetParameterValue("YesText", Misc.m378);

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
