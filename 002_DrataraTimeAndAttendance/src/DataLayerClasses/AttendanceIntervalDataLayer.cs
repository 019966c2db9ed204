/*
 * Reads, deletes and inserts rows of DayDefinitionPeriods for one day definition and one interval
 * type, using the connection held in DbCon. Each method builds a parameterised OleDb command,
 * attaches DbCon, calls TryOpenConnection, then runs it. GetIntervalList also resolves each row's
 * attendance type through an AttendanceTypeDataLayer given the same connection, so DbCon must be
 * set before any call.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class AttendanceIntervalDataLayer : AbcDataLayer, IAttendanceIntervalDataLayer
    {
        private OleDbConnection mDBCon;

        public override OleDbConnection DbCon 
        {
            get { return mDBCon; }
            set { mDBCon = value; }
        }

        /// <summary>
        /// Returns one TaAttendanceInterval per matching row, in reader order, with AttType set to
        /// the requested type rather than read from the row; no matching rows gives an empty list.
        /// </summary>
        public List<TaAttendanceInterval> GetIntervalList(TaIntervalType intervaltype, int daydefid)
        {
            var intlist = new List<TaAttendanceInterval>();

            using (OleDbCommand dbcom = new OleDbCommand("SELECT AttendanceTypeId, BeginPeriod, EndPeriod, Trim FROM DayDefinitionPeriods WHERE DayDefinitionID=? AND Type =?"))
            {
                // OleDb binds ? placeholders by position, not by name, so these Adds must stay in
                // DayDefinitionID, Type order.
                dbcom.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                // The enum is narrowed to Int16 and bound as an integer, the same way AddInterval
                // stores the Type column.
                dbcom.Parameters.Add("@ATTTYPE", OleDbType.Integer).Value = (Int16)intervaltype;

                dbcom.Connection = DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader myLogReader = dbcom.ExecuteReader())
                {
                    if (myLogReader != null)    
                    {
                        while (myLogReader.Read())
                        {
                            var ati = Int16.Parse(myLogReader["AttendanceTypeId"].ToString());
                            // A second data layer shares this connection to look up the full
                            // attendance type for the row's id.
                            var tsat = new AttendanceTypeDataLayer { DbCon = DbCon };
                            var at = tsat.GetAttendanceType(ati);
                            
                            // A null period becomes DateTime.MinValue, so callers get MinValue
                            // instead of a missing time.
                            var b = myLogReader["BeginPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(myLogReader["BeginPeriod"].ToString());
                            var e = myLogReader["EndPeriod"] is DBNull ? DateTime.MinValue : DateTime.Parse(myLogReader["EndPeriod"].ToString()); 
                            
                            intlist.Add(new TaAttendanceInterval { AttType = intervaltype, AttendanceType = at, BeginInterval = b, EndInterval = e });
                        }                               
                    }
                }
                
                
            }
            return intlist;           
        }

        /// <summary>
        /// Deletes every period row for this day definition with this type; rows of the other type
        /// for the same day definition are kept.
        /// </summary>
        public void RemoveAllIntervals(TaIntervalType intervaltype, int daydefid)
        {
            using (OleDbCommand dbcom = new OleDbCommand("DELETE FROM DayDefinitionPeriods WHERE DayDefinitionID=? AND Type=?"))
            {
                dbcom.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                dbcom.Parameters.Add("@INTTYPE", OleDbType.Integer).Value = (Int16)intervaltype;

                dbcom.Connection = DbCon;
                this.TryOpenConnection();
                dbcom.ExecuteNonQuery();              
            }
        }

        public void AddInterval(TaIntervalType intervaltype, int attid, DateTime begInt, DateTime endInt, bool trim, int daydefid)
        {
            // The six values bind by position to the column list, so the Adds below must follow
            // DayDefinitionID, Type, AttendanceTypeID, BeginPeriod, EndPeriod, Trim order.
            using (OleDbCommand dbcom = new OleDbCommand("INSERT INTO `DayDefinitionPeriods`(`DayDefinitionID`, `Type`, `AttendanceTypeID`, `BeginPeriod`, `EndPeriod`, `Trim`) VALUES(?, ?, ?, ?, ?, ?)"))
            {
                dbcom.Parameters.Add("@DAYDEFID", OleDbType.Integer).Value = daydefid;
                dbcom.Parameters.Add("@INTTYPE", OleDbType.Integer).Value = (Int16)intervaltype;
                dbcom.Parameters.Add("@ATTYPE", OleDbType.Integer).Value = attid;
                dbcom.Parameters.Add("@BEGPERIOD", OleDbType.Date).Value = begInt;              
                dbcom.Parameters.Add("@ENDPERIOD", OleDbType.Date).Value = endInt;
                dbcom.Parameters.Add("@TRIM", OleDbType.Boolean).Value = trim;

                dbcom.Connection = DbCon;
                this.TryOpenConnection();
                dbcom.ExecuteNonQuery();
            }
        }
    }//clasz
}//ns
