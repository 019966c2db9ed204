using System.Globalization;

namespace Dratara.Rcl
{
    /// <summary>
    /// Formats a localized message text. The message number is the text's number in the string
    /// tables (m202 has number 202); it stands in for a text the tables lack.
    /// </summary>
    public static class LocalizedString
    {
        public static string Format(string format, int messageNumber, params object[] args)
        {
            if (format == null)
                return string.Format(CultureInfo.InvariantCulture, "m{0:000}", messageNumber);
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
