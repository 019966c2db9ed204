namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Standard sender and args signature for clicks on a calendar day.
    /// </summary>
    public delegate void DayClickEventHandler(object sender, DayClickEventArgs e);
}
