/*
 * Drives the Direct Connect and Host toolbar buttons through their modal dialogs, which the
 * Harness timer answers OK after Answer fills them in. It then checks the window title and the
 * control panel, and for hosting it checks the server's login and connection limit over a raw Line
 * client.
 */
using System;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Points a dialog at the amplifier device on loopback through its network option, setting
        /// the private fields by reflection. Both tests call it before adding their own settings.
        /// </summary>
        private static void Amplifier(Form dialog, Harness h)
        {
            Harness.Field<RadioButton>(dialog, "radioButtonNetwork").Checked = true;
            Harness.Field<TextBox>(dialog, "textBoxHost").Text = "127.0.0.1";
            Harness.Field<NumericUpDown>(dialog, "numericUpDownIpPort").Value = h.Amp.Port;
        }

        [Fact]
        public void DirectConnectConnectsLocally()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Start();
                // Answer has to be set before the click, because the click opens the modal dialog
                // and the timer fills it on a later tick.
                h.Answer = dialog => Amplifier(dialog, h);
                Harness.Tool(form, "toolStripDirectConnect").PerformClick();
                Assert.True(Harness.WaitFor(() => form.Text == "KPA1500 Remote by Dralarel® (Local Connect)"));
                Assert.True(Harness.Find<Panel>(form, "panelControls").Enabled);
            }
        }

        [Fact]
        public void HostStartsTheServerWithTheDialogsSettings()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Start();
                h.Answer = dialog =>
                {
                    Amplifier(dialog, h);
                    Harness.Field<NumericUpDown>(dialog, "numericUpDownPort").Value = h.ServerPort;
                    // With a limit of one, the logged-in first Line holds the only slot, so the
                    // server is expected to close the second connection.
                    Harness.Field<NumericUpDown>(dialog, "numericUpDownMaxConnections").Value = 1;
                    Harness.Field<TextBox>(dialog, "textBoxUsername").Text = "op";
                    Harness.Field<TextBox>(dialog, "textBoxPassword").Text = "pw";
                };
                Harness.Tool(form, "toolStripButtonHost").PerformClick();
                Assert.True(Harness.WaitFor(() => form.Text == "KPA1500 Remote by Dralarel® (Hosting Amplifier)"));

                using (Line first = new Line(h.ServerPort))
                {
                    first.Send("server::login::op::pw");
                    Assert.True(first.Receive("server::login::valid"));
                    using (Line second = new Line(h.ServerPort))
                        Assert.True(second.Closed());
                }
            }
        }
    }
}
