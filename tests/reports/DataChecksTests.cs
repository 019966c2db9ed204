extern alias dratara;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The checks of the data as MainForm's menu runs them on the demo file (opened as
    /// ReportsFromMainFormTests opens it): November and all groups in PeriodAndGroupsFilterForm,
    /// the check on MainForm's worker behind its wait form, then what DataValidation lists.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class DataChecksTests
    {
        readonly ReportsFromMainFormTests _reports = new ReportsFromMainFormTests();

        [SetUp]
        public void OpenTheDemoFile() { _reports.OpenTheDemoFile(); }

        [TearDown]
        public void CloseMainForm() { _reports.CloseMainForm(); }

        static void Execute(string sql)
        {
            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
            using (var cmd = con.CreateCommand())
            {
                con.Open();
                cmd.CommandText = sql;
                Assert.AreEqual(1, cmd.ExecuteNonQuery(), sql);
            }
        }

        [Test, Timeout(120000)]
        public void CompletenessCheckFindsTheDayWithoutItsExit()
        {
            // Anna Nowak's exit of 3 November is lost.
            Execute("DELETE FROM Events WHERE EmployeeID = 2 AND EventTypeID = 2 AND [DateTime] >= #11/03/2026# AND [DateTime] < #11/04/2026#");

            Assert.That(Check("toolStripMenuItem11_Click"), Is.EqualTo(new[] { "Nowak Anna " + new DateTime(2026, 11, 3).ToShortDateString() }));
        }

        [Test, Timeout(120000)]
        public void BreakingWorkRulesCheckFindsTheLateEntry()
        {
            // Work begins at 8:00, and Jan Kowalski comes at 9:30 on 4 November.
            Execute("UPDATE DayDefinitions SET FinalBeginWorkTime = #12/30/1899 08:00:00# WHERE Code = 'P8'");
            Execute("UPDATE Events SET [DateTime] = #11/04/2026 09:30:00# WHERE EmployeeID = 1 AND [DateTime] = #11/04/2026 07:56:00#");

            Assert.That(Check("breakingWorkRulesToolStripMenuItem_Click"), Is.EqualTo(new[] { "Kowalski Jan " + new DateTime(2026, 11, 4).ToShortDateString() }));
        }

        /// <summary>
        /// Runs the check from its menu handler and gives the employee and day of each row listed.
        /// The worker reports back through MainForm, as in tests/comm (mono's own context posts
        /// to the thread of the run's first control).
        /// </summary>
        List<string> Check(string handler)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Form main = _reports.Main;
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToList())
                    {
                        if (f is PeriodAndGroupsFilterForm)
                            f.BeginInvoke((Action)(() =>
                            {
                                ((DateTimePicker)f.Controls["dateTimePickerFrom"]).Value = new DateTime(2026, 11, 1);
                                ((DateTimePicker)f.Controls["dateTimePickerTo"]).Value = new DateTime(2026, 11, 30);
                                ((Button)f.Controls["buttonOK"]).PerformClick();
                            }));
                        // The wait form offers its button when the worker is done.
                        else if (f.GetType().Name == "WaitForm" && f.Controls.Find("button1", true).Single().Visible)
                            f.BeginInvoke((Action)(() => ((Button)f.Controls.Find("button1", true).Single()).PerformClick()));
                        else
                            continue;
                        answered.Add(f);
                    }
                };
                timer.Start();
                Comm.ArchiveRecoveryTests.OnMainForm.Run(main, () => typeof(MainForm).GetMethod(handler, any).Invoke(main, new object[] { main, EventArgs.Empty }));
            }
            var found = (ListView)((Control)typeof(MainForm).GetField("dataValidation1", any).GetValue(main)).Controls["listView1"];
            return found.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToList();
        }
    }
}
