using System.Drawing;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Colours for text drawn over a coloured background.
    /// </summary>
    internal static class CalcColor
    {
        /// <summary>
        /// The given text colour on a light background, white on a dark one; the background's
        /// perceived brightness is scaled by the factor before it is compared with the middle.
        /// </summary>
        public static Color GetForeColorBrightnessForBackColor(Color foreColor, Color backColor, float factor)
        {
            float brightness = (0.299f * backColor.R + 0.587f * backColor.G + 0.114f * backColor.B) / 255f * factor;
            return brightness < 0.5f ? Color.White : foreColor;
        }
    }
}
