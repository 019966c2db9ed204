extern alias dratara;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.CommunicationChannelsHandling;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Forms;
using NUnit.Framework;
using RACSControllersSDK;
using RtatTerminal;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.Comm
{
    /// <summary>
    /// 004's channels, control points and terminal jobs on a copy of the template data file,
    /// against the RTAT terminal stand-in on 127.0.0.1.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class CommTests
    {
        const string Password = "                ";
        const int Channel = 1, Address = 5, User = 17;
        Terminal _terminal;
        string _dir;
        JetConnection _con;
        DbQueryHandler _dbh;
        string _guid;

        [SetUp]
        public void SetUp()
        {
            _terminal = new Terminal(0, Password);
            _dir = Path.Combine(Path.GetTempPath(), "dratara004comm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "Test.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Template.rt2"), file);
            _con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
            var info = new DatabaseInfoDataLayer { DbCon = _con };
            _guid = Guid.NewGuid().ToString();
            info.SetDBGuid(_guid);
            info.SetPictureDatabasePath(_dir);
            _dbh = new DbQueryHandler(_con, _guid, CultureInfo.InvariantCulture);
            Sql("INSERT INTO Employees (EmployeeID, FirstName, LastName, EmployeeTAID, CalendarID, EmployeeGroupID) VALUES (?, ?, ?, ?, 0, 0)", 1, "Jan", "Nowak", "1001");
            Sql("INSERT INTO EmployeeTransponders (UserID, EmployeeTAID, TransponderNo) VALUES (?, ?, ?)", User, "1001", "255");
        }

        [TearDown]
        public void TearDown()
        {
            _terminal.Dispose();
            _con.Dispose();
            foreach (var f in Directory.GetFiles(_dir)) File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(_dir, true);
        }

        int Sql(string sql, params object[] values)
        {
            using (var cmd = new JetCommand(sql, _con))
            {
                foreach (object v in values) cmd.Parameters.AddWithValue("@p" + cmd.Parameters.Count, v);
                if (_con.State != System.Data.ConnectionState.Open) _con.Open();
                return Convert.ToInt32(sql.StartsWith("SELECT") ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery());
            }
        }

        /// <summary>
        /// An RTAT channel as CommChannelDetailsEdit stores it and a terminal on it as
        /// ControlPoints registers it; then the channels handler with that channel's subsystem.
        /// The terminal is marked active as when the gateway's search finds it (the search is a
        /// UDP broadcast, which the tests don't send).
        /// </summary>
        CommunicationChannelsHandler ChannelWithTerminal(int port)
        {
            CommChannelDetailsEditDataSet.GetCommChannelTableAdapter(_con).InsertNewCommChannelWithParam(Channel, 3, 0, "", 0, true, Password + ";" + port);
            var ctrl = new RACSController("RTAT", RACSControllerType.RTAT, Address, "127.0.0.1", port) { Subsystem = Channel, IsActive = true };
            _dbh.AddControllerToBD(ref ctrl, false);

            var channels = new CommChannelDetailsEditDataSet();
            channels.FillEditDataSet(Channel, _con);
            var wrapper = new RacsSubsystemWrapper(channels.CommunicationChannel[0], _guid);
            foreach (RACSController c in _dbh.GetListControllersForChannel(Channel))
            {
                c.IsActive = true;
                wrapper.RacsSubsystem.AddController(c);
            }
            var handler = new CommunicationChannelsHandler();
            handler.Subsystems.Add(wrapper);
            return handler;
        }

        static RACSEvent Event(int taCode, int second)
        {
            return new RACSEvent(new DateTime(2026, 3, 7, 9, 5, second), 0, RACSEventSource.INTERNAL_TERMINAL, Address, User, 1, taCode, null);
        }

        [Test]
        public void ChannelAndControlPointAreAdded()
        {
            var handler = ChannelWithTerminal(_terminal.Port);

            RacsSubsystemWrapper wrapper = handler.FindRACSonList(Channel);
            Assert.AreEqual(RACSChannelType.EGT, wrapper.RacsSubsystem.Channel.ChannelType);
            Assert.AreEqual(Password, wrapper.RacsSubsystem.Channel.Passw);
            Assert.AreEqual(_terminal.Port, wrapper.RacsSubsystem.Channel.IPPort);
            Assert.AreEqual(Channel, wrapper.RacsSubsystem.SubsystemID);
            RACSController ctrl = wrapper.RacsSubsystem.Controllers.Single();
            Assert.AreEqual(Address, ctrl.Address);
            Assert.AreEqual(1, Sql("SELECT COUNT(*) FROM ControlPoints WHERE ControlPointTAID = '1/5/1'"));
            Assert.AreEqual(new[] { "127.0.0.1:" + _terminal.Port }, new[] { ctrl.IPAddress + ":" + ctrl.IpPort });
        }

        [Test]
        public void DownloadedEventsAreStoredOnce()
        {
            var handler = ChannelWithTerminal(_terminal.Port);

            // The second round brings the same two events again.
            for (int round = 0; round < 2; round++)
            {
                _terminal.AddEvent(Event(0, 1), null);
                _terminal.AddEvent(Event(16, 2), null);
                List<RACSEvent> events = handler.DownloadEventsFromAllSubsystems(_con);
                Assert.AreEqual(2, events.Count);
                _dbh.RefreshDataLayer();
                foreach (RACSEvent evt in events) _dbh.AddEventToBD(evt);
            }

            Assert.AreEqual(2, Sql("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1"));
        }

        [Test]
        public void ConfigurationAndQuickUserUpdateReachTheTerminal()
        {
            var handler = ChannelWithTerminal(_terminal.Port);
            // SendConfigurationToReader gives the subsystem its record before the send.
            handler.FindRACSonList(Channel).RacsSubsystem.ConfigRecord = new RacsConfigRecord(Address);

            handler.SendConfigurationToAllControlPoints(_con);
            handler.QuickUserUpdateInAllControlPoints(13, 0x12345);

            Assert.AreEqual(2, _terminal.Configurations.Count);
            StringAssert.Contains("USER17=00000000FF", _terminal.Configurations[0]);
            StringAssert.Contains("DTNAME16=Wyjście", _terminal.Configurations[0]);
            StringAssert.Contains("User13=0000012345", _terminal.Configurations[1]);
        }

        [Test]
        public void OnlineEventIsStoredWithItsPicture()
        {
            var handler = ChannelWithTerminal(_terminal.Port);
            var received = new BlockingCollection<RACSEvent>();
            handler.OnEventOccurredOnTerminal += received.Add;
            handler.DoOnlineMonitoringInAllControlPoints();
            try
            {
                RACSEvent evt;
                Assert.IsTrue(received.TryTake(out evt, 5000), "link state");
                for (int i = 0; i < 50 && _terminal.MonitoringLinks == 0; i++) Thread.Sleep(100);
                byte[] picture = { 0x42, 0x4D, 7, 8, 9 };
                _terminal.PushOnlineEvent(Event(0, 3), picture);
                Assert.IsTrue(received.TryTake(out evt, 5000));

                int id = _dbh.AddOnlineEventToPictureDb(evt);
                _dbh.RefreshDataLayer();
                _dbh.AddEventToBD(evt);

                Assert.AreEqual(picture, _dbh.GetOnlineEventById(id).Picture.Picture);
                Assert.AreEqual(1, Sql("SELECT COUNT(*) FROM Events WHERE EmployeeID = 1"));
            }
            finally
            {
                handler.StopOnlineMonitoringOnAllControlPoints();
            }
        }
    
        [Test]
        public void TerminalThatDoesNotAnswerIsReportedInTheSendingPanel()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var handler = ChannelWithTerminal(port);

            using (var panel = new SendConfigurationToSelectedReader(_con, handler, Channel, Address))
            using (var form = new Form())
            {
                form.Controls.Add(panel);
                form.Show();
                ListBox log = panel.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<ListBox>()).Single();
                DateTime until = DateTime.Now.AddSeconds(30);
                while (log.Items.Count < 2 && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                // m669: the panel's text for a failed send, with the terminal's result code.
                StringAssert.EndsWith(string.Format("zakończone --> m669 ({0})", (int)EGTPResults.NoResponse), (string)log.Items[log.Items.Count - 1]);
            }
        }
    }
}
