using System;

namespace RCPDataExporter.Helpers
{
    /// <summary>
    /// Reads the texts of the work-history XML, which the data set writes in the current culture.
    /// A text that does not parse gives the default value, so an item with no date is skipped.
    /// </summary>
    public static class ParseHelper
    {
        public static DateTime TryGetDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result : DateTime.MinValue;
        }

        public static bool TryGetBoolean(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }
    }
}
