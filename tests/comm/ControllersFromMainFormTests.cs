extern alias dratara;
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Forms;
using Dratara.Tests.MainFormJobs;
using NUnit.Framework;
using RACSControllersSDK;
using RtatTerminal;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.Comm
{
    /// <summary>
    /// The controllers' jobs from MainForm, on a new data file with an RTAT channel, against the
    /// terminal stand-in on 127.0.0.1. The channel's search (a UDP "whois" broadcast) stays in
    /// the tests' own network namespace (tests/run-tests), where the stand-in answers it.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class ControllersFromMainFormTests
    {
        /// <summary>
        /// Binding flags for reaching MainForm's private members, whether instance or static,
        /// through reflection.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        const string Password = "                ";
        const int Address = 5, User = 17;
        readonly MainFormTests _mainForm = new MainFormTests();
        Terminal _terminal;

        [OneTimeSetUp]
        public void PlaceCultureFiles() { _mainForm.PlaceCultureFiles(); }

        /// <summary>
        /// MainForm on a new data file with an employee with card user 17; the stand-in answers
        /// the search as terminal 5.
        /// </summary>
        [SetUp]
        public void OpenMainForm()
        {
            _terminal = new Terminal(0, Password);
            _terminal.AnswerSearches(Address);
            _mainForm.OpenMainForm();
            // A fresh data file per test keeps row counts, such as the 2 events in the download
            // test, free of earlier tests' data.
            _mainForm.NewDataFile("controllers.rt2");
            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
            {
                string archive = ArchiveRecoveryTests.EmptyArchiveFolder();
                // The archive and the pictures' folder, as Options set them.
                var info = new DatabaseInfoDataLayer { DbCon = con };
                // The archive folder must exist before any download, because each download's file
                // is written there.
                info.SetKeyValuePair("ArchiveFolderPath", archive);
                info.SetPictureDatabasePath(archive);
                Sql(con, "INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (1, 'Office')");
                Sql(con, "INSERT INTO Employees (EmployeeID, FirstName, LastName, EmployeeTAID, CalendarID, EmployeeGroupID) VALUES (1, 'Jan', 'Nowak', '1001', 0, 1)");
                // Transponder 255 is FF in hex, which is why the configurations sent later contain
                // `USER17=00000000FF`.
                Sql(con, "INSERT INTO EmployeeTransponders (UserID, EmployeeTAID, TransponderNo) VALUES (17, '1001', '255')");
                // Run after the employee rows are inserted, so that every group, including
                // 'Office', gets admin privileges.
                Dratara.TimeAndAttendance.Security.Permissions.UpdateAdminPrivilegesToAllGroups(con);
            }
            // Makes the tree show the new data file's rows before any node is opened.
            MainForm.RefreshNavigationTree();
            // The background workers report back through MainForm, as WinForms does on its thread;
            // mono's own context, which each new control installs, posts to the thread that made
            // the run's first control, which may be another test's.
            _autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
            // With AutoInstall off, controls created during the test do not replace the context
            // set below. Its old value is kept for `CloseMainForm`.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            _context = SynchronizationContext.Current;
            // Posts from the background workers now run on MainForm's thread through this context.
            SynchronizationContext.SetSynchronizationContext(new ArchiveRecoveryTests.OnMainForm((Control)Main));
        }

        bool _autoInstall;
        SynchronizationContext _context;

        [TearDown]
        public void CloseMainForm()
        {
            // Undoes the two changes in `OpenMainForm` before the form they point at is closed.
            SynchronizationContext.SetSynchronizationContext(_context);
            WindowsFormsSynchronizationContext.AutoInstall = _autoInstall;
            _mainForm.CloseMainForm();
            _terminal.Dispose();
        }

        /// <summary>
        /// Opens the connection only if it is not open yet, so one connection can run several
        /// statements. Returns the first column of a SELECT, otherwise the number of rows affected.
        /// </summary>
        static int Sql(JetConnection con, string sql)
        {
            using (var cmd = new JetCommand(sql, con))
            {
                if (con.State != System.Data.ConnectionState.Open) con.Open();
                return Convert.ToInt32(sql.StartsWith("SELECT") ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery());
            }
        }

        /// <summary>
        /// Opens its own connection per query, so it sees what MainForm committed through its own
        /// connections.
        /// </summary>
        static int Count(string sql)
        {
            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
                return Sql(con, sql);
        }

        object Main { get { return _mainForm.Main; } }

        /// <summary>The document that a node of the navigation tree opens.</summary>
        Control OpenFromTree(string node, string document)
        {
            // `Nodes.Find` with true searches the whole tree by node key, and `First` throws if
            // the node is missing. The edit-action handler then opens the node's document as a
            // user would.
            object tree = typeof(MainForm).GetField("navigationTree1", Any).GetValue(Main);
            TreeNode found = ((TreeView)tree.GetType().GetProperty("Tree").GetValue(tree)).Nodes.Find(node, true).First();
            typeof(MainForm).GetMethod("navigationTree1_NodeEditAction", Any).Invoke(Main, new object[] { null, new EditActionEventArgs(found) });
            Control documents = (Control)typeof(MainForm).GetField("documentsContainer1", Any).GetValue(Main);
            // Returns the first control, inside the single TabControl's selected tab, whose type
            // name matches `document`.
            return MainFormTests.Controls(MainFormTests.Controls(documents).OfType<TabControl>().Single().SelectedTab).First(c => c.GetType().Name == document);
        }

        /// <summary>
        /// The control points document with the stand-in found by its search tool, on channel 1
        /// (RTAT, the stand-in's port).
        /// </summary>
        Control ControlPointsWithTheTerminalFound()
        {
            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
                CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(con).InsertNewCommChannelWithParam(1, 3, 0, "", 0, true, Password + ";" + _terminal.Port);
            MainForm.RefreshNavigationTree();
            Control doc = OpenFromTree("NodeControlPoints", "ControlPoints");
            // Runs the search tool, which stores the found terminal as a control point before the
            // document is returned.
            Tools(doc)[4].PerformClick();
            return doc;
        }

        static ToolStripItemCollection Tools(Control doc)
        {
            return MainFormTests.Controls(doc).OfType<ToolStrip>().Single().Items;
        }

        /// <summary>
        /// Runs the handler while a timer hands the modal dialog on top to the answer, which acts
        /// on it when it is ready.
        /// </summary>
        static void Run(Action handler, Action<Form> answer)
        {
            // A WinForms timer ticks on this thread even while `handler` is blocked in a modal
            // loop, which is how the answer reaches the dialog.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // A dialog whose DialogResult is already set is skipped, so a closing dialog
                    // is never answered twice. `answer` runs again on every 200 ms tick until it
                    // sets a result.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                    if (dialog != null)
                        answer(dialog);
                };
                // Started before `handler`, because the handler does not return while its modal
                // dialog is open.
                timer.Start();
                handler();
            }
        }

        /// <summary>The hosting dialog's OK once its panel has finished (the panel re-enables it).</summary>
        static void OkWhenDone(Form host, bool done)
        {
            // Does nothing until both conditions hold, so the next tick retries. The dialog closes
            // only after its panel has finished and re-enabled button1.
            if (done && host.Controls["button1"].Enabled)
                host.DialogResult = DialogResult.OK;
        }

        /// <summary>Runs the messages until the condition holds, at most a minute.</summary>
        static void PumpUntil(Func<bool> condition)
        {
            DateTime until = DateTime.Now.AddMinutes(1);
            while (!condition())
            {
                // Fails the test rather than waiting forever once the one-minute deadline passes.
                Assert.That(DateTime.Now, Is.LessThan(until), "timed out");
                // DoEvents lets dialogs, timers and the background workers' posts run between
                // checks.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Test]
        public void AnRtatChannelAddedInItsDialogFindsTheTerminal()
        {
            Control channels = OpenFromTree("NodeCommChannels", "CommunicationChannels");
            int answers = 0;
            Run(() => Tools(channels)[0].PerformClick(), f =>
            {
                // A dialog that stays open after OK is cancelled, not answered again.
                if (answers++ > 0)
                {
                    // If OK left the dialog open, this cancels it and the count of 2 then fails
                    // the assertion below.
                    f.DialogResult = DialogResult.Cancel;
                    return;
                }
                Control edit = MainFormTests.Controls(f).OfType<CommChannelDetailsEdit>().Single();
                ((ComboBox)edit.Controls["CommIFaceTypeComboBox"]).SelectedValue = 3;
                edit.Controls["RtatPortTxtBox"].Text = _terminal.Port.ToString();
                ((CheckBox)edit.Controls["ActiveCheckBox"]).Checked = true;
                ((Button)f.Controls["button1"]).PerformClick();
            });
            // One answer shows the dialog closed after its first OK.
            Assert.AreEqual(1, answers);

            Control doc = OpenFromTree("NodeControlPoints", "ControlPoints");
            Tools(doc)[4].PerformClick();

            Assert.AreEqual(1, Count("SELECT COUNT(*) FROM ControlPoints WHERE ControlPointTAID = '1/5/1' AND IPAddress = '127.0.0.1'"));
            DataGridView grid = MainFormTests.Controls(doc).OfType<DataGridView>().Single();
            Assert.AreEqual(new[] { "1/5/1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["ControlPointTAID"].Value)));
        }

        [Test]
        public void AControlPointsFunctionKeyAndExtraTaModeSavedInItsEditReachTheTerminal()
        {
            Control points = ControlPointsWithTheTerminalFound();
            // Sets function 3 on F1 in every configuration row and adds an extra mode for key 5,
            // then saves with OK.
            Run(() => Tools(points)[1].PerformClick(), f =>
            {
                var tables = MainFormTests.Controls(f).OfType<DataGridView>().Select(g => (System.Data.DataTable)g.DataSource).ToArray();
                // The found control point's default configuration row: F1 gets function 3.
                foreach (System.Data.DataRow row in tables.Single(t => t.Columns.Contains("F1Function")).Rows)
                    row["F1Function"] = 3;
                var modes = tables.Single(t => t.Columns.Contains("FunctionKeyId"));
                System.Data.DataRow mode = modes.NewRow();
                mode["FunctionKeyId"] = 5;
                mode["FunctionId"] = 1;
                mode["EventTypeId"] = 16;
                modes.Rows.Add(mode);
                ((Button)f.Controls["button1"]).PerformClick();
            });

            // The extra mode must be saved in the database before it is sent.
            Assert.AreEqual(1, Count("SELECT COUNT(*) FROM ControlPointsExtraTaModes WHERE FunctionKeyId = 5 AND EventTypeId = 16"));
            // Sent to the selected reader, with the saved key and the extra mode.
            Run(() => Tools(points)[5].PerformClick(), f => OkWhenDone(f, _terminal.Configurations.Count > 0));
            // `Single` also checks that exactly one configuration reached the terminal.
            StringAssert.Contains("F1Term1Fun=3\r\n", _terminal.Configurations.Single());
            StringAssert.Contains("F5Term1Fun=1\r\nF5Term1DT=16\r\n", _terminal.Configurations.Single());
        }

        [Test]
        public void SystemNeedingConfigurationAnsweredYesSendsItToTheTerminal()
        {
            ControlPointsWithTheTerminalFound();
            MainForm.SystemNeedsConfiguration = true;
            // The tick handler asks its question in a message box, answered Yes. The progress
            // dialog that follows is OK'd once a configuration has arrived.
            Run(() => typeof(MainForm).GetMethod("systNeedsConfigurationTimer_Tick", Any).Invoke(Main, new object[] { null, EventArgs.Empty }), f =>
            {
                if (f.GetType().Name == "MessageBoxForm")
                    f.DialogResult = DialogResult.Yes;
                else
                    OkWhenDone(f, _terminal.Configurations.Count > 0);
            });

            StringAssert.Contains("USER17=00000000FF", _terminal.Configurations.Single());
            // The flag is cleared once the configuration has been sent.
            Assert.IsFalse(MainForm.SystemNeedsConfiguration);
        }

        [Test]
        public void EventsDownloadedFromTheToolbarAreStoredOnce()
        {
            ControlPointsWithTheTerminalFound();
            // Both rounds push events with the same times, so the second download brings the same
            // two events again. Count 2 shows they are not stored twice, while the 2 archive files
            // show one file per download.
            for (int round = 0; round < 2; round++)
            {
                _terminal.AddEvent(Event(0, 1), null);
                _terminal.AddEvent(Event(16, 2), null);
                typeof(MainForm).GetMethod("toolStripButton3_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty });
                PumpUntil(() => _terminal.StoredEvents == 0 && Application.OpenForms.Count == 1);
            }

            Assert.AreEqual(2, Count("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1"));
            // Each download's file is kept in the archive folder.
            Assert.AreEqual(2, System.IO.Directory.GetFiles(RCPMasterArchiver.GetArchiveDirectory, "*_events.arch").Length);
        }

        [Test]
        public void DownloadWithNoReadersTurnsTheTimersBackOn()
        {
            // No channel is added here, so the download finds no readers. The timer is read first
            // to check its state afterwards.
            var timer = (System.Windows.Forms.Timer)typeof(MainForm).GetField("systNeedsConfigurationTimer", Any).GetValue(Main);
            bool told = false;
            Run(() =>
            {
                typeof(MainForm).GetMethod("toolStripButton3_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty });
                // `told` becomes true only after the dialog has appeared and been OK'd.
                PumpUntil(() => told && Application.OpenForms.Count == 1);
            }, f =>
            {
                told = true;
                f.DialogResult = DialogResult.OK;
            });

            Assert.IsTrue(timer.Enabled);
        }

        [Test]
        public void DownloadOnAnotherThreadLeavesTheWindowsCursorToItsOwnThread()
        {
            // The thread-safe download with no readers, from a thread of its own.
            var changedOn = new System.Collections.Generic.List<Thread>();
            ((Form)Main).CursorChanged += delegate { changedOn.Add(Thread.CurrentThread); };
            Exception error = null;
            // STA, because the download may create forms on its own thread.
            var thread = new Thread(() =>
            {
                try { Dratara.TimeAndAttendance.CommunicationChannelsHandling.CommunicationOperations.DownloadEventsFromAllCommunicationChannelsThreadSafe(true); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // The dialog belongs to the download thread, so its result is set through BeginInvoke
            // on that thread.
            Run(() => { thread.Start(); PumpUntil(() => !thread.IsAlive); }, f => f.BeginInvoke((Action)(() => f.DialogResult = DialogResult.OK)));

            Assert.IsNull(error, error == null ? null : error.ToString());
            // Every cursor change must have happened on the test thread that owns MainForm.
            Assert.That(changedOn, Is.Not.Empty.And.All.EqualTo(Thread.CurrentThread));
            Assert.AreEqual(Cursors.Default, ((Form)Main).Cursor);
        }

        [Test]
        public void ConfigurationGoesToTheReadersAndASavedCardByQuickUpdate()
        {
            Control points = ControlPointsWithTheTerminalFound();
            // The first configuration sent already carries card 255 of user 17.
            Run(() => Tools(points)[6].PerformClick(), f => OkWhenDone(f, _terminal.Configurations.Count > 0));
            StringAssert.Contains("USER17=00000000FF", _terminal.Configurations.Single());

            // The employee's card changed to 0x12345 is sent at once, as the user agrees.
            MainForm.QuickUserUpdateAvailable = true;
            // The handler is invoked with a menu item named "Employees" as its sender. DoEvents
            // below lets the document finish loading.
            typeof(MainForm).GetMethod("ViewEmloyees", Any).Invoke(Main, new object[] { new ToolStripMenuItem("Employees"), EventArgs.Empty });
            Control documents = (Control)typeof(MainForm).GetField("documentsContainer1", Any).GetValue(Main);
            Control employees = MainFormTests.Controls(documents).First(c => c.GetType().Name == "Employees");
            Application.DoEvents();
            // Three dialogs are told apart here: the card editor (it has textBox2), the message
            // box (answered Yes), and the progress dialog, OK'd when a second configuration
            // arrives.
            Run(() => Tools(employees).Cast<ToolStripItem>().Single(i => i.Text == "EmployeeTranspondersDetailsEditControl").PerformClick(), f =>
            {
                Control[] card = f.Controls.Find("textBox2", true);
                if (card.Length > 0)
                {
                    // 74565 is 0x12345, which the terminal receives as 0000012345.
                    card[0].Text = "74565";
                    ((Button)f.Controls["button1"]).PerformClick();
                }
                else if (f.GetType().Name == "MessageBoxForm")
                    f.DialogResult = DialogResult.Yes;
                else
                    OkWhenDone(f, _terminal.Configurations.Count > 1);
            });
            // Index 1 is the second configuration, sent by the quick update.
            StringAssert.Contains("User17=0000012345", _terminal.Configurations[1]);
        }

        [Test]
        public void OnlineMonitoringStoresAPushedEventWithItsPicture()
        {
            ControlPointsWithTheTerminalFound();
            // Switched on from the menu, off from the toolbar.
            Run(() => typeof(MainForm).GetMethod("turnOnOffOnlineModeToolStripMenuItem_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty }), f => f.DialogResult = DialogResult.No);
            try
            {
                Assert.IsTrue(MainForm.MonitoringOnlineMode);
                PumpUntil(() => _terminal.MonitoringLinks > 0);
                typeof(MainForm).GetMethod("onlineEventsToolStripMenuItem_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty });
                byte[] picture = { 0x42, 0x4D, 7, 8, 9 };
                _terminal.PushOnlineEvent(Event(0, 3), picture);
                // The pushed event at 09:05:03 is stored for EmployeeID 1.
                PumpUntil(() => Count("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1") == 1);

                // The online events' document lists it under the employee's name; the terminals'
                // state shows the terminal online.
                DataGridView monitored = MainFormTests.Controls(MainForm.MonitorOnlineBrowserWindow).OfType<DataGridView>().Single();
                PumpUntil(() => monitored.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["Employee"].Value, "Nowak Jan")));
                string state = null;
                Run(() => typeof(MainForm).GetMethod("terminalCommStatToolStripMenuItem_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty }), f =>
                {
                    state = Convert.ToString(MainFormTests.Controls(f).OfType<DataGridView>().Single().Rows[0].Cells["State"].Value);
                    f.DialogResult = DialogResult.OK;
                });
                Assert.AreEqual("Online", state);

                // The first online event is the link's state, without a picture.
                DbQueryHandler data = MainForm.GetDBQHandler();
                // Online events 1 and 2 are read; the null pictures are dropped, leaving only the
                // pushed bytes.
                Assert.AreEqual(new[] { picture }, new[] { 1, 2 }.Select(id => data.GetOnlineEventById(id).Picture).Where(p => p != null).Select(p => p.Picture));
            }
            finally
            {
                // In finally, so monitoring is switched off even when an assertion above fails.
                Run(() => typeof(MainForm).GetMethod("toolStripButton4_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty }), f => f.DialogResult = DialogResult.No);
            }
            Assert.IsFalse(MainForm.MonitoringOnlineMode);
        }

        [Test]
        public void PassEventIsAddedEditedAndDeletedInTheEventsDocument()
        {
            ControlPointsWithTheTerminalFound();
            Control events = OpenFromTree("NodePass", "Events");
            DataGridView grid = MainFormTests.Controls(events).OfType<DataGridView>().Single();
            // `enter` puts this time into the dialog's single date picker and presses OK. Changing
            // `when` later changes what it enters.
            DateTime when = new DateTime(2026, 3, 7, 9, 5, 0);
            Action<Form> enter = f => { MainFormTests.Controls(f).OfType<DateTimePicker>().Single().Value = when; ((Button)f.Controls["button1"]).PerformClick(); };

            Run(() => Tools(events)[0].PerformClick(), enter);
            // An event added by hand is stored with Edited set.
            Assert.AreEqual(1, Count("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1 AND Edited <> 0"));
            when = when.AddHours(1);
            // Edits the event to 10:05, and the grid then shows only that time.
            Run(() => Tools(events)[1].PerformClick(), enter);
            Assert.AreEqual(new[] { when }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DateTime"].Value));
            // Deleting opens no dialog, so no `Run` is needed.
            Tools(events)[2].PerformClick();
            Assert.AreEqual(0, grid.Rows.Count);
        }

        [Test]
        public void ATerminalThatDoesNotAnswerIsReportedWhenSendingToIt()
        {
            Control points = ControlPointsWithTheTerminalFound();
            _terminal.Silent = true;
            ListBox log = null;
            Run(() => Tools(points)[5].PerformClick(), f =>
            {
                log = MainFormTests.Controls(f).OfType<ListBox>().First();
                // The dialog is OK'd once the log has more than one line.
                OkWhenDone(f, log.Items.Count > 1);
            });

            // A log line must end with m669 and the integer value of `EGTPResults.Failed` in
            // parentheses.
            Assert.That(log.Items.Cast<string>(), Has.Some.EndsWith(string.Format("m669 ({0})", (int)EGTPResults.Failed)));
        }

        /// <summary>
        /// Events at 09:05 and `second` seconds on a fixed day, from terminal 5 and user 17. Only
        /// the taCode varies between callers.
        /// </summary>
        static RACSEvent Event(int taCode, int second)
        {
            return new RACSEvent(new DateTime(2026, 3, 7, 9, 5, second), 0, RACSEventSource.INTERNAL_TERMINAL, Address, User, 1, taCode, null);
        }

    }
}
