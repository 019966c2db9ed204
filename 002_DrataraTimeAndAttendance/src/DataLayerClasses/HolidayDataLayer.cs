using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// Holidays are the CalendarDays of a calendar whose day definition has DayType 2 (holiday);
    /// each is named after that day definition.
    /// </summary>
    public class HolidayDataLayer : IHolidaysDataLayer, IDataLayer
    {
        private const int HolidayDayType = 2;

        public IDbConnection DBCon { get; set; }

        /// <summary>
        /// Dates are built from the calendar's own year, so only days of that year can fall in the
        /// range; the range includes both end days.
        /// </summary>
        public List<TaHoliday> GetHolidaysForCalendar(int calid, DateTime fromDate, DateTime toDate)
        {
            var list = new List<TaHoliday>();
            var con = (OleDbConnection)DBCon;
            if (con.State != ConnectionState.Open)
                con.Open();
            int calyear;
            using (OleDbCommand cmd = new OleDbCommand("SELECT [Year] FROM Calendars WHERE CalendarID=?", con))
            {
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calid;
                object year = cmd.ExecuteScalar();
                if (year == null || year is DBNull)
                    return list;
                calyear = Convert.ToInt32(year);
            }
            using (OleDbCommand cmd = new OleDbCommand("SELECT CalendarDays.[Month] AS calmonth, CalendarDays.[Day] AS calday, DayDefinitions.Name AS holname " +
                "FROM CalendarDays, DayDefinitions WHERE CalendarDays.DayDefinitionID = DayDefinitions.DayDefinitionID " +
                "AND CalendarDays.CalendarID=? AND DayDefinitions.DayType=? ORDER BY CalendarDays.[Month], CalendarDays.[Day]", con))
            {
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calid;
                cmd.Parameters.Add("@DAYTYPE", OleDbType.Integer).Value = HolidayDayType;
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr != null && rdr.Read())
                    {
                        int month = Convert.ToInt32(rdr["calmonth"]), day = Convert.ToInt32(rdr["calday"]);
                        // A day that does not exist in the calendar's year, such as 29 February, is skipped.
                        if (day > DateTime.DaysInMonth(calyear, month))
                            continue;
                        var date = new DateTime(calyear, month, day);
                        if (date >= fromDate.Date && date <= toDate.Date)
                            list.Add(new TaHoliday { HolidayDate = date, HolidayName = rdr["holname"].ToString() });
                    }
                }
            }
            return list;
        }
    }
}
