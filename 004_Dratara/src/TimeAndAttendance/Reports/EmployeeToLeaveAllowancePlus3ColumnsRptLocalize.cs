using System;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Fills the text parameters of EmployeeToLeaveAllowancePlus3ColumnsRpt in the current language, with the texts of EmployeeToLeaveAllowanceRptLocalize.
    /// </summary>
    public static class EmployeeToLeaveAllowancePlus3ColumnsRptLocalize
    {
        public static void SetLocalizedStrings(EmployeeToLeaveAllowancePlus3ColumnsRpt rep, DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, string productName, string productVersion)
        {
            EmployeeToLeaveAllowanceRptLocalize.SetLocalizedStrings(rep, fromDateTime, toDateTime, title, operatorLogin, productName, productVersion);
        }
    }
}
