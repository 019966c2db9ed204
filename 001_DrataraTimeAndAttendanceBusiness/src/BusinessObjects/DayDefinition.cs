/*
 * Holds one day definition as a named, numbered record with a calendar work time; every property
 * passes straight to its field, so unset members keep their defaults of null, zero and
 * TimeSpan.Zero.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class DayDefinition
    {
        private string _dayDefinitionName;
        public string DayDefinitionName
        {
            get { return _dayDefinitionName; }
            set { _dayDefinitionName = value; }
        }
        private int _dayDefinitionId;
        public int DayDefinitionId
        {
            get { return _dayDefinitionId; }
            set { _dayDefinitionId = value; }
        }
        private TimeSpan _calendarWorkTime;
        public TimeSpan CalendarWorkTime
        {
            get { return _calendarWorkTime; }
            set { _calendarWorkTime = value; }
        }
    }
}
