/*
 * Declares reading the WorkHistoryComment list recorded for one employee on one date.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public interface IDatesWithErrorsDataLayer
    {
        List<WorkHistoryComment> GetCommentsForEmployeeAndDate(int emplid, DateTime dt);
    }
}
