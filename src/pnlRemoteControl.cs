/*
 * SDR# plugin panel that connects to a DDE tracking source and follows its updates. The Connect
 * button builds a WispDdeClient from the dialog's current settings and subscribes to its events.
 * Each update refreshes the labels and, while the radio is playing, retunes it to the downlink
 * frequency. A second click on the button, or a disconnection started by the server, clears the
 * client and resets the display. A non-null _ddeClient marks an open connection, and _isConnected
 * mirrors it for the dialog's timer.
 */
using System;
using System.Windows.Forms;
using SDRSharp.Common;

namespace SDRSharp.DDETracker
{
    public partial class pnlRemoteControl : UserControl
    {
        readonly ISharpControl _control;
        readonly frmRemoteControConfig _configForm;

        WispDdeClient _ddeClient;

        bool _isConnected;

        public bool IsConnected { get { return _isConnected; } }

        public pnlRemoteControl(ISharpControl control)
        {
            InitializeComponent();
            this._control = control;

           
            _configForm = new frmRemoteControConfig(this);
        }

        void TrackerAdviseArrived(object sender, AdviseArrivedEventArgs args)
        {
            // Invoke runs the update on the UI thread and blocks the calling thread until it
            // finishes.
            this.Invoke(new MethodInvoker(() =>
            {
                //change SDRSharp properties
                if (_control.IsPlaying)
                {
                    // Retunes only when the value differs from the current frequency, so repeated
                    // identical updates cause no retune.
                    if(args.DownLinkFrequency != _control.Frequency && args.DownLinkFrequency != 0)  // guard against occasional 0 frequency readings
                        _control.Frequency = args.DownLinkFrequency;
                }

                //change form
                nameValueLbl.Text = string.Format("{0}", args.Name);
                eleValueLbl.Text = string.Format("{0}°", args.Elevation);
                aziValueLbl.Text = string.Format("{0}°", args.Azimuth);
                // Shows the received frequency even when it was not applied, for example while the
                // radio is stopped.
                frequencyValueLbl.Text = string.Format("{0} Hz", args.DownLinkFrequency);
            }
        ));
        }

        void TrackerDisconnectHandler(object sender)
        {
            // ensure thread safety - ie cross thread issues
            this.Invoke(new MethodInvoker(() => { Disconnect(); }));
        }

        private void optionsBtn_Click(object sender, EventArgs e)
        {
            _configForm.Show();
        }

        private void connectBtn_Click(object sender, EventArgs e)
        {
            if (_ddeClient == null)
            {
                // The three settings are read only here, so later edits in the dialog apply at the
                // next connect.
                _ddeClient = new WispDdeClient(_configForm.ApplicationName, _configForm.LinkTopic, _configForm.LinkItem);
                try
                {
                    _ddeClient.Connect();
                    // Handlers are attached only after Connect succeeds. If it throws, this client
                    // is discarded without subscriptions.
                    _ddeClient.AdviseArrivedEvent += TrackerAdviseArrived;
                    _ddeClient.ServerDisconnectEvent += TrackerDisconnectHandler;
                    _isConnected = true;
                    connectBtn.Text = "Disconnect";
                    optionBtn.Enabled = false;
                }
                catch
                {
                    MessageBox.Show("Unable to connect to DDE source", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clearing the field lets the next click try again with a new client.
                    _ddeClient = null;
                    _isConnected = false;
                    optionBtn.Enabled = true;
                }
            }
            else
            {
                Disconnect();
            }
        }

        /// <summary>
        /// Shared by the button and the server-disconnect path. It works whether or not a client
        /// exists, and always restores the labels to their starting values.
        /// </summary>
        private void Disconnect()
        {
            if (_ddeClient != null)
            {
                _ddeClient.Disconnect();
                // The next Connect click then builds a new client from the dialog's current
                // settings.
                _ddeClient = null;
            }

            _isConnected = false;
            connectBtn.Text = "Connect";
            optionBtn.Enabled = true;
            eleValueLbl.Text = "0°";
            aziValueLbl.Text = "0°";
            nameValueLbl.Text = "None";
            frequencyValueLbl.Text = "0 Hz";

        }
    }
}
