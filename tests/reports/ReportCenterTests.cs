extern alias dratara;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The report centre's data source (UniversalDSManager) made from the demo data file, as the
    /// data source form makes it, and imported back from its XML archive.
    /// </summary>
    [TestFixture]
    public class ReportCenterTests
    {
        static object Scalar(JetConnection con, string sql)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Test, Timeout(180000)]
        public void DataSourceHoldsTheCalculatedMonthAndComesBackFromItsArchive()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratararc-" + Guid.NewGuid().ToString("N"));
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
                    DateTime from = new DateTime(2026, 11, 1), to = new DateTime(2026, 11, 30, 23, 59, 59);
                    string data = Path.Combine(dir, "november.rt2.xml");
                    var manager = new UniversalDSManager(new List<int> { 1 }, new List<EmployeeData> { new EmployeeData(2, 1, "Anna", "Nowak", "1002") },
                        new CustomFieldNames(), from, to, file, "ADMIN", data, Path.Combine(dir, "november.metric.rt2.xml"), Path.Combine(dir, "november.groups.rt2.xml"),
                        Path.Combine(dir, "november.emplgrps.rt2.xml"), Path.Combine(dir, "november.custflds.rt2.xml"), null, false, con);
                    manager.GenerateUnivDS(1);

                    var calc = new CalcAttendancesDataSet { ViewType = CalcViewType.DaysAttendanceSum };
                    calc.FillDataSet(from, to, 2, con);
                    double calculated = calc.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().Sum(r => r.CalcSum.TotalHours);
                    Assert.That(Convert.ToDouble(Scalar(con, "SELECT SUM(CalcTimePeriod) FROM WorkHistory_Results WHERE OperatorID = 1")), Is.EqualTo(calculated).Within(1e-6));
                    Assert.AreEqual(160.0, Convert.ToDouble(Scalar(con, "SELECT SUM(SumCalendarWorkTime) FROM WorkHistory_Results WHERE OperatorID = 1")), 1e-6);
                    Assert.AreEqual("Biuro", Scalar(con, "SELECT GroupName FROM WorkHistoryTxt_GroupNames WHERE OperatorID = 1"));

                    // Another operator imports the archive: the same rows, now marked as external.
                    Assert.AreEqual(0, new UniversalDSManager(con).ImportDataSourceFromExternalFile(data, 2));
                    Assert.That(Convert.ToDouble(Scalar(con, "SELECT SUM(r.CalcTimePeriod) FROM WorkHistory_Results r INNER JOIN WorkHistoryEmployeeData d " +
                        "ON r.EmployeeID = d.WHEmployeeID WHERE d.OperatorId = 2 AND d.TAID = '1002'")), Is.EqualTo(calculated).Within(1e-6));
                    Assert.AreEqual(true, Convert.ToBoolean(Scalar(con, "SELECT IsExternal FROM WorkHistoryMetric WHERE OperatorID = 2")));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
