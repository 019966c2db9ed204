/*
 * Loads one operator into a private data set, shows its login and password, and shows its
 * permissions as ticks in a tree built from the public static string fields of PermisionsConsts.
 * When the hosting form closes with OK, the edits are written back. Load calls FillDataSet; if
 * that succeeds, it hooks the host's FormClosing, and if it fails, it closes the host. On an OK
 * close, ValidateLogin runs and then UpdateDatabase runs, and if either fails the close is
 * cancelled. Permissions are stored as the semicolon-joined paths of the ticked leaf nodes. Errors
 * are shown to the user and passed to a DialogHostForm host through RowError.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Security;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// The dialog content that adds (operatorID -1) or edits an operator: login, password and the
    /// commands the operator may use, ticked in the same tree as the Operators document shows.
    /// </summary>
    public class OperatorEdit : UserControl
    {
        /// <summary>
        /// -1 means a new operator; after a successful save it holds the OperatorID read back from
        /// the saved row.
        /// </summary>
        private int _operatorID;
        private readonly string _password;
        private readonly OleDbConnection _dbcon;
        private readonly OperatorsDataSet operatorsDataSet = new OperatorsDataSet();
        /// <summary>
        /// Set only in Load, and only when the host is a DialogHostForm; otherwise it stays null
        /// and RowError just stores its value.
        /// </summary>
        private DialogHostForm _parentForm;
        private string _rowError = string.Empty;
        private readonly Label label1 = new Label();
        private readonly Label label2 = new Label();
        private readonly TextBox loginTextBox = new TextBox();
        private readonly TextBox passwordTextBox = new TextBox();
        private readonly TreeView treeView1 = new TreeView();
        private readonly ErrorProvider errorProvider1 = new ErrorProvider();

        public OperatorEdit(int operatorID, string password, OleDbConnection dbcon)
        {
            _operatorID = operatorID;
            _password = password;
            _dbcon = dbcon;
            label1.Name = "label1";
            label1.Text = "label1";
            label1.SetBounds(8, 11, 100, 20);
            loginTextBox.Name = "loginTextBox";
            loginTextBox.BackColor = SystemColors.Info;
            loginTextBox.SetBounds(110, 8, 200, 20);
            label2.Name = "label2";
            label2.Text = "label2";
            label2.SetBounds(8, 37, 100, 20);
            passwordTextBox.Name = "passwordTextBox";
            passwordTextBox.UseSystemPasswordChar = true;
            passwordTextBox.SetBounds(110, 34, 200, 20);
            treeView1.Name = "treeView1";
            treeView1.CheckBoxes = true;
            treeView1.SetBounds(8, 62, 330, 300);
            treeView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeView1.AfterCheck += treeView1_AfterCheck;
            errorProvider1.ContainerControl = this;
            Controls.AddRange(new Control[] { label1, loginTextBox, label2, passwordTextBox, treeView1 });
            Name = "OperatorEdit";
            Size = new Size(346, 370);
            // Implicit validation on focus change is turned off; the login is checked only by
            // ValidateLogin when the host closes with OK.
            AutoValidate = AutoValidate.Disable;
            // The tree holds one node per part of each PermisionsConsts key ("View.Employees.Add"),
            // named as the part, as Operators.LocalizeTreeView expects.
            foreach (FieldInfo f in typeof(PermisionsConsts).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // For each key, the walk starts at the root and descends one level per
                // dot-separated part. The key indexer returns the existing node or null, so a
                // missing node is added with the part as both key and text. For example,
                // "View.Employees.Add" and "View.Employees.Edit" share the View and Employees
                // nodes and end in two leaves.
                TreeNodeCollection nodes = treeView1.Nodes;
                foreach (string part in ((string)f.GetValue(null)).Split('.'))
                    nodes = (nodes[part] ?? nodes.Add(part, part)).Nodes;
            }
            Operators.LocalizeTreeView(treeView1);
            treeView1.ExpandAll();
            // Data is loaded in the Load handler rather than in the constructor, so nothing
            // touches the database until the control is first shown.
            Load += OperatorEdit_Load;
        }

        internal int OperatorID
        {
            get { return _operatorID; }
        }

        /// <summary>
        /// Before Load sets _parentForm, or when the host is not a DialogHostForm, the value is
        /// only stored and not forwarded.
        /// </summary>
        internal string RowError
        {
            get { return _rowError; }
            set
            {
                _rowError = value;
                if (_parentForm != null) _parentForm.SetError(value);
            }
        }

        /// <summary>
        /// The first row of the private Operators table. It exists only after FillDataSet succeeds;
        /// before that the table is empty and indexing it fails.
        /// </summary>
        private OperatorsDataSet.OperatorsRow Row
        {
            get { return operatorsDataSet.Operators[0]; }
        }

        private bool FillDataSet()
        {
            try
            {
                // A new operator gets an empty login, the password passed to the constructor, and
                // Predefined false; its OperatorID is read back after UpdateDatabase.
                if (_operatorID == -1)
                {
                    OperatorsDataSet.OperatorsRow row = (OperatorsDataSet.OperatorsRow)operatorsDataSet.Operators.NewRow();
                    row.Login = string.Empty;
                    row.Password = _password;
                    row.Predefined = false;
                    operatorsDataSet.Operators.Rows.Add(row);
                }
                else
                {
                    OperatorsDataSet.OperatorsDataTable dt = OperatorsDataSet.GetOperatorsTableAdapter(_dbcon).GetDataByOperatorID(_operatorID);
                    // A zero-row result means the operator no longer exists in the database.
                    if (dt.Count == 0)
                        DatabaseExceptions.ThrowRecordDeletedByAnotherUser();
                    // The fetched row is merged into this control's own data set, so Row and the
                    // later Update both work on the same table.
                    operatorsDataSet.Operators.Merge(dt);
                }
            }
            catch (DatabaseErrorException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.RowError;
                return false;
            }
            catch (SystemException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.Message;
                return false;
            }
            loginTextBox.Text = Row.Login;
            passwordTextBox.Text = Row.IsNull("Password") ? string.Empty : Row.Password;
            // The comparison is case-insensitive, so "admin" and "Admin" are both treated as the
            // administrator.
            bool admin = Row.Login.ToUpper() == "ADMIN";
            // The whole tree first takes the admin flag; then, for other operators, each stored
            // semicolon-separated path is passed to ProcessCheckNode. A null Permissions value
            // means nothing more is ticked.
            Operators.ProcessCheckNodes(treeView1.Nodes, admin);
            if (!admin && !Row.IsPermissionsNull())
                foreach (string perm in Row.Permissions.Split(';'))
                    Operators.ProcessCheckNode(treeView1.Nodes, perm);
            // The administrator holds every command, and its login stays as it is.
            treeView1.Enabled = !admin;
            loginTextBox.ReadOnly = admin;
            return true;
        }

        private void OperatorEdit_Load(object sender, EventArgs e)
        {
            // In the designer, or before the application has started, nothing is loaded and no
            // closing hook is added.
            if (DesignMode || !Program.ApplicationStarted) return;
            Form parentForm = FindForm();
            if (FillDataSet())
            {
                if (parentForm != null)
                {
                    // The closing hook is attached only after a successful fill, so a failed load
                    // can never reach UpdateDatabase.
                    parentForm.FormClosing += OperatorEdit_FormClosing;
                    _parentForm = parentForm as DialogHostForm;
                }
                loginTextBox.Select();
            }
            else if (parentForm != null)
                parentForm.Close();
        }

        /// <summary>
        /// While true, AfterCheck events caused by the handler's own tick changes return at once
        /// instead of recursing.
        /// </summary>
        private bool _checking;

        /// <summary>
        /// A ticked node ticks its children; a parent is ticked when all its children are.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Tick changes made in code arrive with TreeViewAction.Unknown and are ignored; only
            // user ticks are spread to children and parents.
            if (_checking || e.Action == TreeViewAction.Unknown) return;
            _checking = true;
            Operators.ProcessCheckNodes(e.Node.Nodes, e.Node.Checked);
            Operators.CheckIfAllChildChecked(e.Node.Parent);
            _checking = false;
        }

        /// <summary>
        /// Recurses to the leaves and records only ticked leaves. A ticked parent is never stored
        /// itself; it is represented by its ticked children's paths, which GetFullNamePath builds.
        /// </summary>
        private static void CollectPermissions(TreeNodeCollection nodes, List<string> permissions)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                    CollectPermissions(node.Nodes, permissions);
                else if (node.Checked)
                    permissions.Add(Operators.GetFullNamePath(node));
            }
        }

        private bool ValidateLogin()
        {
            // The old error mark is cleared first, so a login that now passes shows no stale
            // error.
            errorProvider1.SetError(loginTextBox, string.Empty);
            if (string.IsNullOrEmpty(loginTextBox.Text))
            {
                errorProvider1.SetError(loginTextBox, Misc.m004);
                return false;
            }
            // Every operator is read on each check, and logins are compared case-insensitively;
            // the operator's own row is skipped. For example, with "Smith" stored as ID 3, saving
            // ID 5 as "SMITH" fails, while saving ID 3 as "SMITH" passes.
            foreach (OperatorsDataSet.OperatorsRow r in OperatorsDataSet.GetOperatorsTableAdapter(_dbcon).GetData())
                if (r.Login.ToUpper() == loginTextBox.Text.ToUpper() && r.OperatorID != _operatorID)
                {
                    errorProvider1.SetError(loginTextBox, Misc.m033);
                    return false;
                }
            return true;
        }

        private bool UpdateDatabase()
        {
            try
            {
                // Values are copied from the controls into the row only here, at save time.
                Row.Login = loginTextBox.Text;
                Row.Password = passwordTextBox.Text;
                List<string> permissions = new List<string>();
                CollectPermissions(treeView1.Nodes, permissions);
                Row.Permissions = string.Join(";", permissions.ToArray());
                // The table adapter inserts the row if it is new or updates it if it was loaded,
                // based on the row state.
                OperatorsDataSet.GetOperatorsTableAdapter(_dbcon).Update(operatorsDataSet.Operators);
                _operatorID = Row.OperatorID;
            }
            catch (SystemException ex)
            {
                MainForm.ShowError(ex.Message);
                RowError = ex.Message;
                return false;
            }
            return true;
        }

        private void OperatorEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any result other than OK closes without checks. Because of short-circuit evaluation,
            // UpdateDatabase runs only when the login is valid, and a failure in either cancels
            // the close.
            if (((Form)sender).DialogResult == DialogResult.OK)
                e.Cancel = !ValidateLogin() || !UpdateDatabase();
        }
    }
}
