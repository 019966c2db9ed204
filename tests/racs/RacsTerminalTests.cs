/*
 * Drives a RACS4Subsystem over an EGT channel against a Terminal object on the local host. The
 * tests cover event download with pictures, sending a configuration and a quick user update,
 * online monitoring of pushed events, reading event archives back, and a port where nothing
 * answers. SetUp builds a new Terminal for each test and TearDown disposes it. Subsystem_ then
 * connects a subsystem to the port that terminal reports. The Password, Subsystem and Address
 * constants configure both sides, so returned events are checked against Subsystem and Address.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NUnit.Framework;
using RACSControllersSDK;
using RtatTerminal;

namespace Dratara.Tests.Racs
{
    /// <summary>
    /// RACS4Subsystem on an EGT (RTAT) channel, set up as 004's RacsSubsystemWrapper does it,
    /// against the RTAT terminal stand-in on 127.0.0.1.
    /// </summary>
    [TestFixture]
    public class RacsTerminalTests
    {
        /// <summary>
        /// The same password is given to the terminal in SetUp and to the channel in Subsystem_.
        /// </summary>
        const string Password = "                ";
        const int Subsystem = 3;
        /// <summary>
        /// This controller address is used when the controller is added and made active, and in
        /// every built event; results are checked against it as ControllerID.
        /// </summary>
        const int Address = 5;
        Terminal _terminal;

        [SetUp]
        public void StartTerminal()
        {
            // A new terminal per test keeps events, configurations and acknowledgements stored by
            // one test out of the next.
            _terminal = new Terminal(0, Password);
        }

        [TearDown]
        public void StopTerminal()
        {
            _terminal.Dispose();
        }

        /// <summary>
        /// Sets channel type, password and port before EGTPProxy.OpenSession is called with them,
        /// and adds the controller before SetActiveController selects it by Address. When
        /// OpenSession returns false, the channel status is recorded as CLOSE_ON_ERROR.
        /// </summary>
        static RACS4Subsystem Subsystem_(int port)
        {
            var subsystem = new RACS4Subsystem();
            subsystem.Channel.ChannelType = RACSChannelType.EGT;
            subsystem.Channel.Passw = Password;
            subsystem.Channel.IPPort = port;
            subsystem.SubsystemID = Subsystem;
            subsystem.Channel.Status = EGTPProxy.OpenSession(subsystem.Channel.Passw, subsystem.Channel.IPPort) ? RACSChannelStatus.OPEN : RACSChannelStatus.CLOSE_ON_ERROR;
            subsystem.AddController(new RACSController("Terminal", RACSControllerType.RTAT, Address, "127.0.0.1", port) { IsActive = true });
            subsystem.SetActiveController(Address);
            return subsystem;
        }

        static RACSEvent Event(int user, int taCode, RACSEventSource place)
        {
            // Every event built here has the same fixed time, the controller Address and no
            // picture, so tests can compare EventDate and ControllerID across all of them.
            return new RACSEvent(new DateTime(2026, 3, 7, 9, 5, 3), 0, place, Address, user, 1, taCode, null);
        }

        [Test]
        public void DownloadEventsTakesTheTerminalsEventsWithPictures()
        {
            // Only the first event carries picture bytes, so the download must keep each event's
            // own picture and give null for the one stored without any.
            byte[] picture = { 0x42, 0x4D, 0, 1, 2, 0xFF };
            _terminal.AddEvent(Event(17, 2, RACSEventSource.INTERNAL_TERMINAL), picture);
            _terminal.AddEvent(Event(18, 3, RACSEventSource.EXTERNAL_TERMINAL), null);
            var subsystem = Subsystem_(_terminal.Port);

            string file = null;
            // file goes in as null and comes back as the path of the download file, which is read
            // again below.
            List<RACSEvent> events = subsystem.GetEventsFromActiveController(ref file);

            Assert.AreEqual(2, events.Count);
            Assert.AreEqual(new[] { 17, 18 }, events.Select(e => e.UserID).ToArray());
            Assert.AreEqual(new[] { 2, 3 }, events.Select(e => e.TACode).ToArray());
            Assert.AreEqual(new[] { RACSEventSource.INTERNAL_TERMINAL, RACSEventSource.EXTERNAL_TERMINAL }, events.Select(e => e.EventPlace).ToArray());
            Assert.IsTrue(events.All(e => e.SubsystemID == Subsystem && e.ControllerID == Address && e.EventDate == new DateTime(2026, 3, 7, 9, 5, 3)));
            Assert.AreEqual(picture, events[0].Picture.Picture);
            Assert.IsNull(events[1].Picture);
            // The terminal's stored count falling to zero shows that every downloaded event was
            // acknowledged.
            Assert.AreEqual(0, _terminal.StoredEvents, "each event acknowledged");

            // The download file is the one the datapack path re-reads.
            List<RACSEvent> reread = RACS4Subsystem.GetRACSEventsFromFilename(Subsystem, file);
            // Each ToString line is split on semicolons; its second field, trimmed and without its
            // first two characters, must read K05 for the internal event and T05 for the external
            // one.
            Assert.AreEqual(new[] { "K05", "T05" }, reread.Select(e => e.ToString().Split(';')[1].Trim().Substring(2)).ToArray());
            Assert.AreEqual(picture, reread[0].Picture.Picture);
        }

        [Test]
        public void ConfigurationAndQuickUserUpdateReachTheTerminal()
        {
            var subsystem = Subsystem_(_terminal.Port);
            // A configuration for the controller at Address, holding one TA type and one user,
            // stored on the subsystem and then sent.
            var config = new RacsConfigRecord(Address);
            config.AddTaType(1, "Work");
            config.AddUser(12, "0000ABCDEF", "1234");
            subsystem.SetConfigurationForActiveController(config);

            // Both calls must return 0, and each reaches the terminal as one recorded
            // configuration, in send order.
            Assert.AreEqual(0, subsystem.SendConfigurationToActiveController());
            Assert.AreEqual(0, subsystem.QuickUserUpdate(13, 0x12345));

            Assert.AreEqual(2, _terminal.Configurations.Count);
            Assert.AreEqual(config.ConfString(), _terminal.Configurations[0]);
            // The quick update carries only user 13; 0x12345 is written as hex digits zero-padded
            // to ten, 0000012345, and the text begins with the reader ID 5.
            StringAssert.Contains("User13=0000012345", _terminal.Configurations[1]);
            StringAssert.StartsWith("ReaderID=5", _terminal.Configurations[1]);
        }

        [Test]
        public void OnlineMonitoringDeliversAPushedEvent()
        {
            var subsystem = Subsystem_(_terminal.Port);
            var received = new BlockingCollection<RACSEvent>();
            // Monitoring is enabled before this controller's monitoring starts; events are added
            // to a BlockingCollection and taken below with a 5-second timeout.
            subsystem.EnableOnlineMonitoring();
            subsystem.DoOnlineMonitoring(Address, Subsystem, "127.0.0.1", _terminal.Port, received.Add, "Terminal");
            try
            {
                RACSEvent evt;
                // The first event must be SFT_RaySemCommOk with place SYSTEM, and only after it
                // does the test wait for the terminal to count a link.
                Assert.IsTrue(received.TryTake(out evt, 5000));
                Assert.AreEqual((int)RacsEventCode.SFT_RaySemCommOk, evt.EventCode);
                Assert.AreEqual(RACSEventSource.SYSTEM, evt.EventPlace);
                // Polls up to 50 times 100 ms, 5 seconds, so the event is not pushed before the
                // terminal has a monitoring link to send it on.
                for (int i = 0; i < 50 && _terminal.MonitoringLinks == 0; i++)
                    Thread.Sleep(100);

                _terminal.PushOnlineEvent(Event(21, 4, RACSEventSource.INTERNAL_TERMINAL), null);

                Assert.IsTrue(received.TryTake(out evt, 5000));
                Assert.AreEqual(21, evt.UserID);
                Assert.AreEqual(4, evt.TACode);
                Assert.AreEqual(Subsystem, evt.SubsystemID);
                // The acknowledgement reaches the terminal after the event is taken here, so it is
                // polled for up to 5 seconds as well.
                for (int i = 0; i < 50 && _terminal.OnlineAcks.Count == 0; i++)
                    Thread.Sleep(100);
                Assert.AreEqual(1, _terminal.OnlineAcks.Count, "event acknowledged");
            }
            finally
            {
                // Monitoring is disabled and stopped even when an assertion fails, so no link is
                // left open after the test.
                subsystem.DisableOnlineMonitoring();
                subsystem.StopOnlineMonitoring(Address, Subsystem, "127.0.0.1", _terminal.Port);
            }
        }

        [Test]
        public void StoppingOneControllersMonitoringKeepsTheOthersEvents()
        {
            var subsystem = Subsystem_(_terminal.Port);
            var received = new BlockingCollection<RACSEvent>();
            subsystem.EnableOnlineMonitoring();
            subsystem.DoOnlineMonitoring(Address, Subsystem, "127.0.0.1", _terminal.Port, received.Add, "Terminal");
            // A second controller, not reached, whose monitoring is stopped.
            subsystem.DoOnlineMonitoring(Address + 1, Subsystem, "127.0.0.2", _terminal.Port, received.Add, "Other");
            try
            {
                RACSEvent evt;
                Assert.IsTrue(received.TryTake(out evt, 5000));
                Assert.AreEqual((int)RacsEventCode.SFT_RaySemCommOk, evt.EventCode);
                for (int i = 0; i < 50 && _terminal.MonitoringLinks == 0; i++)
                    Thread.Sleep(100);
                // Stopping the unreachable second controller must not stop delivery from the first
                // into the same collection.
                subsystem.StopOnlineMonitoring(Address + 1, Subsystem, "127.0.0.2", _terminal.Port);

                _terminal.PushOnlineEvent(Event(21, 4, RACSEventSource.INTERNAL_TERMINAL), null);

                Assert.IsTrue(received.TryTake(out evt, 5000));
                Assert.AreEqual(21, evt.UserID);
            }
            finally
            {
                subsystem.DisableOnlineMonitoring();
                subsystem.StopOnlineMonitoring(Address, Subsystem, "127.0.0.1", _terminal.Port);
            }
        }

        [Test]
        public void ArchivedEventFileIsReadBack()
        {
            // As 004's DumpToText writes the archive: one ToString or ToStringWithPicture line per
            // event; a "Subsystem=" header line is skipped.
            var events = new List<RACSEvent>
            {
                new RACSEvent(new DateTime(2026, 1, 2, 7, 0, 0), 0, RACSEventSource.EXTERNAL_TERMINAL, 9, 31, 1, 6,
                    new PictureDescriptor(Path.GetTempFileName(), new byte[] { 1, 2, 3 })),
                Event(32, 7, RACSEventSource.INTERNAL_TERMINAL),
            };
            // Two archives of the same events: ToString lines under a Subsystem=3 header, and
            // ToStringWithPicture lines with no header.
            string plain = Path.GetTempFileName(), withPictures = Path.GetTempFileName();
            File.WriteAllLines(plain, new[] { "Subsystem=3" }.Concat(events.Select(e => e.ToString())));
            File.WriteAllLines(withPictures, events.Select(e => e.ToStringWithPicture(e)));

            foreach (string file in new[] { plain, withPictures })
            {
                List<RACSEvent> read = RACS4Subsystem.GetRACSEventsFromFilename(Subsystem, file);
                // Both files must give back the same ToString text, and every read event takes the
                // Subsystem passed to the reader.
                Assert.AreEqual(events.Select(e => e.ToString()), read.Select(e => e.ToString()));
                Assert.IsTrue(read.All(e => e.SubsystemID == Subsystem));
            }
            // Only the picture archive returns the bytes; the second event, made without a
            // picture, reads back with none.
            List<RACSEvent> pictures = RACS4Subsystem.GetRACSEventsFromFilename(Subsystem, withPictures);
            Assert.AreEqual(new byte[] { 1, 2, 3 }, pictures[0].Picture.Picture);
            Assert.IsNull(pictures[1].Picture);
        }

        [Test]
        public void TerminalThatDoesNotAnswerGivesNoResponse()
        {
            // Binding port 0 and then stopping the listener yields a local port that nothing
            // listens on when the subsystem connects.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var subsystem = Subsystem_(port);
            int finished = 0;
            // The handler keeps the result reported when sending ends, so NoResponse must be both
            // returned and reported.
            subsystem.OnConfigurationSendingFinished += (t, result, controller, expected) => finished = result;

            Assert.AreEqual((int)EGTPResults.NoResponse, subsystem.QuickUserUpdate(13, 0x12345));
            Assert.AreEqual((int)EGTPResults.NoResponse, finished);
        }
    }
}
