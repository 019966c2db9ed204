// Stand-in for the mail server the report wizard sends the reports through (Options: SMTP
// server, port, login): a small SMTP sink on 127.0.0.1. It answers HELO/EHLO, AUTH (any login is
// taken), MAIL, RCPT, DATA, RSET, NOOP and QUIT, and keeps each message it receives; as a
// program (SmtpSink PORT FOLDER) it also writes each message to FOLDER as an .eml file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    /// <summary>
    /// Runs one thread per connection and walks each SMTP session line by line. MAIL and RCPT fill
    /// a Message, and the end of DATA stores it in the shared list and raises Received on that
    /// connection's thread. Messages hands out a copy of the list taken under its lock.
    /// </summary>
    public class Message
    {
        public string From;
        public List<string> To = new List<string>();
        /// <summary>The message as sent after DATA, headers and body, without the final dot.</summary>
        public string Data;
    }

    public class Sink : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<Message> _messages = new List<Message>();

        public event Action<Message> Received;

        public Sink(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        public List<Message> Messages
        {
            get { lock (_messages) return new List<Message>(_messages); }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.WriteLine("220 localhost SMTP sink");
                Message message = new Message();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    switch (verb)
                    {
                        case "EHLO":
                            writer.WriteLine("250-localhost");
                            writer.WriteLine("250 AUTH LOGIN PLAIN");
                            break;
                        case "AUTH":
                            // Any login is taken. LOGIN asks for the user name (unless it came
                            // with the command) and the password; PLAIN for its one answer.
                            string[] parts = line.Split(' ');
                            bool login = parts.Length > 1 && parts[1].ToUpperInvariant() == "LOGIN";
                            if (login && parts.Length < 3) { writer.WriteLine("334 VXNlcm5hbWU6"); reader.ReadLine(); }
                            if (login) { writer.WriteLine("334 UGFzc3dvcmQ6"); reader.ReadLine(); }
                            else if (parts.Length < 3) { writer.WriteLine("334 "); reader.ReadLine(); }
                            writer.WriteLine("235 Authentication successful");
                            break;
                        case "MAIL":
                            message = new Message { From = Address(line) };
                            writer.WriteLine("250 OK");
                            break;
                        // Commands are taken in any order here. RCPT before MAIL, or DATA with no
                        // recipient, is answered as a success, whereas an RFC 5321 server rejects
                        // a bad sequence with 503.
                        case "RCPT":
                            message.To.Add(Address(line));
                            writer.WriteLine("250 OK");
                            break;
                        case "DATA":
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                            message.Data = data.ToString();
                            lock (_messages) _messages.Add(message);
                            if (Received != null) Received(message);
                            message = new Message();
                            writer.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            writer.WriteLine("221 Bye");
                            return;
                        case "HELO":
                        case "RSET":
                        case "NOOP":
                            if (verb == "RSET") message = new Message();
                            writer.WriteLine("250 OK");
                            break;
                        default:
                            writer.WriteLine("502 Command not implemented");
                            break;
                    }
                }
            }
        }

        private static string Address(string line)
        {
            int from = line.IndexOf('<'), to = line.IndexOf('>');
            return from >= 0 && to > from ? line.Substring(from + 1, to - from - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("SmtpSink PORT FOLDER");
                return;
            }
            using (var sink = new Sink(int.Parse(args[0])))
            {
                int count = 0;
                sink.Received += m => File.WriteAllText(Path.Combine(args[1], string.Format("{0:D4}.eml", Interlocked.Increment(ref count))), m.Data);
                Console.WriteLine("Listening on 127.0.0.1:{0}", sink.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
