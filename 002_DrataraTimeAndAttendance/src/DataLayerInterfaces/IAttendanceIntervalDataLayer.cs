using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IAttendanceIntervalDataLayer
    {
        /// <summary>
        /// Gets a list of intervals by day def id defid
        /// </summary>
        /// <param name="daydefid">the ID of the day def. to retriev the the list for</param>
        /// <returns>A list of intervals</returns>
        List<TaAttendanceInterval> GetIntervalList(TaIntervalType intervaltype, int daydefid);

        /// <summary>
        /// Removes every interval of the given type from one day definition.
        /// </summary>
        void RemoveAllIntervals(TaIntervalType intervaltype, int daydefid);


        /// <summary>
        /// AddInterval
        /// </summary>
        /// <param name="attypeid">attendancetype id</param>
        /// <param name="begint">begining time - date - hour</param>
        /// <param name="endInt">ending time - date - hour</param>
        /// <param name="daydefid">the id of the day def. this interval is to be stored
        /// into</param>
        void AddInterval(TaIntervalType intervaltype, int attypeid,
                         DateTime begint, DateTime endInt, bool trim, int daydefid);
    }
}
