/*
 * Holds one day's time-and-attendance record for export: a date, codes for the day definition and
 * attendance type, and time totals kept as strings, so no parsing or formatting happens here. Each
 * property reads and writes only its own backing field, with no validation, and every string stays
 * null until it is set.
 */
using System;

namespace RCPDataExporter.DTO
{
    public class Item
    {
        private DateTime dateTime;
        private string dayDefinitionCode;
        private string attendaceTypeCode;
        private string totalTime;
        private string timeAccountedFor;
        private string sunAndHolidays;
        private string nightHours;
        private bool edited;
        private string flags;
        private string halfOvertimes;
        private string fullOvertimes;

        public DateTime DateTime { get { return dateTime; } set { dateTime = value; } }
        public string DayDefinitionCode { get { return dayDefinitionCode; } set { dayDefinitionCode = value; } }
        public string AttendanceTypeCode { get { return attendaceTypeCode; } set { attendaceTypeCode = value; } }
        public string TotalTime { get { return totalTime; } set { totalTime = value; } }
        public string TimeAccountedFor { get { return timeAccountedFor; } set { timeAccountedFor = value; } }
        public string SunAndHolidays { get { return sunAndHolidays; } set { sunAndHolidays = value; } }
        public string NightHours { get { return nightHours; } set { nightHours = value; } }
        public bool Edited { get { return edited; } set { edited = value; } }
        public string Flags { get { return flags; } set { flags = value; } }
        /// <summary>
        /// The two overtime properties use expression-bodied accessors but behave the same as the
        /// others.
        /// </summary>
        public string Half_Overtimes { get => halfOvertimes; set => halfOvertimes = value; }
        public string Full_Overtimes { get => fullOvertimes; set => fullOvertimes = value; }
    }
}
