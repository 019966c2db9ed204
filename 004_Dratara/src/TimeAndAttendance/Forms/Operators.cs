/*
 * Lists operator accounts from an OLE DB database and, for the selected operator, shows their
 * application permissions as a display-only checked tree and their employee-group privileges in a
 * second tab. It also lets the user add, edit and delete operators and change their group
 * privileges. One connection is shared by every query and dialog. A timer started on Load does the
 * first fill; after that, each change of the current operator reloads that row from the database,
 * filters the privilege grid to it and rebuilds the tree. Almost every action ends with
 * FillOperatorPermissionsTreeViewControl and UpdateControlEnabled, which reapply the tree checks
 * and the toolbar state. The _notHandleCurrentChanged flag stops that per-row reload while bulk
 * fills or edit refreshes move the binding source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Security;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Forms
{
	public class Operators : UserControl, IDocument
	{
		/// <summary>
		/// When true, operatorsBindingSource_CurrentChanged skips the database reload, the grid
		/// filter and the tree rebuild, but still updates the enabled state; it is set around fills
		/// and edit refreshes so that position changes they cause do not query each row.
		/// </summary>
		bool _notHandleCurrentChanged;
		/// <summary>
		/// Header format captured from the designer text in Operators_Load; its {0} receives the
		/// current operator's login.
		/// </summary>
		string _headerControl2Text;
		private OleDbConnection _dbcon;
		/// <summary>
		/// Group id and name pairs used to show names in the privilege grid; FillGroups appends on
		/// every fill without clearing, and GetGroupNameByGroupId takes the first match.
		/// </summary>
		List<EmployeeGroupDescription> _groupList = new List<EmployeeGroupDescription>();

		/// <summary>
		/// This constructor builds and opens its own connection from MainForm's connection string;
		/// the other constructor uses a caller-supplied one.
		/// </summary>
		public Operators()
		{
			InitializeComponent();
			// Pins the detail panel at its designer height while the control is laid out;
			// Operators_Load drops the minimum to 0 so the user can shrink it afterwards.
			splitContainer1.Panel2MinSize = splitContainer1.Panel2.Height;
			// Localization runs before ExpandAll; it also gives nameless nodes a Name, which the
			// permission path matching depends on.
			LocalizeTreeView(treeView1);
			treeView1.ExpandAll();
			_dbcon = new OleDbConnection(MainForm.GetDatabaseConnectionString());
			if (!(_dbcon.State == ConnectionState.Open))
				_dbcon.Open();
		}

		public Operators(object[] parameters)
		{
			InitializeComponent();
			splitContainer1.Panel2MinSize = splitContainer1.Panel2.Height;
			LocalizeTreeView(treeView1);
			treeView1.ExpandAll();
			// The passed connection is used as given and is not opened here.
			_dbcon = (OleDbConnection)parameters[0];

		}

		/// <summary>
		/// Reloads all operators, all group privileges and the group names on the shared
		/// connection. A DatabaseErrorException is shown to the user, while other exceptions
		/// propagate. In either case, finally clears the suppression flag and the wait cursor.
		/// </summary>
		private void FillDataSet()
		{
			MainForm.SetWaitCursor(true);
			try
			{
				// Filling the table moves the binding source; without this flag each move would
				// run a per-row database query through CurrentChanged.
				_notHandleCurrentChanged = true;
				operatorsDataSet.FillDataSet(_dbcon);
				operatorsGroupsPrivilegesDataSet1.FillWholeDataSet(_dbcon);
				FillGroups();
			}
			catch (DatabaseErrorException ex)
			{
				MainForm.ShowError(ex.Message);
			}
			finally
			{
				_notHandleCurrentChanged = false;
				MainForm.SetWaitCursor(false);
			}
		}

		/// <summary>
		/// Reads every employee group through a table adapter bound to the shared connection and
		/// appends each group's id and name to _groupList.
		/// </summary>
		private void FillGroups()
		{
			Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter table = new TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
			table.Connection = _dbcon;
			Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable employeeGroupsDataTable = table.GetData();
			EmployeeGroupDescription egd;
			foreach (var item in employeeGroupsDataTable)
			{
				egd = new EmployeeGroupDescription(item.EmployeeGroupID, item.Name);
				_groupList.Add(egd);
			}
		}

		/// <summary>
		/// Derives toolbar state from the current row and the logged-in operator's commands. Add
		/// depends only on the Add command. Edit and delete need a row with an empty RowError plus
		/// the matching command, so any row marked with an error cannot be edited or deleted.
		/// </summary>
		private void UpdateControlEnabled()
		{
			var permissions = new Permissions(_dbcon, MainForm.OperatorID, MainForm.IsOperatorAdmin);
			OperatorsDataSet.OperatorsRow row = GetCurrentRow();
			toolStripButton1.Enabled = permissions.ContainsCommand(PermisionsConsts.Tools_Operators_Add);
			toolStripButton2.Enabled = row != null && String.IsNullOrEmpty(row.RowError) && permissions.ContainsCommand(PermisionsConsts.Tools_Operators_Edit);
			toolStripButton3.Enabled = row != null && String.IsNullOrEmpty(row.RowError) && permissions.ContainsCommand(PermisionsConsts.Tools_Operators_Delete);
			// The null check must come first because reading Predefined on a DBNull value of a
			// typed row throws; predefined operators can never be deleted.
			if (row != null && !row.IsPredefinedNull() && row.Predefined) 	toolStripButton3.Enabled = false;
			// Buttons 12 and 13 on the permissions tab are wired to the same edit and delete
			// handlers, so they mirror buttons 2 and 3.
			toolStripButton12.Enabled = toolStripButton2.Enabled;
			toolStripButton13.Enabled = toolStripButton3.Enabled;
			if (row != null)
			{
				tabControl1.Enabled = true;
				headerControl2.HeaderText = String.Format(_headerControl2Text, row.Login);
			}
			else
			{
				// With no current row, the whole detail tab control is disabled and the header is
				// cleared.
				tabControl1.Enabled = false;
				headerControl2.HeaderText = String.Empty;
			}
		}

		/// <summary>
		/// On a new current operator, this handler refreshes the row from the database and marks it
		/// with an error if the record is gone. It then filters the privilege grid and rebuilds the
		/// tree. The enabled state is updated even when the flag suppresses the rest.
		/// </summary>
		private void operatorsBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			if (!_notHandleCurrentChanged)
			{
				OperatorsDataSet.OperatorsRow row = GetCurrentRow();
				if (row != null)
				{
					if (!UpdateRecFromDbByOperatorID(row.OperatorID, false))
					{
						row.RowError = Misc.m008;
					}
					int id = row.OperatorID;
					// The id is quoted, for example "OperatorID = '5'"; the DataView expression
					// converts the literal to the column's type.
					operatorGroupPrivilegesBindingSource.Filter = String.Format("OperatorID = '{0}'", id);
					FillOperatorPermissionsTreeViewControl();

				}
			}
			UpdateControlEnabled();
		}

		/// <summary>
		/// Skipped at design time and before the application has started. The 150 ms one-shot timer
		/// defers the first database fill until after the control is loaded.
		/// </summary>
		private void Operators_Load(object sender, EventArgs e)
		{
			if (DesignMode || !Program.ApplicationStarted) return;
			splitContainer1.Panel2MinSize = 0;
			_headerControl2Text = headerControl2.HeaderText;
			timer1.Enabled = true;
		}

		/// <summary>
		/// Returns null when the binding source has no current item, for example when the table is
		/// empty.
		/// </summary>
		private OperatorsDataSet.OperatorsRow GetCurrentRow()
		{
			if (operatorsBindingSource.Current != null)
				return (OperatorsDataSet.OperatorsRow)((DataRowView)operatorsBindingSource.Current).Row;
			return null;
		}

		/// <summary>
		/// Fetches one operator by id and returns false when no row comes back. When addingNew is
		/// true, the result is merged into the table and accepted, so the new row is Unchanged.
		/// Otherwise the values are copied column by column into the current row, so callers must
		/// pass the current row's id. On a SystemException, the error is shown, the current row is
		/// marked and false is returned.
		/// </summary>
		private bool UpdateRecFromDbByOperatorID(int operatorID, bool addingNew)
		{
			try
			{
				OperatorsDataSet.OperatorsDataTable ds = OperatorsDataSet.GetOperatorsTableAdapter(_dbcon).GetDataByOperatorID(operatorID);
				if (ds.Count == 0) return false;
				if (addingNew)
				{
					operatorsDataSet.Operators.Merge(ds);
					operatorsDataSet.Operators.AcceptChanges();
				}
				else
				{
					// List-changed events are suppressed while columns are assigned one by one, so
					// the grid does not react to each partial update.
					operatorsBindingSource.RaiseListChangedEvents = false;
					OperatorsDataSet.OperatorsRow row = GetCurrentRow();
					foreach (DataColumn column in operatorsDataSet.Operators.Columns)
						row[column.ColumnName] = ds[0][column.ColumnName];
					// Accepting the row leaves the freshly loaded values as the row's original
					// state rather than pending edits.
					row.AcceptChanges();
					operatorsBindingSource.RaiseListChangedEvents = true;
				}
				return true;
			}
			catch (SystemException ex)
			{
				MainForm.ShowError(ex.Message);
				GetCurrentRow().RowError = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// The Enabled guard matters because the Insert key calls this handler directly. An id of
		/// -1 and an empty password open the dialog for a new operator. On OK, the new row is
		/// merged and selected by Find, and the position change triggers CurrentChanged.
		/// </summary>
		private void toolStripButton1_Click(object sender, EventArgs e)
		{
			if (!toolStripButton1.Enabled) return;
			OperatorEdit operatoreEdit = new OperatorEdit(-1, "", _dbcon);
			DialogHostForm dhf = new DialogHostForm(operatoreEdit);
			dhf.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			dhf.Text = toolStripButton1.Text;
			if (dhf.ShowDialog() == DialogResult.OK)
			{
				if (UpdateRecFromDbByOperatorID(operatoreEdit.OperatorID, true))
				{
					int pos = operatorsBindingSource.Find("OperatorID", operatoreEdit.OperatorID);
					operatorsBindingSource.Position = pos;
				}
			}
			dhf.Dispose();
			FillOperatorPermissionsTreeViewControl();
			UpdateControlEnabled();
		}
		
		/// <summary>
		/// Opens the edit dialog for the current operator; it is also reached through button 12,
		/// double-click and the Enter key. The Enabled guard ensures that a current row exists. On
		/// cancel, the dialog's RowError is copied onto the row.
		/// </summary>
		private void toolStripButton2_Click(object sender, EventArgs e)
		{
			if (!toolStripButton2.Enabled) return;
			OperatorsDataSet.OperatorsRow row = GetCurrentRow();
			OperatorEdit operatorEdit = new OperatorEdit(row.OperatorID, row.Password, _dbcon);
			DialogHostForm dhf = new DialogHostForm(operatorEdit);
			dhf.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			dhf.Text = toolStripButton2.Text;
			if (!(dhf.ShowDialog() == DialogResult.OK))
				GetCurrentRow().RowError = operatorEdit.RowError;
			// The row is reloaded whether or not the dialog was confirmed. The flag keeps
			// ResetCurrentItem, which refreshes the bound grid, from triggering a second reload.
			_notHandleCurrentChanged = true;
			if (!UpdateRecFromDbByOperatorID(operatorEdit.OperatorID, false))
				GetCurrentRow().RowError = Misc.m008;
			operatorsBindingSource.ResetCurrentItem();
			_notHandleCurrentChanged = false;
			dhf.Dispose();
			FillOperatorPermissionsTreeViewControl();
			UpdateControlEnabled();
			absenceTypesDataGridView.Refresh();
		}
		
		/// <summary>
		/// Deletes the current operator after confirmation that names the login. The operator's
		/// group privileges are revoked before the operator record itself is deleted. The binding
		/// source then removes the row and the table accepts the change, so no Deleted row stays
		/// pending.
		/// </summary>
		private void toolStripButton3_Click(object sender, EventArgs e)
		{
			if (!toolStripButton3.Enabled) return;

			if (MessageBox.Show(LocalizedString.Format(Misc.m132, 132, GetCurrentRow().Login), Misc.m133, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				try
				{	// usuwa wszystkie uprawnienia operatora do grup
					Security.Permissions.RevokeAllGroupPrivilegesFrom(GetCurrentRow().OperatorID, _dbcon);
					OperatorsDataSet.DeleteRow(GetCurrentRow().OperatorID, _dbcon);
					operatorsBindingSource.RemoveCurrent();
					operatorsDataSet.Operators.AcceptChanges();
				}
				catch (DatabaseIntegrityErrorException ex)
				{
					switch (ex.ErrorCode)
					{
						// An integrity error with this code is shown as a warning; any other code
						// is shown as an error and the row is left in place.
						case (int) ConError.DataIntegrityFooling:
							MainForm.ShowWarning(Misc.m412);
							break;
						default:
							MainForm.ShowError(ex.Message);
							break;
					}
				}
				catch (DatabaseErrorException ex)
				{
					MainForm.ShowError(ex.Message);
					// The row is marked with the exception's RowError, or its message when that is
					// empty, which disables edit and delete for it.
					if (string.IsNullOrEmpty(ex.RowError))
						GetCurrentRow().RowError = ex.Message;
					else
						GetCurrentRow().RowError = ex.RowError;
				}
				FillOperatorPermissionsTreeViewControl();
				UpdateControlEnabled();
			}
		}

		/// <summary>
		/// Refresh performs a full reload and then reapplies the tree and the toolbar state.
		/// </summary>
		private void toolStripButton5_Click(object sender, EventArgs e)
		{
			FillDataSet();
			FillOperatorPermissionsTreeViewControl();
			UpdateControlEnabled();
		}

		private void absenceTypesDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			toolStripButton2_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Enter edits, Delete deletes and Insert adds. Handled is reset for other keys so the grid
		/// keeps its normal navigation.
		/// </summary>
		private void absenceTypesDataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = true;
			switch (e.KeyCode)
			{
				case Keys.Return:
					toolStripButton2_Click(this, EventArgs.Empty);
					break;
				case Keys.Delete:
					toolStripButton3_Click(this, EventArgs.Empty);
					break;
				case Keys.Insert:
					toolStripButton1_Click(this, EventArgs.Empty);
					break;
				default:
					e.Handled = false;
					break;
			}
		}
		
		private void toolStripButton4_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already flipped Checked by the time Click fires, so the panel
			// collapses when the button becomes unchecked.
			splitContainer1.Panel2Collapsed = !toolStripButton4.Checked;
		}

		private void headerControl2_CloseButtonClick(object sender, EventArgs e)
		{
			// The toggle button is unchecked as well so that it stays in step with the panel.
			splitContainer1.Panel2Collapsed = true;
			toolStripButton4.Checked = false;
		}

		/// <summary>
		/// With no row, every check is cleared; a login equal to ADMIN in any letter case gets
		/// every node checked. Otherwise all checks are cleared and each semicolon-separated entry
		/// of the Permissions field is checked as a dot path. For example,
		/// "View.Employees.Browse;Tools.Log" checks those two nodes, plus any parent whose children
		/// then become all checked.
		/// </summary>
		private void FillOperatorPermissionsTreeViewControl()
		{
			OperatorsDataSet.OperatorsRow operatorRow = GetCurrentRow();
			if (operatorRow == null)
			{
				 ProcessCheckNodes(treeView1.Nodes, false);
			}
			else if (operatorRow.Login.ToUpper() == "ADMIN")
			{
				ProcessCheckNodes(treeView1.Nodes, true);
			}
			else
			{
				ProcessCheckNodes(treeView1.Nodes, false);
				string[] permitApps = operatorRow.Permissions.Split(';');
				foreach (string perm in permitApps)
				{
					ProcessCheckNode(treeView1.Nodes, perm);
				}
			}
		}

        /// <summary>
        /// Recurses into the children before setting the node itself, so a whole subtree ends up
        /// with the same value.
        /// </summary>
        internal static void ProcessCheckNodes(TreeNodeCollection nodes, bool nodeChecked)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0) ProcessCheckNodes(node.Nodes, nodeChecked);
                node.Checked = nodeChecked;
            }
        }

		/// <summary>
		/// Searches depth first, testing children before their parent, and stops at the first node
		/// whose dotted Name path equals fullPath. Checking a node does not check its children.
		/// Parents are then re-evaluated upward.
		/// </summary>
		internal static bool ProcessCheckNode(TreeNodeCollection nodes, string fullPath)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Nodes.Count > 0) if (ProcessCheckNode(node.Nodes, fullPath)) return true;
				if (GetFullNamePath(node) == fullPath)
				{
					node.Checked = true;
					CheckIfAllChildChecked(node.Parent);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the node's check to whether all of its children are checked, then repeats for its
		/// parent, up to a root node whose parent is null. For example, Log becomes checked only
		/// when Browse, Clear and SaveAsCsvFile are all checked, after which Tools is evaluated.
		/// </summary>
		internal static void CheckIfAllChildChecked(TreeNode node)
		{
			bool allChildChecked = true;
			if (node == null) return;
			foreach (TreeNode nodeItem in node.Nodes)
				if (nodeItem.Checked == false)
				{
					allChildChecked = false;
					break;
				}
			node.Checked = allChildChecked;
			CheckIfAllChildChecked(node.Parent);
		}

		/// <summary>
		/// Builds the path from Name rather than Text, so localized labels do not affect matching.
		/// For example, Browse under Employees under View gives "View.Employees.Browse".
		/// TreeView.FullPath would use Text instead.
		/// </summary>
		internal static string GetFullNamePath(TreeNode node)
		{
			TreeNode parentNode = node;
			string path = node.Name;
			while (parentNode.Parent != null)
			{
				parentNode = parentNode.Parent;
				path = parentNode.Name + "." + path;
			}
			return path;
		}
		
		private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// Checks made with the mouse or keyboard are cancelled, so the tree is display-only;
			// checks set in code arrive with an unknown action and pass.
			if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse) e.Cancel = true;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// The timer is disabled first so that this tick runs once. The fill suppresses
			// CurrentChanged, so RefreshCurrentRow runs its processing explicitly at the end.
			timer1.Enabled = false;
			FillDataSet();
			FillOperatorPermissionsTreeViewControl();
			UpdateControlEnabled();
			RefreshCurrentRow();
		}

		// lokalizacja wezlow
		public static void LocalizeTreeView(TreeView treeView)
		{
			// Nodes are looked up by Name, so each name must exist in the tree's resources or the
			// indexer returns null and this throws. Mono restores a node from the resources without
			// its Name; the layout's text of each node is its name.
			NameNodesByText(treeView.Nodes);
			// The Name keys looked up here are the same segments used by the permission paths, so
			// renaming a node's Name changes which permission entries it matches. The Browse, Add,
			// Edit and Delete labels reuse the same strings in every section.
			treeView.Nodes["File"].Text = Misc.m459;
			treeView.Nodes["File"].Nodes["ImportExport"].Text = Misc.m462;
			treeView.Nodes["File"].Nodes["ImportExport"].Nodes["ImportPassEvents"].Text = Misc.m475;
			treeView.Nodes["File"].Nodes["ImportExport"].Nodes["ImportData"].Text = Misc.m476;
			treeView.Nodes["File"].Nodes["ImportExport"].Nodes["ExportData"].Text = Misc.m477;
            treeView.Nodes["View"].Text = Misc.m460;
            treeView.Nodes["View"].Nodes["EmployeeGroups"].Text = Misc.m463;
            treeView.Nodes["View"].Nodes["EmployeeGroups"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["View"].Nodes["EmployeeGroups"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["View"].Nodes["EmployeeGroups"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["View"].Nodes["EmployeeGroups"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["View"].Nodes["Employees"].Text = Misc.m464;
            treeView.Nodes["View"].Nodes["Employees"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["View"].Nodes["Employees"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["View"].Nodes["Employees"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["View"].Nodes["Employees"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["View"].Nodes["Calendars"].Text = Misc.m465;
            treeView.Nodes["View"].Nodes["Calendars"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["View"].Nodes["Calendars"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["View"].Nodes["Calendars"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["View"].Nodes["Calendars"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["View"].Nodes["ControlPoints"].Text = Misc.m466;
            treeView.Nodes["View"].Nodes["ControlPoints"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["View"].Nodes["ControlPoints"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["View"].Nodes["ControlPoints"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["View"].Nodes["ControlPoints"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["View"].Nodes["PassEvents"].Text = Misc.m467;
            treeView.Nodes["View"].Nodes["PassEvents"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["View"].Nodes["PassEvents"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["View"].Nodes["PassEvents"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["View"].Nodes["PassEvents"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["Reports"].Text = Misc.m528;
            // Each report node's text is the m243 format applied to its section's label.
            treeView.Nodes["Reports"].Nodes["EmployeeGroups"].Text = String.Format(Misc.m243, Misc.m463);
            treeView.Nodes["Reports"].Nodes["Employees"].Text = String.Format(Misc.m243, Misc.m464);
            treeView.Nodes["Reports"].Nodes["Calendars"].Text = String.Format(Misc.m243, Misc.m465);
            treeView.Nodes["Reports"].Nodes["ControlPoints"].Text = String.Format(Misc.m243, Misc.m466);
            treeView.Nodes["Reports"].Nodes["PassEvents"].Text = String.Format(Misc.m243, Misc.m467);
            treeView.Nodes["Tools"].Text = Misc.m461;
            treeView.Nodes["Tools"].Nodes["PassTypes"].Text = Misc.m468;
            treeView.Nodes["Tools"].Nodes["PassTypes"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["PassTypes"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["Tools"].Nodes["PassTypes"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["Tools"].Nodes["PassTypes"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["Tools"].Nodes["AttendanceTypes"].Text = Misc.m469;
            treeView.Nodes["Tools"].Nodes["AttendanceTypes"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["AttendanceTypes"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["Tools"].Nodes["AttendanceTypes"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["Tools"].Nodes["AttendanceTypes"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["Tools"].Nodes["DayDefTypes"].Text = Misc.m470;
            treeView.Nodes["Tools"].Nodes["DayDefTypes"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["DayDefTypes"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["Tools"].Nodes["DayDefTypes"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["Tools"].Nodes["DayDefTypes"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["Tools"].Nodes["Operators"].Text = Misc.m471;
            treeView.Nodes["Tools"].Nodes["Operators"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["Operators"].Nodes["Add"].Text = Misc.m456;
            treeView.Nodes["Tools"].Nodes["Operators"].Nodes["Edit"].Text = Misc.m457;
            treeView.Nodes["Tools"].Nodes["Operators"].Nodes["Delete"].Text = Misc.m458;
            treeView.Nodes["Tools"].Nodes["Log"].Text = Misc.m472;
            treeView.Nodes["Tools"].Nodes["Log"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["Log"].Nodes["Clear"].Text = Misc.m478;
			treeView.Nodes["Tools"].Nodes["Log"].Nodes["SaveAsCsvFile"].Text = Misc.m479;
            treeView.Nodes["Tools"].Nodes["DataValidation"].Text = Misc.m529;
            treeView.Nodes["Tools"].Nodes["CheckBreakingWorkRules"].Text = Misc.m530;
            treeView.Nodes["Tools"].Nodes["DataFile"].Text = Misc.m473;
            treeView.Nodes["Tools"].Nodes["DataFile"].Nodes["SetPassword"].Text = Misc.m480;
            treeView.Nodes["Tools"].Nodes["DataFile"].Nodes["EncodeDecode"].Text = Misc.m481;
			treeView.Nodes["Tools"].Nodes["DataFile"].Nodes["CompactRepair"].Text = Misc.m482;
            treeView.Nodes["Tools"].Nodes["Options"].Text = Misc.m474;
            treeView.Nodes["Tools"].Nodes["Options"].Nodes["Browse"].Text = Misc.m455;
            treeView.Nodes["Tools"].Nodes["Options"].Nodes["Edit"].Text = Misc.m457;
		}

		/// <summary>
		/// Recurses through every level and gives each node with an empty Name its Text as Name;
		/// nodes that already have a Name are left unchanged.
		/// </summary>
		static void NameNodesByText(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (String.IsNullOrEmpty(node.Name)) node.Name = node.Text;
				NameNodesByText(node.Nodes);
			}
		}

		/// <summary>
		/// Runs the CurrentChanged handler directly; it still respects the suppression flag.
		/// </summary>
		public void RefreshCurrentRow()
		{
			operatorsBindingSource_CurrentChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Replaces the raw GroupID in the group column with the group's name, skipping header
		/// cells at index -1. If the cast to int fails, for example on a DBNull value, the
		/// exception is swallowed and the raw value is displayed. An unknown id displays as an
		/// empty string.
		/// </summary>
		private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		    if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
		    if (operatorGroupPrivilligesDataGridView.Columns[e.ColumnIndex].Name == "groupIDDataGridViewTextBoxColumn")
		    {
		        if (e.Value != null)
		        {
		            try
		            {
		                int id = (int)e.Value;
		                e.Value = GetGroupNameByGroupId(id);
		            }
		            catch
		            {
		            }
		        }
		    }
		}

		/// <summary>
		/// Performs a linear search of the cached groups and returns an empty string when the id is
		/// not present.
		/// </summary>
		private string GetGroupNameByGroupId(int val)
		{
		    EmployeeGroupDescription desc = _groupList.Find(d => d.GroupId == val);
		    if (desc != null)
		    {
		        return desc.GroupName;
		    }
		    return string.Empty;
		}

		/// <summary>
		/// Edits the current operator's group privileges and is limited to administrators. The
		/// change is refused when either the selected privilege row or the current operator has the
		/// logged-in operator's login. On OK, the dialog's group list replaces the operator's
		/// grants, and the operator list is reloaded at the same position.
		/// </summary>
		private void toolStripButton41_Click(object sender, EventArgs e)
		{
			if (!MainForm.IsOperatorAdmin)
			{
				MessageBox.Show(Misc.m747);
				return;
			}
			OperatorsGroupsPrivilegesDataSet.OperatorsGroupsPrivilegesRow row = GetCurrentOperatorGroupPrivilegesRow();
			if (row != null)
			{
				if (MainForm.OperatorLogin == GetOperatorNameByOperatorId(row.OperatorID))
				{
					MessageBox.Show(Misc.m754, Misc.m752, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			if (MainForm.OperatorLogin == GetOperatorNameByOperatorId(GetCurrentRow().OperatorID))
			{
				MessageBox.Show(Misc.m754, Misc.m752, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Holds the operator's current grants, which are passed to the dialog as its starting
			// selection.
			List<int> fullGroupsGrantedList = GetCurrentOperatorGroupList();
			OperatorGroupPrivilegeEditControl operatorEdit = new OperatorGroupPrivilegeEditControl(GetCurrentRow().OperatorID, fullGroupsGrantedList, _dbcon);
			DialogHostForm dhf = new DialogHostForm(operatorEdit);
			dhf.Text = String.Format(Misc.m753);
			if (dhf.ShowDialog() == DialogResult.OK)
			{
				UpdateCurrentOperatorRightsToGroups(_dbcon, GetCurrentRow().OperatorID, operatorEdit.GetGroupsIDFilter());
				// The index is saved before FillDataSet reloads the tables and is restored
				// afterwards, so the same position stays selected.
				int position = operatorsBindingSource.Position;
				FillDataSet();
				operatorsBindingSource.Position = position;
				FillOperatorPermissionsTreeViewControl();
			}
			dhf.Dispose();
			UpdateControlEnabled();
		}

		/// <summary>
		/// Scans the whole privileges table rather than the filtered view and collects the GroupIDs
		/// whose OperatorID matches the current operator.
		/// </summary>
		private List<int> GetCurrentOperatorGroupList()
		{
			List<int> list = new List<int>();
			OperatorsGroupsPrivilegesDataSet.OperatorsGroupsPrivilegesDataTable table = ((OperatorsGroupsPrivilegesDataSet)operatorGroupPrivilegesBindingSource.DataSource).OperatorsGroupsPrivileges;
			foreach (var rec in table)
			{
				if (rec.OperatorID == GetCurrentRow().OperatorID)
					list.Add(rec.GroupID);
			}
			return list;
		}

		/// <summary>
		/// Replaces the operator's grants with groupIds by revoking all and then granting the list.
		/// The UI thread then sleeps for 400 ms before the reload. Afterwards the position is
		/// restored.
		/// </summary>
		private void UpdateCurrentOperatorRightsToGroups(OleDbConnection dbcon, int opId, List<int> groupIds)
		{
			int position = operatorsBindingSource.Position;
			Dratara.TimeAndAttendance.Security.Permissions.RevokeAllGroupPrivilegesFrom(opId, _dbcon);
			MainForm.OperatorPermissions.GrantGroupPrivilegesToOperator(dbcon, opId, groupIds);
			Thread.Sleep(400);
			FillDataSet();
			FillOperatorPermissionsTreeViewControl();
			UpdateControlEnabled();
			operatorsBindingSource.Position = position;
		}

		/// <summary>
		/// Revokes a single group privilege. It requires an administrator, an enabled button and a
		/// selected privilege row, and it refuses when that row belongs to the logged-in operator.
		/// After confirmation, the row is deleted by its record id, removed from the binding source
		/// and accepted.
		/// </summary>
		private void toolStripButton43_Click(object sender, EventArgs e)
		{
			if (!MainForm.IsOperatorAdmin)
			{
				MessageBox.Show(Misc.m748);
				return;
			}
			if (!toolStripButton43.Enabled) return;
			OperatorsGroupsPrivilegesDataSet.OperatorsGroupsPrivilegesRow row = GetCurrentOperatorGroupPrivilegesRow();
			if (row == null) return;
			if (MainForm.OperatorLogin == GetOperatorNameByOperatorId(row.OperatorID))
			{
				MessageBox.Show(Misc.m751, Misc.m752, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MessageBox.Show(string.Format(Misc.m749, GetCurrentRow().Login, GetGroupNameByGroupId(row.GroupID)), Misc.m750, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				try
				{	
					OperatorsGroupsPrivilegesDataSet.DeleteRow(GetCurrentOperatorGroupPrivilegesRow().OperatorGroupRecId, _dbcon);
					operatorGroupPrivilegesBindingSource.RemoveCurrent();
					operatorsGroupsPrivilegesDataSet1.OperatorsGroupsPrivileges.AcceptChanges();
				}
				catch (DatabaseIntegrityErrorException ex)
				{
					switch (ex.ErrorCode)
					{
						case (int)ConError.DataIntegrityFooling:
							MainForm.ShowWarning(Misc.m412);
							break;
						default:
							MainForm.ShowError(ex.Message);
							break;
					}
				}
				catch (DatabaseErrorException ex)
				{
					// Errors mark the privilege row rather than the operator row.
					MainForm.ShowError(ex.Message);
					if (string.IsNullOrEmpty(ex.RowError))
						GetCurrentOperatorGroupPrivilegesRow().RowError = ex.Message;
					else
						GetCurrentOperatorGroupPrivilegesRow().RowError = ex.RowError;
				}
				FillOperatorPermissionsTreeViewControl();
				UpdateControlEnabled();
			}

		}

		/// <summary>
		/// Looks up the login by primary key among the loaded operators and returns an empty string
		/// when that id is not loaded. Callers compare the result to the logged-in login with
		/// case-sensitive equality.
		/// </summary>
		private string GetOperatorNameByOperatorId(int opId)
		{
			OperatorsDataSet.OperatorsRow desc = operatorsDataSet.Operators.FindByOperatorID(opId);
			if (desc != null)
			{
				return desc.Login;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns null when the filtered privilege list is empty.
		/// </summary>
		private OperatorsGroupsPrivilegesDataSet.OperatorsGroupsPrivilegesRow GetCurrentOperatorGroupPrivilegesRow()
		{
			if (operatorGroupPrivilegesBindingSource.Current != null)
				return (OperatorsGroupsPrivilegesDataSet.OperatorsGroupsPrivilegesRow)((DataRowView)operatorGroupPrivilegesBindingSource.Current).Row;
			return null;
		}

		/// <summary>
		/// When the second tab is selected, non-administrators get a message. For administrators,
		/// the flag is cleared and the current operator's index is re-found and re-assigned as the
		/// position.
		/// </summary>
		private void tabControl1_TabIndexChanged(object sender, EventArgs e)
		{
			if (tabControl1.SelectedIndex == 1)
			{
				if (!MainForm.IsOperatorAdmin)
				{
					MessageBox.Show(Misc.m747);
				}
				else
				{
					_notHandleCurrentChanged = false;
					int pos = operatorsBindingSource.Find("OperatorID", GetCurrentRow().OperatorID);
					operatorsBindingSource.Position = pos;
				}
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Cancels switching to the group privileges tab for non-administrators.
		/// </summary>
		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (e.TabPageIndex == 1)
			{
				if (!MainForm.IsOperatorAdmin)
				{
					MessageBox.Show(Misc.m747);
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Handling DataError with an empty body stops the grid's default error dialog, so data
		/// errors in this grid are ignored.
		/// </summary>
		private void operatorGroupPrivilligesDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void absenceTypesDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		#region Component Designer generated code

		/// <summary>
		/// Holds the binding sources, navigators, image list and timer that Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the designer layout. The operator grid and bindingNavigator2 both use
		/// operatorsBindingSource, so navigating in the detail panel changes the selected operator.
		/// Tree nodes come from resources with "." as the path separator, and the timer interval is
		/// 150 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label colorLabel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Operators));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.absenceTypesDataGridView = new System.Windows.Forms.DataGridView();
			this.loginDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.operatorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.operatorsDataSet = new Dratara.TimeAndAttendance.DataSets.OperatorsDataSet();
			this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.headerControl1 = new Dratara.Windows.Forms.HeaderControl();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
			this.colorTextBox = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.operatorGroupPrivilligesDataGridView = new System.Windows.Forms.DataGridView();
			this.groupIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.operatorGroupPrivilegesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.operatorsGroupsPrivilegesDataSet1 = new Dratara.TimeAndAttendance.DataSets.OperatorsGroupsPrivilegesDataSet();
			this.toolStrip6 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton41 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton43 = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigator2 = new System.Windows.Forms.BindingNavigator(this.components);
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.headerControl2 = new Dratara.Windows.Forms.HeaderControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			colorLabel = new System.Windows.Forms.Label();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.absenceTypesDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
			this.bindingNavigator1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.operatorGroupPrivilligesDataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorGroupPrivilegesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsGroupsPrivilegesDataSet1)).BeginInit();
			this.toolStrip6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator2)).BeginInit();
			this.bindingNavigator2.SuspendLayout();
			this.SuspendLayout();
			// 
			// colorLabel
			// 
			resources.ApplyResources(colorLabel, "colorLabel");
			colorLabel.Name = "colorLabel";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			this.splitContainer1.Panel1.Controls.Add(this.absenceTypesDataGridView);
			this.splitContainer1.Panel1.Controls.Add(this.bindingNavigator1);
			this.splitContainer1.Panel1.Controls.Add(this.headerControl1);
			// 
			// splitContainer1.Panel2
			// 
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			this.splitContainer1.Panel2.Controls.Add(this.bindingNavigator2);
			this.splitContainer1.Panel2.Controls.Add(this.headerControl2);
			// 
			// absenceTypesDataGridView
			// 
			this.absenceTypesDataGridView.AllowUserToAddRows = false;
			this.absenceTypesDataGridView.AllowUserToDeleteRows = false;
			this.absenceTypesDataGridView.AutoGenerateColumns = false;
			this.absenceTypesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.loginDataGridViewTextBoxColumn});
			this.absenceTypesDataGridView.DataSource = this.operatorsBindingSource;
			resources.ApplyResources(this.absenceTypesDataGridView, "absenceTypesDataGridView");
			this.absenceTypesDataGridView.Name = "absenceTypesDataGridView";
			this.absenceTypesDataGridView.ReadOnly = true;
			this.absenceTypesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.absenceTypesDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.absenceTypesDataGridView_CellDoubleClick);
			this.absenceTypesDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.absenceTypesDataGridView_DataError);
			this.absenceTypesDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.absenceTypesDataGridView_KeyDown);
			// 
			// loginDataGridViewTextBoxColumn
			// 
			this.loginDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.loginDataGridViewTextBoxColumn.DataPropertyName = "Login";
			resources.ApplyResources(this.loginDataGridViewTextBoxColumn, "loginDataGridViewTextBoxColumn");
			this.loginDataGridViewTextBoxColumn.Name = "loginDataGridViewTextBoxColumn";
			this.loginDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// operatorsBindingSource
			// 
			this.operatorsBindingSource.DataMember = "Operators";
			this.operatorsBindingSource.DataSource = this.operatorsDataSet;
			this.operatorsBindingSource.CurrentChanged += new System.EventHandler(this.operatorsBindingSource_CurrentChanged);
			// 
			// operatorsDataSet
			// 
			this.operatorsDataSet.DataSetName = "OperatorsDataSet";
			this.operatorsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// bindingNavigator1
			// 
			this.bindingNavigator1.AddNewItem = null;
			this.bindingNavigator1.CountItem = null;
			this.bindingNavigator1.DeleteItem = null;
			this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton1,
			this.toolStripButton2,
			this.toolStripButton3,
			this.toolStripButton4,
			this.toolStripSeparator1,
			this.toolStripButton5});
			resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
			this.bindingNavigator1.MoveFirstItem = null;
			this.bindingNavigator1.MoveLastItem = null;
			this.bindingNavigator1.MoveNextItem = null;
			this.bindingNavigator1.MovePreviousItem = null;
			this.bindingNavigator1.Name = "bindingNavigator1";
			this.bindingNavigator1.PositionItem = null;
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton4.Checked = true;
			this.toolStripButton4.CheckOnClick = true;
			this.toolStripButton4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
			// 
			// headerControl1
			// 
			this.headerControl1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.headerControl1.ButtonCloseVisible = false;
			resources.ApplyResources(this.headerControl1, "headerControl1");
			this.headerControl1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("headerControl1.HeaderImage")));
			this.headerControl1.Name = "headerControl1";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
			this.tabControl1.TabIndexChanged += new System.EventHandler(this.tabControl1_TabIndexChanged);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.treeView1);
			this.tabPage1.Controls.Add(this.toolStrip2);
			this.tabPage1.Controls.Add(colorLabel);
			this.tabPage1.Controls.Add(this.colorTextBox);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// treeView1
			// 
			this.treeView1.CheckBoxes = true;
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ItemHeight = 18;
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes"))),
			((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes1"))),
			((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes2"))),
			((System.Windows.Forms.TreeNode)(resources.GetObject("treeView1.Nodes3")))});
			this.treeView1.PathSeparator = ".";
			this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "empty.bmp");
			this.imageList1.Images.SetKeyName(1, "Add.png");
			this.imageList1.Images.SetKeyName(2, "DeleteHS.png");
			this.imageList1.Images.SetKeyName(3, "database.png");
			this.imageList1.Images.SetKeyName(4, "UserSmall.png");
			this.imageList1.Images.SetKeyName(5, "UsersSmall.png");
			this.imageList1.Images.SetKeyName(6, "ExpirationHS.png");
			this.imageList1.Images.SetKeyName(7, "GoToNextHS.png");
			this.imageList1.Images.SetKeyName(8, "EditPen.PNG");
			this.imageList1.Images.SetKeyName(9, "userPass.png");
			this.imageList1.Images.SetKeyName(10, "BreakpointHS.png");
			this.imageList1.Images.SetKeyName(11, "BreakpointHSPass.png");
			this.imageList1.Images.SetKeyName(12, "operators.png");
			this.imageList1.Images.SetKeyName(13, "SplitSubdocumentHS.png");
			this.imageList1.Images.SetKeyName(14, "CalendarMulti.png");
			this.imageList1.Images.SetKeyName(15, "EditTableHS.png");
			this.imageList1.Images.SetKeyName(16, "ZoomHS.png");
			this.imageList1.Images.SetKeyName(17, "CanvasScaleHS.png");
			this.imageList1.Images.SetKeyName(18, "PrimaryKeyHS.png");
			this.imageList1.Images.SetKeyName(19, "ProtectFormHS.png");
			this.imageList1.Images.SetKeyName(20, "SychronizeListHS.png");
			this.imageList1.Images.SetKeyName(21, "NewDocumentHS.png");
			this.imageList1.Images.SetKeyName(22, "saveHS.png");
			this.imageList1.Images.SetKeyName(23, "WarningHS.png");
			this.imageList1.Images.SetKeyName(24, "Calendar_scheduleHS.png");
			this.imageList1.Images.SetKeyName(25, "clock.png");
			this.imageList1.Images.SetKeyName(26, "ExpirationHS.png");
			this.imageList1.Images.SetKeyName(27, "InsertPictureHS.png");
			this.imageList1.Images.SetKeyName(28, "StandardAutoSum.png");
			this.imageList1.Images.SetKeyName(29, "TableHS.png");
			this.imageList1.Images.SetKeyName(30, "TaskHS.png");
			this.imageList1.Images.SetKeyName(31, "TextBullets.png");
			this.imageList1.Images.SetKeyName(32, "PrintHS.png");
			this.imageList1.Images.SetKeyName(33, "ActualSizeHS.png");
			this.imageList1.Images.SetKeyName(34, "erase.PNG");
			this.imageList1.Images.SetKeyName(35, "Control_ErrorProvider.png");
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton12,
			this.toolStripButton13});
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			// 
			// toolStripButton12
			// 
			resources.ApplyResources(this.toolStripButton12, "toolStripButton12");
			this.toolStripButton12.Name = "toolStripButton12";
			this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// toolStripButton13
			// 
			resources.ApplyResources(this.toolStripButton13, "toolStripButton13");
			this.toolStripButton13.Name = "toolStripButton13";
			this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton3_Click);
			// 
			// colorTextBox
			// 
			resources.ApplyResources(this.colorTextBox, "colorTextBox");
			this.colorTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.colorTextBox.Name = "colorTextBox";
			this.colorTextBox.ReadOnly = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.operatorGroupPrivilligesDataGridView);
			this.tabPage2.Controls.Add(this.toolStrip6);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// operatorGroupPrivilligesDataGridView
			// 
			this.operatorGroupPrivilligesDataGridView.AllowUserToAddRows = false;
			this.operatorGroupPrivilligesDataGridView.AllowUserToDeleteRows = false;
			this.operatorGroupPrivilligesDataGridView.AutoGenerateColumns = false;
			this.operatorGroupPrivilligesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.operatorGroupPrivilligesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.groupIDDataGridViewTextBoxColumn});
			this.operatorGroupPrivilligesDataGridView.DataSource = this.operatorGroupPrivilegesBindingSource;
			resources.ApplyResources(this.operatorGroupPrivilligesDataGridView, "operatorGroupPrivilligesDataGridView");
			this.operatorGroupPrivilligesDataGridView.Name = "operatorGroupPrivilligesDataGridView";
			this.operatorGroupPrivilligesDataGridView.ReadOnly = true;
			this.operatorGroupPrivilligesDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
			this.operatorGroupPrivilligesDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.operatorGroupPrivilligesDataGridView_DataError);
			// 
			// groupIDDataGridViewTextBoxColumn
			// 
			this.groupIDDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.groupIDDataGridViewTextBoxColumn.DataPropertyName = "GroupID";
			resources.ApplyResources(this.groupIDDataGridViewTextBoxColumn, "groupIDDataGridViewTextBoxColumn");
			this.groupIDDataGridViewTextBoxColumn.Name = "groupIDDataGridViewTextBoxColumn";
			this.groupIDDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// operatorGroupPrivilegesBindingSource
			// 
			this.operatorGroupPrivilegesBindingSource.DataMember = "OperatorsGroupsPrivileges";
			this.operatorGroupPrivilegesBindingSource.DataSource = this.operatorsGroupsPrivilegesDataSet1;
			// 
			// operatorsGroupsPrivilegesDataSet1
			// 
			this.operatorsGroupsPrivilegesDataSet1.DataSetName = "OperatorsGroupsPrivilegesDataSet";
			this.operatorsGroupsPrivilegesDataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// toolStrip6
			// 
			this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton41,
			this.toolStripButton43});
			resources.ApplyResources(this.toolStrip6, "toolStrip6");
			this.toolStrip6.Name = "toolStrip6";
			// 
			// toolStripButton41
			// 
			this.toolStripButton41.Image = Dratara.TimeAndAttendance.Properties.Resources.EditTableHS;
			resources.ApplyResources(this.toolStripButton41, "toolStripButton41");
			this.toolStripButton41.Name = "toolStripButton41";
			this.toolStripButton41.Click += new System.EventHandler(this.toolStripButton41_Click);
			// 
			// toolStripButton43
			// 
			resources.ApplyResources(this.toolStripButton43, "toolStripButton43");
			this.toolStripButton43.Name = "toolStripButton43";
			this.toolStripButton43.Click += new System.EventHandler(this.toolStripButton43_Click);
			// 
			// bindingNavigator2
			// 
			this.bindingNavigator2.AddNewItem = null;
			this.bindingNavigator2.BindingSource = this.operatorsBindingSource;
			this.bindingNavigator2.CountItem = this.toolStripLabel1;
			this.bindingNavigator2.DeleteItem = null;
			this.bindingNavigator2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton6,
			this.toolStripButton7,
			this.toolStripSeparator2,
			this.toolStripTextBox1,
			this.toolStripLabel1,
			this.toolStripSeparator3,
			this.toolStripButton8,
			this.toolStripButton9});
			resources.ApplyResources(this.bindingNavigator2, "bindingNavigator2");
			this.bindingNavigator2.MoveFirstItem = this.toolStripButton6;
			this.bindingNavigator2.MoveLastItem = this.toolStripButton9;
			this.bindingNavigator2.MoveNextItem = this.toolStripButton8;
			this.bindingNavigator2.MovePreviousItem = this.toolStripButton7;
			this.bindingNavigator2.Name = "bindingNavigator2";
			this.bindingNavigator2.PositionItem = this.toolStripTextBox1;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
			this.toolStripButton6.Name = "toolStripButton6";
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
			this.toolStripButton7.Name = "toolStripButton7";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripTextBox1
			// 
			resources.ApplyResources(this.toolStripTextBox1, "toolStripTextBox1");
			this.toolStripTextBox1.Name = "toolStripTextBox1";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton8, "toolStripButton8");
			this.toolStripButton8.Name = "toolStripButton8";
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButton9, "toolStripButton9");
			this.toolStripButton9.Name = "toolStripButton9";
			// 
			// headerControl2
			// 
			this.headerControl2.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.headerControl2.ButtonCloseVisible = true;
			resources.ApplyResources(this.headerControl2, "headerControl2");
			this.headerControl2.HeaderImage = null;
			this.headerControl2.Name = "headerControl2";
			this.headerControl2.CloseButtonClick += new System.EventHandler(this.headerControl2_CloseButtonClick);
			// 
			// timer1
			// 
			this.timer1.Interval = 150;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Operators
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "Operators";
			this.Load += new System.EventHandler(this.Operators_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.absenceTypesDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
			this.bindingNavigator1.ResumeLayout(false);
			this.bindingNavigator1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.operatorGroupPrivilligesDataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorGroupPrivilegesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.operatorsGroupsPrivilegesDataSet1)).EndInit();
			this.toolStrip6.ResumeLayout(false);
			this.toolStrip6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingNavigator2)).EndInit();
			this.bindingNavigator2.ResumeLayout(false);
			this.bindingNavigator2.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Typed dataset holding the operator rows that are bound to the list and reloaded by
		/// FillDataSet.
		/// </summary>
		private Dratara.TimeAndAttendance.DataSets.OperatorsDataSet operatorsDataSet;
		/// <summary>
		/// Tracks the current operator; its CurrentChanged event drives the per-row reload.
		/// </summary>
		private System.Windows.Forms.BindingSource operatorsBindingSource;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.BindingNavigator bindingNavigator2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private System.Windows.Forms.TextBox colorTextBox;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton toolStripButton12;
		private System.Windows.Forms.ToolStripButton toolStripButton13;
		private Dratara.Windows.Forms.HeaderControl headerControl2;
		/// <summary>
		/// Read-only grid that lists operator logins; double-click and the Enter, Delete and Insert
		/// keys map to edit, delete and add.
		/// </summary>
		private System.Windows.Forms.DataGridView absenceTypesDataGridView;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.BindingNavigator bindingNavigator1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private Dratara.Windows.Forms.HeaderControl headerControl1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.DataGridViewTextBoxColumn loginDataGridViewTextBoxColumn;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Checkbox tree of application permissions, matched by dotted Name paths.
		/// </summary>
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// One-shot timer that performs the first fill after Load.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.DataGridView operatorGroupPrivilligesDataGridView;
		private System.Windows.Forms.ToolStrip toolStrip6;
		private System.Windows.Forms.ToolStripButton toolStripButton41;
		private System.Windows.Forms.ToolStripButton toolStripButton43;
		/// <summary>
		/// Holds every operator's group privileges; the binding source below shows only the current
		/// operator's rows through its filter.
		/// </summary>
		private Dratara.TimeAndAttendance.DataSets.OperatorsGroupsPrivilegesDataSet operatorsGroupsPrivilegesDataSet1;
		private System.Windows.Forms.BindingSource operatorGroupPrivilegesBindingSource;
		private System.Windows.Forms.DataGridViewTextBoxColumn groupIDDataGridViewTextBoxColumn;

		#endregion
	}
}
