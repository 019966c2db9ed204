/*
 * Records one calendar day: whether it is marked used, an optional DayDef, a set of distinct event
 * timestamps, and six independent slots that each pair an exists flag with a timestamp. The
 * constructor drops the time of day and starts with no events, no definition and every flag false.
 * Events go in through AddEventsToDay and are checked with ContainsEvent. All other state is plain
 * get/set properties with no cross-checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataSets
{
    public class DayUsed
    {
        private DateTime _date;
        private DayDef _dayDefinition;
        private bool _used;
        /// <summary>
        /// Each flag is separate from its matching DateTime property; setting one never changes the
        /// other.
        /// </summary>
        private bool _AExists, _BExists, _CExists, _XExists, _YExists, _ZExists;
        /// <summary>
        /// DateTime.MinValue marks a slot whose time has not been set.
        /// </summary>
        private DateTime _ADateTime = DateTime.MinValue;
        private DateTime _BDateTime = DateTime.MinValue;
        private DateTime _CDateTime = DateTime.MinValue;
        private DateTime _XDateTime = DateTime.MinValue;
        private DateTime _YDateTime = DateTime.MinValue;
        private DateTime _ZDateTime = DateTime.MinValue;
        private List<DateTime> _eventsUsed;

        public DayUsed(DateTime dt, bool used)
        {
            // Only the date is kept, so 14:30 on a day is stored as 00:00 of that day.
            _date = dt.Date;
            _used = used;
            _dayDefinition = null;
            _AExists = false;
            _BExists = false;
            _CExists = false;
            _XExists = false;
            _YExists = false;
            _ZExists = false;
            _eventsUsed = new List<DateTime>();
        }

        public void AddEventsToDay(DateTime dt)
        {
            // The duplicate check is an exact match on the whole DateTime, done by a linear scan.
            // Nothing checks that the event falls on this day.
            if (!_eventsUsed.Contains(dt))
            {
                _eventsUsed.Add(dt);
            }
        }

        public bool ContainsEvent(DateTime dt)
        {
            // Values that differ by a single tick do not match.
            return _eventsUsed.Contains(dt);
        }

        /// <summary>
        /// The setter stores the value untruncated, so DayDate and day can then carry a time of
        /// day.
        /// </summary>
        public DateTime DayDate { get { return _date; } set { _date = value; } }
        public DateTime day { get { return _date; } }
        /// <summary>
        /// Compares date parts only, so any time on the same day returns true.
        /// </summary>
        public bool IsDatePart(DateTime dt) { return _date.Date == dt.Date; }

        public bool AExists { get { return _AExists; } set { _AExists = value; } }
        public DateTime ADatetime { get { return _ADateTime; } set { _ADateTime = value; } }
        public DateTime BDatetime { get { return _BDateTime; } set { _BDateTime = value; } }
        public DateTime CDatetime { get { return _CDateTime; } set { _CDateTime = value; } }
        public DateTime XDatetime { get { return _XDateTime; } set { _XDateTime = value; } }
        public DateTime YDatetime { get { return _YDateTime; } set { _YDateTime = value; } }
        public DateTime ZDatetime { get { return _ZDateTime; } set { _ZDateTime = value; } }

        public bool BExists { get { return _BExists; } set { _BExists = value; } }
        public bool CExists { get { return _CExists; } set { _CExists = value; } }
        public bool XExists { get { return _XExists; } set { _XExists = value; } }
        public bool YExists { get { return _YExists; } set { _YExists = value; } }

        public bool ZExists { get { return _ZExists; } set { _ZExists = value; } }

        public bool Used { get { return _used; } set { _used = value; } }
        public DayDef DayDefinition
        {
            get { return _dayDefinition; }
            set { _dayDefinition = value; }
        }
    }
}
