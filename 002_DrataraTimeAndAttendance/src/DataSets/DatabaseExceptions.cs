/*
 * Defines exceptions for database errors that keep a separate row error text, with a subtype that
 * also carries an integer error code. A static helper throws the base exception for a record
 * deleted by another user.
 */
using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    public class DatabaseErrorException : Exception
    {
        private string _rowError;
        public string RowError { get { return _rowError; } protected set { _rowError = value; } }
        public DatabaseErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Without a separate row error, the message is copied into RowError so this
            // constructor never leaves it unset.
            _rowError = message;
        }

        public DatabaseErrorException(string message, string rowError)
            : base(message)
        {
            _rowError = rowError;
        }
    }

    public class DatabaseIntegrityErrorException : DatabaseErrorException
    {
        private int _errorCode;

        public DatabaseIntegrityErrorException(string message, Exception innerException, int errorCode)
            : base(message, innerException)
        {
            // ErrorCode has no setter, so the code stays fixed after construction.
            _errorCode = errorCode;
        }


        public int ErrorCode { get { return _errorCode; } }
    }
    public static class DatabaseExceptions
    {
        public const int INTEGITY_RELATION_ERROR_CODE = -534971980;
        public const int INTEGITY_KEY_ERROR_CODE = -105121349;



        public static void ThrowRecordDeletedByAnotherUser()
        {
            // Uses the two-string constructor, so the message and RowError come from two different
            // resource strings.
            throw new DatabaseErrorException(
                Dratara.TimeAndAttendance.Properties.Strings.Misc.m034,
                Dratara.TimeAndAttendance.Properties.Strings.Misc.m035);
        }


    }
}
