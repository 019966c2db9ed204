/*
 * Bundles one work date with its TaWorkDayDef, a RACSEvent list and a TaAttendancePeriod list, all
 * supplied through the constructor.
 */
using System;
using System.Collections.Generic;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaWorkHistoryDay
    {
        private DateTime _workdate;
        private TaWorkDayDef _workdaydefinition;
        private List<RACSEvent> _dayEvents;
        private List<TaAttendancePeriod> _attendanceperiods;

        public TaWorkDayDef Workdaydefinition
        {
            get { return _workdaydefinition; }
            private set { _workdaydefinition = value; }
        }
        public List<RACSEvent> DayEvents
        {
            get { return _dayEvents; }
            private set { _dayEvents = value; }
        }
        public List<TaAttendancePeriod> Attendanceperiods
        {
            get { return _attendanceperiods; }
            private set { _attendanceperiods = value; }
        }
        /// <summary>
        /// Stores the given references directly, with no null checks or copies, so the lists stay
        /// shared with the caller and a change on either side is seen by both.
        /// </summary>
        public TaWorkHistoryDay(DateTime workdate, TaWorkDayDef workdaydefinition, List<RACSEvent> dayEvents, List<TaAttendancePeriod> attendanceperiods)
        {
            Workdate = workdate;
            Workdaydefinition = workdaydefinition;
            DayEvents = dayEvents;
            Attendanceperiods = attendanceperiods;
        }
        /// <summary>
        /// Only Workdate has a public setter, so it can change after construction while the other
        /// three references cannot be replaced.
        /// </summary>
        public DateTime Workdate { get { return _workdate; } set { _workdate = value; } }
    }
}
