/*
 * Loads a calendar and its days from the Calendars and CalendarDays tables and writes new
 * calendars back, all over the OleDb connection in DbCon. GetCalendarData reads the calendar row
 * and fetches the employee's day corrections through EmployeeCalendarDaysDataLayer. It then builds
 * one TaCalendarWorkDayDef per stored month and day inside the requested range, copying it from
 * DayDefinitionDataLayer unless a correction exists for that date. Holiday days are left out, and
 * corrections then replace any day with the same date. Days are stored only as month and day, with
 * the calendar's year supplying the rest on reading, and InsertCalendar writes a calendar's days
 * only after its own row is inserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;
using System.Linq;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// CalendarDataLayer class implements ICalendarDataLayer to support data operations for calendars and calendar days
    /// </summary>
    public class CalendarDataLayer : ICalendarDataLayer
    {
        /// <summary>
        /// Backing field for DbCon; the same connection is passed to the day-definition and
        /// correction data layers, so all queries share it.
        /// </summary>
        private OleDbConnection mDbCon;
        /// <summary>
        /// Database connection used by this data layer
        /// </summary>
        public OleDbConnection DbCon { get => mDbCon; set => mDbCon = value; }

        /// <summary>
        /// Opens DbCon only when it has a connection string and is not already open; it never
        /// closes it, so the connection stays open across calls.
        /// </summary>
        private void TryOpenConnection()
        {
            // An empty connection string skips opening entirely and leaves the connection in
            // whatever state it had.
            if (DbCon.ConnectionString == "")
                return;
            if (DbCon.State != ConnectionState.Open)
                DbCon.Open();
        }

        /// <summary>
        /// Returns calendar object for specified year and other parameters
        /// </summary>
        /// <param name="calendarId"></param>
        /// <param name="employeeid"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public TaCalendar GetCalendarData(int calendarId, int employeeid, DateTime fromDate, DateTime toDate)
        {
            // Stays null when no calendar has the id; the days section below is then skipped and
            // null is returned.
            TaCalendar cal = null;

            var query = "SELECT CalendarID, [Year] AS CalendarYear, Name, Custom1, Custom2 FROM  Calendars WHERE CalendarID=?";

            using (var cmd = new OleDbCommand(query))
            {
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
                cmd.Connection = DbCon;
                TryOpenConnection();
                // Initialised to 0 and only set when the calendar row is found, so the correction
                // lookup receives 0 when the id does not exist.
                int calyear = 0;
                string name;
                List<string> comments;
                using (var reader = cmd.ExecuteReader())
                    {
                    while (reader != null && reader.Read())
                    {
                        name = reader["Name"].ToString();
                        calyear = short.Parse(reader["CalendarYear"].ToString());
                        comments = new List<string> { reader["Custom1"].ToString(), reader["Custom2"].ToString() };
                        cal = new TaCalendar
                        {
                            CalendarId = calendarId,
                            CalendarName = name,
                            CalendarYear = calyear,
                            Comments = comments
                        };
                    }
                }

                //Getting employee's corrections in DayDefinitions in calendar - if any

                List<TaCalendarWorkDayDef> lstCorrections = new EmployeeCalendarDaysDataLayer()
                {
                    DbCon = DbCon
                }.GetEmployeeCorrections(calendarId, employeeid, fromDate, toDate, calyear);
                if (cal != null)
                {
                    List<TaCalendarWorkDayDef> calDays = new List<TaCalendarWorkDayDef>();
                    query = "SELECT CalendarID, CalendarDays.[Month] AS calmonth, CalendarDays.[Day] As calday, DayDefinitionID FROM CalendarDays WHERE  ((CalendarDays.CalendarID = ?) AND (CalendarDays.[Month]>=?) AND (CalendarDays.[Month]<=?)) ORDER By CalendarDays.[Month], CalendarDays.[Day]";
                    cmd.CommandText = query;
                    // Cleared and re-added because OleDb binds parameters by position and the
                    // second query has three placeholders.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
                    // Narrows the months to the calendar year: a range starting in an earlier year
                    // reads from month 1, and one ending in a later year reads to month 12.
                    // Example: a calendar for year Y queried from month 11 of Y-1 to month 3 of Y
                    // reads months 1 to 3.
                    cmd.Parameters.Add("@MONTHFROM", OleDbType.Integer).Value = fromDate.Year < calyear ? 1 : fromDate.Month;
                    cmd.Parameters.Add("@MONTHTO", OleDbType.Integer).Value = toDate.Year > calyear ? 12 : toDate.Month;
                    // Only an initial value; every row assigns it before use.
                    DateTime calDate = DateTime.Now;                   

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader != null && reader.Read())

                        {
                            // Month and day come back as text and are parsed; the year always
                            // comes from calyear.
                            int month = int.Parse(reader["calmonth"].ToString());
                            int day = int.Parse(reader["calday"].ToString());
                            // Uses the calendar's own year, so a range that crosses into another
                            // year only matches dates in calyear. A stored month/day that is
                            // invalid for that year, such as 29 Feb in a non-leap year, is skipped.
                            if (day > DateTime.DaysInMonth(calyear, month))
                                continue;
                            calDate = new DateTime(calyear, month,day);
                            // The month filter in SQL is coarse, so full dates are compared here;
                            // example: a range from the 10th to the 20th of one month keeps only
                            // those eleven days.
                            if (calDate >= fromDate.Date && calDate <= toDate.Date)
                            {
                                //checking corrections:
                                TaCalendarWorkDayDef foundDef = null;
                                // With no corrections list, each day comes from its day
                                // definition.
                                if (lstCorrections != null)
                                    foundDef = lstCorrections.Find(daydef => daydef.WorkDayDate == calDate.Date);
                                //adding corrections as a work day or regular day def
                                TaCalendarWorkDayDef calday;
                                if (foundDef != null)
                                {
                                    calday = foundDef;
                                }
                                else
                                {
                                    // Each uncorrected date in range runs one extra query for its
                                    // day definition on the same connection while this reader is
                                    // open; the fields are then copied into a dated
                                    // TaCalendarWorkDayDef.
                                    TaWorkDayDef daydef = new DayDefinitionDataLayer()
                                    {
                                        DbCon = DbCon
                                    }.GetDayDefinitionData(short.Parse(reader["DayDefinitionID"].ToString()));
                                    calday = new TaCalendarWorkDayDef
                                    {
                                        WorkDayDate = calDate,
                                        Breaks = daydef.Breaks,
                                        Code = daydef.Code,
                                        ColorCode = daydef.ColorCode,
                                        Comments = daydef.Comments,
                                        DayDefinitionId = daydef.DayDefinitionId,
                                        ListNormativeMaxConstraints = daydef.ListNormativeMaxConstraints,
                                        ListNormativeMinConstraints = daydef.ListNormativeMinConstraints,
                                        Name = daydef.Name,
                                        Overtimes = daydef.Overtimes,
                                        Shifts = daydef.Shifts,
                                        WorkDayType = daydef.WorkDayType,
                                        WorkingTimeType = daydef.WorkingTimeType,
                                        DayDefBegin = daydef.DayDefBegin,
                                        DayDefEnd = daydef.DayDefEnd,
                                        TimeForExit = daydef.TimeForExit,
                                        StartWork = daydef.StartWork,
                                        EndWork = daydef.EndWork,
                                        LaterExitTime = daydef.LaterExitTime,
                                        EarlierEntryTime = daydef.EarlierEntryTime,
                                        OvertimeCalcType = daydef.OvertimeCalcType,
                                        WorkHoursNorm = daydef.WorkHoursNorm,
                                        NightTimeBegin = daydef.NightTimeBegin,
                                        NightTimeEnd = daydef.NightTimeEnd,
                                        NumberOfShifts = daydef.NumberOfShifts,
                                        BegFirstShiftDate = daydef.BegFirstShiftDate,
                                        BegEndWorkHour = daydef.BegEndWorkHour,
                                        BeginWorkPrecisionEnabled = daydef.BeginWorkPrecisionEnabled,
                                        EndWorkPrecisionEnabled = daydef.EndWorkPrecisionEnabled,
                                        BeginWorkPresision = daydef.BeginWorkPresision,
                                        EndWorkPrecision = daydef.EndWorkPrecision,
                                        BeginWorkMargin = daydef.BeginWorkMargin,
                                        EndWorkMargin = daydef.EndWorkMargin,
                                        DelayAfterTime = daydef.DelayAfterTime,
                                        EarlierExitBeforeTime = daydef.EarlierExitBeforeTime,
                                        SunAndHolidayCountBegin = daydef.SunAndHolidayCountBegin,
                                        NightTimeAllwaysZero = daydef.NightTimeAllwaysZero

                                    };
                                }

                                // Holiday days are dropped here, whether they came from a day
                                // definition or a correction.
                                if (calday.WorkDayType != TaWorkDayType.Holiday)
                                    calDays.Add(calday);
                            }
                        }
                    }
                    //must remove calendar lines with same date - then insert corrections !
                    //employee calendar corrections represent employee - specific calendar line
                    if (lstCorrections != null && lstCorrections.Any())
                    {
                        // Runs after the holiday filter, so every correction ends up in the list,
                        // including holiday corrections dropped above.
                        ReplaceCalendarDaysWithCorrections(ref calDays, lstCorrections);
                    }
                    // Assigned even when empty, so a found calendar always gets a non-null
                    // CalendarDays.
                    cal.CalendarDays = calDays;
                }
            }
            return cal;
        }

        /// <summary>
        /// For each correction, removes every day with the same date and appends the correction, so
        /// each corrected date appears once; the final Sort relies on the default comparison of
        /// TaCalendarWorkDayDef to restore order.
        /// </summary>
        private void ReplaceCalendarDaysWithCorrections(ref List<TaCalendarWorkDayDef> calendardays, List<TaCalendarWorkDayDef> corrections)
        {
            if (corrections == null || !corrections.Any())
                return;
            foreach (var correctedDay in corrections)
            { 
                calendardays.RemoveAll(date => date.WorkDayDate.Date == correctedDay.WorkDayDate.Date);
                calendardays.Add(correctedDay);
            }
            calendardays.Sort();
        }


        /// <summary>
        /// Returns only calendar year, calendar Id and name if requested 
        /// </summary>
        /// <param name="calendarId"></param>
        /// <returns></returns>
        public TaCalendar GetCalendarDescription(int calendarId)
        {
            // Runs the same calendar query as GetCalendarData but loads no days, so CalendarDays
            // is left unset; null when no row matches.
            TaCalendar cal = null;

            var query = "SELECT CalendarID, [Year] AS CalendarYear, Name, Custom1, Custom2 FROM  Calendars WHERE CalendarID=?";

            using (var cmd = new OleDbCommand(query))
            {
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
                cmd.Connection = DbCon;
                TryOpenConnection();
                int calyear = 0;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var name = reader["Name"].ToString();
                        calyear = short.Parse(reader["CalendarYear"].ToString());
                        List<string> comments = new List<string> { reader["Custom1"].ToString(), reader["Custom2"].ToString() };
                        cal = new TaCalendar
                        {
                            CalendarId = calendarId,
                            CalendarName = name,
                            CalendarYear = calyear,
                            Comments = comments
                        };
                    }
                }        
            }
            return cal;
        }

        /// <summary>
        /// Inserts calendar object in database as a new calendar 
        /// </summary>
        /// <param name="taCalendar"></param>
        public void InsertCalendar(TaCalendar taCalendar)
        {
            // Days are written only when the calendar insert reports exactly one affected row.
            bool success = false;
            // CalendarId is written explicitly, so the caller supplies the id; Custom1 and Custom2
            // are not part of this insert, so Comments are not stored.
            using (OleDbCommand cmd = new OleDbCommand(
                      @"INSERT INTO Calendars(`CalendarId`, `Year`, `Name`)
                VALUES (?, ?, ?)"))
            {
                cmd.Connection = DbCon;
                //define prms and insert cal
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = taCalendar.CalendarId;
                cmd.Parameters.Add("@AYEAR", OleDbType.Integer).Value = taCalendar.CalendarYear;
                cmd.Parameters.Add("@ANAME", OleDbType.Char).Value = taCalendar.CalendarName;
               
                TryOpenConnection();
                    success = cmd.ExecuteNonQuery() == 1;
            }  
            if (success)
            {
                // Each day is a separate insert on the same connection; an exception partway
                // leaves the calendar row and earlier days already stored.
                foreach (TaCalendarWorkDayDef calday in taCalendar.CalendarDays)
                {
                    InsertCalendarDay(taCalendar.CalendarId, calday);
                }
            }
        }


        /// <summary>
        /// Stores only the month and day of WorkDayDate; GetCalendarData rebuilds the date with the
        /// calendar's year, so the day's own year is not kept.
        /// </summary>
        private void InsertCalendarDay(int calid, TaCalendarWorkDayDef calday)
        {
            using (OleDbCommand cmd = new OleDbCommand(
                      @"INSERT INTO CalendarDays(`CalendarId`, `Month`, `Day`, `DayDefinitionID`)
                VALUES (?, ?, ?, ?)"))
            {
                cmd.Connection = DbCon;
                //define prms and insert calendar day
                cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calid;
                cmd.Parameters.Add("@AMONTH", OleDbType.Integer).Value = calday.WorkDayDate.Month;
                cmd.Parameters.Add("@ADAY", OleDbType.Char).Value = calday.WorkDayDate.Day;
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Char).Value = calday.DayDefinitionId;

                TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
