/*
 * Holds one validation error: type, object type, object id, message and employee last name,
 * assigned only in the constructor and exposed read-only. Instances sort by employee last name, so
 * sorting a list of them groups errors per employee.
 */
using System;

namespace Dratara.TimeAndAttendance.Forms
{
    public class ErrorDescription : IComparable<ErrorDescription>
    {
        private int _type;

        private int _objectType;

        private int _objectId;

        private string _errorMessage;

        private string _employeeLastName;

        /// <summary>
        /// Argument order differs from field order: empl comes before msg.
        /// </summary>
        public ErrorDescription(int t, int ot, int oid, string empl, string msg)
        {
            _type = t;
            _objectType = ot;
            _objectId = oid;
            _errorMessage = msg;
            _employeeLastName = empl;
        }

        public string EmloyeeLastName
        {
            get { return _employeeLastName; }
        }

        public int Type
        {
            get { return _type; }
        }

        public int ObjectType
        {
            get { return _objectType;}
        }

        public int ObjectId
        {
            get { return _objectId;  }
        }

        public string ErrorMessage
        {
            get { return _errorMessage;  }
        }

        #region IComparable<ErrorDescription> Members

        /// <summary>
        /// Throws NullReferenceException when this instance's last name or other is null; a null
        /// last name on other makes other sort first.
        /// </summary>
        public int CompareTo(ErrorDescription other)
        {
            return EmloyeeLastName.CompareTo(other.EmloyeeLastName);
        }

        #endregion
    }
}
