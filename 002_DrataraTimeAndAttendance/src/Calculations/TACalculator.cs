using System;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Turns a day's sums for one attendance type into that day's sum row.
    /// </summary>
    public static class TACalculator
    {
        /// <summary>
        /// The row starts at the day's begin of work, is flagged as a day-sum row, takes the
        /// calendar and calculated work time as its periods and every category and leave sum of
        /// the accumulator.
        /// </summary>
        public static void CalculateSingleDayRow(DateTime beginWork, CalcAttendancesDataSet.AttendanceTypesRow attType,
                                                 AttendanceParametersAccumulator sums, ref CalcAttendancesDataSet.AttendancePeriodsRow row)
        {
            row.InDateTime = beginWork;
            row.AttendanceTypeID = attType.AttendanceTypeID;
            row.AttendanceName = attType.Name;
            row.AttendanceColor = attType.Color;
            row.AttendanceToWorkTime = attType.ToWorkTime;
            row.Flags = (int)AttDataFlags.DAY;
            row.TimePeriod = sums.SumCalendarWorkTime;
            row.CalcTimePeriod = sums.SumCalcWorkTime;
            sums.WriteSumsToAttPeriodRow(ref row, sums);
        }
    }
}
