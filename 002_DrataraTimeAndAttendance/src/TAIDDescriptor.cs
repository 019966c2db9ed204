/*
 * Holds an old and a new time-and-attendance identifier and prints them in columns under the
 * HeaderTS header. Its static helpers check that an identifier parses as a long and derive a
 * number from any string through an MD5 hash.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Dratara.TimeAndAttendance
{
    public class TAIDDescriptor
    {
        private string _oldTAID;
        private string _newTAID;

        public string OldTAID
        {
            get
            {
                return _oldTAID;
            }
            set
            {
                _oldTAID = value;
            }
        }

        public string NewTAID
        {
            get
            {
                return _newTAID;
            }
            set
            {
                _newTAID = value;
            }
        }

        public TAIDDescriptor(string oldtaid, string newtaid)
        {
            this.OldTAID = oldtaid;
            this.NewTAID = newtaid;
        }

        public static bool IsNewTAIDValid(string taid)
        {
            try
            {
                // Any parse failure, including null input, non-digits or a value beyond the long
                // range, is caught and returns false.
                long l = long.Parse(taid);
            }
            catch
            {
                return false;
            }
            return true;
        }


     
     

    
        public static string ConvertTaidIntoNumberRepresentation(string employeeTAID)
        {
            MD5 md5Hasher = MD5.Create();
            byte[] data = Encoding.ASCII.GetBytes(employeeTAID);
            byte[] hash = md5Hasher.ComputeHash(data);

            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sBuilder.Append(hash[i].ToString("X2"));
            }
            // Takes six hex digits from index 5 of the 32-character hash, so the result is 0 to
            // 16777215. For example, "00001F" gives 31.
            int shortVal = Convert.ToInt32(sBuilder.ToString().Substring(5, 6),16);
            var taId = shortVal.ToString();
            return taId;
        }
        static public string HeaderTS
        {
            get
            {
 // The 15-character columns line up with the values from ToString, followed by a dashed line.
 return string.Format("{0,-15}\t{1,-15}{3}{2}{3}", "RCP Master 1 ID", "RCP Master 2 ID","------------------------------------",Environment.NewLine);
           
            }

        }

        /// <summary>
        /// Declared with new, so it runs only when called through a TAIDDescriptor reference.
        /// </summary>
        public new string ToString()
        {
          string s=  string.Format("{0,15}\t{1,15}{2}", OldTAID, NewTAID,Environment.NewLine);
            return s;
        }

       
    }

}
