using System;

namespace Dratara.TimeAndAttendance.Reports
{
    /// <summary>
    /// Fills the text parameters of WorkHistoryDisagreementReport in the current language, with the texts of WorkHistoryDaysSumPeriodsReportLocalize.
    /// </summary>
    public static class WorkHistoryDisagreementReportLocalize
    {
        public static void SetLocalizedStrings(WorkHistoryDisagreementReport rep, DateTime fromDateTime, DateTime toDateTime, string title, string operatorLogin, string productName, string productVersion)
        {
            WorkHistoryDaysSumPeriodsReportLocalize.SetLocalizedStrings(rep, fromDateTime, toDateTime, title, operatorLogin, productName, productVersion);
        }
    }
}
