/*
 * Declares reading and editing per-employee calendar corrections, each a TaCalendarWorkDayDef
 * keyed by calendar, employee and date. Reads cover a date range, a year, or a single day.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IEmployeeCalendarDaysDataLayer
    {
        List<TaCalendarWorkDayDef> GetEmployeeCorrections(int calendarId, int employeeid, DateTime fromDate, DateTime toDate, int calyear);

        /// <summary>
        /// The year is passed by ref, so the implementation can hand a different year back to the
        /// caller.
        /// </summary>
        List<TaCalendarWorkDayDef> GetEmployeeCorrections(int calendarId, int employeeid,ref int ayear);


        TaCalendarWorkDayDef GetEmployeeCorrectionForADay(int calendarId, int employeeid, DateTime aDate, int calyear);

        /// <summary>
        /// Takes the same parameters as the separate insert and update methods below, so callers
        /// can skip choosing between them.
        /// </summary>
        void InsertOrUpdateCorrection(int calendarID, int employeeID, DateTime editedDate,
                                      int daydefid, string custom1, DateTime datefrom, DateTime dateto);

        void InsertEmployeeCalendarCorrection(int calendarID, int employeeID, DateTime editedDate,
                                      int daydefId, string custom1, DateTime datefrom, DateTime dateto);

        void UpdateEmployeeCalendarCorrection(int calendarID, int employeeID, DateTime editedDate,
                                     int daydefId, string custom1, DateTime datefrom, DateTime dateto);

        /// <summary>
        /// Deletion needs only the calendar, employee and date, not the day definition.
        /// </summary>
        void DeleteCorrection(int calendarID, int employeeID, DateTime editedDate);
    }
}
