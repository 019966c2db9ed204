namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// Report delegate with params indicating progress
    /// </summary>
    public delegate void ProgressEvent(int percent, int current, int count, string message, ref bool breakImporting);
}
