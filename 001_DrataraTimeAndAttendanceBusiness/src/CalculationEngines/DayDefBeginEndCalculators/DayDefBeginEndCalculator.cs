/*
 * Works out where a worker's day definition begins and ends, using a list of time-and-attendance
 * events and the stored work-day rules. CalculatorSetup must run first, after ProbableEvents and
 * WorkDayDefinition are set. It hands the events to a RawEventAnalyzer, caches anchor events
 * (first entry, next day's entry, the exits before it, the WSZ event, the last event) and picks a
 * shift index. DayDefBegin and DayDefEnd then read those cached values, trying their cases in a
 * fixed order and falling back to the stored rule values. On a last day, DayDefEnd also calls
 * DayDefBegin and can replace WSZ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndSetter;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators
{
    public class DayDefBeginEndCalculator :IDayDefBeginEndCalculator
    {
       #region Fields

        /// <summary>
        /// Index into WorkDayDef.Shifts chosen by RecognizeShiftNo; -1 means no shift matched, so
        /// DayDefBegin and DayDefEnd fall through to their event-based cases.
        /// </summary>
        private int _shiftNo;


               
        #endregion    

        #region Properties

        public List<TaEvent> ProbableEvents { get; set; }

        public TaWorkDay WorkDayDefinition { get; set; }

        public IRawEventAnalyzer EventAnalyzer { get; set; }
        public TaEvent FirstEntry { get; set; }
        public TaEvent FirstEntryOfPreviousDay { get; set; }
        public TaEvent LastExitOfPreviousDay { get; set; }
        public TaEvent FirstEvent { get; set; }
        public TaEvent NextDayEntry { get; set; }
        public TaEvent LastEvent { get; set; }
        public TaEvent WSZ { get; set; }
        public DateTime PlannedDayEnd { get; set; }
        public TaEvent PreviousExitBeforeNextDayEntry { get; set; }
        public TaEvent PreviousExitBeforeLastEvent { get; set; }
        #region Result
                
        private DateTime FirstValidDayDefBegin { get; set; }


        
        private DateTime DayDefinitionBegin { get; set; }
        private DateTime DayDefinitionEnd { get; set; }

       

        #endregion

        /// <summary>
        /// Copied from WorkDayDefinition.StartDateTime in setup; MinValue makes DayDefEnd return
        /// MinValue, and DayDefBegin too unless its shifted-rule case matches first.
        /// </summary>
        private DateTime WorkDate { get; set; }

        #endregion

        
        #region Methods
        public void CalculatorSetup()




        {
            // A new analyzer is created on every setup, so the null check below always passes and
            // the events list is attached again each time.
            EventAnalyzer = new RawEventAnalyzer();

            _shiftNo = -1;
                       
                      
  
            if (EventAnalyzer != null)
            {
                EventAnalyzer.EventsList = ProbableEvents;
                WorkDate = WorkDayDefinition.StartDateTime;
                DayDefinitionBegin = WorkDayDefinition.WorkDayDef.DayDefBegin;
                DayDefinitionEnd = WorkDayDefinition.WorkDayDef.DayDefEnd;
                //проверка на некорректно сохраненные правила
                if (DayDefinitionEnd < WorkDate.AddDays(-2))
                    DayDefinitionEnd = DateTime.MinValue;

                FirstEntryOfPreviousDay = EventAnalyzer.FindFirstEntryEventForDate(WorkDate.AddDays(-1));

                LastExitOfPreviousDay = EventAnalyzer.FindLastExitForAdate(WorkDate.AddDays(-1));

                // Only an exit dated on the previous calendar day counts; an exit from any other
                // date is dropped.
                if (LastExitOfPreviousDay != null && LastExitOfPreviousDay.EventDate.Date != WorkDate.AddDays(-1).Date)
                    LastExitOfPreviousDay = null;

               

                FirstEntry = EventAnalyzer.FindFirstEntryEventForDate(WorkDate);
                if (FirstEntry != null)
                {
                    // An entry more than one hour before the work date belongs to another day.
                    // Example: with a start of 08:00, an entry at 06:30 is dropped and one at
                    // 07:10 is kept.
                    if (FirstEntry.EventDate < WorkDate - new TimeSpan(1, 0, 0))
                        FirstEntry = null;

                    if (FirstEntry != null)
                        _shiftNo = RecognizeShiftNo(FirstEntry, ProbableEvents);
                }
                NextDayEntry = FirstEntry != null ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEntry, WorkDayDefinition.WorkDayDef) : null;

                // WSZ is only looked up after a first entry; PlannedDayEnd needs both, otherwise
                // it stays MinValue.
                WSZ = FirstEntry == null ? null : WSZ = EventAnalyzer.FindFirstWSZEventAfterDate(FirstEntry.EventDate);

                // Example: entry at 08:05 with an 8-hour norm gives a planned end of 16:05.
                PlannedDayEnd = FirstEntry == null || WSZ == null ? DateTime.MinValue : FirstEntry.EventDate.Add(WorkDayDefinition.WorkDayDef.WorkHoursNorm);

                FirstEvent = EventAnalyzer.FindFirstEventForAdate(WorkDayDefinition.StartDateTime);
                
                // Falls back to searching from the first event of any kind when no next-day entry
                // was found from the first entry.
                if (NextDayEntry == null)
                    NextDayEntry = FirstEvent != null ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEvent, WorkDayDefinition.WorkDayDef) : null;

                // A next-day entry on the work date itself is really this day's entry, so it
                // replaces FirstEntry and the search repeats from it; a null NextDayEntry clears
                // FirstEntry, after _shiftNo was already set from the old value.
                if ( NextDayEntry == null || NextDayEntry.EventDate.Date == WorkDate.Date)
                {
                    FirstEntry = NextDayEntry;
                    NextDayEntry = FirstEntry != null ? EventAnalyzer.FindFirstValidNextDayEntry(FirstEntry, WorkDayDefinition.WorkDayDef) : null;
                }

                PreviousExitBeforeNextDayEntry = NextDayEntry != null ? EventAnalyzer.FindPreviousExitEvent(NextDayEntry) : null;

                // Without a next-day entry, the exit is searched backwards from the end of the
                // list, and that call may also replace WSZ.
                PreviousExitBeforeLastEvent = NextDayEntry == null ? GetPreviousExitBeforeLastEvent() : PreviousExitBeforeNextDayEntry;

                LastEvent = EventAnalyzer.FindLastValidEventForADate(WorkDayDefinition.StartDateTime, WorkDayDefinition.WorkDayDef);


               
            }
        }

        /// <summary>
        /// Picks the shift whose begin is nearest the event by absolute difference, with ties going
        /// to the lower index. Example: with shifts at 08:00 and 20:00, an entry at 07:50 is 10
        /// minutes from the first and 12 h 10 min from the second, giving shift 0. If the nearest
        /// begin is still over an hour away and the event sits at index 2 or later in the passed
        /// list, the previous entry is tried once through the one-argument overload.
        /// </summary>
        private int RecognizeShiftNo(TaEvent fe, List<TaEvent> ProbableEvents)
        {
            List<TimeSpan> timespans = new List<TimeSpan>();

            foreach (TaAttendanceInterval nd in WorkDayDefinition.WorkDayDef.Shifts)
            {
                TimeSpan t = fe.EventDate - nd.BeginInterval;
                if (t < TimeSpan.Zero) t = TimeSpan.Zero - t;

                timespans.Add(t);
            }

            if (timespans.Count > 0)
            {
                TimeSpan timespan = timespans.Min();

                if (timespan > new TimeSpan(1, 0, 0) && (ProbableEvents.IndexOf(fe)>1))
                {
                    TaEvent evt = EventAnalyzer.FindPreviousEntryEvent(fe);
                    if (evt != null)
                        return RecognizeShiftNo(evt); 
                }
                
                    return timespans.IndexOf(timespan);
            }
            else return -1;
        }

        /// <summary>
        /// Same nearest-begin match without the one-hour fallback; returns -1 when the rules define
        /// no shifts.
        /// </summary>
        private int RecognizeShiftNo(TaEvent evt)
        {
            List<TimeSpan> timespans = new List<TimeSpan>();

            foreach (TaAttendanceInterval nd in WorkDayDefinition.WorkDayDef.Shifts)
            {
                TimeSpan t = evt.EventDate - nd.BeginInterval;
                if (t < TimeSpan.Zero) t = TimeSpan.Zero - t;

                timespans.Add(t);
            }

            if (timespans.Count > 0)
            {
                TimeSpan timespan = timespans.Min();
               
                return timespans.IndexOf(timespan);
            }
            else return -1;
        }

        /// <summary>
        /// Walks back from the last event to the first exit within 21 hours of DayDefinitionBegin.
        /// It returns that exit only if it lies after the begin, and in that case also resets WSZ
        /// to the first WSZ after it. Returns null for an empty list.
        /// </summary>
        private TaEvent GetPreviousExitBeforeLastEvent()
        {
            if (ProbableEvents.Count == 0)
                return null;
            else
            {
                int i = ProbableEvents.Count - 1;
                TaEvent evt = EventAnalyzer.FindPreviousExitEvent(ProbableEvents[i]);

                // The && binds tighter than ||, so a null exit keeps the loop going regardless of
                // i; the i < 0 check below is what stops it once the list runs out. Otherwise it
                // steps back until an exit lies no more than 21 hours after the stored begin.
                while (evt == null || evt.EventDate - DayDefinitionBegin > new TimeSpan(21, 0, 0) && i > 0)
                {
                    i--;
                    if (i < 0)
                        break;
                    else
                    {
                        evt = EventAnalyzer.FindPreviousExitEvent(ProbableEvents[i]);
                    }
                }
                if (evt != null)
                {
                    if (evt.EventDate > DayDefinitionBegin)
                    {
                        WSZ = EventAnalyzer.FindFirstWSZEventAfterDate(evt.EventDate);
                        return evt;
                    }
                }
                return null;

            }
        }
        /// <summary>
        /// Cases are tried in order and the first match wins; any exception returns the stored
        /// begin.
        /// </summary>
        public DateTime DayDefBegin()
        {
            DateTime result;

            
            try
            {
                // For shifted rules, a set stored begin is kept when it lies at most an hour
                // before the work date, or anywhere after it, since the difference is then
                // negative.
                if (WorkDayDefinition.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted &&
                    WorkDayDefinition.WorkDayDef.DayDefBegin != DateTime.MinValue &&
                    WorkDate - WorkDayDefinition.WorkDayDef.DayDefBegin < new TimeSpan(1, 0, 0))
                    return WorkDayDefinition.WorkDayDef.DayDefBegin;

                if (WorkDate == DateTime.MinValue)
                    return DateTime.MinValue;
                if (ProbableEvents == null || ProbableEvents.Count == 0)
                    return WorkDayDefinition.WorkDayDef.DayDefBegin > DateTime.MinValue ? WorkDayDefinition.WorkDayDef.DayDefBegin : WorkDayDefinition.WorkDayDef.WorkDayDate; //для отсутсвий но без прав

                // A recognised shift starts the day one hour before the shift begins.
                if (_shiftNo >-1)
                    return GetDayBegin(_shiftNo);

               

                // When over 24 hours pass between the last exit and the next day's entry, and the
                // first entry came before that exit, the day starts three minutes after the exit.
                // Setup only sets this exit from a non-null NextDayEntry.
                if (PreviousExitBeforeNextDayEntry != null && FirstEntry != null)
                {
                    TimeSpan ts = NextDayEntry.EventDate - PreviousExitBeforeNextDayEntry.EventDate;



                    if (ts > new TimeSpan(24, 0, 0))
                    {
                        if (FirstEntry.EventDate < PreviousExitBeforeNextDayEntry.EventDate)
                            return PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(3);
                    }
                }

                if (FirstEntry != null)
                {
                    // Three minutes before the entry, unless that falls an hour or more before the
                    // work date. Example: with a work date of 08:00, an entry at 07:30 gives
                    // 07:27; an entry at 06:58 gives 06:55, which is not after 07:00, so 08:00 is
                    // used.
                    result = (FirstEntry.EventDate.AddMinutes(-3) > WorkDate - new TimeSpan(1, 0, 0) ? FirstEntry.EventDate.AddMinutes(-3) : WorkDate); ;
                    if (FirstValidDayDefBegin == DateTime.MinValue)
                        FirstValidDayDefBegin = result;

                    FirstValidDayDefBegin = DayDefinitionEnd.AddMinutes(183);
                    return result;
                }
                else if (FirstEvent != null)
                {
                    if (PreviousExitBeforeNextDayEntry != null)
                    {
                        if (FirstEntryOfPreviousDay == null)
                        {
                            if (PreviousExitBeforeNextDayEntry.EventDate >= FirstEvent.EventDate && WorkDayDefinition.StartDateTime.Date == PreviousExitBeforeNextDayEntry.EventDate.Date)
                            {
                                result = (FirstEvent.EventDate - WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddMinutes(-30);
                            }
                        }
                        else
                        {
                            if (LastExitOfPreviousDay != null)
                            {
                                // With a previous day's last exit, the begin is three hours after
                                // it, but only if that is still on the work date; otherwise the
                                // StartDateTime case below applies.
                                result = LastExitOfPreviousDay.EventDate.AddMinutes(180);
                                if (result.Date == WorkDate.Date)
                                    return result;
                            }
                            else
                            {
                                DateTime end = PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(180);
                                // Example: a first event at 17:00 with an 8-hour norm gives 08:30.
                                if (FirstEvent.EventDate > WorkDayDefinition.StartDateTime)
                                    result = (FirstEvent.EventDate - WorkDayDefinition.WorkDayDef.WorkHoursNorm).AddMinutes(-30);
                                else
                                    result = end;

                                return result;
                            }
                        }
                    }
                    result = WorkDayDefinition.StartDateTime;

                    return result;
                }
                // With no entry and no event at all, the stored begin from setup is used.
                return DayDefinitionBegin;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                return DayDefinitionBegin;
            }
        }

        /// <summary>
        /// Example: a shift beginning at 22:00 gives a day begin of 21:00.
        /// </summary>
        private DateTime GetDayBegin(int _shiftNo)
        {
            return WorkDayDefinition.WorkDayDef.Shifts[_shiftNo].BeginInterval.AddHours(-1);
        }

        private DateTime GetDayEnd(int _shiftNo)
        {
            // Example: a shift ending at 06:00 gives a day end of 11:00.
            return WorkDayDefinition.WorkDayDef.Shifts[_shiftNo].EndInterval.AddHours(5);
        }

        /// <summary>
        /// Cases are tried in order and the first match wins.
        /// </summary>
        public DateTime DayDefEnd()
        {
            if (WorkDate == DateTime.MinValue)
                return DateTime.MinValue;

            // Unlike setup, writes MinValue back into the shared WorkDayDef, so later readers of
            // the rule object see the end cleared.
            if (WorkDayDefinition.WorkDayDef.DayDefEnd < WorkDate.AddDays(-2))
                WorkDayDefinition.WorkDayDef.DayDefEnd = DateTime.MinValue;
            DateTime result;

            if (WorkDayDefinition.WorkDayDef.WorkingTimeType == TaWorkingTimeType.Shifted && WorkDayDefinition.WorkDayDef.DayDefEnd != DateTime.MinValue)
                return WorkDayDefinition.WorkDayDef.DayDefEnd;
            else if (_shiftNo > -1)
                return GetDayEnd(_shiftNo);
            else if (ProbableEvents == null || ProbableEvents.Count == 0)
            {
                // With no events and no stored end, the end is 23 hours after the work date.
                return DayDefinitionEnd > DateTime.MinValue ? DayDefinitionEnd : (WorkDate).AddHours(23);
            }
            else if (NextDayEntry != null)
            {
                // Example: first entry at 08:00, an 8-hour norm and an exit at 15:00 give 15:40.
                // That is 7 h 40 min after entry, under the norm, so with a WSZ event the planned
                // end plus three minutes is returned instead.
                result = PreviousExitBeforeNextDayEntry != null && PreviousExitBeforeNextDayEntry.EventDate > DayDefinitionBegin
                    ? PreviousExitBeforeNextDayEntry.EventDate.AddMinutes(40)
                    : DayDefinitionEnd;
                if (FirstEvent != null)
                    if (WSZ != null && FirstEntry != null &&result - FirstEntry.EventDate < WorkDayDefinition.WorkDayDef.WorkHoursNorm)
                        return PlannedDayEnd.AddMinutes(3);

                return result;
            }
            else
                return DayDefEndForLastDay();
        }



        /// <summary>
        /// Raises the value to at least DayDefBegin plus the norm plus three hours, running
        /// DayDefBegin's cases again. Example: a begin of 07:57 with an 8-hour norm makes 18:57 the
        /// floor, so 17:00 becomes 18:57.
        /// </summary>
        private DateTime ResultWhichIsValid(DateTime reslt)
        {
            DateTime result = reslt;
            if (result > DayDefBegin().AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.TotalHours).AddMinutes(180))
            {
                return reslt;
            }
            else
            {
                return DayDefBegin().AddHours(WorkDayDefinition.WorkDayDef.WorkHoursNorm.TotalHours).AddMinutes(180);
            }
        }

        private DateTime DayDefEndForLastDay()
        {
            // GetPreviousExitBeforeLastEvent may run twice here; each call can replace WSZ, which
            // is read below.
            DateTime result = GetPreviousExitBeforeLastEvent() == null ? GetDayDefEnd3minutesAfterLastEvent() : GetPreviousExitBeforeLastEvent().EventDate.AddMinutes(180);
            // Under 21 hours after the begin, the end is eight hours after a WSZ event if there is
            // one, else the floored result; otherwise the stored end is floored.
            if (result - DayDefBegin() < new TimeSpan(21, 0, 0))
            {
                if (WSZ != null)
                    return WSZ.EventDate.AddHours(8);
                else
                return ResultWhichIsValid(result);
            }
            else
            {
                result = DayDefinitionEnd;
                return ResultWhichIsValid(result);
            }
        }

        private DateTime GetDayDefEnd3minutesAfterLastEvent()
        {
            if (LastEvent != null)
            {
                // Uses the last event plus three minutes only when setup found no exit before the
                // last event; otherwise the stored end is used.
                if (PreviousExitBeforeLastEvent == null)
                {
                    return LastEvent.EventDate.AddMinutes(3);
                }
            }
            return DayDefinitionEnd;
        }
        #endregion

        #region Internals

        internal bool IsProbableListEmptyOrNull()
        {
            return ProbableEvents == null || ProbableEvents.Count == 0;
        }

        

        
        #endregion 

        
    }
}
