using System;
using System.Collections.Generic;
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Work day definition entity as of v. 0.2 of design documents
    /// </summary>
    public class TaWorkDayDef : IDumpableToCode
    {
        /// <summary>
        /// Stores the primary key to the database record storing an instance of objects of this class.
        /// </summary>
        public int DayDefinitionId { get; set; }
        /// <summary>
        /// Code of the workday definition. Atomatically generated in TAPro and officially called Work day definition type. 
        /// Key in the related database table must be unique in combination with the client id.
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Name of the attendance type. Key on this field must be unique in combination with the client id.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Color code according to win32 api: b*65536+g*256+r 
        /// </summary>
        public int ColorCode { get; set; }
        /// <summary>
        /// General comment, as free text. There should be a ; between comments.
        /// </summary>
        public List<string> Comments { get; set; }
        /// <summary>
        /// The type of the workday (normal, holiday, etc.)
        /// </summary>
        public TaWorkDayType WorkDayType { get; set; }
        /// <summary>
        /// The working type of the workday (normal, flexible,etc.)
        /// </summary>
        public TaWorkingTimeType WorkingTimeType { get; set; }
        /// <summary>
        /// Specifiec the begin time of uotside intrervals (working and non-working
        /// </summary>
        public DateTime DayDefBegin { get; set; }
        /// <summary>
        /// Specifiec the end time of uotside intrervals (working and non-working
        /// </summary>
        public DateTime DayDefEnd { get; set; }
        /// <summary>
        /// Rounding number of minutes for exit
        /// </summary>
        public int TimeForExit { get; set; }
        /// <summary>
        /// Specifies the begin of the interval starting from which the working time might be counted
        /// </summary>
        public DateTime StartWork { get; set; }
        /// <summary>
        /// Specifies the end of the interval up till which the working time might be counted
        /// </summary>
        public DateTime EndWork { get; set; }
        /// <summary>
        /// Specifies the begin of the interval where the late exit (overtime might be counted
        /// </summary>
        public DateTime LaterExitTime { get; set; }
        /// <summary>
        /// Specifies the end of the interval where the late exit (overtime) might be counted
        /// </summary>
        public DateTime EarlierEntryTime { get; set; }
        /// <summary>
        /// The type of overtime calculation
        /// </summary>
        public int OvertimeCalcType { get; set; }
        /// <summary>
        /// Working hours norm
        /// </summary>
        public TimeSpan WorkHoursNorm { get; set; }
        /// <summary>
        /// Specifies that night time always must be 0
        /// </summary>
        public bool NightTimeAllwaysZero { get; set; }
        /// <summary>
        /// Specifies a begin of a night part in working day
        /// </summary>
        public DateTime NightTimeBegin { get; set; }
        /// <summary>
        /// Specifies an end of a night part in working day
        /// </summary>
        public DateTime NightTimeEnd { get; set; }
        /// <summary>
        /// Number of shifts the day includes
        /// </summary>
        public int NumberOfShifts { get; set; }
        /// <summary>
        /// Specifies a date where the first shift began
        /// </summary>
        public DateTime BegFirstShiftDate { get; set; }
        /// <summary>
        /// Specifies the begin of counting of sundays and holidays
        /// </summary>
        public DateTime SunAndHolidayCountBegin { get; set; }
        /// <summary>
        /// Specifies a time delay required after the work day has ended prio to end it
        /// </summary>
        public DateTime BegEndWorkHour { get; set; }
        /// <summary>
        /// When true the event presision rounding down is applied
        /// </summary>
        public bool BeginWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// When true the event presision rounding down is applied
        /// </summary>
        public bool EndWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// The precision of rounding of the event to begin the work day in minutes rounded down
        /// </summary>
        public int BeginWorkPresision { get; set; }
        /// <summary>
        /// The precision of rounding of the event to end the work day in minutes rounded down
        /// </summary>
        public int EndWorkPrecision { get; set; }
        /// <summary>
        /// The time in which the event allowed to be rounded down
        /// </summary>
        public int BeginWorkMargin { get; set; }
        /// <summary>
        /// The time in which the event allowed to be rounded down
        /// </summary>
        public int EndWorkMargin { get; set; }
        /// <summary>
        /// specifies the time after which the the late entry is considered as valid event
        /// </summary>
        public DateTime DelayAfterTime { get; set; }
        /// <summary>
        /// specifies the time after which the the early exit is considered as valid event
        /// </summary>
        public DateTime EarlierExitBeforeTime { get; set; }
        /// <summary>
        /// List of non-working intervals during the workday
        /// </summary>
        public List<TaAttendanceInterval> Breaks { get; set; }
        /// <summary>
        /// List of oveertime working intervals during the workday
        /// </summary>
        public List<TaAttendanceInterval> Overtimes { get; set; }
        /// <summary>
        /// List of working shifts to split the work day on
        /// </summary>
        public List<TaAttendanceInterval> Shifts { get; set; }
        /// <summary>
        /// List of constraints defined for the workday definition
        /// </summary>
        public List<TaConstraint> ListNormativeMinConstraints { get; set; }
        /// <summary>
        /// List of constraints defined for the workday definition
        /// </summary>
        public List<TaConstraint> ListNormativeMaxConstraints { get; set; }
        /// <summary>
        /// Outputs the instance of this to C# readable code
        /// </summary>
        /// <returns></returns>
        public string DumpToCode()
        {
            // Unlike TaAttendancePeriod and TaAttendanceTypesPair, this class has no hand-written
            // format; the whole text comes from the shared BoExtensions helper. Adding or renaming
            // a property needs no change here, but what is written for it, including the Breaks,
            // Overtimes, Shifts and constraint lists, is decided by that helper.
            var lRes = BoExtensions.ToCSharpCode(this);
            return lRes;
        }
    }
}
