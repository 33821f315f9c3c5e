// Stand-in for the SDR receiver program that loads the plug-in (not available here); it does the
// host's part and no more. The Play check box gives IsPlaying, a label shows Frequency after each
// set, and the plug-in's panel is shown under its DisplayName.
using System;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp.DDETracker;

namespace Host
{
    class MainForm : Form, ISharpControl
    {
        readonly ISharpPlugin _plugin = new RemoteControlPlugin();
        readonly CheckBox _playChk = new CheckBox();
        readonly Label _frequencyLbl = new Label();

        long _frequency;

        public MainForm()
        {
            _plugin.Initialize(this);
            if (_plugin.HasGui)
            {
                GroupBox pluginBox = new GroupBox();
                pluginBox.Text = _plugin.DisplayName;
                pluginBox.Dock = DockStyle.Fill;
                _plugin.GuiControl.Dock = DockStyle.Fill;
                pluginBox.Controls.Add(_plugin.GuiControl);
                this.Controls.Add(pluginBox);
            }

            _frequencyLbl.Dock = DockStyle.Top;
            _frequencyLbl.Text = "0 Hz";
            _playChk.Dock = DockStyle.Top;
            _playChk.Text = "Play";
            this.Controls.Add(_frequencyLbl);
            this.Controls.Add(_playChk);
            this.ClientSize = new System.Drawing.Size(240, 240);
            this.Text = "Host";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        }

        public bool IsPlaying
        {
            get { return _playChk.Checked; }
        }

        public long Frequency
        {
            get { return _frequency; }
            set
            {
                _frequency = value;
                _frequencyLbl.Text = string.Format("{0} Hz", value);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            _plugin.Close();
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
