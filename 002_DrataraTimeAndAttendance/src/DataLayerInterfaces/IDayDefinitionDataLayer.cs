/*
 * Declares reading, creating, changing and deleting day definitions, identified by an int id. The
 * general description, the shift layout, the day options and the rounding options are each written
 * by a separate update method. Creation takes the general fields without an id and returns an int.
 * Day definitions can also be inserted from an employee calendar, and shifts can be deleted apart
 * from the definition itself.
 */
using System;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;


namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IDayDefinitionDataLayer
    {
        TaWorkDayDef GetDayDefinitionData(int daydefid);

        /// <summary>
        /// Optional times are nullable DateTime values. The parameters match the insert method's,
        /// with the id added in front.
        /// </summary>
        void UpdateGeneralDayDefDescription(int daydefid, string newName, string newCode, int newColor, string newComment1,
                                            string newComment2, int type, TaWorkingTimeType wktimetype, DateTime? startWork,
                                            DateTime? endWork, DateTime? unlimitedWorkHourNorm, int shiftNo,
                                            DateTime? firstShiftBeginHour);

        /// <summary>
        /// The first shift's begin hour may be null, alongside the shift count.
        /// </summary>
        void UpdateShifts(int daydefid, int shiftNo, DateTime? firstshiftBegHour);

        int InsertGeneralDayDefDescription(string newName, string newCode, int newColor, string newComment1,
                                           string newComment2, int type, TaWorkingTimeType wktimetype,
                                           DateTime? startWork, DateTime? endWork, DateTime? unlimitedWorkHourNorm,
                                           int shiftNo, DateTime? firstShiftBeginHour);


        /// <summary>
        /// Unlike the general description, every time here is a non-null DateTime, and the begin
        /// and end offsets are plain ints.
        /// </summary>
        void UpdateDayDefOptions(int daydefid, DateTime dayDefBegin, DateTime dayDefEnd, int dayDefEndOffset, int dayDefBegOffset,
                                 DateTime earlierStay, DateTime lateStay, DateTime sunAndHolidayCountBegin, DateTime delayCountedAfter, DateTime earlyDepartureCountedBefore,
                                 bool nightTimeZeroOpt, DateTime nightPeriodStartHour, DateTime nightPeriodEndHour,
                                 int ovttype);


        /// <summary>
        /// Start and end are rounded separately, each with an on/off flag, a counting interval and
        /// a tolerance.
        /// </summary>
        void UpdateDayDefRoundingOptions(int daydefid, bool roundStart, int countStartEvery, int countStartTolerance,
                                         bool roundEnd, int countEndEvery, int countEndTolerance);

        void InsertDayDefinitionsFromEmployeeCalendar(TaCalendar taCalendar);

        void DeleteDayDefinition(int daydefid);

        /// <summary>
        /// Deletes the shifts alone, keeping the day definition.
        /// </summary>
        void DeleteAllShifts(int daydefid);
    }
}
