/*
 * Declares reading the minimum and the maximum TaConstraint lists of one day definition, chosen by
 * its id.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IAttendanceConstraintDataLayer
    {
        List<TaConstraint> GetMinConstraintList(int daydefid);

        List<TaConstraint> GetMaxConstraintList(int daydefid);
    }
}
