using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Data;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Holds, in memory, each calendar's holiday dates and answers holiday or weekend checks
    /// against them. There is at most one entry per calendar ID, because every add goes through
    /// FindCalendarHolidays first.
    /// </summary>
    public class HolidaysManager
    {
        private DateTime _startPeriod;
        private DateTime _endPeriod;
        List<CalendarHolidays> _calendarsHolidays;
        List<EmplCalendarMapping> _emplCalMaps;
        string _connectionstring;
        OleDbConnection _dbcon;

        public HolidaysManager(OleDbConnection dbcon)
        {
            _dbcon =  dbcon;
            _connectionstring = _dbcon.ConnectionString;
            _calendarsHolidays = new List<CalendarHolidays>();
            _emplCalMaps = new List<EmplCalendarMapping>();
        }

        /// <summary>
        /// Drops both the holiday lists and the employee mappings. A later IsHoliday then returns
        /// false for every calendar until the lists are filled again.
        /// </summary>
        public void Clear()
        {
            _calendarsHolidays.Clear();
            _emplCalMaps.Clear();
        }

        public int Count
        {
            get { return _calendarsHolidays.Count; }
        }

        public DateTime StartPeriod
        {
            get { return _startPeriod; }
            set { _startPeriod = value; }
        }

        public DateTime EndPeriod
        {
            get { return _endPeriod; }
            set { _endPeriod = value; }
        }

        /// <summary>
        /// When the connection is closed, its connection string is overwritten with the global one
        /// before opening. So a closed connection passed to the constructor opens against the
        /// global database, not its own string.
        /// </summary>
        private void TryOpenDBConnection()
        {
            if (_dbcon == null)
            {
                _dbcon = new OleDbConnection(Dratara.TimeAndAttendance.Data.Connection.ConnectionString);
            }

            if(_dbcon.State == ConnectionState.Closed)
            {
                _dbcon.ConnectionString = Dratara.TimeAndAttendance.Data.Connection.ConnectionString;
                _dbcon.Open();
            }
        }

        /// <summary>
        /// Rebuilds everything: clears first, so calendars loaded earlier by FillHolidays are
        /// discarded.
        /// </summary>
        public void FillHolidaysGlobal()
        {
            Clear();
            TryOpenDBConnection();

            //Remaping table
            EmplViewDataSet.EmployeesDataTable ecTbl = new EmplViewDataSet.EmployeesDataTable();
            EmplViewDataSet.GetEmployeesTableAdapter eccAdapter = new EmplViewDataSet.GetEmployeesTableAdapter(_dbcon);
            eccAdapter.FillBAsicEmplData(ecTbl);
            EmplCalendarMapping em = null;
            foreach (EmplViewDataSet.EmployeesRow row in ecTbl)
            {
                try
                {
                    em = new EmplCalendarMapping(row.EmployeeID, row.CalendarID);
                    AddEmploeeCalendarMapping(em);
                }
                catch
                {
                }
            }

            CalendarsDataSet.CalendarsDataTable ctbl = new CalendarsDataSet.CalendarsDataTable();
            CalendarsDataSet.GetCalendarsTableAdapter ccadapter = new CalendarsDataSet.GetCalendarsTableAdapter(_dbcon);
            ccadapter.Fill(ctbl);

            CalendarDaysDataSet ds = new CalendarDaysDataSet();
            // Constraints are off so the same CalendarDays table can be filled once per calendar
            // without key checks failing.
            ds.EnforceConstraints = false;
            foreach (CalendarsDataSet.CalendarsRow row in ctbl)
            {
                CalendarDaysDataSet.GetCalendarDaysTableAdapter cdcdtbla = new CalendarDaysDataSet.GetCalendarDaysTableAdapter(_dbcon);
                cdcdtbla.FillAllHolidaysForCalendar(ds.CalendarDays, row.CalendarID);
                List<HolidayDescription> holList = new List<HolidayDescription>();
                foreach (CalendarDaysDataSet.CalendarDaysRow cdRow in ds.CalendarDays)
                {
                    // The year comes from the calendar row and the month and day from each holiday
                    // row. A day that does not exist in that year, such as 29 February in 2023,
                    // is skipped.
                    if ((int)cdRow.Day > DateTime.DaysInMonth((int)row.Year, (int)cdRow.Month))
                        continue;
                    DateTime dt = new DateTime((int)row.Year, (int)cdRow.Month, (int)cdRow.Day);
                    holList.Add(new HolidayDescription(string.Empty, dt));
                }
                // Replaces any list already held for this calendar.
                AddCalendarHolidayList(row.CalendarID, holList);
            }

        }

        /// <summary>
        /// Determines all the holidays for a given calendar.
        /// These values are stored in an internal list of CalendarHolidays structs.
        /// </summary>
        /// <param name="calendarId"></param>
        public void FillHolidays(int calendarId, DateTime from, DateTime to)
        {
            _startPeriod = from;
            _endPeriod = to;
            TryOpenDBConnection();

            // A failed query also gives 0 here, so the calendar is registered with an empty list.
            int ccHolidays = CheckHowManyHolidaysExistForThisCalendar(calendarId, _dbcon);
            if (ccHolidays == 0)
            {
                // An empty list is still registered. This lets IsHoliday find the calendar and
                // apply the Sunday and Monday rules instead of returning false.
                AddCalendarHolidayList(calendarId, new List<HolidayDescription>());
                return;
            }

            List<HolidayDescription> holidaysList = new List<HolidayDescription>();
            // The range is inclusive at both ends and costs one query per day. For example, 1 to
            // 31 January makes 31 queries. Holidays are matched on month and day only, so they
            // recur every year and take the year of the day being checked.
            for (DateTime startDate = from; startDate <= to ; startDate = startDate.AddDays(1))
            {
                int found = this.CheckIfHolidaysExistsForThisCalendarAndDay(calendarId, startDate.Month, startDate.Day);
                if (found > 0)
                {
                    DateTime hDate = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                    holidaysList.Add(new HolidayDescription(string.Empty, hDate));
                }
            }

            AddCalendarHolidayList(calendarId, holidaysList);
        }

        /// <summary>
        /// Checks if the date given as input (a holiday) exists already within the list
        /// of holidays of this calendar, if not adds it to the list.
        /// </summary>
        /// <param name="calId"></param>
        /// <param name="dt"></param>
        public void AddCalendarHoliday(int calId, DateTime dt)
        {
            // A midnight time of day makes any time on dt match, so a date already listed is not
            // added twice.
            if (IsHoliday(calId, dt, new DateTime(2000, 1, 1, 0, 0, 0)) == true)
            {
                return;
            }

            CalendarHolidays crr = null;
            crr = FindCalendarHolidays(calId);
            if (crr == null)
            {
                crr = new CalendarHolidays(calId, new List<HolidayDescription>());
                _calendarsHolidays.Add(crr);
            }

            crr.HolidaysList.Add(new HolidayDescription(string.Empty, dt));
        }

        private void AddEmploeeCalendarMapping(EmplCalendarMapping eCalmap)
        {
            EmplCalendarMapping emp = FindEmployeeMapping(eCalmap.EmployeeID);
            if (emp == null)
            {
                _emplCalMaps.Add(eCalmap);
            }
        }

        /// <summary>
        /// Checks if the startdate given as input parameter is a holiday date
        /// for the remaping of the calendar corresponding to the employee
        /// </summary>
        /// <param name="calId"></param>
        /// <param name="startdate"></param>
        /// <param name="startHoliday"></param>
        /// <returns></returns>
        public bool IsHoliday(int calId, DateTime startdate, DateTime startHoliday)
        {
            //A special feature: All Sundays after the start hour are weekend
            bool isSundayWEWithAHour = false;
            // Example with startHoliday at 06:00: Sunday 07:00 gives true, Sunday 05:00 gives
            // false.
            if (startdate.DayOfWeek == DayOfWeek.Sunday)
            {
                if (startdate.TimeOfDay >= startHoliday.TimeOfDay)
                {
                    isSundayWEWithAHour = true;
                }
                else
                    isSundayWEWithAHour = false;

            }
            else if ((startdate.DayOfWeek == DayOfWeek.Monday ) && (startHoliday.TimeOfDay != TimeSpan.Zero))             //Check first Monday
            {
                if (startdate.TimeOfDay < startHoliday.TimeOfDay)
                {
                    isSundayWEWithAHour = true;    //This is a special case that should be treated as weekend
                }
                else
                    isSundayWEWithAHour = false;
            }

            bool isTheDayIsAHoliday = false;

            //Check if the date is in the holDate table
            CalendarHolidays cld = FindCalendarHolidays(calId);   //Check if this calendar has a list of holidays in the monthly table !!!!
            if (cld == null)
                return false;

            if (cld.HolidaysList.Count == 0)
            {
                isTheDayIsAHoliday = false;
            }
            else
            {
                HolidayDescription hdescr = cld.HolidaysList.Find(delegate(HolidayDescription hd)
                {
                    return (hd.HolidayDate.Date == startdate.Date);
                });

                // The date is not listed, so only the Sunday or Monday rule can still match.
                if (hdescr == null)
                    isTheDayIsAHoliday = false;
                else
                    isTheDayIsAHoliday = (startdate.TimeOfDay >= startHoliday.TimeOfDay);
            }

            return ((isSundayWEWithAHour == true) ? (isSundayWEWithAHour) : (isTheDayIsAHoliday));
        }

        /// <summary>
        /// This method checks if the given date is holiday, as stored in the database
        /// calendarDays table
        /// </summary>
        /// <param name="CalID"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        private int CheckIfHolidaysExistsForThisCalendarAndDay(int CalID, int month, int day)
        {
            try
            {
                SimpleQuestionsDataSet.GetQueriesTableAdapter cdAdapter = new SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon);
                // Month and day fit in a byte, since they are 1 to 12 and 1 to 31.
                return (int)cdAdapter.CheckIfTheHolidayExistsForThisCalendarIDAndDate(CalID, (byte)month, (byte)day);
            }
            catch
            { }
            return 0;
        }

        /// <summary>
        /// Adds a complete list of holiday dates to the given calendar.
        /// </summary>
        /// <param name="holidaysList"></param>
        public void AddCalendarHolidayList(int calID, List<HolidayDescription> holidaysList)
        {
            CalendarHolidays cc = FindCalendarHolidays(calID);
            if (cc == null)
            {
                cc = new CalendarHolidays(calID, holidaysList);
                _calendarsHolidays.Add(cc);
            }
            else
            {
                ModifyCalendarHolidays(calID, holidaysList);
            }
            
        }

        /// <summary>
        /// Replaces the whole list, or adds a new entry when the calendar is unknown.
        /// </summary>
        public void ModifyCalendarHolidays(int calID, List<HolidayDescription> holidaysList)
        {
            CalendarHolidays cc = FindCalendarHolidays(calID);
            if (cc != null)
            {
                cc.CalendarID = calID;
                cc.HolidaysList = holidaysList;
                
            }
            else
            {
                cc = new CalendarHolidays(calID, holidaysList);
                _calendarsHolidays.Add(cc);
            }

        }

        /// <summary>
        /// Returns the first entry with this ID, or null.
        /// </summary>
        public CalendarHolidays FindCalendarHolidays(int calID)
        {
            return _calendarsHolidays.Find(delegate(CalendarHolidays chol)
            {
                return chol.CalendarID == calID;
            });
        }

        public EmplCalendarMapping FindEmployeeMapping(int emplId)
        {
            return _emplCalMaps.Find(delegate(EmplCalendarMapping emplCal)
            {
                return emplCal.EmployeeID == emplId;
            });
        }

        public CalendarHolidays FindCalendarHolidayOnList(int calID)
        {
            return _calendarsHolidays.Find(delegate(CalendarHolidays chld)
            {
                return chld.CalendarID == calID;
            });
        }

        private int CheckHowManyHolidaysExistForThisCalendar(int calendarID, OleDbConnection con)
        {
            try
            {
                SimpleQuestionsDataSet.GetQueriesTableAdapter sqDataset = new SimpleQuestionsDataSet.GetQueriesTableAdapter(con);
                return (int)sqDataset.GetHowManyHolidaysExistForThisCalendar(calendarID);
            }
            catch
            { }

            return 0;
        }

    }
}
