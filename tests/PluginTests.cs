using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SDRSharp.DDETracker.Tests
{
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test; the tracker
        /// process inherits this environment, so both sides meet on the same port.
        /// </summary>
        public PluginTests()
        {
            // Keeps the tests off a tracking stand-in that runs by hand on the default port.
            Environment.SetEnvironmentVariable("NDDE_PORT", "47199");
        }

        public void Dispose()
        {
            // Dispose runs after each test, even a failed one, so threads started by later tests
            // use the system culture again.
            CultureInfo.DefaultThreadCurrentCulture = null;
        }

        [Fact]
        public void InitializeGivesTheHostThePanelUnderItsDisplayName()
        {
            using (TestHost host = new TestHost(false))
            {
                Assert.True(host.Plugin.HasGui);
                Assert.Equal("RemoteControl Client", host.Plugin.DisplayName);
                Assert.IsType<pnlRemoteControl>(host.Plugin.GuiControl);
                Assert.True(host.Plugin.GuiControl.Visible);
            }
        }

        [Fact]
        public void UpdatesFollowTheLinesAndRetuneAPlayingReceiver()
        {
            // The tracker serves the names that the WxTrack preset puts in the boxes, which the
            // Connect click below must reach.
            using (TrackerProcess tracker = new TrackerProcess("WxTrack", "Tracking", "Tracking"))
            using (TestHost host = new TestHost(true))
            {
                host.ClickButton("connectBtn");
                Assert.Equal("Disconnect", host.Find<Button>("connectBtn").Text);
                Assert.False(host.Find<Button>("optionBtn").Enabled);

                // SN, AZ, EL and DN give name, azimuth, elevation and downlink in Hz: here ISS,
                // 123.4°, 45.6° and 145800000 Hz, and since the host plays, its Frequency follows.
                tracker.Send("SNISS AZ123.4 EL45.6 DN145800000");
                TestHost.PumpUntil(() => host.Find<Label>("nameValueLbl").Text == "ISS");
                Assert.Equal("145800000 Hz", host.Find<Label>("frequencyValueLbl").Text);
                Assert.Equal("123.4°", host.Find<Label>("aziValueLbl").Text);
                Assert.Equal("45.6°", host.Find<Label>("eleValueLbl").Text);
                Assert.Equal(145800000, host.Frequency);

                // With the receiver stopped, the panel still shows the new satellite, but
                // Frequency stays at 145800000.
                host.IsPlaying = false;
                tracker.Send("SNAO7 AZ10 EL20 DN29500000");
                TestHost.PumpUntil(() => host.Find<Label>("nameValueLbl").Text == "AO7");
                Assert.Equal(145800000, host.Frequency);

                host.IsPlaying = true;
                // A downlink of 0 does not retune even a playing receiver.
                tracker.Send("SNNOAA19 AZ11 EL21 DN0");
                TestHost.PumpUntil(() => host.Find<Label>("nameValueLbl").Text == "NOAA19");
                Assert.Equal(145800000, host.Frequency);
            }
        }

        [Fact]
        public void AdvisedLinesFollowTheParseRules()
        {
            using (TrackerProcess tracker = new TrackerProcess("Orbitron", "Tracking", "TrackingData"))
            {
                // Uses the link class directly, without the panel, so each parsed update can be
                // read from its event args.
                WispDdeClient client = new WispDdeClient("Orbitron", "Tracking", "TrackingData");
                BlockingCollection<AdviseArrivedEventArgs> updates = new BlockingCollection<AdviseArrivedEventArgs>();
                client.AdviseArrivedEvent += (sender, args) => updates.Add(args);
                // The link's thread takes this culture, whose decimal separator is a comma.
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
                client.Connect();
                Func<AdviseArrivedEventArgs> next = () =>
                {
                    AdviseArrivedEventArgs update;
                    // Waits up to 10 seconds; the collection hands args raised on the link's
                    // thread over to the test thread.
                    Assert.True(updates.TryTake(out update, 10000));
                    return update;
                };

                // Prefixes match regardless of case and in any order, 123.4 and 45.6 still parse
                // with a point under de-DE, and RawData keeps the line as sent.
                tracker.Send("el45.6 Dn145800000 aZ123.4 snISS");
                AdviseArrivedEventArgs first = next();
                Assert.Equal("ISS", first.Name);
                Assert.Equal(123.4f, first.Azimuth);
                Assert.Equal(45.6f, first.Elevation);
                Assert.Equal(145800000, first.DownLinkFrequency);
                Assert.Equal("el45.6 Dn145800000 aZ123.4 snISS", first.RawData);

                // An unknown field is ignored and a missing DN leaves the downlink at 0.
                tracker.Send("SNAO7 AZ10 EL20 XX1");
                AdviseArrivedEventArgs noDownlink = next();
                Assert.Equal("AO7", noDownlink.Name);
                Assert.Equal(0, noDownlink.DownLinkFrequency);

                // A downlink written with decimals still yields the whole number 1266346200.
                tracker.Send("SNISS AZ1 EL2 DN1266346200.000");
                Assert.Equal(1266346200, next().DownLinkFrequency);

                // This three-field line raises no update, since the next one taken is LAST; the
                // four-field AO7 line above did raise one.
                tracker.Send("SNISS AZ1 EL2");
                tracker.Send("SNLAST AZ1 EL2 DN3");
                Assert.Equal("LAST", next().Name);

                client.Disconnect();
            }
        }

        [Fact]
        public void ConnectThrowsWithoutAMatchingServer()
        {
            // With no tracker running, the TCP connect itself fails; inside the block, the tracker
            // answers NO to the wrong service, item or topic.
            Assert.ThrowsAny<Exception>(() => new WispDdeClient("Orbitron", "Tracking", "TrackingData").Connect());

            using (new TrackerProcess("Orbitron", "Tracking", "TrackingData"))
            {
                Assert.ThrowsAny<Exception>(() => new WispDdeClient("SatPC32", "Tracking", "TrackingData").Connect());
                Assert.ThrowsAny<Exception>(() => new WispDdeClient("Orbitron", "Tracking", "Other").Connect());
                Assert.ThrowsAny<Exception>(() => new WispDdeClient("Orbitron", "Other", "TrackingData").Connect());
            }
        }

        [Fact]
        public void DisconnectByTheTrackerOrTheUserResetsThePanel()
        {
            using (TestHost host = new TestHost(true))
            {
                // The panel's reset state: Connect offered, options enabled, and every value back
                // to None, 0 Hz or 0°.
                Action assertIdle = () =>
                {
                    Assert.Equal("Connect", host.Find<Button>("connectBtn").Text);
                    Assert.True(host.Find<Button>("optionBtn").Enabled);
                    Assert.Equal("None", host.Find<Label>("nameValueLbl").Text);
                    Assert.Equal("0 Hz", host.Find<Label>("frequencyValueLbl").Text);
                    Assert.Equal("0°", host.Find<Label>("aziValueLbl").Text);
                    Assert.Equal("0°", host.Find<Label>("eleValueLbl").Text);
                };
                using (TrackerProcess tracker = new TrackerProcess("WxTrack", "Tracking", "Tracking"))
                {
                    host.ClickButton("connectBtn");
                    tracker.Send("SNISS AZ1 EL2 DN3");
                    TestHost.PumpUntil(() => host.Find<Label>("nameValueLbl").Text == "ISS");
                    // Ending the tracker's input makes it close every connection, which the link's
                    // reader thread sees as a server-initiated disconnect; the panel resets
                    // through the UI thread, hence the pumping.
                    tracker.EndInput();
                    TestHost.PumpUntil(() => host.Find<Button>("connectBtn").Text == "Connect");
                    assertIdle();
                }
                using (TrackerProcess tracker = new TrackerProcess("WxTrack", "Tracking", "Tracking"))
                {
                    host.ClickButton("connectBtn");
                    tracker.Send("SNISS AZ1 EL2 DN3");
                    TestHost.PumpUntil(() => host.Find<Label>("nameValueLbl").Text == "ISS");
                    // A user's disconnect resets the panel at once, with no pumping.
                    host.ClickButton("connectBtn");
                    assertIdle();
                }
            }
        }

        [Fact]
        public void PresetsFillTheBoxesWhichLastAndLockWhileLinked()
        {
            // This tracker lets the Connect click below link once the name MyTracker is typed.
            using (new TrackerProcess("MyTracker", "Tracking", "Tracking"))
            using (TestHost host = new TestHost(false))
            {
                host.ClickButton("optionBtn");
                // The options form shows without blocking, so the test finds it among the open
                // forms and reads its controls by name.
                Form options = Application.OpenForms.OfType<frmRemoteControConfig>().Single(form => form.Visible);
                Func<string, Control> find = name => options.Controls.Find(name, true)[0];
                Func<string> boxes = () => string.Join("|", find("appNameTb").Text, find("topicTb").Text, find("itemTb").Text);
                string[] settings = { "wxTrackRadioBtn", "orbitronRadioBtn", "satPc32RadioBtn", "SETINetBtn", "appNameTb", "topicTb", "itemTb" };

                ((RadioButton)find("satPc32RadioBtn")).PerformClick();
                ((RadioButton)find("wxTrackRadioBtn")).PerformClick();
                // Picking SatPC32 first shows that WxTrack overwrites the boxes rather than
                // keeping another preset's names.
                Assert.Equal("WxTrack|Tracking|Tracking", boxes());
                ((RadioButton)find("SETINetBtn")).PerformClick();
                Assert.Equal("ControlPanel|ReceiverConv|FrequencyItem", boxes());
                ((RadioButton)find("wxTrackRadioBtn")).PerformClick();
                Assert.Equal("WxTrack|Tracking|Tracking", boxes());

                find("appNameTb").Text = "MyTracker";
                // Closing only hides the form: the same instance shows again and keeps the typed
                // name.
                options.Close();
                Assert.False(options.Visible);
                host.ClickButton("optionBtn");
                Assert.True(options.Visible);
                Assert.Equal("MyTracker|Tracking|Tracking", boxes());

                host.ClickButton("connectBtn");
                // Every preset and box is disabled while linked and enabled after Disconnect; both
                // changes are pumped, since they may arrive later.
                TestHost.PumpUntil(() => settings.All(name => !find(name).Enabled));
                host.ClickButton("connectBtn");
                TestHost.PumpUntil(() => settings.All(name => find(name).Enabled));
                options.Close();
            }
        }
    }
}
