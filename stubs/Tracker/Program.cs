// Stand-in for a satellite-tracking program (none runs here): a DDE server that speaks the protocol
// of stubs/NDde on the loopback port that NDDE_PORT gives (47100 by default).
// Usage: mono Tracker.exe <service> <topic> <item>, e.g. mono Tracker.exe Orbitron Tracking TrackingData
// It accepts conversations for exactly those names (regardless of case) and refuses others. Each line
// read from standard input goes to every advising client as one advise; the end of the input ends
// every conversation and the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tracker
{
    static class Program
    {
        static readonly Dictionary<TcpClient, StreamWriter> _clients = new Dictionary<TcpClient, StreamWriter>();

        static string _service;
        static string _topic;
        static string _item;

        static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Tracker <service> <topic> <item>");
                return 2;
            }
            _service = args[0];
            _topic = args[1];
            _item = args[2];

            string port = Environment.GetEnvironmentVariable("NDDE_PORT");
            TcpListener listener = new TcpListener(IPAddress.Loopback, string.IsNullOrEmpty(port) ? 47100 : int.Parse(port));
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();
            Console.WriteLine("Serving {0}|{1}!{2} on port {3}; each line typed is one advise.", _service, _topic, _item, ((IPEndPoint)listener.LocalEndpoint).Port);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lock (_clients)
                {
                    foreach (StreamWriter writer in _clients.Values)
                    {
                        try
                        {
                            writer.WriteLine(line);
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }

            listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients.Keys)
                    client.Close();
            }
            return 0;
        }

        static void Accept(TcpListener listener)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener has stopped.
            }
        }

        /// <summary>
        /// Answers the conversation's requests, then waits until the client leaves.
        /// </summary>
        static void Serve(TcpClient client)
        {
            try
            {
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                StreamWriter writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
                bool conversation = Accepted(reader, "CONNECT\t" + _service + "\t" + _topic);
                writer.WriteLine(conversation ? "OK" : "NO");
                if (!conversation)
                    return;
                bool advised = Accepted(reader, "ADVISE\t" + _item);
                lock (_clients)
                {
                    // Registered before the answer, so that no line typed after it is missed.
                    if (advised)
                        _clients.Add(client, writer);
                    writer.WriteLine(advised ? "OK" : "NO");
                }
                if (!advised)
                    return;
                Console.WriteLine("A client is advised.");
                while (reader.ReadLine() != null)
                {
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (_clients)
                {
                    if (_clients.Remove(client))
                        Console.WriteLine("A client has left.");
                }
                client.Close();
            }
        }

        static bool Accepted(StreamReader reader, string expected)
        {
            string request = reader.ReadLine();
            if (string.Equals(request, expected, StringComparison.OrdinalIgnoreCase))
                return true;
            Console.WriteLine("Refused: {0}", request);
            return false;
        }
    }
}
