using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace KPA1500_Remote.Tests
{
    public class HostTests
    {
        [Fact]
        public void NetworkStartHostsTheAmplifier()
        {
            using (Harness h = new Harness())
            {
                h.Host();
                Assert.True(h.Connected());
                Assert.True(h.Find<Panel>("panelControls").Enabled);
                h.Set("^WS1600 018;");
                Assert.True(Harness.WaitFor(() => h.Find<Label>("labelAmpPower").Text == "Power: 1600 W"));
            }
        }
    }
}
