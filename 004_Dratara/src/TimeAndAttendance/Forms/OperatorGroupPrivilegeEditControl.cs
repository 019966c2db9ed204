/*
 * Shows the employee groups as checkable items, pre-checking those whose IDs were passed in, and
 * returns the checked IDs. If no connection is given, it opens one from MainForm's connection
 * string. InitializeComponent must run before FillGroups because it creates the list box and
 * adapter.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using Dratara.TimeAndAttendance.DataSets;

	public partial class OperatorGroupPrivilegeEditControl:UserControl
	{
		int _operatorId;
		List<int> _checkedGroupIds;
		OleDbConnection _dbcon;
		public OperatorGroupPrivilegeEditControl(int opId,List<int> checkedGroups,OleDbConnection dbcon)
		{
			_operatorId = opId;
			_checkedGroupIds = checkedGroups;
			InitializeComponent();
			this._dbcon = dbcon;
			if(this._dbcon==null)
			{
				this._dbcon=new OleDbConnection(MainForm.GetDatabaseConnectionString());
				this._dbcon.Open();
			}
			FillGroups();
		}
		private void FillGroups()
		{
			checkedListBox2.Items.Clear();
			employeeGroupsTableAdapter.Connection=_dbcon;
			EmplGroupsDataSet.EmployeeGroupsDataTable empGroups = employeeGroupsTableAdapter.GetData();
			foreach (EmplGroupsDataSet.EmployeeGroupsRow sgr in empGroups)
			{
				ReportWizardForm.GroupItem sc = new ReportWizardForm.GroupItem(sgr.Name, sgr.EmployeeGroupID);
				checkedListBox2.Items.Add(sc);
				// The new item is last, so its index is Count - 1.
				if (_checkedGroupIds.Contains(sc.GroupID))
				{
					checkedListBox2.SetItemChecked(checkedListBox2.Items.Count - 1, true);
				}
			}
		}

		public List<int> GetGroupsIDFilter()
		{
			// Returns null, not an empty list, when nothing is checked.
			if (checkedListBox2.CheckedItems.Count == 0) return null;
			List<int> tmp = new List<int>();
			ReportWizardForm.GroupItem grpItem;
			foreach (object o in checkedListBox2.CheckedItems)
			{
				// Items that are not GroupItem are skipped.
				grpItem = o as ReportWizardForm.GroupItem;
				if (grpItem != null)
					tmp.Add(grpItem.GroupID);
			}
			return tmp;
		}
    }
}
