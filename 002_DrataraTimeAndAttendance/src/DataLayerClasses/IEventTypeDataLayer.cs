/*
 * Declares reading event types by id or as a list, and mapping an event code to its id. Setting
 * custom entry and exit types returns a success flag plus a message code through a ref parameter.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IEventTypeDataLayer
    {
        TaEventType GetEventType(int evtypeid);

        List<TaEventType> GetEventTypesList();

        int GetEventTypeId(int evCode);

        bool SetCustomExitEventType(int evcode, ref int msgcode);

        bool SetCustomEntryEventType(int evcode, ref int msgcode);
    }
}
