/*
 * Declares reading the holidays of one calendar for a date range.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IHolidaysDataLayer
    {        
        List<TaHoliday> GetHolidaysForCalendar(int calid, DateTime fromDate, DateTime toDate);
    }
}
