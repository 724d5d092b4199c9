using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KPA1500_Remote;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KPA1500_Remote.Tests
{
    /// <summary>
    /// The amplifier stand-in on a free loopback port, and a MainForm started against it as a user
    /// starts it from the command line.
    /// </summary>
    public class Harness : IDisposable
    {
        public Kpa1500.Device Amp = new Kpa1500.Device();
        public StringWriter AmpLog = new StringWriter();
        public MainForm Form;
        public int ServerPort = FreePort();

        public Harness()
        {
            Amp.Log = TextWriter.Synchronized(AmpLog);
            Amp.Start(0);
        }

        public MainForm Host()
        {
            return Start("127.0.0.1", Amp.Port.ToString(), ServerPort.ToString());
        }

        public MainForm Start(params string[] args)
        {
            Form = new MainForm(args);
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                if (!Form.IsDisposed)
                    Form.Close();
                Form.Dispose();
            }
            Amp.Stop();
            Application.DoEvents();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // pumps the window's messages until the condition holds or the time is up
        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(10);
            }
            return condition();
        }

        public T Find<T>(string name) where T : Control
        {
            return Find<T>(Form, name);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public ToolStripItem Tool(string name)
        {
            return Find<ToolStrip>("toolStrip").Items[name];
        }

        public ToolStripItem Status(string name)
        {
            return Find<StatusStrip>("statusStrip1").Items[name];
        }

        public FormMiniVertical Mini
        {
            get { return Form.OwnedForms.OfType<FormMiniVertical>().Single(); }
        }

        // a click as the user makes it, also for a CheckBox, which has no PerformClick
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public bool Connected()
        {
            return WaitFor(() => Form.Text.Contains("(Hosting Amplifier)") && Find<TextBox>("textBoxAmpFaults").Text == "AMP OFF");
        }

        // sets a value on the amplifier, as typed on the stand-in's console
        public void Set(string line)
        {
            Amp.Apply(line);
        }
    }
}
