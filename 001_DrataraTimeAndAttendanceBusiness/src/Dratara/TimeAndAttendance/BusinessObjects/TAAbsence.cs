/*
 * Holds one absence, made up of its date, the attendance period giving its reason and a user name,
 * and can write itself out as C# object-initializer text.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessObjects
{
	public class TAAbsence : IDumpableToCode
	{

		private DateTime _absenceDate;

		/// <summary>
		/// Дата на отсъствието
		/// </summary>
		public DateTime AbsenceDate
		{
			get { return _absenceDate; }
			set { _absenceDate = value; }
		}

		private TaAttendancePeriod _attendanceType;

		/// <summary>
		/// Информация за причината за отсъствие
		/// </summary>
		public TaAttendancePeriod AttendanceType
		{
			get { return _attendanceType; }
			set { _attendanceType = value; }
		}
		
		private string _name;

		/// <summary>
		/// Име на потребителя в системата
		/// </summary>
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		#region IDumpableToCode Members

		public string DumpToCode()
		{
			// Doubled braces give literal braces, and {3} is the quote character that wraps the
			// name, so abc prints as name = "abc". AttendanceType must be non-null, since its
			// DumpToCode is called.
			return string.Format("new  TAAbsence{{AbsenceDate={0}, AttendanceType={1}, name = {3}{2}{3}}}{4}",
				AbsenceDate.ToCSharpCode(),
				AttendanceType.DumpToCode(),
				name, '"', Environment.NewLine);
		}

		#endregion
	}
}
