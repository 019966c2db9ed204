/*
 * Describes one calendar item: its kind, an id, a custom string and the date range it covers.
 */
using System;

namespace Dratara.TimeAndAttendance.Forms
{
    enum DateItemType
    {
        WorkDayDef = 0,
        /// <summary>
        /// Unknown aliases WorkDayDef, both 0, so a default DateItemData has itemType WorkDayDef.
        /// </summary>
        Unknown = WorkDayDef,
        EmployeeWorkDayDef,
        Holiday,
        EmployeeAttendance,
        WarningInfoImage,
        ErrorInfoImage
    }

    struct DateItemData
    {
        internal DateItemType itemType;
        internal int itemID;
        internal string custom1;
        internal DateTime DefinitionStartsFrom;
        internal DateTime DefinitionLastsTo;
    }
}
