/*
 * Declares reading and updating the extra time-and-attendance modes of one control point, given as
 * RACSFunctionKey lists.
 */
using System.Collections.Generic;
using RACSControllersSDK;


namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IControlPointsExtraTaModes
    {
        List<RACSFunctionKey> GetControlPointExtraTaModes(int controlPointId);

        void UpdateControlPointExtraTaModes(int controlPointId, List<RACSFunctionKey> modes);
    }
}
