/*
 * Feeds readings and states into a hosted window through Harness.Set, then polls until the labels,
 * bars, buttons and status strip show them. Two tests draw the custom progress bars to bitmaps and
 * check pixel colours. Fault display is checked for text, colour and blinking. Shows waits for a
 * label and its bar in one condition, so both must match on the same poll.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class DisplayTests
    {
        /// <summary>
        /// Returns false when the label text and bar value do not both match within the default ten
        /// seconds.
        /// </summary>
        private static bool Shows(MainForm form, string label, string text, string bar, int value)
        {
            return Harness.WaitFor(() => Harness.Find<Label>(form, label).Text == text && Harness.Find<ProgressBar>(form, bar).Value == value);
        }

        [Fact]
        public void ReadingsReachTheLabelsAndBars()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                // ^WS1600 018 carries power 1600 and SWR 018, shown as "1.8 : 1" with bar 18.
                // ^VI535 012 is shown as 53.5 V with bar 535 and as 12 A.
                h.Set("^ON1;^WS1600 018;^VI535 012;^TM101;");
                Assert.True(Shows(form, "labelAmpPower", "Power: 1600 W", "progressBarAmpPower", 1600));
                Assert.True(Shows(form, "labelAmpSWR", "SWR: 1.8 : 1", "progressBarAmpSWR", 18));
                Assert.True(Shows(form, "labelAmpCurrent", "Current: 12 A", "progressBarAmpCurrent", 12));
                Assert.True(Shows(form, "labelAmpVoltage", "Voltage: 53.5 V", "progressBarAmpVoltage", 535));
                Assert.True(Shows(form, "labelAmpTemp", "Temp: 101 C", "progressBarAmpTemp", 101));

                // no RF, a 1.0:1 SWR drawn as 3, power past the scale, one-digit volts, no current
                h.Set("^WS000 000;^VI5 000;");
                Assert.True(Shows(form, "labelAmpPower", "Power: 0 W", "progressBarAmpPower", 0));
                Assert.True(Shows(form, "labelAmpSWR", "SWR: NO RF", "progressBarAmpSWR", 0));
                Assert.True(Shows(form, "labelAmpVoltage", "Voltage: 0.5 V", "progressBarAmpVoltage", 5));
                Assert.True(Shows(form, "labelAmpCurrent", "Current: 0", "progressBarAmpCurrent", 0));
                h.Set("^WS2100 010;");
                // The label keeps the full 2100 W while the power bar stops at 2000.
                Assert.True(Shows(form, "labelAmpPower", "Power: 2100 W", "progressBarAmpPower", 2000));
                // SWR 010 reads 1.0 : 1, yet its bar shows 3, unlike the 0 drawn for no RF.
                Assert.True(Shows(form, "labelAmpSWR", "SWR: 1.0 : 1", "progressBarAmpSWR", 3));
            }
        }

        [Fact]
        public void StatesReachTheButtonsBandFanAndStatusStrip()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                // One line sets every state at once; each code is checked below through the
                // control it drives.
                h.Set("^ON1;^OS1;^AN2;^AI0;^TP1;^BN09;^FC3;^ADSWR;^FS2;");
                // the fan slider is reported after every button and the band
                Assert.True(Harness.WaitFor(() => Harness.Find<Label>(form, "labelAmpFanSpeed").Text == "Min Fan: 3"));
                Assert.Equal("10m", Harness.Find<ComboBox>(form, "comboBoxAmpBand").Text);
                // With ^OS1 the operate check box reads Standby while the Operate radio is
                // checked; ^OS0 later turns the text to Operate.
                Assert.Equal("Standby", Harness.Find<CheckBox>(form, "checkBoxAmpOperate").Text);
                Assert.True(Harness.Find<CheckBox>(form, "checkBoxPWR").Checked);
                Assert.True(Harness.Find<RadioButton>(form, "radioButtonOperate").Checked);
                Assert.False(Harness.Find<RadioButton>(form, "radioButtonStandby").Checked);
                Assert.True(Harness.Find<RadioButton>(form, "radioButtonAnt2").Checked);
                Assert.False(Harness.Find<RadioButton>(form, "radioButtonAnt1").Checked);
                Assert.False(Harness.Find<CheckBox>(form, "checkBoxATU").Checked);
                Assert.True(Harness.Find<CheckBox>(form, "checkBoxATUByp").Checked);
                Assert.True(Harness.Find<CheckBox>(form, "checkBoxTune").Checked);
                Assert.Equal(3, Harness.Find<TrackBar>(form, "trackBarAmpFanSpeed").Value);
                Assert.Equal("2", Harness.Status(form, "toolStripStatusLabelFanSpeed").Text);
                Assert.Equal("SWR", Harness.Status(form, "toolStripStatusLabelAttReason").Text);
                Assert.Equal("1000W", Harness.Status(form, "toolStripStatusLabelMaxPwr").Text);

                // the amplifier's own band is shown, not sent back to it
                Assert.False(Harness.WaitFor(() => h.Sets("^BN") > 1, 500));

                h.Set("^FC0;^OS0;");
                Assert.True(Harness.WaitFor(() => Harness.Find<Label>(form, "labelAmpFanSpeed").Text == "Min Fan: Auto"));
                Assert.True(Harness.WaitFor(() => Harness.Find<CheckBox>(form, "checkBoxAmpOperate").Text == "Operate"));
                Assert.True(Harness.Find<RadioButton>(form, "radioButtonStandby").Checked);
            }
        }

        [Fact]
        public void ABarInOverloadFillModeIsFilledWithTheOverloadColour()
        {
            // Value 1800 is above the overload level 1750. The pixel at x 10 lies near the start
            // of the fill, far below the warning level in value terms, so a red pixel there means
            // the whole fill takes the overload colour.
            using (ProgressBarEx bar = new ProgressBarEx() { Width = 200, Height = 20, Maximum = 2000 })
            using (Bitmap shot = new Bitmap(200, 20))
            {
                bar.SetWarning(Color.Yellow, Color.DarkGoldenrod, 1501);
                bar.SetOverload(Color.Red, Color.DarkRed, 1750);
                bar.SetOverloadMode(true);
                bar.Value = 1800;
                bar.DrawToBitmap(shot, new Rectangle(0, 0, 200, 20));
                Color start = shot.GetPixel(10, 10);
                // R above 100 with zero green and blue accepts both Red and DarkRed; the colour's
                // text becomes the failure message.
                Assert.True(start.R > 100 && start.G == 0 && start.B == 0, start.ToString());
            }
        }

        [Fact]
        public void AVerticalBarFillsFromTheBottomUp()
        {
            // Back and fore colours are both blue. The pixel at y 190 lies in the lower half that
            // 1000 of 2000 fills, and the non-blue pixel at y 10 shows the empty part is not
            // painted in BackColor.
            using (VerticalProgressBar2 bar = new VerticalProgressBar2() { Width = 20, Height = 200, Maximum = 2000, BackColor = Color.Blue, ForeColor = Color.Blue })
            using (Bitmap shot = new Bitmap(20, 200))
            {
                bar.Value = 1000;
                bar.DrawToBitmap(shot, new Rectangle(0, 0, 20, 200));
                Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(10, 190).ToArgb());
                Assert.NotEqual(Color.Blue.ToArgb(), shot.GetPixel(10, 10).ToArgb());
            }
        }

        [Fact]
        public void FaultsShowTheirTextAndColourAndHardAndSoftOnesBlink()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                TextBox faults = Harness.Find<TextBox>(form, "textBoxAmpFaults");
                // Before any ^ON the box is LightSalmon, the same colour ^ON0 brings back at the
                // end.
                Assert.Equal(Color.LightSalmon, faults.BackColor);

                h.Set("^ON1;");
                Assert.True(Harness.WaitFor(() => faults.Text == "AMP ON" && faults.BackColor == Color.LightGreen));

                h.Set("^FL60;");
                Assert.True(Harness.WaitFor(() => faults.Text == "PA Overcurrent "));
                // A hard fault alternates between red and the system control colour, so waiting
                // for each colour in turn shows it blinks.
                Assert.True(Harness.WaitFor(() => faults.BackColor == Color.Red));
                Assert.True(Harness.WaitFor(() => faults.BackColor == SystemColors.Control));

                h.Set("^FL12;");
                Assert.True(Harness.WaitFor(() => faults.Text == "High Reflected Power "));
                // A soft fault blinks yellow instead of red.
                Assert.True(Harness.WaitFor(() => faults.BackColor == Color.Yellow));
                Assert.True(Harness.WaitFor(() => faults.BackColor == SystemColors.Control));

                // an unknown code counts as hard; powering off stops the blinking
                h.Set("^FL77;");
                Assert.True(Harness.WaitFor(() => faults.Text == "Fault 77 " && faults.BackColor == Color.Red));
                h.Set("^ON0;");
                Assert.True(Harness.WaitFor(() => faults.Text == "AMP OFF" && faults.BackColor == Color.LightSalmon));
                // Also meant to time out: the colour never leaves LightSalmon for 1200 ms, so the
                // blinking has stopped.
                Assert.False(Harness.WaitFor(() => faults.BackColor != Color.LightSalmon, 1200));
            }
        }
    }
}
