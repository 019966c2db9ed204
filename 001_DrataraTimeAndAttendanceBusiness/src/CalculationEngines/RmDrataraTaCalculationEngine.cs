/*
 * Turns an employee's calendar work-day definitions into a dictionary of work days, each paired
 * with its own attendance item list, and hands the computation to one TaWorkHistory.
 * CalculateWorkResults stores the period and attendance types, builds that dictionary, and sets a
 * preceding work day from the first calendar entry. It then copies all of these into the history,
 * calls CalculateAll, and returns the history's dictionary. The history lives as long as the
 * engine, so each call overwrites what the previous call left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
    /// <summary>
    /// Calculation engine
    /// </summary>
    public class RmDrataraTaCalculationEngine : ICalculationEngine
    {
        /// <summary>
        /// Time & Attendance rounding options
        /// </summary>
        public enum RoundType
        {
            BeginUp,
            BeginDown,
            BeginDownExcl,
            EndUp,
            EndDown,
            EndDownExcl
        }

        /// <summary>
        /// Wraps an already validated definition in a new TaWorkDay, with its start time taken from
        /// DayDefinitionHelper.
        /// </summary>
        private static Func<TaCalendarWorkDayDef, TaWorkDay> ValidatedWorkDayDefinition =
                dayDefinitionValidated => new TaWorkDay
                {
                    WorkDayDef = dayDefinitionValidated,
                    StartDateTime = DayDefinitionHelper.GetStartDateTime(dayDefinitionValidated)
                };

        /// <summary>
        /// Passes the work day through unchanged.
        /// </summary>
        private static Func<TaWorkDay, TaWorkDay> ValidatedWorkDay = wkday => wkday;
        /// <summary>
        /// Each work day gets its own new empty list, so no two dictionary values share a list.
        /// </summary>
        private static Func<TaWorkDay, List<TaAttendancePeriodItem>> EventListAsign = wkday => new List<TaAttendancePeriodItem>();
        


        private TaWorkHistory _taWorkHistory;
        private TaWorkDay _workdayJustBefore;

        public TaWorkHistory WorkHistory()
        {
            return _taWorkHistory;
        }

        /// <summary>
        /// Calculation Engine Constructor
        /// </summary>
        public RmDrataraTaCalculationEngine()
        {
            _taWorkHistory = new TaWorkHistory();           
        }

        private List<TaAttendancePeriod> _attendanceTypesList;


        public List<TaAttendancePeriod> AttendanceTypesList
        {
            get { return _attendanceTypesList; }
            set { _attendanceTypesList = value; }
        }

        private TaWorkPeriod _workPeriod;


        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Generate list of work days with period objects
        /// </summary>
        public Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CalculateWorkResults(TaWorkPeriod wrkPeriod)
        {
            AttendanceTypesList = wrkPeriod.AttendanceTypes;
            WorkPeriod = wrkPeriod;

            // create list/dictionary of available work-days within work history
            var assignedWorkDaysDictionary = CreateListOfWorkdays(wrkPeriod.Employee.Calendar.CalendarDays);
            _taWorkHistory.WorkDaysEventsAssigneDictionary = assignedWorkDaysDictionary;

            // An empty calendar leaves no first entry, and the preceding work day becomes null.
            var firstWorkDayDefinition = wrkPeriod.Employee.Calendar.CalendarDays.Any() ? wrkPeriod.Employee.Calendar.CalendarDays[0] : null;


            if (firstWorkDayDefinition != null)
            {
                // The first definition is validated again and wrapped in a separate TaWorkDay
                // instance. That instance is not one of the dictionary keys.
                var dayDefinitionValidated = DayDefinitionHelper.ValidateDayDefinition(firstWorkDayDefinition);
                _workdayJustBefore = new TaWorkDay
                {
                    WorkDayDef = dayDefinitionValidated,
                    StartDateTime = DayDefinitionHelper.GetStartDateTime(dayDefinitionValidated)
                };
            }
            else
            {
                _workdayJustBefore = null;
            }
            _taWorkHistory.WorkDayJustBefore = _workdayJustBefore;
            _taWorkHistory.AttendanceTypesList = AttendanceTypesList;
            _taWorkHistory.WorkPeriod = wrkPeriod;
            // The history's dictionary, preceding day, types and period are all assigned before
            // CalculateAll. The returned dictionary is read back afterwards, so it is whatever
            // CalculateAll leaves in that property.
            _taWorkHistory.CalculateAll();
            return _taWorkHistory.WorkDaysEventsAssigneDictionary;
        }

        /// <summary>
        /// Create list of workdays from working pattern/day def template, validate and asign event list
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private Dictionary<TaWorkDay, List<TaAttendancePeriodItem>> CreateListOfWorkdays(IEnumerable<TaCalendarWorkDayDef> list)
        {
            if (list == null) throw new ArgumentNullException("list");
            // Each definition is validated, wrapped as a work day and used as a key, and an empty
            // item list is assigned as its value.
            return list.Select(DayDefinitionHelper.ValidateDayDefinition).Select(ValidatedWorkDayDefinition)
                .Select(ValidatedWorkDay).ToDictionary(wkday => wkday, EventListAsign);
        }
    }
}
