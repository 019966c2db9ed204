extern alias dratara;
using System;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.DataSet
{
    /// <summary>
    /// The typed DataSets the reports fill, over a copy of the demo data file.
    /// </summary>
    [TestFixture]
    public class DataSetTests
    {
        string _dir;
        JetConnection _con;

        [SetUp]
        public void OpenDemo()
        {
            _dir = Path.Combine(Path.GetTempPath(), "dratarads-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "Demo.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            _con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
            _con.Open();
            Dratara.TimeAndAttendance.Data.Connection.ConnectionString = _con.ConnectionString;
        }

        [TearDown]
        public void Close()
        {
            _con.Dispose();
            Directory.Delete(_dir, true);
        }

        void Exec(string sql)
        {
            using (var cmd = _con.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        [Test, Timeout(120000)]
        public void FillDataSetGivesTheEnginesDaysAndSumsOfTheMonth()
        {
            var ds = new CalcAttendancesDataSet { ViewType = CalcViewType.DaysSimple };
            // Anna Nowak (2), calendar 2026: November has 20 working days (the 11th is a holiday), her leave on the 20th.
            ds.FillDataSet(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), 2, _con);

            var dayRows = ds.AttendancePeriods.Cast<CalcAttendancesDataSet.AttendancePeriodsRow>()
                .Where(r => (r.Flags & (int)AttendanceRowFlags.DaySumRow) != 0).ToList();
            var days = dayRows.Select(r => r.InDateTime.Date).ToList();
            // Each day's calculated time is the engine's for that day (a day of leave shows the leave).
            var history = ds.CalculationEngine.WorkHistory();
            foreach (var r in dayRows.Where(r => (r.Flags & (int)AttendanceRowFlags.EmployeeAbsence) == 0))
                Assert.AreEqual(history.GetCalcTimePeriodForDate(r.InDateTime), r.CalcTimePeriod, r.InDateTime.ToString("d"));
            // One day row for each day of the engine's results that holds periods or an absence, and for no other day.
            CollectionAssert.AllItemsAreUnique(days);
            CollectionAssert.IsSubsetOf(days, ds.ResultsList.Keys.Select(d => d.StartDateTime.Date));
            CollectionAssert.IsSubsetOf(ds.ResultsList.Where(d => d.Value.Count > 0 || d.Key.Absence != null).Select(d => d.Key.StartDateTime.Date), days);
            CollectionAssert.Contains(days, new DateTime(2026, 11, 20));

            var sums = ds.WorkPeriod.AttendancesSums.Where(s => s.AttendanceType != null).ToList();
            Assert.AreEqual(sums.Count, ds.SumResult.Count);
            foreach (var s in sums)
            {
                var row = ds.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().Single(r => r.AttendanceTypeID == s.AttendanceType.AttendanceTypeId);
                Assert.AreEqual(s.TimePeriod, row.Sum, s.AttendanceType.Code);
                Assert.AreEqual(s.CalcTimePeriod, row.CalcSum, s.AttendanceType.Code);
            }
            var leave = ds.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().Single(r => r.AttendanceCode == "UW");
            Assert.AreEqual(TimeSpan.FromHours(8), leave.Sum);
            // Her entries pair with her exits: 19 days of work, 8 calculated hours each.
            var work = ds.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().Single(r => r.AttendanceCode == "P");
            Assert.AreEqual(TimeSpan.FromHours(152), work.CalcSum);
            Assert.AreEqual(TimeSpan.FromHours(160), ds.GlobalSums.SumCalcWorkTime);
            Assert.AreEqual(TimeSpan.FromHours(160), ds.GlobalSums.SumCalendarWorkTime);
        }

        [Test, Timeout(120000)]
        public void DisagreementsViewShowsTheDayWithoutItsExit()
        {
            // Anna Nowak's (2) exit of 3 November is lost.
            Exec("DELETE FROM Events WHERE EmployeeID = 2 AND EventTypeID = 2 AND [DateTime] >= #11/03/2026# AND [DateTime] < #11/04/2026#");
            var ds = new CalcAttendancesDataSet();
            bool filled = false;
            ds.FillDataSet(ref filled, 1, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), 2, 0, CalcViewType.PeriodDisagree, _con);

            var days = ds.AttendancePeriods.Cast<CalcAttendancesDataSet.AttendancePeriodsRow>()
                .Where(r => (r.Flags & (int)AttendanceRowFlags.DaySumRow) != 0).Select(r => r.InDateTime.Date).ToList();
            CollectionAssert.Contains(days, new DateTime(2026, 11, 3));
        }

        [Test]
        public void LeaveLeftCountsTheLeaveOnRequestAgainstTheVacation()
        {
            // Anna Nowak (2) is entitled to 26 days of vacation (12) in 2026 and took one; a day of leave on request (13) is added.
            Exec("INSERT INTO EmployeeAbsences (EmployeeID, AttendanceTypeID, AbsenceDate, [Year], Custom1) VALUES (2, 13, #11/23/2026#, 2026, '')");
            var ds = new EmplHolidaysViewDataSet();
            ds.FillViewDataSetForReport_OneEmployee(2, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), _con);

            var vacation = ds.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(12, 2);
            Assert.AreEqual(2, vacation.DaysCount);
            Assert.AreEqual(24, vacation.DaysLeft);
            var sums = ds.EmployeeAbsenceTypeSums.Cast<EmplHolidaysViewDataSet.EmployeeAbsenceTypeSumsRow>().Single(r => r.AbsenceTypeId == 12);
            Assert.AreEqual(26, sums.Entitlement);
            Assert.AreEqual(2, sums.Used);
        }

        [Test]
        public void LeaveDetailsOfAnEmployeeWithLeaveOnRequestButNoEntitlementOfItsType()
        {
            // Anna Nowak (2) has an entitlement of vacation (12) only; a day of leave on request (13) is added.
            Exec("INSERT INTO EmployeeAbsences (EmployeeID, AttendanceTypeID, AbsenceDate, [Year], Custom1) VALUES (2, 13, #11/23/2026#, 2026, '')");
            var ds = new EmplHolidaysViewDataSet();
            ds.FillDetailsViewDataSet(2, _con);

            var vacation = ds.EmployeeHolidays.FindByAttendanceTypeIDEmployeeID(12, 2);
            Assert.AreEqual(2, vacation.DaysCount);
            Assert.AreEqual(24, vacation.DaysLeft);
        }
    }
}
