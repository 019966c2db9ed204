using System.Collections.Generic;
using System.Windows.Forms;
using RACSControllersSDK;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms.RudReader
{
    /// <summary>
    /// Allows selection of RUD-2, resides outside DALC for purposes of localized selection logic.
    /// </summary>
    public class RudSelector : IRudSelector
    {
        #region IRudSelector members

        /// <summary>
        /// Tries to select RUD not having to use predictable DALC mechanism.
        /// </summary>
        /// <returns></returns>
        public SerialPortDescriptor TrySelectRud()
        {
            bool isAPFound = false;
            List<SerialPortDescriptor> rudy = RACSChannel.RUD2Devices(ref isAPFound);

            // With more than one reader the user chooses; with one it is used directly; with none,
            // or a null list, null is returned.
            if (rudy != null && rudy.Count > 1)
            {
                //let user to choose the RUD
                return SelectRudForReading(rudy);
            }
            else if (rudy != null && rudy.Count == 1)//is only one RUD connected
            {
                return rudy[0];
            }

            return null;
        }

        #endregion

        #region Private members
        
        /// <summary>
        /// Opens dialog to allow Rud selection
        /// </summary>
        private SerialPortDescriptor SelectRudForReading(List<SerialPortDescriptor> rudy)
        {
            // Guards direct calls: fewer than two readers means there is nothing to choose from.
            if (rudy == null || rudy.Count < 2) return null;

            SelectReader user = new SelectReader(rudy);
            DialogHostForm dostFrm1 = new DialogHostForm(user);
            dostFrm1.Text = string.Format(Misc.m796);

            if (DialogResult.OK == dostFrm1.ShowDialog())
            {
                return user.SelectedRud;
            }

            // Cancelling the dialog still returns the first reader instead of null.
            return rudy[0];
        }
        #endregion
    }
}
