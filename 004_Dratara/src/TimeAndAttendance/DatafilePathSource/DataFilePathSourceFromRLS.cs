/*
 * Takes the data file path from the RLS license client's networked database path instead of the
 * user's choice.
 */
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.OpenDatafileHandlers;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.DatafilePathSource
{
    public class DataFilePathSourceFromRLS : IDataFilePathSource
    {
        /// <summary>
        /// The dialog argument is not used; the path always comes from the client.
        /// </summary>
        public string GetDataFilePathFromFileMenu(OpenFileDialog ofd1)
        {
            return MainForm.LicenseWorkstationClient.RLSClient.GetNetworkedDatabasePath();
        }

        /// <summary>
        /// Accepts the start page's file only if it equals the networked path exactly
        /// (case-sensitive); otherwise it shows a message and returns string.Empty.
        /// </summary>
        public string GetDataFilePathFromStartPage(string filename)
        {
            string s = MainForm.LicenseWorkstationClient.RLSClient.GetNetworkedDatabasePath();
            if(s == filename)
                return s;
            else
            {
                MessageBox.Show( Strings.Misc.m906 );
                return string.Empty;
            }
        }
    }
}
