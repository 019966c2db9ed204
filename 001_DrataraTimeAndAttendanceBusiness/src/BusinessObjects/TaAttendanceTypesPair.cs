namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    ///<summary>
    /// Defines a pair of attendance types that can be used when entering lists of attendance typea
    ///</summary>
    public class TaAttendanceTypesPair : IDumpableToCode
    {
        /// <summary>
        /// The instance's identifier, may be set by logic when the instance is used
        /// </summary>
        public int Identifier { get; set; }
        /// <summary>
        /// The system's attendance type that begins the pair
        /// </summary>
        public TaAttendancePeriod BeginAttendancePeriod { get; set; }

        /// <summary>
        /// The system's attendance type that ends the pair
        /// </summary>
        public TaAttendancePeriod EndAttendancePeriod { get; set; }

        /// <summary>
        /// Dump the instance of this class to code
        /// </summary>
        /// <returns></returns>
        public string DumpToCode()
        {
            // Doubled braces are literal braces in string.Format. Identifier is not written, so
            // the recreated pair has Identifier 0. Both periods must be non-null, or calling
            // DumpToCode on them throws a NullReferenceException.
            return string.Format("new TaAttendanceTypesPair{{BeginAttendancePeriod={0}, EndAttendancePeriod={1}}}",
                BeginAttendancePeriod.DumpToCode(), EndAttendancePeriod.DumpToCode());
        }

    }
}
