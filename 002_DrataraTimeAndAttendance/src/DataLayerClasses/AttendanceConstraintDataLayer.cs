/*
 * Reads the time limits for one day definition from the DayDefinitionPeriods rows of type 2 and
 * turns each into a TaConstraint. The minimum list takes its time from BeginPeriod and the maximum
 * list from EndPeriod. Otherwise the two methods work the same way. For each row, the attendance
 * type is loaded through a second data layer on the same connection while the reader is still
 * open.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataLayerClasses;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class AttendanceConstraintDataLayer : AbcDataLayer, IAttendanceConstraintDataLayer
    {
        #region IAttendanceConstraintDataLayer Members
        public override OleDbConnection DbCon { get; set; }

        /// <summary>
        /// Builds one constraint per type-2 row that has a BeginPeriod. Rows with a null
        /// BeginPeriod are skipped. The list is empty when no row matches.
        /// </summary>
        public List<TaConstraint> GetMinConstraintList(int daydefid)
        {
            List<TaConstraint> _list = new List<TaConstraint>();

            string _commandText = "SELECT AttendanceTypeId, BeginPeriod, EndPeriod, Trim " +
                "FROM DayDefinitionPeriods " +
                "WHERE DayDefinitionID=? AND Type = 2";

            using (OleDbCommand cmd = new OleDbCommand(_commandText))
            {
                // OleDb binds "?" placeholders by position, so only the order of the parameters
                // matters, not the name.
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;

                // The connection must be open before ExecuteReader. The reader is closed by the
                // using block, but the connection is left as it is.
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {

                        // The id is parsed as a short, so a value outside the short range throws
                        // an OverflowException.
                        int attype = short.Parse(reader["AttendanceTypeId"].ToString());
                        // Runs one extra attendance-type lookup per row, even for rows that are
                        // skipped later.
                        TaAttendancePeriod _attype = new AttendanceTypeDataLayer { DbCon = DbCon }.GetAttendanceType(attype);
                        DateTime tempvalue = reader["BeginPeriod"] is DBNull ? DateTime.MinValue :
                                                    DateTime.Parse(reader["BeginPeriod"].ToString());

                        // Keeps only the time of day. For example, a stored 08:30 on any date
                        // gives a TimeSpan of 08:30.
                        TimeSpan begin = tempvalue - new DateTime(tempvalue.Year, tempvalue.Month, tempvalue.Day, 0, 0, 0);
                        bool _trim = bool.Parse(reader["Trim"].ToString());
                        // A MinValue here can only come from a null column, so such rows add
                        // nothing.
                        if (tempvalue != DateTime.MinValue)
                            _list.Add(new TaConstraint() { AttendancePeriod = _attype, TimeValue = begin, Trim = _trim });

                    }

                }
            }
            return _list;
        }

        /// <summary>
        /// Same as GetMinConstraintList, but each constraint's time is the EndPeriod of the same
        /// type-2 rows.
        /// </summary>
        public List<TaConstraint> GetMaxConstraintList(int daydefid)
        {
            List<TaConstraint> _list = new List<TaConstraint>();

            string _commandText = "SELECT AttendanceTypeId, BeginPeriod, EndPeriod, Trim " +
                "FROM DayDefinitionPeriods " +
                "WHERE DayDefinitionID=? AND Type=2";

            using (OleDbCommand cmd = new OleDbCommand(_commandText))
            {
                cmd.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                cmd.Connection = DbCon;

                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {

                        int attype = short.Parse(reader["AttendanceTypeId"].ToString());
                        TaAttendancePeriod _attype = new AttendanceTypeDataLayer { DbCon = DbCon }.GetAttendanceType(attype);
                        DateTime tempvalue = reader["EndPeriod"] is DBNull ? DateTime.MinValue :
                                                    DateTime.Parse(reader["EndPeriod"].ToString());

                        // Strips the date as above, so an EndPeriod of 17:00 gives a TimeSpan of
                        // 17:00.
                        TimeSpan begin = tempvalue - new DateTime(tempvalue.Year, tempvalue.Month, tempvalue.Day, 0, 0, 0);
                        bool _trim = bool.Parse(reader["Trim"].ToString());
                        if (tempvalue != DateTime.MinValue)
                            _list.Add(new TaConstraint { AttendancePeriod = _attype, TimeValue = begin,Trim=_trim});

                    }

                }
            }
            return _list;
        }

        #endregion
    }
}
