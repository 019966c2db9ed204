using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    /// <summary>
    /// Class is used to keep comments (limiting parameters) inside workHistory per day
    /// </summary>
    public class WorkHistoryComment
    {
        /// <summary>
        /// Date of the day the comment refers to; it should hold just one work history day.
        /// </summary>
        private DateTime _itemDate;
        /// <summary>
        /// Numeric code of the limiting parameter recorded for that day.
        /// </summary>
        private int _commentCode;
        /// <summary>
        /// Property of the day which is commented
        /// </summary>
        public DateTime ItemDate
        {
            get { return _itemDate; }
            set { _itemDate = value; }
        }
        /// <summary>
        /// Property for storing commentcode
        /// </summary>
        public int CommentCode
        {
            get { return _commentCode; }
            set { _commentCode = value; }
        }
    }
}
