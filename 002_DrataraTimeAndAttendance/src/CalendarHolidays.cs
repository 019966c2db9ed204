/*
 * Holds one calendar's ID and its list of holiday dates, and finds the holiday falling on a given
 * day; both fields can be replaced through the properties.
 */
using System;
using System.Collections.Generic;

public class CalendarHolidays
{
    private int _calendarID;
    private List<HolidayDescription> _holidaysList;

    public CalendarHolidays(int calID, List<HolidayDescription> hList)
    {
        _calendarID = calID;
        _holidaysList = hList;
    }

    public HolidayDescription FindHolidayOnList(DateTime dt)
    {
        return _holidaysList.Find(delegate(HolidayDescription hld)
        {
            // Only date parts are compared, so times of day are ignored; the first match wins, and
            // null comes back when none matches.
            return hld.HolidayDate.Date == dt.Date;
        });
    }

    public int CalendarID
    {
        get { return _calendarID; }
        set { _calendarID = value; }
    }

    public List<HolidayDescription> HolidaysList
    {
        get { return _holidaysList; }
        set { _holidaysList = value; }
    }
}
