/*
 * Stores and loads a control point's extra time-and-attendance function-key modes in the
 * ControlPointsExtraTaModes table through the connection held in DbCon. Reading turns each row
 * into a RACSFunctionKey. Updating replaces the whole set: it deletes the control point's rows,
 * then inserts one row per key, so a later read returns the last list written. Each command runs
 * on DbCon after TryOpenConnection.
 */
using Dratara.TimeAndAttendance.DataLayerInterfaces;
using System.Collections.Generic;
using System.Data.OleDb;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class ControlPointsExtraTaModesDataLayer : AbcDataLayer, IControlPointsExtraTaModes
    {
        #region Implementation of AbcDataLayer

        private OleDbConnection dbCon;
        public override OleDbConnection DbCon { get => dbCon; set => dbCon = value; }

        #endregion

        #region Implementation of IControlPointsExtraTaModes

        public List<RACSFunctionKey> GetControlPointExtraTaModes(int controlPointId)
        {
            var list = new List<RACSFunctionKey>();

            using (var cmd = new OleDbCommand("SELECT FunctionKeyId, FunctionId, EventTypeId " +
                                           "FROM ControlPointsExtraTaModes " +
                                           "WHERE ControlPointId=?"))
            {
                // OleDb binds parameters by position, not by name, so this one fills the single ?
                // placeholder.
                cmd.Parameters.Add("@CTRLPOINTID", OleDbType.Integer).Value = controlPointId;
                cmd.Connection = this.DbCon;
                this.TryOpenConnection();
                using (var dr = cmd.ExecuteReader())
                {
                    // If there are no matching rows, an empty list is returned, not null.
                    while (dr?.Read() ?? false)
                    {
                        // A NULL column or a value outside the short range makes short.Parse
                        // throw, which abandons the whole read.
                        var fKeyId = short.Parse(dr["FunctionKeyId"].ToString());
                        var funcId = short.Parse(dr["FunctionId"].ToString());
                        var eventId = short.Parse(dr["EventTypeId"].ToString());
                        list.Add(new RACSFunctionKey(fKeyId, fKeyId, false, funcId, eventId));
                    }
                }
            }
            return list;
        }


        public void UpdateControlPointExtraTaModes(int controlPointId, List<RACSFunctionKey> modes)
        {
            // The delete runs before any insert and outside a transaction. An empty modes list
            // just clears the control point, and a failing insert leaves only the keys inserted
            // before it.
            DeleteAllAdditionalModesForControlPoint(controlPointId);
            using (var cmd = new OleDbCommand("INSERT INTO ControlPointsExtraTaModes(ControlPointId, FunctionKeyId, FunctionId, EventtypeID) " +
                                              "VALUES (?, ?, ?, ?)"))
            {
                cmd.Connection = this.DbCon;
                this.TryOpenConnection();
                foreach (var key in modes)
                {
                    // Each key clears and re-adds the parameters so that all four stay in the same
                    // order as the ? placeholders.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = controlPointId;
                    cmd.Parameters.Add("@FKID", OleDbType.Integer).Value = key.ID;
                    cmd.Parameters.Add("@FUNNO", OleDbType.Integer).Value = key.FunID;
                    cmd.Parameters.Add("@EVID", OleDbType.Integer).Value = key.TAPassType;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        #endregion

        #region Private methods

        private void DeleteAllAdditionalModesForControlPoint(int controlPointId)
        {
            using (var cmd = new OleDbCommand("DELETE FROM ControlPointsExtraTaModes WHERE ControlPointId=?"))
            {
                cmd.Parameters.Add("@CTRLPOINTID", OleDbType.Integer).Value = controlPointId;
                cmd.Connection = this.DbCon;
                this.TryOpenConnection();
                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
