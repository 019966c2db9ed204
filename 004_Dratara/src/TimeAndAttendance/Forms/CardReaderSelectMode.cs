/*
 * Chooses between ReaderSelect, value zero, and RudSelect, value one.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    public enum CardReaderSelectMode 
    {
        ReaderSelect = 0,
        RudSelect
    }
}
