/*
 * Lists report kinds: master lists of groups, employees, calendars, control points and events,
 * then employee work-history, disagreement, holiday, absence, attendance and leave-allowance
 * reports.
 */
namespace Dratara.TimeAndAttendance.Reports
{
    public enum RCPMasterReportType
    {
        Groups,
        Employees,
        Calendars,
        ControlPoints,
        Events,
        EmplWorkHistDays,
        EmplWorkHistDaysDetails,
        EmplWorkHistDayPeriodSums,
        EmplWorkHistDisagreement,
        EmplHolidaysLeft,
        EmplAbsencesInGivenPeriod,
        EmplListOfAttendance,
        EmplLeaveAllowancesSum,
        EmplLeaveAllowancesSum1,
        EmplWorkHistAllSums,
        EmplHolidays,
        EmplUniversal
    }
}
