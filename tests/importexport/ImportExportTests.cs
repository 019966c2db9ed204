/*
 * Runs the program's export and import routines against throwaway copies of the shipped data
 * files. SetUp gives each test its own temporary folder, and TearDown removes it. Each test copies
 * Template.rt2 or Demo.rt2 into that folder and opens Jet connections on the copies with the
 * files' password. Results are checked in two ways: through the Rows helper, which flattens query
 * output into pipe-joined strings so whole tables compare as string lists, and through the text
 * reports the importers return. Some tests reach private members by reflection, to set a licence
 * limit or to drive the import wizard without showing it.
 */
extern alias dratara;
extern alias makedatafiles;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.ImportExport;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.ImportExport
{
    /// <summary>
    /// Export and import of data files (copies of pl/Template.rt2 and pl/Demo.rt2), the RCP event
    /// files and the conversion of an old data file, as ImportForm and MainForm call them.
    /// </summary>
    [TestFixture]
    public class ImportExportTests
    {
        /// <summary>
        /// Temporary folder of the current test, made unique by a GUID so that tests do not share
        /// copies.
        /// </summary>
        string _dir;

        [SetUp]
        public void MakeDir()
        {
            _dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dratara-ie-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        [TearDown]
        public void DeleteDir()
        {
            // Removes the folder recursively, with every copy, export and zip the test made in it.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Copies a shipped file from the pl folder beside the test assembly into the test folder
        /// under a new name, so imports write to the copy and not to the original. File.Copy throws
        /// if that name is already taken in the folder.
        /// </summary>
        string CopyOf(string name, string as_)
        {
            string file = System.IO.Path.Combine(_dir, as_);
            File.Copy(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", name), file);
            return file;
        }

        static string ConnectionString(string file)
        {
            // Jet 4.0 provider with the data files' password; the path is quoted so that a temp
            // path with spaces still parses.
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file);
        }

        /// <summary>
        /// Opens the connection for this one query and closes it in finally, so the caller must
        /// pass it closed and gets it back closed even when the query throws. Each row becomes its
        /// field values joined by '|'. Convert.ToString turns a NULL into an empty string, so a
        /// missing calendar shows as a trailing '|', as in the expected rows further down.
        /// </summary>
        static List<string> Rows(JetConnection con, string sql)
        {
            var rows = new List<string>();
            con.Open();
            try
            {
                using (var cmd = new JetCommand(sql, con))
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i)))));
            }
            finally { con.Close(); }
            return rows;
        }

        /// <summary>
        /// Same open, run, close pattern as Rows, for statements that return no rows; here too the
        /// connection must be closed on entry.
        /// </summary>
        static void Exec(JetConnection con, string sql)
        {
            con.Open();
            try { using (var cmd = new JetCommand(sql, con)) cmd.ExecuteNonQuery(); }
            finally { con.Close(); }
        }

        /// <summary>
        /// Employees with their group and calendar names, ordered by TA id. The left joins keep
        /// employees that have no group or calendar, and their names come out empty.
        /// </summary>
        const string EmployeesSql = "SELECT e.EmployeeTAID, e.FirstName, e.LastName, g.Name, c.Name FROM (Employees e LEFT JOIN EmployeeGroups g ON e.EmployeeGroupID = g.EmployeeGroupID) LEFT JOIN Calendars c ON e.CalendarID = c.CalendarID ORDER BY e.EmployeeTAID";
        /// <summary>
        /// Events identified by time, employee TA id, control point TA id and event code rather
        /// than by row keys, so the same events compare equal in two files. The inner joins drop
        /// any event whose employee, point or type row is missing.
        /// </summary>
        const string EventsSql = "SELECT v.[DateTime], e.EmployeeTAID, p.ControlPointTAID, t.EventCode FROM ((Events v INNER JOIN Employees e ON v.EmployeeID = e.EmployeeID) INNER JOIN ControlPoints p ON v.ControlPointID = p.ControlPointID) INNER JOIN EventTypes t ON v.EventTypeID = t.EventTypeID ORDER BY v.[DateTime], e.EmployeeTAID";
        /// <summary>
        /// Calendar days by calendar name, year, month, day and day definition code, again without
        /// row keys.
        /// </summary>
        const string CalendarSql = "SELECT c.Name, c.[Year], d.[Month], d.[Day], f.Code FROM (CalendarDays d INNER JOIN Calendars c ON d.CalendarID = c.CalendarID) INNER JOIN DayDefinitions f ON d.DayDefinitionID = f.DayDefinitionID ORDER BY d.[Month], d.[Day]";

        [Test]
        public void ExportedFileImportsIntoAnEmptyOneAndMergesDuplicatesAsAsked()
        {
            string xml = System.IO.Path.Combine(_dir, "export.xml");
            var demo = new JetConnection(ConnectionString(CopyOf("Demo.rt2", "Demo.rt2")));
            // The export of the demo copy, with all three flags set, must return text beginning
            // with m148.
            StringAssert.StartsWith("m148", ExportTAData.ExportDrataraTAXml(xml, demo, true, true, true, null));
            // A new connection object on the same demo copy serves the comparisons below.
            demo = new JetConnection(ConnectionString(System.IO.Path.Combine(_dir, "Demo.rt2")));

            var empty = new JetConnection(ConnectionString(CopyOf("Template.rt2", "New.rt2")));
            string problems = string.Empty;
            // Imports everything into the empty template copy, replacing duplicates; problems
            // comes back by ref and must stay empty.
            ImportTAData.ImportAll(xml, empty, MergingDuplicatesOptions.ReplaceExistingDuplicates, true, null, false, ref problems);
            Assert.AreEqual(string.Empty, problems);
            // Each of the five queries must return the same rows in the same order from the demo
            // copy and from the imported file; the query text is the failure message.
            foreach (string sql in new[] { "SELECT Name FROM EmployeeGroups", EmployeesSql, CalendarSql, EventsSql, "SELECT TransponderNo, EmployeeTAID FROM EmployeeTransponders ORDER BY TransponderNo" })
                CollectionAssert.AreEqual(Rows(demo, sql), Rows(empty, sql), sql);
            // Pins the event count, so two empty results cannot pass the comparison above.
            Assert.AreEqual(118, Rows(empty, EventsSql).Count);

            // A second import: the changed employee is kept when duplicates are ignored, and replaced
            // by the file's when they replace; no record is added either time.
            Exec(empty, "UPDATE Employees SET FirstName = 'Changed' WHERE EmployeeTAID = '1001'");
            // The export is read back into a plain DataSet so that the employee and event
            // importers can be called one at a time.
            using (var dss = new System.Data.DataSet())
            {
                dss.ReadXml(xml);
                // Filled by ImportEmployees through ref and then handed to ImportEvents.
                var taids = new List<TAIDDescriptor>();
                string report = ImportTAData.ImportEmployees(dss, empty, MergingDuplicatesOptions.IgnoreImportedDuplicates, null, ref taids);
                // Both rounds report a count of 7: the ignoring round under m152, the replacing
                // round under m151.
                StringAssert.Contains("m152 7\n", report);
                Assert.AreEqual("1001|Changed|Kowalski|Biuro|Kalendarz 2026", Rows(empty, EmployeesSql)[0]);
                report = ImportTAData.ImportEmployees(dss, empty, MergingDuplicatesOptions.ReplaceExistingDuplicates, null, ref taids);
                StringAssert.Contains("m151 7\n", report);
                CollectionAssert.AreEqual(Rows(demo, EmployeesSql), Rows(empty, EmployeesSql));
                // Importing the 118 events again while ignoring duplicates reports 118 under m152
                // and leaves the count at 118.
                StringAssert.Contains("m152 118\n", ImportTAData.ImportEvents(dss, empty, MergingDuplicatesOptions.IgnoreImportedDuplicates, null, taids));
                Assert.AreEqual(118, Rows(empty, EventsSql).Count);
            }
        }
            [Test]
        public void ImportStopsAtTheLicencesNumberOfEmployees()
        {
            string xml = System.IO.Path.Combine(_dir, "export.xml");
            ExportTAData.ExportDrataraTAXml(xml, new JetConnection(ConnectionString(CopyOf("Demo.rt2", "Demo.rt2"))), true, false, false, null);
            var empty = new JetConnection(ConnectionString(CopyOf("Template.rt2", "New.rt2")));
            // Program.MaxUsers is private and static, so it is set by reflection. The finally sets
            // it back to 0, so a failing import does not leave the limit of 2 in place for later
            // tests.
            FieldInfo maxUsers = typeof(ImportTAData).Assembly.GetType("Dratara.TimeAndAttendance.Program", true).GetField("MaxUsers", BindingFlags.NonPublic | BindingFlags.Static);
            maxUsers.SetValue(null, 2);
            string problems = string.Empty;
            try { ImportTAData.ImportAll(xml, empty, MergingDuplicatesOptions.ReplaceExistingDuplicates, false, null, false, ref problems); }
            finally { maxUsers.SetValue(null, 0); }
            // The problem text carries m154 with a count of 1, followed by TA id 1003, and only 2
            // employees reach the file.
            StringAssert.Contains("m154 1\n1003\n", problems);
            Assert.AreEqual(2, Rows(empty, EmployeesSql).Count);
        }

        [Test]
        public void RcpEventFileIsImportedOnceAndAFileOfAnotherKindIsRefused()
        {
            string cs = ConnectionString(CopyOf("Demo.rt2", "Demo.rt2"));
            string rcp = System.IO.Path.Combine(_dir, "events.rcp");
            // A header line, then three event lines: two for TA id 1001 and one for 9999.
            File.WriteAllText(rcp, "Dratara RCP (1)\n2026-12-01T08:00:05;1001;0;3/1/0\n2026-12-01T16:00:00;1001;16;3/1/1\n2026-12-01T16:00:00;9999;16;3/1/1\n");
            string report = ImportTAEvents.ImportPRMasterRCP(rcp, cs, MergingDuplicatesOptions.IgnoreImportedDuplicates, null);
            // The first import counts 2 under m150 and 1 under m152.
            StringAssert.Contains("m150 2\n", report);
            StringAssert.Contains("m152 1\n", report);
            // The same file imported a second time: 118 demo events plus the 2 added by the first
            // import give 120, so this round adds none.
            ImportTAEvents.ImportPRMasterRCP(rcp, cs, MergingDuplicatesOptions.IgnoreImportedDuplicates, null);
            Assert.AreEqual(120, Rows(new JetConnection(cs), EventsSql).Count);

            // An XML file in place of the event text is refused: the call returns m159 and nothing
            // more.
            File.WriteAllText(rcp, "<?xml version=\"1.0\"?><events/>\n");
            Assert.AreEqual("m159", ImportTAEvents.ImportPRMasterRCP(rcp, cs, MergingDuplicatesOptions.IgnoreImportedDuplicates, null));
        }

        [Test]
        public void AccessProEventFileImportedTwiceKeepsItsEntriesExitsAndDutyOnce()
        {
            string cs = ConnectionString(CopyOf("Demo.rt2", "Demo.rt2"));
            string rcp = System.IO.Path.Combine(_dir, "accesspro.txt");
            // Two header lines, then lines of time, TA id, predefined code, a 0 or 1 field and a
            // point name. The lines carry only a time, and the query below selects from the
            // header's day on.
            File.WriteAllText(rcp, "# DRATARA\n# DATA 2026-12-02\n08:00;1001;WE;0;Wejście główne\n16:00;1001;WY;0;Wyjście główne\n20:00;1001;WE;1;Wejście główne\n");
            // Imported twice, ignoring duplicates: the second round's lines are skipped.
            foreach (string counted in new[] { "m150 3\n", "m152 3\n" })
                StringAssert.Contains(counted, ImportTAEvents.ImportRCPAccessPro(rcp, cs, MergingDuplicatesOptions.IgnoreImportedDuplicates, null));
            // Only three events exist from that day on, in the order WE, WY, DYŻ. So the entry
            // line with 1 in its fourth field is stored under DYŻ, and the second round added
            // nothing.
            CollectionAssert.AreEqual(new[] { "WE", "WY", "DYŻ" }, Rows(new JetConnection(cs), "SELECT t.PredefinedCode FROM Events v INNER JOIN EventTypes t ON v.EventTypeID = t.EventTypeID WHERE v.[DateTime] >= #2026-12-02# ORDER BY v.[DateTime]"));
        }

        [Test]
        public void PRMasterZipIsImportedThroughTheWizardWithGroupsEmployeesAndCards()
        {
            string file = CopyOf("Template.rt2", "New.rt2");
            string xml = System.IO.Path.Combine(_dir, "Config.xml");
            // One user row: id 7, TA id 2001, group 3, and the remaining fields empty or null.
            string user = "<row><c>7</c><c/><c>Ewa</c><c>Lis</c><c>2001</c><c/><c>3</c><c/><c/><c/><c>null</c><c>null</c><c>ewa@example.com</c><c>null</c><c>null</c><c/><c/><c/><c/><c/><c>false</c></row>";
            // The file holds group 3, a card 1A for user 7, the user, reader 7 in section 3, and
            // reader types 16 and 40.
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?>  <?xml:stylesheet type=\"text/xsl\" href=\"XMLtoHTMLTransform.xsl\"?>  <database>" +
                "<table name='Groups'><rows><row><c>3</c><c>Magazyn</c><c>null</c><c>null</c></row></rows></table>" +
                "<table name='Transponder Codes'><rows><row><c>1A</c><c>g</c><c>7</c><c/><c/></row></rows></table>" +
                "<table name='Users'><rows>" + user + "</rows></table>" +
                "<table name='Readers'><fields><field name='ID'/><field name='Name'/><field name='Custom1'/><field name='Custom2'/><field name='SectionID'/></fields><rows><row><c>7</c><c>Brama</c><c>null</c><c>null</c><c>3</c></row></rows></table>" +
                "<table name='Reader Types'><rows><row><c>16</c><c>Wyjście</c><c/><c/><c/><c/><c/></row><row><c>40</c><c>Prywatne</c><c/><c/><c/><c/><c/></row></rows></table></database>");
            string zip = System.IO.Path.Combine(_dir, "prmaster.zip");
            // Zips only Config.xml from the test folder, without subfolders; the last argument is
            // a regular expression on file names.
            new FastZip().CreateZip(zip, _dir, false, @"Config\.xml$");

            // The wizard imports into MainForm's open data file.
            const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance;
            Type mainForm = typeof(ImportForm).Assembly.GetType("Dratara.TimeAndAttendance.Forms.MainForm", true);
            // MainForm is created without running its constructor, and only its data file name,
            // password and static _mainFormRef are set, so none of its controls are built.
            object main = FormatterServices.GetUninitializedObject(mainForm);
            mainForm.GetField("_dataFileName", Field).SetValue(main, file);
            mainForm.GetField("_databasePassword", Field).SetValue(main, "dratara");
            mainForm.GetField("_mainFormRef", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
            // The DirectPR602LCDSupport setting is switched off for the run, and its earlier value
            // is put back in finally.
            object settings = mainForm.Assembly.GetType("Dratara.Properties.Settings", true).GetProperty("Default").GetValue(null);
            PropertyInfo direct = settings.GetType().GetProperty("DirectPR602LCDSupport");
            object directBefore = direct.GetValue(settings);
            direct.SetValue(settings, false);
            try
            {
                using (var wizard = new ImportForm(new JetConnection(ConnectionString(file))))
                {
                    // Reads a private field of the wizard by name to reach one of its controls.
                    Func<string, object> control = name => typeof(ImportForm).GetField(name, Field).GetValue(wizard);
                    // The private action type, the file dialog, the four list items, the radio
                    // button and the path text are set as the wizard's run expects before the
                    // click.
                    typeof(ImportForm).GetField("_actionType", Field).SetValue(wizard, ImportForm.ActionType.ImportConfigDrataraPRMaster);
                    var dialog = (OpenFileDialog)control("openFileDialog1");
                    dialog.Filter = "zip|*.zip|xml|*.xml";
                    dialog.FileName = zip;
                    dialog.FilterIndex = 1;
                    ((CheckedListBox)control("checkedListBox2")).SetItemChecked(0, true);
                    ((CheckedListBox)control("checkedListBox2")).SetItemChecked(1, true);
                    ((CheckedListBox)control("checkedListBox2")).SetItemChecked(2, true);
                    ((CheckedListBox)control("checkedListBox2")).SetItemChecked(3, true);
                    ((RadioButton)control("radioButton1")).Checked = true;
                    ((TextBox)control("textBox1")).Text = zip;
                    // Invokes the private click handler directly, with a null sender.
                    typeof(ImportForm).GetMethod("button1_Click", Field).Invoke(wizard, new object[] { null, EventArgs.Empty });
                    // The report in richTextBox1 must not contain m534.
                    StringAssert.DoesNotContain("m534", ((RichTextBox)control("richTextBox1")).Text);
                    // The file's reader type 16 is the template's exit, so it is skipped; imported
                    // again, the reader and both types are skipped as duplicates.
                    StringAssert.Contains("m089\nm149 2\nm150 1\nPrywatne\nm152 1\nWyjście\n", ((RichTextBox)control("richTextBox1")).Text);
                    // A second click imports the same zip again into the same file.
                    typeof(ImportForm).GetMethod("button1_Click", Field).Invoke(wizard, new object[] { null, EventArgs.Empty });
                    StringAssert.Contains("m088\nm149 1\nm152 1\nBrama\n", ((RichTextBox)control("richTextBox1")).Text);
                    StringAssert.Contains("m089\nm149 2\nm152 2\nWyjście\nPrywatne\n", ((RichTextBox)control("richTextBox1")).Text);
                }
            }
            finally
            {
                // Runs even if the wizard throws: the setting gets its earlier value back and the
                // static reference is cleared.
                direct.SetValue(settings, directBefore);
                mainForm.GetField("_mainFormRef", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            var con = new JetConnection(ConnectionString(file));
            // One employee, TA id 2001, in the group the file names and with no calendar, so the
            // last field is empty.
            CollectionAssert.AreEqual(new[] { "2001|Ewa|Lis|Magazyn|" }, Rows(con, EmployeesSql));
            // Card 1A is stored with the number 26 against TA id 2001.
            CollectionAssert.AreEqual(new[] { "26|2001" }, Rows(con, "SELECT TransponderNo, EmployeeTAID FROM EmployeeTransponders"));
            // Reader 7 is stored as control point 3/7/1 named Brama.
            CollectionAssert.AreEqual(new[] { "3/7/1|Brama" }, Rows(con, "SELECT ControlPointTAID, Name FROM ControlPoints"));
            // Both event types exist, each under its own code and name.
            CollectionAssert.AreEqual(new[] { "16|Wyjście", "40|Prywatne" }, Rows(con, "SELECT EventCode, Name FROM EventTypes WHERE EventCode IN (16, 40) ORDER BY EventCode"));
        }

        [Test]
        public void PRMasterEmployeeWithoutAKnownGroupIsReportedAndTheOthersAreImported()
        {
            string file = CopyOf("Demo.rt2", "Demo.rt2");
            string xml = System.IO.Path.Combine(_dir, "Config.xml");
            // User row template with placeholders for id, first name, last name, TA id and group
            // id; a group of "null" leaves the user without a group.
            string user = "<row><c>{0}</c><c/><c>{1}</c><c>{2}</c><c>{3}</c><c/><c>{4}</c><c/><c/><c/><c>null</c><c>null</c><c>null</c><c>null</c><c>null</c><c/><c/><c/><c/><c/><c>false</c></row>";
            File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?>  <?xml:stylesheet type=\"text/xsl\" href=\"XMLtoHTMLTransform.xsl\"?>  <database>" +
                "<table name='Groups'><rows><row><c>3</c><c>Biuro</c><c>null</c><c>null</c></row></rows></table>" +
                "<table name='Users'><rows>" + string.Format(user, 8, "Adam", "Nowy", "2002", "null") + string.Format(user, 7, "Ewa", "Lis", "2001", "3") + "</rows></table></database>");
            var taids = new List<TAIDDescriptor>();

            // Imports the users straight from the XML file, without the wizard, ignoring
            // duplicates.
            string report = ImportPRMasterData.ImportEmployeesFromPRMaster(xml, ConnectionString(file), MergingDuplicatesOptions.IgnoreImportedDuplicates, null, ref taids);

            // The user without a known group is reported by name under m153 with a count of 1.
            StringAssert.Contains("m153 1\nAdam Nowy\n", report);
            // Keeping only TA ids that start with 200 leaves out the demo's own employees. Of the
            // two users, only 2001 arrives, in Biuro and with no calendar.
            CollectionAssert.AreEqual(new[] { "2001|Ewa|Lis|Biuro|" }, Rows(new JetConnection(ConnectionString(file)), EmployeesSql).Where(r => r.StartsWith("200")).ToArray());
        }

        [Test, Timeout(120000)] // a failed conversion waits in its message box
        public void OldDataFileIsConvertedWithItsEmployeesUnderNumericIds()
        {
            // An RCP Master 1 file, made by MakeDataFiles from the schema with the older, narrower EmployeeTAID.
            string oldFile = System.IO.Path.Combine(_dir, "Old.rt2"), schema = oldFile + ".sql", rows = oldFile + ".rows.sql";
            // The shipped schema with EmployeeTAID narrowed from 30 to 25 characters. Replace
            // changes nothing if the text differs, and the file is then built at the current
            // width.
            File.WriteAllText(schema, File.ReadAllText(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "Data", "Schema.sql")).Replace("EmployeeTAID TEXT(30)", "EmployeeTAID TEXT(25)"));
            File.WriteAllText(rows, "DROP TABLE EmployeeTransponders;\nUPDATE DatabaseInfo SET Val = '1.5.0.0' WHERE [Key] = 'appVersion';\n" +
                "INSERT INTO EmployeeGroups(EmployeeGroupID, Name) VALUES (4, 'Stary');\n" +
                "INSERT INTO Employees(EmployeeID, FirstName, LastName, EmployeeTAID, EmployeeGroupID) VALUES (9, 'Jan', 'Stary', 'JS-1', 4);\n");
            // Calls the private Main of MakeDataFiles by reflection, with the file, password,
            // schema script and rows script, to build the old file.
            typeof(makedatafiles::System.Data.OleDb.OleDbConnection).Assembly.GetType("Dratara.DataFiles.Program", true)
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { oldFile, "dratara", schema, rows } });
            var old = new JetConnection(ConnectionString(oldFile));
            string newFile = CopyOf("Template.rt2", "New.rt2");
            // Starts as "not run", so the empty-string assert below passes only if the converter
            // wrote msg.
            string msg = "not run";
            Assert.IsTrue(DBFormatConverter.ConvertRCP1DataBaseToRCP2DataBase(old.ConnectionString, ConnectionString(newFile), null, ref msg));
            Assert.AreEqual(string.Empty, msg);
            // The employee arrives with its TA id in the number form TAIDDescriptor gives for
            // JS-1, keeps its group name and has no calendar.
            CollectionAssert.AreEqual(new[] { TAIDDescriptor.ConvertTaidIntoNumberRepresentation("JS-1") + "|Jan|Stary|Stary|" }, Rows(new JetConnection(ConnectionString(newFile)), EmployeesSql));
        }
    }
}
