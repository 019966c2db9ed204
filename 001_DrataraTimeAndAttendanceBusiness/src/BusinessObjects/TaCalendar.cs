/*
 * Holds a calendar's id, name, year, comment lines and work-day definitions as get/set properties,
 * and renders only the id, name and year as C# object-initializer source text.
 */
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
public class TaCalendar : IDumpableToCode
  {
  private int _calendarId;
  private string _calendarName;
  private int _calendarYear;
  private List<string> _comments;
  /// <summary>
  /// No constructor fills the lists, so Comments and CalendarDays stay null until assigned.
  /// </summary>
  private List<TaCalendarWorkDayDef> _calendarDays; 
  
  public int CalendarId
    {
    get { return this._calendarId; }
    set { this._calendarId = value; }
    }
  
  public string CalendarName
    {
    get { return this._calendarName; }
    set { this._calendarName = value; }
    }
  
  public int CalendarYear
    {
    get { return this._calendarYear; }
    set { this._calendarYear = value; }
    }
  
  public List<string> Comments
    {
    get { return this._comments; }
    set { this._comments = value; }
    }

  public List<TaCalendarWorkDayDef> CalendarDays
    {
    get { return this._calendarDays; }
    set { this._calendarDays = value; }
    }
  
  #region IDumpableToCode Members

  public string DumpToCode()
    {
    // {0} is a double-quote character that wraps the name, and {{ and }} emit literal braces; id 3
    // with name Main gives `new TaCalendar {CalendarId=3, CalendarName ="Main", ...}` with a line
    // break before the closing quote. CalendarDays is always written as a new empty list, and
    // Comments is left out.
    string res = string.Format("new TaCalendar {{CalendarId={1}, CalendarName ={0}{2}{0}, CalendarYear={3}, CalendarDays = new List<TaCalendarWorkDayDef>() }}", '"', CalendarId, CalendarName, CalendarYear, Environment.NewLine);
    return res;
    }

    #endregion IDumpableToCode Members
  }
}
