using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// This class holds the Text of an LCD entry
    /// </summary>
    public class RACSLCDString : IComparable<RACSLCDString>
    {
        private Int32 _id;
        private Int32 _type;
        private string _text;

        public RACSLCDString(Int32 id, Int32 tp, string txt)
        {
            _id = id;
            _type = tp;
            _text = txt;
        }

        /// <summary>
        /// Example: ID 3 and text "Welcome" give "SLCD_3=Welcome" for type 1 and "S602Fn3=Welcome"
        /// for type 2.
        /// </summary>
        public string ConfString()
        {
            // Only types 1 and 2 produce a line. Any other type yields an empty string.
            if (_type == 1)
                return string.Format("SLCD_{0}={1}", _id, _text);
            else if (_type == 2)
                return string.Format("S602Fn{0}={1}", _id, _text);

            return string.Empty;
        }
        #region properties
        /// <summary>
        /// LCD ID
        /// </summary>
        public Int32 ID
        {
            get { return _id; }
        }
        /// <summary>
        /// LCD Type. 1:LCD. 2:S602Fn
        /// </summary>
        public Int32 Type
        {
            get { return _type; }
        }
        /// <summary>
        /// LCD text string
        /// </summary>
        public string LCDText
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// Configuration file string: SLCD_(id)=(Text) or S602Fn(id)=(Text)
        /// </summary>
        public string ConfStr
        {
            get { return ConfString(); }
        }
        #endregion
        #region IComparable<RACSLCDString> Members

        public int CompareTo(RACSLCDString other)
        {
            // Sorts by ID alone, so entries of different types with the same ID compare equal.
            // other must not be null.
            return _id.CompareTo(other._id);
        }
        #endregion
    }
}
