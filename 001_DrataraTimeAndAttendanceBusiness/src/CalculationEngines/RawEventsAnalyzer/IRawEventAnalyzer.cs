/*
 * Declares searches over EventsList for entry, exit and other punches by date, relative to a given
 * punch, or after a moment. It also declares lookups and entry/exit tests by event id. Two
 * searches also take a calendar day definition to decide which events count as valid for a day.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer
{
    /// <summary>
    /// Queries over a list of punches (implemented by RawEventAnalyzer)
    /// </summary>
    public interface IRawEventAnalyzer
    {
        List<TaEvent> EventsList { get; set; }
        TaEvent FindFirstEntryEvent();
        TaEvent FindFirstEntryEventForDate(DateTime date);
        TaEvent FindFirstExitEvent();
        TaEvent FindFirstExitEventForDate(DateTime date);
        TaEvent FindPreviousEntryEvent(TaEvent evt);
        TaEvent FindPreviousExitEvent(TaEvent evt);
        TaEvent FindNextExitEvent(TaEvent evt);
        /// <summary>
        /// Unlike the previous and next searches around it, this one takes a date rather than an
        /// event.
        /// </summary>
        TaEvent FindNextEntryEvent(DateTime evtdate);
        TaEvent FindFirstEntryAfterDateAndTime(DateTime date);
        TaEvent FindFirstWSZEventAfterDate(DateTime date);
        TaEvent FindLastExitForAdate(DateTime date);
        TaEvent FindFirstEventForAdate(DateTime date);
        TaEvent FindFirstValidNextDayEntry(TaEvent entry, TaCalendarWorkDayDef wrkDayDef);
        TaEvent FindLastValidEventForADate(DateTime dt, TaCalendarWorkDayDef wrkDayDef);
        List<TaEvent> GetPossibleDayStarts();
        /// <summary>
        /// These four take an event id, not an event, and answer from the same list.
        /// </summary>
        bool IsItExit(int evid);
        bool IsItEntry(int evid);
        TaEvent GetEventOfThisID(int evid);
        bool IsEventOnTheList(int evid);
    }
}
