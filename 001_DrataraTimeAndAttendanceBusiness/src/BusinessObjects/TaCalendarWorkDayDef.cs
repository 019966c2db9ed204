using System;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Work day definition assigned to a calendar date.
    /// </summary>
    public class TaCalendarWorkDayDef : IComparable<TaCalendarWorkDayDef>,IDumpableToCode
    {

        #region Properties
        /// <summary>
        /// Holds current Work day Date.
        /// </summary>
        public DateTime WorkDayDate { get; set; }        
        /// <summary>
        /// Day definition id.
        /// </summary>
        public int DayDefinitionId { get; set; }
        /// <summary>
        /// Code of day definition template
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Name of day definition template
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Color code of day definition template
        /// </summary>
        public int ColorCode { get; set; }
        /// <summary>
        /// Comments for the work day.
        /// </summary>
        public List<string> Comments { get; set; }

        /// <summary>
        /// Property for work day type.
        /// Work Day Type could be one of the : Workday, StatutoryLeave, Free
        /// </summary>
        public TaWorkDayType WorkDayType { get; set; }

        /// <summary>
        /// Property for working time type defined.
        /// Working time type could be of type Normal, Shift.
        /// </summary>
        public TaWorkingTimeType WorkingTimeType { get; set; }
        
        /// <summary>
        /// Property for DayDefBegin adjust if it is allready taken
        /// </summary>
        public bool DayDefBeginMoveWarning { get; set; }
        /// <summary>
        /// Property for DayDefBegin before move
        /// </summary>
        public DateTime DayDefBeginInDB { get; set; }
        /// <summary>
        /// Property for work day def begin.
        /// Work day begining could be pushed either narrower or wider.
        /// E.g. 
        /// In case of work day begining after 01.01.2009 00:00:00 
        /// with working time work hour 08:15:00 - 12:15:00 
        /// and boundaries 08:00:00 and 17:00:00 then work day begin could
        /// be changed to time included between 08:00:00 and 08:15:00.
        /// </summary>
        public DateTime DayDefBegin { get; set; }
        /// <summary>
        /// Property for work day def end.
        /// Property for work day definition.
        /// Work day definition could be pushed either narrower or wider.
        /// E.g. for work day definition being 24.12.2009 00:00:00 
        /// with working time work hour 08:15:00 - 12:15:00 
        /// and boundaries 08:00:00 and 17:00:00 then work day definition could
        /// be changed to time between 17.20 and 24.12.2009 00:00:00.
        /// Changing operation is enabled or disabled in the application.
        /// </summary>
        public DateTime DayDefEnd { get; set; }
        /// <summary>
        /// Work day beginning.
        /// </summary>
        public DateTime StartWork { get; set; }
        /// <summary>
        /// Time until which exit is not considered Missed exit
        /// </summary>
        public int TimeForExit { get; set; }
        /// <summary>
        /// Work day ending.
        /// </summary>
        public DateTime EndWork { get; set; }
        /// <summary>
        /// Latest time till which employee is obliged to exit from work.
        /// </summary>
        public DateTime LaterExitTime { get; set; }
        /// <summary>
        /// Earliest time when employee could enter work.
        /// </summary>
        public DateTime EarlierEntryTime { get; set; }
        /// <summary>
        /// Overtime calculation type.
        /// </summary>
        public Int32 OvertimeCalcType { get; set; }
        /// <summary>
        /// Property for time availability in day definition.
        /// </summary>
        public TimeSpan WorkHoursNorm { get; set; }
        /// <summary>
        /// Flag that shows whether night time is always zero.
        /// </summary>
        public bool NightTimeAllwaysZero { get; set; }
        
        /// <summary>
        /// Night time interval begining.
        /// </summary>
        public DateTime NightTimeBegin { get; set; }
        /// <summary>
        /// Night time interval ending.
        /// </summary>
        public DateTime NightTimeEnd { get; set; }
        /// <summary>
        /// Number of shifts for shift day
        /// </summary>
        public Int32 NumberOfShifts { get; set; }
        /// <summary>
        /// Beginning of first shift calculated based on work day Date, shift begining and shift ending.        /// </summary>
        public DateTime BegFirstShiftDate { get; set; }
        /// <summary>
        /// End of work hour of first shift calculated based on work day Date, shift begining, shift ending and work hour begining.
        /// </summary>
        public DateTime BegEndWorkHour { get; set; }
        /// <summary>
        /// Begin time for count on Sundays and holidays
        /// </summary>
        public DateTime SunAndHolidayCountBegin { get; set; }
        /// <summary>
        /// Flag that shows whether or not is the beginning of work precision boundary are enabled.
        /// </summary>
        public bool BeginWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// Flag that shows whether or not is the end of work precision boundary enabled.
        /// </summary>
        public bool EndWorkPrecisionEnabled { get; set; }
        /// <summary>
        /// Precision in seconds.
        /// </summary>
        public int BeginWorkPresision { get; set; }
        ///<summary>
        /// Precision in seconds.
        ///</summary>
        public int EndWorkPrecision { get; set; }

        /// <summary>
        /// Begin of working day boundary expressed in seconds from begining of time.
        /// </summary>
        public int BeginWorkMargin { get; set; }
        /// <summary>
        /// End of work day boundary expresed in seconds from begining of time.
        /// </summary>
        public int EndWorkMargin { get; set; }
        /// <summary>
        /// Delay after time.
        /// </summary>
        public DateTime DelayAfterTime { get; set; }
        /// <summary>
        /// Earlier exit before time.
        /// </summary>
        public DateTime EarlierExitBeforeTime { get; set; }

        /// <summary>
        /// Contains list of all work day break periods
        /// </summary>
        public List<TaAttendanceInterval> Breaks { get; set; }
        /// <summary>
        /// Contains list of all work day overtime periods
        /// </summary>
        public List<TaAttendanceInterval> Overtimes { get; set; }
        /// <summary>
        /// Contains list of all work day shifts.
        /// </summary>
        public List<TaAttendanceInterval> Shifts { get; set; }

        /// <summary>
        /// List normative Min Constraints . ListNormativeMinConstraints is used to feed original constraints into worked day , just before shift assignment . 
        /// </summary>
        public List<TaConstraint> ListNormativeMinConstraints { get; set; }

        /// <summary>
        /// List normative Max Constraints . ListNormativeMaxConstraints is used to feed original constraints into worked day , just before shift assignment . 
        /// </summary>
        public List<TaConstraint> ListNormativeMaxConstraints { get; set; }

        #endregion

        #region IComparable<TaCalendarWorkDayDef> Members

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(TaCalendarWorkDayDef other)
        {
            // Orders work day definitions by calendar date only, because the time of day in
            // WorkDayDate is dropped. Two definitions on the same date therefore compare as equal
            // even when their times differ, and a sort keeps no set order among them. A direct
            // call with a null other throws NullReferenceException, since other.WorkDayDate is
            // read without a check.
            return this.WorkDayDate.Date.CompareTo(other.WorkDayDate.Date);
        }

        #endregion
        /// <summary>
        /// Used to convert current object to cs code ready for pasting.
        /// </summary>
        /// <returns>C sharp code in form of string.</returns>
        public string DumpToCode()
        {
            return string.Format(
                "new TaCalendarWorkDayDef {{WorkDayDate={1}, DayDefinitionId ={2}, Code={0}{3}{0}, Name={0}{4}{0},  ColorCode={5},"
                + "WorkDayType=TaWorkDayType.{6}, WorkingTimeType=TaWorkingTimeType.{7}, DayDefBegin={8}, DayDefEnd={9},"
                + "StartWork={10},  EndWork={11}, TimeForExit={12},LaterExitTime={13}, EarlierEntryTime={14}, OvertimeCalcType={15},"
                + "WorkHoursNorm={16}, NightTimeBegin={17}, NightTimeEnd={18}, NumberOfShifts={19}, BegFirstShiftDate={20},"
                + "BegEndWorkHour={21}, BeginWorkPrecisionEnabled={22}, EndWorkPrecisionEnabled={23}, BeginWorkPresision={24},"
                + "EndWorkPrecision={25}, BeginWorkMargin={26}, EndWorkMargin={27}, DelayAfterTime={28},"
                + "EarlierExitBeforeTime={29}, SunAndHolidayCountBegin={30}, Breaks=new  List<TaAttendanceInterval>(), Overtimes= new  List<TaAttendanceInterval>(),"
                + "Shifts = new  List<TaAttendanceInterval>(), ListNormativeMinConstraints = new List<TaConstraint>(),"
                + "ListNormativeMaxConstraints=new List<TaConstraint>() }}",
                '"', WorkDayDate.ToCSharpCode(), DayDefinitionId, Code, Name, ColorCode,WorkDayType,WorkingTimeType,DayDefBegin.ToCSharpCode(),DayDefEnd.ToCSharpCode(),StartWork.ToCSharpCode(),EndWork.ToCSharpCode(),
                TimeForExit,LaterExitTime.ToCSharpCode(),EarlierEntryTime.ToCSharpCode(),OvertimeCalcType,WorkHoursNorm.ToCSharpCode(),NightTimeBegin.ToCSharpCode(),
                NightTimeEnd.ToCSharpCode(),NumberOfShifts,BegFirstShiftDate.ToCSharpCode(),BegEndWorkHour.ToCSharpCode(),
                BeginWorkPrecisionEnabled.ToString().ToLower(), EndWorkPrecisionEnabled.ToString().ToLower(), BeginWorkPresision,
                EndWorkPrecision, BeginWorkMargin, EndWorkMargin, DelayAfterTime.ToCSharpCode(), EarlierExitBeforeTime.ToCSharpCode(),
                SunAndHolidayCountBegin.ToCSharpCode());
        }
    }
}
