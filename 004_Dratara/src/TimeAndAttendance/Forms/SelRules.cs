/*
 * Day selection rule: a date range from FromDate to ToDate plus one flag per weekday.
 */
using System;

namespace Dratara.TimeAndAttendance.Forms
{
    public struct SelRules
    {
        public DateTime FromDate;
        public DateTime ToDate;
        public bool Monday;
        public bool Tuesday;
        public bool Wednesday;
        public bool Thursday;
        public bool Friday;
        public bool Saturday;
        public bool Sunday;
    }
}
