/*
 * Pairs a key object with display text; ToString returns the text, so a combo box shows _str.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    internal class ComboBoxItemValue
    {
        public object _key1;
        public string _str;

        public ComboBoxItemValue(object key1, string str)
        {
            _key1 = key1;
            _str = str;
        }

        public override string ToString()
        {
            return _str;
        }
    }
}
