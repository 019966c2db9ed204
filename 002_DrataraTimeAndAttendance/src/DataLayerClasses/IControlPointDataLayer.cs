/*
 * Declares reading every control point as a list, or one control point picked without any
 * criterion.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IControlPointDataLayer
    {
        List<TaControlPoint> GetControlPoints();

        TaControlPoint GetAnyControlPoint();
    }
}
