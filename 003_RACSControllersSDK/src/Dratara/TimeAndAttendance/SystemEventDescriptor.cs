/*
 * Holds the description of one system event: its numeric code and name, a flag marking it as
 * predefined, and a predefined code string, all kept as plain get/set properties with no checks.
 */
namespace Dratara.TimeAndAttendance
{
    public class SystemEventDescriptor
    {
        private int systemEventCode;
        private string systemEventName;
        /// <summary>
        /// Predefined and PredefinedCode are set independently, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private bool predefined;
        private string predefinedCode;

        public int SystemEventCode
        {
            get { return systemEventCode; }
            set { systemEventCode = value; }
        }

        public string SystemEventName
        {
            get { return systemEventName; }
            set { systemEventName = value; }
        }

        public bool Predefined
        {
            get { return predefined; }
            set { predefined = value; }
        }

        public string PredefinedCode
        {
            get { return predefinedCode; }
            set { predefinedCode = value; }
        }


    }
}
