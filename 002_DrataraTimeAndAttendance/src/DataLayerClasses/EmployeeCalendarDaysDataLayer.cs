/*
 * Reads and writes per-employee day overrides in EmployeeCalendarDays, where each row is keyed by
 * calendar, employee, month and day and stores no year. The readers turn month and day into a date
 * in a supplied or joined year. They fetch the base day definition through DayDefinitionDataLayer
 * on the same connection and copy its settings into a TaCalendarWorkDayDef, replacing begin and
 * end with the row's own hours when these are set. InsertOrUpdateCorrection probes with
 * GetEmployeeCorrectionForADay and then calls either the insert or the update. Every method opens
 * DbCon on demand and leaves it open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
	public class EmployeeCalendarDaysDataLayer : IEmployeeCalendarDaysDataLayer
	{
		/// <summary>
		/// Must be assigned before any call; it is also handed to each DayDefinitionDataLayer
		/// created while reading.
		/// </summary>
		public OleDbConnection DbCon { get; set; }
		/// <summary>
		/// Does nothing when the connection string is empty; otherwise it calls Open only when the
		/// state is not Open, so a connection left open by an earlier call is reused.
		/// </summary>
		private void TryOpenConnection()
		{
			if (DbCon.ConnectionString == "") return;
			if (DbCon.State != ConnectionState.Open) DbCon.Open();
		}
		/// <summary>
		/// Reads every row for the calendar and employee and filters in memory, placing each month
		/// and day in calyear. For example, a range from 20 December of one year to 10 January of
		/// the next, with calyear the later year, returns only the rows for 1 to 10 January.
		/// </summary>
		public System.Collections.Generic.List<TaCalendarWorkDayDef> GetEmployeeCorrections(int calendarId, int employeeid, DateTime fromDate, DateTime toDate,int calyear)
		{
			var ret = new System.Collections.Generic.List<TaCalendarWorkDayDef>();
			using (var cmd = new OleDbCommand("SELECT Month, Day, DayDefinitionId, Custom1, DayDefinitionBeginHour, DayDefinitionEndHour FROM EmployeeCalendarDays WHERE CalendarID=? AND EmployeeID=?"))
			{
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeid;
				cmd.Connection = DbCon;
				TryOpenConnection();
				using (OleDbDataReader dr = cmd.ExecuteReader())
				{
					while (dr != null && dr.Read())
					{
						// Month and day are parsed from text, so a null or non-numeric value
						// throws.
						var day = short.Parse(dr["Day"].ToString());
						var month = short.Parse(dr["Month"].ToString());
						var begtime = dr["DayDefinitionBeginHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionBeginHour"].ToString());
						// Any stored hour before 1970 is treated the same as a null.
						if (begtime < new DateTime(1970, 1, 1)) begtime = DateTime.MinValue;
						var endtime = dr["DayDefinitionEndHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionEndHour"].ToString());
						if (endtime < new DateTime(1970, 1, 1)) endtime = DateTime.MinValue;

						// A stored 29 February is skipped for a non-leap calyear. Throws if the
						// month or day is out of range.
						if (month == 2 && day == 29 && !DateTime.IsLeapYear(calyear)) continue;
						var mydate = new DateTime(calyear,month, day);
						// mydate is always at midnight. So a toDate at midnight still includes its
						// own day, while a fromDate at 08:00 excludes its own day.
						if (mydate >= fromDate && mydate <= toDate)
						{
							var daydefid = short.Parse(dr["DayDefinitionId"].ToString());
							// One extra query per matching row, run on the same connection while
							// this reader is still open.
							var theDef = new DayDefinitionDataLayer() { DbCon = DbCon }.GetDayDefinitionData(daydefid);
							// Here a row's own hour replaces the definition's only when it is
							// later than 1 January 2001. An hour stored in, say, 1999 falls back
							// to theDef.DayDefBegin or DayDefEnd, while the other two readers
							// accept any hour that survives the 1970 check.
							var calWorkdayDef = new TaCalendarWorkDayDef
							{
									WorkDayDate = mydate,
									//Add every static data just to be on the safe side

									Breaks = theDef.Breaks,
									Code = theDef.Code,
									ColorCode = theDef.ColorCode,
									Comments = theDef.Comments,
									ListNormativeMaxConstraints = theDef.ListNormativeMaxConstraints,
									ListNormativeMinConstraints = theDef.ListNormativeMinConstraints,
									Name = theDef.Name,
									Overtimes = theDef.Overtimes,
									Shifts = theDef.Shifts,
									WorkDayType = theDef.WorkDayType,
									WorkingTimeType = theDef.WorkingTimeType,
									DayDefinitionId=theDef.DayDefinitionId,
									DayDefBegin=begtime>new DateTime(2001,1,1)?begtime:theDef.DayDefBegin,
									DayDefEnd= endtime > new DateTime(2001, 1, 1) ? endtime : theDef.DayDefEnd,
									TimeForExit = theDef.TimeForExit,
									StartWork = theDef.StartWork,
									EndWork = theDef.EndWork,
									LaterExitTime = theDef.LaterExitTime,
									SunAndHolidayCountBegin = theDef.SunAndHolidayCountBegin,
									EarlierEntryTime = theDef.EarlierEntryTime,

									OvertimeCalcType = theDef.OvertimeCalcType,
									WorkHoursNorm = theDef.WorkHoursNorm,
									NightTimeBegin = theDef.NightTimeBegin,
									NightTimeEnd = theDef.NightTimeEnd,
									NumberOfShifts = theDef.NumberOfShifts,

									BegFirstShiftDate = theDef.BegFirstShiftDate,
									BegEndWorkHour = theDef.BegEndWorkHour,

									BeginWorkPrecisionEnabled = theDef.BeginWorkPrecisionEnabled,
									EndWorkPrecisionEnabled = theDef.EndWorkPrecisionEnabled,

									BeginWorkPresision = theDef.BeginWorkPresision,
									EndWorkPrecision = theDef.EndWorkPrecision,

									BeginWorkMargin = theDef.BeginWorkMargin,
									EndWorkMargin = theDef.EndWorkMargin,
									DelayAfterTime = theDef.DelayAfterTime,
									EarlierExitBeforeTime = theDef.EarlierExitBeforeTime,
									NightTimeAllwaysZero = theDef.NightTimeAllwaysZero
							};
							ret.Add(calWorkdayDef);
						}
					}
				}
			}
			// Empty when the pair has no rows or none fall inside the range.
			return ret;
		}

		/// <summary>
		/// Takes the year from the joined Calendars row instead of from a caller's argument, and
		/// keeps every row of that year. ayear is overwritten for each row, so on return it holds
		/// the year of the last row read; it keeps the caller's value when no row comes back.
		/// </summary>
		public System.Collections.Generic.List<TaCalendarWorkDayDef> GetEmployeeCorrections(int calendarId, int employeeid,ref int ayear)
		{
			var ret = new System.Collections.Generic.List<TaCalendarWorkDayDef>();
			using (var cmd = new OleDbCommand("SELECT Month, Day, Calendars.Year as TheYear, DayDefinitionId, EmployeeCalendarDays.Custom1 As Custom1, DayDefinitionBeginHour, DayDefinitionEndHour FROM Calendars INNER JOIN EmployeeCalendarDays ON Calendars.CalendarID = EmployeeCalendarDays.CalendarID WHERE EmployeeCalendarDays.CalendarID=? AND EmployeeID=?"))
			{
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeid;
				cmd.Connection = DbCon;
				TryOpenConnection();
				using (OleDbDataReader dr = cmd.ExecuteReader())
				{
					while (dr != null && dr.Read())
					{
						var day = short.Parse(dr["Day"].ToString());
						var month = short.Parse(dr["Month"].ToString());
						var begtime = dr["DayDefinitionBeginHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionBeginHour"].ToString());
						if (begtime < new DateTime(1970, 1, 1)) begtime = DateTime.MinValue;
						var endtime = dr["DayDefinitionEndHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionEndHour"].ToString());
						if (endtime < new DateTime(1970, 1, 1)) endtime = DateTime.MinValue;
						// A missing calendar year falls back to the current year; the short result
						// widens to int.
						var year = dr["TheYear"] is DBNull ? DateTime.Now.Year : short.Parse(dr["TheYear"].ToString());
						ayear = year;
						// Same 29 February skip as above, but checked against the joined year.
						// ayear is already set even for a row skipped here.
						if (month == 2 && day == 29 && !DateTime.IsLeapYear(year)) continue;
						var mydate = new DateTime(year, month, day);
						var firstDateForCalendar = new DateTime(year, 1, 1);
						var lastDateForCalendar = new DateTime(year, 12, 31);
						// mydate is built from year, so this holds for every row that reaches it.
						if (mydate >= firstDateForCalendar && mydate <= lastDateForCalendar)
						{
							var daydefid = short.Parse(dr["DayDefinitionId"].ToString());
							var theDef = new DayDefinitionDataLayer() { DbCon = DbCon }.GetDayDefinitionData(daydefid);
							// Any hour left after the 1970 check replaces the definition's begin
							// or end here, unlike the 2001 threshold in the range reader.
							var calWorkdayDef = new TaCalendarWorkDayDef
							{
									WorkDayDate = mydate,
									//Add every static data just to be on the safe side

									Breaks = theDef.Breaks,
									Code = theDef.Code,
									ColorCode = theDef.ColorCode,
									Comments = theDef.Comments,
									ListNormativeMaxConstraints = theDef.ListNormativeMaxConstraints,
									ListNormativeMinConstraints = theDef.ListNormativeMinConstraints,
									Name = theDef.Name,
									Overtimes = theDef.Overtimes,
									Shifts = theDef.Shifts,
									WorkDayType = theDef.WorkDayType,
									WorkingTimeType = theDef.WorkingTimeType,
									DayDefinitionId = theDef.DayDefinitionId,
									DayDefBegin = begtime > DateTime.MinValue ? begtime : theDef.DayDefBegin,
									DayDefEnd = endtime > DateTime.MinValue ? endtime : theDef.DayDefEnd,
									TimeForExit = theDef.TimeForExit,
									StartWork = theDef.StartWork,
									EndWork = theDef.EndWork,
									LaterExitTime = theDef.LaterExitTime,
									SunAndHolidayCountBegin = theDef.SunAndHolidayCountBegin,
									EarlierEntryTime = theDef.EarlierEntryTime,

									OvertimeCalcType = theDef.OvertimeCalcType,
									WorkHoursNorm = theDef.WorkHoursNorm,
									NightTimeBegin = theDef.NightTimeBegin,
									NightTimeEnd = theDef.NightTimeEnd,
									NumberOfShifts = theDef.NumberOfShifts,

									BegFirstShiftDate = theDef.BegFirstShiftDate,
									BegEndWorkHour = theDef.BegEndWorkHour,

									BeginWorkPrecisionEnabled = theDef.BeginWorkPrecisionEnabled,
									EndWorkPrecisionEnabled = theDef.EndWorkPrecisionEnabled,

									BeginWorkPresision = theDef.BeginWorkPresision,
									EndWorkPrecision = theDef.EndWorkPrecision,

									BeginWorkMargin = theDef.BeginWorkMargin,
									EndWorkMargin = theDef.EndWorkMargin,
									DelayAfterTime = theDef.DelayAfterTime,
									EarlierExitBeforeTime = theDef.EarlierExitBeforeTime,
									NightTimeAllwaysZero = theDef.NightTimeAllwaysZero
							};
							ret.Add(calWorkdayDef);
						}
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Scans the same rows as the range reader and returns the first whose month and day,
		/// placed in calyear, equal aDate, or null when none does. DayDefinitionId and
		/// NightTimeAllwaysZero are not assigned in this result, so they keep
		/// TaCalendarWorkDayDef's defaults.
		/// </summary>
		public TaCalendarWorkDayDef GetEmployeeCorrectionForADay(int calendarId, int employeeid, DateTime aDate, int calyear)
		{
			using (var cmd = new OleDbCommand("SELECT Month, Day, DayDefinitionId, Custom1, DayDefinitionBeginHour, DayDefinitionEndHour FROM EmployeeCalendarDays WHERE CalendarID=? AND EmployeeID=?"))
			{
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarId;
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeid;
				cmd.Connection = DbCon;
				TryOpenConnection();
				using (OleDbDataReader dr = cmd.ExecuteReader())
				{
					while (dr != null && dr.Read())
					{
						var day = short.Parse(dr["Day"].ToString());
						var month = short.Parse(dr["Month"].ToString());
						var begtime = dr["DayDefinitionBeginHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionBeginHour"].ToString());
						if (begtime < new DateTime(1970, 1, 1)) begtime = DateTime.MinValue;
						var endtime = dr["DayDefinitionEndHour"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["DayDefinitionEndHour"].ToString());
						if (endtime < new DateTime(1970, 1, 1)) endtime = DateTime.MinValue;
						if (month == 2 && day == 29 && !DateTime.IsLeapYear(calyear)) continue;
						var mydate = new DateTime(calyear, month, day);
						// This is exact DateTime equality and mydate is always at midnight, so
						// aDate must be too. For example, 10 March at 09:30 never matches a 10
						// March row.
						if (mydate == aDate)
						{
							var daydefid = short.Parse(dr["DayDefinitionId"].ToString());
							var theDef = new DayDefinitionDataLayer() { DbCon = DbCon }.GetDayDefinitionData(daydefid);
							var calWorkdayDef = new TaCalendarWorkDayDef
							{
									WorkDayDate = mydate,
									//Add every static data just to be on the safe side

									Breaks = theDef.Breaks,
									Code = theDef.Code,
									ColorCode = theDef.ColorCode,
									Comments = theDef.Comments,
									ListNormativeMaxConstraints = theDef.ListNormativeMaxConstraints,
									ListNormativeMinConstraints = theDef.ListNormativeMinConstraints,
									Name = theDef.Name,
									Overtimes = theDef.Overtimes,
									Shifts = theDef.Shifts,
									WorkDayType = theDef.WorkDayType,
									WorkingTimeType = theDef.WorkingTimeType,
									DayDefBegin = begtime > DateTime.MinValue ? begtime : theDef.DayDefBegin,
									DayDefEnd = endtime > DateTime.MinValue ? endtime : theDef.DayDefEnd,
									TimeForExit = theDef.TimeForExit,
									StartWork = theDef.StartWork,
									EndWork = theDef.EndWork,
									LaterExitTime = theDef.LaterExitTime,
									SunAndHolidayCountBegin = theDef.SunAndHolidayCountBegin,
									EarlierEntryTime = theDef.EarlierEntryTime,

									OvertimeCalcType = theDef.OvertimeCalcType,
									WorkHoursNorm = theDef.WorkHoursNorm,
									NightTimeBegin = theDef.NightTimeBegin,
									NightTimeEnd = theDef.NightTimeEnd,
									NumberOfShifts = theDef.NumberOfShifts,

									BegFirstShiftDate = theDef.BegFirstShiftDate,
									BegEndWorkHour = theDef.BegEndWorkHour,

									BeginWorkPrecisionEnabled = theDef.BeginWorkPrecisionEnabled,
									EndWorkPrecisionEnabled = theDef.EndWorkPrecisionEnabled,

									BeginWorkPresision = theDef.BeginWorkPresision,
									EndWorkPrecision = theDef.EndWorkPrecision,

									BeginWorkMargin = theDef.BeginWorkMargin,
									EndWorkMargin = theDef.EndWorkMargin,
									DelayAfterTime = theDef.DelayAfterTime,
									EarlierExitBeforeTime = theDef.EarlierExitBeforeTime
							};
							return calWorkdayDef;
						}
					}
				}
			}
			// Also reached for a stored 29 February when calyear is not a leap year.
			return null;
		}

		/// <summary>
		/// Probes with the edited date's own year, so editedDate must carry no time of day for an
		/// existing row to be found and updated. datefrom and dateto are stored as the row's own
		/// begin and end hours.
		/// </summary>
		public void InsertOrUpdateCorrection(int calendarID, int employeeID, DateTime editedDate, int daydefId, string custom1,DateTime datefrom,DateTime dateto)
		{
			var cor = GetEmployeeCorrectionForADay(calendarID, employeeID, editedDate, editedDate.Year);
			if (cor == null)
			{
				InsertEmployeeCalendarCorrection(calendarID, employeeID,  editedDate,  daydefId,  custom1, datefrom, dateto);
			}
			else
			{
				UpdateEmployeeCalendarCorrection(calendarID, employeeID, editedDate, daydefId, custom1, datefrom, dateto);
			}
		}
		/// <summary>
		/// Matches rows by calendar, employee, month and day only. The year of editedDate is not
		/// stored, so the change applies to that day in whatever year the calendar is later read
		/// with. The parameters must follow the placeholders: four SET values, then the four keys.
		/// </summary>
		public void UpdateEmployeeCalendarCorrection(int calendarID,int employeeID,DateTime editedDate,int daydefId,string custom1,DateTime datefrom,DateTime dateto)
		{
			using (var cmd = new OleDbCommand("UPDATE EmployeeCalendarDays SET DayDefinitionId=?, Custom1 =?, DayDefinitionBeginHour=?, DayDefinitionEndHour=?" +
				"WHERE CalendarID=? AND EmployeeID=? AND Month=? AND Day=?"))
			{
				cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefId;
				cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = custom1;
				cmd.Parameters.Add("@DAYDEFBEG", OleDbType.Date).Value = datefrom;
				cmd.Parameters.Add("@DAYDEFEND", OleDbType.Date).Value = dateto;
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarID;
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeID;
				cmd.Parameters.Add("@THEMONTH", OleDbType.Integer).Value = editedDate.Month;
				cmd.Parameters.Add("@THEDAY", OleDbType.Integer).Value = editedDate.Day;
				cmd.Connection = DbCon;
				TryOpenConnection();
				cmd.ExecuteNonQuery();
				
			}
		}

		/// <summary>
		/// Adds a row without checking whether one already exists; the parameters follow the column
		/// list, whose order differs from the update's. With two rows for the same day, the
		/// single-day reader returns whichever the reader yields first.
		/// </summary>
		public void InsertEmployeeCalendarCorrection(int calendarID, int employeeID, DateTime editedDate, int daydefId, string custom1,DateTime datefrom,DateTime dateto)
		{
			using (var cmd = new OleDbCommand("INSERT INTO `EmployeeCalendarDays`(`EmployeeID`, `CalendarID`, `Month`, `Day`, `DayDefinitionId`, `Custom1`, `DayDefinitionBeginHour`, `DayDefinitionEndHour`) " +
				" VALUES (?, ?, ?, ?,?, ?, ?,?)"))
			{
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeID;
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarID;
				cmd.Parameters.Add("@THEMONTH", OleDbType.Integer).Value = editedDate.Month;
				cmd.Parameters.Add("@THEDAY", OleDbType.Integer).Value = editedDate.Day;
				cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefId;
				cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = custom1;
				cmd.Parameters.Add("@DAYDEFBEG", OleDbType.Date).Value = datefrom;
				cmd.Parameters.Add("@DAYDEFEND", OleDbType.Date).Value = dateto;
				cmd.Connection = DbCon;
				TryOpenConnection();
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Removes every row for that employee, calendar, month and day, whatever the year in
		/// editedDate. When no row matches, nothing changes and no error is raised.
		/// </summary>
		public void DeleteCorrection(int calendarID, int employeeID, DateTime editedDate)
		{
			using (var cmd = new OleDbCommand("DELETE FROM `EmployeeCalendarDays` WHERE `EmployeeID`=? AND `CalendarID`=? AND `Month`=? AND `Day`=? "))
			{
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeID;
				cmd.Parameters.Add("@CALID", OleDbType.Integer).Value = calendarID;
				cmd.Parameters.Add("@THEMONTH", OleDbType.Integer).Value = editedDate.Month;
				cmd.Parameters.Add("@THEDAY", OleDbType.Integer).Value = editedDate.Day;
				cmd.Connection = DbCon;
				TryOpenConnection();
				cmd.ExecuteNonQuery();
			}
		}
	}
}
