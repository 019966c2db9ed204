using System;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;

namespace Dratara.Tests.DataLayer
{
    /// <summary>
    /// A day definition built from its row, and the one-day manipulator that works over it.
    /// </summary>
    [TestFixture]
    public class DayDefTests
    {
        static readonly DateTime Day = new DateTime(2026, 11, 5);

        static DateTime Time(int h) { return new DateTime(2000, 1, 1, h, 0, 0); }

        // A day definition row as the editor saves it: 08:00-16:00, shifted days begin at 06:00, night 22:00-06:00.
        static CalcAttendancesDataSet.DayDefinitionsRow Row(CalcAttendancesDataSet.DayDefWorkingTimeTypes type)
        {
            var table = new CalcAttendancesDataSet().DayDefinitions;
            var r = (CalcAttendancesDataSet.DayDefinitionsRow)table.NewRow();
            r.DayDefinitionID = 1;
            r.WorkingTimeType = (short)type;
            r.OvertimeCalcType = 0;
            r.BeginWorkTime = Time(8);
            r.EndWorkTime = Time(16);
            r.BeginEndUnlimitedDay = Time(6);
            r.NightTimeBegin = Time(22);
            r.NightTimeEnd = Time(6);
            table.Rows.Add(r);
            return r;
        }

        // Events of the day at the given hours (past 24 is the next day), entries and exits in turn from an entry.
        static OneDayManipulator Events(params int[] hours)
        {
            var day = new OneDayManipulator { DayDefinition = new DayDef(Day.Year, Day.Month, Day.Day, Row(CalcAttendancesDataSet.DayDefWorkingTimeTypes.LIMITED)) };
            for (int i = 0; i < hours.Length; i++)
                day.AddAttendanceDescription(i % 2 == 0 ? 1 : 2, "", Day.AddHours(hours[i]), Day.AddHours(hours[i]), i % 2 == 1, i % 2 == 0, false, true);
            return day;
        }

        [Test]
        public void LastEntryIsFoundWhenTheDayHasNoExitAfterIt()
        {
            // In at 08:00, out at 12:00, in again at 13:00 and no exit yet.
            var day = Events(8, 12, 13);
            int idx = -1;
            Assert.AreEqual(Day.AddHours(13), day.GetLastEntryDate(ref idx));
            Assert.AreEqual(2, idx);
            Assert.AreEqual(2, day.GetLastRealEvent());
        }

        [Test]
        public void DayWithoutItsLastExitHasNoNightTime()
        {
            // A day shift: in at 08:00, out at 12:00, in again at 13:00 and no exit yet.
            var day = Events(8, 12, 13);
            day.UpdateDateOuts();
            day.UpdateNightTimes();
            Assert.AreEqual(TimeSpan.Zero, day.GetNightTime());
        }

        [Test]
        public void NightStayLeavesTheNightOfTheDayDefinitionWhereItWas()
        {
            // In at 22:00, out at 02:00 the next day.
            var day = Events(22, 26);
            day.UpdateDateOuts();
            day.UpdateNightTimes();
            Assert.AreEqual(Day.AddHours(22), day.DayDefinition.BeginNightDateTime);
        }

        [Test]
        public void ShiftedDayBeginsAtItsEarliestEventTimeOnItsOwnDate()
        {
            var row = Row(CalcAttendancesDataSet.DayDefWorkingTimeTypes.SHIFTED);
            row.EarliestEventStillInDef = Time(5);
            var def = new DayDef(Day.Year, Day.Month, Day.Day, row);
            Assert.AreEqual(Day.AddHours(5).AddMinutes(-1), def.BeginDayDefinitionDateTime);
        }
    }
}
