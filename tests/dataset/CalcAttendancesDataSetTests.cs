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
    /// The older calculation view (CalcAttendancesDataSet) over the demo data file, as the reports fill it.
    /// </summary>
    [TestFixture]
    public class CalcAttendancesDataSetTests
    {
        [Test, Timeout(120000)]
        public void FillDataSetGivesTheEnginesDaysAndSumsOfTheMonth()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratarads-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Demo.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            try
            {
                using (var con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file)))
                {
                    con.Open();
                    // Colours are KnownColor numbers, which the attendance type data layer reads as Int16.
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "UPDATE AttendanceTypes SET Color = 79";
                        cmd.ExecuteNonQuery();
                    }
                    var ds = new CalcAttendancesDataSet { ViewType = CalcViewType.DaysSimple };
                    // Anna Nowak (2), calendar 2026: November has 20 working days (the 11th is a holiday), her leave on the 20th.
                    ds.FillDataSet(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), 2, con);

                    var days = ds.AttendancePeriods.Cast<CalcAttendancesDataSet.AttendancePeriodsRow>()
                        .Where(r => (r.Flags & (int)AttendanceRowFlags.DaySumRow) != 0).Select(r => r.InDateTime.Date).ToList();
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
                    Assert.AreEqual(TimeSpan.FromHours(160), ds.GlobalSums.SumCalendarWorkTime);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
