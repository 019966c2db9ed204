/*
 * Reads EmployeeGroups rows into TaGroup objects through one shared reader and inserts a
 * placeholder group. GetGroup and GetGroups both pass their query to ReadGroups, which adds the id
 * parameter only when one is given, calls TryOpenConnection and parses each row. InsertDummyGroup
 * looks the id up through GetGroup before inserting, so DbCon must be set before any of these
 * calls.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    /// <summary>
    /// Reads and adds rows of EmployeeGroups (EmployeeGroupID, Name).
    /// </summary>
    public class GroupDataLayer : AbcDataLayer, IGroupDataLayer
    {
        private OleDbConnection mDbCon;

        public override OleDbConnection DbCon
        {
            get { return mDbCon; }
            set { mDbCon = value; }
        }

        /// <summary>
        /// Returns null when no group has this id.
        /// </summary>
        public TaGroup GetGroup(int grpid)
        {
            // Only the first row read is returned; any further rows with the same id are dropped.
            List<TaGroup> found = ReadGroups("SELECT EmployeeGroupID, Name FROM EmployeeGroups WHERE EmployeeGroupID=?", grpid);
            return found.Count > 0 ? found[0] : null;
        }

        public List<TaGroup> GetGroups()
        {
            return ReadGroups("SELECT EmployeeGroupID, Name FROM EmployeeGroups ORDER BY EmployeeGroupID", null);
        }

        private List<TaGroup> ReadGroups(string query, int? grpid)
        {
            var list = new List<TaGroup>();
            using (OleDbCommand cmd = new OleDbCommand(query))
            {
                if (grpid.HasValue)
                    cmd.Parameters.Add("@GRPID", OleDbType.Integer).Value = grpid.Value;
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr != null && rdr.Read())
                        list.Add(new TaGroup { Id = int.Parse(rdr["EmployeeGroupID"].ToString()), Name = rdr["Name"].ToString() });
                }
            }
            return list;
        }

        /// <summary>
        /// Adds a group named after its id ("Group 3") unless the id is taken; true when a row was
        /// added.
        /// </summary>
        public bool InsertDummyGroup(int grpid)
        {
            // A taken id returns false without writing anything; the lookup and the insert run as
            // two separate commands.
            if (GetGroup(grpid) != null)
                return false;
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO EmployeeGroups(EmployeeGroupID, Name) VALUES (?, ?)"))
            {
                cmd.Parameters.Add("@GRPID", OleDbType.Integer).Value = grpid;
                // The name stored is the id's text alone: for id 3 the new row's Name is "3".
                cmd.Parameters.Add("@GRPNAME", OleDbType.Char).Value = grpid.ToString();
                cmd.Connection = DbCon;
                this.TryOpenConnection();
                return cmd.ExecuteNonQuery() == 1;
            }
        }
    }
}
