/*
 * Keeps event pictures and online events for a time-and-attendance application in a local SQLite
 * file, mapped from a database identifier string to an integer key. GetConnection finds or creates
 * the file in a folder and brings the schema up to date before handing out the connection. Callers
 * then turn their identifier into a key with GetDBKey and pass that key with the same connection
 * to the insert and lookup methods. Online events get growing row IDs, so a reader can poll with
 * GetMaxOnlineEventId and GetOnlineEventsFromId for rows added since the last ID it saw. Every
 * method that takes a connection opens it if it is closed and leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RACSControllersSDK;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// All members are static and share no state besides the file name, so callers keep and dispose
    /// the connection themselves.
    /// </summary>
    public class SQLiteUtils
    {
        /// <summary>
        /// Joined to the folder passed to GetConnection, so each folder holds at most one database
        /// under this name.
        /// </summary>
        static readonly string db_file = "rcp_master_2_data.db3";
        /// <summary>
        /// get connection to the local DB, if needed create it
        /// </summary>
        public static SQLiteConnection GetConnection(string dbfolder)
        {
            // A folder that starts with exactly two backslashes gets two more in front, e.g.
            // @"\\srv\share" becomes @"\\\\srv\share"; folders already starting with four, and
            // local paths, stay as they are.
            if (!dbfolder.StartsWith(@"\\\\"))
            {
                if(dbfolder.StartsWith(@"\\"))
                    dbfolder = @"\\" + dbfolder;
            }
            string path = Path.Combine(dbfolder, db_file);
            bool dbFileExist = File.Exists(path);
            // The writability check only runs before creating a new file; an existing file is
            // opened even in a folder the check would reject, and then null is never returned.
            if (!dbFileExist)
            {
                var fold_ok = IsFolderWritable(dbfolder);
                if (!fold_ok)
                {
                    return null;
                }
                // CreateFile makes an empty database, which the schema step fills with tables.
                SQLiteConnection.CreateFile(path);
            }
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + path);
            // Runs on every call, new file or not; the statements are idempotent, and the
            // connection comes back already open.
            SetupSQliteDbIfNecessary(connection);
            return connection;
        }

        /// <summary>
        /// Returns true when an Allow rule of the current user or one of its groups, explicit or
        /// inherited, grants WriteData and no Deny rule of theirs takes it away. Any failure reading
        /// the ACL yields false, except on a platform without ACLs, where the read-only attribute
        /// is asked.
        /// </summary>
        public static bool IsFolderWritable(string afolder)
        {
            string FolderPath = afolder;
            bool CanWrite = false;

            try
            {
                System.Security.AccessControl.AuthorizationRuleCollection Rules = System.IO.Directory.GetAccessControl(FolderPath).GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                System.Security.Principal.WindowsIdentity User = System.Security.Principal.WindowsIdentity.GetCurrent();

                foreach (System.Security.AccessControl.FileSystemAccessRule Rule in Rules)
                {
                    // A rule counts when it names the user's own SID or one of the user's group
                    // SIDs and its rights include every WriteData bit.
                    if ((Rule.IdentityReference.Equals(User.User) || User.Groups.Contains(Rule.IdentityReference))
                        && (Rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.WriteData) == System.Security.AccessControl.FileSystemRights.WriteData)
                    {
                        // A Deny rule wins over any Allow rule.
                        CanWrite = Rule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow;
                        // Stopping here keeps a later matching Allow rule from setting CanWrite
                        // back to true.
                        if (!CanWrite)
                            break;
                    }
                }
            }
            catch (System.UnauthorizedAccessException ex)
            {
                CanWrite = false;
            }
            catch (PlatformNotSupportedException)
            {
                // No ACLs here (mono): the folder's read-only attribute, set when the user may not
                // write it, decides instead.
                CanWrite = Directory.Exists(FolderPath) && (new DirectoryInfo(FolderPath).Attributes & FileAttributes.ReadOnly) == 0;
            }
            catch (Exception e)
            {
                CanWrite = false;
            }
            
            
            return CanWrite;
        }

        #region SQLITE persistence

        /// <summary>
        /// Each script uses IF NOT EXISTS, so running it against a database that already has the
        /// tables and indexes changes nothing.
        /// </summary>
        private static void SetupSQliteDbIfNecessary(SQLiteConnection sqlconn)
        {
            // The index on EventID is not unique, so the same DBKey and EventID pair can be stored
            // more than once.
            string default_picture_table = @"CREATE TABLE IF NOT EXISTS [EventPictures] (
                          [ID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                          [DBKey] INTEGER,
                          [EventID] INTEGER,
                          [PICTURE] BLOB NULL                          
                          );
                          CREATE INDEX IF NOT EXISTS EventIdPict ON EventPictures(EventID ASC);";

            string default_online_picture_table = @"CREATE TABLE IF NOT EXISTS [OnlineEventPictures] (
                          [ID] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                          [DBKey] INTEGER,
                          [EventDate] DATETIME,
                          [SubsystemId] INTEGER,
                          [ControllerId] INTEGER, 
                          [EventPlace] INTEGER,
                          [EventCode] INTEGER,
                          [UserId] INTEGER, 
                          [TaCode] INTEGER,
                          [PICTURE] BLOB NULL                          
                          )";


            // The unique index on DBUniqueID is what lets AddDBID's INSERT OR IGNORE skip a string
            // that is already registered.
            string default_dbs_table = @"CREATE TABLE IF NOT EXISTS [RCP2_DBS] (
                          [DBKey] INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,

                          [DBUniqueID] TEXT                          
                          );
                          CREATE UNIQUE INDEX IF NOT EXISTS rt2ids ON RCP2_DBS(DBUniqueID ASC);
                          ";


            CreateTablesIfNecessary(new List<string> {default_picture_table, default_online_picture_table, default_dbs_table}, sqlconn);
        }

        /// <summary>
        /// Scripts run in list order on one command object; an empty list returns before the
        /// connection is opened, and a failing script throws and leaves the remaining ones unrun.
        /// </summary>
        private static void CreateTablesIfNecessary(List<String> commands, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return;
            if (commands.Count == 0) return;
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand())
            {
                cmd.Connection = sqlconn;
                for (var i = 0; i < commands.Count; i++)
                {
                    var cmd_sql = commands[i];
                    cmd.CommandText = cmd_sql;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Registering before selecting means the lookup finds a row for any new identifier; a
        /// repeated identifier keeps its first key, e.g. "A" gets DBKey 1 on the first call and
        /// still 1 on every later call.
        /// </summary>
        public static int GetDBKey(string dbguid, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return -1;
            AddDBID(dbguid, sqlconn);
            return SelDBKey(dbguid, sqlconn);
        }




        /// <summary>
        /// Stores the descriptor's Picture bytes against the key from GetDBKey and an event number;
        /// there is no duplicate check, so a second call for the same pair adds another row.
        /// </summary>
        public static void AddPictureToRepository(int dbfilekey, int evid,
                                  PictureDescriptor pictureDescriptor, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return;
            string cmdtext = @"INSERT INTO EventPictures (DBKey, EventID, PICTURE) 
                                  VALUES(@GUIDDB, @EVTID, @PCTSTR)";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@GUIDDB", System.Data.DbType.Int32).Value = dbfilekey;
                cmd.Parameters.Add("@EVTID", System.Data.DbType.Int32).Value = evid;
                cmd.Parameters.Add("@PCTSTR", System.Data.DbType.Binary).Value = pictureDescriptor.Picture;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a missing row's null scalar into 0, so an unregistered identifier
        /// yields 0, not -1.
        /// </summary>
        private static int SelDBKey(string dbguid, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return -1;
            string cmdtext = @"SELECT DBKey FROM RCP2_DBS WHERE DBUniqueID=@DBID";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@DBID", System.Data.DbType.AnsiString).Value = dbguid;
                var res = cmd.ExecuteScalar();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// A duplicate identifier is ignored without error thanks to the unique index on
        /// DBUniqueID.
        /// </summary>
        public static void AddDBID(string dbguid, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return;
            string cmdtext = @"INSERT OR IGNORE INTO RCP2_DBS(DBUniqueID) 
                                  VALUES(@GUIDDB)";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@GUIDDB", System.Data.DbType.String).Value = dbguid;
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Serializes with BinaryFormatter; null gives null, and an object whose type is not
        /// serializable makes Serialize throw.
        /// </summary>
        private static byte[] ObjectToByteArray(object obj)
        {
            if (obj == null)
                return null;
            var bf = new BinaryFormatter();
            var ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        /// <summary>
        /// A closed-off case returns an empty array, while a key and event with no stored row give
        /// null, since ExecuteScalar returns null and the cast keeps it.
        /// </summary>
        public static byte[] GetPictureFromRepository(int dbkey, int evId, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return new byte[0];
            string cmdtext = @"SELECT PICTURE FROM EventPictures WHERE DBKey=@DBKEY AND EventID=@EVID";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@DBKEY", System.Data.DbType.Int32).Value = dbkey;
                cmd.Parameters.Add("@EVID", System.Data.DbType.Int32).Value = evId;
                var res = cmd.ExecuteScalar();
                return (byte[])res;
            }
        }

      
        /// <summary>
        /// Parameters are bound by name, so their order here need not match the VALUES list; a
        /// missing picture is stored as NULL.
        /// </summary>
        public static int AddOnlineEventToRepository(int dbkey, RACSEvent evt, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return -1;
            string cmdtext = @"INSERT INTO OnlineEventPictures (DBKey, EventDate, EventPlace, SubsystemId, ControllerId,  EventCode, UserId, TaCode, PICTURE) 
                                  VALUES(@GUIDDB, @EVTDATE, @EVTPLACE, @SUBSTID, @CTRLID, @EVTCODE, @USERID, @TACODE, @PCTSTR)";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@GUIDDB", System.Data.DbType.Int32).Value = dbkey;
                cmd.Parameters.Add("@EVTDATE", System.Data.DbType.DateTime).Value = evt.EventDate;
                cmd.Parameters.Add("@SUBSTID", System.Data.DbType.Int32).Value = evt.SubsystemID;
                cmd.Parameters.Add("@CTRLID", System.Data.DbType.Int32).Value = evt.ControllerID;
                cmd.Parameters.Add("@EVTPLACE", System.Data.DbType.Int32).Value = (int)evt.EventPlace;

               
                cmd.Parameters.Add("@EVTCODE", System.Data.DbType.Int32).Value = evt.EventCode;
                cmd.Parameters.Add("@USERID", System.Data.DbType.Int32).Value = evt.UserID;
                cmd.Parameters.Add("@TACODE", System.Data.DbType.Int32).Value = evt.TACode;

                cmd.Parameters.Add("@PCTSTR", System.Data.DbType.Binary).Value = evt.Picture == null ? (object)System.DBNull.Value : evt.Picture.Picture;


                cmd.ExecuteNonQuery();
            }
            // last_insert_rowid is per connection, so running it on the same connection right
            // after the insert yields that insert's ID, which is the method's result.
            const string getidcmd = "select last_insert_rowid()"; 
            using (var cmd = new SQLiteCommand(getidcmd, sqlconn))
            {

                if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
                var res = (int)(Int64)cmd.ExecuteScalar();

                var evtx = GetOnlineEventById(dbkey, res, sqlconn);
                return res;
            }

        }


        /// <summary>
        /// Both DBKey and ID must match, so an ID that belongs to another database key yields null,
        /// as does an ID with no row.
        /// </summary>
        public static RACSEvent GetOnlineEventById(int dbkey, int onlineEventId, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return null;
            string cmdtext = @"SELECT  EventDate, EventPlace, SubsystemId, ControllerId, EventCode, UserId, TaCode, PICTURE FROM OnlineEventPictures WHERE DBKey=@DBKEY AND ID=@EVID";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@DBKEY", System.Data.DbType.Int32).Value = dbkey;
                cmd.Parameters.Add("@EVID", System.Data.DbType.Int32).Value = onlineEventId;

                using (var reader = cmd.ExecuteReader())
                {

                    // Returns on the first row read; ID is the primary key, so at most one row can
                    // match.
                    while (reader != null && reader.Read())
                    {
                        var evdate = DateTime.Parse(reader["EventDate"].ToString());
                        var evtplace = (RACSEventSource)int.Parse(reader["EventPlace"].ToString());
                        var subid = int.Parse(reader["SubsystemId"].ToString());
                        var ctrlId = int.Parse(reader["ControllerId"].ToString());
                        var evtcode = int.Parse(reader["EventCode"].ToString());
                        var usrId = int.Parse(reader["UserId"].ToString());
                        var tacode = int.Parse(reader["TaCode"].ToString());
                        byte[] pic = (reader["PICTURE"] != System.DBNull.Value) ? (byte[])reader["PICTURE"] : null;

                        RACSEvent evt = null;
                        if (pic != null)
                        {
                            // Path.GetTempFileName creates an empty temporary file on disk each
                            // time a picture is found, and the descriptor is given that path along
                            // with the bytes.
                            evt = new RACSEvent(evdate, subid, evtplace, ctrlId, usrId, evtcode, tacode,
                                               new PictureDescriptor(Path.GetTempFileName(), pic));
                        }
                        else
                        {
                            evt = new RACSEvent(evdate, subid, evtplace, ctrlId, usrId, evtcode, tacode,
                                           null);
                        }
                        return evt;

                    }
                }
            }
            return null;
        }

        /// <summary>
        /// get the events after the given id, create a picture descriptor
        /// for each one with a picture, return a list of RACSEvents
        /// </summary>
        public static List<RACSEvent> GetOnlineEventsFromId(int dbkey, int onlineEventId, SQLiteConnection sqlconn)
        {
            // A null connection gives null, while a query with no matching rows gives an empty
            // list.
            if (sqlconn == null) return null;
            string cmdtext = @"SELECT  EventDate, EventPlace, SubsystemId, ControllerId, EventCode, UserId, TaCode, PICTURE FROM OnlineEventPictures WHERE DBKey=@DBKEY AND ID>@EVID";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();

            var rows = new List<RACSEvent>();
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@DBKEY", System.Data.DbType.Int32).Value = dbkey;
                cmd.Parameters.Add("@EVID", System.Data.DbType.Int32).Value = onlineEventId;

                using (var reader = cmd.ExecuteReader())
                {

                    // Every row builds a fresh RACSEvent, and each row with a picture creates its
                    // own temporary file through GetTempFileName.
                    while (reader != null && reader.Read())
                    {
                        var evdate = DateTime.Parse(reader["EventDate"].ToString());
                        var evtplace = (RACSEventSource)int.Parse(reader["EventPlace"].ToString());
                        var subid = int.Parse(reader["SubsystemId"].ToString());
                        var ctrlId = int.Parse(reader["ControllerId"].ToString());
                        var evtcode = int.Parse(reader["EventCode"].ToString());
                        var usrId = int.Parse(reader["UserId"].ToString());
                        var tacode = int.Parse(reader["TaCode"].ToString());
                        byte[] pic = (reader["PICTURE"] != System.DBNull.Value) ? (byte[])reader["PICTURE"] : null;

                        RACSEvent evt = null;
                        if (pic != null)
                        {
                            evt = new RACSEvent(evdate, subid, evtplace, ctrlId, usrId, evtcode,  tacode,
                                               new PictureDescriptor(Path.GetTempFileName(), pic));
                        }
                        else
                        {
                            evt = new RACSEvent(evdate, subid, evtplace, ctrlId, usrId, evtcode, tacode,
                                           null);
                        }
                       rows.Add(evt);

                    }
                }
            }
            return rows;
        }





        /// <summary>
        /// The -1 result works as a starting point for GetOnlineEventsFromId, since AUTOINCREMENT
        /// IDs start at 1 and all of them are greater than -1.
        /// </summary>
        public static int GetMaxOnlineEventId(int dbkey, SQLiteConnection sqlconn)
        {
            if (sqlconn == null) return -1;
            string cmdtext = @"SELECT  MAX(ID) As MAXID FROM OnlineEventPictures WHERE DBKey=@DBKEY";
            if (sqlconn.State != System.Data.ConnectionState.Open) sqlconn.Open();

            int res = -1;
            using (var cmd = new SQLiteCommand(cmdtext, sqlconn))
            {
                cmd.Parameters.Add("@DBKEY", System.Data.DbType.Int32).Value = dbkey;


                using (var reader = cmd.ExecuteReader())
                {

                    // MAX over no rows still returns one row whose MAXID is NULL; its string form
                    // fails int.Parse and the catch turns that into -1.
                    while (reader != null && reader.Read())
                    {
  
                        try
                        {
                            res = int.Parse(reader["MAXID"].ToString());
                        }
                        catch
                        {
                            res = -1;
                        }
                    }
                }
            }
            return res;
        }


        #endregion SQLITE persistence
    }
}
