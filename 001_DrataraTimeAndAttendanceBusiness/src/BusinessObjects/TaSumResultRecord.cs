/*
 * Holds one summary row of attendance results: an employee, a time range, a calendar, an optional
 * data-table index, an attendance type and a group of TimeSpan totals. It is a plain mutable
 * record: nothing here computes, derives or checks any value, so callers fill every property and
 * must keep them consistent themselves.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaSumResultRecord
    {
        /// <summary>
        /// Reference-typed fields such as employee and calendar stay null until a caller sets them.
        /// </summary>
        private TaEmployee employee;

        public TaEmployee Employee
        {
            get { return employee; }
            set { employee = value; }
        }
        /// <summary>
        /// FromTime and ToTime default to DateTime.MinValue, and nothing enforces that FromTime
        /// comes before ToTime.
        /// </summary>
        private DateTime fromTime;

        public DateTime FromTime
        {
            get { return fromTime; }
            set { fromTime = value; }
        }
        private DateTime toTime;

        public DateTime ToTime
        {
            get { return toTime; }
            set { toTime = value; }
        }
        private TaCalendar calendar;

        public TaCalendar Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }
        /// <summary>
        /// Unlike the other value fields, this one has an explicit "not set" state: it stays null
        /// until assigned, while an unset TimeSpan reads as TimeSpan.Zero.
        /// </summary>
        private int? dataTableIdx;

        public Nullable<int> DataTableIdx
        {
            get { return dataTableIdx; }
            set { dataTableIdx = value; }
        }
        private TaAttendancePeriod attendanceType;

        public TaAttendancePeriod AttendanceType
        {
            get { return attendanceType; }
            set { attendanceType = value; }
        }
        private TimeSpan calendarTimePeriod;

        public TimeSpan CalendarTimePeriod
        {
            get { return calendarTimePeriod; }
            set { calendarTimePeriod = value; }
        }

        /// <summary>
        /// CalendarTimePeriod, CalcTimePeriod and TimePeriod are stored independently; none is
        /// computed from another here, so changing one never updates the rest.
        /// </summary>
        private TimeSpan calcTimePeriod;

        public TimeSpan CalcTimePeriod
        {
            get { return calcTimePeriod; }
            set { calcTimePeriod = value; }
        }
        private TimeSpan timePeriod;

        public TimeSpan TimePeriod
        {
            get { return timePeriod; }
            set { timePeriod = value; }
        }
        private TimeSpan delays;

        public TimeSpan Delays
        {
            get { return delays; }
            set { delays = value; }
        }
        private TimeSpan earlierExits;

        public TimeSpan EarlierExits
        {
            get { return earlierExits; }
            set { earlierExits = value; }
        }
        /// <summary>
        /// The Total and ToWorkTime variants, like NightHours and NightHoursTotal, are separate
        /// fields with no link between them in this class.
        /// </summary>
        private TimeSpan sunAndHolidaysTotal;

        public TimeSpan SunAndHolidaysTotal
        {
            get { return sunAndHolidaysTotal; }
            set { sunAndHolidaysTotal = value; }
        }
        private TimeSpan sunAndHolidaysToWorkTime;

        public TimeSpan SunAndHolidaysToWorkTime
        {
            get { return sunAndHolidaysToWorkTime; }
            set { sunAndHolidaysToWorkTime = value; }
        }
        private TimeSpan nightHours;

        public TimeSpan NightHours
        {
            get { return nightHours; }
            set { nightHours = value; }
        }
        private TimeSpan nightHoursTotal;

        public TimeSpan NightHoursTotal
        {
            get { return nightHoursTotal; }
            set { nightHoursTotal = value; }
        }
        private TimeSpan overtime;

        public TimeSpan Overtime
        {
            get { return overtime; }
            set { overtime = value; }
        }
    }
}
