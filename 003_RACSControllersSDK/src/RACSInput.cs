/*
 * Keeps the settings of one numbered input and renders them as key=value lines for a configuration
 * text, with inputs sorted by number.
 */
using System;

namespace RACSControllersSDK
{
    public class RACSInput : IComparable<RACSInput>
    {
        private int _id;
        private string _name;
        private bool _type;//NO - 0 NC-1
        private int _funID;
        private int _TAPassType;
        public RACSInput(int id, bool type, int fn, int passType)
        {
            _id = id;
            // The name is built once from the id. Since ID has no setter, the name cannot drift
            // from it.
            _name = string.Format("IN{0}", _id);
            _type = type;
            _funID = fn;
            _TAPassType = passType;
        }
        public string ConfString()
        {
            // Type is written as 0 or 1. For example, id 3, fn 5, passType 2 and type true give
            // "In3FunID=5", "SelIn3DT=2" and "In3Type=1", joined by CRLF.
            return string.Format("In{0}FunID={1}\r\nSelIn{0}DT={2}\r\nIn{0}Type={3}", _id, _funID, _TAPassType, Convert.ToInt16(_type));
        }


        public int TAPassType
        {
            get
            {
                return _TAPassType;
            }
            set
            {
                _TAPassType = value;
            }
        }
        public int FunID
        {
            get
            {
                return _funID;
            }
            set
            {
                _funID = value;
            }
        }
        public bool Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
        }
        public int ID
        {
            get
            {
                return _id;
            }
        }
        #region IComparable<RACSInput> Members

        public int CompareTo(RACSInput other)
        {
            // The comparison is reversed (other against this), so sorting puts higher ids first:
            // inputs 1, 4, 2 sort as 4, 2, 1.
            return other._id.CompareTo(_id);
        }

        #endregion
    }
}
