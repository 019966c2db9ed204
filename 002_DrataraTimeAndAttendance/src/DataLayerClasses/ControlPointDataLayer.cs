/*
 * Reads the ControlPoints table through OLE DB and turns each row into a TaControlPoint, putting
 * defaults in place of database nulls. GetControlPoints collects every row into a list, while
 * GetAnyControlPoint stops at the first row read and returns null when there is none. Both methods
 * run the same column list on the connection held in DbCon. Each one opens that connection with
 * TryOpenConnection before reading and calls TryCloseConnection once it is done. A connection must
 * be assigned to DbCon before either method is called, because each command takes its connection
 * from there.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class ControlPointDataLayer : AbcDataLayer, IControlPointDataLayer
    {
        /// <summary>
        /// Holds the connection that both queries run on; it is read and written only through the
        /// DbCon override.
        /// </summary>
        private OleDbConnection _dbCon;

        public override OleDbConnection DbCon
        {
           get { return this._dbCon; }
           set { this._dbCon = value; }
        }
        /// <summary>
        /// Returns one entry per row, in whatever order the provider gives them because the query
        /// has no ORDER BY; an empty table gives an empty list, not null.
        /// </summary>
        public List<TaControlPoint> GetControlPoints()
        {
            var list = new List<TaControlPoint>();
            using (
                var oleDbCommand =
                    new OleDbCommand(
                        "SELECT ControlPointID, ControlPointTAID, Address, Name, Custom1, Custom2, IsActive, ATTypeID, IPAddress, IPPort FROM ControlPoints"))
            {
                oleDbCommand.Connection = DbCon;
                this.TryOpenConnection();
                using (var oleDbDataReader = oleDbCommand.ExecuteReader())
                {
                    // The null check on the reader ends the loop at once instead of calling Read
                    // on a null reference.
                    while (oleDbDataReader != null && oleDbDataReader.Read())
                    {
                        // A null ID becomes -1; otherwise the value is parsed from its text, so 7
                        // becomes "7" and then 7.
                        var controlPointId = oleDbDataReader["ControlPointID"] is DBNull
                            ? -1
                            : int.Parse(oleDbDataReader["ControlPointID"].ToString());
                        // Casts straight to string, so this column must come back as text whenever
                        // it is not null.
                        var controlPointTAId = oleDbDataReader["ControlPointTAID"] is DBNull
                            ? string.Empty
                            : (string)oleDbDataReader["ControlPointTAID"];
                        var address = oleDbDataReader["Address"] is DBNull
                            ? -1
                            : int.Parse(oleDbDataReader["Address"].ToString());
                        var name = oleDbDataReader["Name"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Name"].ToString();
                        var custom1 = oleDbDataReader["Custom1"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Custom1"].ToString();
                        var custom2 = oleDbDataReader["Custom2"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Custom2"].ToString();
                        // A null IsActive counts as false; a boolean column's text is "True" or
                        // "False", and bool.Parse accepts both.
                        var isActive = !(oleDbDataReader["IsActive"] is DBNull) &&
                                     bool.Parse(oleDbDataReader["IsActive"].ToString());
                        var attypeId =  oleDbDataReader["ATTypeID"] is DBNull
                           ? -1
                           : short.Parse(oleDbDataReader["ATTypeID"].ToString());
                        var ipAddress = oleDbDataReader["IPAddress"] is DBNull
                           ? string.Empty
                           : (string) oleDbDataReader["IPAddress"];
                        // A null port becomes 0 rather than the -1 that the numeric fields above
                        // use.
                        var ipPort = oleDbDataReader["IpPort"] is DBNull
                            ? 0
                            : int.Parse(oleDbDataReader["IpPort"].ToString());
                        var taControlPoint = new TaControlPoint
                        {
                            ControlPointId = controlPointId,
                            ControlPointTaid = controlPointTAId,
                            Address = address,
                            Name = name,
                            Custom1 = custom1,
                            Custom2 = custom2,
                            IsActive = isActive,
                            AttypeId = attypeId,
                            IpAddress = ipAddress,
                            IpPort = ipPort
                        };
                        list.Add(taControlPoint);
                    }
                }
            }
            // Runs after the using blocks have disposed the reader and the command, so the
            // connection is closed last.
            this.TryCloseConnection();
            return list;
        }
        /// <summary>
        /// Returns the first row the provider yields; with no ORDER BY, which control point that is
        /// is not fixed.
        /// </summary>
        public TaControlPoint GetAnyControlPoint()
        {
            using (
                var oleDbCommand =
                    new OleDbCommand(
                        "SELECT ControlPointID, ControlPointTAID, Address, Name, Custom1, Custom2, IsActive, ATTypeID, IPAddress, IPPort FROM ControlPoints"))
            {
                oleDbCommand.Connection = DbCon;
                this.TryOpenConnection();
                using (var oleDbDataReader = oleDbCommand.ExecuteReader())
                {
                    while (oleDbDataReader != null && oleDbDataReader.Read())
                    {
                        // Parses with short.Parse where GetControlPoints uses int.Parse, so an ID
                        // such as 40000, above 32767, throws OverflowException here but reads fine
                        // in the list method.
                        var controlPointId = oleDbDataReader["ControlPointID"] is DBNull
                            ? -1
                            : short.Parse(oleDbDataReader["ControlPointID"].ToString());
                        var controlPointTAId = oleDbDataReader["ControlPointTAID"] is DBNull
                            ? string.Empty
                            : (string) oleDbDataReader["ControlPointTAID"];
                        // Address is also parsed as a short here, so values outside -32768 to
                        // 32767 throw OverflowException.
                        var address = oleDbDataReader["Address"] is DBNull
                            ? -1
                            : short.Parse(oleDbDataReader["Address"].ToString());
                        var name = oleDbDataReader["Name"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Name"].ToString();
                        var custom1 = oleDbDataReader["Custom1"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Custom1"].ToString();
                        var custom2 = oleDbDataReader["Custom2"] is DBNull
                            ? string.Empty
                            : oleDbDataReader["Custom2"].ToString();
                        var isActive = !(oleDbDataReader["IsActive"] is DBNull) &&
                                     bool.Parse(oleDbDataReader["IsActive"].ToString());
                        var attypeId = oleDbDataReader["ATTypeID"] is DBNull
                            ? -1
                            : short.Parse(oleDbDataReader["ATTypeID"].ToString());
                        var ipAddress = oleDbDataReader["IPAddress"] is DBNull
                           ? string.Empty
                           : (string)oleDbDataReader["IPAddress"];
                        var ipPort = oleDbDataReader["IpPort"] is DBNull? 0 : int.Parse(oleDbDataReader["IpPort"].ToString());
                        var taControlPoint = new TaControlPoint
                        {
                            ControlPointId = controlPointId,
                            ControlPointTaid = controlPointTAId,
                            Address = address,
                            Name = name,
                            Custom1 = custom1,
                            Custom2 = custom2,
                            IsActive = isActive,
                            AttypeId = attypeId,
                           
                            IpAddress = ipAddress,
                            IpPort = ipPort
                        };
                        // Closes the connection before returning from inside the loop, since this
                        // return skips the close further down; the using blocks still dispose the
                        // reader and the command.
                        this.TryCloseConnection();
                        return taControlPoint;
                    }
                }
            }
            // Reached only when the first Read returns false or the reader is null, and in that
            // case the method returns null.
            this.TryCloseConnection();
            return null;
        }
    }
}
