using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Class that is an encapsulation of constraint elements.
    /// (For example minimum time spend for lunch, maximum time...)
    /// </summary>
    public class TaConstraint : IDumpableToCode
    {
        /// <summary>
        /// Attendance period.
        /// </summary>
        public TaAttendancePeriod AttendancePeriod { get; set; }
        /// <summary>
        /// Codes of possible errors
        /// </summary>
        public TaErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Time value (for example of break or overtime).
        /// </summary>
        public System.TimeSpan TimeValue { get; set; }

        /// <summary>
        /// Actual calculated time value
        /// </summary>
        public TaAttendancePeriodItem ActualValue { get; set; }
        
        /// <summary>
        /// Value (true or false) of trimming ends of calculated attendance
        /// </summary>
        public bool Trim { get; set; }

        #region IDumpableToCode Members

        /// <summary>
        /// Writes this constraint as C# initializer text. The doubled braces produce literal braces
        /// in string.Format output.
        /// </summary>
        public string DumpToCode()
        {
            // A missing ActualValue is written as the literal null, so the rebuilt code still
            // compiles.
            var f_actualValue = (ActualValue == null) ? "null" : ActualValue.DumpToCode();
            // ErrorCode is not written, so an object rebuilt from this text keeps its default
            // error code. Trim is lowercased because bool prints "True", while C# needs "true".
            return string.Format("new TaConstraint{{AttendancePeriod={0}, TimeValue ={1},ActualValue={2}, Trim={3} }}",
                                 AttendancePeriod.DumpToCode(),
                                 TimeValue.ToCSharpCode(),
                                 f_actualValue,
                                 Trim.ToString().ToLower()
                                 );
        }

        #endregion
    }
}
