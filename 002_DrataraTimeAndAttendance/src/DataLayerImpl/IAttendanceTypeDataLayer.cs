using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerImpl
{
    public interface IAttendanceTypeDataLayer
    {
        TaAttendancePeriod GetAttendanceType(int atttypeid);

        List<TaAttendancePeriod> GetAttendanceTypes();

        /// <summary>Gets a list of all Interval attendance periods.</summary>
        /// <returns>A list of all Interval attendance periods.</returns>
        List<TaAttendancePeriod> GetIntervalAttendancePeriods();

        /// <summary>
        /// Returns the attendance types valid as entries or exits.
        /// </summary>
        List<TaAttendancePeriod> GetValidAttendanceTypeEntriesOrExits();

        
        /// <summary>
        /// Function Name:InsertAttendanceType
        /// This function makes the actual insert of the attendance type into the Database
        /// </summary>
        /// <param name="tatype">A TaAttendancePeriod object that holds the info for the
        /// attendance type that will be inserted</param>
        int InsertAttendanceType(TaAttendancePeriod tatype);


        /// <summary>
        /// Function Name:UpdateAttendanceType
        /// This function presents the interface for updating a single Attendance Type
        /// </summary>
        /// <param name="tatype">The TaAttendancePeriod object holding the info to be updated.</param>
        /// <returns> A boolean value showing if the operation succeded or not,
        /// True if the operation is successfull, and False if not.
        /// </returns>
        bool UpdateAttendanceType(TaAttendancePeriod tatype);
    }
}
