/*
 * Holds one employee's attendance identity, name, group and photo, together with the movement user
 * ids assigned to that employee. The handler creates one of these per distinct TAID and adds user
 * ids to it as it meets them.
 */
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance
{
    public class EmployeeTransponder
    {
        private long _taid;
        private int _employeeid;
        private string _firstName;
        private string _lastName;
        private string _groupName;
        private byte[] _photo;
        //Movement User IDs of employee
        private List<long> _userIds;

        /// <summary>
        /// The user id list is kept by reference, not copied. Later additions through AddUserId or
        /// ListTransponders also show in the caller's list.
        /// </summary>
        public EmployeeTransponder(long taid, int emplid, List<long> userids)
        {
            _taid = taid;
            _employeeid = emplid;
            _userIds = userids;
        }

        /// <summary>
        /// The int id is widened to long, so it matches stored ids of equal value.
        /// </summary>
        public bool IsThisUserIDAssignedToThisEmployee(int uid)
        {
            return _userIds.Contains((long)uid);
        }
        public void AddUserId(int uid)
        {
            _userIds.Add((long)uid);
        }
        public long TAID
        {
            get
            {
                return _taid;
            }
        }
        public int EmployeeID
        {
            get
            {
                return _employeeid;
            }
            set
            {
                _employeeid = value;
            }
        }
        /// <summary>
        /// Returns the live list, so adding to it changes this object directly.
        /// </summary>
        public List<long> ListTransponders
        {
            get
            {
                return _userIds;
            }
        }
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
            }
        }
        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
            }
        }
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
            }
        }

        public byte[] EmployeePhoto
        {
            get
            {
                return _photo;
            }
            set
            {
                _photo = value;
            }
        }
    }
}
