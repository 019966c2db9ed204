using System;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// класс установки локализованных значений полей отчётов Сrystal Report
    /// </summary>
    static public class ControlPointsReportLocalize
    {
        /// <summary>
        /// установка значений в поля отчёта
        /// </summary>
        /// <param name="rep">ссылка на объект отчёта</param>
        /// <param name="title">название отчёта</param>
        /// <param name="operatorLogin">лоигин пользователя прграммы</param>
        /// <param name="productName">название программы</param>
        /// <param name="productVersion">версия программы</param>
        static public void SetLocalizedStrings(ControlPointsReport rep, String title, String operatorLogin, string productName, string productVersion)
        {
            // Main-report parameter names must match those defined in ControlPointsReport, or
            // setting them fails at runtime.
            rep.SetParameterValue("ControlPointTAIDText", Misc.m425);
            rep.SetParameterValue("NameText", Misc.m365);
            rep.SetParameterValue("Custom1Text", Misc.m366);
            rep.SetParameterValue("Custom2Text", Misc.m367);
            rep.SetParameterValue("Page", Misc.m610);
            rep.SetParameterValue("of", Misc.m611);
            // From here on, values go to the Header.rpt subreport, which is shared in name with
            // the employees report and is filled the same way.
            rep.SetParameterValue("ReportNameText", title, "Header.rpt");
            rep.SetParameterValue("OperatorName", Misc.m368, "Header.rpt");
            rep.SetParameterValue("OperatorNameText", operatorLogin, "Header.rpt");
            rep.SetParameterValue("PrintDate", Misc.m369, "Header.rpt");
            // Joined with a single space, so "App" and "2.1" print as "App 2.1".
            rep.SetParameterValue("ProgramInfoText", productName + " " + productVersion, "Header.rpt");
        }
    }
}
