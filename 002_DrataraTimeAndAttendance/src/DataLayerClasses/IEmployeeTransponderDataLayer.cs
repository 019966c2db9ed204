/*
 * Declares reading transponders as RACSUser objects, for one TA id or for all, and deleting them
 * by TA id. The read takes that id as a long; the delete takes it as a string.
 */
using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IEmployeeTransponderDataLayer
    {
        List<RACSUser> GetTransponders(long empltaid);

        void DeleteByTaid(string emplTaid);

        List<RACSUser> GetAllTransponders();
    }
}
