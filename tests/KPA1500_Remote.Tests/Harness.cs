using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KPA1500_Remote.Tests
{
    /// <summary>
    /// The amplifier stand-in on a free loopback port, and MainForms started against it as a user
    /// starts them. Every modal box or dialog is answered OK, a dialog after Answer has filled it
    /// in, and its title and a box's text are kept in Boxes.
    /// </summary>
    public class Harness : IDisposable
    {
        public Kpa1500.Device Amp = new Kpa1500.Device();
        public StringWriter AmpLog = new StringWriter();
        public int ServerPort = FreePort();
        public List<string> Boxes = new List<string>();
        public Action<Form> Answer;

        private List<MainForm> _forms = new List<MainForm>();
        private List<Form> _answered = new List<Form>();
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer() { Interval = 50 };

        public Harness()
        {
            Amp.Log = TextWriter.Synchronized(AmpLog);
            Amp.Start(0);
            _timer.Tick += AnswerModal;
            _timer.Start();
        }

        public MainForm Start(params string[] args)
        {
            MainForm form = new MainForm(args);
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // the host as started from the command line, connected and showing the amplifier
        public MainForm Host()
        {
            MainForm form = Start("127.0.0.1", Amp.Port.ToString(), ServerPort.ToString());
            Assert.True(WaitFor(() => form.Text.EndsWith("(Hosting Amplifier)") && Find<TextBox>(form, "textBoxAmpFaults").Text == "AMP OFF"));
            return form;
        }

        // a second instance connected to the host through the Connect dialog
        public MainForm Client(string user, string pass)
        {
            MainForm client = Start();
            Answer = dialog =>
            {
                Field<TextBox>(dialog, "textBoxHost").Text = "127.0.0.1";
                Field<NumericUpDown>(dialog, "numericUpDownPort").Value = ServerPort;
                Field<TextBox>(dialog, "textBoxUsername").Text = user;
                Field<TextBox>(dialog, "textBoxPassword").Text = pass;
            };
            Tool(client, "toolStripButtonConnect").PerformClick();
            Assert.True(WaitFor(() => client.Text.EndsWith("(Connected to Server @ 127.0.0.1)") && Find<TextBox>(client, "textBoxAmpFaults").Text.StartsWith("AMP")));
            Answer = null;
            return client;
        }

        public void Dispose()
        {
            foreach (MainForm form in _forms)
            {
                // the first close of a mini window only brings the normal one back
                form.Close();
                if (!form.IsDisposed)
                    form.Close();
            }
            _timer.Stop();
            Amp.Stop();
            Application.DoEvents();
        }

        private void AnswerModal(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!open.Modal || _answered.Contains(open))
                    continue;

                _answered.Add(open);
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Boxes.Add(open.Text + ": " + ((text != null) ? text.GetValue(open) : ""));
                if (Answer != null && text == null)
                    Answer(open);
                open.DialogResult = DialogResult.OK;
                open.Close();
            }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // pumps the windows' messages until the condition holds or the time is up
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

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static ToolStripItem Tool(MainForm form, string name)
        {
            return Find<ToolStrip>(form, "toolStrip").Items[name];
        }

        public static ToolStripItem Status(MainForm form, string name)
        {
            return Find<StatusStrip>(form, "statusStrip1").Items[name];
        }

        public static FormMiniVertical Mini(MainForm form)
        {
            return form.OwnedForms.OfType<FormMiniVertical>().Single();
        }

        // a click as the user makes it, also on a CheckBox, which has no PerformClick
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        // a value set on the amplifier, as typed on the stand-in's console
        public void Set(string line)
        {
            Amp.Apply(line);
        }

        public bool AmpHas(string code, string value)
        {
            return WaitFor(() => Amp[code] == value);
        }

        // the amplifier's log so far, read under the lock its writer holds while it writes
        public string AmpText()
        {
            lock (Amp.Log)
                return AmpLog.ToString();
        }

        // how many times the amplifier got the SET, counting the ones typed on its console
        public int Sets(string set)
        {
            return AmpText().Split(new[] { "SET " + set }, StringSplitOptions.None).Length - 1;
        }
    }

    /// <summary>
    /// A remote client speaking the server's line protocol by hand.
    /// </summary>
    public class Line : IDisposable
    {
        public TcpClient Client = new TcpClient();
        private StringBuilder _read = new StringBuilder();

        public Line(int port)
        {
            Client.Connect("127.0.0.1", port);
            Client.ReceiveTimeout = 200;
        }

        public void Send(string line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
            Client.GetStream().Write(bytes, 0, bytes.Length);
        }

        // waits for a line that starts with the text; false when none comes or the server closes
        public bool Receive(string start, int ms = 5000)
        {
            return Harness.WaitFor(() => Read() && _read.ToString().Split('\n').Any(l => l.StartsWith(start)), ms);
        }

        public string ReceiveLine(string start)
        {
            Receive(start);
            return _read.ToString().Split('\n').FirstOrDefault(l => l.StartsWith(start));
        }

        // true when the server has closed the connection
        public bool Closed(int ms = 5000)
        {
            return Harness.WaitFor(() => !Read(), ms);
        }

        private bool Read()
        {
            byte[] buffer = new byte[4096];
            try
            {
                while (Client.Available > 0 || Client.Client.Poll(0, SelectMode.SelectRead))
                {
                    int count = Client.GetStream().Read(buffer, 0, buffer.Length);
                    if (count == 0)
                        return false;
                    _read.Append(Encoding.UTF8.GetString(buffer, 0, count));
                }
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }

        public void Dispose()
        {
            Client.Close();
        }
    }
}
