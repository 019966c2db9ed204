extern alias dratara;
using System;
using System.Globalization;
using System.IO;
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
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.Comm
{
    /// <summary>
    /// Events recovered from a controller archive file into the data file open in MainForm
    /// (Communication, recover events from the archive), on a PR602 LCD channel, whose recovery
    /// reads the archive files and touches no network. MainForm is opened behind the licence
    /// check as tests/mainform does it.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class ArchiveRecoveryTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly MainFormTests _mainForm = new MainFormTests();

        [OneTimeSetUp]
        public void PlaceCultureFiles() { _mainForm.PlaceCultureFiles(); }

        static readonly FieldInfo Texts = typeof(Dratara.TimeAndAttendance.Strings.Misc).GetField("resourceMan", Any);

        [SetUp]
        public void OpenMainForm()
        {
            Texts.SetValue(null, new ArchiveFilter());
            _mainForm.OpenMainForm();
        }

        [TearDown]
        public void CloseMainForm()
        {
            _mainForm.CloseMainForm();
            Texts.SetValue(null, null);
        }

        /// <summary>
        /// The texts of Strings.Misc are their key names, and the file dialog refuses a filter
        /// without '|': the archive files' filter (m920) is given one.
        /// </summary>
        sealed class ArchiveFilter : System.Resources.ResourceManager
        {
            public ArchiveFilter() : base("Dratara.TimeAndAttendance.Strings.Misc", typeof(MainForm).Assembly) { }

            public override string GetString(string name, CultureInfo culture)
            {
                return name == "m920" ? "m920|*.arch" : base.GetString(name, culture);
            }
        }

        object Main { get { return _mainForm.Main; } }

        /// <summary>
        /// The archive folder of every data file of the run, emptied: RCPMasterArchiver reads the
        /// folder from the data file open when it is first used, once per process.
        /// </summary>
        internal static string EmptyArchiveFolder()
        {
            string archive = Path.Combine(TestContext.CurrentContext.WorkDirectory, "archive");
            if (Directory.Exists(archive))
                Directory.Delete(archive, true);
            return Directory.CreateDirectory(archive).FullName;
        }

        /// <summary>
        /// A new data file open in MainForm with a PR602 LCD controller, address 5, on the serial
        /// channel 1, and an employee's card (user 17); returns its archive folder.
        /// </summary>
        string DataFileWithChannel()
        {
            string file = _mainForm.NewDataFile("archive.rt2");
            string archive = EmptyArchiveFolder();
            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
            {
                new DatabaseInfoDataLayer { DbCon = con }.SetKeyValuePair("ArchiveFolderPath", archive);
                CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(con).InsertNewCommChannelWithParam(1, 1, 1, "", 0, true, null);
                var ctrl = new RACSController("PR602", RACSControllerType.RACS_CTRL_PR602XXLCD, 5, "", 0) { Subsystem = 1 };
                new DbQueryHandler(con, MainForm.GetDBGuid(), CultureInfo.InvariantCulture).AddControllerToBD(ref ctrl, false);
                foreach (string sql in new[] { "INSERT INTO Employees (EmployeeID, FirstName, LastName, EmployeeTAID, CalendarID, EmployeeGroupID) VALUES (1, 'Jan', 'Nowak', '1001', 0, 0)",
                    "INSERT INTO EmployeeTransponders (UserID, EmployeeTAID, TransponderNo) VALUES (17, '1001', '255')" })
                    using (var cmd = new JetCommand(sql, con))
                        cmd.ExecuteNonQuery();
            }
            MainForm.RefreshNavigationTree();
            return archive;
        }

        /// <summary>The grid of the document that a node of the navigation tree opens.</summary>
        DataGridView OpenFromTree(string node)
        {
            object tree = typeof(MainForm).GetField("navigationTree1", Any).GetValue(Main);
            TreeNode found = ((TreeView)tree.GetType().GetProperty("Tree").GetValue(tree)).Nodes.Find(node, true).First();
            typeof(MainForm).GetMethod("navigationTree1_NodeEditAction", Any).Invoke(Main, new object[] { null, new EditActionEventArgs(found) });
            Control documents = (Control)typeof(MainForm).GetField("documentsContainer1", Any).GetValue(Main);
            return MainFormTests.Controls(MainFormTests.Controls(documents).OfType<TabControl>().Single().SelectedTab).OfType<DataGridView>().First();
        }

        [Test]
        public void ChannelAndControlPointDocumentsOpenFromTheTree()
        {
            DataFileWithChannel();
            DataGridView channels = OpenFromTree("NodeCommChannels");
            DataGridView points = OpenFromTree("NodeControlPoints");

            Assert.AreEqual(1, channels.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            Assert.AreEqual(new[] { "1/5/1" }, points.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["ControlPointTAID"].Value)));
        }

        [Test, Timeout(120000)]
        public void ArchivedEventsAreRecoveredOnce()
        {
            string archive = DataFileWithChannel();

            // The file a download leaves, copied into the archive as ReadEventsFromSubsystem does
            // when the channel reports it.
            string downloaded = Path.GetTempFileName();
            File.WriteAllText(downloaded, new RACSEvent(new DateTime(2026, 3, 7, 9, 5, 1), 1, RACSEventSource.INTERNAL_TERMINAL, 5, 17, 1, 0, null) + Environment.NewLine);
            RCPMasterArchiver.CopyFnameToFinalDestination(1, downloaded);
            File.Delete(downloaded);
            string archived = Directory.GetFiles(archive, "*_events.arch").Single();

            // The recovery's worker reports to the wait form through Invoke once the form has a
            // window, as it has after the wait forms of opening a file; before, from its own thread.
            GC.KeepAlive(((Form)typeof(MainForm).GetField("_wf", Any).GetValue(Main)).Handle);
            for (int round = 0; round < 2; round++)
                Answer(() => typeof(MainForm).GetMethod("odzyskajZdarzeniaZArchiwumToolStripMenuItem_Click", Any).Invoke(Main, new object[] { null, EventArgs.Empty }),
                    "DialogForm", (Action<Form>)(f =>
                    {
                        MainFormTests.Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = archived;
                        MainFormTests.Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    }),
                    "WaitForm", (Action<Form>)(f => f.DialogResult = DialogResult.OK));

            using (var con = new JetConnection(MainForm.GetDatabaseConnectionString()))
            using (var cmd = new JetCommand("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1", con))
            {
                con.Open();
                Assert.AreEqual(1, Convert.ToInt32(cmd.ExecuteScalar()));
            }
            Assert.AreEqual(1, OpenFromTree("passMonth_3").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
        }

        /// <summary>
        /// Runs the handler while a timer answers the dialogs named, in order. The handler's
        /// background worker reports back through MainForm, as WinForms does on its thread. Mono's
        /// own context, which each new control (the handler's dialogs) installs, posts to the thread
        /// that made the first control, which may be another test's: it is not installed meanwhile.
        /// </summary>
        void Answer(Action handler, params object[] steps)
        {
            int next = 0, idle = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    Form form = next == steps.Length ? null : Application.OpenForms.Cast<Form>().Reverse()
                        .FirstOrDefault(f => f.GetType().Name == (string)steps[next] && f.Visible && f.Modal);
                    if (form == null)
                    {
                        // A dialog that no step answers is cancelled after a while, so the test fails instead of hanging.
                        Form stray = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (stray != null && ++idle > 100)
                            stray.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    idle = 0;
                    var act = (Action<Form>)steps[next + 1];
                    next += 2;
                    form.BeginInvoke((Action)(() => act(form)));
                };
                timer.Start();
                OnMainForm.Run((Control)Main, handler);
            }
            Assert.AreEqual(steps.Length, next, "dialogs answered");
        }

        internal sealed class OnMainForm : SynchronizationContext
        {
            readonly Control _form;
            public OnMainForm(Control form) { _form = form; }
            public override void Post(SendOrPostCallback d, object state) { _form.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { _form.Invoke(d, state); }

            /// <summary>Runs the action with the workers' callbacks posted to the form, then restores the thread's context.</summary>
            internal static void Run(Control form, Action action)
            {
                SynchronizationContext previous = Current;
                bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SetSynchronizationContext(new OnMainForm(form));
                try
                {
                    action();
                }
                finally
                {
                    WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
                    SetSynchronizationContext(previous);
                }
            }
        }

    }
}
