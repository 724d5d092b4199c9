using System;
using System.Reflection;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class ClientTests
    {
        [Fact]
        public void AClientShowsAndControlsTheHostsAmplifier()
        {
            using (Harness h = new Harness())
            {
                h.Host();
                MainForm client = h.Client("admin", "admin");
                h.Set("^TM077;");
                Assert.True(Harness.WaitFor(() => Harness.Find<Label>(client, "labelAmpTemp").Text == "Temp: 77 C"));
                ControlTests.ControlsReach(h, client);
            }
        }

        [Fact]
        public void AWrongOrMissingLoginMovesNothing()
        {
            using (Harness h = new Harness())
            {
                h.Host();
                MainForm password = h.Client("admin", "wrong");
                Assert.True(Harness.WaitFor(() => h.Boxes.Contains("Invalid Login: Invalid password provided. Remote control will not be allowed.")));
                MainForm none = h.Client("admin", "");

                foreach (MainForm client in new[] { password, none })
                    Harness.Click(Harness.Find<CheckBox>(client, "checkBoxPWR"));
                Assert.False(Harness.WaitFor(() => h.Amp["ON"] != "0", 1000));
                Assert.Single(h.Boxes.FindAll(b => b.StartsWith("Invalid Login")));
            }
        }

        [Fact]
        public void ConnectingToNoHostShowsAnError()
        {
            using (Harness h = new Harness())
            {
                MainForm client = h.Start();
                h.Answer = dialog => Harness.Field<TextBox>(dialog, "textBoxHost").Text = "127.0.0.1";
                Harness.Tool(client, "toolStripButtonConnect").PerformClick();
                Assert.True(Harness.WaitFor(() => h.Boxes.Contains("Connection Error: Unable to connect to remote server @ 127.0.0.1")));
                Assert.Equal("KPA1500 Remote by Dralarel® (Not Connected)", client.Text);
                Assert.True(Harness.Tool(client, "toolStripButtonConnect").Enabled);
            }
        }

        [Fact]
        public void ConnectAndHostAreRefusedWhileAConnectionExists()
        {
            using (Harness h = new Harness())
            {
                MainForm host = h.Host();
                MainForm client = h.Client("admin", "admin");

                // the toolbar disables these buttons, so their handlers are called as a click would
                Handler(client, "toolStripButtonConnect_Click");
                Handler(client, "toolStripButtonHost_Click");
                Handler(host, "toolStripButtonHost_Click");
                Handler(host, "toolStripDirectConnect_Click");
                Assert.Equal(new[] { "Error: Client already connected.", "Error: Client already connected.", "Error: Server already running.", "Error: Amplifier already Conncected." },
                    h.Boxes.FindAll(b => b.StartsWith("Error")).ToArray());
            }
        }

        private static void Handler(MainForm form, string name)
        {
            typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            Harness.WaitFor(() => false, 300);
        }
    }
}
