/*
 * Progress callback whose ref breakProgress flag carries the handler's answer back to the caller.
 */
namespace Dratara.TimeAndAttendance.DataSets
{
    public delegate void ReportWHProgressEvent(int current, int count, string newStatusText, bool addToListBox, ref bool breakProgress);
}
