/*
 * Describes a function key by id, number, function id and pass type, derives its configuration
 * name from whether it is external, and renders two configuration lines; keys sort by id in
 * descending order.
 */
using System;

namespace RACSControllersSDK
{
    public class RACSFunctionKey : IComparable<RACSFunctionKey>
    {
        private int _id;
        private int _number;
        private string _name;
        private bool _external;
        private int _funID;
        private int _TAPassType;

        public RACSFunctionKey(int id, int nr, bool ext, int fn, int passType)
        {
            _id = id;
            _number = nr;
            _external = ext;
            // The name is fixed here from the number and the flag, and no setter changes it later.
            // Number 3 gives F3Term0 when external and F3Term1 otherwise.
            if (_external)
            {
                _name = string.Format("F{0}Term0", _number);
            } else
            {
                _name = string.Format("F{0}Term1", _number);
            }
            _funID = fn;
            _TAPassType = passType;
        }

        public string ConfString()
        {
            // Example: name F3Term0, function 5 and pass type 2 yield F3Term0Fun=5 and
            // F3Term0DT=2, separated by CRLF.
            return string.Format("{0}Fun={1}\r\n{0}DT={2}", _name, _funID, _TAPassType);
        }

        public int TAPassType
        {
            get { return _TAPassType; }
            set { _TAPassType = value; }
        }

        public int FunID
        {
            get { return _funID; }
            set { _funID = value; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int ID
        {
            get { return _id; }
        }

        public int CompareTo(RACSFunctionKey other)
        {
            return other._id.CompareTo(_id);
        }
    }
}
