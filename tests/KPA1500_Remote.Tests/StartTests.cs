/*
 * Starts the application through the Harness with different command-line argument sets. It checks
 * the title, whether controls are enabled, message boxes captured in h.Boxes, and the server that
 * a successful start hosts. The argument forms used are none, /help, host plus port plus server
 * port, and serial device plus baud plus server port. One test runs the built executable under
 * mono against a socat pseudo-terminal that forwards to the Harness amplifier port. Another test
 * writes a login file and checks that the hosted server accepts only that login.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartWithoutArgumentsWaitsNotConnected()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Start();
                // The Mini window's handle is awaited first so that the later checks run after
                // startup has finished. With no arguments it stays hidden, controls stay disabled
                // and no box is shown.
                Assert.True(Harness.WaitFor(() => Harness.Mini(form).IsHandleCreated));
                Assert.Equal("KPA1500 Remote by Dralarel® (Not Connected)", form.Text);
                Assert.False(Harness.Find<Panel>(form, "panelControls").Enabled);
                Assert.False(Harness.Mini(form).Visible);
                Assert.Empty(h.Boxes);
            }
        }

        [Fact]
        public void HelpShowsTheHelpAndStartsNothing()
        {
            using (Harness h = new Harness())
            {
                MainForm help = h.Start("/help");
                // For 1.5 s neither the title changes nor a second box appears, so /help starts no
                // connection. Assert.Single then requires exactly one box, the help text.
                Assert.False(Harness.WaitFor(() => help.Text != "KPA1500 Remote by Dralarel® (Not Connected)" || h.Boxes.Count > 1, 1500));
                Assert.StartsWith("KPA 1500-Remote Command Line Help: Command Line Help", Assert.Single(h.Boxes));
            }
        }

        [Fact]
        public void NetworkStartHostsTheAmplifierOrConnectsLocally()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                // After hosting, the controls are enabled and the Host button is disabled. A new
                // client receives PWR 0 as part of the state.
                Assert.True(Harness.Find<Panel>(form, "panelControls").Enabled);
                Assert.False(Harness.Tool(form, "toolStripButtonHost").Enabled);
                using (Line line = new Line(h.ServerPort))
                    Assert.True(line.Receive("amp::button::PWR::0"));
            }
            using (Harness h = new Harness())
            {
                // With "0" in the server-port position the title becomes Local Connect instead of
                // the program hosting.
                MainForm form = h.Start("127.0.0.1", h.Amp.Port.ToString(), "0");
                Assert.True(Harness.WaitFor(() => form.Text == "KPA1500 Remote by Dralarel® (Local Connect)"));
            }
        }

        [Fact]
        public void SerialStartHostsTheAmplifierThroughAPty()
        {
            string program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KPA1500_Remote.exe");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder until a directory containing stubs is found, which
            // is where the preload library lives.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root);
            // The FreePort number only makes the link name unique; nothing binds that port here.
            string pty = Path.Combine(Path.GetTempPath(), "kpa1500-com" + Harness.FreePort());

            using (Harness h = new Harness())
            using (Process socat = Process.Start("socat", "pty,link=" + pty + ",raw,echo=0 tcp:127.0.0.1:" + h.Amp.Port))
            {
                // socat creates the link by itself after it starts, so the test waits for the file
                // to exist before starting the program.
                Assert.True(Harness.WaitFor(() => File.Exists(pty)));
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + pty + " 230400 " + h.ServerPort + " 1000");
                start.UseShellExecute = false;
                // The stubs library is preloaded only into the child through its environment,
                // which requires UseShellExecute to be false.
                start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(root, "stubs", "ptymodem", "ptymodem.so");
                using (Process running = Process.Start(start))
                {
                    try
                    {
                        Line line = null;
                        // Retries constructing a Line for up to 30 s while the constructor throws,
                        // until the program's server accepts connections.
                        Assert.True(Harness.WaitFor(() => { try { line = new Line(h.ServerPort); return true; } catch (Exception) { return false; } }, 30000));
                        line.Send("server::login::admin::admin");
                        // Before PWR is pressed the server reports the fault AMP OFF.
                        Assert.True(line.Receive("amp::fault::AMP OFF"));
                        line.Send("amp::button::PWR::1");
                        Assert.True(h.AmpHas("ON", "1"));
                        line.Dispose();
                    }
                    finally
                    {
                        // Both processes are killed even when an assertion fails.
                        running.Kill();
                        socat.Kill();
                    }
                }
            }
        }

        [Fact]
        public void FailedConnectionNamesTheHostOrPortAndEnablesTheToolbar()
        {
            using (Harness h = new Harness())
            {
                int none = Harness.FreePort();
                // A free port with nothing listening on it makes the amplifier connection fail.
                MainForm network = h.Start("127.0.0.1", none.ToString(), h.ServerPort.ToString());
                Assert.True(Harness.WaitFor(() => h.Boxes.Count == 1));
                // A network failure names the host and port, while the serial case below names the
                // device and baud.
                Assert.StartsWith("Communication Error: Unable to connect to KPA1500 on 127.0.0.1 on Port " + none + ".", h.Boxes[0]);
                // The fault box reads Failed to Connect, the title falls back to Not Connected,
                // and the Host button is enabled again.
                Assert.Equal("Failed to Connect", Harness.Find<TextBox>(network, "textBoxAmpFaults").Text);
                Assert.Equal("KPA1500 Remote by Dralarel® (Not Connected)", network.Text);
                Assert.True(Harness.Tool(network, "toolStripButtonHost").Enabled);

                // The same harness is reused, so this failure adds the second captured box.
                h.Start("/tmp/nocom", "230400", h.ServerPort.ToString());
                Assert.True(Harness.WaitFor(() => h.Boxes.Count == 2));
                Assert.StartsWith("Communication Error: Unable to connect to KPA1500 on /tmp/nocom @ 230400 baud.", h.Boxes[1]);
            }
        }

        [Fact]
        public void ASavedLoginIsTheHostsLogin()
        {
            // The file holds user,password on one line. While it exists, the default admin/admin
            // is refused.
            string file = RCF.Utils.GetUserDataPath() + "\\kpa1500_login.txt";
            Directory.CreateDirectory(RCF.Utils.GetUserDataPath());
            File.WriteAllText(file, "op,secret\n");
            try
            {
                using (Harness h = new Harness())
                {
                    h.Host();
                    using (Line line = new Line(h.ServerPort))
                    {
                        line.Send("server::login::admin::admin");
                        Assert.True(line.Receive("server::login::invalid"));
                        line.Send("server::login::op::secret");
                        Assert.True(line.Receive("server::login::valid"));
                    }
                }
            }
            finally
            {
                // The file is removed in finally so that other tests log in with admin/admin
                // again.
                File.Delete(file);
            }
        }
    }
}
