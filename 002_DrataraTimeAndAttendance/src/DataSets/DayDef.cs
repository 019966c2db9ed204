/*
 * Builds the concrete date-time windows of one day definition for a given calendar day. These are
 * the work period, the wider definition period that still claims events, optional earlier and
 * later entry and exit bounds, night hours, and the break, overtime, attendance and shift periods
 * of the row. The first constructor derives the work period from the row's working time type
 * (limited, unlimited or shifted), then widens or moves the definition period with overtime and
 * still-in-definition bounds; the second constructor uses a fixed 26:59:59 window. Optional bounds
 * and night times are computed on first read and cached, so later changes to the begin or end work
 * time do not refresh them. Rounding helpers snap times to the row's precision and clamp them to
 * the min and max work bounds, and instances sort by definition begin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Instances are ordered by _beginDayDefinitionDateTime through the IComparable&lt;DayDef&gt;
    /// implementation near the end of the class.
    /// </summary>
    public class DayDef : IComparable<DayDef>
    {
        private DateTime? _earlierBeginWorkDateTime = null; //when current employee can enter on this day
        private DateTime _beginWorkDateTime; //day begin work date time
        private DateTime? _finalBeginWorkDateTime = null; //latest possible Day Def Begin Work DateTime (December Compensation)

        private DateTime? _earlierEndWorkDateTime = null; //end of day Used for entering data from card and shows entering data(External)
        private DateTime _endWorkDateTime; //end of day 
        private DateTime? _finalEndWorkDateTime = null; //when current employee can exit on this day

        /// <summary>
        /// Holds the row's BeginEndUnlimitedDay value as read, date part included; the constructors
        /// fall back to 06:00 on a fixed date when reading it throws.
        /// </summary>
        private DateTime _beginEndDateTime = DateTime.MinValue; // start of hours q

        private bool _earlierBeginWorkDateTimeCalculated = false; //helper variables
        private bool _finalBeginWorkDateTimeCalculated = false; //earlierBeginWorkDateTime and finalEndWorkDateTime need to be calculated only once

        /// <summary>
        /// Each flag pairs with the nullable cache of the same name, because null alone cannot tell
        /// "not computed yet" from "computed and absent".
        /// </summary>
        private bool _earlierEndWorkDateTimeCalculated = false;
        private bool _finalEndWorkDateTimeCalculated = false;

        /// <summary>
        /// DateTime.MinValue marks the night bounds as not yet computed; the getters fill them from
        /// the row on first read.
        /// </summary>
        private DateTime _beginNightDateTime = DateTime.MinValue;
        private DateTime _endNightDateTime = DateTime.MinValue;
        private int _dayDefinitionID = 0; //Just used for displaing
        /// <summary>
        /// Source row for every lazily computed bound; the getters read its time columns whenever a
        /// cache is still empty.
        /// </summary>
        private CalcAttendancesDataSet.DayDefinitionsRow _dayDefinitionsRow;
        private bool _used = false;
        private bool _employeeAbsence = false;

        private CalcAttendancesDataSet.EmployeeAbsencesRow _employeeAbsencesRow;

        /// <summary>
        /// The definition window is the span in which events are attributed to this definition. The
        /// constructors set it, the MaxDateTimestillInDef setter can widen it, the internal setters
        /// can replace it, and its begin is the sort key.
        /// </summary>
        private DateTime _beginDayDefinitionDateTime;
        private DateTime _endDayDefinitionDateTime;
        /// <summary>
        /// Only the first constructor fills these; they supply the date for the fallback definition
        /// begin of shifted days.
        /// </summary>
        private int _year;
        private int _month;
        private int _day;


        /// <summary>
        /// Filled once in the constructor by the period's Type; periods of any other type are not
        /// kept.
        /// </summary>
        private List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> _breaks = new List<CalcAttendancesDataSet.DayDefinitionPeriodsRow>();
        private List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> _overtimes = new List<CalcAttendancesDataSet.DayDefinitionPeriodsRow>();
        private List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> _timeAttendances = new List<CalcAttendancesDataSet.DayDefinitionPeriodsRow>();
        private List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> _shifts = new List<CalcAttendancesDataSet.DayDefinitionPeriodsRow>();

        /// <summary>
        /// Set only by the first constructor for limited days with overtime calculation, and only
        /// when an overtime period reaches before the work begin or after the work end; when set,
        /// they take priority in EarlierBeginWorkDateTime and FinalEndWorkDateTime.
        /// </summary>
        private DateTime? _minOvertimeDateTime = null;
        private DateTime? _maxOvertimeDateTime = null;
        /// <summary>
        /// Bounds for events still counted in this definition. Both constructors always assign
        /// them, so the non-nullable properties can read Value.
        /// </summary>
        private DateTime? _minDateTimeStillInDef = null;
        private DateTime? _maxDateTimeStillInDef = null;


        /// <summary>
        /// Places the row's times on the given calendar date. The work window is built first, then
        /// the periods are grouped, then overtime and the still-in-definition bounds shape the
        /// definition window; the order matters because the overtime step calls CalcPeriodDateTime,
        /// which needs the work window.
        /// </summary>
        public DayDef(int year, int month, int day, CalcAttendancesDataSet.DayDefinitionsRow ddr)
        {
            TimeSpan beginWorkTimeSpan = new TimeSpan();
            TimeSpan endWorkTimeSpan = new TimeSpan();

            _year = year;
            _month = month;
            _day = day;

            // Limited days use the row's own begin and end clock times.
            if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.LIMITED)
            {
                beginWorkTimeSpan = ddr.BeginWorkTime.TimeOfDay;
                endWorkTimeSpan = ddr.EndWorkTime.TimeOfDay;
            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED)
            {
                // A unlimited day starts at the beginning of the day, and is as long
                // as the unlimited work time day norm. Then a buffer (CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END)
                // is added, which results in a day that is very close to the day norm length.
                // For payable break purposes, however, this day is assumed longer.

                beginWorkTimeSpan = ddr.BeginEndUnlimitedDay.TimeOfDay;
                // This end span can exceed 24 hours; it is later added to a date as a duration,
                // not used as a clock time.
                endWorkTimeSpan = beginWorkTimeSpan + ddr.UnlimitedWorkTimeDayNorm.TimeOfDay
                    + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;

            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.SHIFTED)
            {
                // Shifted days end one second before the begin/end hour of the next day.
                beginWorkTimeSpan = ddr.BeginEndUnlimitedDay.TimeOfDay;
                endWorkTimeSpan = ddr.BeginEndUnlimitedDay.AddSeconds(-1).TimeOfDay;
            }


            // Seconds of the begin time are dropped here, while the unlimited and shifted ends
            // below are built from the begin with its seconds.
            DateTime beginWorkDT = new DateTime(year, month, day, beginWorkTimeSpan.Hours, beginWorkTimeSpan.Minutes, 0);
            DateTime endWorkDT = beginWorkDT;
            DateTime tmp = DateTime.Now;

            if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.LIMITED)
            {
                // A limited end at or before the begin clock time belongs to the next day: 22:00
                // to 06:00 ends at 06:00 the next morning, and equal times such as 08:00 to 08:00
                // give a 24-hour window.
                if (endWorkTimeSpan <= beginWorkTimeSpan) endWorkDT = beginWorkDT.AddDays(1);

                tmp = new DateTime(endWorkDT.Year, endWorkDT.Month, endWorkDT.Day, endWorkTimeSpan.Hours, endWorkTimeSpan.Minutes, 0);
            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED)
            {
                // The end is the begin plus the norm and buffer as a duration, so it may fall on
                // the next day; a 06:00 begin with an 8-hour norm ends at 14:00 plus the buffer.
                tmp = new DateTime(endWorkDT.Year, endWorkDT.Month, endWorkDT.Day, beginWorkTimeSpan.Hours, beginWorkTimeSpan.Minutes, beginWorkTimeSpan.Seconds);
                tmp += endWorkTimeSpan - beginWorkTimeSpan;
            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.SHIFTED)
            {
                tmp = new DateTime(endWorkDT.Year, endWorkDT.Month, endWorkDT.Day, beginWorkTimeSpan.Hours, beginWorkTimeSpan.Minutes, beginWorkTimeSpan.Seconds);
                // A shifted day spans 23:59:59 from its begin, so a 06:00 begin ends at 05:59:59
                // the next day.
                tmp += new TimeSpan(23, 59, 59);
            }
            // When reading BeginEndUnlimitedDay throws, as it does for an empty column of a typed
            // row, 06:00 on a fixed date is used. For unlimited and shifted rows the column was
            // already read above without a guard.
            try
            {
                _beginEndDateTime = ddr.BeginEndUnlimitedDay;
            }
            catch
            {
                _beginEndDateTime = new DateTime(2000, 1, 1, 6, 0, 0);
            }

            _beginWorkDateTime = beginWorkDT;
            _endWorkDateTime = tmp;
            _dayDefinitionID = ddr.DayDefinitionID;
            _dayDefinitionsRow = ddr;
            _used = false;

            // The earliest still-in-definition event comes from the row, else from the work begin
            // minus the start buffer, else from the work begin itself when that subtraction would
            // go below DateTime.MinValue.
            try
            {
                _minDateTimeStillInDef = ddr.EarliestEventStillInDef;
            }
            catch
            {
                try
                {
                    _minDateTimeStillInDef = _beginWorkDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START;
                }
                catch
                {
                    _minDateTimeStillInDef = _beginWorkDateTime;
                }
            }

            // The latest still-in-definition event falls back to the work end plus the end buffer.
            try
            {
                _maxDateTimeStillInDef = ddr.LatestEventStillInDef;
            }
            catch
            {
                _maxDateTimeStillInDef = _endWorkDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;
            }

            CalcAttendancesDataSet.DayDefinitionPeriodsRow[] dayDefPeriods = ddr.GetDayDefinitionPeriodsRows();
            foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow dayDefPeriod in dayDefPeriods)
            {
                switch (dayDefPeriod.Type)
                {
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Break):
                        _breaks.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Overtime):
                        _overtimes.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.EmployeeAttendance):
                        _timeAttendances.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Shift):
                        _shifts.Add(dayDefPeriod);
                        break;
                }
            }

            // Only limited days take overtime into account before the still-in-definition bounds
            // are moved onto the definition dates.
            if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.LIMITED)
            {
                //Test if overtime period extends first begin and final end of the day
                if (_dayDefinitionsRow.OvertimeCalcType == (int)CalcAttendancesDataSet.OvertimeTypes.OVERTIME)
                {

                    // The running min and max start at the plain work window, so an overtime
                    // period is recorded only when it reaches outside it. Work 08:00 to 16:00 with
                    // overtime 16:00 to 18:00 leaves the min unset and sets the max to 18:00.
                    DateTime minBeginWorkDT = _beginWorkDateTime;
                    DateTime maxEndWorkDT = _endWorkDateTime;

                    DateTime? minOTDateTime = null;
                    DateTime? maxOTDateTime = null;
                    foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow overtimePeriod in _overtimes)
                    {
                        DateTime begin = overtimePeriod.BeginPeriod;
                        DateTime end = overtimePeriod.EndPeriod;
                        // CalcPeriodDateTime places the clock times on dates using
                        // GetMinBeginWorkDateTime and GetMaxEndWorkDateTime. The overtime fields
                        // are still null at this point, so those calls compute and cache the
                        // EarlierEntryTime and LaterExitTime bounds when the row has them.
                        CalcPeriodDateTime(begin, end, out begin, out end);
                        //min - begin
                        if (begin < minBeginWorkDT)
                        {
                            minBeginWorkDT = begin;
                            minOTDateTime = begin;
                        }
                        //check max; end
                        if (end > maxEndWorkDT)
                        {
                            maxEndWorkDT = end;
                            maxOTDateTime = end;
                        }
                    }
                    // Only the extremes are kept; overtime periods that lie inside the work window
                    // change nothing.
                    if (minOTDateTime.HasValue) _minOvertimeDateTime = minOTDateTime;
                    if (maxOTDateTime.HasValue) _maxOvertimeDateTime = maxOTDateTime;
                }
                // With the overtime fields now possibly set, the min and max work bounds reflect
                // the earliest overtime begin and the latest overtime end.
                _beginDayDefinitionDateTime = GetMinBeginWorkDateTime();
                _endDayDefinitionDateTime   = GetMaxEndWorkDateTime();

                // Only the clock time of the latest still-in-definition event is kept. It moves
                // onto the date of the definition end, and the definition then ends one minute
                // later: an end on the next day at 06:00 with a latest event of 08:00 gives 08:00
                // and an end of 08:01 on that day. The result replaces the computed end even when
                // its clock time is earlier.
                if (_maxDateTimeStillInDef != null)
                {
                    _maxDateTimeStillInDef = new DateTime(_endDayDefinitionDateTime.Year, _endDayDefinitionDateTime.Month,
                                                          _endDayDefinitionDateTime.Day, _maxDateTimeStillInDef.Value.TimeOfDay.Hours,
                                                          _maxDateTimeStillInDef.Value.TimeOfDay.Minutes, _maxDateTimeStillInDef.Value.TimeOfDay.Seconds);
                    _endDayDefinitionDateTime = _maxDateTimeStillInDef.Value.AddMinutes(1);
                }
                else
                {
                    _endDayDefinitionDateTime = _endDayDefinitionDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START;
                }
                // The begin gets the same treatment: with the definition beginning at 05:30 and an
                // earliest event clock time of 05:00, the bound becomes 05:00 on that day and the
                // definition begins at 04:59.
                if (_minDateTimeStillInDef != null)
                {
                    _minDateTimeStillInDef = new DateTime(_beginDayDefinitionDateTime.Year, _beginDayDefinitionDateTime.Month,
                                                          _beginDayDefinitionDateTime.Day, _minDateTimeStillInDef.Value.TimeOfDay.Hours,
                                                          _minDateTimeStillInDef.Value.TimeOfDay.Minutes, _minDateTimeStillInDef.Value.TimeOfDay.Seconds);
                    _beginDayDefinitionDateTime = _minDateTimeStillInDef.Value.AddMinutes(-1);
                }
                else
                {
                    _beginDayDefinitionDateTime = _beginDayDefinitionDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;
                }
            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED)
            {
                // Unlimited days get the work window widened by the start and end buffers; the
                // still-in-definition values read from the row do not shape it.
                try
                {
                    _beginDayDefinitionDateTime = _beginWorkDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START;
                    _endDayDefinitionDateTime = _endWorkDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;

                }
                catch
                {
                    _beginDayDefinitionDateTime = _beginWorkDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START;
                    _endDayDefinitionDateTime = _endWorkDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;
                }
            }
            else if (ddr.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.SHIFTED)
            {
                // Shifted days start from the plain work window, without overtime. With a 06:00
                // begin the window ends at 05:59:59 the next day, and a latest event of 06:30
                // becomes 06:30 on that day, so the definition ends at 06:31.
                _beginDayDefinitionDateTime = _beginWorkDateTime;
                _endDayDefinitionDateTime = _endWorkDateTime;

                if (_maxDateTimeStillInDef != null)
                {
                    _maxDateTimeStillInDef = new DateTime(_endDayDefinitionDateTime.Year, _endDayDefinitionDateTime.Month,
                                                          _endDayDefinitionDateTime.Day, _maxDateTimeStillInDef.Value.TimeOfDay.Hours,
                                                          _maxDateTimeStillInDef.Value.TimeOfDay.Minutes, _maxDateTimeStillInDef.Value.TimeOfDay.Seconds);
                    _endDayDefinitionDateTime = _maxDateTimeStillInDef.Value.AddMinutes(1);
                }
                else
                {
                    _endDayDefinitionDateTime = _endDayDefinitionDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;
                }
                if (_minDateTimeStillInDef != null)
                {
                    try
                    {
                        // Only the time of day from EarliestEventStillInDef is kept. It is moved
                        // onto the begin date, and the definition then begins one minute earlier.
                        _minDateTimeStillInDef = new DateTime(_beginDayDefinitionDateTime.Year, _beginDayDefinitionDateTime.Month,
                                                              _beginDayDefinitionDateTime.Day, _minDateTimeStillInDef.Value.TimeOfDay.Hours,
                                                              _minDateTimeStillInDef.Value.TimeOfDay.Minutes, _minDateTimeStillInDef.Value.TimeOfDay.Seconds);
                        _beginDayDefinitionDateTime = _minDateTimeStillInDef.Value.AddMinutes(-1);
                    }
                    catch
                    {
                        _beginDayDefinitionDateTime = new DateTime(_year,_month,_day,0,0,1);
                    }
                }
                else
                {
                    _beginDayDefinitionDateTime = _beginDayDefinitionDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START; 
                }
            }
        }

        /*
        * Constructor for UNLIMITED and ShiftedUnlimited Day Definitions
        */
        public DayDef(int year, int month, int day, TimeSpan beginWorkTime, TimeSpan endWorkTime, CalcAttendancesDataSet.DayDefinitionsRow ddr)
        {
            // The work window starts at the given clock time on the given date, with seconds
            // dropped, and runs 26:59:59, so a 06:00 begin ends at 08:59:59 the next day.
            DateTime beginWorkDT = new DateTime(year, month, day, beginWorkTime.Hours, beginWorkTime.Minutes, 0);
            DateTime endWorkDT = beginWorkDT;
            endWorkDT = new DateTime(endWorkDT.Year, endWorkDT.Month, endWorkDT.Day, beginWorkTime.Hours, beginWorkTime.Minutes, beginWorkTime.Seconds); ;
            endWorkDT += new TimeSpan(26, 59, 59); //Notice!!! not 27, day is not only 24 hours
            // Uses the same 06:00 fallback as the first constructor when reading the begin/end
            // hour throws.
            try
            {
                _beginEndDateTime = ddr.BeginEndUnlimitedDay;
            }
            catch
            {
                _beginEndDateTime = new DateTime(2000, 1, 1, 6, 0, 0);
            }

            _beginWorkDateTime = beginWorkDT;
            _endWorkDateTime = endWorkDT;
            _dayDefinitionID = ddr.DayDefinitionID;
            _dayDefinitionsRow = ddr;
            _used = false;

            // The still-in-definition bounds come from the row or from the buffered work window.
            // This constructor neither moves them onto other dates nor lets them change the
            // definition window.
            try
            {
                _minDateTimeStillInDef = ddr.EarliestEventStillInDef;
            }
            catch
            {
                _minDateTimeStillInDef = _beginWorkDateTime - CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_START;
            }

            try
            {
                _maxDateTimeStillInDef = ddr.LatestEventStillInDef;
            }
            catch
            {
                _maxDateTimeStillInDef = _endWorkDateTime + CalcAttendancesDataSet.BUFFER_DAY_DEF_TIME_END;
            }

            // Periods are grouped exactly as in the first constructor; overtime periods are kept
            // but do not widen any bound here.
            CalcAttendancesDataSet.DayDefinitionPeriodsRow[] dayDefPeriods = ddr.GetDayDefinitionPeriodsRows();
            foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow dayDefPeriod in dayDefPeriods)
            {
                switch (dayDefPeriod.Type)
                {
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Break):
                        _breaks.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Overtime):
                        _overtimes.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.EmployeeAttendance):
                        _timeAttendances.Add(dayDefPeriod);
                        break;
                    case ((int)CalcAttendancesDataSet.DayDefinitionPeriodTypes.Shift):
                        _shifts.Add(dayDefPeriod);
                        break;
                }
            }
            // The definition window equals the work window, with no buffers; _year, _month and
            // _day stay 0 for instances built here.
            _beginDayDefinitionDateTime = _beginWorkDateTime;
            _endDayDefinitionDateTime = _endWorkDateTime;

        }

        /// <summary>
        /// Changing the begin through the internal setter does not clear already cached earlier or
        /// final begin values or night times, which were placed relative to the old value.
        /// </summary>
        public DateTime BeginWorkDateTime
        {
            get { return _beginWorkDateTime; }
            internal set { _beginWorkDateTime = value; }
        }

        /// <summary>
        /// Both constructors assign the backing field, so Value always holds a date.
        /// </summary>
        public DateTime MinDateTimeStillInDef
        {
            get { return _minDateTimeStillInDef.Value; }
            set { _minDateTimeStillInDef = value; }
        }

        /// <summary>
        /// Setting a later value also pushes the definition end out to it; an earlier value never
        /// pulls the end back. RoundEndWorkDateTime relies on this for shifted days.
        /// </summary>
        public DateTime MaxDateTimestillInDef
        {
            get { return _maxDateTimeStillInDef.Value; }
            set 
            {
                if (value > _endDayDefinitionDateTime)
                {
                    _endDayDefinitionDateTime = value;
                }
                _maxDateTimeStillInDef = value; 
            }
        }

        public DateTime BeginEndHour
        {
            get { return _beginEndDateTime; }
            internal set { _beginEndDateTime = value; }
        }

        /// <summary>
        /// Setting a new end does not refresh EarlierEndWorkDateTime or FinalEndWorkDateTime once
        /// they are cached, nor the definition window.
        /// </summary>
        public DateTime EndWorkDateTime
        {
            get { return _endWorkDateTime; }
            set { _endWorkDateTime = value; }
        }



        public int DayDefinitionID
        {
            get { return _dayDefinitionID; }
        }

        /// <summary>
        /// Returns the same value as DayDefinitionID.
        /// </summary>
        public int Id
        {
            get { return _dayDefinitionID; }
        }

        /// <summary>
        /// This is the definition begin, not the work begin, so it may lie before the work begin
        /// because of overtime, buffers or still-in-definition bounds.
        /// </summary>
        public DateTime BeginPeriod
        {
            get { return BeginDayDefinitionDateTime; }
        }

        public CalcAttendancesDataSet.DayDefinitionsRow DayDefinitionsRow
        {
            get { return _dayDefinitionsRow; }
        }

        /*
         * If earliest possible Begin work date time is before BeginWorkDateTime:
         * if end of the latest possible EarlierBeginWorkDateTime is before BeginWorkDateTime => earlierBeginWorkDateTime = null
         * else earlierBeginWorkDateTime = latest possible EarlierBeginWorkDateTime
         */
        private bool IsInBeginEndWorPeriod(DateTime dt)
        {
            // Both ends are inclusive, and the test uses the current work window, so a time equal
            // to the work begin or end counts as inside.
            bool ret = false;
            if (dt >= BeginWorkDateTime && dt <= EndWorkDateTime) ret = true;
            return ret;
        }


        /*
         * If overtimes in day definition exists then we must return first overtime begin date
         * (debet overtima ne smije biti u prosloj smjeni)
         */

        public DateTime? EarlierBeginWorkDateTime
        {
            get
            {
                // An overtime begin outside the work window wins over the row's earlier entry time
                // and is returned without going through the cache.
                if (_minOvertimeDateTime != null) return _minOvertimeDateTime;
                else
                    if (_dayDefinitionsRow.IsEarlierEntryTimeNull()  
                        || _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED
                        ) return null;
                else
                {

                    // The result is computed once, including a null result, which the flag keeps
                    // from being recomputed.
                    if (!_earlierBeginWorkDateTimeCalculated)
                    {
                        _earlierBeginWorkDateTimeCalculated = true;

                        TimeSpan beginWorkTimeSpan = _dayDefinitionsRow.EarlierEntryTime.TimeOfDay;
                        // The difference is negative when the earlier entry clock time is later
                        // than the begin clock time, which means the entry belongs to the previous
                        // calendar day.
                        TimeSpan difference = _dayDefinitionsRow.BeginWorkTime.TimeOfDay - beginWorkTimeSpan;

                        DateTime baseDayTm = _beginWorkDateTime;

                        DateTime beginWorkDT = new DateTime(baseDayTm.Year, baseDayTm.Month, baseDayTm.Day,
                            beginWorkTimeSpan.Hours, beginWorkTimeSpan.Minutes, beginWorkTimeSpan.Seconds);

                        // An entry time that lands inside the work window is not an earlier bound
                        // and yields null.
                        if (IsInBeginEndWorPeriod(beginWorkDT))
                        {
                            _earlierBeginWorkDateTime = null;
                        }
                        else
                        {
                            // Begin 00:30 with a 00:30 to 08:30 window and entry 23:45: the entry
                            // lands at 23:45 on the begin date, outside the window, and the
                            // negative difference moves it to 23:45 the day before.
                            if (difference.TotalSeconds < 0) beginWorkDT = beginWorkDT.AddDays(-1);
                            _earlierBeginWorkDateTime = beginWorkDT;
                        }
                    }

                    return _earlierBeginWorkDateTime;
                }
            }
        }

        public DateTime? FinalBeginWorkDateTime
        {
            get
            {
                if (_dayDefinitionsRow.IsFinalBeginWorkTimeNull()  
                    || _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED
                    ) return null;
                else
                {

                    if (!_finalBeginWorkDateTimeCalculated)
                    {
                        _finalBeginWorkDateTimeCalculated = true;

                        TimeSpan beginWorkTimeSpan = _dayDefinitionsRow.FinalBeginWorkTime.TimeOfDay;
                        TimeSpan difference = beginWorkTimeSpan - _dayDefinitionsRow.BeginWorkTime.TimeOfDay;

                        DateTime baseDayTm = _beginWorkDateTime;

                        DateTime beginWorkDT = new DateTime(baseDayTm.Year, baseDayTm.Month, baseDayTm.Day,
                            beginWorkTimeSpan.Hours, beginWorkTimeSpan.Minutes, beginWorkTimeSpan.Seconds);

                        // A final begin clock time earlier than the begin clock time belongs to
                        // the next day, and it is kept only if it then lies inside the work
                        // window. With work 22:00 to 06:00, a final begin of 00:30 becomes 00:30
                        // the next day and is kept; 21:00 becomes 21:00 the next day, after the
                        // 06:00 end, and yields null.
                        if (difference.TotalSeconds < 0) beginWorkDT = beginWorkDT.AddDays(1);
                        if (!IsInBeginEndWorPeriod(beginWorkDT))
                        {
                            _finalBeginWorkDateTime = null;
                        }
                        else
                        {
                            _finalBeginWorkDateTime = beginWorkDT;
                        }
                    }

                    return _finalBeginWorkDateTime;
                }
            }
        }

        public DateTime? EarlierEndWorkDateTime
        {
            get
            {
                if (_dayDefinitionsRow.IsEarlyEndWorkTimeNull() 
                    || _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED
                    ) return null;
                else
                {
                    if (!_earlierEndWorkDateTimeCalculated)
                    {
                        _earlierEndWorkDateTimeCalculated = true;

                        TimeSpan endWorkTimeSpan = _dayDefinitionsRow.EarlyEndWorkTime.TimeOfDay;
                        TimeSpan difference = _dayDefinitionsRow.EndWorkTime.TimeOfDay - endWorkTimeSpan;

                        DateTime baseDayTm = _endWorkDateTime;

                        DateTime endWorkDT = new DateTime(baseDayTm.Year, baseDayTm.Month, baseDayTm.Day,
                            endWorkTimeSpan.Hours, endWorkTimeSpan.Minutes, endWorkTimeSpan.Seconds);

                        // An early end is only kept when it lies inside the work period. Its date
                        // comes from the end of work, not the begin.
                        // An early end time later in the clock day than the end time is moved
                        // one day back.
                        if (difference.TotalSeconds < 0) endWorkDT = endWorkDT.AddDays(-1);
                        // Work 22:00 to 06:00 with an early end of 23:30 gives a difference of
                        // 06:00 minus 23:30, below zero, so 23:30 moves back to the begin day and
                        // lies inside the window.
                        if (!IsInBeginEndWorPeriod(endWorkDT))
                        {
                            _earlierEndWorkDateTime = null;
                        }
                        else
                        {
                            _earlierEndWorkDateTime = endWorkDT;
                        }
                    }

                    return _earlierEndWorkDateTime;
                }
            }
        }

        public DateTime? FinalEndWorkDateTime
        {
            get
            {
                // The latest overtime end beyond the work window takes priority over the row's
                // later exit time.
                if (_maxOvertimeDateTime != null) return _maxOvertimeDateTime;
                if (_dayDefinitionsRow.IsLaterExitTimeNull()  
                    || _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED
                    ) return null;
                else
                {

                    if (!_finalEndWorkDateTimeCalculated)
                    {
                        _finalEndWorkDateTimeCalculated = true;

                        TimeSpan endWorkTimeSpan = _dayDefinitionsRow.LaterExitTime.TimeOfDay;
                        TimeSpan difference = endWorkTimeSpan - _dayDefinitionsRow.EndWorkTime.TimeOfDay;

                        DateTime baseDayTm = _endWorkDateTime;

                        DateTime endWorkDT = new DateTime(baseDayTm.Year, baseDayTm.Month, baseDayTm.Day,
                            endWorkTimeSpan.Hours, endWorkTimeSpan.Minutes, endWorkTimeSpan.Seconds);

                        // A later exit that lands inside the work window is not beyond the end and
                        // yields null; otherwise a clock time earlier than the end clock time
                        // moves to the next day. With work 15:00 to 23:00 and a later exit of
                        // 01:00, the exit lands at 01:00 on the end date, before the 15:00 begin,
                        // and moves to 01:00 the next day.
                        if (IsInBeginEndWorPeriod(endWorkDT))
                        {
                            _finalEndWorkDateTime = null;
                        }
                        else
                        {
                            if (difference.TotalSeconds < 0) endWorkDT = endWorkDT.AddDays(1);
                            _finalEndWorkDateTime = endWorkDT;
                        }
                    }

                    return _finalEndWorkDateTime;
                }
            }
        }

        public DateTime BeginNightDateTime
        {
            get
            {
                // MinValue doubles as the marker for "not computed", so assigning MinValue through
                // the setter makes the next read recompute the value from the row.
                if (_beginNightDateTime == DateTime.MinValue)
                {
                    TimeSpan beginNTimeSpan = _dayDefinitionsRow.NightTimeBegin.TimeOfDay;

                    // Uses the begin workday date instead of the end workday date, to
                    // get the correct day number for night hours during unlimited days
                    _beginNightDateTime = new DateTime(_beginWorkDateTime.Year, _beginWorkDateTime.Month, _beginWorkDateTime.Day,
                        beginNTimeSpan.Hours, beginNTimeSpan.Minutes, beginNTimeSpan.Seconds);

                }

                return _beginNightDateTime;
            }
            set
            {
                _beginNightDateTime = value;
            }
        }

        public DateTime EndNightDateTime
        {
            get
            {
                if (_endNightDateTime == DateTime.MinValue)
                {
                    DateTime baseTime = _beginWorkDateTime;
                    TimeSpan beginNTimeSpan = _dayDefinitionsRow.NightTimeBegin.TimeOfDay;
                    TimeSpan endNTimeSpan = _dayDefinitionsRow.NightTimeEnd.TimeOfDay;

                    // A night end clock time earlier than the night begin belongs to the next day:
                    // 22:00 to 06:00 ends at 06:00 the day after the work begin date, and equal
                    // times give a zero-length night.
                    if (endNTimeSpan < beginNTimeSpan) baseTime = baseTime.AddDays(1);
                    _endNightDateTime = new DateTime(baseTime.Year, baseTime.Month, baseTime.Day,
                        endNTimeSpan.Hours, endNTimeSpan.Minutes, endNTimeSpan.Seconds);
                }

                return _endNightDateTime;
            }
            set
            {
                _endNightDateTime = value;
            }
        }

        public bool Used
        {
            get { return _used; }
            set { _used = value; }
        }

        public bool EmployeeAbsence
        {
            get { return _employeeAbsence; }
            set { _employeeAbsence = value; }
        }

        public CalcAttendancesDataSet.EmployeeAbsencesRow EmployeeAbsencesRow
        {
            get { return _employeeAbsencesRow; }
            set { _employeeAbsencesRow = value; }
        }

        public DateTime BeginDayDefinitionDateTime
        {
            get { return _beginDayDefinitionDateTime; }
            internal set { _beginDayDefinitionDateTime = value; }
        }

        public DateTime EndDayDefinitionDateTime
        {
            get { return _endDayDefinitionDateTime; }
            internal set { _endDayDefinitionDateTime = value; }
        }

        /// <summary>
        /// Maps a period's clock hours and minutes, with seconds dropped, onto dates of this
        /// definition. The min and max work bounds, read through the cached getters, decide whether
        /// the period lies before or after midnight.
        /// </summary>
        public void CalcPeriodDateTime(DateTime beginPeriod, DateTime endPeriod, out DateTime calcBegin, out DateTime calcEnd)
        {
            int beginHour = beginPeriod.Hour;
            int beginMinute = beginPeriod.Minute;
            int endHour = endPeriod.Hour;
            int endtMinute = endPeriod.Minute;

            DateTime minBegin = GetMinBeginWorkDateTime();
            DateTime maxEnd = GetMaxEndWorkDateTime();

            // When the min begin and max end share the same day number, the window does not cross
            // midnight, and both times go onto the begin date unchanged.
            if (minBegin.Date.Day == maxEnd.Date.Day)
            {
                calcBegin = new DateTime(_beginWorkDateTime.Year, _beginWorkDateTime.Month, _beginWorkDateTime.Day, beginHour, beginMinute, 0);
                calcEnd = new DateTime(_beginWorkDateTime.Year, _beginWorkDateTime.Month, _beginWorkDateTime.Day, endHour, endtMinute, 0);
            }else{
                DateTime testBegin = new DateTime(_beginWorkDateTime.Year, _beginWorkDateTime.Month, _beginWorkDateTime.Day, beginHour, beginMinute, 0);
                DateTime testEnd = new DateTime(_beginWorkDateTime.Year, _beginWorkDateTime.Month, _beginWorkDateTime.Day, endHour, endtMinute, 0);
                //dt range
                if (testEnd < testBegin)
                {
                    calcBegin = testBegin;
                    calcEnd = testEnd.AddDays(1);
                }else{
                    // Otherwise, a period that would start before the window on the begin date is
                    // taken to lie after midnight: in a 22:00 to 06:00 window, a 02:00 to 02:30
                    // break moves to the next day.
                    if (testBegin >= minBegin)
                    {
                        calcBegin = testBegin;
                        calcEnd = testEnd;
                    }else{
                        calcBegin = testBegin.AddDays(1);
                        calcEnd = testEnd.AddDays(1);
                    }
                }

            }
        }

        public bool IsUnlimited()
        {
            return _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.UNLIMITED;
        }

        public bool IsShifted()
        {
            return _dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.SHIFTED;
        }

        public TimeSpan? GetDayWorkTime()
        {

            // For limited days the result is the work window minus each break that does not count
            // as work time: 08:00 to 16:00 with an unpaid 30-minute break gives 7:30. Other types
            // return the row's norm as a time of day, or null when it is empty, without
            // subtracting breaks.
            if (_dayDefinitionsRow.WorkingTimeType == (int)CalcAttendancesDataSet.DayDefWorkingTimeTypes.LIMITED)
            {
                //Subtraction of day working time and brakes
                TimeSpan res = EndWorkDateTime - BeginWorkDateTime;
                foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow ddpr in Breaks)
                {
                    // A break's length is the difference of its clock times, counted across midnight
                    // when the end is earlier. For example, 12:00 to 12:30 removes 30 minutes.
                    if (!ddpr.AttendanceTypesRow.ToWorkTime) res -= GetBreakLength(ddpr);
                }
                return res;
                //END:Subtraction of day working time and brakes
            }
            else
            {
                //Return Unlimited work time norm
                if (!_dayDefinitionsRow.IsUnlimitedWorkTimeDayNormNull()) return _dayDefinitionsRow.UnlimitedWorkTimeDayNorm.TimeOfDay;
                else return null;
            }
        }

        /*
         * Gets earlierBeginWorkDateTime if it exists or beginWorkDateTime if earlierBeginWorkDateTime does not exist
         */
        public DateTime GetMinBeginWorkDateTime()
        {
            // Through EarlierBeginWorkDateTime this is the earliest overtime begin when one lies
            // before the work window, else the cached earlier entry bound, else the work begin.
            DateTime? retVal = EarlierBeginWorkDateTime;
            if (retVal == null) retVal = BeginWorkDateTime;
            return retVal.Value;
        }

        /*
        * Gets finalEndWorkDateTime if it exists or EndWorkDateTime if finalEndWorkDateTime does not exist
        */
        public DateTime GetMaxEndWorkDateTime()
        {
            // Through FinalEndWorkDateTime this is the latest overtime end when one lies after the
            // work window, else the cached later exit bound, else the work end.
            DateTime? retVal = FinalEndWorkDateTime;
            if (retVal == null) retVal = EndWorkDateTime;
            return retVal.Value;
        }

        /// <summary>
        /// Each list property returns the live internal list, so callers that add or remove rows
        /// change this definition's periods.
        /// </summary>
        public List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> Breaks
        {
            get { return _breaks; }
        }
        public List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> Overtimes
        {
            get { return _overtimes; }
        }
        public List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> Shifts
        {
            get { return _shifts; }
        }
        public List<CalcAttendancesDataSet.DayDefinitionPeriodsRow> TimeAttendances
        {
            get { return _timeAttendances; }
        }

        /*
         * Return Day Def EarlierBeginWokDateTime or BeginWorkDateTime
         */
        public DateTime RoundBeginWorkDateTime(DateTime beginWorkDateTime)
        {
            // Rounds the minutes onto a grid of BeginWorkPrecision: a remainder up to
            // BeginWorkMargin rounds down, a larger one rounds up, and seconds are dropped. With
            // precision 15 and margin 5, 08:04 gives 08:00, 08:07 gives 08:15, and 08:53 gives
            // 09:00 because the step is added with AddMinutes. A precision of zero makes the
            // remainder throw DivideByZeroException.
            TimeSpan beginWorkTime = beginWorkDateTime.TimeOfDay;

            int minutes = beginWorkTime.Minutes;
            short beginWorkPrecision = _dayDefinitionsRow.BeginWorkPrecision;
            int count = (int)Math.Floor((double)minutes / beginWorkPrecision);
            int roundedMinutes = count * beginWorkPrecision;
            int modulo = beginWorkTime.Minutes % beginWorkPrecision;

            DateTime retVal;

            if (modulo <= _dayDefinitionsRow.BeginWorkMargin)
            {
                retVal = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day,
                    beginWorkDateTime.Hour, roundedMinutes, 0);
            }
            else
            {
                retVal = new DateTime(beginWorkDateTime.Year, beginWorkDateTime.Month, beginWorkDateTime.Day,
                    beginWorkDateTime.Hour, roundedMinutes, 0);
                retVal = retVal.AddMinutes(beginWorkPrecision);
            }

            // A rounded time before the min begin bound is raised to that bound, so the result
            // never lies before GetMinBeginWorkDateTime().
            if (retVal < GetMinBeginWorkDateTime()) return GetMinBeginWorkDateTime();

            return retVal;
        }

        /*
	         * Return Day Def FinalEndWokDateTime or WorkEndDateTime
	         */
        public DateTime RoundEndWorkDateTime(DateTime endWorkDateTime)
        {
            // Rounds onto the EndWorkPrecision grid from the other side: modulo is the distance up
            // to the next step, and a distance up to EndWorkMargin rounds up, otherwise down. With
            // precision 15 and margin 5, 16:12 is 3 minutes short of 16:15 and rounds up to it,
            // while 16:08 rounds down to 16:00. On an exact step the distance equals the
            // precision, so it rounds up a full step only when the margin is at least the
            // precision.
            TimeSpan endWorkTime = endWorkDateTime.TimeOfDay;

            int minutes = endWorkTime.Minutes;
            short endWorkPrecision = _dayDefinitionsRow.EndWorkPrecision;
            int count = (int)Math.Floor((double)minutes / endWorkPrecision);
            int roundedMinutes = count * endWorkPrecision;
            int modulo = endWorkPrecision - endWorkTime.Minutes % endWorkPrecision;

            DateTime retVal;

            if (modulo <= _dayDefinitionsRow.EndWorkMargin)
            {
                retVal = new DateTime(endWorkDateTime.Year, endWorkDateTime.Month, endWorkDateTime.Day,
                    endWorkDateTime.Hour, roundedMinutes, 0);
                retVal = retVal.AddMinutes(endWorkPrecision);
            }
            else
            {
                retVal = new DateTime(endWorkDateTime.Year, endWorkDateTime.Month, endWorkDateTime.Day,
                    endWorkDateTime.Hour, roundedMinutes, 0);
            }

            // A rounded end past the max end bound is cut back to that bound. For shifted days the
            // rounded value first goes to MaxDateTimestillInDef, whose setter can push the
            // definition end later.
            if (retVal > GetMaxEndWorkDateTime())
            {
                if (IsShifted())
                {
                    MaxDateTimestillInDef = retVal;
                }
                return GetMaxEndWorkDateTime();
            }
            else
            {
                return retVal;
            }
        }

        public int CompareTo(DayDef other)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reached through IComparable&lt;DayDef&gt;, as List&lt;DayDef&gt;.Sort() does. A null
        /// other compares as smaller; otherwise the definition begin decides.
        /// </summary>
        int IComparable<DayDef>.CompareTo(DayDef other)
        {
            if (other == null) return 1;
            return _beginDayDefinitionDateTime.CompareTo(other._beginDayDefinitionDateTime);
        }

        /// <summary>
        /// Returns the end clock time of the first attendance period, in list order, with
        /// AttendanceTypeID 1, an end set and Trim true; with no such period it returns 23:59:59.
        /// </summary>
        internal TimeSpan GetMaxWorkTime()
        {
            foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow ret in TimeAttendances)
            {
                if (ret.AttendanceTypeID == 1 && !ret.IsEndPeriodNull())
                {
                    if (ret.Trim == true)
                    {
                        return ret.EndPeriod.TimeOfDay;
                    }
                }
            }
            return new TimeSpan(23, 59, 59);
        }

        /// <summary>
        /// Sums the breaks that count as work time, the same breaks GetDayWorkTime leaves in the
        /// limited work time; a paid 15-minute break and an unpaid 30-minute break give 0:15.
        /// </summary>
        internal TimeSpan GetAllPayableBreaks()
        {
            TimeSpan sum = TimeSpan.Zero;

            foreach (CalcAttendancesDataSet.DayDefinitionPeriodsRow breakRow in Breaks)
            {
                if (breakRow.AttendanceTypesRow.ToWorkTime == true)
                    sum += GetBreakLength(breakRow);
            }
            return sum;
        }

        /// <summary>
        /// Only clock times are used, so the dates stored in the row do not matter. Equal begin and
        /// end give zero, not a full day, and 23:30 to 00:15 gives minus 23:15 plus one day, which
        /// is 45 minutes.
        /// </summary>
        private static TimeSpan GetBreakLength(CalcAttendancesDataSet.DayDefinitionPeriodsRow breakRow)
        {
            TimeSpan length = breakRow.EndPeriod.TimeOfDay - breakRow.BeginPeriod.TimeOfDay;
            if (length < TimeSpan.Zero) length += TimeSpan.FromDays(1);
            return length;
        }
    }
}
