/*
 * Reads and writes rows of the AttendanceTypes table as TaAttendancePeriod objects over the OleDb
 * connection in DbCon, which callers must set before any call. The single-row read and the list
 * reads map columns the same way. A null BeginEventTypeID becomes -1, and null ToLeaveAllowance
 * and Holiday become false. An interval row without its own PredefinedCode borrows the code of its
 * begin event type, which EventTypeDataLayer fetches on the same connection. Insert and update
 * reverse this, turning -1 back into a database null and collapsing the period type to 1 or 0,
 * while the entries-or-exits list also asks AttendanceTypePairDataLayer which types are already
 * paired.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerImpl;
namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// AttendanceTypeDataLayer  class overrides abstract class AbcDataLayer to support data manipulation activities 
    /// related to attendance types 
    /// </summary>
    public class AttendanceTypeDataLayer : AbcDataLayer, IAttendanceTypeDataLayer
    {
        /// <summary>
        /// Backing field for DbCon; the same connection object is handed to every helper data layer
        /// this class creates, so all their commands share it.
        /// </summary>
        private OleDbConnection mDbCon;
        /// <summary>
        /// Database connection used by this data layer
        /// </summary>
        public override OleDbConnection DbCon { get => mDbCon; set => mDbCon = value; }

        /// <summary>
        /// Gets attendance type data by the given id
        /// </summary>
        /// <param name="atttypeid"></param>
        /// <returns></returns>
        public TaAttendancePeriod GetAttendanceType(int atttypeid)
        {
            // Stays null when no row has the id, so a null result means either "not found" or,
            // through the catch, "failed".
            TaAttendancePeriod tatype = null;
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("SELECT Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes WHERE AttendanceTypeID=?"))
                {
                    // OleDb binds ? placeholders by position, not by name, so the parameter name
                    // here is only a label.
                    cmd.Parameters.Add("@ATTYPEID", OleDbType.Integer).Value = atttypeid;
                    cmd.Connection = DbCon;
                    // Runs before ExecuteReader, which needs an open connection.
                    this.TryOpenConnection();
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The id is expected to match at most one row; if several matched, each
                        // pass overwrites tatype and the last row wins.
                        while (reader != null && reader.Read())
                        {
                            string name = reader["Name"].ToString();
                            string code = reader["Code"].ToString();
                            // PeriodType and Color are read as text and parsed; a null column
                            // yields an empty string, Int16.Parse throws, and the catch turns that
                            // into a null result.
                            TaAttendancePeriodType tatypeperiod = (TaAttendancePeriodType)(Int16.Parse(reader["PeriodType"].ToString()));
                            Int16 color = Int16.Parse(reader["Color"].ToString());
                            string predefinedcode = string.Empty;
                            // Only interval types with a begin event look up that event type; its
                            // code is kept as a fallback for when the row's own PredefinedCode is
                            // empty.
                            if (tatypeperiod == TaAttendancePeriodType.Interval && !(reader["BeginEventTypeID"] is DBNull))
                            {
                                //predefined code of the begin event
                                TaEventType tae2 = new EventTypeDataLayer() { DbCon = this.DbCon }.GetEventType(Int16.Parse(reader["BeginEventTypeID"].ToString()));
                                predefinedcode = tae2.PredefinedCode == string.Empty ? string.Empty : tae2.PredefinedCode;
                            }

                            // Custom1 and Custom2 always become a two-entry Comments list; Insert
                            // and Update read Comments[0] and [1] back, so the list must keep at
                            // least two entries.
                            List<string> comments = new List<string> { reader["Custom1"].ToString(), reader["Custom2"].ToString() };
                            // Example: an interval row with an empty PredefinedCode whose begin
                            // event type has a non-empty code gets that event type's code; a row
                            // with its own non-empty code keeps it.
                            string pcode = (reader["PredefinedCode"] is DBNull || reader["PredefinedCode"].ToString() == string.Empty) ? predefinedcode : reader["PredefinedCode"].ToString();
                            // ToWorkTime has no DBNull check here, so a null value makes
                            // Boolean.Parse throw and the method return null.
                            bool towork = Boolean.Parse(reader["ToWorkTime"].ToString());

                            // BeginEventId uses -1 for "no begin event"; InsertAttendanceType and
                            // UpdateAttendanceType turn -1 back into a database null.
                            tatype = new TaAttendancePeriod
                            {
                                AttendanceTypeId = atttypeid,
                                Name = name,
                                Code = code,
                                PeriodType = tatypeperiod,
                                Comments = comments,
                                BeginEventId = (reader["BeginEventTypeID"] is DBNull) ? -1 : Int16.Parse(reader["BeginEventTypeID"].ToString()),
                                Color = color,
                                PredefinedCode = pcode,
                                ToLeaveAllowance = (reader["ToLeaveAllowance"] is DBNull) ? false : Boolean.Parse(reader["ToleaveAllowance"].ToString()),
                                Holiday = reader["Holiday"] is DBNull ? false : Boolean.Parse(reader["Holiday"].ToString()),
                                ToWorkTime = towork
                            };
                        }
                    }
                }
                return tatype;
            }

            catch { return null; }

        }


        /// <summary>
        /// Gets all attendance types in database
        /// </summary>
        /// <returns></returns>
		public List<TaAttendancePeriod> GetAttendanceTypes()
        {
            // Unlike GetAttendanceType, errors here are not caught.
            var taevents = GetAttendancePeriodsByCommand(@"SELECT AttendanceTypeID, Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes");
            return taevents;
        }



        /// <summary>
        /// Shared row mapper for the list queries. The SQL must select AttendanceTypeID, Name,
        /// Custom1, Custom2, Code, Color, PeriodType, BeginEventTypeID, PredefinedCode,
        /// ToLeaveAllowance, Holiday and ToWorkTime, or the reader lookups throw.
        /// </summary>
        private List<TaAttendancePeriod> GetAttendancePeriodsByCommand(string strcmd)
        {
            // Starts empty and is returned empty when the query yields no rows.
            List<TaAttendancePeriod> taevents = new List<TaAttendancePeriod>();
            using (OleDbCommand cmd = new OleDbCommand(strcmd))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                // Any parse or lookup exception while reading propagates to the caller, and rows
                // already mapped are discarded with the list.
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        int attevttypeid = Int32.Parse(reader["AttendanceTypeID"].ToString());
                        string name = reader["Name"].ToString();
                        string code = reader["Code"].ToString();
                        TaAttendancePeriodType tatypeperiod = (TaAttendancePeriodType)(Int16.Parse(reader["PeriodType"].ToString()));
                        Int16 color = Int16.Parse(reader["Color"].ToString());
                        string predefinedcode = string.Empty;
                        // Non-interval rows keep an empty fallback code, so their PredefinedCode
                        // comes only from their own column.
                        if (tatypeperiod == TaAttendancePeriodType.Interval)
                        {
                            if (!(reader["BeginEventTypeID"] is DBNull))
                            {
                                // Each interval row with a begin event runs one extra query for
                                // its event type on the same connection while this reader is still
                                // open.
                                TaEventType taeventtype = new EventTypeDataLayer() { DbCon = this.DbCon }.GetEventType(Int16.Parse(reader["BeginEventTypeID"].ToString()));
                                predefinedcode = taeventtype.PredefinedCode == string.Empty ? string.Empty : taeventtype.PredefinedCode;
                            }
                            else
                            {
                                predefinedcode = string.Empty;
                            }
                        }

                        List<string> comments = new List<string> { reader["Custom1"].ToString(), reader["Custom2"].ToString() };
                        string pcode =
                            (reader["PredefinedCode"] is DBNull || reader["PredefinedCode"].ToString() == string.Empty) ? predefinedcode : reader["PredefinedCode"].ToString();
                        if(pcode == "")
                        {
                            pcode = predefinedcode;
                        }
                            bool towork = Boolean.Parse(reader["ToWorkTime"].ToString());

                        // AttendanceTypeId comes from the row here, whereas GetAttendanceType uses
                        // the id it was given.
                        TaAttendancePeriod tae = new TaAttendancePeriod
                        {
                            AttendanceTypeId = attevttypeid,
                            Name = name,
                            Code = code,
                            PeriodType = tatypeperiod,
                            Comments = comments,
                            BeginEventId = (reader["BeginEventTypeID"] is DBNull) ? -1 : Int16.Parse(reader["BeginEventTypeID"].ToString()),
                            Color = color,
                            PredefinedCode = pcode,
                            ToLeaveAllowance = (reader["ToLeaveAllowance"] is DBNull) ? false : Boolean.Parse(reader["ToLeaveAllowance"].ToString()),
                            Holiday = reader["Holiday"] is DBNull ? false : Boolean.Parse(reader["Holiday"].ToString()),
                            ToWorkTime = towork
                        };
                        taevents.Add(tae);
                    }
                }
            }
            return taevents;
        }

        /// <summary>
        /// Returns attendance types (not event types) that are of interval period type
        /// </summary>
        /// <returns></returns>
        public List<TaAttendancePeriod> GetIntervalAttendancePeriods()
        {
            // PeriodType 0 is the stored value for every non-AllDay type, as InsertAttendanceType
            // and UpdateAttendanceType write it.
            var taevents = GetAttendancePeriodsByCommand(@"SELECT AttendanceTypeID, Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes WHERE PeriodType=0");


            return taevents;
        }


        /// <summary>
        /// Returns non-predefined types stored with PeriodType 0 that are not yet part of any
        /// attendance type pair, matched by AttendanceTypeId.
        /// </summary>
        public List<TaAttendancePeriod> GetValidAttendanceTypeEntriesOrExits()
        {
            var taevents = GetAttendancePeriodsByCommand(@"SELECT AttendanceTypeID, Name, Custom1, Custom2, Code, ToLeaveAllowance, ToWorkTime, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode FROM AttendanceTypes WHERE PeriodType=0 AND Predefined=false");
            // Loads the pairs on the same connection; a type stays in the result only if no entry
            // in this list has its id.
            var atttypesinpairs = new AttendanceTypePairDataLayer() { DbCon = DbCon }.GetAllAttendanceTypesIncludedInPairs();
            // Example: if the query returns ids 3, 4 and 7 and the pairs include types 4 and 9,
            // the result holds 3 and 7.
            taevents.RemoveAll(att => atttypesinpairs.Find(attype => att.AttendanceTypeId == attype.AttendanceTypeId) != null);
            return taevents;
        }

        
        /// <summary>
        /// Inserts attendance type in database and returns new identity value
        /// </summary>
        /// <param name="tatype"></param>
        /// <returns></returns>
        public int InsertAttendanceType(TaAttendancePeriod tatype)
        {
            // Any exception from either command, including a Comments list with fewer than two
            // entries, makes the method return -1 instead of an id.
            try
            {
                OleDbCommand cmd =
                    new OleDbCommand(@"INSERT INTO AttendanceTypes (Code, ToWorkTime, 
    Name, 
    Custom1, Custom2, Color, Holiday, PeriodType, BeginEventTypeID, Predefined, PredefinedCode, ToLeaveAllowance) VALUES
                    (?, ?, ?, ?,  ?,  ?,  ?,  ?, ?, ?, ?, ?)"
                        );
                try
                {
                    cmd.Connection = DbCon;
                    this.TryOpenConnection();

                    //define prms and insert attendance type
                    cmd.Parameters.Clear();
                    // Parameters must be added in the exact order of the column list above,
                    // because OleDb fills the ? placeholders positionally.
                    cmd.Parameters.Add("@CODE", OleDbType.Char).Value = tatype.Code;
                    cmd.Parameters.Add("@TO_WORK_TIME", OleDbType.Boolean).Value = tatype.ToWorkTime;
                    cmd.Parameters.Add("@NAME", OleDbType.Char).Value = tatype.Name;
                    cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = tatype.Comments[0];
                    cmd.Parameters.Add("@CUST2", OleDbType.Char).Value = tatype.Comments[1];
                    cmd.Parameters.Add("@CLR", OleDbType.Integer).Value = tatype.Color;
                    cmd.Parameters.Add("@HOLID", OleDbType.Boolean).Value = tatype.Holiday;
                    // Only AllDay is stored as 1; every other period type is written as 0, the
                    // value GetIntervalAttendancePeriods filters on.
                    cmd.Parameters.Add("@PERIOD_TYPE", OleDbType.Integer).Value = tatype.PeriodType == TaAttendancePeriodType.AllDay ? (Int32)1 : 0;
                    // Added without a value so it holds its place in the positional list; the
                    // value is set below.
                    cmd.Parameters.Add("@BEGEVTID", OleDbType.Integer);
                    // New types are stored as not predefined whatever tatype.Predefined holds;
                    // UpdateAttendanceType writes the object's value instead.
                    cmd.Parameters.Add("@PREDEF", OleDbType.Boolean).Value = false;
                    cmd.Parameters.Add("@PREDEF_CODE", OleDbType.Char).Value = tatype.PredefinedCode;
                    cmd.Parameters.Add("@TO_LEAVE_ALLOWANCE", OleDbType.Boolean).Value = tatype.ToLeaveAllowance;

                    // -1 means no begin event and is stored as a database null, matching how the
                    // read methods map null back to -1.
                    if (tatype.BeginEventId == -1)
                    {
                        cmd.Parameters["@BEGEVTID"].Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters["@BEGEVTID"].Value = tatype.BeginEventId;
                    }
                    
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    // Disposed in finally so the command is released even when the insert throws;
                    // the outer catch then returns -1.
                    cmd.Dispose();
                }

                //getting new identity value by OleDbCommand
                string sql = "SELECT @@IDENTITY";
                // SELECT @@IDENTITY returns the last identity value generated on this connection,
                // so it must use the same DbCon and run right after the insert.
                cmd = new OleDbCommand(sql, this.DbCon);
                try
                {
                    this.TryOpenConnection();
                    // The scalar is unboxed straight to int; any failure here is caught and
                    // reported as -1.
                    return (int)cmd.ExecuteScalar();
                }
                finally
                {
                    cmd.Dispose();
                }
            }
            catch { return -1; }
        }

        /// <summary>
        /// Writes every column of the row whose AttendanceTypeId matches; returns true whenever no
        /// exception occurs, even if no row matched, and false on any exception.
        /// </summary>
        public bool UpdateAttendanceType(TaAttendancePeriod tatype)
        {
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("UPDATE AttendanceTypes SET Code=?, ToWorkTime=?, Name=?,Custom1=?, Custom2=?, Color=?, Holiday=?,PeriodType=?, BeginEventTypeID=?, Predefined=?,PredefinedCode=?, ToLeaveAllowance=? WHERE (AttendanceTypeId=?)"))
                {

                    cmd.Connection = DbCon;
                    this.TryOpenConnection();

                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@CODE", OleDbType.Char).Value = tatype.Code;
                    cmd.Parameters.Add("@TO_WORK_TIME", OleDbType.Boolean).Value = tatype.ToWorkTime;
                    cmd.Parameters.Add("@NAME", OleDbType.Char).Value = tatype.Name;
                    cmd.Parameters.Add("@CUST1", OleDbType.Char).Value = tatype.Comments[0];
                    cmd.Parameters.Add("@CUST2", OleDbType.Char).Value = tatype.Comments[1];
                    cmd.Parameters.Add("@CLR", OleDbType.Integer).Value = tatype.Color;
                    cmd.Parameters.Add("@HOLID", OleDbType.Boolean).Value = tatype.Holiday;
                    cmd.Parameters.Add("@PERIOD_TYPE", OleDbType.Integer).Value = tatype.PeriodType == TaAttendancePeriodType.AllDay ? (Int32)1 : 0;
                    cmd.Parameters.Add("@BEGEVTID", OleDbType.Integer);
                    cmd.Parameters.Add("@PREDEF", OleDbType.Boolean).Value = tatype.Predefined;
                    cmd.Parameters.Add("@PREDEF_CODE", OleDbType.Char).Value = tatype.PredefinedCode;
                    cmd.Parameters.Add("@TO_LEAVE_ALLOWANCE", OleDbType.Boolean).Value = tatype.ToLeaveAllowance;
                    // The id parameter comes last because the WHERE placeholder follows the twelve
                    // SET placeholders.
                    cmd.Parameters.Add("@ATTTYPEID", OleDbType.Integer).Value = tatype.AttendanceTypeId;
                    if (tatype.BeginEventId == -1)
                    {
                        cmd.Parameters["@BEGEVTID"].Value = DBNull.Value;
                    }

                    else
                    {
                        cmd.Parameters["@BEGEVTID"].Value = tatype.BeginEventId;
                    }
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch { return false; }
        }



    }

}
