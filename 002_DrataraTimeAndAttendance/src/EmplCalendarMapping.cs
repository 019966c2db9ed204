/// <summary>
/// Pairs an employee ID with a calendar ID; both are set by the constructor and stay writable
/// through the properties.
/// </summary>
public class EmplCalendarMapping
{

    public EmplCalendarMapping(int e, int c)
    {
        _employeeID = e;
        _calendarID = c;
    }

    private int _employeeID;
    private int _calendarID;

    public int CalendarID
    {
        get { return _calendarID; }
        set { _calendarID = value; }
    }

    public int EmployeeID
    {
        get { return _employeeID; }
        set { _employeeID = value; }
    }

}
