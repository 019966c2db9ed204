namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Notifier as callback from verification process of progresess
    /// </summary>
    public delegate void ValidatingDataProgress(int current, int all, int progress, string employeeName);

}
