using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IAttendanceTypePairDataLayer
    {
        /// <summary>
        /// Lists all attendance type pairs.
        /// </summary>
        List<TaAttendanceTypesPair> GeTaAttendanceTypesPairs();

        /// <summary>
        /// Loads a single pair by its id.
        /// </summary>
        TaAttendanceTypesPair GetTheAttendanceTypesPair(int atttypepairid);

        /// <summary>
        /// Returns whether the whole list was stored.
        /// </summary>
        bool UpdateAttendanceTypePairList(List<TaAttendanceTypesPair> list);

        /// <summary>
        /// Function Name: CheckIfPairWithThisStartAlreadyExists
        /// This function is used to determine if there already exists a pair with the same start
        /// attendance id as the one that was sent into the function
        /// </summary>
        /// <param name="thepair">A TaAttendanceTypesPair object, with its Attendance Types Id's set already.
        /// The object is passed into the function, and a comparison is made between the Start Id of this
        /// Object with the Start Id of each of the objects in the database.  If no such object exists
        /// with the same start id, then the function returns false, otherwise, it returns true, meaning that
        /// the passed in Object already exists in the Database</param>
        /// <returns>
        /// False if the pair with that Start Id does not exists and true 
        /// if there is a pair with the same Start Id.
        /// </returns>
        bool CheckIfPairWithThisStartAlreadyExists(TaAttendanceTypesPair thepair);

        /// <summary>
        /// Function Name: CheckIfPairWithThisEndAlreadyExists
        /// This function is used to determine if there already exists a pair with the same end
        /// attendance id as the one that was sent into the function
        /// </summary>
        /// <param name="thepair">A TaAttendanceTypesPair object, with its Attendance Types Id's set already.
        /// The object is passed into the function, and a comparison is made between the End Id of this
        /// Object with the End Id of each of the objects in the database.  If no such object exists
        /// with the same End id, then the function returns false, otherwise, it returns true, meaning that
        /// the passed in Object already exists in the Database</param>
        /// <returns>False if the pair with that End Id does not exists and true if there is a pair with the 
        /// same End Id.</returns>
        bool CheckIfPairWithThisEndAlreadyExists(TaAttendanceTypesPair thepair);

        /// <summary>
        /// Returns the attendance types that take part in any pair, as the start or the end of a
        /// pair.
        /// </summary>
        List<TaAttendancePeriod> GetAllAttendanceTypesIncludedInPairs();
    }
}
