/*
 * Checks the shape of an email address with a regular expression and rejects the empty string
 * first.
 */
using System;
using System.Text.RegularExpressions;

namespace Dratara.TimeAndAttendance
{
    public class DataFieldValidator
    {
        public static bool IsValidEmail(string email)
        {
            Regex rxEmail = new Regex(@"^[-!#$%&'*+/0-9=?A-Z^_a-z{|}~](\.?[-!#$%&'*+/0-9=?A-Z^_a-z{|}~])*@[a-zA-Z](-?[a-zA-Z0-9])*(\.[a-zA-Z](-?[a-zA-Z0-9])*)+$");
            if (email == String.Empty)
                return false;
            else
                return rxEmail.IsMatch(email);
        }
    }
}
