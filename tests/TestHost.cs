using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using SDRSharp.Common;
using Xunit;

namespace SDRSharp.DDETracker.Tests
{
    /// <summary>
    /// The host's side in the tests: a receiver control, the plug-in's panel on a shown form, and
    /// the panel's own controls found by name.
    /// </summary>
    sealed class TestHost : Form, ISharpControl
    {
        public TestHost(bool isPlaying)
        {
            IsPlaying = isPlaying;
            Plugin = new RemoteControlPlugin();
            Plugin.Initialize(this);
            Controls.Add(Plugin.GuiControl);
            Show();
        }

        public ISharpPlugin Plugin { get; private set; }

        public bool IsPlaying { get; set; }

        public long Frequency { get; set; }

        public T Find<T>(string name) where T : Control
        {
            return (T)Controls.Find(name, true)[0];
        }

        public void ClickButton(string buttonName)
        {
            Find<Button>(buttonName).PerformClick();
        }

        /// <summary>
        /// Closes a link that a failed test left up, so that its end finds no disposed panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Find<Button>("connectBtn").Text == "Disconnect")
                ClickButton("connectBtn");
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the panel's messages, which the link's Invoke calls wait for, until done holds.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }

    /// <summary>
    /// A tracking stand-in process (stubs/Tracker), fed on its standard input.
    /// </summary>
    sealed class TrackerProcess : IDisposable
    {
        readonly Process _process;

        public TrackerProcess(string service, string topic, string item)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", "Tracker.exe", service, topic, item));
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            _process = Process.Start(start);
            // The first line tells that it listens.
            _process.StandardOutput.ReadLine();
        }

        public void Send(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        public void EndInput()
        {
            _process.StandardInput.Close();
            Assert.True(_process.WaitForExit(10000));
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.Dispose();
        }
    }
}
