/*
 * Pairs a TA type ID with an editable name and writes them as a DTNAME configuration line; sorting
 * orders by ascending ID.
 */
using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// This class holds the ID and name of a TA type
    /// </summary>
    public class RACSTAType : IComparable<RACSTAType>
    {
        private Int32 _id;
        private string _name;

        public RACSTAType(Int32 id, string nm)
        {
            _id = id;
            _name = nm;
        }

        public Int32 ID
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// ID 2 named Shift gives DTNAME2=Shift; the name is inserted as is.
        /// </summary>
        public string ConfString()
        {
            return string.Format("DTNAME{0}={1}", _id, _name);
        }

        public int CompareTo(RACSTAType other)
        {
            return _id.CompareTo(other._id);
        }
    }
}
