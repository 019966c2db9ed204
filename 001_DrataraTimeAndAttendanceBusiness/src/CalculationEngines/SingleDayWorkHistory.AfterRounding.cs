/*
 * Adjusts one day's list of attendance period items (TaPeriodItems) after rounding and overtime
 * matching, and attaches warnings to those items. The methods share TaPeriodItems,
 * WorkDayDefinitionDescriptor and _taWorkDayHelper, and most of them assign
 * _taWorkDayHelper.TaWorkDay before reading an option so the helper sees the current day
 * definition. AssignHasItEntryFlagToEvents sorts the list and sets HasItEntryBefore, which
 * FindLastExitAfterRounding filters on, so it has to run before the last-exit lookup and the
 * clearing that uses it. Warnings go both into each item's WarningList and into a list on the
 * descriptor, so both places hold the same TaError objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.EntryExitPairCheck;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    public partial class SingleDayWorkHistory:ISingleDayWorkHistory
    {
        /// <summary>
        /// Returns a new item with WSZWorkPeriod and the StartDate of the first item that lies
        /// inside an overtime and is a duty exit with close. Later matches are ignored, and null
        /// means no match or float overtimes. TaWorkDay is not assigned here, so the option check
        /// reads whatever descriptor an earlier call put on the helper.
        /// </summary>
        public TaAttendancePeriodItem FindDutyExitWithinOvertime()
        {
            TaAttendancePeriodItem dutyExit = null;
            if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                return null;
            foreach (var p in TaPeriodItems)
            {
                // Starts non-null, but IsWithinOvertime takes it by ref and may replace it, so the
                // null check below is still needed.
                var foundOvertimes = new TaAttendanceInterval();
                if (IsWithinOvertime(p, ref foundOvertimes))
                    if (foundOvertimes != null)
                        if (AttendancePeriodHelper.IsDutyExitWithClose(p))
                        {
                           dutyExit = new TaAttendancePeriodItem();
                           dutyExit.AttendancePeriod = WSZWorkPeriod;
                            dutyExit.StartDate = p.StartDate;
                           return dutyExit;
                        }

            }
            return dutyExit;
        }

        /// <summary>
        /// Items inside an overtime take that overtime's attendance type, and CalculateOvertimes
        /// runs again after each replacement. Items that only end an overtime go back to
        /// AttendanceWorkPeriod.
        /// </summary>
        public void ReplaceAttendancePeriodTypesForOvertimes()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if ( _taWorkDayHelper.HasFloatOvertimesOptionOn())
                return;
            foreach (var p in TaPeriodItems)
            {
            
                var foundOvertimes = new TaAttendanceInterval();
                var foundBeginOvertimes= new TaAttendanceInterval();
                if (IsWithinOvertime(p, ref foundOvertimes))
                {
                    if (foundOvertimes != null)
                    {                        
                        ReplaceAttendancePeriodTypeFor(p, foundOvertimes.AttendanceType);
                        CalculateOvertimes();
                    }
                }
                else if (IsEndOvertime(p, ref foundOvertimes))
                {
                    // An item that both ends one overtime and begins another keeps its current
                    // type.
                    if (IsBeginOvertime(p, ref foundBeginOvertimes)) continue;
                    ReplaceAttendancePeriodTypeFor(p, AttendanceWorkPeriod);                    
                }

            }
        }

        /// <summary>
        /// With begin rounding on, the first entry item flagged IsRounded wins. When rounding is
        /// off or no entry was rounded, it falls back to FindFirstEntry.
        /// </summary>
        public TaAttendancePeriodItem FindFirstEntryAfterRounding()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if (!_taWorkDayHelper.IsBeginRoundingOn())
            {
                return FindFirstEntry();    
            }
            var rounderPeriod = TaPeriodItems.FirstOrDefault(
                                                 p => p.AttendancePeriod != null &&
                                                      AttendancePeriodHelper.IsEntry(p.AttendancePeriod) && p.IsRounded == true);
            if (rounderPeriod == null)
            {
                    return FindFirstEntry();
            }
            return rounderPeriod;
        }

        /// <summary>
        /// AllWorkPeriodEventsList must be on AttendancePeriodHelper before IsFinalExit is called.
        /// With end rounding off, the last final exit is preferred over the last exit. With it on,
        /// the last rounded final exit preceded by an entry is used, otherwise the last final exit
        /// preceded by an entry whether rounded or not.
        /// </summary>
        public TaAttendancePeriodItem FindLastExitAfterRounding()
        {
            AttendancePeriodHelper.AllWorkPeriodEventsList = AllWorkPeriodEventsList;
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if (!_taWorkDayHelper.IsEndRoundingOn()){
                if (FindLastFinalExit() != null) return FindLastFinalExit();
                return FindLastExit();
            }
            TaAttendancePeriodItem rouderLastPeriod = TaPeriodItems.LastOrDefault(
                                                 p => p.AttendancePeriod != null &&
                                                     p.HasItEntryBefore == true &&
                                                      AttendancePeriodHelper.IsFinalExit(p.EventId) && p.IsRounded == true);
            if (rouderLastPeriod != null && rouderLastPeriod.HasItEntryBefore == true) return rouderLastPeriod;
            return
                TaPeriodItems.LastOrDefault(
                    p => p.AttendancePeriod != null &&
                         p.HasItEntryBefore == true &&
                         AttendancePeriodHelper.IsFinalExit(p.EventId));
        }

        /// <summary>
        /// Zeroes CalcTimePeriod for items outside the span from the first entry to the last exit
        /// after rounding. For example, with the first entry at 08:00, an item at 07:50 is zeroed
        /// and one at 08:00 is kept.
        /// </summary>
        public void ClearAllCalculatedPeriodsBeforeAndAfterRoundings()
        {
            ClearAllCalculatedPeriodsBeforeFirstEntryAfterRounding();
            ClearAllCalculatedPeriodsAfterLastExitAfterRounding();
        }

        private void ClearAllCalculatedPeriodsAfterLastExitAfterRounding()
        {
            var lastExitAaftRounding = FindLastExitAfterRounding();
            if (lastExitAaftRounding == null) return;
            foreach (var period in TaPeriodItems)
            {
                // The comparison is strict, so an item starting at the same moment as the last
                // exit keeps its time. Items with no StartDate are left alone.
                if (lastExitAaftRounding.StartDate != null && period.StartDate != null && period.StartDate > lastExitAaftRounding.StartDate)
                    period.CalcTimePeriod = TimeSpan.Zero;
            }
        }

        private void ClearAllCalculatedPeriodsBeforeFirstEntryAfterRounding()
        {
            var firstEntryAaftRounding = FindFirstEntryAfterRounding();
            if (firstEntryAaftRounding == null) return;
            foreach (var period in TaPeriodItems)
            {
                if (firstEntryAaftRounding.StartDate != null && period.StartDate != null && period.StartDate < firstEntryAaftRounding.StartDate)
                    period.CalcTimePeriod = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Widens DayDefBegin and DayDefEnd on the shared day definition so they cover every
        /// overtime interval, and never narrows them. For example, a 07:00 to 17:00 day with
        /// overtimes 06:00 to 07:00 and 18:00 to 20:00 becomes 06:00 to 20:00.
        /// </summary>
        public void UpdateDayDefinitionsLimitsForOvertimes()
        {
            _taWorkDayHelper.TaWorkDay = WorkDayDefinitionDescriptor;
            if (_taWorkDayHelper.HasFloatOvertimesOptionOn()) return;
            if (WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Any())
            {
                var minBegin = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Min(ov => ov.BeginInterval);
                var maxEnd = WorkDayDefinitionDescriptor.WorkDayDef.Overtimes.Max(ov => ov.EndInterval);
                WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin = (WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin > minBegin) ? minBegin : WorkDayDefinitionDescriptor.WorkDayDef.DayDefBegin;
                WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd =  (WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd < maxEnd) ? maxEnd : WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
            }
        }

        /// <summary>
        /// Adds one day-off warning per item. Last throws on an empty list, and StartDate.Value
        /// throws for an item without a start date, so the list must be non-empty and every item
        /// dated.
        /// </summary>
        internal void InsertRegistrationOnDayOffWarning()
        {
            var lastwarning = TaPeriodItems.Last();
            if (WorkDayDefinitionDescriptor.RegistrationsOnDayOff == null)
                WorkDayDefinitionDescriptor.RegistrationsOnDayOff = new List<TaError>();
            foreach (var attendancePeriodItem in TaPeriodItems)
            {
                // IndexOf gives the first equal position, and the item after it, or null for the
                // last item, becomes NextOrPreviousPeriodItem.
                var period = TaPeriodItems.IndexOf(attendancePeriodItem);
                var error = new TaError()
                {
                    ErrorCode = TaErrorCode.TaRegistrationOnDayOff,
                    ErrorType = TaErrorType.TaWarning,
                    InDateTime = attendancePeriodItem.StartDate.Value.AddSeconds(1),
                    TaErrorCalcTimePeriod = TimeSpan.Zero,
                    TaErrorTimePeriod = TimeSpan.Zero,
                    RelatesToPeriod = attendancePeriodItem,
                    NextOrPreviousPeriodItem = (TaPeriodItems.Count > (period + 1)) ? TaPeriodItems[period + 1] : null,
                };
                if (attendancePeriodItem.WarningList == null)
                    attendancePeriodItem.WarningList = new List<TaError>();
                attendancePeriodItem.WarningList.Add(error);
                WorkDayDefinitionDescriptor.RegistrationsOnDayOff.Add(error);
            }
        }

        /// <summary>
        /// Uses the pairs in AttendanceTypesPairs to check that each pair begin is directly
        /// followed by its own end, and each end directly preceded by its own begin. An unmatched
        /// begin gets a missing-exit warning one second after it, and an unmatched end gets a
        /// missing-entry warning one second before it.
        /// </summary>
        public void InsertToAndFromAreaMissingEntriesAndExits()
        {
            var checker = new EntryExitPairChecker { AttendanceTypesPairs = AttendanceTypesPairs };
            if (WorkDayDefinitionDescriptor.ListEntryExitWarnings == null)
                WorkDayDefinitionDescriptor.ListEntryExitWarnings = new List<TaError>();
            foreach (var p in TaPeriodItems)
            {
                if (checker.IsBeginOfPair(p))
                {
                    var period = TaPeriodItems.IndexOf(p);
                    // The proper-pair check only looks at the immediate neighbour, so a matching
                    // end two items later still counts as missing.
                    if (TaPeriodItems.Count > (period + 1) && checker.IsThisProperPair(p, TaPeriodItems[period + 1]))
                        continue;
                    var error = new TaError()
                    {
                        ErrorCode = TaErrorCode.TaMissingExitFromArea,
                        ErrorType = TaErrorType.TaWarning,
                        InDateTime = p.StartDate.Value.AddSeconds(1),
                        TaErrorCalcTimePeriod = TimeSpan.Zero,
                        TaErrorTimePeriod = TimeSpan.Zero,
                        RelatesToPeriod = p,
                        NextOrPreviousPeriodItem =
                            (TaPeriodItems.Count > (period + 1)) ? TaPeriodItems[period + 1] : null,
                        MissingOppositePartOfPair = checker.GetEndOfPair(p),
                        ExcludedFromAutomaticEventComplementProcess = ((TaPeriodItems.Count > (period + 1)) && checker.IsEndOfPair(TaPeriodItems[period + 1])) ? true : false
                    };

                    if (p.WarningList == null)
                        p.WarningList = new List<TaError>();
                    p.WarningList.Add(error);
                    WorkDayDefinitionDescriptor.ListEntryExitWarnings.Add(error);

                }
                else
                    if (checker.IsEndOfPair(p))
                    {
                        var period = TaPeriodItems.IndexOf(p);
                        if (period > 0 && checker.IsThisProperPair(TaPeriodItems[period - 1], p))
                            continue;
                        var error = new TaError()
                        {
                            ErrorCode = TaErrorCode.TaMissingEntryToArea,
                            ErrorType = TaErrorType.TaWarning,
                            InDateTime = p.StartDate.Value.AddSeconds(-1),
                            TaErrorCalcTimePeriod = TimeSpan.Zero,
                            TaErrorTimePeriod = TimeSpan.Zero,
                            RelatesToPeriod = p,
                            NextOrPreviousPeriodItem = (period > 0) ? TaPeriodItems[period - 1] : null,
                            MissingOppositePartOfPair = checker.GetBeginOfPair(p),
                            ExcludedFromAutomaticEventComplementProcess = ((period > 0) && checker.IsBeginOfPair(TaPeriodItems[period - 1])) ? true : false
                        };

                        if (p.WarningList == null)
                            p.WarningList = new List<TaError>();
                        p.WarningList.Add(error);
                        WorkDayDefinitionDescriptor.ListEntryExitWarnings.Add(error);

                    }
            }
        }

        /// <summary>
        /// Sorts the list, then walks it so each item's HasItEntryBefore shows whether an entry is
        /// open before that item. An entry opens the state and an exit closes it. For example,
        /// entry, other, exit, exit gives false, true, true, false.
        /// </summary>
        public void AssignHasItEntryFlagToEvents()
        {
            var entryAppeared = false;
            IRawEventAnalyzer rawEventAnalyzer = new RawEventAnalyzer();
            rawEventAnalyzer.EventsList = WorkDayDefinitionDescriptor.EventsAssigned;
            // Sorting reorders the shared list in place, which changes the indexes that the
            // neighbour lookups in the warning methods use.
            TaPeriodItems.Sort();
            if (TaPeriodItems.Any())
            {
                
                foreach (var period in TaPeriodItems)
                {
                    period.HasItEntryBefore = entryAppeared;
                    if (rawEventAnalyzer.IsItEntry(period.EventId))
                    {
                        entryAppeared = true;
                    }
                    else
                        if (rawEventAnalyzer.IsItExit(period.EventId))
                        {
                            entryAppeared = false;
                        }
                }
            }
        }



        /// <summary>
        /// Builds the end of work on the work-day date from EndWork, or from LaterExitTime when
        /// that is set above DateTime.MinValue, and drops the seconds. For example, a LaterExitTime
        /// of 17:30:45 gives 17:30:00. Any working-time type other than Fixed uses DayDefEnd
        /// instead.
        /// </summary>
        private DateTime GetEndWork()
        {
            var endDayTime = WorkDayDefinitionDescriptor.WorkDayDef.EndWork;
            if (WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime > DateTime.MinValue)
            {
                endDayTime = WorkDayDefinitionDescriptor.WorkDayDef.LaterExitTime;
            }
            var endDay = new DateTime(WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Year,
                                      WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Month,
                                      WorkDayDefinitionDescriptor.WorkDayDef.WorkDayDate.Day, endDayTime.Hour,
                                      endDayTime.Minute, 0);
            if (WorkDayDefinitionDescriptor.WorkDayDef.WorkingTimeType != TaWorkingTimeType.Fixed)
            {
                endDay = WorkDayDefinitionDescriptor.WorkDayDef.DayDefEnd;
            }
            return endDay;
        }
    }
}
