/*
 * Fills a Crystal Reports document's parameter fields with localized labels from the Misc string
 * resources, plus the caller's title, operator login and product name and version. Calls without a
 * subreport name set parameters of the main report. Calls naming Header.rpt or
 * CalendarDayTypesReport.rpt set parameters inside those subreports.
 */
using System;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// класс установки локализованных значений полей отчётов Сrystal Report
    /// </summary>
    static public class EmployeesReportLocalize
    {
        /// <summary>
        /// установка значений в поля отчёта
        /// </summary>
        /// <param name="rep">ссылка на объект отчёта</param>
        /// <param name="title">название отчёта</param>
        /// <param name="operatorLogin">лоигин пользователя прграммы</param>
        /// <param name="productName">название программы</param>
        /// <param name="productVersion">версия программы</param>
        static public void SetLocalizedStrings(CrystalDecisions.CrystalReports.Engine.ReportDocument rep, String title, String operatorLogin, string productName, string productVersion)
        {
            // With no third argument, each call sets the named parameter of the main report, not
            // of a subreport.
            rep.SetParameterValue("EmployeeTAIDText", Misc.m163);
            rep.SetParameterValue("FirstNameText", Misc.m164);
            rep.SetParameterValue("LastNameText", Misc.m165);
            rep.SetParameterValue("GroupNameText", Misc.m124);
            rep.SetParameterValue("CalendarNameText", Misc.m126);
            rep.SetParameterValue("CalendarYearText", Misc.m430);
            rep.SetParameterValue("Custom1Text", Misc.m366);
            rep.SetParameterValue("Custom2Text", Misc.m367);
            rep.SetParameterValue("Custom3Text", Misc.m368);
            rep.SetParameterValue("Custom4Text", Misc.m369);
            rep.SetParameterValue("EmploymentDateText", Misc.m431);
            rep.SetParameterValue("DismissedDateText", Misc.m432);
            rep.SetParameterValue("WorkCalendarText", Misc.m433);
            rep.SetParameterValue("NoCalendarText", Misc.m039);
            // The "Page" and "of" labels are set as separate parameters, so their wording comes
            // from the resources and not from the report layout.
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);
            // From here on, the third argument sends each value to the Header.rpt subreport. The
            // values are the caller's title and login, not resource strings.
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Name and version are joined with one space, so "App" and "1.2" give "App 1.2".
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");

            // Only this parameter is set inside the CalendarDayTypesReport.rpt subreport.
            rep.SetParameterValue("LegendText", Misc.m370, "CalendarDayTypesReport.rpt");
        }
    }
}
