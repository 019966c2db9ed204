/*
 * Tests the application's MainForm through reflection, on a copy of the demo database, by checking
 * that report documents and report wizard outputs agree with a direct query or with the attendance
 * calculation engine run on the same file. SetUp copies the file into a new temporary folder, sets
 * the program's static licence, culture and started flag, resets saved settings, shows MainForm
 * and opens the copy by answering the operator login form. TearDown closes the form and deletes
 * the folder. Answering runs a MainForm handler while a timer fills in each modal form of a named
 * type as it appears, so each wizard path is written as a callback. RunWizard wraps the common
 * wizard steps and returns the period it actually set. Report outputs are read back from the test
 * folder as tab-separated lines.
 */
extern alias dratara;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The report documents of MainForm's report menu and the report wizard, on the demo file,
    /// opened through MainForm's own handlers behind the licence check.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class ReportsFromMainFormTests
    {
        static readonly Assembly App = typeof(dratara::Dratara.TimeAndAttendance.Forms.DialogHostForm).Assembly;
        /// <summary>
        /// GetType is called with throwOnError true, so a missing type fails at fixture load rather
        /// than leaving null here.
        /// </summary>
        static readonly Type MainFormType = App.GetType("Dratara.TimeAndAttendance.Forms.MainForm", true);
        /// <summary>
        /// SetUp sets all three per test: _main is the form that Invoke and Field act on, _dir is
        /// the test's own folder, and _file is the database copy inside it.
        /// </summary>
        Form _main;
        string _dir, _file;

        /// <summary>The MainForm that OpenTheDemoFile opened.</summary>
        internal Form Main { get { return _main; } }

        [SetUp]
        public void OpenTheDemoFile()
        {
            // Each test gets a new GUID-named folder, because several tests pick their outputs out
            // of it by extension or by expecting a single file.
            _dir = Path.Combine(Path.GetTempPath(), "dratararep-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _file = Path.Combine(_dir, "Demo.rt2");
            // Tests write to this copy, for example the colour update below and the inserted
            // absences, so the demo file next to the tests stays unchanged.
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), _file);
            using (var con = Open())
            using (var cmd = con.CreateCommand())
            {
                // Colours are KnownColor numbers, which the attendance type data layer reads as Int16.
                cmd.CommandText = "UPDATE AttendanceTypes SET Color = 79";
                // This runs before MainForm opens the file, so the form loads the updated values.
                cmd.ExecuteNonQuery();
            }
            Type program = App.GetType("Dratara.TimeAndAttendance.Program", true);
            // These statics are assigned directly rather than through normal startup. The licence
            // object comes from a constructor that may be non-public and takes a single byte
            // argument.
            SetStatic(program, "ProgramLicense", Activator.CreateInstance(App.GetType("Dratara.Licensing.LicensingData", true),
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { (byte)1 }, null));
            SetStatic(program, "CurrentCultureInfo", CultureInfo.CurrentCulture);
            SetStatic(program, "ApplicationStarted", true);
            object settings = App.GetType("Dratara.Properties.Settings", true).GetProperty("Default").GetValue(null);
            // These four saved settings are overwritten so that each test starts MainForm from the
            // same values, whatever an earlier run left behind.
            foreach (var s in new Dictionary<string, object> { { "FirstStart", false }, { "AutoImportRCPEvents", false }, { "RecentFiles", "" }, { "LastLogin", "" } })
                settings.GetType().GetProperty(s.Key).SetValue(settings, s.Value);
            // The constructor receives an empty argument array.
            _main = (Form)Activator.CreateInstance(MainFormType, new object[] { new string[0] });
            _main.Show();
            // The file is opened through the handler of a menu item whose text is the file path.
            // That handler shows the operator login modally, and Answering enters ADMIN and clicks
            // button1 while the handler waits.
            Answering(() => Invoke("toolStripMenuItem_1_Click", new ToolStripMenuItem(_file), EventArgs.Empty),
                "OperatorLoginForm", f => { f.Controls.Find("loginTextBox", true)[0].Text = "ADMIN"; ((Button)f.Controls.Find("button1", true)[0]).PerformClick(); });
        }

        [TearDown]
        public void CloseMainForm()
        {
            // The variable that some tests point at the test folder is cleared here, so it does
            // not carry over into the next test.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
            _main.Close();
            _main.Dispose();
            // Deletion is best effort: an IOException, such as from a file still in use, is
            // swallowed so that teardown does not fail the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Test]
        public void DocumentsOfTheReportMenuShowTheFilesRows()
        {
            // Menu item, the report's table, the rows of the file it shows.
            var documents = new[] {
                new[] { "toolStripMenuItem14", "EmployeeGroups", "SELECT COUNT(*) FROM EmployeeGroups" },
                new[] { "toolStripMenuItem15", "Employees", "SELECT COUNT(*) FROM Employees" },
                new[] { "toolStripMenuItem16", "Calendars", "SELECT COUNT(*) FROM Calendars" },
                new[] { "toolStripMenuItem17", "ControlPoints", "SELECT COUNT(*) FROM ControlPoints" },
                new[] { "toolStripMenuItem18", "Events", "SELECT COUNT(*) FROM Events WHERE Deleted = 0" } };
            foreach (string[] d in documents)
            {
                // The handler opens the document in a tab. The first TabControl found under
                // documentsContainer1 is taken, and its selected tab must hold exactly one viewer.
                Invoke(d[0] + "_Click", _main, EventArgs.Empty);
                var tabs = Controls((Control)Field("documentsContainer1")).OfType<TabControl>().First();
                var viewer = Controls(tabs.SelectedTab).OfType<CrystalReportViewer>().Single();
                // The documents build their report on a timer after they load.
                for (DateTime end = DateTime.Now.AddSeconds(20); viewer.ReportSource == null && DateTime.Now < end; Thread.Sleep(50))
                    Application.DoEvents();
                // If the wait runs out, ReportSource is still null and this line throws instead of
                // failing an assertion.
                DataTable shown = ((ReportDocument)viewer.ReportSource).Tables.Single(t => t.TableName == d[1]);
                using (var con = Open())
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = d[2];
                    // Only the Events query filters, counting rows with Deleted = 0. The other
                    // four count whole tables. d[1] names the table in any failure message.
                    Assert.AreEqual(Convert.ToInt32(cmd.ExecuteScalar()), shown.Rows.Count, d[1]);
                }
                // Each calendar's twelve month pictures.
                if (d[1] == "Calendars")
                    Assert.That(((ReportDocument)viewer.ReportSource).Subreports["CalendarDaysReport.rpt"].Tables.Single(t => t.TableName == "CalendarMonths").Rows
                        .Cast<DataRow>().SelectMany(r => Enumerable.Range(1, 12).Select(m => r["Month" + m])), Has.Exactly(12).InstanceOf<byte[]>());
            }
        }

        [Test]
        public void WizardsCalendarAndListOfAttendanceOfEachEmployeeAreMailedToThem()
        {
            // The desktop folder variable points at the test folder while the wizard runs, and
            // teardown clears it again.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", _dir);
            using (var con = Open())
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = "UPDATE Employees SET Email = EmployeeTAID & '@example.com' WHERE EmployeeID IN (1, 2)";
                cmd.ExecuteNonQuery();
            }
            object settings = App.GetType("Dratara.Properties.Settings", true).GetProperty("Default").GetValue(null);
            // The sink is created with port 0, and its Port property is read back into the
            // settings, so the application sends to wherever the sink listens.
            using (var sink = new SmtpSink.Sink(0))
            {
                // The SMTP settings send to the sink on the local address with authentication
                // enabled.
                foreach (var s in new Dictionary<string, object> { { "ServerSMTP", "127.0.0.1" }, { "PortSMTP", sink.Port.ToString() },
                    { "EmailSMTP", "rcp@example.com" }, { "AuthSMTP", true }, { "LoginSMTP", "reports" }, { "PasswordSMTP", "secret" } })
                    settings.GetType().GetProperty(s.Key).SetValue(settings, s.Value);
                // The calendars and the list of attendance, from the file's first day to the end of
                // November, one report of each for each employee, mailed to them.
                Answering(() => Invoke("toolStripMenuItem19_Click", _main, EventArgs.Empty), "ReportWizardForm", f =>
                {
                    Find<RadioButton>(f, "radioButtonRCPMaster").Checked = true;
                    Click(f, "buttonNext");
                    // Items 8 and 9 are chosen by position, so reordering the wizard's report list
                    // would change which reports run.
                    Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(8, true);
                    Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(9, true);
                    Click(f, "buttonNext");
                    var from = Find<DateTimePicker>(f, "dateTimePickerFrom");
                    // The start is set to the picker's MinDate, the earliest day the wizard
                    // allows.
                    from.Value = from.MinDate;
                    Find<DateTimePicker>(f, "dateTimePickerTo").Value = new DateTime(2026, 11, 30, 23, 59, 0);
                    Click(f, "buttonNext");
                    Find<TextBox>(f, "textBox1").Text = _dir + Path.DirectorySeparatorChar;
                    Find<ComboBox>(f, "comboBox1").SelectedIndex = 0;
                    // radioButton2 gives one report per employee, as RunWizard describes. Unlike
                    // RunWizard, this path also checks checkBox1.
                    Find<RadioButton>(f, "radioButton2").Checked = true;
                    Find<CheckBox>(f, "checkBox1").Checked = true;
                    Click(f, "buttonNext");
                    // Only the first group is checked here, whereas RunWizard checks every group.
                    Find<CheckedListBox>(f, "checkedListBox2").SetItemChecked(0, true);
                    Click(f, "buttonNext");
                    Click(f, "buttonGenerate");
                    Click(f, "buttonEnd");
                });

                // Jan Kowalski (1, 1001) and Anna Nowak (2, 1002) each get their calendar's month
                // pictures and their list: the days from 2 to 30 November, a Saturday under its name.
                Assert.That(sink.Messages.Select(m => string.Join(";", m.To)), Is.EqualTo(new[] { "1001@example.com", "1002@example.com" }));
                // Messages are compared in the order the sink received them, matching the
                // recipient order asserted above.
                for (int i = 0; i < 2; i++)
                {
                    // The pattern captures each attachment's base64 body, which follows its
                    // filename header and a blank line. The decoded bodies are split into lines
                    // and joined into a single list, so the tables of both attachments can be
                    // searched together.
                    List<string> lines = Regex.Matches(sink.Messages[i].Data, @"filename=.*\r\n\r\n([\w+/=\r\n]+)").Cast<Match>()
                        .SelectMany(m => Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value.Replace("\r\n", ""))).Split(new[] { "\r\n" }, StringSplitOptions.None)).ToList();
                    // The line after a table's name holds its column headers, and the line after
                    // that is its first row. The columns of that row after the first must be
                    // twelve byte[] type names.
                    Assert.That(lines[lines.IndexOf("CalendarMonths") + 2].Split('\t').Skip(1), Is.EqualTo(Enumerable.Repeat(typeof(byte[]).ToString(), 12)));
                    // Attendance rows run from two lines below the table name up to the first
                    // empty line.
                    List<string[]> days = lines.Skip(lines.IndexOf("ListOfAttendance") + 2).TakeWhile(l => l != "").Select(l => l.Split('\t')).ToList();
                    // The period runs from day 2 to day 30, which gives 30 − 2 + 1 = 29 day rows.
                    Assert.AreEqual(29, days.Count);
                    // The first column holds the employee ID, so the first message's rows must all
                    // be "1" and the second's all "2".
                    Assert.That(days.Select(d => d[0]).Distinct(), Is.EqualTo(new[] { (i + 1).ToString() }));
                    string saturday = new DateTime(2026, 11, 7).ToString("dddd", CultureInfo.CurrentCulture);
                    // The day name is formatted in the current culture with its first letter
                    // capitalised. For example, "sobota" becomes "Sobota". It must match the third
                    // column of that Saturday's row, which DateTime.Parse also reads in the
                    // current culture.
                    Assert.AreEqual(char.ToUpper(saturday[0]) + saturday.Substring(1), days.Single(d => DateTime.Parse(d[1]) == new DateTime(2026, 11, 7))[2]);
                }
            }
        }

        [Test]
        public void WizardsWorkHistoryReportsHoldTheEnginesTimesOfTheMonth()
        {
            // The days details fill also writes its rows to the desktop.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", _dir);
            // These receive the period RunWizard actually set after clamping it to the wizard's
            // allowed range, so the engine below calculates the same days.
            DateTime from, to;
            RunWizard(f =>
            {
                Find<RadioButton>(f, "radioButtonRCPMaster").Checked = true;
                Click(f, "buttonNext");
                // The days details, the day period sums and all sums.
                Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(1, true);
                Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(2, true);
                Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(4, true);
            }, out from, out to);

            // Anna Nowak (2, 1002) as the engine calculates her month.
            var calc = new CalcAttendancesDataSet();
            // The engine fills its data set for employee 2 over the period the wizard used.
            bool filled = false;
            using (var con = Open())
                calc.FillDataSet(ref filled, 1, from, to, 2, 0, CalcViewType.PeriodTotal, con);
            // Whole hours are not wrapped at 24, so 26 h 5 min gives "26:05" and 8 h gives "8:00".
            Func<TimeSpan, string> time = t => string.Format("{0}:{1:00}", (int)t.TotalHours, t.Minutes);

            // The day rows of the days details and the period sums: each day's time accounted for.
            foreach (string report in new[] { "WorkHistoryDaysDetailsReport", "WorkHistoryDaysSumPeriodsReport" })
            {
                // Only rows whose InDateTime text is exactly ten characters long, a date without a
                // time, are taken as day rows. Longer entries are skipped.
                var days = ShownRows(report).Where(r => r["InDateTime"].Length == 10).ToList();
                // Requiring more than 20 rows keeps the loop below from passing on an almost empty
                // result.
                Assert.That(days.Count, Is.GreaterThan(20), report);
                foreach (var day in days)
                    Assert.AreEqual(time(calc.CalculationEngine.WorkHistory().GetCalcTimePeriodForDate(DateTime.Parse(day["InDateTime"]))), day["CalcTimePeriod"], report + " " + day["InDateTime"]);
            }
            // The details report must list at least one event with this type name.
            Assert.That(ShownRows("WorkHistoryDaysDetailsReport").Select(r => r["EventTypeName"]), Contains.Item("Wejście"));
            // All sums: the month's sum of each attendance type.
            Assert.That(ShownRows("WorkHistoryAllSumsReport").ToDictionary(r => r["AttendanceCode"], r => r["CalcTimePeriod"]),
                Is.EquivalentTo(calc.SumResult.Cast<CalcAttendancesDataSet.SumResultRow>().ToDictionary(r => r.AttendanceCode, r => time(r.CalcSum))));
        }

        [Test]
        public void WizardsPlatnikWorkCardHoldsTheEnginesMinutes()
        {
            DateTime from, to;
            RunWizard(f =>
            {
                // This path uses a different option group from the work history tests: the export
                // is chosen first, then the first item of checkedListBox3.
                Find<RadioButton>(f, "radioButtonR2platnik").Checked = true;
                Click(f, "buttonNext");
                Find<CheckedListBox>(f, "checkedListBox3").SetItemChecked(0, true);
            }, out from, out to);

            var calc = new CalcAttendancesDataSet();
            bool filled = false;
            using (var con = Open())
                calc.FillDataSet(ref filled, 1, from, to, 2, 0, CalcViewType.PeriodAgreeOfFact, con);
            // The card must be the only file in the folder other than the database copy and any
            // .xml file. Single throws if there is none or more than one.
            string[] card = File.ReadAllLines(Directory.GetFiles(_dir).Single(f => !f.EndsWith(".rt2") && !f.EndsWith(".xml")));
            // The sixth field is fixed at 480, and the seventh is the engine's minutes for that
            // day. For an 8-hour day, TotalMinutes is 480 and the field reads 480.
            Assert.AreEqual(string.Format("1002;Nowak;Anna;02-11-2026;2;480;{0};0;0;0;0;0;0;",
                calc.CalculationEngine.WorkHistory().GetCalcTimePeriodForDate(new DateTime(2026, 11, 2)).TotalMinutes), card.Single(l => l.StartsWith("1002;Nowak;Anna;02-11-2026;")));
            // The card must have no line for that day of her absence.
            Assert.IsFalse(card.Any(l => l.StartsWith("1002;Nowak;Anna;20-11-2026;")), "her leave");
        }

        [Test]
        public void WizardsPlatnikWorkCardOfALeaveOnANightShiftHoldsTheDaysAfterIt()
        {
            // Anna Nowak (2) on leave from the 17th to the 20th, the 19th a 22:00-06:00 night shift of hers.
            using (var con = Open())
                foreach (string sql in new[] {
                    "INSERT INTO DayDefinitions (DayDefinitionID, Name, Code, Color, DayType, WorkingTimeType, OvertimeCalcType, BeginWorkTime, EndWorkTime) " +
                        "VALUES (4, 'Noc', 'N8', 50, 0, 0, 0, #1899-12-30 22:00#, #1899-12-30 06:00#)",
                    "INSERT INTO EmployeeCalendarDays (EmployeeID, CalendarID, [Month], [Day], DayDefinitionId) VALUES (2, 1, 11, 19, 4)" }
                    .Concat(new[] { 17, 18, 19 }.Select(d => "INSERT INTO EmployeeAbsences (EmployeeID, AttendanceTypeID, AbsenceDate, [Year]) VALUES (2, 12, #2026-11-" + d + "#, 2026)")))
                    using (var cmd = con.CreateCommand())
                    {
                        // Each statement runs on its own command. The calendar day row refers to
                        // definition 4, which is inserted just before it, and the three absence
                        // rows use attendance type 12.
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
            // The wizard is kept so that its message list can still be read after RunWizard
            // returns.
            Form wizard = null;
            RunWizard(f =>
            {
                wizard = f;
                Find<RadioButton>(f, "radioButtonR2platnik").Checked = true;
                Click(f, "buttonNext");
                Find<CheckedListBox>(f, "checkedListBox3").SetItemChecked(0, true);
            }, out _, out _);

            // The card is written (m286) with Anna's days after her leave and Piotr Wiśniewski's (1003), who follows her.
            var card = Directory.GetFiles(_dir).Where(f => !f.EndsWith(".rt2") && !f.EndsWith(".xml")).SelectMany(File.ReadAllLines).ToList();
            // The card must continue past the absence, and the next employee's lines must follow.
            Assert.That(card, Has.Some.StartsWith("1002;Nowak;Anna;23-11-2026;"));
            Assert.That(card, Has.Some.StartsWith("1003;Wiśniewski;Piotr;"));
            // Entries are trimmed before the prefix is checked against the wizard's message list.
            Assert.That(Find<ListBox>(wizard, "listBox1").Items.Cast<object>().Select(i => i.ToString().Trim()), Has.Some.StartsWith("m286"));
        }

        [Test]
        public void WizardsReportsPerEmployeeAreAFileForEachEmployee()
        {
            // Passing radioButton2 replaces RunWizard's default of a single report for all
            // employees.
            RunWizard(f =>
            {
                Find<RadioButton>(f, "radioButtonRCPMaster").Checked = true;
                Click(f, "buttonNext");
                Find<CheckedListBox>(f, "checkedListBox1").SetItemChecked(0, true);
            }, out _, out _, "radioButton2");

            // The days report of each of the file's three employees, in a file of its own (its
            // WorkHistory rows: the employee's TA ID in the second column).
            var employees = Directory.GetFiles(_dir, "*.pdf").Select(p => File.ReadAllLines(p).SkipWhile(l => l != "WorkHistory").Skip(2)
                .TakeWhile(l => l != "").Select(l => l.Split('\t')[1]).Distinct().Single());
            // Each file must hold exactly one distinct TA ID, because Single throws on a file
            // mixing employees. Together the files must cover exactly the three employees.
            Assert.That(employees, Is.EquivalentTo(new[] { "1001", "1002", "1003" }));
        }

        [Test]
        public void WorkHistoryReportsProgressAboveTheBarsFormerMaximumIsShown()
        {
            // The days report's progress callback: employee 150 of 200, the status bar at its
            // maximum of 100.
            Type days = App.GetType("Dratara.TimeAndAttendance.Forms.ReportWorkHistoryDays", true);
            // The report control exists only for this call. The handler receives 150 and 200, then
            // null and two false flags.
            using (var report = (Control)Activator.CreateInstance(days))
                days.GetMethod("ReportProgressHandler", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, new object[] { 150, 200, null, false, false });
            // StatusProgressBar is read as a static property. After the call, its maximum must
            // have become 200 so that the value 150 fits.
            var bar = (ToolStripProgressBar)MainFormType.GetProperty("StatusProgressBar").GetValue(null);
            Assert.AreEqual(new[] { 150, 200 }, new[] { bar.Value, bar.Maximum });
        }

        /// <summary>
        /// The wizard as MainForm opens it: the reports chosen, November within the file's events
        /// (the period the wizard allows), the test's folder, all groups (in one report, or one
        /// report per employee); then generate and close.
        /// </summary>
        void RunWizard(Action<Form> chooseReports, out DateTime from, out DateTime to, string reportsFor = "radioButton1")
        {
            // The defaults are the whole month, up to 23:59 on its last day, before any clamping.
            DateTime start = new DateTime(2026, 11, 1), end = new DateTime(2026, 11, 30, 23, 59, 0);
            Answering(() => Invoke("toolStripMenuItem19_Click", _main, EventArgs.Empty), "ReportWizardForm", f =>
            {
                chooseReports(f);
                Click(f, "buttonNext");
                var picker = Find<DateTimePicker>(f, "dateTimePickerFrom");
                // A start before MinDate is raised to MinDate, and the clamped value is stored
                // back into start so the caller learns it. For example, a MinDate on day 3 makes
                // both the picker and from day 3. The end is capped at MaxDate in the same way.
                picker.Value = start = start < picker.MinDate ? picker.MinDate : start;
                picker = Find<DateTimePicker>(f, "dateTimePickerTo");
                picker.Value = end = end > picker.MaxDate ? picker.MaxDate : end;
                Click(f, "buttonNext");
                Find<TextBox>(f, "textBox1").Text = _dir + Path.DirectorySeparatorChar;
                Find<ComboBox>(f, "comboBox1").SelectedIndex = 0;
                // The default, radioButton1, produces a single report for all employees.
                Find<RadioButton>(f, reportsFor).Checked = true;
                Click(f, "buttonNext");
                var groups = Find<CheckedListBox>(f, "checkedListBox2");
                // Every group is checked, whatever the demo file contains.
                for (int i = 0; i < groups.Items.Count; i++)
                    groups.SetItemChecked(i, true);
                Click(f, "buttonNext");
                // Clicking End closes the wizard, which lets the menu handler and Answering
                // return.
                Click(f, "buttonGenerate");
                Click(f, "buttonEnd");
            });
            // The out parameters are assigned only after Answering returns, from the values the
            // callback wrote into start and end.
            from = start;
            to = end;
        }

        /// <summary>Anna Nowak's rows of the WorkHistory table, as the renderer wrote the report to disk.</summary>
        List<Dictionary<string, string>> ShownRows(string report)
        {
            // Among the *.pdf outputs, this takes the one whose first line, with any leading byte
            // order mark removed, equals the report name. Single throws if none or several match.
            List<string> lines = Directory.GetFiles(_dir, "*.pdf").Select(File.ReadAllLines).Single(l => l[0].Trim('\uFEFF') == report).ToList();
            int table = lines.IndexOf("WorkHistory");
            // Column names sit on the line right after the table name, and rows follow until the
            // first empty line.
            string[] columns = lines[table + 1].Split('\t');
            // Zip stops at the shorter sequence, so a row with fewer values than columns produces
            // a dictionary missing the trailing keys. Only rows with TA ID 1002 are kept.
            return lines.Skip(table + 2).TakeWhile(l => l != "")
                .Select(l => columns.Zip(l.Split('\t'), (c, v) => new { c, v }).ToDictionary(x => x.c, x => x.v))
                .Where(r => r["EmployeeTAID"] == "1002").ToList();
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            // The search covers all nested controls. Single throws if the name is missing or
            // repeated, and the cast throws if the control has a different type.
            return (T)f.Controls.Find(name, true).Single();
        }

        static void Click(Form f, string name)
        {
            Find<Button>(f, name).PerformClick();
        }

        JetConnection Open()
        {
            // Each call opens a new connection to the test's copy, and the caller disposes it.
            var con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", _file));
            con.Open();
            return con;
        }

        /// <summary>Runs the handler while each modal form of the given type is answered as it opens.</summary>
        static void Answering(Action handler, string formType, Action<Form> answer)
        {
            // The timer ticks every 200 ms while a form stays open, so answered ensures each form
            // is handled only once. Add returns false for a form already handled.
            var answered = new HashSet<Form>();
            Exception error = null;
            // A Windows Forms timer ticks through the UI thread's message loop. That loop keeps
            // running inside a modal dialog, so ticks still arrive while handler() is blocked.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToList materialises the matching forms before any of them is answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == formType && f.Visible && answered.Add(f)).ToList())
                        f.BeginInvoke((Action)(() =>
                        {
                            // BeginInvoke posts the answer as a later message, so the tick returns
                            // first and any dialogs opened by answer do not run inside the tick.
                            try
                            {
                                answer(f);
                            }
                            catch (Exception e)
                            {
                                // Closing the form ends its modal loop so that the handler can
                                // return. The stored exception is rethrown afterwards, and only
                                // the last one is kept.
                                error = e;
                                f.Close();
                            }
                        }));
                };
                timer.Start();
                // The handler runs synchronously and returns only once the modal forms it opened
                // have closed.
                handler();
            }
            if (error != null)
                throw error;
        }

        object Field(string name)
        {
            // This reads a non-public instance field of the open MainForm.
            return MainFormType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_main);
        }

        object Invoke(string method, params object[] args)
        {
            try
            {
                // Arguments arrive as the params array, for example a sender and EventArgs.Empty.
                // The TargetInvocationException is unwrapped so that the test sees the handler's
                // own exception.
                return MainFormType.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static void SetStatic(Type type, string field, object value)
        {
            // Both public and non-public static fields are found, and the value is set with a null
            // target.
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        /// <summary>
        /// The traversal is depth-first, yielding each control before its own children, at any
        /// depth.
        /// </summary>
        static IEnumerable<Control> Controls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c))
                    yield return d;
            }
        }
    }
}
