/*
 * Reads one employee's absences from EmployeeAbsences and returns them as TAAbsence objects. The
 * SQL narrows rows by year, and exact dates are checked in memory. Each kept row gets its
 * attendance type from a new AttendanceTypeDataLayer that shares this connection. The by-year
 * method builds the whole calendar year and hands it to the period query.
 */
using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerImpl;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
	public class AbsenceDataLayer:AbcDataLayer,IAbsenceDataLayer
  {
  	public override OleDbConnection DbCon { get; set; }
  	/// <summary>
  	/// Filters in SQL by the years from fromtime's to toTime's, then compares dates in memory and
  	/// ignores the time of day. A period may cross a year boundary.
  	/// </summary>
  	public System.Collections.Generic.List<TAAbsence> GetAbsencesForPeriod(int emplid, DateTime fromtime, DateTime toTime)
		{
			var ret = new System.Collections.Generic.List<TAAbsence>();
			using (var cmd = new OleDbCommand("SELECT AttendanceTypeId, AbsenceDate, Custom1 FROM EmployeeAbsences WHERE EmployeeID=? AND Year>=? AND Year<=?"))
			{
				cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = emplid;
				// OleDb parameters bind by position to the ? marks, so the order must match the
				// WHERE clause; the names play no part.
				cmd.Parameters.Add("@AYEAR", OleDbType.Integer).Value = (short)fromtime.Year;
				cmd.Parameters.Add("@AYEAR2", OleDbType.Integer).Value = (short)toTime.Year;
				cmd.Connection = DbCon;
				this.TryOpenConnection();
				using (OleDbDataReader dr = cmd.ExecuteReader())
				{
					while (dr != null && dr.Read())
					{
						var attendanceTypeId = short.Parse(dr["AttendanceTypeId"].ToString());
						var name = dr["Custom1"].ToString();
						// A null AbsenceDate becomes DateTime.MinValue, so the row is dropped
						// unless fromtime itself falls on that date.
						var absDate = dr["AbsenceDate"] is DBNull ? DateTime.MinValue : DateTime.Parse(dr["AbsenceDate"].ToString());
						if (absDate.Date >= fromtime.Date && absDate.Date <= toTime.Date)
						{
							// One extra query per kept row, on the same connection.
							var theType = new AttendanceTypeDataLayer() { DbCon = DbCon }.GetAttendanceType(attendanceTypeId);
							ret.Add(new TAAbsence { AbsenceDate = absDate, name = name, AttendanceType = theType });
						}
					}
				}
			}
			return ret;
		}

		public System.Collections.Generic.List<TAAbsence> GetEmployeeAbsencesByYear(int emplid, short year)
		{
			// For example, 2024 gives 1 January to 31 December 2024, both at midnight.
			var aFirstYearDay = new DateTime((int) year, 01, 01);
			var aLastYearDay = new DateTime((int)year, 12, 31);
			return GetAbsencesForPeriod(emplid,aFirstYearDay,aLastYearDay);
		}
  }
}
