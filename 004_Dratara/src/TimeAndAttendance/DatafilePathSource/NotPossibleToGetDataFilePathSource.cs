using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.DatafilePathSource
{
    /// <summary>
    /// The path source of a networked station that has no licence server to ask: it gives no
    /// data file path, so nothing is opened.
    /// </summary>
    public class NotPossibleToGetDataFilePathSource : OpenDatafileHandlers.IDataFilePathSource
    {
        public string GetDataFilePathFromFileMenu(OpenFileDialog ofd1)
        {
            return string.Empty;
        }

        public string GetDataFilePathFromStartPage(string filename)
        {
            return string.Empty;
        }
    }
}
