/*
 * Contract whose one method, TrySelectRud, yields a SerialPortDescriptor.
 */
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.Forms.RudReader
{
    public interface IRudSelector
    {
      SerialPortDescriptor TrySelectRud();
    }
}
