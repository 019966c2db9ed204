/*
 * Reads and writes rows of the CommunicationChannel table over OleDb, turning each row into a
 * RACSChannel for the controller SDK. Every command uses the connection held in DbCon and calls
 * TryOpenConnection just before it runs. Values go in as positional OleDb parameters, so the order
 * of the Parameters.Add calls must follow the order of the ? placeholders in each statement.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class CommChannelDataLayer : AbcDataLayer, ICommChannelDataLayer
    {
        /// <summary>
        /// Backing store for DbCon. The caller supplies the connection, and no method here closes
        /// it.
        /// </summary>
        private OleDbConnection dbConnection;

        public override OleDbConnection DbCon
        {
            get => dbConnection;
            set => dbConnection = value;
        }
        public void InsertCommChannel(int commchanNo, int commChanType, string paramStr, int serialPortNo, string ipAddr, int ipPort, bool isActive)
        {
            // OleDb ignores the parameter names and binds values by position, so the seven Add
            // calls follow the column list in order.
            using (var write = new OleDbCommand("INSERT INTO CommunicationChannel(`CommChannel#`, `CommChannelType`, `ParamStr`, `SerialPortNo`,`IPAddr`,`IpPort`,`IsActive`)  VALUES(?, ?, ?, ?, ?, ?, ?)"))
            {
                write.Parameters.Add("@CCHANID", OleDbType.Integer).Value = commchanNo;
                write.Parameters.Add("@CCHANTYPE", OleDbType.Integer).Value = commChanType;
                write.Parameters.Add("@PARAMSTRS", OleDbType.Char).Value = paramStr;
                write.Parameters.Add("@SERPORTNO", OleDbType.Integer).Value = serialPortNo;
                write.Parameters.Add("@IPADR", OleDbType.Char).Value = ipAddr;
                write.Parameters.Add("@IPPORT", OleDbType.Integer).Value = ipPort;
                write.Parameters.Add("@ISACT", OleDbType.Boolean).Value = isActive;
                write.Connection = DbCon;
                this.TryOpenConnection();
                write.ExecuteNonQuery();
            }
        }

        public bool CheckIfCommChannelExist(int commChanID)
        {
            // Delegates to the base class with the bracketed key column and table names.
            return this.ExistsIntIdInTable(commChanID, "[CommChannel#]", "[CommunicationChannel]");
        }

        public List<RACSChannel> GetCommunicationChannels()
        {
            var returnList = new List<RACSChannel>();
            using (var read = new OleDbCommand("SELECT `CommChannel#`, `CommChannelType`, `ParamStr`, `SerialPortNo`,`IPAddr`,`IpPort`,`IsActive` FROM CommunicationChannel"))
            {
                read.Connection = DbCon;
                this.TryOpenConnection();

                using (var reader = read.ExecuteReader())
                {
                    // Each row becomes one channel, so an empty table returns an empty list rather
                    // than null.
                    while (reader != null && reader.Read())
                    {
                        // Numeric columns are parsed from their string form. A value such as 40000
                        // makes short.Parse throw an OverflowException, and a null cell, which
                        // becomes an empty string, makes it throw a FormatException.
                        var commChannelId = short.Parse(reader["CommChannel#"].ToString());
                        var commChannelType = short.Parse(reader["CommChannelType"].ToString());
                        // Unlike the IPAddr column, ParamStr is cast directly, so a null cell here
                        // throws instead of becoming an empty string.
                        var paramStr = (string)reader["ParamStr"];
                        var serialPortNo = short.Parse(reader["SerialPortNo"].ToString());
                        var ipAddr = reader["IPAddr"].ToString();
                        var ipPort = int.Parse(reader["IpPort"].ToString());
                        var isActive = bool.Parse(reader["IsActive"].ToString());
                        // The stored type number is cast straight to RACSChannelType to choose the
                        // kind of channel constructed.
                        var commChannel = new RACSChannel((RACSChannelType)commChannelType) {ComPort = serialPortNo, CommChannelID = commChannelId, ParamStr = paramStr, IPAddr = ipAddr, IPPort = ipPort, IsActive = isActive};
                        returnList.Add(commChannel);
                    }
                }
            }

            return returnList;
        }


        public void UpdateCommChannel(int commchanNo, int commChanType, string paramStr, int serialPortNo, string ipAddr, int ipPort, bool isActive)
        {
            using (var update = new OleDbCommand("UPDATE CommunicationChannel SET `CommChannelType`=" +
                                                 " ?," +
                                                 "`ParamStr`=?," +
                                                 "`SerialPortNo`= ?," +
                                                 "`IPAddr`=?,`IpPort`=?,`IsActive`= ? WHERE `CommChannel#`=@CCHANID"))
            {
                // Parameters bind by position, so the SET values are added in statement order.
                update.Parameters.Add("@CCHANTYPE", OleDbType.Integer).Value = commChanType;
                update.Parameters.Add("@PARAMSTRS", OleDbType.Char).Value = paramStr;
                update.Parameters.Add("@SERPORTNO", OleDbType.Integer).Value = serialPortNo;
                update.Parameters.Add("@IPADR", OleDbType.Char).Value = ipAddr;
                update.Parameters.Add("@IPPORT", OleDbType.Integer).Value = ipPort;
                update.Parameters.Add("@ISACT", OleDbType.Boolean).Value = isActive;
                // The channel id is added last because its placeholder comes last, in the WHERE
                // clause.
                update.Parameters.Add("@CCHANID", OleDbType.Integer).Value = commchanNo;
                update.Connection = DbCon;
                this.TryOpenConnection();
                update.ExecuteNonQuery();
            }
        }
    }
}
