/*
 * Lists the event types ordered by code in the shared grid document, passing the three PassTypes
 * permission commands so the base enables add, edit and delete by the operator's rights. Editing
 * opens the EventTypeEdit dialog and reloads the grid only when the dialog reports success.
 */
using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the event (pass) types: parameters[0] the connection. A type is added and
    /// edited in EventTypeEdit; the predefined types stay.
    /// </summary>
    public class EventTypes : GridDocument
    {
        public EventTypes(object[] parameters) : base((OleDbConnection)parameters[0], PermisionsConsts.Tools_PassTypes_Add, PermisionsConsts.Tools_PassTypes_Edit, PermisionsConsts.Tools_PassTypes_Delete)
        {
        }

        protected override OleDbCommand SelectCommand()
        {
            return new OleDbCommand("SELECT EventTypeID, EventCode, Name, ShortName, Predefined FROM EventTypes ORDER BY EventCode");
        }

        protected override void AddRow()
        {
            // Adding reuses the edit path with the id -1, the same value CurrentId gives when no
            // row is selected.
            EditRow(-1);
        }

        protected override void EditRow(int id)
        {
            if (EmplGroups.ShowEdit(new EventTypeEdit(id, _dbcon)))
                RefreshView();
        }

        protected override void DeleteRow(int id)
        {
            // The Predefined = False condition makes a confirmed delete of a predefined type
            // remove no row; the base's delete button refreshes the grid afterwards.
            if (EmplGroups.ConfirmDelete(Convert.ToString(Grid.CurrentRow.Cells["Name"].Value)))
                EmplGroups.Execute(_dbcon, "DELETE FROM EventTypes WHERE EventTypeID = ? AND Predefined = False", id);
        }
    }
}
