using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// A control point as events find it: its database id, its TAID key
    /// (subsystem/controller/direction, for example "3/12/0") and its name.
    /// </summary>
    public class ControlPointDescr
    {
        private int _controlPointId;
        private string _taid;
        private string _name;

        public ControlPointDescr(int cpid, string taid, string name)
        {
            _controlPointId = cpid;
            _taid = taid;
            _name = name;
        }

        public int ControlPointId
        {
            get { return _controlPointId; }
        }

        public string TAID
        {
            get { return _taid; }
        }

        public string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// The control points of the current database, looked up by TAID when events are stored.
    /// </summary>
    public class ControlPointsHandler
    {
        private List<ControlPointDescr> _controlPoints = new List<ControlPointDescr>();

        public void FillControlPointsFromCurrentDB(OleDbConnection dbcon)
        {
            DataLayerClasses.ControlPointDataLayer dl = new DataLayerClasses.ControlPointDataLayer { DbCon = dbcon };
            List<TaControlPoint> cps = dl.GetControlPoints();

            // Each call replaces the previous contents. When TAIDs repeat, the first row wins.
            _controlPoints.Clear();
            foreach (TaControlPoint cp in cps)
            {
                if (_controlPoints.Any(c => c.TAID == cp.ControlPointTaid))
                    continue;
                _controlPoints.Add(new ControlPointDescr(cp.ControlPointId, cp.ControlPointTaid, cp.Name));
            }
        }

        /// <summary>
        /// Returns null when no control point has this TAID.
        /// </summary>
        public ControlPointDescr FindControlPointTAIDOnList(string taid)
        {
            return _controlPoints.Find(c => c.TAID == taid);
        }
    }

    /// <summary>
    /// The system event types of the current database (table SystemEventTypes), looked up by the
    /// controller's event code.
    /// </summary>
    public class SystemEventTypesHandler
    {
        private List<SystemEventDescriptor> _systemEventTypes = new List<SystemEventDescriptor>();

        public void FillSystemEventTypesFromCurrentDB(OleDbConnection dbcon)
        {
            _systemEventTypes.Clear();
            using (OleDbCommand cmd = new OleDbCommand("SELECT SystemEventCode, SystemEventName, Predefined, PredefinedCode FROM SystemEventTypes", dbcon))
            {
                if (dbcon.State != System.Data.ConnectionState.Open)
                    dbcon.Open();
                using (OleDbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr != null && rdr.Read())
                    {
                        int code = int.Parse(rdr["SystemEventCode"].ToString());
                        // Codes are unique on the list; the first row of a code wins.
                        if (_systemEventTypes.Any(s => s.SystemEventCode == code))
                            continue;
                        _systemEventTypes.Add(new SystemEventDescriptor
                        {
                            SystemEventCode = code,
                            SystemEventName = rdr["SystemEventName"].ToString(),
                            Predefined = !(rdr["Predefined"] is System.DBNull) && System.Convert.ToBoolean(rdr["Predefined"]),
                            PredefinedCode = rdr["PredefinedCode"].ToString()
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no system event type has this code.
        /// </summary>
        public SystemEventDescriptor FindSystemEventTypeIdOnList(int code)
        {
            return _systemEventTypes.Find(s => s.SystemEventCode == code);
        }
    }
}
