/*
 * Cuts the seconds off dates and durations, keeping only whole minutes.
 */
using System;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer
{
    public static class SecondsTrimmer
    {
        #region Members

        /// <summary>
        /// Set the second as 0 without change the other fields of the date.
        /// </summary>
        public static DateTime? TrimSeconds(DateTime? datenullable)
        {
            // Milliseconds are lost as well, and the new DateTime has Kind Unspecified whatever
            // the input Kind was.
            if (datenullable.HasValue)
                return new DateTime(datenullable.Value.Year, datenullable.Value.Month, datenullable.Value.Day, datenullable.Value.Hour, datenullable.Value.Minute, 0);

            return null;
        }

        internal static TimeSpan TrimSeconds(TimeSpan? timeSpan)
        {
            // For example, 1.02:03:45.5 becomes 1.02:03:00. A null input gives TimeSpan.Zero, not
            // null.
            if (timeSpan.HasValue)
                return new TimeSpan(timeSpan.Value.Days, timeSpan.Value.Hours, timeSpan.Value.Minutes, 0);

            return TimeSpan.Zero;
        }

        #endregion
    }
}
