/*
 * Wraps one SumResultRow of CalcAttendancesDataSet on a GlobalizedObject base, with a helper that
 * formats durations as total hours and minutes.
 */
using System;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Localization;

namespace Dratara.TimeAndAttendance.Forms
{
    class PropertyGridDataWrapper : GlobalizedObject
    {
        private CalcAttendancesDataSet.SumResultRow _resultRow;

        public PropertyGridDataWrapper(CalcAttendancesDataSet.SumResultRow resultRow)
        {
            _resultRow = resultRow;
        }

        /// <summary>
        /// Total hours are not capped at 24, and negative spans get a "- " prefix; for example,
        /// minus 26 hours 5 minutes gives "- 26:05".
        /// </summary>
        private string TimeSpanToString(TimeSpan ts)
        {
            DateTime dt = new DateTime();
            string sign = string.Empty;

            if (ts.TotalSeconds < 0)
            {
                ts = ts.Negate();
                sign = "- ";
            }

            dt = dt.Add(ts);

            return string.Format("{0}{1}{2}", sign, ts.Days * 24 + ts.Hours, dt.ToString(":mm"));
        }
    }
}
