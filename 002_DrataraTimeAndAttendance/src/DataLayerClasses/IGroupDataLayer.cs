/*
 * Declares reading one group by id or all groups, and inserting a dummy group under a given id.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IGroupDataLayer
    {
        TaGroup GetGroup(int grpid);

        List<TaGroup> GetGroups();

        bool InsertDummyGroup(int grpid);
    }
}
