using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the employee groups the operator may see: parameters[0] the connection. A
    /// group is added and edited in EmplGroupEdit; the operator who adds a group gets its
    /// privilege.
    /// </summary>
    public class EmplGroups : GridDocument
    {
        public EmplGroups(object[] parameters) : base((OleDbConnection)parameters[0], PermisionsConsts.View_EmployeeGroups_Add, PermisionsConsts.View_EmployeeGroups_Edit, PermisionsConsts.View_EmployeeGroups_Delete)
        {
        }

        protected override OleDbCommand SelectCommand()
        {
            OleDbCommand cmd = new OleDbCommand("SELECT EmployeeGroupID, Name, Custom1, Custom2 FROM EmployeeGroups WHERE EmployeeGroupID IN (SELECT GroupID FROM OperatorsGroupsPrivileges WHERE OperatorID = ?) ORDER BY Name");
            cmd.Parameters.Add("@OperatorID", OleDbType.Integer).Value = MainForm.OperatorID;
            return cmd;
        }

        protected override void AddRow()
        {
            EmplGroupEdit edit = new EmplGroupEdit(_dbcon, -1);
            if (ShowEdit(edit))
                MainForm.OperatorPermissions.InsertCurrentOperatorPrivilegeToNewGroup(_dbcon, MainForm.OperatorID, edit.EmployeeGroupID);
            RefreshView();
            MainForm.RefreshNavigationTree();
        }

        protected override void EditRow(int id)
        {
            if (ShowEdit(new EmplGroupEdit(_dbcon, id)))
            {
                RefreshView();
                MainForm.RefreshNavigationTree();
            }
        }

        protected override void DeleteRow(int id)
        {
            if (!ConfirmDelete(Convert.ToString(Grid.CurrentRow.Cells["Name"].Value)))
                return;
            Execute(_dbcon, "DELETE FROM OperatorsGroupsPrivileges WHERE GroupID = ?", id);
            Execute(_dbcon, "DELETE FROM EmployeeGroups WHERE EmployeeGroupID = ?", id);
            MainForm.RefreshNavigationTree();
        }

        /// <summary>
        /// Shows an edit control in a DialogHostForm; true when it was closed with OK.
        /// </summary>
        internal static bool ShowEdit(Control edit)
        {
            using (DialogHostForm dhf = new DialogHostForm(edit))
            {
                dhf.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                return dhf.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Asks, as the Operators document does, whether the named record is to be deleted.
        /// </summary>
        internal static bool ConfirmDelete(string name)
        {
            return MessageBox.Show(LocalizedString.Format(Misc.m132, 132, name), Misc.m133, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        /// <summary>
        /// Runs a statement with integer parameters on the open (or opened) connection.
        /// </summary>
        internal static int Execute(OleDbConnection dbcon, string sql, params int[] args)
        {
            using (OleDbCommand cmd = new OleDbCommand(sql, dbcon))
            {
                foreach (int a in args)
                    cmd.Parameters.Add("?", OleDbType.Integer).Value = a;
                if (dbcon.State != System.Data.ConnectionState.Open) dbcon.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
