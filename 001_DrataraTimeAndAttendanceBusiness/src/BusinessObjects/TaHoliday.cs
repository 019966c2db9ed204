/*
 * Holds one holiday as a name and a date, and can render itself as C# object-initializer source
 * text through the IDumpableToCode contract.
 */
using System;

using Dratara.TimeAndAttendance.BusinessLogic;

namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public class TaHoliday: IDumpableToCode
    {
        private string holidayName;
        public string HolidayName
        {
            get { return holidayName; }
            set { holidayName = value; }
        }

        private DateTime holidayDate;
        public DateTime HolidayDate
        {
            get { return holidayDate; }
            set { holidayDate = value; }
        }

        #region IDumpableToCode Members
        public string DumpToCode()
        {
            // The name is placed between double-quote characters passed as argument 0, and the
            // date text comes from the ToCSharpCode extension on DateTime.
            return string.Format(
                "new TaHoliday {{HolidayName={0}{1}{0}, HolidayDate={2}}}",
                '"' /* 0 */,
                HolidayName /* 1 */,
                HolidayDate.ToCSharpCode() /* 2 */
                );
        }
        #endregion        
    }
}
