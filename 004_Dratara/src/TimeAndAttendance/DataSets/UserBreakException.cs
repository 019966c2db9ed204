using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// A break of a data set's long operation by the user; the report wizard passes it on like
    /// Dratara.TimeAndAttendance.UserBreakException.
    /// </summary>
    public class UserBreakException : Exception
    {
    }
}
