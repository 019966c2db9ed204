/*
 * Assigns events to work days by walking the days in list order, computing each day's begin/end
 * window and marking the events that fall inside it. The window's begin and end come from a
 * calculator chosen by the day's working time type. Between days the only shared state is
 * endLastWorkDay, the previous window's end, which keeps each new begin from falling before it.
 * The caller must set WorkDaysList, EventList, AssignedEvents and NotAssignedEvents before calling
 * AssignWorkDaysToEvents; the two result lists are appended to, not created or cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner
{
    public class WDToEventAssigner : IWorkDayToEventsAssigner
    {
        private List<TaWorkDay> _workDaysList;
        private List<TaEvent> _eventList;
        private List<TaEvent> _assignedEvents;
        private List<TaEvent> _notAssignedEvents;

        #region IWorkDayToEventsAssigner Members

        public List<TaWorkDay> WorkDaysList
        {
            get
            {
                return _workDaysList;
            }
            set
            {
                _workDaysList = value;
            }
        }

        public List<TaEvent> EventList
        {
            get
            {
                return _eventList;
            }
            set
            {
                _eventList = value;
            }
        }

        /// <summary>
        /// Must be a list created by the caller; the method adds each event it assigns.
        /// </summary>
        public List<TaEvent> AssignedEvents
        {
            get
            {
                return _assignedEvents;
            }
            set
            {
                _assignedEvents = value;
            }
        }

        /// <summary>
        /// Must be a list created by the caller; every event is added at the start and removed
        /// again once assigned.
        /// </summary>
        public List<TaEvent> NotAssignedEvents
        {
            get
            {
                return _notAssignedEvents;
            }
            set
            {
                _notAssignedEvents = value;
            }
        }

        
        /// <summary>
        /// Function assignes events to related workdays.
        /// </summary>
        public void AssignWorkDaysToEvents()
        {
            if (EventList == null)
                throw (new ArgumentNullException("listEvents"));

            //reset info
            foreach (TaEvent evt in EventList)
            {
                evt.Assigned = false;
                NotAssignedEvents.Add(evt);
                evt.AssignedTo = null;
            }

            // DateTime.MinValue means no previous day has been processed yet.
            DateTime endLastWorkDay = DateTime.MinValue;

            foreach (TaWorkDay wrkDay in WorkDaysList)
            {
               
                // Non-shifted days get their begin pushed to one minute after the previous day's
                // end. Shifted days skip this step; their calculator works from the probable
                // events instead.
                if (wrkDay.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Shifted)
                {

                    if (endLastWorkDay != DateTime.MinValue && wrkDay.WorkDayDef.DayDefBegin < endLastWorkDay)
                        wrkDay.WorkDayDef.DayDefBegin = endLastWorkDay.AddMinutes(1);
                }

                // Only events not yet assigned are picked up, from the same date, the day before
                // and the day after.
                List<TaEvent> probEvents = EventList.Where
                    (evt => !evt.Assigned &&
                    (evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date ||
                    evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(1) ||
                    evt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(-1)))
                    .ToList();


                IRawEventAnalyzer rawEventAnalyzer = new RawEventAnalyzer();
                rawEventAnalyzer.EventsList = probEvents;
                IDayDefBeginEndCalculator dayDefBeginEndCalculator;
                // Shifted days use the event-based calculator; Flexible and Fixed days use their
                // own calculators; any other type falls back to the fixed one.
                if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted)
                {
                    dayDefBeginEndCalculator = new DayDefBeginEndCalculator()
                    {
                        WorkDayDefinition = wrkDay,
                        ProbableEvents = probEvents
                    };
                }
                else if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
                {
                    dayDefBeginEndCalculator = new FlexibleDayDefBeginEndCalculator()
                    {
                        WorkDayDefinition = wrkDay
                    };
                }
                else if (wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Fixed)
                {
                    dayDefBeginEndCalculator = new FixedDayDefBeginEndCalculator()
                    {
                        WorkDayDefinition = wrkDay
                    };
                }
                else 
                {
                    dayDefBeginEndCalculator = new FixedDayDefBeginEndCalculator()
                    {
                        WorkDayDefinition = wrkDay
                    };
                }
 

                // CalculatorSetup runs before DayDefBegin and DayDefEnd are read from the
                // calculator.
                dayDefBeginEndCalculator.CalculatorSetup();
                wrkDay.WorkDayDef.DayDefBeginMoveWarning = false;
                DateTime dayDefBegin = dayDefBeginEndCalculator.DayDefBegin();

                // The first still-unassigned event on the day's own date, in EventList order, not
                // necessarily the earliest by time.
                TaEvent firstEvt = probEvents.FirstOrDefault(ev => !ev.Assigned && ev.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date);
                // On a flexible day, an entry made before the calculated begin moves the begin to
                // one minute before that entry, provided it still falls after the previous day's
                // end.
                if (firstEvt != null && firstEvt.EventDate < dayDefBegin && firstEvt.EventDate > endLastWorkDay &&
                    TaEventHelper.IsEntryEvent(firstEvt.TaType)
                    && firstEvt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date && wrkDay.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Flexible)
                {      
                    // With a calculated begin of 08:00 and an entry at 07:40, the begin becomes
                    // 07:39.
                    dayDefBegin = firstEvt.EventDate.AddMinutes(-1);
                }
            

                // Flags the day when its stored begin lies before the previous day's end, meaning
                // that begin is being overridden.
                if (endLastWorkDay > DateTime.MinValue && (wrkDay.WorkDayDef.DayDefBeginInDB > DateTime.MinValue) &&
                    (wrkDay.WorkDayDef.DayDefBeginInDB < endLastWorkDay))
                {
                    wrkDay.WorkDayDef.DayDefBeginMoveWarning = true;
                }
                else
                {
                    wrkDay.WorkDayDef.DayDefBeginMoveWarning = false;
                }

                // The begin is clamped so it never falls before the previous day's end. If it is
                // still MinValue, the day's own date is used.
                wrkDay.WorkDayDef.DayDefBegin = dayDefBegin >= endLastWorkDay ? dayDefBegin : endLastWorkDay;
                if (wrkDay.WorkDayDef.DayDefBegin == DateTime.MinValue)
                {
                    wrkDay.WorkDayDef.DayDefBegin = wrkDay.WorkDayDef.WorkDayDate;
                }

                // Days with an absence begin at their StartDateTime, clamped the same way.
                if (wrkDay.Absence != null)
                {
                    wrkDay.WorkDayDef.DayDefBegin = (wrkDay.StartDateTime >= endLastWorkDay) ? wrkDay.StartDateTime : endLastWorkDay;
                }

                wrkDay.WorkDayDef.DayDefEnd = dayDefBeginEndCalculator.DayDefEnd();

                // An end before the previous day's end is rebuilt on the begin's date, keeping its
                // hour and minute. With a begin of 22:00 and a rebuilt end of 06:00 the same date,
                // the end falls before the begin and becomes 22:00 the next day.
                if (wrkDay.WorkDayDef.DayDefEnd < endLastWorkDay)
                {

                    wrkDay.WorkDayDef.DayDefEnd = new DateTime(wrkDay.WorkDayDef.DayDefBegin.Year,
                        wrkDay.WorkDayDef.DayDefBegin.Month,
                        wrkDay.WorkDayDef.DayDefBegin.Day,
                        wrkDay.WorkDayDef.DayDefEnd.Hour,
                        wrkDay.WorkDayDef.DayDefEnd.Minute,
                        0);

                    if (wrkDay.WorkDayDef.DayDefEnd < wrkDay.WorkDayDef.DayDefBegin)
                    {
                        wrkDay.WorkDayDef.DayDefEnd = wrkDay.WorkDayDef.DayDefBegin.AddDays(1);
                    }

                }

                // Breaks and overtimes are replaced by the lists returned by
                // DayDefinitionHelper.ValidateFixedIntervals for the day's date.
                if (wrkDay.WorkDayDef.Breaks != null && wrkDay.WorkDayDef.Breaks.Count > 0)
                {
                    wrkDay.WorkDayDef.Breaks = DayDefinitionHelper.ValidateFixedIntervals(
                        wrkDay.WorkDayDef, wrkDay.WorkDayDef.WorkDayDate, wrkDay.WorkDayDef.Breaks);
                }

                if (wrkDay.WorkDayDef.Overtimes != null && wrkDay.WorkDayDef.Overtimes.Count > 0)
                {
                    wrkDay.WorkDayDef.Overtimes = DayDefinitionHelper.ValidateFixedIntervals(
                        wrkDay.WorkDayDef, wrkDay.WorkDayDef.WorkDayDate, wrkDay.WorkDayDef.Overtimes);
                }

                if (firstEvt != null && (TaEventHelper.IsEntryEvent(firstEvt.TaType) &&
                    firstEvt.EventDate.Date == wrkDay.WorkDayDef.WorkDayDate.Date.AddDays(1)))
                {
                   
                    wrkDay.WorkDayDef.DayDefEnd = firstEvt.EventDate.AddMinutes(-30);
                }

                // Becomes the lower bound for the next day. When the end is not after
                // StartDateTime, StartDateTime plus one day is used instead.
                endLastWorkDay = wrkDay.WorkDayDef.DayDefEnd;
                if (endLastWorkDay <= wrkDay.StartDateTime)
                    endLastWorkDay = wrkDay.StartDateTime.AddDays(1);

                foreach (TaEvent evt in probEvents)
                {
                   
                    // The window is inclusive at both ends; an event is taken only by the first
                    // day whose window contains it.
                    if (!evt.Assigned && evt.EventDate >= wrkDay.WorkDayDef.DayDefBegin && evt.EventDate <= wrkDay.WorkDayDef.DayDefEnd)
                    {
                        evt.Assigned = true;
                        evt.AssignedTo = wrkDay;
                        NotAssignedEvents.Remove(evt);
                        AssignedEvents.Add(evt);
                    }
                }

                // When every probable event is now assigned, the end moves to two minutes after
                // the last event in the list, unless that event is a duty exit with close.
                // endLastWorkDay was already taken above, so this new end does not affect the next
                // day's begin.
                TaEvent firstNotAssignedEvt = probEvents.FirstOrDefault(ev => !ev.Assigned);
                if (firstNotAssignedEvt == null && probEvents.Any())
                {
                    if (!TaEventHelper.IsDutyExitWithClose(probEvents.Last().TaType))
                    {
                        wrkDay.WorkDayDef.DayDefEnd = probEvents.Last().EventDate.AddMinutes(2);
                    }
                }
             




            }
        }

        #endregion
    }
}
