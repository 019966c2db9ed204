/*
 * Reads a card through the serial device held in Rud, using the RACS subsystem of the first
 * communication channel, and stores that device's FTDI serial in application settings before
 * reading. A missing device and a read that throws are handled the same way: a message box is
 * shown, Rud is cleared and the fixed string "FFFFFFFFFF" is returned. Callers therefore get that
 * string for both failures rather than an exception.
 */
using Dratara.TimeAndAttendance.Forms.RudSelector;
using RACSControllersSDK;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms.RudReader
{
    public class RudReader : IRudReader
    {
        private SerialPortDescriptor _portToRead;
        public SerialPortDescriptor Rud { get => _portToRead;
            set => _portToRead = value; }

        public string DoReadOnRud2()
        {
            if (Rud != null)
                Dratara.Properties.Settings.Default.RUD2Serial = Rud.FTDISerial;
            else
            {
                System.Windows.Forms.MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m798,
                Dratara.TimeAndAttendance.Strings.Misc.m788,
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Rud = null;
                return "FFFFFFFFFF";
            }
            bool use64ver = Dratara.Properties.Settings.Default.System64Bit;
            // Lets pending window messages be processed before the card read starts.
            Application.DoEvents();
            try
            {
                // The settings value is already saved above, so it persists even when this read
                // throws.
                return MainForm.CommChannels[0].RacsSubsystem.Rud2ReadCard(Rud, 200);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Dratara.TimeAndAttendance.Strings.Misc.m798,
                    Dratara.TimeAndAttendance.Strings.Misc.m788,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Rud = null;
                return "FFFFFFFFFF";
            }
        }
    }
}
