namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Log codes of the program's own events (the Code column of the log table).
    /// </summary>
    public enum ApplicationLogItemEvent
    {
        /// <summary>
        /// An error with its message, the code MainForm.ShowError logs.
        /// </summary>
        Exception = 195
    }
}
