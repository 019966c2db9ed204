/*
 * MainForm is driven entirely by reflection: its private fields, handlers and static properties
 * are reached by name in the application assembly, and the modal dialogs each handler opens are
 * answered by the nested Dialogs queue, whose WinForms timer ticks inside those dialogs' own
 * message loops. OneTimeSetUp copies the culture files once. SetUp fills Program's static state
 * and the Settings, then shows a new MainForm with no arguments. TearDown closes that form and
 * deletes the per-test folder. Each test that reads the data file creates it first with
 * NewDataFile. The helpers marked internal are reused by MasterDataTests through an instance of
 * this class.
 */
extern alias dratara;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using OleDbConnection = dratara::System.Data.OleDb.OleDbConnection;
using OleDbCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.MainFormJobs
{
    /// <summary>
    /// The data-file jobs of MainForm, through its own handlers, with the modal dialogs answered
    /// as a user would. The tests begin behind the licence check: they set what Program.Main
    /// leaves after it (an evaluation licence, the culture, the started flag).
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class MainFormTests
    {
        /// <summary>
        /// The application assembly, reached through a type the alias exposes. Every other type is
        /// looked up by name in it with throwOnError true, so a renamed type fails at once instead
        /// of yielding null.
        /// </summary>
        static readonly Assembly App = typeof(dratara::Dratara.TimeAndAttendance.Forms.DialogHostForm).Assembly;
        /// <summary>
        /// Looked up again on each use; all reflection below resolves members against this type.
        /// </summary>
        static Type MainFormType { get { return App.GetType("Dratara.TimeAndAttendance.Forms.MainForm", true); } }

        /// <summary>
        /// Replaced by every SetUp, and once more inside
        /// ADataFileGivenAsTheOnlyArgumentOpensAtTheStart, so TearDown always closes the form that
        /// is current.
        /// </summary>
        Form _main;
        /// <summary>
        /// A new folder for each test, unique by GUID. NewDataFile puts its data files here, and
        /// TearDown removes it.
        /// </summary>
        string _dir;

        /// <summary>The MainForm that OpenMainForm opened.</summary>
        internal Form Main { get { return _main; } }

        /// <summary>
        /// Runs once per fixture. MasterDataTests also calls it through its own instance of this
        /// class.
        /// </summary>
        [OneTimeSetUp]
        public void PlaceCultureFiles()
        {
            // MainForm looks for Template.rt2 beside the running program (here the test runner).
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "en");
            // Application.ExecutablePath is the test runner here, not the application, so the
            // files are copied beside the runner.
            string to = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "en");
            // CreateDirectory does nothing when the folder already exists, so repeated runs do not
            // fail here.
            Directory.CreateDirectory(to);
            // Overwrite is true, so files left by an earlier run are replaced rather than raising
            // an IOException.
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }

        /// <summary>
        /// The static Program state must be set before the constructor runs, because construction
        /// and Show follow immediately and read it.
        /// </summary>
        [SetUp]
        public void OpenMainForm()
        {
            // Unique per test, so tests that create files with the same name never collide.
            _dir = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            // Looked up with throwOnError true, so a missing Program type fails here rather than
            // at SetStatic.
            Type program = App.GetType("Dratara.TimeAndAttendance.Program", true);
            // The binding flags let Activator reach a non-public constructor that takes one byte.
            // The cast to byte is needed so that this constructor is the one matched.
            object licence = Activator.CreateInstance(App.GetType("Dratara.Licensing.LicensingData", true),
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { (byte)1 }, null);
            SetStatic(program, "ProgramLicense", licence);
            // The test thread's current culture is stored as the program's culture.
            SetStatic(program, "CurrentCultureInfo", CultureInfo.CurrentCulture);
            SetStatic(program, "ApplicationStarted", true);
            // Settings.Default is a single shared instance within the process, so these keys are
            // written again before every test instead of relying on the previous one.
            foreach (var s in new Dictionary<string, object> { { "FirstStart", false }, { "DirectPR602LCDSupport", true },
                { "AutoImportRCPEvents", false }, { "RecentFiles", "" }, { "LastLogin", "" } })
                Setting(s.Key, s.Value);

            // The argument array is wrapped in an object array. Passed alone, the string array
            // would be taken through array covariance as the whole argument list, and the
            // constructor would be called with no arguments.
            _main = (Form)Activator.CreateInstance(MainFormType, new object[] { new string[0] });
            // Show runs the form's Load work synchronously.
            _main.Show();
            // Processes the messages that showing the form queued before the test starts calling
            // handlers.
            Application.DoEvents();
        }

        [TearDown]
        public void CloseMainForm()
        {
            // Close comes before Dispose so the form's closing handlers run while it is still
            // intact.
            _main.Close();
            _main.Dispose();
            // A folder that is still in use is left behind instead of failing the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Test]
        public void NewDataFileFromTheTemplateOpensForTheAdministrator()
        {
            // The file is created as the administrator by the File, New handler, with its save and
            // login dialogs answered.
            string file = NewDataFile("new.rt2");

            Assert.That(File.Exists(file));
            Assert.That(Static("DataFileName"), Is.EqualTo(file));
            StringAssert.Contains("[ADMIN]", _main.Text);
            // SupersetOf lets the tree hold further root nodes besides these four.
            Assert.That(TreeNodeNames(), Is.SupersetOf(new[] { "NodeEmployeeGroups", "NodeAllEmployees", "NodeCalendars", "NodePass" }));
            // Guid.TryParse succeeds only if the DBGUID value has GUID form.
            Assert.That(Guid.TryParse(Query("SELECT Val FROM DatabaseInfo WHERE [Key] = 'DBGUID'"), out Guid guid), "a new file gets its own GUID");
            // The upgrade names the system event types and the terminal options from Strings.Misc.
            Assert.That(Query("SELECT SystemEventName FROM SystemEventTypes WHERE SystemEventCode = 1"), Is.EqualTo("m790"));
            // The expected values are the resource names that Strings.Misc returns in this
            // environment.
            Assert.That(Query("SELECT CustOptionDisplayName FROM AttTerminalCustomOptions WHERE CustOptionNumber = 2"), Is.EqualTo("m800"));
        }

        [Test]
        public void FileWithPasswordOpensAfterPasswordAndOperatorAndReopensFromRecentFiles()
        {
            // The password is set after the file was created and opened without one.
            string file = NewDataFile("secret.rt2");
            // The connection string comes from MainForm's static GetDatabaseConnectionString,
            // called through Invoke with a null target.
            using (OleDbConnection con = new OleDbConnection((string)Invoke(null, "GetDatabaseConnectionString")))
            using (OleDbCommand cmd = new OleDbCommand("ALTER DATABASE PASSWORD [secret] [dratara]", con))
            {
                con.Open();
                // Jet's ALTER DATABASE PASSWORD takes the new password first and the current one
                // second. The using blocks close the connection before FileClose.
                cmd.ExecuteNonQuery();
            }

            // Invoked as the menu would invoke it, with a sender and EventArgs, so the
            // two-parameter overload is the one chosen.
            Invoke(_main, "FileClose", _main, EventArgs.Empty);
            // An empty DataFileName and an empty tree are how the test recognises that no file is
            // open.
            Assert.That(Static("DataFileName"), Is.Empty);
            Assert.That(TreeNodeNames(), Is.Empty);

            // Reopened from the first recent-file item: a wrong password and a wrong operator
            // password keep their dialogs open, the right ones open the file.
            var recent = (ToolStripMenuItem)Field("toolStripMenuItem_1");
            // The file just created and closed is expected as the first recent-file item.
            Assert.That(recent.Text, Is.EqualTo(file));
            // There are five steps in order. The second DialogHostForm and OperatorLoginForm steps
            // find the same forms again, because a refused entry leaves their DialogResult at
            // None, which is what the Dialogs filter requires.
            new Dialogs()
                .Then("DialogHostForm", f => { Text(f, "textBox1", "wrong"); Click(f, "button1"); })
                .Then("MessageBoxForm", f => Click(f, Controls(f).OfType<Button>().Single()))
                .Then("DialogHostForm", f => { Text(f, "textBox1", "secret"); Click(f, "button1"); })
                .Then("OperatorLoginForm", f => { Text(f, "loginTextBox", "ADMIN"); Text(f, "passwordTextBox", "x"); Click(f, "button1"); })
                .Then("OperatorLoginForm", f => { Text(f, "passwordTextBox", ""); Click(f, "button1"); })
                .Run(() => Invoke(_main, "toolStripMenuItem_1_Click", recent, EventArgs.Empty));

            // DatabasePassword and OperatorLogin are static properties of MainForm, read through
            // Static.
            Assert.That(Static("DataFileName"), Is.EqualTo(file));
            Assert.That(Static("DatabasePassword"), Is.EqualTo("secret"));
            Assert.That(Static("OperatorLogin"), Is.EqualTo("ADMIN"));
            // Contains.Item is enough here; the full node set is checked in
            // NewDataFileFromTheTemplateOpensForTheAdministrator.
            Assert.That(TreeNodeNames(), Contains.Item("NodeEmployeeGroups"));
        }

        [Test]
        public void CancelledOperatorLoginLeavesNoFileOpen()
        {
            // The file has no password, so reopening it asks only for the operator.
            string file = NewDataFile("cancel.rt2");
            Invoke(_main, "FileClose", _main, EventArgs.Empty);

            var recent = (ToolStripMenuItem)Field("toolStripMenuItem_1");
            // button2 of OperatorLoginForm is pressed without entering anything.
            new Dialogs().Then("OperatorLoginForm", f => Click(f, "button2"))
                .Run(() => Invoke(_main, "toolStripMenuItem_1_Click", recent, EventArgs.Empty));

            // Cancelling the login must leave the state exactly as FileClose left it.
            Assert.That(Static("DataFileName"), Is.Empty);
            Assert.That(TreeNodeNames(), Is.Empty);
        }

        [Test]
        public void FileWithoutAnAppVersionOpens()
        {
            string file = NewDataFile("noappversion.rt2");
            // Query also runs statements that return no rows: ExecuteScalar gives null, and
            // Convert.ToString turns that into an empty string, which is ignored here.
            Query("DELETE FROM DatabaseInfo WHERE [Key] = 'appVersion'");
            Invoke(_main, "FileClose", _main, EventArgs.Empty);

            var recent = (ToolStripMenuItem)Field("toolStripMenuItem_1");
            // Only the operator login is expected. Any other dialog left open would be cancelled
            // after 20 seconds and fail the test.
            new Dialogs().Then("OperatorLoginForm", f => { Text(f, "loginTextBox", "ADMIN"); Text(f, "passwordTextBox", ""); Click(f, "button1"); })
                .Run(() => Invoke(_main, "toolStripMenuItem_1_Click", recent, EventArgs.Empty));

            Assert.That(Static("DataFileName"), Is.EqualTo(file));
        }

        [Test]
        public void ADataFileGivenAsTheOnlyArgumentOpensAtTheStart()
        {
            string file = NewDataFile("argument.rt2");
            // The form from SetUp is closed and disposed before it is replaced, so only one
            // MainForm is open.
            _main.Close();
            _main.Dispose();

            // The path is the only element of the argument array.
            _main = (Form)Activator.CreateInstance(MainFormType, new object[] { new[] { file } });
            // The login dialog opens while the form is being shown, so Show and DoEvents run
            // inside Run, where the timer can answer it.
            new Dialogs().Then("OperatorLoginForm", f => { Text(f, "loginTextBox", "ADMIN"); Text(f, "passwordTextBox", ""); Click(f, "button1"); })
                .Run(() => { _main.Show(); Application.DoEvents(); });

            Assert.That(Static("DataFileName"), Is.EqualTo(file));
        }

        [Test]
        public void FileWhoseUpgradeFailsDoesNotOpen()
        {
            // Dropping EmployeeGroups leaves the file without a table that opening it needs.
            NewDataFile("noupgrade.rt2");
            Query("DROP TABLE EmployeeGroups");
            Invoke(_main, "FileClose", _main, EventArgs.Empty);

            var recent = (ToolStripMenuItem)Field("toolStripMenuItem_1");
            // The message box is closed with its only button; Single fails if it has more than
            // one.
            new Dialogs().Then("MessageBoxForm", f => Click(f, Controls(f).OfType<Button>().Single()))
                .Run(() => Invoke(_main, "toolStripMenuItem_1_Click", recent, EventArgs.Empty));

            // Only the file name is checked: a failed upgrade must leave no file open.
            Assert.That(Static("DataFileName"), Is.Empty);
        }

        [Test]
        public void ACompactionThatFailsIsNotReportedAsDone()
        {
            NewDataFile("compact.rt2");
            // The handler that ClosingAllWindowsClosesTheDocumentBeingWorkedIn uses to close all
            // documents runs before the compaction.
            Invoke(_main, "toolStripMenuItem21_Click", _main, EventArgs.Empty);

            string caption = null;
            // DialogResult is set directly instead of clicking a button, which closes the modal
            // box without depending on its button names. The caption of the second box is
            // captured.
            new Dialogs().Then("MessageBoxForm", f => f.DialogResult = DialogResult.OK)
                .Then("MessageBoxForm", f => { caption = f.Text; f.DialogResult = DialogResult.OK; })
                .Run(() => Invoke(_main, "compactToolStripMenuItem_Click", _main, EventArgs.Empty));

            Assert.That(caption, Is.Not.EqualTo("m113"), "mono has no Jet engine to compact with");
        }

        [Test]
        public void OptionsKeepTheFoldersInTheDataFileAndTheMailServerInTheSettings()
        {
            NewDataFile("options.rt2");
            new Dialogs()
                .Then("DialogHostForm", f =>
                {
                    // The archive folder is set to the per-test folder, which exists, and the SMTP
                    // server to the loopback address.
                    Text(f, "archiveFolderTextBox", _dir);
                    Text(f, "serverSMTPTextBox", "127.0.0.1");
                    Click(f, "button1");
                })
                .Run(() => Invoke(_main, "ToolsOptions", Field("optionsToolStripMenuItem"), EventArgs.Empty));

            // The archive folder is expected in the data file's DatabaseInfo table, and the server
            // in Settings.Default.
            Assert.That(Query("SELECT Val FROM DatabaseInfo WHERE [Key] = 'ArchiveFolderPath'"), Is.EqualTo(_dir));
            Assert.That(Setting("ServerSMTP"), Is.EqualTo("127.0.0.1"));
        }

        [Test]
        public void TheLogShowsTheOpeningOfTheFile()
        {
            NewDataFile("log.rt2");
            // The log is opened with its own menu item as sender, then shown as the selected
            // document.
            Invoke(_main, "toolStripMenuItem9_Click", Field("toolStripMenuItem9"), EventArgs.Empty);

            // Single requires exactly one grid in the document.
            var grid = (DataGridView)Controls(SelectedDocument()).Single(c => c is DataGridView);
            // Every Code cell is read as a string, so numeric and text cells compare alike.
            Assert.That(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Code"].Value)), Contains.Item("111"));
        }

        [Test]
        public void ProgramSettingsSavedToAnIniFileAreRestoredFromIt()
        {
            // Stored in the per-test folder, so TearDown deletes it.
            string ini = Path.Combine(_dir, "settings.ini");
            // For example, 25 is saved, the setting is changed to 2525, and restoring from the
            // file must bring back 25.
            Setting("PortSMTP", "25");
            // The file dialog's name box is located and, if needed, named by FileNameBox, then
            // given the path. Its Save button is found by its text.
            new Dialogs()
                .Then("DialogForm", f => { Text(f, FileNameBox(f), ini); Click(f, DialogButton(f, "Save")); })
                .Then("MessageBoxForm", f => Click(f, Controls(f).OfType<Button>().Single()))
                .Run(() => Invoke(_main, "zapiszUstawieniaProgramuDoPlikuToolStripMenuItem_Click", _main, EventArgs.Empty));
            Setting("PortSMTP", "2525");

            new Dialogs()
                .Then("DialogForm", f => { Text(f, FileNameBox(f), ini); Click(f, DialogButton(f, "Open")); })
                .Then("MessageBoxForm", f => Click(f, Controls(f).OfType<Button>().Single()))
                .Run(() => Invoke(_main, "przywróćUstawieniaProgramuZPlikuToolStripMenuItem_Click", _main, EventArgs.Empty));

            // The value read back proves that the restore overwrote the in-memory setting.
            Assert.That(Setting("PortSMTP"), Is.EqualTo("25"));
        }

        [Test]
        public void BackAndForwardFollowTheDocumentsShown()
        {
            // The start page is the document selected right after SetUp.
            string start = SelectedDocument().Text;
            Invoke(_main, "toolStripMenuItem25_Click", _main, EventArgs.Empty);
            string faq = SelectedDocument().Text;
            Assert.That(faq, Is.Not.EqualTo(start));

            // toolStripButton1 goes back and toolStripButton2 goes forward.
            Invoke(_main, "toolStripButton1_Click", _main, EventArgs.Empty);
            Assert.That(SelectedDocument().Text, Is.EqualTo(start));
            // The forward button is enabled only after going back.
            Assert.That(((ToolStripButton)Field("toolStripButton2")).Enabled, "forward is offered after going back");

            Invoke(_main, "toolStripButton2_Click", _main, EventArgs.Empty);
            Assert.That(SelectedDocument().Text, Is.EqualTo(faq));
        }

        [Test]
        public void ClosingAllWindowsClosesTheDocumentBeingWorkedIn()
        {
            // Opens the same second document as the back-and-forward test.
            Invoke(_main, "toolStripMenuItem25_Click", _main, EventArgs.Empty);
            ((ContainerControl)Field("documentsContainer1")).ActiveControl = Controls(SelectedDocument()).Last(c => c.CanSelect);

            // Focus is placed on the last selectable control inside the shown document, so the
            // close-all handler runs while that document is being worked in.
            Invoke(_main, "toolStripMenuItem21_Click", _main, EventArgs.Empty);
            // Zero tabs means every document, including the focused one, was closed.
            Assert.That(Controls((Control)Field("documentsContainer1")).OfType<TabControl>().Single().TabCount, Is.Zero);
        }

        [Test]
        public void AboutAndTheGuideOpen()
        {
            // button1 closes the About box.
            new Dialogs().Then("AboutForm", f => Click(f, "button1"))
                .Run(() => Invoke(_main, "HelpAbout", _main, EventArgs.Empty));

            Invoke(_main, "toolStripMenuItem24_Click", _main, EventArgs.Empty);
            // Checks the type of the guide's hosted control by its full name; the name is the
            // application's own class, not the WinForms one.
            Assert.That(SelectedDocument().Controls[0].GetType().FullName, Is.EqualTo("Dratara.TimeAndAttendance.Forms.Reports.WebBrowser"));
        }

        /// <summary>File, New: the save dialog names the file, the administrator logs in.</summary>
        internal string NewDataFile(string name)
        {
            // The path must be inside the per-test folder so TearDown removes it.
            string file = Path.Combine(_dir, name);
            ((SaveFileDialog)Field("saveFileDialog1")).FileName = file;
            // FileName is preset, so the save dialog only has to be accepted. The administrator
            // then logs in with an empty password.
            new Dialogs()
                .Then("DialogForm", f => Click(f, DialogButton(f, "Save")))
                .Then("OperatorLoginForm", f => { Text(f, "loginTextBox", "ADMIN"); Text(f, "passwordTextBox", ""); Click(f, "button1"); })
                .Run(() => Invoke(_main, "FileNew", _main, EventArgs.Empty));
            // The returned path is what the tests compare with DataFileName and with the
            // recent-file item.
            return file;
        }

        TabPage SelectedDocument()
        {
            // Single requires the container to hold exactly one TabControl; SelectedTab is null
            // when no tab is open.
            return Controls((Control)Field("documentsContainer1")).OfType<TabControl>().Single().SelectedTab;
        }

        /// <summary>
        /// A null value means read only, so this helper can never write a null into a setting.
        /// </summary>
        static object Setting(string name, object value = null)
        {
            // Settings.Default is read afresh on every call, so all callers share the same
            // instance.
            object settings = App.GetType("Dratara.Properties.Settings", true).GetProperty("Default").GetValue(null);
            PropertyInfo p = settings.GetType().GetProperty(name);
            if (value != null)
                p.SetValue(settings, value);
            // The value is read back after a write, so callers can check what was stored.
            return p.GetValue(settings);
        }

        /// <summary>
        /// Every call opens and closes its own connection, so nothing keeps the file open between
        /// statements.
        /// </summary>
        static string Query(string sql)
        {
            using (OleDbConnection con = new OleDbConnection((string)Invoke(null, "GetDatabaseConnectionString")))
            using (OleDbCommand cmd = new OleDbCommand(sql, con))
            {
                con.Open();
                // ExecuteScalar returns the first column of the first row. Convert.ToString turns
                // null or DBNull into an empty string, so a missing row reads as empty.
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        // The file name box and the buttons of mono's file dialog.
        internal static string FileNameBox(Form f)
        {
            // Boxes of style DropDownList do not accept typed text, so the first box that does is
            // taken as the name box.
            ComboBox box = Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList);
            // Text finds controls by Name, so an unnamed box is given one it can be found by.
            if (string.IsNullOrEmpty(box.Name))
                box.Name = "fileNameBox";
            return box.Name;
        }

        internal static Control DialogButton(Form f, string text)
        {
            // Mnemonic ampersands are removed, so a button shown as &Save matches Save.
            return Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text);
        }

        List<string> TreeNodeNames()
        {
            // navigationTree1 exposes its TreeView through a Tree property. Only the names of root
            // nodes are returned.
            var tree = (TreeView)Field("navigationTree1").GetType().GetProperty("Tree").GetValue(Field("navigationTree1"));
            return tree.Nodes.Cast<TreeNode>().Select(n => n.Name).ToList();
        }

        object Field(string name)
        {
            // Instance fields of any visibility declared on MainForm. An unknown name gives a null
            // FieldInfo and therefore a NullReferenceException.
            return MainFormType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_main);
        }

        static object Static(string property)
        {
            // Static properties of any visibility, read with a null target.
            return MainFormType.GetProperty(property, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        static object Invoke(object target, string method, params object[] args)
        {
            // Overloads are told apart only by parameter count; the first match in reflection
            // order wins.
            MethodInfo m = MainFormType.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                // A static method such as GetDatabaseConnectionString ignores the target, so
                // callers pass null for it.
                return m.Invoke(m.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception, so assertions and failures name the real
                // cause rather than the reflection wrapper.
                throw e.InnerException;
            }
        }

        static void SetStatic(Type type, string field, object value)
        {
            // Used for Program's static fields in SetUp.
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        /// <summary>Every control under root, depth first.</summary>
        internal static IEnumerable<Control> Controls(Control root)
        {
            // The iterator is lazy, so the tree is walked only while the caller enumerates, and
            // each parent comes before its children.
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c))
                    yield return d;
            }
        }

        static void Text(Form f, string name, string text)
        {
            // Find searches all descendants, and Single fails unless exactly one control has that
            // name.
            f.Controls.Find(name, true).Single().Text = text;
        }

        static void Click(Form f, string name)
        {
            // The named control must be unique in the form and must be a Button.
            Click(f, f.Controls.Find(name, true).Single());
        }

        static void Click(Form f, Control button)
        {
            ((Button)button).PerformClick();
        }

        /// <summary>
        /// Answers the modal dialogs a handler opens, in order: each step acts on the first open,
        /// visible form of its type that is not closing. A step left over fails the test.
        /// </summary>
        internal sealed class Dialogs
        {
            /// <summary>
            /// The steps are form type names, without namespace, each paired with the action that
            /// answers that form, consumed first in first out.
            /// </summary>
            readonly Queue<KeyValuePair<string, Action<Form>>> _steps = new Queue<KeyValuePair<string, Action<Form>>>();

            public Dialogs Then(string formType, Action<Form> act)
            {
                // Returns this so steps can be chained before Run.
                _steps.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act));
                return this;
            }

            /// <summary>
            /// The timer ticks only while a message loop runs. Here that loop is the modal loop of
            /// each dialog that the handler opens, so a handler that opens no dialog leaves every
            /// step unanswered.
            /// </summary>
            public void Run(Action handler)
            {
                Exception error = null;
                // The time of the last answered step. A stray modal form is cancelled only after
                // 20 seconds have passed since then.
                DateTime lastStep = DateTime.Now;
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += delegate
                    {
                        // Only forms whose DialogResult is still None are candidates, so a form
                        // already answered is never picked twice. Among candidates, the first in
                        // Application.OpenForms order is taken.
                        Form form = _steps.Count == 0 ? null : Application.OpenForms.Cast<Form>().FirstOrDefault(f =>
                            f.GetType().Name == _steps.Peek().Key && f.Visible && f.DialogResult == DialogResult.None);
                        if (form == null)
                        {
                            // A dialog no step answers is closed after a while, so the test fails
                            // instead of hanging.
                            Form stray = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                            // The last visible modal form is taken as the stray one, which is the
                            // most recently opened.
                            if (stray != null && DateTime.Now - lastStep > TimeSpan.FromSeconds(20))
                            {
                                // Only the first error is kept; later ones would hide the original
                                // cause.
                                error = error ?? new AssertionException("unexpected dialog " + stray.GetType().Name + " '" + stray.Text + "'");
                                // Setting DialogResult on a modal form ends its ShowDialog, which
                                // lets the handler go on and eventually return.
                                stray.DialogResult = DialogResult.Cancel;
                            }
                            // Nothing matched on this tick, so the next tick tries again after 200
                            // ms.
                            return;
                        }
                        lastStep = DateTime.Now;
                        // The step is dequeued before it runs, so a tick during its action cannot
                        // run it a second time.
                        Action<Form> act = _steps.Dequeue().Value;
                        // Posted, not run in the tick: a dialog that the step opens in turn must
                        // not hold up the next ticks.
                        form.BeginInvoke((Action)(() =>
                        {
                            try
                            {
                                act(form);
                            }
                            catch (Exception e)
                            {
                                // A failing step cancels its own form so the handler can return,
                                // and Run rethrows the error afterwards.
                                error = error ?? e;
                                form.DialogResult = DialogResult.Cancel;
                            }
                        }));
                    };
                    // The timer starts before the handler, because the handler blocks inside the
                    // dialogs it opens.
                    timer.Start();
                    handler();
                }
                // The error is rethrown after the timer has been disposed, so no tick can run
                // after Run returns.
                if (error != null)
                    throw error;
                // Steps left in the queue name dialogs the handler never opened.
                Assert.That(_steps.Select(s => s.Key), Is.Empty, "dialogs that did not open");
            }
        }
    }
}
