/*
 * Exposes a settable SerialPortDescriptor and a DoReadOnRud2 method returning a string.
 */
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms.RudSelector
{
    public interface IRudReader
    {
        SerialPortDescriptor Rud
        {
            get;
            set;
        }

        string DoReadOnRud2();
      
    }

}
