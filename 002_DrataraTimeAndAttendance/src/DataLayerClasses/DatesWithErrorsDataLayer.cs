/*
 * Reads the negative IntervalTypeID codes stored in WorkHistory_Results for one employee and begin
 * hour, and returns each code as a WorkHistoryComment that carries the requested date. The query
 * runs on the inherited DbCon, so DbCon must be set first.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class DatesWithErrorsDataLayer : AbcDataLayer, IDatesWithErrorsDataLayer
    {
        public override OleDbConnection DbCon { get; set; }

        public List<WorkHistoryComment> GetCommentsForEmployeeAndDate(int emplid, DateTime dt)
        {
            List<WorkHistoryComment> theCommentList =
                new List<WorkHistoryComment>();

            using (
                var cmd =
                    new OleDbCommand(
                        "SELECT IntervalTypeID FROM WorkHistory_Results WHERE EmployeeID=? AND BeginHour=? AND IntervalTypeID<0"))
            {
                // OleDb binds "?" placeholders by position and ignores the names, so these two Add
                // calls must stay in the same order as EmployeeID and BeginHour in the SQL.
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = emplid;
                cmd.Parameters.Add("@ADATE", OleDbType.DBDate).Value = dt;
                cmd.Connection = DbCon;

                this.TryOpenConnection();

                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // The value must parse as a 16-bit integer, or short.Parse throws. For
                        // example, a stored -3 becomes CommentCode -3.
                        var itype = short.Parse(reader["IntervalTypeId"].ToString());

                        var comm = new WorkHistoryComment {ItemDate = dt, CommentCode = itype};
                        theCommentList.Add(comm);
                    }
                }
            }

            // When no rows match, the list comes back empty.
            return theCommentList;
        }
    }
}
