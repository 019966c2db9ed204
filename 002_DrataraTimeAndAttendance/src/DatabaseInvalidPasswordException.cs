using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// The data file refused its password. It is a DatabaseErrorException, so callers that do not
    /// ask for a new password treat it as any other database error.
    /// </summary>
    public class DatabaseInvalidPasswordException : DatabaseErrorException
    {
        public DatabaseInvalidPasswordException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
