/*
 * Declares one validation step that takes a list of work days and returns a list of work days.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefinitionValidation
{
    public interface IDayDefListValidator
    {
        List<TaWorkDay> ValidateWorkDaysList(List<TaWorkDay> srclist);
    }
}
