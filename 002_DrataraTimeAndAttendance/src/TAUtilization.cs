/*
 * Works out how much of a day's attendance falls inside the night window. OneDayManipulator keeps
 * the day's AttendanceDescription events sorted by time. UpdateDateOuts closes each stay at the
 * start of the next event. UpdateNightTimes then splits each stay against the night window from
 * DayDefinition, and GetNightTime adds the parts up, so the three must run in that order.
 * EventTypesHandler loads event types from an OleDb connection and keeps one descriptor per event
 * code for lookup by id or code.
 */
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataSets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// One attendance event: the time it started (InDate), the time its stay ends (OutDate) and
    /// flags that mark it as an entry, an exit, an exit with close, or real.
    /// </summary>
    public class AttendanceDescription : IComparable<AttendanceDescription>
    {
        private int _attendanceTypeId;
        private string _attendanceName;
        private DateTime _inDate;
        private DateTime _outDate;
        private TimeSpan _toWorkTime;
        private TimeSpan _nightTime;
        /// <summary>
        /// isEnter decides which events block a later exit in the "no entry after" checks, and
        /// isExit and isReal pick the candidates for the last exit.
        /// </summary>
        private bool _isExit;
        private bool _isEnter;

        private bool _isExitWithClose;

        private bool _isReal;
        public AttendanceDescription(int attId, string attName, DateTime dateIn, 
            DateTime dateOut, bool isExit, bool isEnter, bool isExitwithClose,  
            bool isReal)
        {
            _attendanceTypeId = attId;
            _attendanceName = attName;
            _inDate = dateIn;
            _outDate = dateOut;
            _isExit = isExit;
            _isEnter = isEnter;
            _isExitWithClose = isExitwithClose;
            _isReal = isReal;
        }

        public bool isExit
        {
            get { return _isExit; }
        }

        public bool isReal
        {
            get { return _isReal; }
        }

        public bool isExitWithClose
        {
            get { return _isExitWithClose; }
        }

        public bool isEnter
        {
            get { return _isEnter; }
        }

        public DateTime InDate
        {
            get { return _inDate; }
        }

        /// <summary>
        /// Settable because UpdateDateOuts fills it in after all events are known.
        /// </summary>
        public DateTime OutDate
        {
            get { return _outDate; }
            set { _outDate = value; }
        }

        /// <summary>
        /// Written by UpdateNightTimes and read by GetNightTime, so it stays zero until
        /// UpdateNightTimes has run.
        /// </summary>
        public TimeSpan NightTime 
        {
            get { return _nightTime; }
            set { _nightTime = value; }
        }


        #region IComparable<AttendanceDescription> Members

        /// <summary>
        /// Orders events by start time only, which is the order List.Sort uses in
        /// AddAttendanceDescription.
        /// </summary>
        public int CompareTo(AttendanceDescription other)
        {
            return _inDate.CompareTo(other._inDate);
        }
        #endregion
    }

    /// <summary>
    /// Holds one day's events, finds the key entry and exit points, and computes the night hours
    /// for each stay.
    /// </summary>
    public class OneDayManipulator
    {
        private DateTime _firstEntry;
        private DateTime _lastExit;
        private DayDef _dayDefinition;
        /// <summary>
        /// Kept sorted by InDate, because every index-based scan below depends on that order.
        /// </summary>
        private List<AttendanceDescription> _attendances;

        public OneDayManipulator()
        {
            _attendances = new List<AttendanceDescription>();
        }

        public void AddAttendanceDescription(int attId, string attName, DateTime dateIn, DateTime dateOut,
         bool isExit, bool isEnter, bool isExitWithClose, bool isReal)
        {
            AttendanceDescription adescr = new AttendanceDescription(attId, attName, dateIn, dateOut, isExit, isEnter, isExitWithClose, isReal);
            _attendances.Add(adescr);
            // The list is re-sorted after each add, so events may be added in any order.
            _attendances.Sort();
        }

        /// <summary>
        /// Returns the earliest entry and its index. If there is no entry, it returns
        /// DateTime.MinValue and leaves idx as the caller passed it.
        /// </summary>
        public DateTime GetFirstEntryDate(ref int idx)
        {
            for (int i = 0; i < _attendances.Count; i++)
            {
                if (_attendances[i].isEnter)
                {
                    idx = i;
                    return _attendances[i].InDate;
                }
            }
            return DateTime.MinValue;
        }

        public DateTime GetFirstExitWithClose(ref int idx)
        {
            for (int i = 0; i < _attendances.Count; i++)
            {
                if (_attendances[i].isExitWithClose)
                {
                    idx = i;
                    return _attendances[i].InDate;
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns an exit only if no entry follows it. If any entry comes after the final exit,
        /// every earlier exit also has that entry after it, so the result is MinValue. For example,
        /// enter 8:00, exit 12:00, enter 13:00 gives MinValue, while enter 8:00, exit 17:00 gives
        /// 17:00 with idx 1.
        /// </summary>
        public DateTime GetLastExitDate(ref int idx)
        {
            for (int i = _attendances.Count - 1; i >= 0; i--)
            {
                if (_attendances[i].isExit )
                {
                    if (ThereIsNoEntryAfter(i))
                    {
                        idx = i;
                        return _attendances[i].InDate;
                    }
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The first entry found going backward is the last entry, and nothing after it is an
        /// entry, so this returns the last entry's time.
        /// </summary>
        public DateTime GetLastEntryDate(ref int idx) 
        {
            for (int i = _attendances.Count - 1; i >= 0; i--)
            {
                if (_attendances[i].isEnter)
                {
                    idx = i;
                    if (ThereIsNoEntryAfter(idx))
                    {
                        return _attendances[i].InDate;
                    }
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// The scan starts after idx, so the event at idx does not count against itself.
        /// </summary>
        private bool ThereIsNoEntryAfter(int idx)
        {
            for (int i = idx + 1; i < _attendances.Count; i++)
            {
                if (_attendances[i].isEnter)
                {
                    return false;
                }
            }
            return true;
        }

        public DayDef DayDefinition
        {
            get { return _dayDefinition; }
            set { _dayDefinition = value; }
        }

        /// <summary>
        /// Reads and writes go straight through to DayDefinition, so the night window is shared
        /// with whoever owns that DayDef.
        /// </summary>
        public DateTime NightHourBegin
        {
            get
            {
                DateTime dt = _dayDefinition.BeginNightDateTime;
                return dt;
            }
            set
            {
                _dayDefinition.BeginNightDateTime = value;

            }
        }
        public DateTime NightHourEnd
        {
            get
            {
                DateTime dt = _dayDefinition.EndNightDateTime;
                return dt;
            }
            set
            {
                _dayDefinition.EndNightDateTime = value;
            }
        }


        /// <summary>
        /// Each stay ends where the next event begins. The last event keeps its OutDate unless it
        /// is the final exit.
        /// </summary>
        public void UpdateDateOuts()
        {
            int i = 0;
            int i2;
            for (; i < _attendances.Count; i++)
            {
                i2 = i + 1;
                if (i2 < _attendances.Count)
                {
                    _attendances[i].OutDate = _attendances[i2].InDate;
                }
            }
            // The final exit gets OutDate equal to its own InDate, a zero-length stay that
            // UpdateNightTimes skips. For example, enter 8:00, exit 17:00 gives the entry 8:00 to
            // 17:00 and the exit 17:00 to 17:00.
            int idx = -1;
            DateTime dtlast = GetLastExitDate(ref idx);
            if (idx > -1) _attendances[idx].OutDate = dtlast;
        }


        /// <summary>
        /// t1 and t2 hold the day's night end and start, and t3 is the next night's start.
        /// </summary>
        public void UpdateNightTimes()
        {
            var t1 = NightHourEnd;
            var t2 = NightHourBegin;
            var t3 = t2.AddDays(1);
            for(var i = 0; i < this._attendances.Count; i++) 
            { 
                // Zero-length stays, such as the closing exit, add no night time.
                if(this._attendances[i].InDate == this._attendances[i].OutDate)
                {
                    continue;
                }

                // Tests use only the time of day, so a stay is classified by where its start and
                // end fall relative to the night hours.
                if (IsWithinNightTime(this._attendances[i].InDate, this.NightHourBegin, this.NightHourEnd))
                {
                    if (IsWithinNightTime(this._attendances[i].OutDate, this.NightHourBegin, this.NightHourEnd))
                    {
                        if (this._attendances[i].OutDate < this.NightHourEnd
                            && this._attendances[i].InDate > this.NightHourBegin)
                        {
                            this._attendances[i].NightTime
                                 = this._attendances[i].OutDate - this._attendances[i].InDate;
                        }
                        else
                        {
                            // This moves the night start back one day for this stay only. t2 and
                            // t1 are written back unchanged, so DayDefinition, later iterations
                            // and later calls keep the day's own night.
                            var t0 = t2.AddDays(-1);
                            this.NightHourBegin = t2;
                            this.NightHourEnd = t1;

                            this._attendances[i].NightTime = this._attendances[i].OutDate - t0
                                + (_attendances[i].InDate - t1);
                        }

                    }
                    else
                    {
                        // For example, with night 22:00 to 06:00 next day, a stay from 05:00 to
                        // 08:00 next day ends after t1 and before t3, giving 1h. If the end falls
                        // outside that range, NightTime is left as it was.
                        if (this._attendances[i].OutDate  > t1 && this._attendances[i].OutDate < t3)
                        {
                            this._attendances[i].NightTime = t1 - this._attendances[i].InDate;
                        }
                    }
                }
                else if (IsWithinNightTime(this._attendances[i].OutDate, this.NightHourBegin, this.NightHourEnd))
                {
                    // The stay began before the night and ended inside it. This uses t2, the
                    // day's own night start.
                    this._attendances[i].NightTime = this._attendances[i].OutDate - t2;
                }
                else
                {
                    // Neither end is in the night, so a stay that crosses a date boundary counts
                    // the whole night, for example 8h for 22:00 to 06:00, and a same-date stay
                    // counts none.
                    if (this._attendances[i].OutDate.Date > this._attendances[i].InDate.Date)
                    {
                        this._attendances[i].NightTime = this.NightHourEnd
                            - this.NightHourBegin;
                    }
                    else
                    {
                        this._attendances[i].NightTime = TimeSpan.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Static version of the night split for one period against one night window, not tied to
        /// the stored events.
        /// </summary>
        public static TimeSpan WhatNightTime(DateTime nightStart, DateTime nightEnd,
            DateTime periodStart, DateTime periodEnd)
        {
            TimeSpan found = TimeSpan.Zero;
            var diffdt = nightEnd - nightStart;
            // Moves nightStart forward a day at a time until the window is at most 24h. For
            // example, 22:00 on D to 06:00 on D+3 becomes 22:00 on D+2 to 06:00 on D+3.
            while (diffdt > new TimeSpan(24, 0, 0))
            {
                nightStart = nightStart.AddDays(1);
                diffdt = nightEnd - nightStart;
            }

            int hourIn = nightStart.Hour;
            int hourOut = nightEnd.Hour;

            // nsplus is the next night's start and neplus the previous night's end, used for a
            // period that touches two nights.
            var nsplus = nightStart.AddDays(1);
            var neplus = nightEnd.AddDays(-1);


            // Neither end of the period is in night hours, so the result is either a whole night
            // (the period crosses a date) or nothing.
            if (!IsWithinNightTime(periodStart, nightStart, nightEnd) &&
                    !IsWithinNightTime(periodEnd, nightStart, nightEnd))
            {
                if (periodEnd.Date > periodStart.Date)
                {
                    return nightEnd - nightStart;
                }
                else
                {
                    return TimeSpan.Zero;
                }
            }

            // The period runs from inside the previous night into the next one. With night 22:00 D
            // to 06:00 D+1, a period from 05:00 D to 23:00 D+1 gives 1h plus 1h, which is 2h.
            if (periodEnd >= nsplus && periodStart <= neplus)
            {
                found = neplus - periodStart + (periodEnd - nsplus);
            }
            else if (periodStart >= nightStart && periodEnd <= nightEnd)
            {
                found = periodEnd - periodStart;
            }
            else if (periodEnd >= nightStart && periodStart <= nightStart)
            {
                found = periodEnd - nightStart;
            }
            else if (periodStart <= nightEnd)
            {
                found = nightEnd - periodStart;
            }
            else

            {
                found = TimeSpan.Zero;
            }

            // A result of a day or more has one day taken off, once. For example, 25h becomes 1h.
            if (found.Days > 0)
            {
                found = found.Subtract(new TimeSpan(1, 0, 0, 0));
            }

            return found;
        }

        /// <summary>
        /// Assumes the night wraps past midnight. With 22:00 to 06:00, 23:30 and 03:00 are inside
        /// and 12:00 is not.
        /// </summary>
        private static bool IsWithinNightTime(DateTime dt, DateTime nightBegin, DateTime nightend)
        {
            bool bret = (dt.TimeOfDay >= nightBegin.TimeOfDay) ||
                dt.TimeOfDay <= nightend.TimeOfDay; ;
            return bret;
        }

        /// <summary>
        /// Sums the per-stay values, so UpdateDateOuts and UpdateNightTimes must have run first.
        /// </summary>
        public TimeSpan GetNightTime()
        {
            TimeSpan tret = TimeSpan.Zero;

            foreach(AttendanceDescription ad in this._attendances)
            {
                tret = tret + ad.NightTime;
            }
            return tret;
        }

        /// <summary>
        /// Same as GetLastExitDate, but only exits flagged real are candidates.
        /// </summary>
        public DateTime GetLastRealExitDate(ref int idx)
        {
            for (int i = _attendances.Count - 1; i >= 0; i--)
            {
                if (_attendances[i].isExit &&  _attendances[i].isReal)
                {
                    if (ThereIsNoEntryAfter(i))
                    {
                        idx = i;
                        return _attendances[i].InDate;
                    }
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns the higher index of the last entry and the last real exit, or -1 when there is
        /// neither. For example, enter at 0 and real exit at 1 gives 1. If an entry follows every
        /// real exit, the exit index stays -1 and the entry's index wins.
        /// </summary>
        internal int GetLastRealEvent()
        {
            int idxexit = -1;
            int idxent = -1;
            DateTime exittime = GetLastRealExitDate(ref idxexit);
            DateTime enterortadtime = GetLastEntryDate(ref idxent);

            if (idxent >= idxexit)
            {
                return idxent;
            }
            else
            {
                return idxexit;
            }
        }
    }


    /// <summary>
    /// Pairs an event type's database id with its code and name.
    /// </summary>
    public class EventTypeDescr
    {
        private int _evTypeID;
        private int _evTACode;

        private string _evName;
        public EventTypeDescr(int evtid, int evtcode, string name)
        {
            _evTACode = evtcode;
            _evTypeID = evtid;
            _evName = name;
        }
        public int EventTypeID
        {
            get { return _evTypeID; }
        }

        public int EventTACode
        {
            get { return _evTACode; }
        }

        public string EventName
        {
            get { return _evName; }
        }

      }


    /// <summary>
    /// In-memory list of event types loaded from the database, searchable by id or by code.
    /// </summary>
    public class EventTypesHandler
    {
        private List<EventTypeDescr> _eventTypes = new List<EventTypeDescr>();

        public void FillEventTypesFromCurrentDB(System.Data.OleDb.OleDbConnection dbcon)
        {
            TimeAndAttendance.DataLayerClasses.EventTypeDataLayer dl =
                new TimeAndAttendance.DataLayerClasses.EventTypeDataLayer();
            dl.DbCon = dbcon;

            List<TaEventType> lit = dl.GetEventTypesList();

            // A reload replaces the whole list.
            _eventTypes.Clear();

            foreach (TaEventType etr in lit)
            {
                // Only the first type read for each event code is kept, and later rows with the
                // same code are dropped.
                EventTypeDescr etd = _eventTypes.FirstOrDefault(ev => ev.EventTACode == etr.EventCode);
                if (etd == null)
                {
                    etd = new EventTypeDescr(etr.EventTypeId, etr.EventCode, etr.EventName);
                    _eventTypes.Add(etd);
                }
            }

        }
        /// <summary>
        /// Returns the first descriptor with that id, or null if none matches.
        /// FindEventTypeTACodeOnList does the same by code.
        /// </summary>
        public EventTypeDescr FindEventTypeIdOnList(int evtid)
        {
            return _eventTypes.Find(e => e.EventTypeID == evtid);
        }

        public EventTypeDescr FindEventTypeTACodeOnList(int tacode)
        {
            return _eventTypes.Find(e => e.EventTACode == tacode);
        }
    }
}
