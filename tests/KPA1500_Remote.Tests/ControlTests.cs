using System;
using System.Reflection;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class ControlTests
    {
        // every control of the window, clicked as the user clicks it, reaches the amplifier
        public static void ControlsReach(Harness h, MainForm form)
        {
            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxPWR"));
            Assert.True(h.AmpHas("ON", "1"));
            Assert.True(Harness.WaitFor(() => Harness.Find<CheckBox>(form, "checkBoxPWR").Checked));

            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxAmpOperate"));
            Assert.True(h.AmpHas("OS", "1"));
            Assert.True(Harness.WaitFor(() => Harness.Find<RadioButton>(form, "radioButtonOperate").Checked));
            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxAmpOperate"));
            Assert.True(h.AmpHas("OS", "0"));
            Assert.True(Harness.WaitFor(() => Harness.Find<RadioButton>(form, "radioButtonStandby").Checked));
            Harness.Find<RadioButton>(form, "radioButtonOperate").PerformClick();
            Assert.True(h.AmpHas("OS", "1"));
            Assert.True(Harness.WaitFor(() => !Harness.Find<RadioButton>(form, "radioButtonStandby").Checked));
            Harness.Find<RadioButton>(form, "radioButtonStandby").PerformClick();
            Assert.True(h.AmpHas("OS", "0"));

            Harness.Find<RadioButton>(form, "radioButtonAnt2").PerformClick();
            Assert.True(h.AmpHas("AN", "2"));
            Assert.True(Harness.WaitFor(() => !Harness.Find<RadioButton>(form, "radioButtonAnt1").Checked));
            Harness.Find<RadioButton>(form, "radioButtonAnt1").PerformClick();
            Assert.True(h.AmpHas("AN", "1"));

            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxATUByp"));
            Assert.True(h.AmpHas("AI", "0"));
            Assert.True(Harness.WaitFor(() => !Harness.Find<CheckBox>(form, "checkBoxATU").Checked));
            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxATU"));
            Assert.True(h.AmpHas("AI", "1"));
            Harness.Click(Harness.Find<CheckBox>(form, "checkBoxTune"));
            Assert.True(h.AmpHas("TP", "1"));

            Harness.Find<ComboBox>(form, "comboBoxAmpBand").SelectedItem = "40m";
            Assert.True(h.AmpHas("BN", "03"));

            TrackBar fan = Harness.Find<TrackBar>(form, "trackBarAmpFanSpeed");
            fan.Value = 4;
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fan, new object[] { EventArgs.Empty });
            Assert.True(h.AmpHas("FC", "4"));

            h.Set("^FL60;");
            Assert.True(Harness.WaitFor(() => Harness.Find<TextBox>(form, "textBoxAmpFaults").Text == "PA Overcurrent "));
            Harness.Find<Button>(form, "buttonAmpClearFaults").PerformClick();
            Assert.True(h.AmpHas("FL", "00"));

            Harness.Find<Button>(form, "ButtonPF1").PerformClick();
            Harness.Find<Button>(form, "ButtonPF2").PerformClick();
            Assert.True(Harness.WaitFor(() => h.Sets("^PF1;") == 1 && h.Sets("^PF2;") == 1));
        }

        [Fact]
        public void ControlsReachTheAmplifier()
        {
            using (Harness h = new Harness())
                ControlsReach(h, h.Host());
        }

        [Fact]
        public void ControlsOtherThanPowerSendNothingWhileTheAmplifierIsOff()
        {
            using (Harness h = new Harness())
            {
                MainForm form = h.Host();
                Harness.Click(Harness.Find<CheckBox>(form, "checkBoxAmpOperate"));
                Harness.Find<RadioButton>(form, "radioButtonAnt2").PerformClick();
                Harness.Find<Button>(form, "ButtonPF1").PerformClick();
                Assert.False(Harness.WaitFor(() => h.AmpText().Length > 0, 1000));
                Assert.False(Harness.Find<RadioButton>(form, "radioButtonAnt2").Checked);
            }
        }
    }
}
