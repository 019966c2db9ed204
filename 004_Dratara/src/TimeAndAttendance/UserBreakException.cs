/*
 * Exception with only a parameterless constructor, so it carries no custom message.
 */
namespace Dratara.TimeAndAttendance
{
    using System;

    public class UserBreakException : Exception
    {
        public UserBreakException() : base() { }
    }
}
