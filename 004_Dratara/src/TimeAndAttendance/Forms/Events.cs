/*
 * Shows pass events not marked Deleted within a date range, optionally for one control point, in
 * the shared grid document under the PassEvents permissions. The constructor narrows the range
 * from the filter, and SelectCommand binds it as query parameters. Adding and editing share one
 * dialog built from a date picker and three lookup combos. Every change goes through
 * EventDataLayer and then reloads both the grid and the main window's navigation tree.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the pass events: parameters[0] the filter, parameters[1] the connection, then
    /// the year (Year, Month), the month (Month) or the control point id (ControlPoint). Events
    /// are added, edited and deleted through EventDataLayer; an added or edited one is marked
    /// Edited.
    /// </summary>
    public class Events : GridDocument
    {
        /// <summary>
        /// These defaults span every date the query can match, and -1 means no control point
        /// filter, so a filter other than Year, Month or ControlPoint shows all events.
        /// </summary>
        private readonly DateTime _from = new DateTime(1900, 1, 1);
        private readonly DateTime _to = new DateTime(9999, 12, 31);
        private readonly int _controlPointId = -1;

        public Events(object[] parameters) : base((OleDbConnection)parameters[1], PermisionsConsts.View_PassEvents_Add, PermisionsConsts.View_PassEvents_Edit, PermisionsConsts.View_PassEvents_Delete)
        {
            switch ((EventsReportFilter)parameters[0])
            {
                case EventsReportFilter.Year:
                    // The range is half-open: year Y runs from 1 January of Y up to, but not
                    // including, 1 January of Y+1, matching the query's >= and < tests.
                    _from = new DateTime((int)parameters[2], 1, 1);
                    _to = _from.AddYears(1);
                    break;
                case EventsReportFilter.Month:
                    // For month 12, AddMonths rolls the end over to 1 January of the next year.
                    _from = new DateTime((int)parameters[2], (int)parameters[3], 1);
                    _to = _from.AddMonths(1);
                    break;
                // This filter keeps the full default date range and only sets the control point
                // id.
                case EventsReportFilter.ControlPoint:
                    _controlPointId = (int)parameters[2];
                    break;
            }
        }

        protected override OleDbCommand SelectCommand()
        {
            // OLE DB parameters are positional ?, so the control point id is bound twice, once for
            // the -1 test and once for the match. The Parameters.Add calls must follow the order
            // of the ? marks in the text.
            OleDbCommand cmd = new OleDbCommand("SELECT e.EventID, e.[DateTime], e.EmployeeID, emp.LastName, emp.FirstName, e.ControlPointID, cp.Name AS ControlPoint, e.EventTypeID, et.Name AS EventType, e.Edited"
                + " FROM ((Events e LEFT JOIN Employees emp ON e.EmployeeID = emp.EmployeeID) LEFT JOIN ControlPoints cp ON e.ControlPointID = cp.ControlPointID) LEFT JOIN EventTypes et ON e.EventTypeID = et.EventTypeID"
                + " WHERE e.Deleted = False AND e.[DateTime] >= ? AND e.[DateTime] < ? AND (? = -1 OR e.ControlPointID = ?) ORDER BY e.[DateTime]");
            cmd.Parameters.Add("@FROM", OleDbType.Date).Value = _from;
            cmd.Parameters.Add("@TO", OleDbType.Date).Value = _to;
            cmd.Parameters.Add("@CP1", OleDbType.Integer).Value = _controlPointId;
            cmd.Parameters.Add("@CP2", OleDbType.Integer).Value = _controlPointId;
            return cmd;
        }

        private EventDataLayer DataLayer
        {
            // Each use creates a fresh data layer bound to the document's connection.
            get { return new EventDataLayer { DbCon = _dbcon }; }
        }

        protected override void AddRow()
        {
            // A null row marks the add case in Edit.
            DataGridViewRow none = null;
            Edit(none);
        }

        protected override void EditRow(int id)
        {
            Edit(Grid.CurrentRow);
        }

        private void Edit(DataGridViewRow row)
        {
            // The picker starts at the current time for a new event and at the row's time for an
            // edit.
            DateTimePicker when = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Value = row == null ? DateTime.Now : (DateTime)row.Cells["DateTime"].Value };
            ComboBox empl = LookupCombo("SELECT EmployeeID, LastName & ' ' & FirstName AS FullName FROM Employees ORDER BY LastName", row == null ? null : row.Cells["EmployeeID"].Value);
            ComboBox cp = LookupCombo("SELECT ControlPointID, Name FROM ControlPoints ORDER BY Name", row == null ? null : row.Cells["ControlPointID"].Value);
            ComboBox evt = LookupCombo("SELECT EventTypeID, Name FROM EventTypes ORDER BY Name", row == null ? null : row.Cells["EventTypeID"].Value);
            // Returns without saving when the dialog is cancelled or any combo has no selection,
            // as happens when its lookup table is empty.
            if (!AskFields(Text, new string[] { "DateTime", "EmployeeID", "ControlPointID", "EventTypeID" }, new Control[] { when, empl, cp, evt })
                || empl.SelectedValue == null || cp.SelectedValue == null || evt.SelectedValue == null) return;

            // An update passes the row's original date-time, employee and control point after the
            // new values; the two literal flags are the same for insert and update.
            if (row == null)
                DataLayer.InsertEvent(when.Value, (int)empl.SelectedValue, (int)cp.SelectedValue, (int)evt.SelectedValue, true, false);
            else
                DataLayer.UpdateEvent(when.Value, (int)empl.SelectedValue, (int)cp.SelectedValue, (int)evt.SelectedValue, true, false,
                    (DateTime)row.Cells["DateTime"].Value, (int)row.Cells["EmployeeID"].Value, (int)row.Cells["ControlPointID"].Value);
            // The tree is refreshed too because its pass-event years and months come from the
            // stored event dates.
            RefreshView();
            MainForm.RefreshNavigationTree();
        }

        protected override void DeleteRow(int id)
        {
            // The base's delete button refreshes the grid after this returns, so only the tree is
            // refreshed here.
            DataLayer.DeleteEvent(id);
            MainForm.RefreshNavigationTree();
        }
    }
}
