using System;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    ///  ласс локализации отчета "—обыти€ системы"
    /// </summary>
    public static class SystemEventsReportLocalize
    {

        /// <summary>
        /// ”становить переменные локализации дл€ отчета
        /// </summary>
        /// <param name="rep">—труктура отчетов по —обытиям</param>
        /// <param name="fromDateTime"> начало диапазона дл€ отчета</param>
        /// <param name="toDateTime"> конец диапазона дл€ отчета</param>
        /// <param name="title">»м€ отчета</param>
        /// <param name="operatorLogin">ќператор</param>
        /// <param name="productName">»м€ программы</param>
        /// <param name="productVersion">¬ерси€ программы</param>
        public static void SetLocalizedStrings(SystemEventsReport rep, DateTime fromDateTime, DateTime toDateTime, string title,
          string operatorLogin, string productName, string productVersion)
        {
            // Parameter names must match those defined in the report; the caption texts come from
            // the localized Misc strings so the printed labels follow the application language.
            rep.SetParameterValue("PeriodText", Misc.m380);
            // Four arguments fill the period template: start date, start time, end date, end time.
            // "d" and "t" are the current culture's short date and short time patterns.
            rep.SetParameterValue("PeriodValueText", LocalizedString.Format(Misc.m381, 381,
              fromDateTime.ToString("d"), fromDateTime.ToString("t"), toDateTime.ToString("d"), toDateTime.ToString("t")));
            rep.SetParameterValue("DateTimeText", Misc.m434);
            rep.SetParameterValue("ControlPointsNameText", Misc.m146);
            rep.SetParameterValue("EventTypesNameText", Misc.m435);
            rep.SetParameterValue("YesText", Misc.m378);
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);

            // Values from here on go to the "Header.rpt" subreport, whose parameters are set
            // separately from the main report's.
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Name and version are joined with one space, so an empty version leaves a trailing
            // space.
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }

    }
}
