using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Dratara.Windows.Forms
{
    /// <summary>
    /// A rich text box that loads an RTF file and prints its text page by page.
    /// </summary>
    public class RichTextBoxPrint : RichTextBox
    {
        public RichTextBoxPrint()
        {
            Dock = DockStyle.Fill;
            ReadOnly = true;
        }

        public void LoadRtfFile(string path)
        {
            LoadFile(path, RichTextBoxStreamType.RichText);
        }

        /// <summary>
        /// Prints the characters from charFrom up to charTo that fit on the page and returns the
        /// index of the first character not printed.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            if (charFrom >= charTo)
                return charTo;
            string text = Text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            int chars, lines;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.Trimming = StringTrimming.Word;
                e.Graphics.MeasureString(text, Font, bounds.Size, format, out chars, out lines);
                if (chars == 0)
                    chars = 1;
                e.Graphics.DrawString(text.Substring(0, chars), Font, Brushes.Black, bounds, format);
            }
            return charFrom + chars;
        }
    }
}
