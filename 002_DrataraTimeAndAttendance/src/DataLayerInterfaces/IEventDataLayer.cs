/*
 * Declares reading an employee's TaEvent list for a period, checking whether events exist for a
 * year or month, and checking for duplicates. It also covers updating, inserting (singly, by
 * fields or as a list) and deleting events by id.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IEventDataLayer
    {
        List<TaEvent> GetEventsForPeriod(TaEmployee employee, DateTime dateFrom, DateTime dateTo);

        bool AreThereEventsForYear(int year);

        bool AreThereEventsForYearAndMonth(int year, int month);

        /// <summary>
        /// Unlike the check below, this one takes no pass type.
        /// </summary>
        bool CheckDuplicateDeletedEvent(DateTime dateTime, int employeeId, int accessPointId);

        bool CheckDuplicateEvent(DateTime dateTime, int employeeId, int accessPointId, int passTypeId);

        /// <summary>
        /// Besides the new values, it takes a second date, employee id and control point id as
        /// trailing arguments.
        /// </summary>
        int UpdateEvent(DateTime dateTime, int employeeId, int accessPointId, int evtypeid, bool edited, bool deleted, DateTime evdate, int emplid, int  cpid);

        int InsertEvent(DateTime dateTime, int employeeId, int accessPointId, int evtypeid, bool edited, bool deleted);

        int InsertEvent(TaEvent theevt);

        /// <summary>
        /// Every insert variant returns an int.
        /// </summary>
        int InsertEvents(List<TaEvent> theevtList);

        void DeleteEvent(int evid);
    }
}
