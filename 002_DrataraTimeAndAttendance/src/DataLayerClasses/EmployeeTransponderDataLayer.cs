/*
 * Reads and deletes rows of the EmployeeTransponders table through the OleDb connection held in
 * DbCon, turning each row read into a RACSUser built from its UserID, TransponderNo and
 * EmployeeTAID columns. Both readers call TryOpenConnection before executing, while DeleteByTaid
 * does not, so the connection must already be open when it runs.
 */
using RACSControllersSDK;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
	public class EmployeeTransponderDataLayer : AbcDataLayer, IEmployeeTransponderDataLayer
	{
		private OleDbConnection dbCon;
		public override OleDbConnection DbCon
		{
			get { return dbCon; }
			set { dbCon = value; }
		}

        public List<RACSUser> GetTransponders(long empltaid)
        {
            List<RACSUser> transps = new List<RACSUser>();
            using (var cmd = new OleDbCommand("SELECT TransponderID, UserId, EmployeeTAID, TransponderNo, DescriptiveName, Comment1, Comment2 FROM EmployeeTransponders WHERE EmployeeTAID=?"))
               {
                // OleDb binds the positional ? placeholder by the order in which parameters are
                // added, not by the name given here.
                cmd.Parameters.Add("@ETAID", OleDbType.Char).Value = empltaid;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {

                    while (reader != null && reader.Read())
                    {
                        // The value is parsed as a short, so a UserID outside -32768..32767 throws
                        // OverflowException; for example, "1200" becomes 1200.
                        int userId = short.Parse(reader["UserID"].ToString());
                        // These direct casts throw InvalidCastException when the column holds
                        // DBNull.
                        string transNo = (string)reader["TransponderNo"];
                        string tempUid = (string)reader["EmployeeTAID"];
                        RACSUser trans = new RACSUser(userId, transNo, string.Empty, tempUid);
                        transps.Add(trans);
                    }
                }
            }
                // Returns an empty list when no row matches the given EmployeeTAID.
                return transps;
        }

        public void DeleteByTaid(string empltaid)
        {
            using (var cmd = new OleDbCommand("DELETE FROM EmployeeTransponders WHERE EmployeeTAID=?"))
            {
                cmd.Parameters.Add("@ETAID", OleDbType.Char).Value = empltaid;
                cmd.Connection = DbCon;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Maps every row the same way as GetTransponders, with no WHERE filter.
        /// </summary>
        public List<RACSUser> GetAllTransponders()
        {
            List<RACSUser> transps = new List<RACSUser>();
            using (var cmd = new OleDbCommand("SELECT TransponderID, UserId, EmployeeTAID, TransponderNo, DescriptiveName, Comment1, Comment2 FROM EmployeeTransponders"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {

                    while (reader != null && reader.Read())
                    {
                        int userId = short.Parse(reader["UserID"].ToString());
                        string transNo = (string)reader["TransponderNo"];
                        string tempUid = (string)reader["EmployeeTAID"];
                        RACSUser trans = new RACSUser(userId, transNo, string.Empty, tempUid);
                        transps.Add(trans);
                    }
                }
            }
            return transps;
        }
	}
}
