/*
 * Lists every day definition ordered by code and leaves the dialogs and statements to EmplGroups'
 * shared helpers. Adding and editing both open DayDefEdit, and the grid reloads only after OK. A
 * delete first asks for confirmation, then removes the definition's periods before the definition
 * itself.
 */
using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the day definitions: parameters[0] the connection. A definition is added and
    /// edited in DayDefEdit; deleting one deletes its periods too.
    /// </summary>
    public class DayDefs : GridDocument
    {
        public DayDefs(object[] parameters) : base((OleDbConnection)parameters[0], PermisionsConsts.Tools_DayDefTypes_Add, PermisionsConsts.Tools_DayDefTypes_Edit, PermisionsConsts.Tools_DayDefTypes_Delete)
        {
        }

        protected override OleDbCommand SelectCommand()
        {
            return new OleDbCommand("SELECT DayDefinitionID, Code, Name, DayType, Custom1, Custom2 FROM DayDefinitions ORDER BY Code");
        }

        protected override void AddRow()
        {
            // Adding is editing with id -1; DayDefEdit receives that id.
            EditRow(-1);
        }

        protected override void EditRow(int id)
        {
            if (EmplGroups.ShowEdit(new DayDefEdit(id, _dbcon)))
                RefreshView();
        }

        protected override void DeleteRow(int id)
        {
            // Cancelling the confirmation leaves both tables untouched.
            if (!EmplGroups.ConfirmDelete(Convert.ToString(Grid.CurrentRow.Cells["Name"].Value)))
                return;
            // The periods go first and the DayDefinitions row follows.
            EmplGroups.Execute(_dbcon, "DELETE FROM DayDefinitionPeriods WHERE DayDefinitionID = ?", id);
            EmplGroups.Execute(_dbcon, "DELETE FROM DayDefinitions WHERE DayDefinitionID = ?", id);
        }
    }
}
