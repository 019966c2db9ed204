/*
 * Holds one numbered, named on/off option and renders it as a configuration line; options sort by
 * number in descending order.
 */
using System;

namespace RACSControllersSDK
{
    public class RACSCustomOption : IComparable<RACSCustomOption>
    {
        private int _number;
        private string _name;
        private bool _value;

        public RACSCustomOption(int nr, string name, bool val)
        {
            _number = nr;
            _name = name;
            _value = val;
        }

        public string ConfString()
        {
            string vl;
            if (_value)
            {
                vl = "ON";
            } else {
                vl = "OFF";
            }
            // Example: number 4, name Beep and value true give CustOption4_Beep=ON.
            return string.Format("CustOption{0}_{1}={2}", _number, _name, vl);
        }

        public string OptionName
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public bool OptionValue
        {
            get { return _value; }
            set { _value = value; }
        }

        public int CompareTo(RACSCustomOption other)
        {
            // Comparing other to this reverses the usual order, so sorting a list puts higher
            // numbers first: option 7 sorts before option 2.
            return other._number.CompareTo(_number);
        }
    }
}
