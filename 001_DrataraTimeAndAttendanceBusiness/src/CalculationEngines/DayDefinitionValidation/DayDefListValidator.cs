/*
 * Pulls each work day's end back when it overlaps the next day's begin, comparing neighbours in
 * list order and returning the days in the same order. The last day has no successor, so it is
 * added unchanged.
 */
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System.Linq;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefinitionValidation
{
    public class DayDefListValidator : IDayDefListValidator
    {
        public List<TaWorkDay> ValidateWorkDaysList(List<TaWorkDay> srclist)
        {
			// A single day needs no trim, and an empty list is returned as it is.
			if (srclist.Count <= 1)
				return srclist;

            List<TaWorkDay> objList = new List<TaWorkDay>();
            int ind = 0;
            int ind2 = 1;

            while (ind <= srclist.Count - 1 && ind2 <= srclist.Count - 1)
            {
                TaWorkDay wrkDayMain = srclist[ind];
                TaWorkDay wrkDayNext = srclist[ind2];
                if (wrkDayMain.WorkDayDef.DayDefEnd >= wrkDayNext.WorkDayDef.DayDefBegin)
                {
                    // The end becomes one second before the next begin, so the two windows no
                    // longer touch: an end of 18:00 with a next begin of 17:00 becomes 16:59:59.
                    wrkDayMain.WorkDayDef.DayDefEnd = wrkDayNext.WorkDayDef.DayDefBegin.AddSeconds(-1);
                }

                objList.Add(wrkDayMain);
                ind += 1;
                ind2 += 1;
            }

            // The loop stops before the last day, because it has no next day to compare with.
            objList.Add(srclist.Last());
            return objList;
        }
    }
}
