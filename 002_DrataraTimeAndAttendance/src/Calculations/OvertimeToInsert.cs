using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// One overtime period of a day definition on its way into the attendance rows: the work time
    /// after which it starts (_startTime), the day's work time it needs (_conditionMinTime), and
    /// where and next to which rows it goes.
    /// </summary>
    public class OvertimeToInsert
    {
        public TimeSpan _startTime;
        public TimeSpan _conditionMinTime;
        public TimeSpan _currentSumCalcTimePeriod;
        public int _indexToInsert;
        public int _prevIndex;
        public bool _toWorkTime;
        public DateTime _prevCalcTimeEndOryg;
        public CalcAttendancesDataSet.DayDefinitionPeriodsRow _dayDefRepriodRow;
        public CalcAttendancesDataSet.AttendancePeriodsRow _prevAttRow;
        public CalcAttendancesDataSet.AttendancePeriodsRow _nextAttRow;
        public CalcAttendancesDataSet.AttendancePeriodsRow _insertedAttRow;
    }

    /// <summary>
    /// Orders overtimes by start, and those with the same start by their minimum condition.
    /// </summary>
    public class OvertimeToInsertComparer : IComparer<OvertimeToInsert>
    {
        public int Compare(OvertimeToInsert x, OvertimeToInsert y)
        {
            int byStart = x._startTime.CompareTo(y._startTime);
            return byStart != 0 ? byStart : x._conditionMinTime.CompareTo(y._conditionMinTime);
        }
    }
}
