using System;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Fills the text parameters of EmployeeDetailsReport in the current language, with the texts of EmployeesReportLocalize.
    /// </summary>
    public static class EmployeeDetailsReportLocalize
    {
        public static void SetLocalizedStrings(EmployeeDetailsReport rep, string title, string operatorLogin, string productName, string productVersion)
        {
            EmployeesReportLocalize.SetLocalizedStrings(rep, title, operatorLogin, productName, productVersion);
        }
    }
}
