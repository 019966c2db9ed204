/*
 * Checks the report centre's data source, which UniversalDSManager builds for November from the
 * demo data file. Two STA tests open the file through ReportsFromMainFormTests and save the data
 * source with SaveNovember. They then open the centre through MainForm's menu handler and check
 * its grid, the 8-column template and an employee card, first on the saved data and then after
 * importing the saved XML back. The third test uses no form: it writes the data source for a
 * temporary copy and compares the stored sums with CalcAttendancesDataSet. It then imports the
 * archive for a second operator. Handlers and fields are reached by reflection.
 */
extern alias dratara;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Forms;
using Dratara.Tests.MainFormJobs;
using Microsoft.Reporting.WinForms;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The report centre's data source (UniversalDSManager) made from the demo data file, as the
    /// data source form makes it, and imported back from its XML archive; the report centre opened
    /// from MainForm on it.
    /// </summary>
    [TestFixture]
    public class ReportCenterTests
    {
        /// <summary>
        /// Runs one query and returns its single value; the caller owns the connection and must
        /// have opened it.
        /// </summary>
        static object Scalar(JetConnection con, string sql)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Reflection flags that find instance members whether or not they are public.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>November's data source of Jan Kowalski (1, 1001) and Anna Nowak (2, 1002) for the operator, saved beside the data file.</summary>
        static string SaveNovember(JetConnection con)
        {
            // The XML files are written into the directory of the data file MainForm has open,
            // where the import test reads them back.
            string file = MainForm.DataFileName, dir = Path.GetDirectoryName(file);
            // Operator 1 is passed to GenerateUnivDS; the main XML and the metric, groups,
            // employee-groups and custom-field files each get their own path, and the connection
            // must already be open.
            new UniversalDSManager(new List<int> { 1 }, new List<EmployeeData> { new EmployeeData(1, 1, "Jan", "Kowalski", "1001"), new EmployeeData(2, 1, "Anna", "Nowak", "1002") },
                new CustomFieldNames(), new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59), file, "ADMIN", Path.Combine(dir, "november.rt2.xml"),
                Path.Combine(dir, "november.metric.rt2.xml"), Path.Combine(dir, "november.groups.rt2.xml"), Path.Combine(dir, "november.emplgrps.rt2.xml"),
                Path.Combine(dir, "november.custflds.rt2.xml"), null, false, con).GenerateUnivDS(1);
            // Only the main XML path is returned, because it is the one given to the import
            // dialog.
            return Path.Combine(dir, "november.rt2.xml");
        }

        /// <summary>MainForm's report centre, once its grid lists the data source's employees.</summary>
        static ReportCenter OpenTheCentre(Form main)
        {
            typeof(MainForm).GetMethod("reportCenterTooolStripMenuItem_Click", Any).Invoke(main, new object[] { main, EventArgs.Empty });
            // The click must have added exactly one ReportCenter among MainForm's controls, or
            // Single throws.
            var centre = MainFormTests.Controls(main).OfType<ReportCenter>().Single();
            // The centre loads its data on a timer after it loads.
            for (DateTime end = DateTime.Now.AddSeconds(20); Grid(centre).Rows.Count == 0 && DateTime.Now < end; Thread.Sleep(50))
                Application.DoEvents();
            // If 20 seconds pass with the grid still empty, the centre is returned anyway and the
            // caller's assertions fail.
            return centre;
        }

        /// <summary>
        /// Searches the whole control tree, so the grid is found at any depth, and exactly one must
        /// exist.
        /// </summary>
        static DataGridView Grid(Control c) => (DataGridView)c.Controls.Find("dataGridView1", true).Single();

        /// <summary>Enter on the employee's row of the centre opens their card; its days.</summary>
        static List<DataGridViewRow> CardDays(Form main, ReportCenter centre, string taid)
        {
            // The first visible cell is chosen because WinForms refuses a hidden column's cell as
            // the current cell; the Enter below is sent with this row current.
            Grid(centre).CurrentCell = Grid(centre).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["TAID"].Value == taid).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            // The KeyDown handler is invoked directly with Keys.Return rather than a real key
            // press.
            typeof(ReportCenter).GetMethod("dataGridView1_KeyDown", Any).Invoke(centre, new object[] { Grid(centre), new KeyEventArgs(Keys.Return) });
            // Exactly one work history card must then be open among MainForm's controls, and its
            // grid rows are the days returned.
            return Grid(MainFormTests.Controls(main).OfType<IndividualEmployeeWorkHistoryCard>().Single()).Rows.Cast<DataGridViewRow>().ToList();
        }

        [Test, Apartment(ApartmentState.STA), Timeout(180000)]
        public void TemplateAndCardOfTheReportCentreShowTheEmployeesData()
        {
            var reports = new ReportsFromMainFormTests();
            reports.OpenTheDemoFile();
            try
            {
                // The leave day is added up front, and the Events query adds each punch's date;
                // the sorted set drops duplicates and keeps the order the card's rows are compared
                // in.
                var annasDays = new SortedSet<DateTime> { new DateTime(2026, 11, 20) };
                using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
                {
                    con.Open();
                    // The data source is saved before the centre opens, so the centre has it to
                    // load.
                    SaveNovember(con);
                    // Her days: those of her punches and the day of her leave.
                    using (var cmd = con.CreateCommand())
                    {
                        cmd.CommandText = "SELECT [DateTime] FROM Events WHERE EmployeeID = 2";
                        using (var r = cmd.ExecuteReader())
                            while (r.Read())
                                annasDays.Add(r.GetDateTime(0).Date);
                    }
                }
                Form main = reports.Main;
                var centre = OpenTheCentre(main);

                // The 8-column template lists the employees.
                typeof(ReportCenter).GetMethod("toolStripButton2_Click", Any).Invoke(centre, new object[] { centre, EventArgs.Empty });
                // The template's report viewer must have exactly one data source, and its value is
                // the DataTable of the printed rows.
                var printed = (DataTable)MainFormTests.Controls(MainFormTests.Controls(main).OfType<ReportCenterTemplate8Columns>().Single()).OfType<ReportViewer>().Single().LocalReport.DataSources.Single().Value;
                Assert.That(printed.Rows.Cast<DataRow>().Select(r => r["EmployeeTAID"]), Is.EqualTo(new[] { "1001", "1002" }));

                // Her presence reads in hours: 19 days of 8:11 and her day of leave, 8:00.
                Assert.That(Grid(centre).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["TAID"].Value == "1002").Cells["SumaOfTimePeriod"].FormattedValue, Is.EqualTo("163:29"));
                // Enter on her row opens her card with her days; her day of leave reads 8 hours.
                var days = CardDays(main, centre, "1002");
                // The card's dates must match the set exactly and in order: one row per day, with
                // none missing or extra.
                Assert.That(days.Select(r => (DateTime)r.Cells["ev_Date"].Value), Is.EqualTo(annasDays));
                Assert.That(days.Select(r => r.Cells["TAID"].Value).Distinct(), Is.EqualTo(new[] { "1002" }));
                // Only the leave day's row is picked, and its formatted sum must read 08:00.
                Assert.That(days.Single(r => (DateTime)r.Cells["ev_Date"].Value == new DateTime(2026, 11, 20)).Cells["sum_OfTimePeriod"].FormattedValue, Is.EqualTo("08:00"));
            }
            finally
            {
                // MainForm is closed even when an assertion fails.
                reports.CloseMainForm();
            }
        }

        [Test, Apartment(ApartmentState.STA), Timeout(180000)]
        public void DataSourceImportedFromItsFileListsItsEmployeesAndOpensACard()
        {
            var reports = new ReportsFromMainFormTests();
            reports.OpenTheDemoFile();
            try
            {
                string data;
                using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
                {
                    con.Open();
                    // The returned XML path is what the import's open dialog is given as its file
                    // name.
                    data = SaveNovember(con);
                }
                var centre = OpenTheCentre(reports.Main);
                // The import's worker reports back through MainForm, as WinForms does on its thread (mono's own
                // context posts to the thread of the run's first control).
                Comm.ArchiveRecoveryTests.OnMainForm.Run(reports.Main, () => new MainFormTests.Dialogs()
                    .Then("DialogForm", f => { f.Controls.Find(MainFormTests.FileNameBox(f), true).Single().Text = data; ((Button)MainFormTests.DialogButton(f, "Open")).PerformClick(); })
                    .Then("WaitForm", f => { while (!((WaitForm)f).CanClose) Application.DoEvents(); ((Button)f.Controls.Find("button1", true).Single()).PerformClick(); })
                    .Run(() => typeof(ReportCenter).GetMethod("importujŹródłoDanychToolStripMenuItem_Click", Any).Invoke(centre, new object[] { centre, EventArgs.Empty })));
                // The centre reloads on its timer and shows the file it was read from.
                for (DateTime end = DateTime.Now.AddSeconds(20); centre.Controls.Find("xmlArchPath", true).Single().Text != data && DateTime.Now < end; Thread.Sleep(50))
                    Application.DoEvents();

                // After the reload, the grid must list exactly the two saved employees, in TAID
                // order.
                Assert.That(Grid(centre).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["TAID"].Value), Is.EqualTo(new[] { "1001", "1002" }));
                // The card opened from the imported data must hold rows of TAID 1002 only.
                Assert.That(CardDays(reports.Main, centre, "1002").Select(r => r.Cells["TAID"].Value).Distinct(), Is.EqualTo(new[] { "1002" }));
                // The group cards hold both.
                typeof(ReportCenter).GetMethod("toolStripButton3_Click", Any).Invoke(centre, new object[] { centre, EventArgs.Empty });
                // The group cards button opens one or more cards, and at least one of them must
                // hold both employees.
                Assert.That(MainFormTests.Controls(reports.Main).OfType<IndividualEmployeeWorkHistoryCard>().Select(c => c.DataSource.EmployeeList.Count), Has.Member(2));
            }
            finally
            {
                reports.CloseMainForm();
            }
        }

        [Test, Timeout(180000)]
        public void DataSourceHoldsTheCalculatedMonthAndComesBackFromItsArchive()
        {
            // A GUID-named directory holds the copy and every XML file the data source writes
            // beside it, so one recursive delete at the end removes them all.
            string dir = Path.Combine(Path.GetTempPath(), "dratararc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Demo.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            try
            {
                // Opened directly with the password and without MainForm, so this test runs
                // without the STA apartment the form tests use.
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
                    // Only employee 2, TAID 1002, goes in this time, so every sum below belongs to
                    // that employee alone.
                    var manager = new UniversalDSManager(new List<int> { 1 }, new List<EmployeeData> { new EmployeeData(2, 1, "Anna", "Nowak", "1002") },
                        new CustomFieldNames(), from, to, file, "ADMIN", data, Path.Combine(dir, "november.metric.rt2.xml"), Path.Combine(dir, "november.groups.rt2.xml"),
                        Path.Combine(dir, "november.emplgrps.rt2.xml"), Path.Combine(dir, "november.custflds.rt2.xml"), null, false, con);
                    manager.GenerateUnivDS(1);

                    // The month is calculated again with the DaysAttendanceSum view for employee 2
                    // over the same range, and its sums, in hours, become the expected total.
                    var calc = new CalcAttendancesDataSet { ViewType = CalcViewType.DaysAttendanceSum };
                    calc.FillDataSet(from, to, 2, con);
                    double calculated = calc.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().Sum(r => r.CalcSum.TotalHours);
                    // The stored CalcTimePeriod of operator 1 must equal that recalculation to
                    // within 1e-6 hours.
                    Assert.That(Convert.ToDouble(Scalar(con, "SELECT SUM(CalcTimePeriod) FROM WorkHistory_Results WHERE OperatorID = 1")), Is.EqualTo(calculated).Within(1e-6));
                    Assert.AreEqual(160.0, Convert.ToDouble(Scalar(con, "SELECT SUM(SumCalendarWorkTime) FROM WorkHistory_Results WHERE OperatorID = 1")), 1e-6);
                    // The group name read first for operator 1 must be Biuro.
                    Assert.AreEqual("Biuro", Scalar(con, "SELECT GroupName FROM WorkHistoryTxt_GroupNames WHERE OperatorID = 1"));

                    // Another operator imports the archive: the same rows, now marked as external.
                    Assert.AreEqual(0, new UniversalDSManager(con).ImportDataSourceFromExternalFile(data, 2));
                    // The import must return 0. Operator 2's rows are found by joining
                    // WorkHistoryEmployeeData on WHEmployeeID and selecting TAID 1002, and they
                    // must sum to the same hours.
                    Assert.That(Convert.ToDouble(Scalar(con, "SELECT SUM(r.CalcTimePeriod) FROM WorkHistory_Results r INNER JOIN WorkHistoryEmployeeData d " +
                        "ON r.EmployeeID = d.WHEmployeeID WHERE d.OperatorId = 2 AND d.TAID = '1002'")), Is.EqualTo(calculated).Within(1e-6));
                    // Operator 2's metric row must be flagged IsExternal.
                    Assert.AreEqual(true, Convert.ToBoolean(Scalar(con, "SELECT IsExternal FROM WorkHistoryMetric WHERE OperatorID = 2")));
                }
            }
            finally
            {
                // The recursive delete removes the copied data file and all the XML files written
                // beside it.
                Directory.Delete(dir, true);
            }
        }
    }
}
