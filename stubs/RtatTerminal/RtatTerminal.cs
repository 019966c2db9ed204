// Stand-in for an RTAT network time-and-attendance terminal ("RcpPoint"), the device the
// SDK's EGTPProxy talks to. It listens on 127.0.0.1 only, in the framing and AES encryption of
// the SDK's AsyncClient (MessageFraming, key = the UTF-8 communication password), and answers
// what EGTPProxy sends: event counts and downloads with their acknowledgements, configuration
// updates (kept), online monitoring with pushed events and ping. It holds the events its caller
// gives it. Told its address, it answers the SDK's "whois" search (UDP broadcast, port 54487).
// Run: RtatTerminal PORT PASSWORD [EVENTFILE [ADDRESS]] (event lines as RACSEvent writes them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Dratara.Infrastructure.Communication.RcppComm;
using RACSControllersSDK;

namespace RtatTerminal
{
    public class Terminal : IDisposable
    {
        class StoredEvent
        {
            public int Id;
            public RACSEvent Event;
            public byte[] Picture;
        }

        class Link
        {
            public TcpClient Client;
            public bool Monitoring;
        }

        readonly TcpListener _listener;
        UdpClient _search;
        readonly EncryptionConfiguration _encryption;
        readonly object _lock = new object();
        readonly List<StoredEvent> _events = new List<StoredEvent>();
        readonly List<Link> _links = new List<Link>();
        int _nextId = 1;

        /// <summary>The texts received with UpdateConfigDefinition, in order.</summary>
        public List<string> Configurations { get; private set; }

        /// <summary>The "type/id" acknowledgements of pushed online events.</summary>
        public List<string> OnlineAcks { get; private set; }

        /// <summary>When set, the terminal reads its commands but answers none (searches still are).</summary>
        public bool Silent { get; set; }

        public Terminal(int port, string password)
        {
            Configurations = new List<string>();
            OnlineAcks = new List<string>();
            _encryption = password == null ? null : new EncryptionConfiguration { Enabled = true, Key = Encoding.UTF8.GetBytes(password) };
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public int StoredEvents { get { lock (_lock) return _events.Count; } }

        public int MonitoringLinks { get { lock (_lock) return _links.Count(l => l.Monitoring); } }

        /// <summary>Stores an event until a download acknowledges it.</summary>
        public void AddEvent(RACSEvent evt, byte[] picture)
        {
            lock (_lock)
                _events.Add(new StoredEvent { Id = _nextId++, Event = evt, Picture = picture });
        }

        /// <summary>Sends the event to every link that started online monitoring.</summary>
        public void PushOnlineEvent(RACSEvent evt, byte[] picture)
        {
            List<Link> links;
            int id;
            lock (_lock)
            {
                links = _links.Where(l => l.Monitoring).ToList();
                id = _nextId++;
            }
            byte[] message = EventMessage("OnlineEvent=", new StoredEvent { Id = id, Event = evt, Picture = picture });
            foreach (Link link in links)
                Send(link, message);
        }

        /// <summary>
        /// Answers each "whois" as terminal number <paramref name="address"/> at this TCP endpoint,
        /// naming the sender's address as its host (hip), as EGTPProxy.FindAllControllers reads it.
        /// </summary>
        public void AnswerSearches(int address)
        {
            _search = new UdpClient();
            _search.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _search.Client.Bind(new IPEndPoint(IPAddress.Any, 54487));
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        if (Encoding.UTF8.GetString(_search.Receive(ref from)) != "whois")
                            continue;
                        byte[] answer = Encoding.UTF8.GetBytes(string.Format("I am RcpPoint at 127.0.0.1:{0} prot 1;hip={1};id={2}", Port, from.Address, address));
                        _search.Send(answer, answer.Length, from);
                    }
                }
                catch (Exception)
                {
                    // Dispose closed the socket.
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
            if (_search != null)
                _search.Close();
            lock (_lock)
                foreach (Link link in _links)
                    link.Client.Close();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var link = new Link { Client = _listener.AcceptTcpClient() };
                    lock (_lock)
                        _links.Add(link);
                    new Thread(() => Serve(link)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        void Serve(Link link)
        {
            try
            {
                byte[] data;
                while ((data = MessageFraming.ReadMessage(link.Client.GetStream(), _encryption)) != null)
                {
                    if (!Silent)
                        Answer(link, Encoding.UTF8.GetString(data));
                }
            }
            catch (Exception)
            {
            }
            link.Client.Close();
            lock (_lock)
                _links.Remove(link);
        }

        void Answer(Link link, string command)
        {
            if (command.StartsWith("UpdateConfigDefinition;"))
            {
                lock (_lock)
                    Configurations.Add(command.Substring("UpdateConfigDefinition;".Length));
                Send(link, "UpdateConfigDefinitionPassed");
            }
            else if (command.StartsWith("GetNoOfEvents"))
            {
                lock (_lock)
                    Send(link, "NoOfEvents=" + Matching(command.Substring("GetNoOfEvents".Length)).Count());
            }
            else if (command.StartsWith("GetNextEvent"))
            {
                string range = command.Substring("GetNextEvent".Length);
                int ack = range.IndexOf("_ACK=");
                StoredEvent next;
                lock (_lock)
                {
                    if (ack >= 0)
                    {
                        int id = int.Parse(range.Substring(ack + 5).Split('/')[1]);
                        _events.RemoveAll(e => e.Id == id);
                        range = range.Substring(0, ack);
                    }
                    next = Matching(range).FirstOrDefault();
                }
                if (next == null)
                    Send(link, "NoMoreEvents");
                else
                    Send(link, EventMessage("Event=", next));
            }
            else if (command == "StartOnlineMonitoring" || command == "StopOnlineMonitoring")
            {
                lock (_lock)
                    link.Monitoring = command == "StartOnlineMonitoring";
            }
            else if (command.StartsWith("ACK="))
            {
                lock (_lock)
                    OnlineAcks.Add(command.Substring(4));
            }
            else if (command == "ping")
            {
                Send(link, "pong");
            }
        }

        /// <summary>
        /// The stored events in the range "From{date}To{date}" (dates as the PC writes them), or
        /// all of them for an empty range.
        /// </summary>
        IEnumerable<StoredEvent> Matching(string range)
        {
            if (!range.StartsWith("From"))
                return _events;
            int to = range.IndexOf("To");
            DateTime from = DateTime.Parse(range.Substring(4, to - 4));
            DateTime until = DateTime.Parse(range.Substring(to + 2));
            return _events.Where(e => e.Event.EventDate >= from && e.Event.EventDate <= until);
        }

        /// <summary>
        /// prefix, the length of the event text (one byte), "TYPE=1;ID=id;" and the event line,
        /// then the picture bytes.
        /// </summary>
        static byte[] EventMessage(string prefix, StoredEvent stored)
        {
            byte[] text = Encoding.ASCII.GetBytes(string.Format("TYPE=1;ID={0};{1}", stored.Id, stored.Event));
            var message = new MemoryStream();
            message.Write(Encoding.ASCII.GetBytes(prefix), 0, prefix.Length);
            message.WriteByte((byte)text.Length);
            message.Write(text, 0, text.Length);
            if (stored.Picture != null)
                message.Write(stored.Picture, 0, stored.Picture.Length);
            return message.ToArray();
        }

        void Send(Link link, string message)
        {
            Send(link, Encoding.UTF8.GetBytes(message));
        }

        void Send(Link link, byte[] message)
        {
            try
            {
                lock (link)
                    MessageFraming.WriteMessage(link.Client.GetStream(), message, _encryption);
            }
            catch (Exception)
            {
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RtatTerminal PORT PASSWORD [EVENTFILE [ADDRESS]]");
                return 2;
            }
            using (var terminal = new Terminal(int.Parse(args[0]), args[1]))
            {
                if (args.Length > 2)
                    foreach (RACSEvent evt in RACS4Subsystem.GetRACSEventsFromFilename(args[2]))
                        terminal.AddEvent(evt, evt.Picture == null ? null : evt.Picture.Picture);
                if (args.Length > 3)
                    terminal.AnswerSearches(int.Parse(args[3]));
                Console.WriteLine("RTAT terminal on 127.0.0.1:{0}, {1} events; Enter stops it.", terminal.Port, terminal.StoredEvents);
                Console.ReadLine();
                foreach (string configuration in terminal.Configurations)
                    Console.WriteLine("Configuration received:\n{0}", configuration);
            }
            return 0;
        }
    }
}
