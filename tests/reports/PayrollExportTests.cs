extern alias dratara;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using RCPDataExporter.Export;
using RCPDataExporter.Export.Impl;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The Płatnik work card (R2platnik): the work-history XML, as the calculation data set writes
    /// it, through ExportContext and ExportPlatnikImpl into the flat file.
    /// </summary>
    [TestFixture]
    public class PayrollExportTests
    {
        static string Item(DateTime dateTime, bool daySum, string code, string accounted, string night, string flags)
        {
            return "<item><dateTime>" + (daySum ? dateTime.ToString("d") : dateTime.ToString()) + "</dateTime>" +
                (daySum ? "<dayDefinitionCode>D8</dayDefinitionCode>" : "<attendanceTypeCode>" + code + "</attendanceTypeCode>") +
                "<totalTime>" + accounted + "</totalTime><timeAccountedFor>" + accounted + "</timeAccountedFor>" +
                (night == null ? "" : "<nightHours>" + night + "</nightHours>") +
                "<edited>False</edited><flags>" + flags + "</flags></item>";
        }

        [Test]
        public void WorkCardHasOneLinePerDayWithoutAbsenceDays()
        {
            var d1 = new DateTime(2026, 3, 2);
            var d2 = d1.AddDays(1);
            var d3 = d1.AddDays(2);
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rcpMasterReport>" +
                "<employeeAttendanceReport viewType=\"PeriodAgreeOfFact\" employeeTAID=\"0007\" employeeFirstName=\"Jan\" employeeLastName=\"Kowalski\">" +
                "<workDay>" + Item(d1, true, null, "08:30", "01:00", "DaySumRow") + Item(d1.AddHours(16), false, "N1", "00:30", null, "Attendance") + "</workDay>" +
                "<workDay>" + Item(d2, true, null, "08:00", null, "DaySumRow") + Item(d2.AddHours(8), false, "UW", "08:00", null, "EmployeeAbsence") + "</workDay>" +
                "<workDay>" + Item(d3, true, null, "10:00", null, "DaySumRow") + Item(d3.AddHours(17), false, "N2", "01:00", null, "Attendance") + "</workDay>" +
                "</employeeAttendanceReport></rcpMasterReport>";
            string file = Path.Combine(Path.GetTempPath(), "platnik-" + Guid.NewGuid() + ".txt");
            try
            {
                using (var reader = new StringReader(xml))
                    new ExportContext(new ExportPlatnikImpl(), reader, file).Export();

                Assert.That(File.ReadAllLines(file), Is.EqualTo(new[] {
                    "0007;Kowalski;Jan;02-03-2026;2;480;510;30;0;60;0;0;0;",
                    "0007;Kowalski;Jan;04-03-2026;2;540;600;0;60;0;0;0;0;" }));
            }
            finally
            {
                File.Delete(file);
            }
        }
        [Test, Timeout(120000)]
        public void WorkHistoryCardOfTheDemoMonthHoldsTheEnginesMinutes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratarapl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Demo.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            try
            {
                string connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file);
                Dratara.TimeAndAttendance.Data.Connection.ConnectionString = connectionString;
                using (var con = new JetConnection(connectionString))
                {
                    con.Open();
                    // Colours are KnownColor numbers, which the attendance type data layer reads as Int16.
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "UPDATE AttendanceTypes SET Color = 79";
                        cmd.ExecuteNonQuery();
                    }
                    // As the report wizard fills the period sums of Anna Nowak (2) for November and writes them for Płatnik.
                    var calc = new CalcAttendancesDataSet();
                    bool filled = false;
                    calc.FillDataSet(ref filled, 1, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), 2, 1, CalcViewType.PeriodAgreeOfFact, con);
                    var sb = new StringBuilder();
                    using (XmlWriter writer = XmlWriter.Create(sb))
                    {
                        writer.WriteStartElement("rcpMasterReport");
                        calc.EmployeeAttendanceReportToXml(writer, true, true, true, true);
                        writer.WriteEndElement();
                    }
                    TaWorkHistory history = calc.CalculationEngine.WorkHistory();
                    string card = Path.Combine(dir, "card.txt");
                    using (var reader = new StringReader(sb.ToString().Replace("utf-16", "utf-8")))
                        new ExportContext(new ExportPlatnikWorkHistoryImpl { WorkHistoryList = new List<TaWorkHistory> { history } }, reader, card).Export();

                    string[] lines = File.ReadAllLines(card);
                    // The days of November, less the holidays on the 1st and 11th and her leave on the 20th.
                    Assert.AreEqual(27, lines.Length);
                    Assert.IsFalse(lines.Any(l => l.Contains(";20-11-2026;")));
                    var day = new DateTime(2026, 11, 2);
                    Assert.AreEqual(string.Format("1002;Nowak;Anna;02-11-2026;2;480;{0};0;0;0;0;0;0;", history.GetCalcTimePeriodForDate(day).TotalMinutes), lines[0]);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
