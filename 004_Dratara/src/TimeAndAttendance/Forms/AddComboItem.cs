/*
 * Declares a callback that receives one string item to add.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    public delegate void AddComboItem(string item);
}
