using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The codes of DatabaseIntegrityErrorException.ErrorCode that the documents tell apart.
    /// </summary>
    internal enum ConError
    {
        /// <summary>The record is still referenced by another table.</summary>
        DataIntegrityFooling = DatabaseExceptions.INTEGITY_RELATION_ERROR_CODE
    }
}
