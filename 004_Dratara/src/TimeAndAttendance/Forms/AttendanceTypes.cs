using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the attendance types: parameters[0] the connection. A type is added and edited
    /// in AttendanceTypeEdit, an entry/exit pair of types in AttendanceTypePairEdit; the
    /// predefined types stay.
    /// </summary>
    public class AttendanceTypes : GridDocument
    {
        public AttendanceTypes(object[] parameters) : base((OleDbConnection)parameters[0], PermisionsConsts.Tools_AttendanceTypes_Add, PermisionsConsts.Tools_AttendanceTypes_Edit, PermisionsConsts.Tools_AttendanceTypes_Delete)
        {
            Tools.Items.Add("AttendanceTypePairEdit", null, delegate { EmplGroups.ShowEdit(new AttendanceTypePairEdit(-1, _dbcon)); });
        }

        protected override OleDbCommand SelectCommand()
        {
            return new OleDbCommand("SELECT AttendanceTypeID, Code, Name, Custom1, Custom2, Predefined FROM AttendanceTypes ORDER BY Code");
        }

        protected override void AddRow()
        {
            EditRow(-1);
        }

        protected override void EditRow(int id)
        {
            if (EmplGroups.ShowEdit(new AttendanceTypeEdit(id, _dbcon)))
                RefreshView();
        }

        protected override void DeleteRow(int id)
        {
            if (EmplGroups.ConfirmDelete(Convert.ToString(Grid.CurrentRow.Cells["Name"].Value)))
                EmplGroups.Execute(_dbcon, "DELETE FROM AttendanceTypes WHERE AttendanceTypeID = ? AND Predefined = False", id);
        }
    }
}
