// Stand-in for the host's plug-in interfaces (the SDR receiver program is not available here):
// only the members that the plug-in uses.
using System.Windows.Forms;

namespace SDRSharp.Common
{
    public interface ISharpPlugin
    {
        bool HasGui { get; }

        string DisplayName { get; }

        UserControl GuiControl { get; }

        void Initialize(ISharpControl control);

        void Close();
    }

    public interface ISharpControl
    {
        bool IsPlaying { get; }

        long Frequency { get; set; }
    }
}
