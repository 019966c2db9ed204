using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.OpenDatafileHandlers
{
    /// <summary>
    /// Two ways to get a data file path: through an OpenFileDialog, or by a recent file name from
    /// the start page.
    /// </summary>
    public interface IDataFilePathSource
    {
        /// <summary>
        /// Data file path is obtained from File|Open ... menu item
        /// </summary>
        string GetDataFilePathFromFileMenu(OpenFileDialog ofd1);

        /// <summary>
        /// Data file path is obtained from Recently opened files list box on start page
        /// </summary>
        string GetDataFilePathFromStartPage(string filename);
    }
}
