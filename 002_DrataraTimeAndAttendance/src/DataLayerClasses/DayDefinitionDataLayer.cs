/*
 * Loads and saves day definitions over an OleDb connection that callers assign through DbCon;
 * before their first command runs, the methods open it through TryOpenConnection. A read builds a
 * TaWorkDayDef from one DayDefinitions row and derives its work-hours norm. It then fills breaks,
 * overtimes and shifts through AttendanceIntervalDataLayer, and min/max limits through
 * AttendanceConstraintDataLayer, both handed the same connection. Writes are split into general,
 * option and rounding updates, each touching its own column set; the general insert and update
 * also rebuild the generated shifts. NULL columns read as DateTime.MinValue, 0 or false, and
 * DbValue maps MinValue back to NULL, so unset times survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// Reads and writes DayDefinitions rows and, through the interval and constraint layers, their
    /// DayDefinitionPeriods. DayType is stored as 0 work day, 1 additional work day, 2 holiday,
    /// 3 day off; WorkingTimeType as 0 fixed, 1 flexible, 2 shifted; both in the order of the
    /// business-object enums.
    /// </summary>
    public class DayDefinitionDataLayer : AbcDataLayer, IDayDefinitionDataLayer
    {
        /// <summary>DayDefinitionPeriods.Type of the min/max attendance constraints.</summary>
        private const int ConstraintPeriodType = 2;

        /// <summary>
        /// Column list shared by the SELECT in GetDayDefinitionData and by the 30-column INSERT for
        /// calendar definitions. That INSERT binds its parameters in exactly this order, so adding,
        /// removing or moving a column here means changing those parameters too.
        /// </summary>
        private const string DayDefColumns = "DayDefinitionID, Name, Code, Color, Custom1, Custom2, DayType, WorkingTimeType, " +
            "OvertimeCalcType, BeginWorkTime, EndWorkTime, UnlimitedWorkTimeDayNorm, BeginEndUnlimitedDay, EarlierEntryTime, " +
            "LaterExitTime, EarlyEndWorkTime, FinalBeginWorkTime, NightTimeBegin, NightTimeEnd, NightZeroOption, " +
            "BeginWorkPrecisionEnabled, EndWorkPrecisionEnabled, BeginWorkPrecision, EndWorkPrecision, BeginWorkMargin, " +
            "EndWorkMargin, EarliestEventStillInDef, LatestEventStillInDef, SunAndHolidayCountBegin, TimeForExit";

        /// <summary>
        /// Connection shared with the interval and constraint layers this class creates; the
        /// methods here reuse whatever connection was assigned rather than opening a new one.
        /// </summary>
        private OleDbConnection mDbCon;

        public override OleDbConnection DbCon
        {
            get { return mDbCon; }
            set { mDbCon = value; }
        }

        /// <summary>
        /// Reads a nullable date column: NULL comes back as DateTime.MinValue, which callers and
        /// DbValue treat as "no time set".
        /// </summary>
        private static DateTime DateOf(object value)
        {
            return value is DBNull || value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// NULL integer columns read as 0; MAX over an empty table and MIN with no matching row
        /// also land here and give 0.
        /// </summary>
        private static int IntOf(object value)
        {
            return value is DBNull || value == null ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// NULL flag columns read as false.
        /// </summary>
        private static bool BoolOf(object value)
        {
            return !(value is DBNull) && value != null && Convert.ToBoolean(value);
        }

        /// <summary>
        /// Reverse of DateOf for writes: a missing value or DateTime.MinValue becomes DB NULL, so
        /// an unset time read through DateOf is written back as NULL rather than as year 1.
        /// Non-nullable DateTime arguments convert implicitly to DateTime? and follow the same
        /// rule.
        /// </summary>
        private static object DbValue(DateTime? value)
        {
            return value.HasValue && value.Value != DateTime.MinValue ? (object)value.Value : DBNull.Value;
        }

        /// <summary>
        /// Returns null when no row has this id. The work-hours norm is the flexible norm when one
        /// is stored, otherwise the span from start to end of work.
        /// </summary>
        public TaWorkDayDef GetDayDefinitionData(int daydefid)
        {
            TaWorkDayDef def = null;
            // OleDb binds the ? placeholders by position, not by parameter name; the names given
            // to Add only label the parameters.
            using (OleDbCommand cmd = new OleDbCommand("SELECT " + DayDefColumns + " FROM DayDefinitions WHERE DayDefinitionID=?"))
            {
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    // Only the first matching row is used. With no row, def stays null and the
                    // method returns null before touching the period tables.
                    if (rdr != null && rdr.Read())
                    {
                        def = new TaWorkDayDef
                        {
                            DayDefinitionId = IntOf(rdr["DayDefinitionID"]),
                            Name = rdr["Name"].ToString(),
                            Code = rdr["Code"].ToString(),
                            ColorCode = IntOf(rdr["Color"]),
                            Comments = new List<string> { rdr["Custom1"].ToString(), rdr["Custom2"].ToString() },
                            WorkDayType = (TaWorkDayType)IntOf(rdr["DayType"]),
                            WorkingTimeType = (TaWorkingTimeType)IntOf(rdr["WorkingTimeType"]),
                            OvertimeCalcType = IntOf(rdr["OvertimeCalcType"]),
                            StartWork = DateOf(rdr["BeginWorkTime"]),
                            EndWork = DateOf(rdr["EndWorkTime"]),
                            BegEndWorkHour = DateOf(rdr["BeginEndUnlimitedDay"]),
                            EarlierEntryTime = DateOf(rdr["EarlierEntryTime"]),
                            LaterExitTime = DateOf(rdr["LaterExitTime"]),
                            EarlierExitBeforeTime = DateOf(rdr["EarlyEndWorkTime"]),
                            DelayAfterTime = DateOf(rdr["FinalBeginWorkTime"]),
                            NightTimeBegin = DateOf(rdr["NightTimeBegin"]),
                            NightTimeEnd = DateOf(rdr["NightTimeEnd"]),
                            NightTimeAllwaysZero = BoolOf(rdr["NightZeroOption"]),
                            BeginWorkPrecisionEnabled = BoolOf(rdr["BeginWorkPrecisionEnabled"]),
                            EndWorkPrecisionEnabled = BoolOf(rdr["EndWorkPrecisionEnabled"]),
                            BeginWorkPresision = IntOf(rdr["BeginWorkPrecision"]),
                            EndWorkPrecision = IntOf(rdr["EndWorkPrecision"]),
                            BeginWorkMargin = IntOf(rdr["BeginWorkMargin"]),
                            EndWorkMargin = IntOf(rdr["EndWorkMargin"]),
                            DayDefBegin = DateOf(rdr["EarliestEventStillInDef"]),
                            DayDefEnd = DateOf(rdr["LatestEventStillInDef"]),
                            SunAndHolidayCountBegin = DateOf(rdr["SunAndHolidayCountBegin"]),
                            TimeForExit = IntOf(rdr["TimeForExit"])
                        };
                        // The stored norm is a date whose time of day is the length, e.g. 08:30
                        // gives 8 h 30 min. Without it, fixed hours 07:00-15:00 give 15:00 - 07:00
                        // = 8 h.
                        DateTime norm = DateOf(rdr["UnlimitedWorkTimeDayNorm"]);
                        if (norm != DateTime.MinValue)
                            def.WorkHoursNorm = norm.TimeOfDay;
                        else if (def.StartWork != DateTime.MinValue && def.EndWork != DateTime.MinValue)
                            def.WorkHoursNorm = def.EndWork.TimeOfDay - def.StartWork.TimeOfDay;
                        if (def.WorkHoursNorm < TimeSpan.Zero) // a night shift, 22:00-06:00, ends the next day
                            def.WorkHoursNorm += TimeSpan.FromDays(1);
                    }
                }
            }
            if (def == null)
                return null;

            // The periods are read after the reader is closed, on the same connection.
            var intervals = new AttendanceIntervalDataLayer { DbCon = DbCon };
            def.Breaks = intervals.GetIntervalList(TaIntervalType.TaBreak, def.DayDefinitionId);
            def.Overtimes = intervals.GetIntervalList(TaIntervalType.TaOvertime, def.DayDefinitionId);
            def.Shifts = intervals.GetIntervalList(TaIntervalType.TaShift, def.DayDefinitionId);
            // Shifts are ordered by TaAttendanceInterval's own comparison before the first one is
            // taken for BegFirstShiftDate and for the fallback norm below.
            def.Shifts.Sort();
            def.NumberOfShifts = def.Shifts.Count;
            def.BegFirstShiftDate = def.Shifts.Count > 0 ? def.Shifts[0].BeginInterval : DateTime.MinValue;
            // Last fallback for the norm: with no stored norm and no usable start/end pair (or a
            // zero span), the first shift's length is used, e.g. 06:00-14:00 gives 8 h.
            if (def.WorkHoursNorm == TimeSpan.Zero && def.Shifts.Count > 0)
                def.WorkHoursNorm = def.Shifts[0].EndInterval - def.Shifts[0].BeginInterval;
            var constraints = new AttendanceConstraintDataLayer { DbCon = DbCon };
            // Min and max limits are read into separate lists; InsertConstraints writes them back
            // as one row per attendance type.
            def.ListNormativeMinConstraints = constraints.GetMinConstraintList(def.DayDefinitionId);
            def.ListNormativeMaxConstraints = constraints.GetMaxConstraintList(def.DayDefinitionId);
            return def;
        }

        /// <summary>
        /// Writes the ten general columns and then rebuilds the shifts. A definition that is not
        /// Shifted is passed shift count 0, so switching away from Shifted removes its old shifts.
        /// </summary>
        public void UpdateGeneralDayDefDescription(int daydefid, string newName, string newCode, int newColor, string newComment1,
                                                   string newComment2, int type, TaWorkingTimeType wktimetype, DateTime? startWork,
                                                   DateTime? endWork, DateTime? unlimitedWorkHourNorm, int shiftNo,
                                                   DateTime? firstShiftBeginHour)
        {
            using (OleDbCommand cmd = new OleDbCommand("UPDATE DayDefinitions SET Name=?, Code=?, Color=?, Custom1=?, Custom2=?, DayType=?, " +
                "WorkingTimeType=?, BeginWorkTime=?, EndWorkTime=?, UnlimitedWorkTimeDayNorm=? WHERE DayDefinitionID=?"))
            {
                // Parameter order must match the SET list, with the id bound last for the WHERE
                // clause.
                AddGeneralParameters(cmd, newName, newCode, newColor, newComment1, newComment2, type, wktimetype, startWork, endWork, unlimitedWorkHourNorm);
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
            UpdateShifts(daydefid, wktimetype == TaWorkingTimeType.Shifted ? shiftNo : 0, firstShiftBeginHour);
        }

        /// <summary>
        /// Returns the new id, taken as the current maximum plus one. For example, a highest stored
        /// id of 40 gives 41; an empty table gives 1, because MAX returns NULL and IntOf turns it
        /// into 0.
        /// </summary>
        public int InsertGeneralDayDefDescription(string newName, string newCode, int newColor, string newComment1,
                                                  string newComment2, int type, TaWorkingTimeType wktimetype,
                                                  DateTime? startWork, DateTime? endWork, DateTime? unlimitedWorkHourNorm,
                                                  int shiftNo, DateTime? firstShiftBeginHour)
        {
            int newId;
            using (OleDbCommand cmd = new OleDbCommand("SELECT MAX(DayDefinitionID) FROM DayDefinitions"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                object max = cmd.ExecuteScalar();
                newId = IntOf(max) + 1;
            }
            // DayDefinitionID is listed last, so the same AddGeneralParameters call used by the
            // UPDATE can be followed by the id and positional binding stays aligned.
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO DayDefinitions(Name, Code, Color, Custom1, Custom2, DayType, WorkingTimeType, " +
                "BeginWorkTime, EndWorkTime, UnlimitedWorkTimeDayNorm, DayDefinitionID) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)"))
            {
                AddGeneralParameters(cmd, newName, newCode, newColor, newComment1, newComment2, type, wktimetype, startWork, endWork, unlimitedWorkHourNorm);
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = newId;
                cmd.Connection = DbCon;
                // Runs on the connection opened before the MAX query.
                cmd.ExecuteNonQuery();
            }
            // A new definition has no shifts yet, so UpdateShifts is only needed when the type is
            // Shifted.
            if (wktimetype == TaWorkingTimeType.Shifted)
                UpdateShifts(newId, shiftNo, firstShiftBeginHour);
            return newId;
        }

        /// <summary>
        /// Binds the ten general values in the order Name, Code, Color, Custom1, Custom2, DayType,
        /// WorkingTimeType, BeginWorkTime, EndWorkTime, UnlimitedWorkTimeDayNorm, which both the
        /// UPDATE and INSERT texts follow. Null comments become NULL, and empty or MinValue times
        /// become NULL through DbValue.
        /// </summary>
        private static void AddGeneralParameters(OleDbCommand cmd, string name, string code, int color, string comment1, string comment2,
                                                 int type, TaWorkingTimeType wktimetype, DateTime? startWork, DateTime? endWork,
                                                 DateTime? norm)
        {
            cmd.Parameters.Add("@NAME", OleDbType.Char).Value = name;
            cmd.Parameters.Add("@CODE", OleDbType.Char).Value = code;
            cmd.Parameters.Add("@COLOR", OleDbType.Integer).Value = color;
            cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = (object)comment1 ?? DBNull.Value;
            cmd.Parameters.Add("@CUST2", OleDbType.Char).Value = (object)comment2 ?? DBNull.Value;
            cmd.Parameters.Add("@DAYTYPE", OleDbType.Integer).Value = type;
            cmd.Parameters.Add("@WKTYPE", OleDbType.Integer).Value = (int)wktimetype;
            cmd.Parameters.Add("@BEGWORK", OleDbType.Date).Value = DbValue(startWork);
            cmd.Parameters.Add("@ENDWORK", OleDbType.Date).Value = DbValue(endWork);
            cmd.Parameters.Add("@NORM", OleDbType.Date).Value = DbValue(norm);
        }

        /// <summary>
        /// The day is split into shiftNo equal shifts, the first beginning at firstshiftBegHour;
        /// for example 3 shifts from 06:00 give 06-14, 14-22 and 22-06. Each shift is booked on the
        /// first attendance type that counts to work time. A count below 1 or no begin hour only
        /// clears the shifts.
        /// </summary>
        public void UpdateShifts(int daydefid, int shiftNo, DateTime? firstshiftBegHour)
        {
            // Old shifts are removed first, so calling this twice with the same count does not
            // duplicate shifts.
            DeleteAllShifts(daydefid);
            if (shiftNo < 1 || !firstshiftBegHour.HasValue)
                return;
            int attTypeId;
            // Every shift gets the lowest AttendanceTypeID that counts toward work time. If no
            // type does, MIN gives NULL and the shifts are booked with type 0.
            using (OleDbCommand cmd = new OleDbCommand("SELECT MIN(AttendanceTypeID) FROM AttendanceTypes WHERE ToWorkTime=?"))
            {
                cmd.Parameters.Add("@TOWORK", OleDbType.Boolean).Value = true;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                attTypeId = IntOf(cmd.ExecuteScalar());
            }
            var intervals = new AttendanceIntervalDataLayer { DbCon = DbCon };
            // Whole minutes per shift, from integer division of the 1440 minutes in a day. 4
            // shifts give 360 minutes each, while 7 give 205, so seven shifts cover 1435 minutes.
            TimeSpan length = TimeSpan.FromMinutes(24 * 60 / shiftNo);
            DateTime begin = firstshiftBegHour.Value;
            // Each shift starts where the previous one ended. 4 shifts from 07:00 give 07-13,
            // 13-19, 19-01 and 01-07; the last two end on or lie in the following date, because
            // begin keeps its date part.
            for (int i = 0; i < shiftNo; i++, begin += length)
                intervals.AddInterval(TaIntervalType.TaShift, attTypeId, begin, begin + length, false, daydefid);
        }

        /// <summary>
        /// Writes the day boundaries, tolerance times, night period and overtime type. Each
        /// DateTime goes through DbValue, so DateTime.MinValue clears its column; parameter order
        /// follows the SET list with the id last.
        /// </summary>
        public void UpdateDayDefOptions(int daydefid, DateTime dayDefBegin, DateTime dayDefEnd, int dayDefEndOffset, int dayDefBegOffset,
                                        DateTime earlierStay, DateTime lateStay, DateTime sunAndHolidayCountBegin, DateTime delayCountedAfter,
                                        DateTime earlyDepartureCountedBefore, bool nightTimeZeroOpt, DateTime nightPeriodStartHour,
                                        DateTime nightPeriodEndHour, int ovttype)
        {
            using (OleDbCommand cmd = new OleDbCommand("UPDATE DayDefinitions SET EarliestEventStillInDef=?, LatestEventStillInDef=?, " +
                "EndUnlimitedDayOffset=?, BeginUnlimitedDayOffset=?, EarlierEntryTime=?, LaterExitTime=?, SunAndHolidayCountBegin=?, " +
                "FinalBeginWorkTime=?, EarlyEndWorkTime=?, NightZeroOption=?, NightTimeBegin=?, NightTimeEnd=?, OvertimeCalcType=? " +
                "WHERE DayDefinitionID=?"))
            {
                cmd.Parameters.Add("@DAYDEFBEG", OleDbType.Date).Value = DbValue(dayDefBegin);
                cmd.Parameters.Add("@DAYDEFEND", OleDbType.Date).Value = DbValue(dayDefEnd);
                cmd.Parameters.Add("@ENDOFFSET", OleDbType.Integer).Value = dayDefEndOffset;
                cmd.Parameters.Add("@BEGOFFSET", OleDbType.Integer).Value = dayDefBegOffset;
                cmd.Parameters.Add("@EARLIER", OleDbType.Date).Value = DbValue(earlierStay);
                cmd.Parameters.Add("@LATER", OleDbType.Date).Value = DbValue(lateStay);
                cmd.Parameters.Add("@SUNHOL", OleDbType.Date).Value = DbValue(sunAndHolidayCountBegin);
                cmd.Parameters.Add("@DELAY", OleDbType.Date).Value = DbValue(delayCountedAfter);
                cmd.Parameters.Add("@EARLYDEP", OleDbType.Date).Value = DbValue(earlyDepartureCountedBefore);
                cmd.Parameters.Add("@NIGHTZERO", OleDbType.Boolean).Value = nightTimeZeroOpt;
                cmd.Parameters.Add("@NIGHTBEG", OleDbType.Date).Value = DbValue(nightPeriodStartHour);
                cmd.Parameters.Add("@NIGHTEND", OleDbType.Date).Value = DbValue(nightPeriodEndHour);
                cmd.Parameters.Add("@OVTTYPE", OleDbType.Integer).Value = ovttype;
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Stores, for both begin and end of work, whether times are rounded, the rounding step and
        /// the margin. GetDayDefinitionData reads these back into the BeginWork/EndWork precision
        /// and margin properties.
        /// </summary>
        public void UpdateDayDefRoundingOptions(int daydefid, bool roundStart, int countStartEvery, int countStartTolerance,
                                                bool roundEnd, int countEndEvery, int countEndTolerance)
        {
            using (OleDbCommand cmd = new OleDbCommand("UPDATE DayDefinitions SET BeginWorkPrecisionEnabled=?, BeginWorkPrecision=?, " +
                "BeginWorkMargin=?, EndWorkPrecisionEnabled=?, EndWorkPrecision=?, EndWorkMargin=? WHERE DayDefinitionID=?"))
            {
                cmd.Parameters.Add("@BEGROUND", OleDbType.Boolean).Value = roundStart;
                cmd.Parameters.Add("@BEGEVERY", OleDbType.Integer).Value = countStartEvery;
                cmd.Parameters.Add("@BEGTOL", OleDbType.Integer).Value = countStartTolerance;
                cmd.Parameters.Add("@ENDROUND", OleDbType.Boolean).Value = roundEnd;
                cmd.Parameters.Add("@ENDEVERY", OleDbType.Integer).Value = countEndEvery;
                cmd.Parameters.Add("@ENDTOL", OleDbType.Integer).Value = countEndTolerance;
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes every day definition the calendar's days use and the database lacks, under its
        /// own id, with its breaks, overtimes, shifts and constraints; definitions already stored
        /// are left as they are.
        /// </summary>
        public void InsertDayDefinitionsFromEmployeeCalendar(TaCalendar taCalendar)
        {
            // A null calendar or a null day list does nothing.
            if (taCalendar == null || taCalendar.CalendarDays == null)
                return;
            // Opened once here; the insert commands and the interval and constraint layers below
            // are handed this connection.
            this.TryOpenConnection();
            // One entry per distinct DayDefinitionId; when several calendar days share an id, the
            // first day's definition is the one written.
            foreach (TaCalendarWorkDayDef d in taCalendar.CalendarDays.GroupBy(cd => cd.DayDefinitionId).Select(g => g.First()))
            {
                // An id already in DayDefinitions is skipped entirely, periods included, so a
                // stored definition is not overwritten or given extra periods.
                if (ExistsIntIdInTable(d.DayDefinitionId, "DayDefinitionID", "DayDefinitions"))
                    continue;
                // The parameters follow the order of DayDefColumns, 30 values.
                using (OleDbCommand cmd = new OleDbCommand("INSERT INTO DayDefinitions(" + DayDefColumns + ") VALUES (" +
                    string.Join(", ", Enumerable.Repeat("?", 30)) + ")"))
                {
                    // Each Add must line up with its column in DayDefColumns, starting with
                    // DayDefinitionID; the names only label the parameters.
                    var p = cmd.Parameters;
                    p.Add("@DAYDEFID", OleDbType.Integer).Value = d.DayDefinitionId;
                    p.Add("@NAME", OleDbType.Char).Value = d.Name ?? string.Empty;
                    p.Add("@CODE", OleDbType.Char).Value = d.Code ?? string.Empty;
                    p.Add("@COLOR", OleDbType.Integer).Value = d.ColorCode;
                    p.Add("@CUST1", OleDbType.Char).Value = d.Comments != null && d.Comments.Count > 0 ? (object)d.Comments[0] : DBNull.Value;
                    p.Add("@CUST2", OleDbType.Char).Value = d.Comments != null && d.Comments.Count > 1 ? (object)d.Comments[1] : DBNull.Value;
                    p.Add("@DAYTYPE", OleDbType.Integer).Value = (int)d.WorkDayType;
                    p.Add("@WKTYPE", OleDbType.Integer).Value = (int)d.WorkingTimeType;
                    p.Add("@OVTTYPE", OleDbType.Integer).Value = d.OvertimeCalcType;
                    p.Add("@BEGWORK", OleDbType.Date).Value = DbValue(d.StartWork);
                    p.Add("@ENDWORK", OleDbType.Date).Value = DbValue(d.EndWork);
                    // Only flexible definitions store a norm. It is written as a time on
                    // 1899-12-30, the OLE Automation zero date, so only its time of day matters;
                    // e.g. 7 h 30 min becomes 07:30 on that date. Other types store NULL, and
                    // GetDayDefinitionData derives their norm again.
                    p.Add("@NORM", OleDbType.Date).Value = d.WorkingTimeType == TaWorkingTimeType.Flexible
                        ? (object)(new DateTime(1899, 12, 30) + d.WorkHoursNorm) : DBNull.Value;
                    p.Add("@BEGENDUNL", OleDbType.Date).Value = DbValue(d.BegEndWorkHour);
                    p.Add("@EARLIER", OleDbType.Date).Value = DbValue(d.EarlierEntryTime);
                    p.Add("@LATER", OleDbType.Date).Value = DbValue(d.LaterExitTime);
                    p.Add("@EARLYDEP", OleDbType.Date).Value = DbValue(d.EarlierExitBeforeTime);
                    p.Add("@DELAY", OleDbType.Date).Value = DbValue(d.DelayAfterTime);
                    p.Add("@NIGHTBEG", OleDbType.Date).Value = DbValue(d.NightTimeBegin);
                    p.Add("@NIGHTEND", OleDbType.Date).Value = DbValue(d.NightTimeEnd);
                    p.Add("@NIGHTZERO", OleDbType.Boolean).Value = d.NightTimeAllwaysZero;
                    p.Add("@BEGROUND", OleDbType.Boolean).Value = d.BeginWorkPrecisionEnabled;
                    p.Add("@ENDROUND", OleDbType.Boolean).Value = d.EndWorkPrecisionEnabled;
                    p.Add("@BEGEVERY", OleDbType.Integer).Value = d.BeginWorkPresision;
                    p.Add("@ENDEVERY", OleDbType.Integer).Value = d.EndWorkPrecision;
                    p.Add("@BEGTOL", OleDbType.Integer).Value = d.BeginWorkMargin;
                    p.Add("@ENDTOL", OleDbType.Integer).Value = d.EndWorkMargin;
                    p.Add("@DAYDEFBEG", OleDbType.Date).Value = DbValue(d.DayDefBegin);
                    p.Add("@DAYDEFEND", OleDbType.Date).Value = DbValue(d.DayDefEnd);
                    p.Add("@SUNHOL", OleDbType.Date).Value = DbValue(d.SunAndHolidayCountBegin);
                    p.Add("@EXIT", OleDbType.Integer).Value = d.TimeForExit;
                    cmd.Connection = DbCon;
                    cmd.ExecuteNonQuery();
                }
                var intervals = new AttendanceIntervalDataLayer { DbCon = DbCon };
                // Breaks, overtimes and shifts are written through the same AddInterval call, each
                // keeping its own AttType. A null list is skipped, and an interval without an
                // attendance type is stored with type id 0.
                foreach (var list in new[] { d.Breaks, d.Overtimes, d.Shifts })
                    if (list != null)
                        foreach (TaAttendanceInterval ai in list)
                            intervals.AddInterval(ai.AttType, ai.AttendanceType != null ? ai.AttendanceType.AttendanceTypeId : 0,
                                                  ai.BeginInterval, ai.EndInterval, ai.Trim, d.DayDefinitionId);
                // Constraints are written last, after the definition row exists.
                InsertConstraints(d);
            }
        }

        /// <summary>
        /// One constraint row per attendance type holds its minimum as BeginPeriod and its maximum
        /// as EndPeriod, the way AttendanceConstraintDataLayer reads them back.
        /// </summary>
        private void InsertConstraints(TaCalendarWorkDayDef d)
        {
            // Missing lists count as empty, so a definition without constraints inserts no rows.
            var mins = d.ListNormativeMinConstraints ?? new List<TaConstraint>();
            var maxs = d.ListNormativeMaxConstraints ?? new List<TaConstraint>();
            // Each attendance type that has a min, a max or both yields one row; entries without
            // an AttendancePeriod are ignored.
            var typeIds = mins.Concat(maxs).Where(c => c.AttendancePeriod != null).Select(c => c.AttendancePeriod.AttendanceTypeId).Distinct();
            foreach (int typeId in typeIds)
            {
                // Only the first min and the first max for a type are stored. Example: min 04:00
                // and max 09:00 for type 5 give one row with BeginPeriod 04:00 and EndPeriod 09:00
                // on 1899-12-30.
                TaConstraint min = mins.FirstOrDefault(c => c.AttendancePeriod != null && c.AttendancePeriod.AttendanceTypeId == typeId);
                TaConstraint max = maxs.FirstOrDefault(c => c.AttendancePeriod != null && c.AttendancePeriod.AttendanceTypeId == typeId);
                using (OleDbCommand cmd = new OleDbCommand("INSERT INTO `DayDefinitionPeriods`(`DayDefinitionID`, `Type`, `AttendanceTypeID`, `BeginPeriod`, `EndPeriod`, `Trim`) VALUES(?, ?, ?, ?, ?, ?)"))
                {
                    cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = d.DayDefinitionId;
                    cmd.Parameters.Add("@INTTYPE", OleDbType.Integer).Value = ConstraintPeriodType;
                    cmd.Parameters.Add("@ATTYPE", OleDbType.Integer).Value = typeId;
                    // A side without a limit is written as NULL.
                    cmd.Parameters.Add("@BEGPERIOD", OleDbType.Date).Value = min != null ? (object)(new DateTime(1899, 12, 30) + min.TimeValue) : DBNull.Value;
                    cmd.Parameters.Add("@ENDPERIOD", OleDbType.Date).Value = max != null ? (object)(new DateTime(1899, 12, 30) + max.TimeValue) : DBNull.Value;
                    // The type id came from mins or maxs, so at least one of min and max is set;
                    // Trim comes from the min when there is one.
                    cmd.Parameters.Add("@TRIM", OleDbType.Boolean).Value = (min ?? max).Trim;
                    cmd.Connection = DbCon;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// The definition's periods go with it, so no orphan shifts or breaks remain.
        /// </summary>
        public void DeleteDayDefinition(int daydefid)
        {
            // Periods are deleted before the definition row; each statement gets its own command
            // bound to the same id.
            foreach (string sql in new[] { "DELETE FROM DayDefinitionPeriods WHERE DayDefinitionID=?", "DELETE FROM DayDefinitions WHERE DayDefinitionID=?" })
            {
                using (OleDbCommand cmd = new OleDbCommand(sql))
                {
                    cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                    cmd.Connection = DbCon;
                    this.TryOpenConnection();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void DeleteAllShifts(int daydefid)
        {
            // Asks the interval layer to remove this definition's TaShift intervals; other period
            // types are not requested.
            new AttendanceIntervalDataLayer { DbCon = DbCon }.RemoveAllIntervals(TaIntervalType.TaShift, daydefid);
        }
    }
}
