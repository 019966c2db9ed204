/*
 * Declares the event signature carrying a sender and ButtonStateChangedEventArgs.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    public delegate void ButtonStateChangedEventHandler(object sender, ButtonStateChangedEventArgs arg);
}
