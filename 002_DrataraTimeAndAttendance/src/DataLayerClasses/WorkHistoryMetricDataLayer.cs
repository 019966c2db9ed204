/*
 * Loads the work-history metric record from the WorkHistoryMetric table over an OLE DB connection
 * and maps its columns into a TaWorkHistoryMetric. The connection comes from outside through
 * DbCon, so it must be assigned before GetWorkHistoryMetric runs. That method then opens it
 * through the base class helper and reads every row.
 */
using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class WorkHistoryMetricDataLayer : AbcDataLayer, IWorkHistoryMetricDataLayer
    {
        /// <summary>
        /// Backing store for DbCon; it stays null until a caller assigns a connection.
        /// </summary>
        private OleDbConnection dbCon;

        public override OleDbConnection DbCon
        {
            get { return this.dbCon; }
            set { this.dbCon = value; }
        }

        public TaWorkHistoryMetric GetWorkHistoryMetric()
        {
            TaWorkHistoryMetric whm = null;
            const string SQL_EVENT = "SELECT BeginDate, EndDate, GroupIds, OperatorName, GenerationDate, DatabasePath, IsExternal, OperatorId " +
                                     "FROM WorkHistoryMetric";
            using (OleDbCommand cmd = new OleDbCommand(SQL_EVENT))
            {
                cmd.Connection = this.DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    // Each row replaces whm, so with several rows the last one read wins, and with
                    // no rows the method returns null.
                    while (reader != null && reader.Read())
                    {
                        // Values pass through ToString and then Parse, so a DBNull date becomes an
                        // empty string and Parse throws a FormatException; parsing follows the
                        // current culture.
                        DateTime beginDate = DateTime.Parse(reader["BeginDate"].ToString());
                        DateTime endDate = DateTime.Parse(reader["EndDate"].ToString());
                        string groupIds = reader["GroupIds"].ToString();
                        string operatorName = reader["OperatorName"].ToString();
                        DateTime genDate = DateTime.Parse(reader["GenerationDate"].ToString());
                        string databasePath = reader["DatabasePath"].ToString();
                        // bool.Parse accepts only "True" or "False" in any letter case; other text
                        // such as "1" throws.
                        bool isExternal = bool.Parse(reader["IsExternal"].ToString());
                        // Only OperatorId tolerates DBNull, which it maps to -1.
                        int operatorId = reader["OperatorId"] is DBNull ? -1 : int.Parse(reader["OperatorId"].ToString());

                        whm = new TaWorkHistoryMetric
                                  {
                                      BeginDate = beginDate,
                                      EndDate = endDate,
                                      GroupIds = groupIds,
                                      OperatorName = operatorName,
                                      GenerationDate = genDate,
                                      DatabasePath = databasePath,
                                      IsExternal = isExternal,
                                      OperatorId = operatorId
                                  };
                    }
                }
            }

            return whm;
        }
    }
}
