/*
 * Carries the date of a clicked day to day-click event handlers; the date cannot change after
 * construction.
 */
using System;

namespace Dratara.TimeAndAttendance.Forms
{
    public class DayClickEventArgs : EventArgs
    {
        private DateTime _dayDateTime;

        public DayClickEventArgs(DateTime dayDateTime) 
        {
            _dayDateTime = dayDateTime;
        }

        public DateTime DayDateTime 
        {
            get { return _dayDateTime; }
        }
 
    }
}
