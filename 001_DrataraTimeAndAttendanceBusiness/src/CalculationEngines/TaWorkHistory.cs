/*
 * Runs the time-and-attendance calculation for one employee's work period. It attaches absences
 * and recorded events to work days, turns each event into an attendance period item, and then
 * passes every day through a fixed chain of per-day phases (roundings, work times, missing-event
 * markers, warnings, overtimes) before building per-day, per-type and period-wide sums. The shared
 * state is WorkDaysEventsAssigneDictionary, which maps each TaWorkDay to its list of items. Most
 * phases load one day at a time into the single reused SingleDayWorkHistory and TaWorkDayHelper
 * fields, call one method, and rebuild the dictionary. After CalculateAll, the public getters read
 * the day sums, error lists, absences and WorkPeriod.GlobalSumRecord to answer total and per-date
 * questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlerFactory;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.TAAlgorithmPhases.WorkDaysToEventsAssigner;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Holds the state of one calculation. WorkPeriod, AttendanceTypesList and
    /// WorkDaysEventsAssigneDictionary must be set before CalculateAll, because most phases and
    /// getters dereference them without null checks.
    /// </summary>
    public class TaWorkHistory: ITaWorkHistory
    {
        #region Work Day Property

        /// <summary>
        /// Source of the employee, events, absences, holidays and date range, and also the target
        /// that receives AttendancesSums and GlobalSumRecord.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Throws if WorkPeriod or its Employee is null.
        /// </summary>
        public int GetEmployeeId()
        {
            return WorkPeriod.Employee.EmployeeId;
        }

        public TaWorkDay WorkDayJustBefore { get; set; }
        /// <summary>
        /// The keys are the work days and the values are each day's items. setupEvAssigner copies
        /// the keys in enumeration order into the assigner's WorkDaysList, and the second pass of
        /// ConvertEventsToAttendancePeriods finds a day's neighbours by index in that list, so this
        /// order is taken as the day order.
        /// </summary>
        public Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> WorkDaysEventsAssigneDictionary { get; set; }
        /// <summary>
        /// The setter stores the list first, because GetWorkAttendanceType reads it back through
        /// this getter. It then refreshes the work attendance type on _singleDay, because the
        /// constructor looked that type up while the list was still null.
        /// </summary>
        public List<TaAttendancePeriod> AttendanceTypesList
        {
            get
            {
                return _attendanceTypesList;
            }
            set
            {
                _attendanceTypesList = value;
                _singleDay.AttendanceWorkPeriod = GetWorkAttendanceType();
            }
        }

        #endregion

        /// <summary>
        /// Copied from WorkPeriod.FromDateTime and ToDateTime in CalculateAll. They bound the
        /// window in which unassigned events are placed on a day.
        /// </summary>
        public DateTime MinBeginWorkDayDefDate { get; set; }
        public DateTime MaxEndWorkDayDefDate { get; set; }
        private List<TaAttendancePeriod> _attendanceTypesList;
        /// <summary>
        /// The constructor sets a default assigner. setupEvAssigner replaces it with one that is
        /// loaded with days and events, and the default one is kept when setup returns early.
        /// </summary>
        private IWorkDayToEventsAssigner _evassigner;
        /// <summary>
        /// A single per-day worker that every phase reloads with one day's descriptor and item list
        /// before each call. What it holds between calls belongs to whichever day was loaded last.
        /// </summary>
        private readonly SingleDayWorkHistory _singleDay;
        private readonly TaWorkDayHelper _taWorkDayHelper;

        /// <summary>
        /// At construction AttendanceTypesList is still null, so both lookups give null. The work
        /// type is refreshed by the AttendanceTypesList setter, and the WSZ type is refreshed in
        /// CalculateAll.
        /// </summary>
        public TaWorkHistory()
        {
            _singleDay = new SingleDayWorkHistory()
                             {
                                 AttendanceWorkPeriod = GetWorkAttendanceType(),
                                 WSZWorkPeriod = GetWSZAttendanceType()
                             };

            _taWorkDayHelper = new TaWorkDayHelper();

            _evassigner = new WDToEventAssigner();
        }

        /// <summary>
        /// Returns the first type in list order whose PredefinedCode is "WRK" or "PR". Returns null
        /// when the list is null or no type matches.
        /// </summary>
        private TaAttendancePeriod GetWorkAttendanceType()
        {
            if (AttendanceTypesList == null) return null;
            return AttendanceTypesList.FirstOrDefault(att => att.PredefinedCode == "WRK" || att.PredefinedCode == "PR");
        }

        /// <summary>
        /// Returns the first type whose PredefinedCode is "WSZ", or null when the list is null or
        /// no type matches.
        /// </summary>
        private TaAttendancePeriod GetWSZAttendanceType()
        {
            if (AttendanceTypesList == null) return null;
            return AttendanceTypesList.FirstOrDefault(att => att.PredefinedCode == "WSZ");
        }

        /// <summary>
        /// Builds a fresh assigner whose WorkDaysList is a snapshot of the dictionary keys taken at
        /// this moment. Its EventList is the period's own list, and its assigned and not-assigned
        /// lists start empty. Nothing changes if the dictionary or WorkPeriod is null.
        /// </summary>
        private void setupEvAssigner()
        {
            if ((WorkDaysEventsAssigneDictionary == null) || (WorkDaysEventsAssigneDictionary.Keys == null) ||
                (WorkPeriod == null)) return;
            _evassigner = new WDToEventAssigner
            {
                WorkDaysList = new List<TaWorkDay>(WorkDaysEventsAssigneDictionary.Keys),
                EventList = WorkPeriod.EventsList,
                NotAssignedEvents = new List<TaEvent>(),
                AssignedEvents = new List<TaEvent>()
            };
        }


        /// <summary>
        /// The phases run in a fixed order, and each one reads what the earlier ones wrote.
        /// Absences are attached first because the min-attendance warnings, detail clearing and
        /// sums read Absence. Roundings come before work times. Work times come before
        /// missing-event and limit checks. Absence days are cleared after the warnings and before
        /// the sums. Global sums need the day sums. Any exception stops the remaining phases and is
        /// rethrown to the caller.
        /// </summary>
        public void CalculateAll()
        {
            try
            {
                // This runs before AssignWorkDaysToEvents, so that the assigner works on this
                // period's days and events and not on the default empty setup.
                setupEvAssigner();

                // A null Absences list throws here, which ends the calculation.
                AssignAbsencesToWorkDays(WorkPeriod.Absences);
                // Period-wide data goes into _singleDay once, here, before any per-day phase uses
                // it.
                _singleDay.AllWorkPeriodEventsList = WorkPeriod.EventsList;
                _singleDay.AttendanceTypesPairs = WorkPeriod.AttendanceTypesPairs;
                _singleDay.WorkPeriodRecord = WorkPeriod;
                _singleDay.WSZWorkPeriod = GetWSZAttendanceType();

                // ConvertEventsToAttendancePeriods reads each event's AssignedTo and the
                // assigner's NotAssignedEvents, so this call must come before it.
                _evassigner.AssignWorkDaysToEvents();

                MinBeginWorkDayDefDate = WorkPeriod.FromDateTime;
                MaxEndWorkDayDefDate = WorkPeriod.ToDateTime;

                // An unset bound stops the run here. Absences are attached and events are assigned
                // at this point, but no items, warnings or sums are built, and
                // WorkPeriod.GlobalSumRecord is left as it was.
                if (MinBeginWorkDayDefDate == DateTime.MinValue || MaxEndWorkDayDefDate == DateTime.MinValue)
                {
                    return;
                }

                // The period's event list is replaced by the assigner's, so later phases see the
                // list that the assignment worked on.
                WorkPeriod.EventsList = _evassigner.EventList;

                ConvertEventsToAttendancePeriods(WorkPeriod.EventsList);
                // Runs after the items exist, because it works on the lists that the conversion
                // just filled.
                AssignHasItEntryFlagToEvents();

                // Runs before UpdateWorkHoursNormIncludingBreaks and CalculateWorkTimes, so work
                // times are computed from the rounded periods.
                InsertPeriodsAndAddRoundingsToWorkdays();
                UpdateWorkHoursNormIncludingBreaks();
                CalculateWorkTimes();
                CalculateRegistrationOnDayOfWarnings();

                // Missing-event markers are rebuilt after the work times, so they reflect each
                // day's items as they stand at this point.
                RefreshMissingEventsStatus();

                CalculateMaxAttendanceWarnings();
                CalculateMinAttendanceWarnings();
                InsertOvertimes();
                CalculateDelayWarnings();
                CalculateEarlierExitsWarnings();
                DeleteDetailRowsWhenOverridenByAbsence();

                CalculateWorkSumsByAttendanceType();
                CalculateGlobalResultSumRecord();

                // This step comes after the sums, so anything it adds to the item lists is not
                // counted in this run's totals.
                InsertToAndFromAreaMissingEntriesAndExits();

            }
            catch
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// For every day this clears the absence, resets the day sums and adds the three missing
        /// markers. It creates WorkPeriod.AttendancesSums if needed and replaces GlobalSumRecord,
        /// but only inside the loop, so with no days WorkPeriod is left untouched.
        /// </summary>
        private void InitiateStandardErrorsLists()
        {
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                AddNoEntryAndExit(singleDay.Key);

                if (WorkPeriod.AttendancesSums == null) WorkPeriod.AttendancesSums = new List<TaSumResultRecord>();
                WorkPeriod.GlobalSumRecord = new TaSumResultRecord();
            }
        }

        /// <summary>
        /// Clearing Absence means a day that has been through this method loses any absence that
        /// AssignAbsencesToWorkDays put on it.
        /// </summary>
        private void AddNoEntryAndExit(TaWorkDay day)
        {
            _taWorkDayHelper.TaWorkDay = day;
            day.Absence = null;
            day.DaySums = new TaSumResultRecord();

                _taWorkDayHelper.AddBeginWorkMissing();
                _taWorkDayHelper.AddEndWorkMissing();
                _taWorkDayHelper.AddBeginaAndEndMissing();
        }

        /// <summary>
        /// Each rebuild step stores whatever list _singleDay holds after the call. A per-day method
        /// can therefore either edit the list in place or swap in a new one, and the dictionary
        /// keeps the keys in the order it enumerated them.
        /// </summary>
        private void AssignHasItEntryFlagToEvents()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.AssignHasItEntryFlagToEvents();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        private void InsertToAndFromAreaMissingEntriesAndExits()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.InsertToAndFromAreaMissingEntriesAndExits();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }


        /// <summary>
        /// A warning is added only for days of type DayOff whose item list is non-null and has at
        /// least one item. Every day, warned or not, is copied into the new dictionary.
        /// </summary>
        private void CalculateRegistrationOnDayOfWarnings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType == TaWorkDayType.DayOff &&
                    _singleDay.TaPeriodItems!=null && _singleDay.TaPeriodItems.Any())
                {
                    _singleDay.InsertRegistrationOnDayOffWarning();
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Loads each day in turn and lets the worker strip the periods it calculated around
        /// roundings, keeping whatever list results.
        /// </summary>
        private void ClearAllCalculatedPeriodBeforeAndAfterRoundings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                _singleDay.ClearAllCalculatedPeriodsBeforeAndAfterRoundings();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Works in two passes. The first pass converts each non-deleted event that already has an
        /// AssignedTo day and appends the item to that day's list and EventsAssigned. An AssignedTo
        /// day that is not a dictionary key makes the indexer throw. An event whose conversion
        /// gives null is skipped silently.
        /// </summary>
        private void ConvertEventsToAttendancePeriods(IEnumerable<TaEvent> listEvents = null)
        {
            if (listEvents == null) throw new ArgumentNullException("listEvents");

            foreach (TaEvent evt in listEvents)
            {
                TaWorkDay tadef = evt.AssignedTo;
                if (tadef != null)
                {
                    if (!evt.IsDeleted)
                    {
                        var attItem = ConvertEventIntoAttendancePeriodItem(evt, tadef.WorkDayDef.DayDefinitionId);
                        if (attItem != null)
                        {
                            WorkDaysEventsAssigneDictionary[tadef].Add(attItem);
                            if (tadef.EventsAssigned == null)
                                tadef.EventsAssigned = new List<TaEvent>();
                            tadef.EventsAssigned.Add(evt);
                        }
                    }
                }
            }

            // This uses TaEvent's own default comparison, so the unassigned events are placed in
            // that order.
            _evassigner.NotAssignedEvents.Sort();

            // Only events from one hour before MinBeginWorkDayDefDate up to MaxEndWorkDayDefDate,
            // both ends included, are placed. For example, with a range of 06:00 to 22:00, an
            // event at 05:00 is kept and one at 04:59 is skipped.
            foreach (TaEvent evt in _evassigner.NotAssignedEvents.Where(evt1=>!(evt1.EventDate<MinBeginWorkDayDefDate.AddHours(-1) || evt1.EventDate> MaxEndWorkDayDefDate)))
            {
                // Up to three lookups are made, each taking the first match in WorkDaysList order:
                // a day whose definition window contains the event, then a day that begins at or
                // after the event, then a day that ends at or before it.
                var d = _evassigner.WorkDaysList.FirstOrDefault(tadef => evt.EventDate >= tadef.WorkDayDef.DayDefBegin && evt.EventDate <= tadef.WorkDayDef.DayDefEnd);
                if (d == null)
                d = _evassigner.WorkDaysList.FirstOrDefault(
                    tadef => evt.EventDate <= tadef.WorkDayDef.DayDefBegin && evt.EventDate <= tadef.WorkDayDef.DayDefEnd);
                if (d == null)
                d = _evassigner.WorkDaysList.FirstOrDefault(
                    tadef => evt.EventDate >= tadef.WorkDayDef.DayDefBegin && evt.EventDate >= tadef.WorkDayDef.DayDefEnd);
                
                // d stays null only when no day passes any of the three tests, for example when
                // WorkDaysList is empty. The event is then left out.
                if(d==null)
                {
                    continue;
                }

                // The neighbours come from list positions. The first day has no previous day and
                // the last day has no next one.
                int eind = _evassigner.WorkDaysList.IndexOf(d);
                TaWorkDay dayd_nextone = null;
                if (_evassigner.WorkDaysList.Count > eind + 1) dayd_nextone = _evassigner.WorkDaysList[eind + 1];
                TaWorkDay dayd_previous = null;
                if (eind > 0) dayd_previous = _evassigner.WorkDaysList[eind - 1];

                if (!evt.IsDeleted)
                {
                    var attItem = ConvertEventIntoAttendancePeriodItem(evt, d.WorkDayDef.DayDefinitionId);
                    if (attItem != null)
                    {
                        // This branch is for an event at or before the day's begin. Because the
                        // test uses >=, an event exactly at DayDefBegin also lands here.
                        if (d.WorkDayDef.DayDefBegin >= evt.EventDate)
                        {
                            // DayDefBegin minus span_new equals the event time, so this test is
                            // simply whether the event falls after the previous day's end. For
                            // example, if the previous day ends at 22:00 and this day begins at
                            // 06:00, an event at 05:30 is parked in EventsNotAssigned. If the
                            // event is at or before the previous day's end, this block does
                            // nothing and the tests below decide.
                            if (dayd_previous != null)
                            {
                                TimeSpan span = dayd_previous.WorkDayDef.DayDefEnd - evt.EventDate;
                                TimeSpan span_new = d.WorkDayDef.DayDefBegin - evt.EventDate;

                                if (d.WorkDayDef.DayDefBegin - span_new > dayd_previous.WorkDayDef.DayDefEnd)
                                {
                                    if (d.EventsNotAssigned == null) d.EventsNotAssigned = new List<TaEvent>();
                                    d.EventsNotAssigned.Add(evt);
                                    continue;
                                }
                            }
                            else
                            {
                                // When there is no previous day, any event at or before the first
                                // day's begin is parked as not assigned.
                                TimeSpan span_new = d.WorkDayDef.DayDefBegin - evt.EventDate;
                                if (d.EventsNotAssigned == null) d.EventsNotAssigned = new List<TaEvent>();
                                d.EventsNotAssigned.Add(evt);
                                continue;
                            }
                        }
                        // An event at or after the day's end, including one exactly at DayDefEnd,
                        // is parked in this day's EventsNotAssigned whether or not a next day
                        // exists.
                        if (d.WorkDayDef.DayDefEnd <= evt.EventDate)
                        {
                            if (dayd_nextone != null)
                            {
                                TimeSpan span = dayd_nextone.WorkDayDef.DayDefEnd - evt.EventDate;
                                TimeSpan span_new = d.WorkDayDef.DayDefBegin - evt.EventDate;
                                if (d.EventsNotAssigned == null) d.EventsNotAssigned = new List<TaEvent>();
                                d.EventsNotAssigned.Add(evt);
                            }
                            else
                            {
                                if (d.EventsNotAssigned == null) d.EventsNotAssigned = new List<TaEvent>();
                                d.EventsNotAssigned.Add(evt);
                            }
                        }
                        else if (evt.EventDate >= d.WorkDayDef.DayDefBegin && evt.EventDate <= d.WorkDayDef.DayDefEnd)
                        {
                            evt.AssignedTo = d;
                            evt.Assigned = true;
                            WorkDaysEventsAssigneDictionary[d].Add(attItem);
                            if (d.EventsAssigned == null) d.EventsAssigned = new List<TaEvent>();
                            d.EventsAssigned.Add(evt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each absence goes to the first day whose StartDateTime has the same calendar date. A
        /// later absence on the same date overwrites an earlier one, and an absence whose date has
        /// no matching day is dropped.
        /// </summary>
        private void AssignAbsencesToWorkDays(IEnumerable<TAAbsence> listAbsences)
        {
            if (listAbsences == null) throw new ArgumentNullException("listAbsences");

            List<TaWorkDay> workDaysList = new List<TaWorkDay>(WorkDaysEventsAssigneDictionary.Keys);
            TaWorkDay workDayToAssign;
            foreach (TAAbsence abs in listAbsences)
            {
                workDayToAssign = workDaysList.FirstOrDefault(dayd => dayd.StartDateTime.Date == abs.AbsenceDate.Date);
                if (workDayToAssign != null)
                {
                    workDayToAssign.Absence = abs;
                }
            }
        }

        /// <summary>
        /// Removes every missing-event marker from each day without adding new ones, keeping the
        /// resulting list.
        /// </summary>
        private void CreateMissingEventsStructure()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay .Key;

                _singleDay.RemoveAllMissingEvents();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// The markers are removed before they are added again, so the added set depends only on
        /// the items present now and not on markers left by an earlier pass.
        /// </summary>
        private void RefreshMissingEventsStatus()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.RemoveAllMissingEvents();
                _singleDay.AddMissingKeyEvents();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        private void InsertPeriodsAndAddRoundingsToWorkdays()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                _singleDay.InsertPeriodsAndAddRoundings();

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Subtracts the length of each non-payable break from the day definition's WorkHoursNorm,
        /// in place. For example, a norm of 8:30 with an unpaid 0:30 break and a payable 0:15 break
        /// becomes 8:00. Each further call subtracts the breaks again. The reduced norm feeds the
        /// day sums and the absence sums.
        /// </summary>
        private void UpdateWorkHoursNormIncludingBreaks()
        {
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                if (singleDay.Key.WorkDayDef.Breaks != null && singleDay.Key.WorkDayDef.Breaks.Any())
                {
                    TimeSpan breaksSum = singleDay.Key.WorkDayDef.Breaks.Where(
                        abreak => !AttendancePeriodHelper.IsPayable(abreak.AttendanceType))
                        .Aggregate(TimeSpan.Zero, (current, abreak) => current + (abreak.EndInterval - abreak.BeginInterval));
                    singleDay.Key.WorkDayDef.WorkHoursNorm = singleDay.Key.WorkDayDef.WorkHoursNorm - breaksSum;
                }
            }
        } 

        /// <summary>
        /// Only days whose helper reports the max-attendance option get the limit values filled and
        /// then the warnings inserted. Filling has to come first because the warnings are derived
        /// from it.
        /// </summary>
        private void CalculateMaxAttendanceWarnings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasMaxAttendancesOptionOn()) 
                {
                    _singleDay.FillMaxAttendancesValuesForAttendancePeriods();
                    _singleDay.InsertMaxAttendanceWarnings();
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Limit values are filled before the warnings are inserted, in the same way as the max
        /// check. Days with an absence are skipped.
        /// </summary>
        private void CalculateMinAttendanceWarnings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasMinAttendancesOptionOn() && singleDay.Key.Absence==null)
                {
                    _singleDay.FillMinAttendancesValuesForAttendancePeriods();
                    _singleDay.InsertMinAttendanceWarnings();
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Delay warnings apply only to fixed work days that are not of type DayOff. Early-exit
        /// warnings below use the same filter.
        /// </summary>
        private void CalculateDelayWarnings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.IsFixedWorkday() && _singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType != TaWorkDayType.DayOff)
                {
                    _singleDay.InsertDelayWarning();
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        private void CalculateEarlierExitsWarnings()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.IsFixedWorkday() && _singleDay.WorkDayDefinitionDescriptor.WorkDayDef.WorkDayType != TaWorkDayType.DayOff)
                {
                    _singleDay.InsertEarlierExitWarning();
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Days with an empty list are skipped. A day whose list is null throws here.
        /// </summary>
        private void CalculateWorkTimes()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;

                if (singleDay.Value.Any())
                {
                    _singleDay.CalculateWorkTimeResults(WorkPeriod);
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Covers every day, including absence days. Those days end up with an empty
        /// AttendancesSums list and zeroed DaySums.
        /// </summary>
        private void CalculateWorkSumsByAttendanceType()
        {
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                CalculateDaySums(singleDay);
            }
        }

        /// <summary>
        /// Float overtimes are inserted only where the day's helper reports the float-overtime
        /// option. The call receives the whole work period.
        /// </summary>
        private void InsertOvertimes()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                _singleDay.TaPeriodItems = singleDay.Value;
                _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
                _taWorkDayHelper.TaWorkDay = singleDay.Key;

                if (_taWorkDayHelper.HasFloatOvertimesOptionOn())
                {
                    _singleDay.InsertFloatOvertimes(WorkPeriod);
                }

                dict.Add(_singleDay.WorkDayDefinitionDescriptor, _singleDay.TaPeriodItems);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }


        /// <summary>
        /// Clears the list object that the dictionary holds, in place, so anyone holding a
        /// reference to that list sees it empty as well.
        /// </summary>
        private void DeleteDetailRowsWhenOverridenByAbsence()
        {
            Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> dict = new Dictionary<TaWorkDay, List<TaAttendancePeriodItem>>();
            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                if (singleDay.Key.Absence != null)
                {
                    singleDay.Value.Clear();
                }
                dict.Add(singleDay.Key, singleDay.Value);
            }
            WorkDaysEventsAssigneDictionary = dict;
        }

        /// <summary>
        /// Asks a handler built from the assigned day's overtime intervals for the interval that
        /// contains the event. It returns true and outputs that interval when one is found. The
        /// event's AssignedTo must be set.
        /// </summary>
        private bool IsWithinFixedOvertime(TaEvent evt, out TaAttendanceInterval ovtime)
        {
            List<TaAttendanceInterval> ovtimeIntervals = evt.AssignedTo.WorkDayDef.Overtimes;
            EventsDuringOvertimesHandlerFactory factory = new EventsDuringOvertimesHandlerFactory();
            IEventsDuringOvertimesHandler helperObject = factory.CreateOvertimeGetter(false, ovtimeIntervals);

            ovtime = helperObject.GetOvertimeForEvent(evt);
            return ovtime != null;
        }

        /// <summary>
        /// The attendance type is the first one in the list whose BeginEventId equals the event's
        /// type id, and null means the event produces no item. StartDate is rebuilt from its parts,
        /// so anything below a whole second is dropped and the Kind becomes Unspecified. Any
        /// exception, such as a missing type, a missing controller or a non-numeric
        /// ControlPointTaid, is caught and gives null. The call also leaves _taWorkDayHelper
        /// pointing at the event's day.
        /// </summary>
        private TaAttendancePeriodItem ConvertEventIntoAttendancePeriodItem(TaEvent evt, int daydefid)
        {
            try
            {
                int evtid = evt.TaType.EventTypeId;
                TaAttendancePeriod wrkatttype = null;
                _taWorkDayHelper.TaWorkDay = evt.AssignedTo;
                wrkatttype = AttendanceTypesList.Find(att => att != null && att.BeginEventId == evtid);
                if (wrkatttype == null) return null;
                TaAttendancePeriodItem attitem = new TaAttendancePeriodItem
                                                                               {
                                                                                   StartDate = new DateTime(evt.EventDate.Year, evt.EventDate.Month, evt.EventDate.Day, evt.EventDate.Hour, evt.EventDate.Minute, evt.EventDate.Second),
                                                                                   EventName = evt.TaType.EventName,
                                                                                   ControllerName = evt.EventController.Name,
                                                                                   ControllerId = (short) Int32.Parse(evt.EventController.ControlPointTaid),
                                                                                   Edited = evt.IsEdited,
                                                                                   EventId = evt.EventID,
                                                                                   AttendancePeriod = wrkatttype,
                                                                                   DayDefId = (short) daydefid
                                                                               };
                return attitem;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// On a day without an absence, the items that have a TimePeriod or an EarlierExits value
        /// are grouped by attendance type id, and each group is summed against the day's reduced
        /// WorkHoursNorm. A day with an absence keeps an empty AttendancesSums list. DaySums is
        /// rebuilt in both cases.
        /// </summary>
        private void CalculateDaySums(KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay)
        {
            _singleDay.TaPeriodItems = singleDay.Value;
            _singleDay.WorkDayDefinitionDescriptor = singleDay.Key;
            singleDay.Key.AttendancesSums = new List<TaSumResultRecord>();

            if (singleDay.Key.Absence == null)
            {
                var lll = _singleDay.TaPeriodItems.Where
                    (attitem =>
                    attitem.TimePeriod.HasValue ||
                    attitem.EarlierExits.HasValue)
                    .GroupBy(attitem => attitem.AttendancePeriod.AttendanceTypeId)
                    .Select(attGroup => AttendancePeriodHelper.SumAttendancePeriodItems(
                        AttendanceTypesList.Find(att => att.AttendanceTypeId == attGroup.Key),
                        singleDay.Key.WorkDayDef.WorkHoursNorm, attGroup)).ToArray();
                if (lll.Any())
                {
                    foreach (TaSumResultRecord p in lll)
                    {
                        singleDay.Key.AttendancesSums.Add(p);
                    }
                }
            }

            CalculateGlobalSumForWorkday(singleDay.Key);
        }


        /// <summary>
        /// DaySums becomes a new record named "Global Day Sum" that holds the field-by-field total
        /// of the day's AttendancesSums. With an empty list every field keeps its default of zero.
        /// </summary>
        private void CalculateGlobalSumForWorkday(TaWorkDay workDay)
        {
            workDay.DaySums = new TaSumResultRecord
                                  {AttendanceType = new TaAttendancePeriod {Name = "Global Day Sum"}};
            foreach (TaSumResultRecord item in workDay.AttendancesSums)
            {
                workDay.DaySums.CalendarTimePeriod += item.CalendarTimePeriod;
                workDay.DaySums.CalcTimePeriod += item.CalcTimePeriod;
                workDay.DaySums.TimePeriod += item.TimePeriod;
                workDay.DaySums.Delays += item.Delays;
                workDay.DaySums.EarlierExits += item.EarlierExits;
                workDay.DaySums.Overtime += item.Overtime;
                workDay.DaySums.NightHours += item.NightHours;
                workDay.DaySums.SunAndHolidaysToWorkTime += item.SunAndHolidaysToWorkTime;
                workDay.DaySums.SunAndHolidaysTotal += item.SunAndHolidaysTotal;
            }
        }



        /// <summary>
        /// The Employee placeholder is replaced by the period's employee at once, and only
        /// CalendarId is copied into the new Calendar. WorkPeriod.AttendancesSums is not cleared,
        /// so a second call merges the same days into it again.
        /// </summary>
        public void CalculateGlobalResultSumRecord()
        {
            var globalSum = new TaSumResultRecord
                                {
                                    Employee = new TaEmployee(),
                                    Calendar = new TaCalendar()
                                };
            globalSum.Employee = WorkPeriod.Employee;
            globalSum.FromTime = WorkPeriod.FromDateTime;
            globalSum.ToTime = WorkPeriod.ToDateTime;
            globalSum.Calendar.CalendarId = WorkPeriod.Employee.Calendar.CalendarId;

            if (WorkPeriod.AttendancesSums == null) WorkPeriod.AttendancesSums = new List<TaSumResultRecord>();

            foreach (KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> singleDay in WorkDaysEventsAssigneDictionary)
            {
                // Days without an absence contribute their DaySums and their per-type records.
                // Absence days instead contribute norm-based totals and one record for the absence
                // type.
                if (singleDay.Key.Absence == null)
                {
                    AddWorkdaySumsToGlobalSum(singleDay.Key, globalSum);
                    if (WorkPeriod.AttendancesSums != null)
                    {
                        WorkPeriod.AttendancesSums = AddAttendanceSumsToWorkPeriod(singleDay.Key.AttendancesSums,
                                                                                   WorkPeriod.AttendancesSums);
                    }
                }
                else
                {
                    AddAbsenceWorkSumsToGlobalSum(singleDay.Key, globalSum);
                    AddAbsenceAsAttendanceSumToWorkPeriod(singleDay.Key, WorkPeriod.AttendancesSums);
                }
            }
            WorkPeriod.GlobalSumRecord = globalSum;
        }

        /// <summary>
        /// Calendar time adds the norm only for day types other than AdditionalWorkDay and DayOff.
        /// All the other fields come from DaySums whatever the day type. For example, five days
        /// with an 8:00 norm plus one DayOff give 40:00 of calendar time.
        /// </summary>
        private void AddWorkdaySumsToGlobalSum(TaWorkDay workDay, TaSumResultRecord sum)
        {
            if (workDay.WorkDayDef.WorkDayType != TaWorkDayType.AdditionalWorkDay && workDay.WorkDayDef.WorkDayType !=
                TaWorkDayType.DayOff)
            {
                sum.CalendarTimePeriod += workDay.WorkDayDef.WorkHoursNorm;
            }
            sum.TimePeriod += workDay.DaySums.TimePeriod;
            sum.CalcTimePeriod += workDay.DaySums.CalcTimePeriod;
            sum.Delays += workDay.DaySums.Delays;
            sum.EarlierExits += workDay.DaySums.EarlierExits;
            sum.Overtime += workDay.DaySums.Overtime;
            sum.NightHours += workDay.DaySums.NightHours;
            sum.SunAndHolidaysToWorkTime += workDay.DaySums.SunAndHolidaysToWorkTime;
            sum.SunAndHolidaysTotal += workDay.DaySums.SunAndHolidaysTotal;
        }

        /// <summary>
        /// Modifies globalList in place and returns that same instance. Day records with no type,
        /// or with a TimePeriod of zero or less, are skipped. A record for a new type is added as
        /// the day's own object, and a known type has its slot replaced by a newly built total, so
        /// the day's records are never changed.
        /// </summary>
        private List<TaSumResultRecord> AddAttendanceSumsToWorkPeriod(IEnumerable<TaSumResultRecord> workDayList,
                                                                      List<TaSumResultRecord> globalList)
        {
            if (globalList == null) throw new ArgumentNullException("globalList");
            List<TaSumResultRecord> list = globalList;
            foreach (TaSumResultRecord item in workDayList)
            {
                if (item.AttendanceType == null) continue;
                TaSumResultRecord globalSumRecord = FindAttendanceOfGivenId(item.AttendanceType.AttendanceTypeId, list);
                if (!(item.TimePeriod > TimeSpan.Zero)) continue;
                if (globalSumRecord == null)
                {
                    list.Add(item);
                }
                else
                {
                    int ind = list.IndexOf(globalSumRecord);
                    list[ind] = AddTwoSumResults(globalSumRecord, item);
                    // AddTwoSumResults takes its type from the day record, so this puts the global
                    // record's own type object back into the slot.
                    list[ind].AttendanceType = globalSumRecord.AttendanceType;
                }
            }
            return list;
        }


        /// <summary>
        /// On ordinary days both the calendar time and the time period grow by the norm, while
        /// AdditionalWorkDay and DayOff add zero to both. CalcTimePeriod grows by the norm whenever
        /// the absence type is payable, whatever the day type. For example, a payable absence on a
        /// DayOff with an 8:00 norm adds only 8:00 of CalcTimePeriod.
        /// </summary>
        private void AddAbsenceWorkSumsToGlobalSum(TaWorkDay workDay, TaSumResultRecord sum)
        {
            bool rr = workDay.WorkDayDef.WorkDayType == TaWorkDayType.AdditionalWorkDay
                      || workDay.WorkDayDef.WorkDayType == TaWorkDayType.DayOff;
            sum.CalendarTimePeriod += rr ? TimeSpan.Zero : workDay.WorkDayDef.WorkHoursNorm;
            sum.TimePeriod += rr ? TimeSpan.Zero : workDay.WorkDayDef.WorkHoursNorm;
            if (AttendancePeriodHelper.IsPayable(workDay.Absence.AttendanceType))
            {
                sum.CalcTimePeriod += workDay.WorkDayDef.WorkHoursNorm;
            }
        }




        /// <summary>
        /// The absence record uses the norm for both CalcTimePeriod and TimePeriod, whatever the
        /// day type or payability, and it is merged into the list by type id. Unlike work records,
        /// it is not filtered by a positive TimePeriod.
        /// </summary>
        private void AddAbsenceAsAttendanceSumToWorkPeriod(TaWorkDay workDay, List<TaSumResultRecord> list)
        {
            var absItem = new TaSumResultRecord
                              {
                                  AttendanceType = workDay.Absence.AttendanceType,
                                  CalcTimePeriod = workDay.WorkDayDef.WorkHoursNorm,
                                  TimePeriod = workDay.WorkDayDef.WorkHoursNorm
                              };
            TaSumResultRecord globalSumRecord = FindAttendanceOfGivenId(absItem.AttendanceType.AttendanceTypeId, list);
            if (globalSumRecord == null)
            {
                list.Add(absItem);
            }
            else
            {
                list[list.IndexOf(globalSumRecord)] = AddTwoSumResults(list[list.IndexOf(globalSumRecord)], absItem);
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two records share the id. The merge steps keep one record per
        /// id so that this holds.
        /// </summary>
        private TaSumResultRecord FindAttendanceOfGivenId(int attid, IEnumerable<TaSumResultRecord> globalList)
        {
            return globalList.SingleOrDefault(p => p.AttendanceType.AttendanceTypeId == attid);
        }

        /// <summary>
        /// The result starts from default values, so each += here works as a plain sum of the two
        /// inputs. CalendarTimePeriod is not among the summed fields, so the merged record keeps
        /// its default. The type comes from src.
        /// </summary>
        private TaSumResultRecord AddTwoSumResults(TaSumResultRecord sum, TaSumResultRecord src)
        {
            var result = new TaSumResultRecord
                             {
                                 AttendanceType = src.AttendanceType,
                                 CalcTimePeriod = sum.CalcTimePeriod + src.CalcTimePeriod
                             };
            result.TimePeriod += sum.TimePeriod + src.TimePeriod;
            result.Delays += sum.Delays + src.Delays;
            result.EarlierExits = sum.EarlierExits + src.EarlierExits;
            result.Overtime += sum.Overtime + src.Overtime;
            result.NightHours += sum.NightHours + src.NightHours;
            result.SunAndHolidaysToWorkTime += sum.SunAndHolidaysToWorkTime + src.SunAndHolidaysToWorkTime;
            result.SunAndHolidaysTotal += sum.SunAndHolidaysTotal + src.SunAndHolidaysTotal;
            return result;
        }

        /// <summary>
        /// Sums the untrimmed overtime of every day. It relies on each day's DaySums having been
        /// set by the sum phase.
        /// </summary>
        public TimeSpan GetOvertimesSum()
        {
            return
                WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                               (current, day) =>
                                                               current + (day.DaySums.Overtime));
        }

        /// <summary>
        /// Takes the first day whose WorkDayDate has the requested calendar date, and returns zero
        /// when there is none.
        /// </summary>
        public TimeSpan GetOvertimesSumForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(a => a.WorkDayDef.WorkDayDate.Date == aDate.Date);
            return day == null ? TimeSpan.Zero : day.DaySums.Overtime;
        }

        /// <summary>
        /// A type whose BeginEventId is not -1 is event-based: the answer is the CalcTimePeriod of
        /// that day's record with the same code. Any other type is read as an absence: the day's
        /// absence must have the same code, and the day's norm counts only when ToWorkTime is set.
        /// An unknown code gives zero.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriodForDate(string attsym, DateTime aDate)
        {
            TaAttendancePeriod attobj =
                AttendanceTypesList.FirstOrDefault(att => att.Code == attsym);
            if (attobj == null) return TimeSpan.Zero;
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(
                    d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
                
            if (attobj.BeginEventId != -1)
            {
                if (day == null) return TimeSpan.Zero;
                TaSumResultRecord att =
                    day.AttendancesSums.FirstOrDefault(attit => attit.AttendanceType.Code == attsym);
                if (att == null) return TimeSpan.Zero;
                return att.CalcTimePeriod;
            }
            
            if (day == null || day.Absence == null || day.Absence.AttendanceType.Code != attobj.Code)
                return TimeSpan.Zero;
            return day.Absence.AttendanceType.ToWorkTime ? day.WorkDayDef.WorkHoursNorm : TimeSpan.Zero;
        }

        /// <summary>
        /// Matches day records with == on the type objects rather than by code. A day without a
        /// matching record adds zero.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriod(TaAttendancePeriod attype)
        {
            return
                WorkDaysEventsAssigneDictionary.Keys.Select(
                    day =>
                    day.AttendancesSums.FirstOrDefault(att => att.AttendanceType == attype)).Aggregate
                    (TimeSpan.Zero,
                     (current, daywithAttendance) =>
                     current + (daywithAttendance != null ? daywithAttendance.CalcTimePeriod : TimeSpan.Zero));
        }

        /// <summary>
        /// For event-based codes this sums the per-day CalcTimePeriod of the records with that
        /// code. For absence codes it adds the norm of each day whose absence has the code and
        /// whose type has ToWorkTime set. For example, three such absence days with 8:00 norms give
        /// 24:00.
        /// </summary>
        public TimeSpan GetAttendanceSumCalcTimePeriod(string attsym)
        {
            TaAttendancePeriod attobj =
                AttendanceTypesList.FirstOrDefault(att => att.Code == attsym);
            if (attobj == null) return TimeSpan.Zero;
            if (attobj.BeginEventId != -1)
            {
                return
                    WorkDaysEventsAssigneDictionary.Keys.Select(
                        day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym)).Aggregate
                        (TimeSpan.Zero,
                         (current, daywithAttendance) =>
                         current + (daywithAttendance != null ? daywithAttendance.CalcTimePeriod : TimeSpan.Zero));
            }
            var dlist = new List<TaWorkDay>();
            foreach (TaWorkDay item in WorkDaysEventsAssigneDictionary.Keys.Where(item => item.Absence != null))
            {
                if (item.Absence.AttendanceType.Code == attobj.Code)
                {
                    dlist.Add(item);
                }
            }
            TimeSpan t = TimeSpan.Zero;
            if (dlist.Any())
            {
                foreach (TaWorkDay day in dlist)
                {
                    if (day.Absence.AttendanceType.ToWorkTime) t += day.WorkDayDef.WorkHoursNorm;
                }
            }
            return t;
        }

        /// <summary>
        /// Uses the same split as the code-based CalcTimePeriod version, but here absence days add
        /// their norm whether or not ToWorkTime is set.
        /// </summary>
        public TimeSpan GetAttendanceSumTimePeriod(TaAttendancePeriod attype)
        {
            if (attype.BeginEventId != -1)
            {
                return
                    WorkDaysEventsAssigneDictionary.Keys.Select(day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType == attype)).Aggregate
                        (TimeSpan.Zero,
                         (current, daywithAttendance) => current + (daywithAttendance != null ? daywithAttendance.TimePeriod : TimeSpan.Zero));
            }
            var dlist = new List<TaWorkDay>();
            foreach (TaWorkDay item in WorkDaysEventsAssigneDictionary.Keys.Where(item => item.Absence != null))
            {
                if (item.Absence.AttendanceType.Code == attype.Code)
                {
                    dlist.Add(item);
                }
            }
            TimeSpan t = TimeSpan.Zero;
            if (dlist.Any())
            {
                foreach (TaWorkDay day in dlist)
                {
                    t += day.WorkDayDef.WorkHoursNorm;
                }
            }
            return t;
        }


        /// <summary>
        /// Sums the untrimmed early-exit time of every day.
        /// </summary>
        public TimeSpan GetEarlierExits()
        {
            return
                WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                               (current, day) => current + (day.DaySums.EarlierExits));
        }

        /// <summary>
        /// Sums the untrimmed delay time of every day.
        /// </summary>
        public TimeSpan GetDelays()
        {
            return
                WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                               (current, day) => current + (day.DaySums.Delays));
        }

        /// <summary>
        /// True as soon as any day has a Delay object, whatever its length.
        /// </summary>
        public bool DoesItHaveAnyDelays()
        {
            TaWorkDay tas =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(wrkday => wrkday.Delay != null);
            return tas != null;
        }

        /// <summary>
        /// Seconds are trimmed once, from the period total, while the per-date version below trims
        /// each day on its own.
        /// </summary>
        public TimeSpan GetNightTime()
        {
            return SecondsTrimmer.TrimSeconds(WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero, (current, day) => current + (day.DaySums.NightHours)));
        }

        public TimeSpan GetNightTimeForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(
                    d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;
            return SecondsTrimmer.TrimSeconds(day.DaySums.NightHours);
        }

        /// <summary>
        /// Counts absence records with the given type code, not distinct days, so two absences on
        /// one date count twice. Throws if Absences is null.
        /// </summary>
        public int GetHowManyAbsenceDays(string absssym)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }
            var abss = WorkPeriod.Absences.Select(a => a.AttendanceType.Code == absssym).ToList();
            if (abss == null) return 0;
            int count = 0;
            foreach (bool b in abss) if (b) count++;
            return count;
        }

        /// <summary>
        /// Counts every absence record that falls on the date, whatever its type.
        /// </summary>
        public int GetHowManyAbsencesOnDate(DateTime date)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }
            var abss = WorkPeriod.Absences.Select(a => a.AbsenceDate.Date == date.Date).ToList();
            if (abss == null) return 0;
            int count = 0;
            foreach (bool b in abss) if (b) count++;
            return count;
        }

        /// <summary>
        /// The first absence on the date supplies the name. Without one, the day's presence or
        /// registration status is returned instead.
        /// </summary>
        public string GetAbsenceNameForDate(DateTime date)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return GetPresenceOrRegistrationStatus(date);
            }
            TAAbsence absence = WorkPeriod.Absences.FirstOrDefault(a => a.AbsenceDate.Date == date.Date);
            if (absence == null) return GetPresenceOrRegistrationStatus(date);
            return absence.AttendanceType.Name;
        }

        /// <summary>
        /// FirstOrDefault on pairs gives a pair with a null key and a null value when no day
        /// matches. So the result is true whenever a day with that date exists, even when its list
        /// is empty.
        /// </summary>
        public bool HasHistoryForADay(DateTime ctlDate)
        {
            KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> dayd =
                WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == ctlDate.Date);
            if (dayd.Key == null && dayd.Value == null) return false;
            return true;
        }

        /// <summary>
        /// Also needs a non-empty item list. Absence days emptied by
        /// DeleteDetailRowsWhenOverridenByAbsence therefore report false.
        /// </summary>
        public bool HasRegistrationForADay(DateTime ctlDate)
        {
            KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> dayd =
                WorkDaysEventsAssigneDictionary.FirstOrDefault(a => a.Key.WorkDayDef.WorkDayDate.Date == ctlDate.Date);
            if (dayd.Key == null && dayd.Value == null) return false;
            if (dayd.Value == null || dayd.Value.Count == 0) return false;
            return true;
        }

        /// <summary>
        /// No day for the date gives the holiday name or an empty string; Holidays must not be
        /// null. A day with items is "Present". Only exactly three standard errors give the
        /// type-specific text; any other count, or no list (a day off gets none), gives "No Registration".
        /// </summary>
        private string GetPresenceOrRegistrationStatus(DateTime date)
        {
            KeyValuePair<TaWorkDay, List<TaAttendancePeriodItem>> dayd =
                WorkDaysEventsAssigneDictionary.FirstOrDefault(
                    a => a.Key.WorkDayDef.WorkDayDate.Date == date.Date);
            // A pair with a null key and null value is the default returned when no day has this
            // date.
            if (dayd.Key == null && dayd.Value == null)
            {
                if (WorkPeriod.Holidays.Count > 0)
                {
                    TaHoliday h =
                        WorkPeriod.Holidays.FirstOrDefault(h1 => h1.HolidayDate.Date == date.Date);
                    if (h != null) return h.HolidayName;
                }
                return string.Empty;
            }
            if (dayd.Value.Count > 0)
                return "Present";
            if (dayd.Key.ListStandardErrors != null && dayd.Key.ListStandardErrors.Count == 3)
            {
                if (dayd.Key.WorkDayDef.WorkDayType == TaWorkDayType.AdditionalWorkDay) return "AdditionalNoRegistration";
                return "NoRegistration";
            }
            return "No Registration";
        }

        /// <summary>
        /// Returns only 0 or 1: whether an absence with this code exists on the date, not how many.
        /// </summary>
        public int GetHowManyAbsencesOnDate(string absCode, DateTime aDate)
        {
            if (!WorkPeriod.Absences.Any())
            {
                return 0;
            }
            TAAbsence abs =
                WorkPeriod.Absences.FirstOrDefault(a => (a.AttendanceType.Code == absCode) && (a.AbsenceDate.Date.Equals(aDate.Date)));
            return abs == null ? 0 : 1;
        }


        /// <summary>
        /// Sums the untrimmed part of Sunday and holiday time that counts toward work time. The
        /// per-date getter trims seconds.
        /// </summary>
        public TimeSpan GetSunAndHolidays()
        {

            return
                WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                               (current, day) =>
                                                               current +
                                                               (day.DaySums.SunAndHolidaysToWorkTime));
        }

        public TimeSpan GetSundayAndHolidaysForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;
            return SecondsTrimmer.TrimSeconds(day.DaySums.SunAndHolidaysToWorkTime);
        }

        /// <summary>
        /// Sums the untrimmed Sunday and holiday total across all days.
        /// </summary>
        public TimeSpan GetSunAndHolidaysTotal()
        {

            return
                WorkDaysEventsAssigneDictionary.Keys.Aggregate(TimeSpan.Zero,
                                                               (current, day) =>
                                                               current +
                                                               (day.DaySums.SunAndHolidaysTotal));
        }

        public TimeSpan GetSundaysAndHolidaysTotalForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;
            return SecondsTrimmer.TrimSeconds(day.DaySums.SunAndHolidaysTotal);
        }


        /// <summary>
        /// Reads the record built by CalculateGlobalResultSumRecord, untrimmed, while the per-date
        /// values are trimmed.
        /// </summary>
        public TimeSpan GetCalcTimePeriod()
        {
            return WorkPeriod.GlobalSumRecord.CalcTimePeriod;
        }

        public TimeSpan GetCalcTimePeriodForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;
            return SecondsTrimmer.TrimSeconds(day.DaySums.CalcTimePeriod);
        }

        public TimeSpan GetTimePeriodForDate(DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;
            return SecondsTrimmer.TrimSeconds(day.DaySums.TimePeriod);
        }


        public TimeSpan GetTimePeriod()
        {
            return WorkPeriod.GlobalSumRecord.TimePeriod;
        }

        /// <summary>
        /// A null WorkPeriod gives zero, but GlobalSumRecord itself is not checked.
        /// </summary>
        public TimeSpan GetCalendarTime()
        {
            if (WorkPeriod == null) return TimeSpan.Zero;
            return WorkPeriod.GlobalSumRecord.CalendarTimePeriod;
        }

        /// <summary>
        /// Matches by code across all days. Absence days have empty AttendancesSums, so absence
        /// codes add nothing here, unlike the overload that takes a TaAttendancePeriod.
        /// </summary>
        public TimeSpan GetAttendanceSumTimePeriod(string attsym)
        {
            return
                WorkDaysEventsAssigneDictionary.Keys.Select(
                    day => day.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym)).Aggregate
                    (TimeSpan.Zero,
                     (current, daywithAttendance) =>
                     current + (daywithAttendance != null ? daywithAttendance.TimePeriod : TimeSpan.Zero));
        }

        /// <summary>
        /// Returns zero when no day has the date, when the date is an absence day, or when the day
        /// has no record with the code.
        /// </summary>
        public TimeSpan GetAttendanceSumTimePeriodForDate(string attsym, DateTime aDate)
        {
            TaWorkDay day =
                WorkDaysEventsAssigneDictionary.Keys.FirstOrDefault(
                    d => d.WorkDayDef.WorkDayDate.Date == aDate.Date);
            if (day == null) return TimeSpan.Zero;

            var attres = day.AttendancesSums.FirstOrDefault(att => att.AttendanceType.Code == attsym);
            if (attres == null) return TimeSpan.Zero;
            return attres.TimePeriod;
        }


        /// <summary>
        /// Counts TaMissingExit errors across all days. Every day's ListStandardErrors must be
        /// non-null, because Any is called on it directly.
        /// </summary>
        public int GetHowManyMissingExits()
        {
            var errorsList = new List<TaError>();
            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors.Any())
                {
                    var miserrors = new List<TaError>();
                    foreach (TaError wderr in day.ListStandardErrors)
                    {
                        if (wderr.ErrorCode == TaErrorCode.TaMissingExit)
                        {
                            miserrors.Add(wderr);
                        }

                    }
                    if (miserrors.Any())
                    {
                        errorsList.AddRange(miserrors);
                    }
                }
            }
            return errorsList.Count();
        }

        /// <summary>
        /// Counts TaMissingEntry errors across all days, with the same non-null requirement on
        /// ListStandardErrors.
        /// </summary>
        public int GetHowManyMissingEntries()
        {
            var errorsList = new List<TaError>();
            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors.Any())
                {
                    var miserrors = new List<TaError>();
                    foreach (TaError wderr in day.ListStandardErrors) 
                    {
                        if (wderr.ErrorCode == TaErrorCode.TaMissingEntry)
                        {
                            miserrors.Add(wderr);
                        }

                    }
                    if (miserrors.Any())
                    {
                        errorsList.AddRange(miserrors);
                    }
                }
            }
            return errorsList.Count();
        }


        /// <summary>
        /// Counts max-constraint warnings whose attendance period code matches. Days whose
        /// constraint list is null or empty are skipped.
        /// </summary>
        public int GetHowManyMaxAttendanceConstraintsWarningForAttendanceType(string code)
        {
            var errorsList = new List<TaConstraint>();
            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListMaxConstraints != null && day.ListMaxConstraints.Any())
                {
                    var miserrors = new List<TaConstraint>();
                    foreach (TaConstraint wderr in day.ListMaxConstraints)
                    {
                        if (wderr.ErrorCode == TaErrorCode.TaMaxConstraintWarning)
                        {
                            if (wderr.AttendancePeriod.Code == code) miserrors.Add(wderr);
                        }

                    }
                    if (miserrors.Any())
                    {
                        errorsList.AddRange(miserrors);
                    }
                }
            }
            return errorsList.Count();
        }

        /// <summary>
        /// id is a zero-based index into the matching warnings, gathered in day order. For example,
        /// with two matches an id of 2 returns an empty string, while a negative id makes the
        /// indexer throw.
        /// </summary>
        public string GetMaxConstraintAttName(int id, string code)
        {
            var errorsList = new List<TaConstraint>();
            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListMaxConstraints != null && day.ListMaxConstraints.Any())
                {
                    var miserrors = new List<TaConstraint>();
                    foreach (TaConstraint wderr in day.ListMaxConstraints)
                    {
                        if (wderr.ErrorCode == TaErrorCode.TaMaxConstraintWarning)
                        {
                            if (wderr.AttendancePeriod.Code == code) miserrors.Add(wderr);
                        }

                    }
                    if (miserrors.Any())
                    {
                        errorsList.AddRange(miserrors);
                    }
                }
            }
            if (id >= errorsList.Count()) return string.Empty;
            return errorsList[id].AttendancePeriod.Name;
        }

        /// <summary>
        /// A day with a delay or an early exit adds its start date. Registrations on a day off add
        /// each error's InDateTime date, but only when that date is not already in the list.
        /// </summary>
        public IList<DateTime> GetWarningDates()
        {
            var warnDates = new List<DateTime>();

            if (WorkDaysEventsAssigneDictionary == null) return warnDates;

            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.Delay != null || day.EarlyExit != null)
                {
                    warnDates.Add(day.StartDateTime.Date);
                    
                }
                if (day.RegistrationsOnDayOff != null && day.RegistrationsOnDayOff.Any())
                {
                    foreach (TaError err in day.RegistrationsOnDayOff)
                    {
                        if (!warnDates.Contains(err.InDateTime.Date)) warnDates.Add(err.InDateTime.Date);
                    }
                }
            }
            return warnDates;
        }

        /// <summary>
        /// Only days of type WorkDay that have standard errors add their start date.
        /// AdditionalWorkDay and DayOff days never appear, even when they have errors.
        /// </summary>
        public IList<DateTime> GetErrorDates()
        {
            var errDates = new List<DateTime>();

            if (WorkDaysEventsAssigneDictionary == null) return errDates;

            foreach (TaWorkDay day in WorkDaysEventsAssigneDictionary.Keys)
            {
                if (day.ListStandardErrors != null && day.ListStandardErrors.Any())
                {
                    if (day.WorkDayDef.WorkDayType == TaWorkDayType.WorkDay) errDates.Add(day.StartDateTime.Date);
                }
            }
            return errDates;
        }
    }


}
