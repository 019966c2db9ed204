using System;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Fills the text parameters of EmployeesHolidaysReportBetweenDates in the current language, with the texts of EmployeesHolidaysReportLocalize.
    /// </summary>
    public static class EmployeesHolidaysReportLocalizeBetweenDates
    {
        public static void SetLocalizedStrings(EmployeesHolidaysReportBetweenDates rep, string title, string operatorLogin, string productName, string productVersion)
        {
            EmployeesHolidaysReportLocalize.SetLocalizedStrings(rep, title, operatorLogin, productName, productVersion);
        }
    }
}
