/*
 * Checks that each way a session ends brings the window back to its unconnected state: the toolbar
 * Disconnect, a lost amplifier link, and a host disconnecting under its client. Disconnect is also
 * expected to close the server's sockets and free the amplifier port. Reset is the shared check
 * and polls for up to 20 seconds.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class DisconnectTests
    {
        /// <summary>
        /// The fault text, title, disabled panel and all three enabled connect buttons must hold in
        /// the same poll; 20000 ms leaves time for the slower lost-link path.
        /// </summary>
        private static bool Reset(MainForm form)
        {
            return Harness.WaitFor(() => Harness.Find<TextBox>(form, "textBoxAmpFaults").Text == "Disconnected" && form.Text == "KPA1500 Remote by Dralarel® (Not Connected)"
                && !Harness.Find<Panel>(form, "panelControls").Enabled
                && Harness.Tool(form, "toolStripButtonHost").Enabled && Harness.Tool(form, "toolStripButtonConnect").Enabled && Harness.Tool(form, "toolStripDirectConnect").Enabled, 20000);
        }

        // the stand-in serves one client at a time, so an answer means the program let go of it
        public static bool AmplifierFree(Harness h)
        {
            using (Line line = new Line(h.Amp.Port))
            {
                line.Send("^ON;");
                return line.Receive("^ON");
            }
        }

        [Fact]
        public void ToolbarDisconnectClosesEverythingAndResetsTheWindow()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                h.Set("^ON1;^WS1600 018;");
                Assert.True(Harness.WaitFor(() => Harness.Find<TextBox>(form, "textBoxAmpFaults").Text == "AMP ON"));
                Assert.Equal(1600, Harness.Find<ProgressBar>(form, "progressBarAmpPower").Value);
                // The Line is opened before Disconnect so the test sees the server close a live
                // connection, not only refuse new ones.
                using (Line line = new Line(h.ServerPort))
                {
                    Harness.Tool(form, "toolStripButtonDisconnect").PerformClick();
                    Assert.True(Reset(form));
                    Assert.Equal(0, Harness.Find<ProgressBar>(form, "progressBarAmpPower").Value);
                    Assert.True(line.Closed());
                }
                // Once disconnected, nothing listens on the server port, so a fresh connect
                // throws.
                Assert.Throws<SocketException>(() => new Line(h.ServerPort));
                Assert.True(AmplifierFree(h));
            }
        }

        [Fact]
        public void ALostAmplifierLinkResetsTheWindow()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                // Any TextChanged raised on a thread other than the test's sets offThread. The
                // title reset after the amplifier stops is expected on the window thread, so it
                // stays false.
                int windowThread = Thread.CurrentThread.ManagedThreadId;
                bool offThread = false;
                form.TextChanged += (sender, e) => offThread |= Thread.CurrentThread.ManagedThreadId != windowThread;
                h.Amp.Stop();
                Assert.True(Reset(form));
                Assert.False(offThread);
            }
        }

        [Fact]
        public void AClientIsResetWhenTheHostDisconnects()
        {
            using (Harness h = new Harness())
            {
                MainForm host = h.Host();
                // The client shares the host's server, so the host's Disconnect alone has to bring
                // both windows back.
                MainForm client = h.Client("admin", "admin");
                Harness.Tool(host, "toolStripButtonDisconnect").PerformClick();
                Assert.True(Reset(host));
                Assert.True(Reset(client));
            }
        }
    }
}
