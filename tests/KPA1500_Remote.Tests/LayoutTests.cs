/*
 * Checks the mini layouts and the window lifecycle. Positions and the on-top choice are saved to
 * the current user's registry, and the first close of a mini layout returns to the normal window.
 * The vertical mini window has to show readings and send commands, the About box must carry its
 * logo and version, and closing the host must tear down its sockets. ClosesOnShutdown calls a
 * form's private closing handler with a shutdown reason and reports whether Cancel stayed false.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using KPA1500_Remote;
using Microsoft.Win32;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// Returns the stored registry object, so callers compare against boxed ints or strings as
        /// written.
        /// </summary>
        private static object Saved(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\KPA1500"))
                return key.GetValue(name);
        }

        // a logoff, shutdown or Application.Exit is not cancelled by the window
        private static bool ClosesOnShutdown(Form form)
        {
            FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            // The handler name is built from the type name, so the same helper serves MainForm and
            // FormMiniVertical.
            form.GetType().GetMethod(form.GetType().Name + "_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, shutdown });
            return !shutdown.Cancel;
        }

        [Fact]
        public void MiniModeKeepsPositionsAndOnTopPerLayoutAndTheFirstCloseReturnsToNormal()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Start();
                // The owned vertical mini window must have a handle before the layout is switched.
                Assert.True(Harness.WaitFor(() => Harness.Mini(form).IsHandleCreated));
                form.Location = new Point(40, 50);
                Harness.Tool(form, "toolStripButtonMiniMode").PerformClick();
                Assert.True(Harness.WaitFor(() => form.Visible && !Harness.Find<Panel>(form, "panelCURR").Visible && !Harness.Find<ToolStrip>(form, "toolStrip").Visible));
                // Top 50 and Left 40 are the normal location set just before switching, so
                // entering mini mode stores the normal position.
                Assert.Equal(new object[] { 50, 40 }, new[] { Saved("Top"), Saved("Left") });
                Assert.True(ClosesOnShutdown(form));

                // This location is saved separately on leaving mini mode, as MiniTop 120 and
                // MiniLeft 100.
                form.Location = new Point(100, 120);
                CheckBox onTop = Harness.Find<CheckBox>(form, "checkBoxOnTop");
                onTop.Checked = !onTop.Checked;
                Harness.Click(onTop);
                // The saved string and TopMost are compared with whatever Checked ends at after
                // the click, so the test holds for either starting state.
                Assert.Equal(onTop.Checked.ToString(), Saved("TopMostMiniHorz"));
                Assert.Equal(onTop.Checked, form.TopMost);

                form.Close();
                // In mini mode the first Close only restores the normal layout, so the form stays
                // alive.
                Assert.False(form.IsDisposed);
                Assert.True(Harness.WaitFor(() => Harness.Find<Panel>(form, "panelCURR").Visible && Harness.Find<ToolStrip>(form, "toolStrip").Visible));
                Assert.Equal(new object[] { 120, 100 }, new[] { Saved("MiniTop"), Saved("MiniLeft") });
            }
        }

        [Fact]
        public void MiniVerticalShowsTheReadingsAndReachesTheAmplifier()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                FormMiniVertical mini = Harness.Mini(form);
                Harness.Tool(form, "toolStripButtonMiniVertical").PerformClick();
                Assert.True(Harness.WaitFor(() => mini.Visible && !form.Visible));

                h.Set("^ON1;^WS1600 018;^TM101;^OS1;^AN2;^BN03;^FL60;");
                Assert.True(Harness.WaitFor(() => Harness.Find<Label>(mini, "labelPwr").Text == "1600" && Harness.Find<Label>(mini, "labelSWR").Text == "1.8:1"));
                Assert.True(Harness.WaitFor(() => Harness.Find<TextBox>(mini, "textBoxFaults").Text == "PA Overcurrent "));
                // Three power bars come before three SWR bars. 1600 W fills the first to 1500 and
                // spills 100 into the second; SWR 018 splits into 15 and 3.
                Assert.Equal(new[] { 1500, 100, 0, 15, 3, 0 }, Bars(mini));
                Assert.Equal("101 C", Harness.Find<Label>(mini, "LabelTemp").Text);
                // 101 C colours the temperature label yellow, and 105 C later turns it red.
                Assert.Equal(Color.Yellow, Harness.Find<Label>(mini, "LabelTemp").BackColor);
                Assert.True(Harness.Find<RadioButton>(mini, "radioButtonOper").Checked);
                Assert.True(Harness.Find<RadioButton>(mini, "radioButtonAnt2").Checked);
                Assert.Equal("40m", Harness.Find<ComboBox>(mini, "comboBoxBand").Text);
                Assert.Equal("On", Harness.Find<CheckBox>(mini, "checkBoxPwr").Text);

                // past the warning levels the readings spill into the yellow and red bars
                h.Set("^WS1800 030;^TM105;");
                Assert.True(Harness.WaitFor(() => Harness.Find<Label>(mini, "LabelTemp").BackColor == Color.Red));
                Assert.Equal("3:1", Harness.Find<Label>(mini, "labelSWR").Text);
                // 1800 W splits into 1500, 250 and 50, and SWR 030 into 15, 9 and 6; each trio
                // sums to the reading.
                Assert.Equal(new[] { 1500, 250, 50, 15, 9, 6 }, Bars(mini));

                Harness.Find<RadioButton>(mini, "radioButtonAnt1").PerformClick();
                Assert.True(h.AmpHas("AN", "1"));
                Harness.Click(Harness.Find<CheckBox>(mini, "checkBoxAtuByp"));
                Assert.True(h.AmpHas("AI", "0"));
                Harness.Find<Button>(mini, "buttonClearFaults").PerformClick();
                // Clearing faults sets the amplifier's FL value to 00.
                Assert.True(h.AmpHas("FL", "00"));
                Harness.Find<Button>(mini, "buttonPF1").PerformClick();
                // PF1 leaves no value to read back, so the test counts "SET ^PF1;" entries in the
                // log instead.
                Assert.True(Harness.WaitFor(() => h.Sets("^PF1;") == 1));
                Harness.Click(Harness.Find<CheckBox>(mini, "checkBoxPwr"));
                Assert.True(h.AmpHas("ON", "0"));

                mini.Close();
                Assert.True(Harness.WaitFor(() => !mini.Visible && form.Visible));
                Assert.True(ClosesOnShutdown(mini));
            }
        }

        private static int[] Bars(FormMiniVertical mini)
        {
            string[] names = { "verticalProgressBarPower", "verticalProgressPower2", "verticalProgressPower3", "verticalProgressBarSWR1", "verticalProgressBarSWR2", "verticalProgressSWR3" };
            // These bars are VerticalProgressBar.VerticalProgressBar, a different type from the
            // VerticalProgressBar2 drawn in the display tests.
            return Array.ConvertAll(names, name => Harness.Find<VerticalProgressBar.VerticalProgressBar>(mini, name).Value);
        }

        [Fact]
        public void AboutShowsTheLogoAndVersion()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Start();
                Image logo = null;
                string title = null;
                h.Answer = box =>
                {
                    logo = Harness.Field<PictureBox>(box, "pictureBoxLogo").Image;
                    title = Harness.Field<Label>(box, "labelTitle").Text;
                };
                Harness.Tool(form, "toolStripButtonAbout").PerformClick();
                // The box has no msgbox_text field, so Boxes records its title followed by an
                // empty text, and Answer ran on it.
                Assert.Contains("About KPA1500 Remote: ", h.Boxes);
                Assert.NotNull(logo);
                // The title is the name line, then CRLF, then "Version" followed by the assembly
                // version.
                Assert.Equal("KPA1500 Remote by Dralarel®\r\nVersion " + typeof(MainForm).Assembly.GetName().Version, title);
            }
        }

        [Fact]
        public void CloseTearsDownTheConnections()
        {
            using (Harness h = new Harness())
            {
                MainForm host = h.Host();
                using (Line line = new Line(h.ServerPort))
                {
                    // The host is not in mini mode, so a single Close disposes it and should drop
                    // both the server's Line and the amplifier link.
                    host.Close();
                    Assert.True(host.IsDisposed);
                    Assert.True(line.Closed());
                }
                Assert.True(DisconnectTests.AmplifierFree(h));
            }
        }
    }
}
