/*
 * Holds a holiday's name and date; lookups elsewhere compare only the date part, so any time of
 * day stored here is ignored.
 */
using System;

public class HolidayDescription
{
    public HolidayDescription(string descr, DateTime dt)
    {
        _holidayName = descr;
        _holidayDate = dt;
    }

    DateTime _holidayDate;
    string _holidayName;

    public DateTime HolidayDate
    {
        get { return _holidayDate; }
        set { _holidayDate = value; }
    }

    public string HolidayName
    {
        get { return _holidayName; }
        set { _holidayName = value; }
    }

}
