/*
 * Reads and writes settings kept as rows of the DatabaseInfo table, where each row pairs a Key
 * with a text Val, using the OleDbConnection held in DbCon. Getters for fixed keys run a SELECT
 * and keep the Val of the last row read, so a missing key yields an empty string or false. The
 * matching setters run an UPDATE and then call the getter to confirm what was stored.
 * CheckKeyExists, CreateKey, SetKeyValuePair and GetKey accept any key, and the last two create
 * the row first when it is missing so that their UPDATE or SELECT has a row to act on. DbCon must
 * be assigned before any of these methods runs.
 */
#region Using Directives

using System;
using System.Data.OleDb;

#endregion

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class DatabaseInfoDataLayer : AbcDataLayer, IDataBaseInfoDataLayer
    {
        #region AbcDataLayer implementation

        /// <summary>
        /// Connection used by every command in this class; it is assigned from outside and is
        /// neither created nor disposed here.
        /// </summary>
        public override OleDbConnection DbCon { get; set; }

        #endregion

        #region Implementation of IDataBaseInfoDataLayer

        public string GetDBGuid()
        {
            string out_guid = string.Empty;
            using (var cmd = new OleDbCommand("SELECT Val FROM DatabaseInfo WHERE Key='DBGUID'"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = cmd.ExecuteReader())
                {
                    // If several rows carry the key, the loop leaves the last row's Val; if none
                    // match, the empty initial value is returned.
                    while (reader != null && reader.Read())
                    {
                        out_guid = reader["Val"].ToString();
                    }
                }
            }
            return out_guid;
        }

        public bool SetDBGuid(string guid)
        {
            try
            {
                using (var cmd = new OleDbCommand("UPDATE DatabaseInfo SET VAL=@DBGUID WHERE Key='DBGUID'"))
                {
                    // OleDb binds parameters by position rather than by name, so this single
                    // parameter fills the only placeholder in the statement.
                    cmd.Parameters.Add("@DBGUID", OleDbType.Char).Value = guid;
                    cmd.Connection = DbCon;
                    this.TryOpenConnection();
                    cmd.ExecuteNonQuery();
                }
                // Success means the value read back equals the one requested; any exception gives
                // false, and an UPDATE that matches no row leaves a non-empty guid unconfirmed, so
                // that also gives false.
                return GetDBGuid() == guid;
            }
            catch
            {
                return false;
            }
        }

        public bool CheckPictureDatabasePathExists()
        {
            // Returns true when the PictureDatabasePath key is present.
            return ExistsKey("PictureDatabasePath");
        }

        public void CreatePictureDatabaseKey()
        {
            using (var command = new OleDbCommand("INSERT INTO DatabaseInfo VALUES('PictureDatabasePath', ?)", DbCon))
            {
                // The new row starts with an empty Val; the key name is written as a literal in
                // the first column.
                command.Parameters.Add("@NEWDatabasePath", OleDbType.Char).Value = "";
                command.ExecuteNonQuery();
            }
        }

        public string GetPictureDataBasePath()
        {
            string out_dbpath = string.Empty;
            using (var cmd = new OleDbCommand(@"SELECT Val FROM DatabaseInfo WHERE [Key]='PictureDatabasePath'"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        out_dbpath = reader["Val"].ToString();
                    }
                }
            }
            return out_dbpath;
        }

        public bool SetPictureDatabasePath(string picturedbpath)
        {
            try
            {
                using (var cmd = new OleDbCommand("UPDATE DatabaseInfo SET VAL=@NEWDBPATH WHERE [Key]='PictureDatabasePath'"))
                {
                    cmd.Parameters.Add("@NEWDBPATH", OleDbType.Char).Value = picturedbpath;
                    cmd.Connection = DbCon;
                    this.TryOpenConnection();
                    cmd.ExecuteNonQuery();
                }
            return GetPictureDataBasePath() == picturedbpath;
            }
            catch
            {
                return false;
            }


        }

        public bool GetSavePicturesOption()
        {
            bool out_opt = false;
            using (var cmd = new OleDbCommand(@"SELECT Val FROM DatabaseInfo WHERE [Key]='SavePicturesOption'"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        try
                        {
                            // bool.Parse accepts "True" or "False" in any letter case, which is
                            // the form SetSavePicturesOption stores; an empty or other Val makes
                            // Parse throw, and the result falls back to false.
                            out_opt = bool.Parse(reader["Val"].ToString());

                        }
                        catch
                        {
                            out_opt = false;
                        }
                    }
                }
            }
            return out_opt;
        }

        public bool SetSavePicturesOption(bool saveOpt)
        {
            try
            {
                using (var cmd = new OleDbCommand("UPDATE DatabaseInfo SET VAL=@NEWSAVEOPTION WHERE [Key]='SavePicturesOption'"))
                {
                    // bool.ToString produces "True" or "False", which GetSavePicturesOption can
                    // parse back.
                    cmd.Parameters.Add("@NEWSAVEOPTION", OleDbType.Char).Value = saveOpt.ToString();
                    cmd.Connection = DbCon;
                    this.TryOpenConnection();
                    cmd.ExecuteNonQuery();
                }
                return GetSavePicturesOption() == saveOpt;
            }
            catch
            {
                return false;
            }
        }

        public bool CheckKeyExists(string key)
        {
            return ExistsKey(key);
        }

        public void CreateKey(string key)
        {
            this.TryOpenConnection();
                // With no column list, the two values fill the table's columns in their declared
                // order: the key first, then an empty value.
                using (var command = new OleDbCommand("INSERT INTO DatabaseInfo VALUES(?, ?)", DbCon))
                {
                    command.Parameters.Add("@NEWKEY", OleDbType.Char).Value = key;
                    command.Parameters.Add("@NEWVALUE", OleDbType.Char).Value = string.Empty;
                    command.ExecuteNonQuery();
                }
        }

        public void SetKeyValuePair(string akey, string avalue)
        {
            if (!CheckKeyExists(akey))
                CreateKey(akey);

                // Parameters are bound by position, so the value must be added before the key to
                // match the order of the two placeholders.
                using (var command = new OleDbCommand("UPDATE DatabaseInfo SET VAL=? WHERE Key=?", DbCon))
                {
                    command.Parameters.Add("@NEWVALUE", OleDbType.Char).Value = avalue;
                    command.Parameters.Add("@NEWKEY", OleDbType.Char).Value = akey;
                    command.ExecuteNonQuery();
                }

        }

        public string GetKey(string akey)
        {
            // Reading a missing key inserts it with an empty value, so the call returns an empty
            // string and the new row remains in the table afterwards.
            if (!CheckKeyExists(akey))
                CreateKey(akey);
            string out_value = string.Empty;
            using (var cmd = new OleDbCommand(@"SELECT Val FROM DatabaseInfo WHERE [Key]=?"))
            {
                cmd.Parameters.Add("@AKEY", OleDbType.Char).Value = akey;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        try
                        {
                            out_value = reader["Val"].ToString();

                        }
                        catch
                        {
                            out_value = string.Empty;
                        }
                    }
                }
            }
            return out_value;
        }

        #endregion
    }
}
