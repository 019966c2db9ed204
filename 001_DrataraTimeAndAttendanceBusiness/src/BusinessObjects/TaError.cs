using System;
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Stores errors that happen during calculation of work day definition's attendance periods
    /// </summary>
    public class TaError : IDumpableToCode
    {
        /// <summary>
        /// The code of the error
        /// </summary>
        public TaErrorCode ErrorCode { get; set; }
        /// <summary>
        /// The type of the error
        /// </summary>
        public TaErrorType ErrorType { get; set; }
        /// <summary>
        /// The datetime of error
        /// </summary>
        public DateTime InDateTime { get; set; }
        /// <summary>
        /// The time span of the error
        /// </summary>
        public TimeSpan TaErrorTimePeriod { get; set; }
        /// <summary>
        /// The time there the error was first detected thro the calculation process
        /// </summary>
        public TimeSpan TaErrorCalcTimePeriod { get; set; }
        /// <summary>
        /// Specifies an attendance period to which an error is related
        /// </summary>
        public TaAttendancePeriodItem RelatesToPeriod { get; set; }
        /// <summary>
        /// Specifies an attendance period to which an error is related
        /// </summary>
        public TaAttendancePeriodItem NextOrPreviousPeriodItem { get; set; }
        /// <summary>
        /// Specifies the the second part of the pair that was not found out
        /// </summary>
        public TaAttendancePeriod MissingOppositePartOfPair { get; set; }
        /// <summary>
        /// When true than the error must be shown up for the user independently of the definition's attendance events
        /// </summary>
        public bool ExcludedFromAutomaticEventComplementProcess { get; set; }
        /// <summary>
        /// Outputs the instance of this to C# readable code
        /// </summary>
        /// <returns></returns>
        public string DumpToCode()
        {
            // As in TaWorkDayDef, the text comes entirely from BoExtensions.ToCSharpCode, so this
            // class keeps no format of its own. Adding a property needs no change here, but what
            // gets written for RelatesToPeriod, NextOrPreviousPeriodItem and
            // MissingOppositePartOfPair depends on that helper.
            return BoExtensions.ToCSharpCode(this);
        }
    }
}
