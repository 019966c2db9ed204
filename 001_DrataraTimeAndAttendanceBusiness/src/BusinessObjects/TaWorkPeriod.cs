using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// One employee's period handed to the calculation engine: the calendar (through the employee),
    /// the punches, absences, holidays and attendance types. The engine fills the sums.
    /// </summary>
    public class TaWorkPeriod
    {
        public TaEmployee Employee { get; set; }
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime { get; set; }
        public List<TaHoliday> Holidays { get; set; }
        public List<TaEvent> EventsList { get; set; }
        public List<TAAbsence> Absences { get; set; }
        public List<TaAttendancePeriod> AttendanceTypes { get; set; }
        public List<TaAttendanceTypesPair> AttendanceTypesPairs { get; set; }
        /// <summary>
        /// Sums per attendance type over the period, filled by the engine
        /// </summary>
        public List<TaSumResultRecord> AttendancesSums { get; set; }
        /// <summary>
        /// Sums over the whole period, filled by the engine
        /// </summary>
        public TaSumResultRecord GlobalSumRecord { get; set; }
    }
}
