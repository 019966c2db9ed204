/*
 * Carries a set of settings for one working day as a flat record: a working time type plus
 * DateTime, TimeSpan, int and bool values. No member computes or validates anything; each property
 * reads or writes only its own field, so a new object holds default values (DateTime.MinValue,
 * zero, false) until a caller sets them. Any rule that ties one value to another has to be kept by
 * the code that fills and reads the object.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaWorkDayDescriptor
    {
        private TaWorkingTimeType _WorkingTimeType;
        /// <summary>
        /// Begin and end values come in pairs here (DayDefBegin and DayDefEnd, StartWork and
        /// EndWork, NightTimeBegin and NightTimeEnd), but no setter compares them, so an end
        /// earlier than its begin is stored unchanged.
        /// </summary>
        private DateTime _dayDefBegin;
        /// <summary>
        /// Integer settings carry no unit in this class and none is range-checked, so zero and
        /// negative numbers are stored as given.
        /// </summary>
        private int _timeForExit;
        private DateTime _dayDefEnd;
        private DateTime _startWork;
        private DateTime _endWork;
        private DateTime _laterExitTime;
        private DateTime _earlierEntryTime;
        /// <summary>
        /// A calculation type kept as a plain int rather than an enum, so any integer is accepted
        /// here.
        /// </summary>
        private int _overtimeCalcType;
        /// <summary>
        /// Starts as TimeSpan.Zero, and negative spans are not rejected.
        /// </summary>
        private TimeSpan _workHoursNorm;
        private bool _nightZeroOption;
        private DateTime _nightTimeBegin;
        private DateTime _nightTimeEnd;
        /// <summary>
        /// NumberOfShifts is not tied to BegFirstShiftDate by any check; a zero count with a set
        /// date, or the reverse, is accepted.
        /// </summary>
        private int _numberOfShifts;
        private DateTime _begFirstShiftDate;
        private DateTime _sunAndHolidayCountBegin;
        private DateTime _begEndWorkHour;
        /// <summary>
        /// Each precision flag is independent of the precision and margin numbers below it; turning
        /// a flag off neither clears nor changes those numbers.
        /// </summary>
        private bool _beginWorkPrecisionEnabled;
        private bool _endWorkPrecisionEnabled;
        private int _beginWorkPresision;
        private int _endWorkPrecision;
        private int _beginWorkMargin;
        private int _endWorkMargin;
        /// <summary>
        /// A DateTime left unset holds DateTime.MinValue, which looks the same as a stored minimum,
        /// so readers cannot tell the two apart from this object alone.
        /// </summary>
        private DateTime _delayAfterTime;
        private DateTime _earlierExitBeforeTime;


        public TaWorkingTimeType WorkingTimeType
        {
            get
            {
                return _WorkingTimeType;
            }
            set
            {
                _WorkingTimeType = value;
            }
        }

        public DateTime DayDefBegin
        {
            get { return _dayDefBegin; }
            set { _dayDefBegin = value; }
        }
        public int TimeForExit
        {
            get { return _timeForExit; }
            set { _timeForExit = value; }
        }
        public DateTime DayDefEnd
        {
            get { return _dayDefEnd; }
            set { _dayDefEnd = value; }
        }
        public DateTime StartWork
        {
            get { return _startWork; }
            set { _startWork = value; }
        }
        public DateTime EndWork
        {
            get { return _endWork; }
            set { _endWork = value; }
        }
        public DateTime LaterExitTime
        {
            get { return _laterExitTime; }
            set { _laterExitTime = value; }
        }
        public DateTime EarlierEntryTime
        {
            get { return _earlierEntryTime; }
            set { _earlierEntryTime = value; }
        }
        public int OvertimeCalcType
        {
            get { return _overtimeCalcType; }
            set { _overtimeCalcType = value; }
        }
        public TimeSpan WorkHoursNorm
        {
            get { return _workHoursNorm; }
            set { _workHoursNorm = value; }
        }
        public bool NightZeroOption
        {
            get { return _nightZeroOption; }
            set { _nightZeroOption = value; }
        }
        public DateTime NightTimeBegin
        {
            get { return _nightTimeBegin; }
            set { _nightTimeBegin = value; }
        }
        public DateTime NightTimeEnd
        {
            get { return _nightTimeEnd; }
            set { _nightTimeEnd = value; }
        }
        public int NumberOfShifts
        {
            get { return _numberOfShifts; }
            set { _numberOfShifts = value; }
        }
        public DateTime BegFirstShiftDate
        {
            get { return _begFirstShiftDate; }
            set { _begFirstShiftDate = value; }
        }
        public DateTime SunAndHolidayCountBegin
        {
            get { return _sunAndHolidayCountBegin; }
            set { _sunAndHolidayCountBegin = value; }
        }
        public DateTime BegEndWorkHour
        {
            get { return _begEndWorkHour; }
            set { _begEndWorkHour = value; }
        }
        public bool BeginWorkPrecisionEnabled
        {
            get { return _beginWorkPrecisionEnabled; }
            set { _beginWorkPrecisionEnabled = value; }
        }
        public bool EndWorkPrecisionEnabled
        {
            get { return _endWorkPrecisionEnabled; }
            set { _endWorkPrecisionEnabled = value; }
        }
        public int BeginWorkPresision
        {
            get { return _beginWorkPresision; }
            set { _beginWorkPresision = value; }
        }
        public int EndWorkPrecision
        {
            get { return _endWorkPrecision; }
            set { _endWorkPrecision = value; }
        }
        public int BeginWorkMargin
        {
            get { return _beginWorkMargin; }
            set { _beginWorkMargin = value; }
        }
        public int EndWorkMargin
        {
            get { return _endWorkMargin; }
            set { _endWorkMargin = value; }
        }
        public DateTime DelayAfterTime
        {
            get { return _delayAfterTime; }
            set { _delayAfterTime = value; }
        }
        public DateTime EarlierExitBeforeTime
        {
            get { return _earlierExitBeforeTime; }
            set { _earlierExitBeforeTime = value; }
        }
    }

}
