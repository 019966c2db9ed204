/*
 * Declares building the TaWorkDay list of one employee between two points in time.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface ICalendarDaysLayer
    {         
        List<TaWorkDay> GetCalendarWorkDays(DateTime fromTime, DateTime toTime, Employee empl);
    }
}
