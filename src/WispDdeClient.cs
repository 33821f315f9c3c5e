/*
 * Connects to a DDE server by application and topic, and subscribes to one item. It turns each
 * text update into an AdviseArrivedEventArgs. Connect must run before any updates arrive.
 * Disconnect closes the conversation. Parsed updates reach subscribers through AdviseArrivedEvent.
 * ServerDisconnectEvent reports only disconnections started by the server. The panel subscribes to
 * both events and marshals them onto its UI thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NDde.Client;

namespace SDRSharp.DDETracker
{
    public delegate void AdviseArrivedDelegate(object sender, AdviseArrivedEventArgs args);

    public delegate void ServerDisconnectDelegate(object sender);

    public class WispDdeClient
    {
        string _applicationName;
        string _linkTopic;
        string _linkItem;

        readonly DdeClient _client;

        /// <summary>
        /// Occurs when the server advises the link client about changing data in a conversation.
        /// </summary>
        public event AdviseArrivedDelegate AdviseArrivedEvent;

        /// <summary>
        /// Occurs when the server has been disconnected from client.
        /// </summary>
        public event ServerDisconnectDelegate ServerDisconnectEvent;

        public string ApplicationName { get { return _applicationName; } }

        public string LinkTopic { get { return _linkTopic; } }

        public string LinkItem { get { return _linkItem; } }


        public bool IsConnected { get { return _client.IsConnected; } }

        /// <summary>
        /// Initializes a new instance of the WispDdeClient class.
        /// </summary>
        /// <param name="appName">application</param>
        /// <param name="topic">topic</param>
        /// <param name="item">item</param>
        public WispDdeClient(string appName, string topic, string item)
        {
            _applicationName = appName;
            _linkTopic = topic;
            _linkItem = item;

            // The item is not part of the conversation. It is used only when the advise loop
            // starts in Connect.
            _client = new DdeClient(_applicationName, _linkTopic);
            _client.Advise += new EventHandler<DdeAdviseEventArgs>(client_Advise);
            _client.Disconnected += new EventHandler<DdeDisconnectedEventArgs>(client_Disconnected);
        }

        public void Connect()
        {

            // A second call while connected does nothing. Failures from the DDE library come back
            // as exceptions, which the panel's connect handler catches.
            if (!_client.IsConnected)
            {
                _client.Connect();
                // Starts a hot advise loop, so each change notice carries its data, with a 60000
                // ms timeout.
                _client.StartAdvise(_linkItem, 1, true, 60000);
            }

        }

        public void Disconnect()
        {
            if (_client.IsConnected)
            {
                _client.Disconnect();
            }
        }

        /// <summary>
        /// Example: "SNISS AZ123.4 EL45.6 DN145800000.000" splits into four tokens. The result is
        /// Name "ISS", Azimuth 123.4, Elevation 45.6 and DownLinkFrequency 145800000.
        /// </summary>
        void client_Advise(object sender, DdeAdviseEventArgs args)
        {
            // ex: SNN 2200      AZ ???.?      EL ??.?      DN 1266346200.000 

            if (string.IsNullOrEmpty(args.Text)) return;

            AdviseArrivedEventArgs evt = new AdviseArrivedEventArgs();
            try
            {
                string[] items = args.Text.Split(' ');
                // Text with fewer than four space-separated tokens raises no event.
                if (items.Length < 4)
                    return;

                int cnt = 0;

                foreach (string str in items)
                {
                    // Tokens shorter than three characters carry no value after their two-letter
                    // prefix, so they are skipped. Tokens with any other prefix are ignored as
                    // well.
                    if (str.Length < 3)
                        continue;

                    string identifer = str.Substring(0, 2);

                    switch (identifer.ToUpper())
                    {
                        case "SN":
                            evt.Name = str.Remove(0, 2);
                            cnt++;
                            break;
                        case "AZ":
                            // The tracker writes a dot as the decimal separator, whatever the culture.
                            evt.Azimuth = Convert.ToSingle(str.Remove(0, 2), CultureInfo.InvariantCulture);
                            cnt++;
                            break;
                        case "EL":
                            evt.Elevation = Convert.ToSingle(str.Remove(0, 2), CultureInfo.InvariantCulture);
                            cnt++;
                            break;
                        case "DN":
                            // A decimal part, as in the example above, is rounded to whole hertz.
                            evt.DownLinkFrequency = Convert.ToInt64(Convert.ToDecimal(str.Remove(0, 2), CultureInfo.InvariantCulture));
                            cnt++;
                            break;
                    }

                    // Stops after four recognised tokens, so anything after them is not read. A
                    // field whose token never appears keeps its default, null or 0.
                    if (cnt == 4)
                        break;
                }

                evt.RawData = args.Text;

                if (AdviseArrivedEvent != null)
                    AdviseArrivedEvent(this, evt);

            }
            catch (Exception ex)
            {
                // A token that fails to convert drops the whole update: no event is raised for it.
                Console.WriteLine("Exception {0}", ex.Message);
            }
        }

        void client_Disconnected(object sender, DdeDisconnectedEventArgs e)
        {
            // A local Disconnect does not raise ServerDisconnectEvent. This keeps the panel from
            // running its own Disconnect again.
            if (e.IsServerInitiated)
            {
                if (ServerDisconnectEvent != null)
                    ServerDisconnectEvent(this);
            }
        }

    }
}
