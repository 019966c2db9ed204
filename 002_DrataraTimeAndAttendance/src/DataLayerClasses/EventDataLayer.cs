/*
 * Reads and writes rows of the Events table through the OleDbConnection assigned to DbCon, mapping
 * joined rows to TaEvent objects with their event type and control point. Each query builds a
 * parameterized command with positional ? placeholders, attaches DbCon, calls
 * DalcExtensions.TryOpenConnection on this layer and then executes. The count queries report
 * whether events exist in a year or a month, or for an exact timestamp, employee and control
 * point. UpdateEvent finds a row by that same triple rather than by EventID. Inserts share one
 * prepared command created on first use, and InsertEvents sums the per-row counts.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerInterfaces;

namespace Dratara.TimeAndAttendance.DataLayerClasses
{
    public class EventDataLayer : AbcDataLayer, IEventDataLayer
    {
        /// <summary>
        /// Created once by PrepareInsertCmd and reused by both InsertEvent overloads; only its
        /// parameter values and Connection change between calls.
        /// </summary>
        private OleDbCommand _insertCommand;
        private OleDbConnection _dbCon;

        public EventDataLayer()
        {
        }

        /// <summary>
        /// Overrides the base property; it must be set before any method runs, because every
        /// command takes its connection from here.
        /// </summary>
        public override OleDbConnection DbCon
        {
            get { return _dbCon; }
            set { _dbCon = value; }
        }

        public List<TaEvent> GetEventsForPeriod(TaEmployee employee, DateTime dateFrom, DateTime dateTo)
        {
            List<TaEvent> events = new List<TaEvent>();
            // The nested outer joins keep every event row even without a matching control point,
            // employee, group or type, but the WHERE test on Employees.EmployeeID drops rows with
            // no employee.
            using (OleDbCommand cmd = new OleDbCommand(
                "SELECT Events.DateTime AS EvDate, Events.Edited, Employees.EmployeeTAID, Employees.FirstName, Employees.LastName, " +
                "EmployeeGroups.Name AS EmployeeGroupsName, ControlPoints.Name AS ControlPointsName, EventTypes.Name AS EventTypesName, " +
                "Events.EventID, Employees.EmployeeID, Events.Deleted As Deleted, Employees.EmployeeGroupID, Events.EventId, " +
                "Events.ControlPointID AS ControlPointId, EventTypes.EventTypeID As EvTypeID, EventTypes.EventCode AS EventCode, " +
                "EventTypes.Predefined As Predefined, EventTypes.PredefinedCode As Predef " +
                "FROM EventTypes RIGHT JOIN (EmployeeGroups RIGHT JOIN ((Events LEFT JOIN ControlPoints ON Events.ControlPointID = ControlPoints.ControlPointID) " +
                "LEFT JOIN Employees ON Events.EmployeeID = Employees.EmployeeID) ON EmployeeGroups.EmployeeGroupID = Employees.EmployeeGroupID) " +
                "ON EventTypes.EventTypeID = Events.EventTypeID " +
                "WHERE (((Events.DateTime)>=? And (Events.DateTime)<=?) AND ((Employees.EmployeeID)=?)) ORDER BY Events.DateTime"))
            {
                // OLE DB binds parameters by position, not name, so these Add calls must follow
                // the order of the ? marks: start date, end date, employee id; both date bounds
                // are inclusive.
                cmd.Parameters.Add("@DTFROM", OleDbType.Date).Value = dateFrom;
                cmd.Parameters.Add("@DTTO", OleDbType.Date).Value = dateTo;
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employee.EmployeeId;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // Columns are read as text and parsed back, so a null EventCode, EvTypeID
                        // or Predefined value becomes an empty string whose parse throws and ends
                        // the whole read.
                        DateTime eventDate = DateTime.Parse(reader["EvDate"].ToString());
                        TaEventType eventType = new TaEventType
                        {
                            EventCode = short.Parse(reader["EventCode"].ToString()),
                            EventName = reader["EventTypesName"].ToString(),
                            PredefinedCode = reader["Predef"].ToString(),
                            Predefined = bool.Parse(reader["Predefined"].ToString()),
                            EventTypeId = short.Parse(reader["EvTypeID"].ToString())
                        };
                        // ControlPointTaid receives the numeric ControlPointID column as text;
                        // ControlPointId is not assigned here.
                        TaControlPoint controlPoint = new TaControlPoint
                        {
                            ControlPointTaid = reader["ControlPointId"].ToString(),
                            Name = reader["ControlPointsName"].ToString()
                        };
                        // A null Deleted counts as deleted, while a null Edited counts as not
                        // edited; a row with both columns null yields IsDeleted true and IsEdited
                        // false.
                        bool isDeleted = reader["Deleted"] is DBNull || bool.Parse(reader["Deleted"].ToString());
                        bool isEdited = !(reader["Edited"] is DBNull) && bool.Parse(reader["Edited"].ToString());
                        int eventId = int.Parse(reader["EventId"].ToString());

                        // Every event shares the caller's employee object rather than one built
                        // from the Employees columns.
                        events.Add(new TaEvent
                        {
                            AnEmployee = employee,
                            EventController = controlPoint,
                            EventDate = eventDate,
                            TaType = eventType,
                            IsDeleted = isDeleted,
                            IsEdited = isEdited,
                            EventID = eventId
                        });
                    }
                    // Rows arrive sorted by DateTime from the ORDER BY, and an empty range gives
                    // an empty list rather than null.
                    return events;
                }
            }
        }

        public bool AreThereEventsForYear(int year)
        {
            // Both bounds are midnight values, so the range runs from the first instant of the
            // year through 00:00 of its last day.
            DateTime dateFrom = new DateTime(year, 1, 1);
            DateTime dateTo = new DateTime(year, 12, 31);
            using (OleDbCommand cmd = new OleDbCommand("SELECT Count([DateTime]) As EvDateCount From Events WHERE Events.DateTime>=? AND Events.DateTime<=?"))
            {
                cmd.Parameters.Add("@DTFROM", OleDbType.Date).Value = dateFrom;
                cmd.Parameters.Add("@DTTO", OleDbType.Date).Value = dateTo;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader != null && reader.Read())
                    {
                        // The COUNT comes back as text and is parsed into a long; any count above
                        // zero means true, and no row at all gives false.
                        return long.Parse(reader["EvDateCount"].ToString()) > 0L;
                    }
                    return false;
                }
            }
        }

        public bool AreThereEventsForYearAndMonth(int year, int month)
        {
            DateTime dateFrom = new DateTime(year, month, 1);
            // DaysInMonth picks the last day, so month 2 of a leap year gives 29; as in the yearly
            // check, the end bound is that day at 00:00.
            DateTime dateTo = new DateTime(year, month, DateTime.DaysInMonth(year, month));
            using (OleDbCommand cmd = new OleDbCommand("SELECT Count(Events.DateTime) AS EvDateCount From Events WHERE Events.DateTime>=? AND Events.DateTime<=?"))
            {
                cmd.Parameters.Add("@DTFROM", OleDbType.Date).Value = dateFrom;
                cmd.Parameters.Add("@DTTO", OleDbType.Date).Value = dateTo;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader != null && reader.Read())
                    {
                        return long.Parse(reader["EvDateCount"].ToString()) > 0L;
                    }
                    return false;
                }
            }
        }

        public bool CheckDuplicateDeletedEvent(DateTime dateTime, int employeeId, int accessPointId)
        {
            // Matches an exact timestamp, employee and control point among rows flagged Deleted,
            // whatever their event type.
            using (OleDbCommand cmd = new OleDbCommand("SELECT Count(Events.DateTime) AS EvDateCount From Events WHERE Events.DateTime=? AND Events.EmployeeId=? AND Events.ControlPointID=? AND Events.Deleted=True"))
            {
                cmd.Parameters.Add("@EVDATE", OleDbType.Date).Value = dateTime;
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeId;
                cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = accessPointId;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader != null && reader.Read())
                    {
                        // The count is parsed as a short, so a count above short.MaxValue would
                        // make short.Parse throw.
                        return short.Parse(reader["EvDateCount"].ToString()) > 0;
                    }
                    return false;
                }
            }
        }

        public int UpdateEvent(DateTime newdateTime, int newemployeeId, int newaccessPointId, int neweventtypeid, bool newedited, bool newdeleted, DateTime oldevdate, int oldemplid, int oldcpid)
        {
            // The row is found by its old timestamp, employee and control point, not by EventID,
            // so every row sharing that triple is rewritten and the result can exceed 1.
            using (OleDbCommand cmd = new OleDbCommand("UPDATE    Events SET [DateTime] = ?, EmployeeID = ?, ControlPointID = ?, EventTypeID = ?, Edited = ?, Deleted = ? WHERE ([DateTime] = ?) AND (EmployeeID = ?) AND (ControlPointID = ?)"))
            {
                // Parameter order must match the placeholders: the six SET values first, then the
                // three old key values for the WHERE clause.
                cmd.Parameters.Add("@NEWDATE", OleDbType.Date).Value = newdateTime;
                cmd.Parameters.Add("@NEWEMPLID", OleDbType.Integer).Value = newemployeeId;
                cmd.Parameters.Add("@NEWCPID", OleDbType.Integer).Value = newaccessPointId;
                cmd.Parameters.Add("@NEWEVTPID", OleDbType.Integer).Value = neweventtypeid;
                cmd.Parameters.Add("@EDT", OleDbType.Boolean).Value = newedited;
                cmd.Parameters.Add("@DELETED", OleDbType.Boolean).Value = newdeleted;
                cmd.Parameters.Add("@EVDATE", OleDbType.Date).Value = oldevdate;
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = oldemplid;
                cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = oldcpid;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                try
                {
                    // Returns the number of rows affected; any execution error is swallowed and
                    // reported as 0, the same result as when no row matched.
                    return cmd.ExecuteNonQuery();
                }
                catch
                {
                    return 0;
                }
            }
        }

        public bool CheckDuplicateEvent(DateTime dateTime, int employeeId, int accessPointId, int passTypeId)
        {
            // Unlike CheckDuplicateDeletedEvent, this also requires the event type to match and
            // counts only rows not flagged Deleted.
            using (OleDbCommand cmd = new OleDbCommand("SELECT Count(Events.DateTime) AS EvDateCount From Events WHERE Events.DateTime=? AND Events.EmployeeId=? AND Events.ControlPointID=? AND Events.EventTypeID=? AND Events.Deleted=False"))
            {
                cmd.Parameters.Add("@EVDATE", OleDbType.Date).Value = dateTime;
                cmd.Parameters.Add("@EMPLID", OleDbType.Integer).Value = employeeId;
                cmd.Parameters.Add("@CTRPID", OleDbType.Integer).Value = accessPointId;
                cmd.Parameters.Add("@EVTPID", OleDbType.Integer).Value = passTypeId;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                using (OleDbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader != null && reader.Read())
                    {
                        return short.Parse(reader["EvDateCount"].ToString()) > 0;
                    }
                    return false;
                }
            }
        }

        public int InsertEvent(DateTime newdateTime, int newemployeeId, int newaccessPointId, int neweventtypeid, bool newedited, bool newdeleted)
        {
            // Values are set by index 0 to 5, which must follow the column order in the INSERT
            // text built by PrepareInsertCmd.
            PrepareInsertCmd();
            _insertCommand.Parameters[0].Value = newdateTime;
            _insertCommand.Parameters[1].Value = newemployeeId;
            _insertCommand.Parameters[2].Value = newaccessPointId;
            _insertCommand.Parameters[3].Value = neweventtypeid;
            _insertCommand.Parameters[4].Value = newedited;
            _insertCommand.Parameters[5].Value = newdeleted;
            // Reassigning the connection on each call means a DbCon changed after the command was
            // prepared still takes effect.
            _insertCommand.Connection = DbCon;
            DalcExtensions.TryOpenConnection(this);
            try
            {
                return _insertCommand.ExecuteNonQuery();
            }
            catch
            {
                // A failed insert returns 0 instead of throwing, so callers can detect failure
                // only from the count.
                return 0;
            }
        }

        private void PrepareInsertCmd()
        {
            // The connection is opened before Prepare, because OleDbCommand.Prepare needs an open
            // connection.
            DalcExtensions.TryOpenConnection(this);
            // The command is built and prepared once; later calls only attempt to open the
            // connection.
            if (_insertCommand == null)
            {
                _insertCommand = new OleDbCommand("INSERT INTO `Events`(`DateTime`,`EmployeeID`,`ControlPointID`,`EventTypeID`, `Edited`, `Deleted`) VALUES (?, ?, ?, ?, ?, ?)");
                _insertCommand.Connection = DbCon;
                _insertCommand.Parameters.Add("@NEWDATE", OleDbType.Date);
                _insertCommand.Parameters.Add("@NEWEMPLID", OleDbType.Integer);
                _insertCommand.Parameters.Add("@NEWCPID", OleDbType.Integer);
                _insertCommand.Parameters.Add("@NEWEVTPID", OleDbType.Integer);
                _insertCommand.Parameters.Add("@EDT", OleDbType.Boolean);
                _insertCommand.Parameters.Add("@DELETED", OleDbType.Boolean);
                _insertCommand.Prepare();
            }
        }

        public int InsertEvent(TaEvent theevt)
        {
            PrepareInsertCmd();
            _insertCommand.Parameters[0].Value = theevt.EventDate;
            _insertCommand.Parameters[1].Value = theevt.AnEmployee.EmployeeId;
            // The foreign key comes from EventController.ControlPointId, a different property from
            // the ControlPointTaid that GetEventsForPeriod fills.
            _insertCommand.Parameters[2].Value = theevt.EventController.ControlPointId;
            _insertCommand.Parameters[3].Value = theevt.TaType.EventTypeId;
            _insertCommand.Parameters[4].Value = theevt.IsEdited;
            _insertCommand.Parameters[5].Value = theevt.IsDeleted;
            _insertCommand.Connection = DbCon;
            DalcExtensions.TryOpenConnection(this);
            try
            {
                return _insertCommand.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
        }

        public int InsertEvents(List<TaEvent> theevtList)
        {
            int inserted = 0;
            // Each event is inserted separately with no transaction, so rows inserted before a
            // failure stay; three events where the second fails return 2.
            foreach (TaEvent evt in theevtList)
            {
                inserted += InsertEvent(evt);
            }
            return inserted;
        }

        public void DeleteEvent(int evid)
        {
            // Removes the row physically by EventID, unlike the Deleted flag written by
            // UpdateEvent and the insert methods; an id with no matching row changes nothing.
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM Events WHERE EventID=?"))
            {
                cmd.Parameters.Add("@EVTID", OleDbType.Integer).Value = evid;
                cmd.Connection = DbCon;
                DalcExtensions.TryOpenConnection(this);
                // There is no catch here, so a database error reaches the caller, and the
                // affected-row count is discarded.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
