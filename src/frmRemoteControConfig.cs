/*
 * Settings dialog for the DDE application name, topic and item that the panel reads when it
 * connects. Each radio button fills the three boxes with a preset set of names. The boxes can
 * still be edited by hand afterwards. While the dialog is visible, a one-second timer disables
 * every input whenever the panel reports a connection. Closing the dialog only hides it, so the
 * same instance and its values last for the panel's lifetime.
 */
using System;
using System.Windows.Forms;

namespace SDRSharp.DDETracker
{
    public partial class frmRemoteControConfig : Form
    {
        readonly pnlRemoteControl _owner;

        public string ApplicationName { get { return appNameTb.Text; } }

        public string LinkTopic { get { return topicTb.Text; } }

        public string LinkItem { get { return itemTb.Text; } }

        public frmRemoteControConfig(pnlRemoteControl owner)
        {
            InitializeComponent();
            this._owner = owner;
        }

        private void DdeTrackingConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true; // never close the dialog box, only hide.
            this.Hide();
        }

        private void DdeTrackingConfigForm_VisibleChanged(object sender, EventArgs e)
        {
            refreshTimer.Enabled = this.Visible; // only update when necessary
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Reads the panel's state on every tick rather than being notified. A connection
            // change can therefore take up to one timer interval to show. The inputs are locked
            // because changing them would not affect an open connection.
            itemTb.Enabled = !_owner.IsConnected;
            topicTb.Enabled = !_owner.IsConnected;
            appNameTb.Enabled = !_owner.IsConnected;
            wxTrackRadioBtn.Enabled = !_owner.IsConnected;
            orbitronRadioBtn.Enabled = !_owner.IsConnected;
            satPc32RadioBtn.Enabled = !_owner.IsConnected;
            SETINetBtn.Enabled = !_owner.IsConnected;
        }

        /// <summary>
        /// Fires for both the button being unchecked and the one being checked. Both calls read
        /// whichever button is checked now, so they write the same values. If none is checked, the
        /// boxes keep their text.
        /// </summary>
        private void RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (wxTrackRadioBtn.Checked)
            {
                appNameTb.Text = "WxTrack";
                itemTb.Text = "Tracking";
                topicTb.Text = "Tracking";
            }

            else if (orbitronRadioBtn.Checked)
            {
                appNameTb.Text = "Orbitron";
                topicTb.Text = "Tracking";
                itemTb.Text = "TrackingData";

            }

            else if (satPc32RadioBtn.Checked)
            {
                appNameTb.Text = "SatPC32";
                topicTb.Text = "SatPcDdeConv";
                itemTb.Text = "SatPcDdeItem";

            }

            else if (SETINetBtn.Checked)
            {
                appNameTb.Text = "ControlPanel";
                topicTb.Text = "ReceiverConv";
                itemTb.Text = "FrequencyItem";

            }

            
        }

        private void SETINetbtn_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void frmRemoteControConfig_Load(object sender, EventArgs e)
        {

        }
    }
}
