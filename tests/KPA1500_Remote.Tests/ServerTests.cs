/*
 * Exercises the amplifier network server end to end over raw socket connections that speak the
 * double-colon protocol. In most tests a Harness hosts the program on h.ServerPort against its
 * amplifier endpoint h.Amp. The tests check that commands are held back until a valid login, that
 * reports are broadcast to every client, that a newly joined client gets the current state, and
 * that connection limits, time limits and restart after Stop work. They also check the power-off
 * on a client leaving, which a registry value controls.
 */
using System;
using System.Diagnostics;
using KPA1500_Remote;
using Microsoft.Win32;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class ServerTests
    {
        [Fact]
        public void LoginIsCheckedAndCommandsWaitForIt()
        {
            using (Harness h = new Harness())
            {
                h.Host();
                using (Line line = new Line(h.ServerPort))
                {
                    // This press is sent before any login. The negative wait further down would
                    // see ON change if it had been acted on.
                    line.Send("amp::button::PWR::1");
                    line.Send("server::login::nobody::admin");
                    // ReceiveLine is given a prefix, and the whole line it returns is compared,
                    // which pins the full message text.
                    Assert.Equal("server::login::invalid::Invalid username provided. Remote control will not be allowed.", line.ReceiveLine("server::login::invalid::Invalid username"));
                    line.Send("server::login::admin::wrong");
                    Assert.Equal("server::login::invalid::Invalid password provided. Remote control will not be allowed.", line.ReceiveLine("server::login::invalid::Invalid password"));
                    line.Send("amp::button::PWR::1");
                    // WaitFor returning false after 1000 ms is how absence is shown: ON stayed 0
                    // for the whole window.
                    Assert.False(Harness.WaitFor(() => h.Amp["ON"] != "0", 1000));

                    line.Send("server::login::admin::admin");
                    Assert.True(line.Receive("server::login::valid"));
                    line.Send("amp::button::PWR::1");
                    Assert.True(h.AmpHas("ON", "1"));
                }
            }
        }

        [Fact]
        public void ReportsReachEveryClientAndANewClientGetsTheWholeState()
        {
            using (Harness h = new Harness())
            {
                h.Host();
                using (Line first = new Line(h.ServerPort))
                using (Line second = new Line(h.ServerPort))
                {
                    Assert.True(first.Receive("amp::meter::Temp::025") && second.Receive("amp::meter::Temp::025"));
                    h.Set("^TM077;");
                    Assert.True(first.Receive("amp::meter::Temp::077") && second.Receive("amp::meter::Temp::077"));
                    using (Line third = new Line(h.ServerPort))
                        Assert.True(third.Receive("amp::button::MaxPower::1000W") && third.Receive("amp::meter::Temp::077"));
                }
            }
        }

        [Fact]
        public void MaxConnectionsTurnsTheNextAwayAndMaxConnectionTimeDropsAClient()
        {
            using (Harness h = new Harness())
            {
                // joined as MainForm.StartServer joins them
                RCF.Amplifier amp = new RCF.Amplifier(RCF.Amplifier.Drivers.amp_KPA1500, "", 0, 1000, true, "127.0.0.1", h.Amp.Port, "", "0", true);
                // The server is built by hand instead of through Host so that its limits can be
                // set before Start. The order is amp connected, limits set, amp attached, then
                // Start.
                Assert.True(amp.ConnectAndWait(5000));
                AmpServer server = new AmpServer();
                server.MaxConnections = 1;
                server.MaxConnectionTime = TimeSpan.FromSeconds(1);
                server.AttachAmp(amp);
                Assert.True(server.Start(h.ServerPort));
                try
                {
                    using (Line first = new Line(h.ServerPort))
                    {
                        // Started at connect time so that the server-side drop can be checked
                        // against the one-second MaxConnectionTime.
                        Stopwatch connected = Stopwatch.StartNew();
                        // The first client must be counted before the second connects, or the
                        // second could take the only slot.
                        Assert.True(Harness.WaitFor(() => server.ClientCount == 1));
                        using (Line second = new Line(h.ServerPort))
                            Assert.True(second.Closed(900));
                        Assert.True(first.Closed());
                        Assert.True(connected.ElapsedMilliseconds >= 1000);
                    }

                    // a stopped server starts again
                    server.Stop();
                    // A fresh port from FreePort is used, and a client being counted there shows
                    // that Start works after Stop.
                    int port = Harness.FreePort();
                    Assert.True(server.Start(port));
                    using (Line again = new Line(port))
                        Assert.True(Harness.WaitFor(() => server.ClientCount == 1));
                }
                finally
                {
                    // Runs even when an assertion fails, so the listener and the amp connection
                    // end with the test.
                    server.Stop();
                    amp.Close(true);
                }
            }
        }

        [Fact]
        public void ALeavingUserPowersTheAmpOffWhenDetectConnectionLossAllows()
        {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey("SOFTWARE\\KPA1500");
            try
            {
                using (Harness h = new Harness())
                {
                    MainForm form = h.Host();
                    // Reads the form's private _ampServer so that ClientCount can be polled.
                    AmpServer server = Harness.Field<AmpServer>(form, "_ampServer");
                    h.Set("^ON1;");
                    // PWR must be shown on first, so a later ON of 0 can only come from a
                    // power-off.
                    Assert.True(Harness.WaitFor(() => Harness.Find<System.Windows.Forms.CheckBox>(form, "checkBoxPWR").Checked));

                    settings.SetValue("DetectConnectionLoss", "False");
                    new Line(h.ServerPort).Dispose();
                    Assert.True(Harness.WaitFor(() => server.ClientCount == 0));
                    // ON must not become 0 within one second after the client has gone.
                    Assert.False(Harness.WaitFor(() => h.Amp["ON"] == "0", 1000));

                    // a lost client is dropped, and with no setting the amp is powered off
                    settings.DeleteValue("DetectConnectionLoss");
                    using (Line lost = new Line(h.ServerPort))
                    {
                        Assert.True(Harness.WaitFor(() => server.ClientCount == 1));
                        // Closes the socket reached through lost.Client.Client directly, before
                        // the Line's own Dispose runs.
                        lost.Client.Client.Close();
                    }
                    Assert.True(Harness.WaitFor(() => server.ClientCount == 0));
                    Assert.True(h.AmpHas("ON", "0"));
                }
            }
            finally
            {
                // Passing false stops the delete from throwing if the value is already missing, so
                // cleanup works however far the test got.
                settings.DeleteValue("DetectConnectionLoss", false);
                settings.Close();
            }
        }
    }
}
