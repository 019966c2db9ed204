/*
 * Loads the commands and employee groups of one operator once, in the constructor, and answers
 * command checks from that cache. The static and write methods work on the
 * OperatorsGroupsPrivileges table directly. Each method that takes a connection opens it only if
 * it is closed, and closes only what it opened itself. Of the write methods, only
 * InsertCurrentOperatorPrivilegeToNewGroup updates the cached groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.Security
{
    /// <summary>
    /// The rights of one operator: the commands of the Operators table (a ';' separated list of
    /// PermisionsConsts keys) and the employee groups of OperatorsGroupsPrivileges. The
    /// administrator holds every command.
    /// </summary>
    public class Permissions
    {
        /// <summary>
        /// Makes ContainsCommand true for any input. GetGroupListForOperator does not consult it.
        /// </summary>
        private readonly bool _isAdmin;
        private readonly List<string> _commands = new List<string>();
        private readonly List<int> _groups = new List<int>();
        private readonly int _operatorId;

        public Permissions(OleDbConnection conn, int operatorId, bool isAdmin)
        {
            _operatorId = operatorId;
            _isAdmin = isAdmin;
            bool close = OpenIfClosed(conn);
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("SELECT Permissions FROM Operators WHERE OperatorID = ?", conn))
                {
                    cmd.Parameters.AddWithValue("@OperatorID", operatorId);
                    object perms = cmd.ExecuteScalar();
                    // Null means no matching operator row, and DBNull means an empty field; either
                    // leaves the command list empty. "A;;B" gives A and B, but "A; B" keeps " B"
                    // with its space.
                    if (perms != null && perms != DBNull.Value)
                        _commands.AddRange(perms.ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                }
                // Reads on the same connection, before the finally block may close it.
                _groups.AddRange(ReadGroups(conn, operatorId));
            }
            finally
            {
                if (close) conn.Close();
            }
        }

        /// <summary>
        /// True when the operator holds at least one of the commands.
        /// </summary>
        public bool ContainsCommand(params string[] commands)
        {
            // For an administrator this returns true even when no command is passed; for anyone
            // else an empty call gives false.
            if (_isAdmin)
                return true;
            // List.Contains compares case-sensitively, so the stored keys must match exactly.
            foreach (string command in commands)
                if (_commands.Contains(command))
                    return true;
            return false;
        }

        public List<int> GetGroupListForOperator(int operatorId)
        {
            // Returns a copy, so callers cannot change the cache. The copy holds the constructor's
            // groups plus those added by InsertCurrentOperatorPrivilegeToNewGroup.
            if (operatorId == _operatorId)
                return new List<int>(_groups);
            // Any other operator is read fresh on each call, over a new connection.
            using (OleDbConnection conn = new OleDbConnection(Data.Connection.ConnectionString))
            {
                conn.Open();
                return ReadGroups(conn, operatorId);
            }
        }

        public void GrantGroupPrivilegesToOperator(OleDbConnection conn, int operatorId, List<int> groupIds)
        {
            bool close = OpenIfClosed(conn);
            try
            {
                // Inserts each id without checking what is already held. It does not update the
                // cache, even when operatorId is this operator.
                foreach (int groupId in groupIds)
                    InsertPrivilege(conn, operatorId, groupId);
            }
            finally
            {
                if (close) conn.Close();
            }
        }

        public void InsertCurrentOperatorPrivilegeToNewGroup(OleDbConnection conn, int operatorId, int groupId)
        {
            bool close = OpenIfClosed(conn);
            try
            {
                InsertPrivilege(conn, operatorId, groupId);
                // Keeps the cache in step only when the new privilege is for this operator.
                if (operatorId == _operatorId && !_groups.Contains(groupId))
                    _groups.Add(groupId);
            }
            finally
            {
                if (close) conn.Close();
            }
        }

        /// <summary>
        /// The cached groups of an instance are not cleared.
        /// </summary>
        public static void RevokeAllGroupPrivilegesFrom(int operatorId, OleDbConnection conn)
        {
            bool close = OpenIfClosed(conn);
            try
            {
                using (OleDbCommand cmd = new OleDbCommand("DELETE FROM OperatorsGroupsPrivileges WHERE OperatorID = ?", conn))
                {
                    cmd.Parameters.AddWithValue("@OperatorID", operatorId);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                if (close) conn.Close();
            }
        }

        /// <summary>
        /// Gives the administrators every employee group they do not hold yet.
        /// </summary>
        public static void UpdateAdminPrivilegesToAllGroups(OleDbConnection conn)
        {
            bool close = OpenIfClosed(conn);
            try
            {
                // UCASE makes the login match in any case. The -1 is never bound, because these
                // queries hold no '?'.
                List<int> admins = ReadInts(conn, "SELECT OperatorID FROM Operators WHERE UCASE(Login) = 'ADMIN'", -1);
                List<int> groups = ReadInts(conn, "SELECT EmployeeGroupID FROM EmployeeGroups", -1);
                foreach (int admin in admins)
                {
                    // Reads what each administrator already holds, so only the missing operator
                    // and group pairs are inserted.
                    List<int> held = ReadGroups(conn, admin);
                    foreach (int group in groups)
                        if (!held.Contains(group))
                            InsertPrivilege(conn, admin, group);
                }
            }
            finally
            {
                if (close) conn.Close();
            }
        }

        private static List<int> ReadGroups(OleDbConnection conn, int operatorId)
        {
            return ReadInts(conn, "SELECT GroupID FROM OperatorsGroupsPrivileges WHERE OperatorID = ?", operatorId);
        }

        private static List<int> ReadInts(OleDbConnection conn, string sql, int operatorId)
        {
            List<int> list = new List<int>();
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            {
                // A '?' in the SQL gets the single operator parameter.
                if (sql.Contains("?"))
                    cmd.Parameters.AddWithValue("@OperatorID", operatorId);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        if (!reader.IsDBNull(0))
                            list.Add(Convert.ToInt32(reader.GetValue(0)));
                }
            }
            return list;
        }

        private static void InsertPrivilege(OleDbConnection conn, int operatorId, int groupId)
        {
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO OperatorsGroupsPrivileges (OperatorID, GroupID) VALUES (?, ?)", conn))
            {
                cmd.Parameters.AddWithValue("@OperatorID", operatorId);
                cmd.Parameters.AddWithValue("@GroupID", groupId);
                cmd.ExecuteNonQuery();
            }
        }

        private static bool OpenIfClosed(OleDbConnection conn)
        {
            // Returning false tells the caller not to close a connection it did not open.
            if (conn.State == ConnectionState.Open)
                return false;
            conn.Open();
            return true;
        }
    }
}
