/*
 * Holds one name=value pair: it parses the pair from text, writes it back in the same form, and
 * orders pairs by name and then by value. Valid is set once in the constructor. It is true only
 * when both parts are non-empty.
 */
using System;
using System.Linq;
using System.Text;

namespace RACSControllersSDK
{
    public sealed class EKeyField : IComparable
    {
        private string mFieldName;
        public string FieldName
        {
            get { return mFieldName; }
        }
        private string mFieldValue;
        public string FieldValue
        {
            get { return mFieldValue; }
        }
        private bool mValid;
        public bool Valid
        {
            get { return mValid; }
        }
        public EKeyField(string fieldName, string fieldValue)
        {
            mFieldName = fieldName;
            mFieldValue = fieldValue;
            mValid = !String.IsNullOrEmpty(mFieldName) & !String.IsNullOrEmpty(mFieldValue);
        }
        public static EKeyField Parse(string data)
        {
            string[] splitted = data.Split(new string[] { "=" }, StringSplitOptions.None);
            // Only text with exactly one '=' is accepted. Both "a=b=c" (three parts) and "abc"
            // (one part) give a field with null name and value, so Valid is false.
            if (splitted.Length != 2) return new EKeyField(null, null);

            string fieldName = (string)splitted[0],
                fieldValue = (string)splitted[1];
            return new EKeyField(fieldName, fieldValue);
        }
        public override string ToString()
        {
            // If either part is empty, the pair renders as an empty string, so "=5" parses and
            // prints as "" and not "=5".
            if (String.IsNullOrEmpty(FieldName) | String.IsNullOrEmpty(FieldValue)) return string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(mFieldName);
            sb.Append('=');
            sb.Append(mFieldValue);
            return sb.ToString();
        }
        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Name decides the order and value only breaks ties, so "A=9" sorts before "B=1".
            int result = this.mFieldName.CompareTo((obj as EKeyField).FieldName);
            if (result == 0) result = this.mFieldValue.CompareTo((obj as EKeyField).FieldValue);
            return result;
        }

        #endregion
    }
}
