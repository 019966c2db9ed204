using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Wyjątek rzucany, gdy z bazy danych jest próba usunięcia nieistniejacego już rekordu
    /// </summary>
    public class CalendarConcurrencyDaysException : Exception
    {
        /// <summary>
        /// Carries only a message, with no inner exception or error code, so a handler can tell a
        /// calendar-day conflict apart only by this type.
        /// </summary>
        public CalendarConcurrencyDaysException(string message) : base(message) { }
    }
}
