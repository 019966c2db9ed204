using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Tells event types apart by PredefinedCode only; codes must match exactly and
    /// case-sensitively.
    /// </summary>
    public class TaEventHelper
    {
        /// <summary>
        /// Metoda do wyliczenia czasu pracy w zdarzeniach - zdarzenie wyjscia
        /// </summary>
        /// <param name="tAEventType">Typ zdarzenia wyjscia</param>
        /// <returns>true jeżeli możliwe jest wyliczenie czasu pracy na bazie zdarzeń</returns>
        public static bool IsExitEvent(TaEventType tAEventType)
        {
            // "WSZ" counts as an exit as well as a duty exit with close, so a code may satisfy
            // more than one of these checks.
            return (tAEventType.PredefinedCode == "WY"
                || tAEventType.PredefinedCode == "WSZ"
                || tAEventType.PredefinedCode == "CEX");
        }
        /// <summary>
        /// Metoda do wyliczenia czasu pracy w zdarzeniach - zdarzenie wejścia
        /// </summary>
        /// <returns>true jeżeli możliwe jest wyliczenie czasu pracy na bazie zdarzeń</returns>
        public static bool IsEntryEvent(TaEventType tAEventType)
        {
            // A null event type throws; a code found in neither list is neither an entry nor an
            // exit.
            return (tAEventType.PredefinedCode == "WE"
                || tAEventType.PredefinedCode == "CEN"
                || tAEventType.PredefinedCode == "CE0"
                || tAEventType.PredefinedCode == "CE1"
                || tAEventType.PredefinedCode == "CE2"
                || tAEventType.PredefinedCode == "CE3");
        }

        /// <summary>
        /// True only for "WSZ", a subset of the codes IsExitEvent accepts.
        /// </summary>
        public static bool IsDutyExitWithClose(TaEventType tAEventType)
        {
            return (tAEventType.PredefinedCode == "WSZ");
        }
    }
}
