/*
 * Holds a group's id and name as a mutable pair, set by the constructor and changeable later
 * through the two properties.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance
{
	public class EmployeeGroupDescription
	{
		private int _groupId;
		private string _groupName;

		public EmployeeGroupDescription(int gid, string gname)
		{
			_groupId = gid;
			_groupName = gname;
		}
		public int GroupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}

		public string GroupName
		{
			get { return _groupName; }
			set { _groupName = value; }
		}
	}
}
