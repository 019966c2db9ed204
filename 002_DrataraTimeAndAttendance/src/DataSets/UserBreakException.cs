using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Thrown by the DataSets' fill methods when the user breaks off the progress; the report wizard
    /// catches it beside the program's own Dratara.TimeAndAttendance.UserBreakException.
    /// </summary>
    public class UserBreakException : Exception
    {
    }
}
