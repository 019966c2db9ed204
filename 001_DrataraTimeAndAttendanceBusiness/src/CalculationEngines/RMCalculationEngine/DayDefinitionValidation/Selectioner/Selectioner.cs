/*
 * Groups time-and-attendance events by calendar day and records, for each day, the earliest and
 * latest entry event and the earliest and latest exit event. Callers set EventList and ResultList,
 * then call SelectWorkdayBorders. That method empties ResultList, fills it with one WorkDayBorder
 * per day seen and returns that same list.
 */
using System.Collections.Generic;
using System.Linq;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RMCalculationEngine.DayDefinitionValidation.Selectioner
{
    public class Selectioner : ISelectioner
    {
        private IList<TaEvent> eventList;
        public IList<TaEvent> EventList
        {
            get { return eventList; }
            set { eventList = value; }
        }

        private List<WorkDayBorder> resultList;
        public List<WorkDayBorder> ResultList
        {
            get { return resultList; }
            set { resultList = value; }
        }

        public List<WorkDayBorder> SelectWorkdayBorders()
        {
            // If either list is unset the result is null rather than an empty list, so callers
            // must check for null.
            if (ResultList == null) return null;
            if (EventList == null) return null;
            WorkDayBorder dt, wd;
            // The caller's list is reused and emptied, so borders from an earlier call are lost.
            ResultList.Clear();
            foreach (var evt in EventList)
            {
                if (evt.IsDeleted)
                {
                    continue;
                }
                // Matching on Date ignores the time of day, so all events of one day share one
                // border; the lookup scans the whole list for every event.
                dt = ResultList.FirstOrDefault(wh => wh.WorkdayDate.Date == evt.EventDate.Date);
                if (dt == null)
                {
                    wd = new WorkDayBorder()
                    {
                        WorkdayDate = evt.EventDate.Date,
                        FirstEntry = null,
                        FirstExit = null,
                        LastExit = null,
                        LastEntry = null
                    };
                    // An event that is neither an entry nor an exit still creates the day's
                    // border, with all four events left null.
                    if (TaEventHelper.IsEntryEvent(evt.TaType))
                    {
                        wd.FirstEntry = evt;
                        wd.LastEntry = evt;
                    }
                    else if (TaEventHelper.IsExitEvent(evt.TaType))
                    {
                        wd.FirstExit = evt;
                        wd.LastExit = evt;
                    }
                    ResultList.Add(wd);
                }
                else
                {
                    if (TaEventHelper.IsEntryEvent(evt.TaType))
                    {
                        // Events at or after the last entry become the last entry, so input need
                        // not be sorted.
                        if (dt.FirstEntry == null || evt.EventDate >= dt.FirstEntry.EventDate)
                        {
                            // For example, entries at 9:00, 7:00 and 12:00 first set both first
                            // and last to 9:00. Then 7:00 becomes first through the else branch,
                            // and finally 12:00 becomes last.
                            if (dt.LastEntry == null || evt.EventDate >= dt.LastEntry.EventDate) dt.LastEntry = evt;
                            if (dt.FirstEntry == null) dt.FirstEntry = evt;
                        }
                        else
                        {
                            // An earlier event becomes the first entry; the last entry stays.
                            dt.FirstEntry = evt;
                        }
                    }
                    else if (TaEventHelper.IsExitEvent(evt.TaType))
                    {
                        // Exits follow the same rules as entries, tracked separately.
                        if (dt.FirstExit == null || evt.EventDate >= dt.FirstExit.EventDate)
                        {
                            if (dt.LastExit == null || evt.EventDate >= dt.LastExit.EventDate) dt.LastExit = evt;
                            if (dt.FirstExit == null) dt.FirstExit = evt;
                        }
                        else
                        {
                            dt.FirstExit = evt;
                        }
                    }
                }
            }//foreach
            return ResultList;
        }
    }
}
