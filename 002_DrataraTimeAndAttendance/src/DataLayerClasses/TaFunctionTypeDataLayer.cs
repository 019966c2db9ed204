/*
 * Reads the FunctionTypes table through the inherited DbCon. One method maps every row to a
 * TaFunctionType; the other finds the FunctionId for a FunctionNo. Both attach DbCon to a new
 * OleDbCommand, call TryOpenConnection and then read with a data reader, so DbCon must be assigned
 * before either is called.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class TaFunctionTypeDataLayer : AbcDataLayer, ITaFunctionTypeDataLayer
    {
        public override OleDbConnection DbCon { get; set; }

        /// <summary>
        /// There is no ORDER BY, so list order is whatever the database returns. An empty table
        /// gives an empty list.
        /// </summary>
        public List<TaFunctionType> GetTaFunctionTypes()
        {
            var ftypeList = new List<TaFunctionType>();

            using (var cmd = new OleDbCommand("SELECT FunctionId, FunctionNo, FunctionName FROM FunctionTypes"))
            {
                cmd.Connection = DbCon;
                this.TryOpenConnection();

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // FunctionId and FunctionNo must fit a short, or short.Parse throws.
                        var fid = short.Parse(reader["FunctionId"].ToString());
                        var fno = short.Parse(reader["FunctionNo"].ToString());
                        var fname = reader["FunctionName"].ToString();

                        var ftype = new TaFunctionType {FunctionId = fid, FunctionNo = fno, FunctionName = fname};

                        ftypeList.Add(ftype);
                    }
                }

                return ftypeList;
            }
        }

        public int GetTaFunctionIdByFunType(int ftypecode)
        {
            using (var cmd = new OleDbCommand("SELECT FunctionId FROM FunctionTypes WHERE FunctionNo=?"))
            {
                cmd.Parameters.Add("@FNCode", OleDbType.Integer).Value = ftypecode;

                cmd.Connection = DbCon;
                this.TryOpenConnection();

                // -1 is what the caller gets when no row has the requested FunctionNo.
                short fid = -1;
                using (var reader = cmd.ExecuteReader())
                {
                    // Each row overwrites fid, so if several rows share a FunctionNo, the last one
                    // read wins. For example, ids 3 then 7 give 7.
                    while (reader != null && reader.Read())
                    {
                        fid = short.Parse(reader["FunctionId"].ToString());
                    }

                    // The short is widened to int on return, so -1 stays -1.
                    return fid;
                }
            }
        }
    }
}
