using System;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Fills the text parameters of EmployeesHolidaysReportBetweenDatesDetails in the current language, with the texts of WorkHistoryDaysDetailsReportLocalize.
    /// </summary>
    public static class EmployeesHolidaysReportBetweenDatesDetailsLocalize
    {
        public static void SetLocalizedStrings(EmployeesHolidaysReportBetweenDatesDetails rep, DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, string productName, string productVersion)
        {
            WorkHistoryDaysDetailsReportLocalize.SetLocalizedStrings(rep, fromDateTime, toDateTime, title, operatorLogin, productName, productVersion);
        }
    }
}
