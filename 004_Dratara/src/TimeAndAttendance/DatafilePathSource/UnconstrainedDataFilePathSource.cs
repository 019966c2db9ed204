/*
 * Returns a data-file path with no restriction on it: the file-menu path comes from the dialog, or
 * is empty if the user cancels, and the start-page path is passed back unchanged.
 */
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.DatafilePathSource
{
    public class UnconstrainedDataFilePathSource : OpenDatafileHandlers.IDataFilePathSource
    {
        public string GetDataFilePathFromFileMenu(OpenFileDialog ofd1)
        {
            if (ofd1.ShowDialog() == DialogResult.OK)
            {
                return ofd1.FileName;
            }
            else return string.Empty;
        }

        public string GetDataFilePathFromStartPage(string filename)
        {
            return filename;
        }
    }
}
