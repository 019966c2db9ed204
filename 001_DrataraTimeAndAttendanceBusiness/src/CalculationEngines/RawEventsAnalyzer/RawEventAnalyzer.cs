/*
 * Answers time-and-attendance queries over one settable, shared event list: first or nearby entry
 * and exit events, a day's first and last events, candidate day starts, and lookups by event ID.
 * The searches skip events flagged deleted, matching entry and exit types through TaEventHelper.
 * "First" and "next" take the earliest match in list order, and "previous" takes the latest, so
 * these mean earliest or latest in time only when EventsList is filled and sorted by EventDate
 * before any call. Several queries build on others, such as the last-exit search chaining
 * FindFirstEventForAdate and FindPreviousExitEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer
{
    public class RawEventAnalyzer : IRawEventAnalyzer
    {
        public List<TaEvent> EventsList { get; set; }

        public TaEvent FindFirstEntryEvent()
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType));
        }

        public TaEvent FindFirstEntryEventForDate(DateTime date)
        {
            // Adding zero minutes leaves the value unchanged, so only the argument's calendar date
            // is compared.
            DateTime datewithoffs = date.AddMinutes(0);
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate.Date == datewithoffs.Date);
        }

        public TaEvent FindFirstExitEvent()
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) );
        }

        public TaEvent FindFirstExitEventForDate(DateTime date)
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate.Date == date.Date);
        }

        public TaEvent FindPreviousEntryEvent(TaEvent evt)
        {
            if (evt == null) return null;

            // Matches only events strictly earlier than evt, unlike the exit search below, which
            // also accepts equal times.
            return EventsList.LastOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate < evt.EventDate);
        }

        public TaEvent FindPreviousExitEvent(TaEvent evt)
        {
            // Uses <=, so an exit at the same instant as evt, including evt itself when it is an
            // exit, can be returned.
            return EventsList.LastOrDefault(e => !e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate <= evt.EventDate);
        }

        public TaEvent FindNextExitEvent(TaEvent evt)
        {
            // Uses >=, so evt itself is returned when it is an undeleted exit.
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsExitEvent(e.TaType) && e.EventDate >= evt.EventDate);
        }

        public TaEvent FindNextEntryEvent(DateTime evtdate)
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= evtdate);
        }

        public TaEvent FindFirstEntryAfterDateAndTime(DateTime date)
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsEntryEvent(e.TaType) && e.EventDate >= date);
        }

        public TaEvent FindFirstWSZEventAfterDate(DateTime date)
        {
            // Compares dates only, so a matching event earlier on the same day as date also
            // qualifies.
            return EventsList.FirstOrDefault(e => !e.IsDeleted && TaEventHelper.IsDutyExitWithClose(e.TaType) && e.EventDate.Date >= date.Date);
        }

        public TaEvent FindLastExitForAdate(DateTime date)
        {
            TaEvent first = FindFirstEventForAdate(date);
            // Returns null when the day has no undeleted events, even if exits exist on other
            // days.
            if (first == null) return null;
            // The day's last exit is the last exit at or before the first event of a later day. If
            // no later day has events, the list's final event is used instead.
            TaEvent next = EventsList.FirstOrDefault(e => !e.IsDeleted && e.EventDate.Date > date.Date);
            if (next != null) return FindPreviousExitEvent(next);

            // Last() cannot throw here, because a non-null first means the list holds at least one
            // event.
            return FindPreviousExitEvent(EventsList.Last());
        }

        public TaEvent FindFirstEventForAdate(DateTime date)
        {
            return EventsList.FirstOrDefault(e => !e.IsDeleted && e.EventDate.Date == date.Date);
        }

        public TaEvent FindFirstValidNextDayEntry(TaEvent entry, TaCalendarWorkDayDef wrkDayDef)
        {
            TimeSpan timewrknorm = wrkDayDef.WorkHoursNorm;
            // Example: an entry at 06:00 with an 8h norm gives 06:00 + 8h + 4h + 3h30 = 21:30, and
            // the next entry at or after that time is returned.
            DateTime nextDayBegin = entry.EventDate + timewrknorm + new TimeSpan(4, 0, 0) + new TimeSpan(3, 30, 0);

            return FindNextEntryEvent(nextDayBegin);
        }

        public TaEvent FindLastValidEventForADate(DateTime dt, TaCalendarWorkDayDef wrkDayDef)
        {
            TimeSpan timewrknorm = wrkDayDef.WorkHoursNorm;
            // Example: 22:00 with an 8h norm gives 10:00 the next day, and the first undeleted
            // event of that later date is returned.
            DateTime thisDayEndPossible = dt + timewrknorm + new TimeSpan(4, 0, 0);
              
            return FindFirstEventForAdate(thisDayEndPossible);
        }

        public List<TaEvent> GetPossibleDayStarts()
        {
            List<TaEvent> possibles = new List<TaEvent>();

            List<DateTime> datelist = new List<DateTime>();
            // An empty list yields no dates and so an empty result.
            if (EventsList.Any() ) 
            {
                DateTime dt = EventsList[0].EventDate.Date ;
                datelist.Add(dt);
                foreach(TaEvent evt in EventsList)  {
                    // Adds a date each time it differs from the previous event's date, and deleted
                    // events count here.
                    if (evt.EventDate.Date != dt.Date)  {
                        dt = evt.EventDate.Date;
                        datelist.Add(dt);
                    }
                }
            }

            foreach( DateTime d in datelist )
            {
                TaEvent fte = FindFirstEntryEventForDate(d);
                // Days without an undeleted entry event contribute nothing.
                if (fte != null) possibles.Add(fte);
            }

            return possibles;
        }

        public bool IsItExit(int evid)
        {
            if (IsEventOnTheList(evid))
            {
                return TaEventHelper.IsExitEvent(GetEventOfThisID(evid).TaType);
            }
            return false;
        }

        public bool IsItEntry(int evid)
        {
            if (IsEventOnTheList(evid))
            {
                return TaEventHelper.IsEntryEvent(GetEventOfThisID(evid).TaType);
            }
            return false;
        }

        public TaEvent GetEventOfThisID(int evid)
        {
            // An ID held only by deleted events returns null.
            if (!IsEventOnTheList(evid)) return null;

            return EventsList.FirstOrDefault( evt => evt.EventID == evid);
        }

        public bool IsEventOnTheList(int evid)
        {
            TaEvent evt = EventsList.FirstOrDefault(e => !e.IsDeleted && e.EventID == evid);

            return (evt != null);
        }
    }
}
