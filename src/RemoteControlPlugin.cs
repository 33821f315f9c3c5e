using System.ComponentModel;
using System.Windows.Forms;
using SDRSharp.Common;
using SDRSharp;

namespace SDRSharp.DDETracker
{
    public class RemoteControlPlugin : ISharpPlugin
    {
        /// <summary>
        /// Shown as the panel title in the host.
        /// </summary>
        const string _displayName = "RemoteControl Client"; // this is the name of the plugin that appears on the SDR Sharp Panel screen

        pnlRemoteControl _gui;

        public bool HasGui
        {
            get { return true; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public UserControl GuiControl
        {
            get { return _gui; }
        }

        public void Initialize(ISharpControl control)
        {
            // GuiControl stays null until the host calls this.
            _gui = new pnlRemoteControl(control);
        }

        /// <summary>
        /// Holds no resources. Any open DDE link is not closed here.
        /// </summary>
        public void Close()
        {
           
        }

    }
}
