/*
 * Declares reading one employee's leave entries for a single year as TaEmployeeLeave objects.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IEmployeeLeavesDataLayer
    {
        List<TaEmployeeLeave> GetEmployeeLeavesByYear(int employeeId, short ayear);
    }
}
