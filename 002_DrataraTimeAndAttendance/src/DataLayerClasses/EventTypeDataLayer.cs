/*
 * Reads and updates the EventTypes table through the inherited OleDb connection, which each method
 * opens on demand via TryOpenConnection. Lookups return one type by id, an id by event code, or
 * the full list. Two setters give a type either the custom exit role (CEX, held by one type at a
 * time) or the next free custom entry role CE0–CE3. Each setter first validates the type's current
 * PredefinedCode and reports the outcome through a numeric message code.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerClasses;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class EventTypeDataLayer : AbcDataLayer, IEventTypeDataLayer
    {

        private OleDbConnection _dbCon;
        public override OleDbConnection DbCon {
            get { return _dbCon; }
            set { _dbCon = value; }
        }

        /// <summary>
        /// Returns null when no row has this EventTypeID; if several rows match, the last one read
        /// wins.
        /// </summary>
        public TaEventType GetEventType(int evtypeid)
        {
            TaEventType evtype = null;    
            using (OleDbCommand command =
                 new OleDbCommand(@"SELECT EventCode, Name, Predefined, PredefinedCode " +
                "FROM EventTypes WHERE EventTypeID=?"))
            {
                command.Parameters.Add("@EVTYPEID", OleDbType.Integer).Value = evtypeid;
                command.Connection = this.DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // EventCode is parsed through its string form as a short and widened to
                        // int, so a value outside the short range throws. Predefined must convert
                        // to text that bool.Parse accepts, such as True or False.
                        short evcode = short.Parse(reader["EventCode"].ToString());
                        string sname = reader["Name"].ToString();
                        bool predef = bool.Parse(reader["Predefined"].ToString());
                        string predefcode = reader["PredefinedCode"].ToString();
                        evtype = new TaEventType {
                            EventTypeId = evtypeid,
                            EventCode = (int)evcode,
                            EventName = sname,
                            PredefinedCode = predefcode,
                            Predefined = predef
                        }; 
                    }
                    return evtype;
                }
            } //cmd
        }

        public int GetEventTypeId(int evCode)
        {
            using (OleDbCommand command = 
                new OleDbCommand("SELECT EventTypeId FROM EventTypes WHERE EventCode=?")) {
                command.Parameters.Add("@EVCode", OleDbType.Integer).Value = evCode;
                command.Connection = this.DbCon;
                  this.TryOpenConnection();
                // -1 stays the result when no type has this event code.
                short evtypeid = -1;
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // Several types with the same code leave the last one's id.
                        evtypeid = short.Parse(reader["EventTypeId"].ToString());
                    }
                    return evtypeid;
                }
            }
        }

        public List<TaEventType> GetEventTypesList()
        {
            List<TaEventType> eventtypesList = new List<TaEventType>();
            using (OleDbCommand command = 
                 new OleDbCommand(@"SELECT EventTypeId, EventCode, Name, PredefinedCode FROM EventTypes"))
            {
                command.Connection = this.DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        int eventtypeid = Int16.Parse(reader["EventTypeId"].ToString());
                        int evcode = Int16.Parse(reader["EventCode"].ToString());
                        // Name is cast directly, so it must not be null, while a null
                        // PredefinedCode becomes an empty string. Predefined is not selected and
                        // stays at its default.
                        string sname = (string)reader["Name"];
                        string predefinedCode = reader["PredefinedCode"] is System.DBNull ? string.Empty : reader["PredefinedCode"].ToString();
                     
                        eventtypesList.Add(new TaEventType { 
                            EventTypeId = eventtypeid, EventCode = evcode, EventName = sname, PredefinedCode = predefinedCode
                        });
                    }
                    return eventtypesList;
                }
            } //cmd
        }


        /// <summary>
        /// evcode is used as an EventTypeID in both the lookup and the update. Results are 936 for
        /// no such type, 937 when it is already the exit type, 938 when it holds some other
        /// predefined role, and 939 when done; -1 is set before a database error is rethrown.
        /// </summary>
        public bool SetCustomExitEventType(int evcode, ref int msgcode) {
            TaEventType evtype = GetEventType(evcode);
            if (evtype == null) { msgcode = 936; return false; }
            if (evtype.PredefinedCode == "CEX") { msgcode = 937; return false; }
            // Types with no role or a custom entry role (CEN, CE0–CE3) may become the exit type,
            // and an entry type then loses its entry code.
            if (evtype.PredefinedCode != "CEN" &&
                evtype.PredefinedCode != "CE0" &&
                evtype.PredefinedCode != "CE1" &&
                evtype.PredefinedCode != "CE2" &&
                evtype.PredefinedCode != "CE3" &&
                evtype.PredefinedCode != string.Empty) { msgcode = 938; return false; }

            try {
                // CEX is first cleared from whichever type holds it, so after the second update
                // only the chosen type carries it.
                using (OleDbCommand command = 
                      new OleDbCommand("UPDATE EventTypes SET "+
                                                "PredefinedCode='' "+
                                                "WHERE PredefinedCode='CEX'"))
                {
                    command.Connection = this.DbCon;
                    this.TryOpenConnection();
                    command.ExecuteNonQuery();
                }//cmd

                using (OleDbCommand command = 
                      new OleDbCommand("UPDATE EventTypes SET PredefinedCode='CEX' WHERE EventTypeId=?")) {
                    command.Parameters.Add("@EVCode", OleDbType.Integer).Value = evcode;
                    command.Connection = this.DbCon;
                    this.TryOpenConnection();
                    command.ExecuteNonQuery();
                }//cmd
                msgcode = 939; return true;
            }
            catch (Exception) { msgcode = -1; throw; }
        } // SetCustomExitEventType

        /// <summary>
        /// Assigns the next custom entry code CE&lt;n&gt;, where n is the lowest of 0–3 that no type
        /// holds yet. Codes: 936 not found, 940 already an entry or no free code, 941 other role, 942
        /// done, -1 on error.
        /// </summary>
        public bool SetCustomEntryEventType(int evcode, ref int msgcode) {
            // Computed before the checks; e.g. with CE0 and CE2 held this gives "CE1".
            object obcen = GetMaxCenNumber();
            // When every code is taken, obcen is null and this yields just "CE", but the check
            // below returns before that value is used.
            string codestr = string.Format("CE{0}", obcen);
            TaEventType evtype = GetEventType(evcode);
            if (evtype == null) { msgcode = 936; return false; }
            if (evtype.PredefinedCode == "CEN" ||
                evtype.PredefinedCode == "CE0" ||
                evtype.PredefinedCode == "CE1" ||
                evtype.PredefinedCode == "CE2" ||
                evtype.PredefinedCode == "CE3") { msgcode = 940; return false; }
            // Past the check above, the != CE0–CE3 terms here are always true, so only a CEX type
            // or one with no role gets through; any other code gives 941.
            if (evtype.PredefinedCode != "CEX" &&
                evtype.PredefinedCode != "CE0" &&
                evtype.PredefinedCode != "CE1" &&
                evtype.PredefinedCode != "CE2" &&
                evtype.PredefinedCode != "CE3" &&
                evtype.PredefinedCode != string.Empty) { msgcode = 941; return false; }
            // All of CE0–CE3 are already held.
            if (obcen == null) { msgcode = 940; return false; }

            try {
                using (OleDbCommand command = 
                       new OleDbCommand("UPDATE EventTypes SET PredefinedCode=? WHERE EventTypeId=?")) {
                    // OleDb fills ? markers by position, so the code parameter must be added
                    // before the id.
                    command.Parameters.Add("@CENPAR", OleDbType.Char).Value = codestr;
                    command.Parameters.Add("@EVCode", OleDbType.Integer).Value = evcode;
                    command.Connection = this.DbCon;
                    this.TryOpenConnection();
                    command.ExecuteNonQuery();
                }//cmd
                msgcode = 942; return true;
            }
            catch (Exception) { msgcode = -1; throw; }
        } // SetCustomEntryEventType


        /// <summary>
        /// Returns the lowest free n of CE0–CE3 as a boxed int, or null when all are held; the
        /// name notwithstanding, it is not a maximum.
        /// </summary>
        private object GetMaxCenNumber() { 
            const string sql=@"SELECT PredefinedCode FROM EventTypes "+
                             "WHERE PredefinedCode='CE0' OR PredefinedCode='CE1' OR "+
                             "PredefinedCode='CE2' OR PredefinedCode='CE3'";
            List<string> used = new List<string>();
            using (OleDbCommand command = new OleDbCommand(sql))
            {
                command.Connection = this.DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // Trimmed so that fixed-width values padded with spaces still match the
                        // CE<n> strings below.
                        used.Add(reader["PredefinedCode"].ToString().Trim());
                    }
                    // For example, with CE0 and CE1 held the loop returns 2; with all four held it
                    // falls through to null.
                    for (int n = 0; n <= 3; n++)
                    {
                        if (!used.Contains("CE" + n)) return n;
                    }
                    return null;
                }
            } //cmd
        } //GetMaxCen

    } //class
} //ns
