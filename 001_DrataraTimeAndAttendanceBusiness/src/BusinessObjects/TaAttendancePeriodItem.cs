using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
	/// <summary>
	/// Description:
	/// ============
	/// 
	/// AttendancePeriodItem is the entity holding the calculated information
	/// of an attendance period.
	/// </summary>
	public class TaAttendancePeriodItem : ICloneable, IComparable<TaAttendancePeriodItem>, IDumpableToCode
	{
		public int DataTableIdx { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public TaAttendancePeriod AttendancePeriod { get; set; }

        public List<TaError> WarningList { get; set; }
        public List<TaConstraint> ConstraintList { get; set; }

        public short? AttendanceId { get; set; }
        public short? AttendanceColor { get; set; }
        public short? DayDefId { get; set; }
        public string AttendanceName { get; set; }
        public string EventName { get; set; }
        public string ControllerName { get; set; }
        public  short ControllerId { get; set; }

        public bool? ToWorkTime { get; set; }
        public TimeSpan? TimePeriod { get; set; }
        public TimeSpan? CalcTimePeriod { get; set; }
        public TimeSpan? MaxCalcTimePeriod { get; set; }

        public TimeSpan? SumCalcTimePeriod { get; set; }
        public TimeSpan? AttendanceTypeRunningSum { get; set; }

        public TimeSpan? EarlierExits { get; set; }

        public TimeSpan? LateComings { get; set; }

        public TimeSpan? NightPeriods { get; set; }

        public TimeSpan? SunAndHolidaysPeriods { get; set; }

        public TimeSpan? Overtime1 { get;set; }

        public TimeSpan? Overtime2 { get; set; }

        public TimeSpan? Overtime3 { get; set; }

        public TimeSpan? Overtime4 { get; set; }

        public TimeSpan? Overtime5 { get; set; }

        public bool? IsRounded { get; set; }
        public int Flags { get; set; }

        /// <summary>
        /// Bits of Flags, which the data layer's AttendanceRowFlags share (the engine marks a rounded
        /// item with 32768, RoundedTime): a bit of the same meaning has the same value there; the
        /// others take bits that AttendanceRowFlags leaves free.
        /// </summary>
        [Flags]
        public enum SpecFlags
        {
            acpNoComingAcceptWorkEvent = 0x1, acpNoGoingAcceptWorkEvent = 0x2, acpWrongShift = 0x10, acpsBreakfast = 0x20,
            acpIsOvertime = 0x40, acpAllDayLeave = 0x800, acpsPeriodChange = 0x8000,
            acpEmployeeLedger = 0x1000000, acpIncompleteData = 0x2000000, acpIsOpenDay = 0x4000000, acpNotValidTimePayed = 0x8000000,
            acpSwapPeriod = 0x10000000, acpAddPeriod = 0x20000000, acpToCalcLevel = 0x40000000
        }

        public bool? IsIntervalBegin { get; set; }
        public bool? IsIntervalEnd { get; set; }

        public DateTime? IntervalBegin { get; set; }
        public DateTime? IntervalEnd { get; set; }
        public TaIntervalType? IntervalType { get; set; }

        public bool HasItEntryBefore { get; set; }

        public int? RoundType { get; set; }

        public bool Edited { get; set; }
        public int EventId { get; set; }

        public TimeSpan? SunAndHolidaysPeriodsTotal { get; set; }

		#region Methods

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares WarningList, ConstraintList and
        /// AttendancePeriod with the original, so a change to those lists through one item shows in
        /// the other.
        /// </summary>
        public Object Clone()
        {
            // Get the base object memberwise clone
        	return MemberwiseClone();
        }


	

		/// <summary>
		/// Used to compare current object with another one of the same kind.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int CompareTo(TaAttendancePeriodItem other)
		{

            // If references are equal, objects are equal
            if (this == other)
            {
                return 0;
            }
            // A non-null item sorts before a null one.
            if (this != null && other == null)
            {
                return -1;
            }
            if (this == null && other != null)
            {
                return 1;
            }
            // Items with equal StartDate, including two null dates, are ordered by EventId. This
            // gives a fixed order to events at the same moment.
            if(StartDate == other.StartDate)
            {
                   return EventId.CompareTo(other.EventId);
            }
            // An item with a null StartDate sorts after one that has a date.
            if (!StartDate.HasValue)
            {
                return 1;
            }
            if (!other.StartDate.HasValue)
            {
                return -1;
            }
            if(StartDate < other.StartDate)
            {
                return -1;
            }

            return 1; 
        }

        #endregion

        #region IDumpableToCode Members

        public string DumpToCode()
        {
            // The output comes from the reflection-based writer, so every public property is
            // included without listing it here, including properties added later.
            string result = BoExtensions.ToCSharpCode(this);

            return result;
        }


        #endregion
	}
}
