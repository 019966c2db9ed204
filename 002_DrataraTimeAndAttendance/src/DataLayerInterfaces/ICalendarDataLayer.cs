/*
 * Declares reading a calendar's data for one employee and date range, reading only its
 * description, and inserting a whole calendar.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface ICalendarDataLayer
    {
        TaCalendar GetCalendarData(int calendarId, int employeeid, DateTime fromDate, DateTime toDate);

        TaCalendar GetCalendarDescription(int calendarId);


        void InsertCalendar(TaCalendar taCalendar );
    }
}
