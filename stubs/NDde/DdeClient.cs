// Stand-in for the NDde library (Windows DDE does not exist here): only the members that the plug-in
// uses. A conversation runs over a loopback TCP connection to a server on this machine, such as
// stubs/Tracker, on the port that the NDDE_PORT environment variable gives (47100 by default).
//
// Each side sends lines. The client sends "CONNECT\t<service>\t<topic>", then "ADVISE\t<item>", and
// the server answers each with "OK" or "NO" (names match regardless of case). After that, each line
// that the server sends is one advise; the server ends the conversation by closing the connection.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace NDde.Client
{
    public class DdeClient
    {
        readonly string _service;
        readonly string _topic;
        readonly object _sync = new object();

        TcpClient _tcp;
        StreamReader _reader;
        StreamWriter _writer;
        bool _isConnected;

        public event EventHandler<DdeAdviseEventArgs> Advise;

        public event EventHandler<DdeDisconnectedEventArgs> Disconnected;

        public DdeClient(string service, string topic)
        {
            _service = service;
            _topic = topic;
        }

        public bool IsConnected
        {
            get { lock (_sync) return _isConnected; }
        }

        static int Port
        {
            get
            {
                string port = Environment.GetEnvironmentVariable("NDDE_PORT");
                return string.IsNullOrEmpty(port) ? 47100 : int.Parse(port);
            }
        }

        public void Connect()
        {
            _tcp = new TcpClient();
            try
            {
                _tcp.Connect(IPAddress.Loopback, Port);
                _reader = new StreamReader(_tcp.GetStream(), Encoding.UTF8);
                _writer = new StreamWriter(_tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                Request("CONNECT\t" + _service + "\t" + _topic, "the conversation " + _service + "|" + _topic);
            }
            catch
            {
                _tcp.Close();
                throw;
            }
            lock (_sync) _isConnected = true;
        }

        public void StartAdvise(string item, int format, bool hot, int timeout)
        {
            _tcp.ReceiveTimeout = timeout;
            Request("ADVISE\t" + item, "the item " + item);
            _tcp.ReceiveTimeout = 0;
            new Thread(ReadAdvises) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Closes the link at once; the reader thread ends by itself.
        /// </summary>
        public void Disconnect()
        {
            if (End())
                OnDisconnected(false);
        }

        void Request(string line, string what)
        {
            _writer.WriteLine(line);
            if (_reader.ReadLine() != "OK")
                throw new InvalidOperationException("The server refused " + what + ".");
        }

        void ReadAdvises()
        {
            try
            {
                string line;
                while ((line = _reader.ReadLine()) != null)
                {
                    EventHandler<DdeAdviseEventArgs> advise = Advise;
                    if (advise != null)
                        advise(this, new DdeAdviseEventArgs(line));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            if (End())
                OnDisconnected(true);
        }

        /// <summary>
        /// True for the one caller that ends a live conversation.
        /// </summary>
        bool End()
        {
            lock (_sync)
            {
                if (!_isConnected)
                    return false;
                _isConnected = false;
            }
            _tcp.Close();
            return true;
        }

        void OnDisconnected(bool isServerInitiated)
        {
            EventHandler<DdeDisconnectedEventArgs> disconnected = Disconnected;
            if (disconnected != null)
                disconnected(this, new DdeDisconnectedEventArgs(isServerInitiated));
        }
    }

    public class DdeAdviseEventArgs : EventArgs
    {
        public DdeAdviseEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class DdeDisconnectedEventArgs : EventArgs
    {
        public DdeDisconnectedEventArgs(bool isServerInitiated)
        {
            IsServerInitiated = isServerInitiated;
        }

        public bool IsServerInitiated { get; private set; }
    }
}
