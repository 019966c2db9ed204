/*
 * Holds a controller output's ID, derived name and function ID, and writes them as a configuration
 * line.
 */
using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// This class holds a RACS output and its function
    /// </summary>
    public class RACSOutput : IComparable<RACSOutput>
    {
        /// <summary>
        /// ID 1 is named REL1; any other ID becomes IO plus the number, e.g. IO3.
        /// </summary>
        public RACSOutput(Int32 id, Int32 fn)
        {
            _id = id;
            if (_id == 1)
                _name = "REL1";
            else
                _name = string.Format("IO{0}", _id);
            _funID = fn;
        }

        #region private variables
        private Int32 _id;
        private string _name;
        private Int32 _funID;
        #endregion

        #region Public properties
        /// <summary>
        /// ID 1 with function 5 gives Rel1FunID=5.
        /// </summary>
        public string ConfString()
        {
            return string.Format("Rel{0}FunID={1}", _id, _funID);
        }

        public Int32 FunID
        {
            get { return _funID; }
            set { _funID = value; }
        }

        public string Name
        {
            get { return _name; }
        }

        public Int32 ID
        {
            get { return _id; }
        }
        #endregion

        #region IComparable<RACSOutput> Members

        /// <summary>
        /// Compares other's ID to this one, so sorting puts higher IDs first.
        /// </summary>
        public int CompareTo(RACSOutput other)
        {
            return other._id.CompareTo(_id);
        }
        #endregion
    }
}
