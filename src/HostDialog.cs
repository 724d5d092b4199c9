using System;
using System.Drawing;
using System.Windows.Forms;

namespace KPA1500_Remote
{
    /// <summary>
    /// Asks how to reach the amplifier, by serial port or by network, and with host set also the
    /// remote server's port, limits and login. Without host the server fields are hidden and Port
    /// is 0, which MainForm titles "(Local Connect)".
    /// </summary>
    public class HostDialog : Form
    {
        private bool _host;
        private System.Windows.Forms.RadioButton radioButtonSerial;
        private System.Windows.Forms.RadioButton radioButtonNetwork;
        private System.Windows.Forms.TextBox textBoxComPort;
        private System.Windows.Forms.NumericUpDown numericUpDownBaudRate;
        private System.Windows.Forms.NumericUpDown numericUpDownResponseTimeout;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.NumericUpDown numericUpDownIpPort;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxConnections;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxConnectionTime;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private int _top = 12;

        public HostDialog(bool host)
        {
            _host = host;
            InitializeComponent();
        }

        public string ComPort
        {
            get { return textBoxComPort.Text; }
        }

        public int BaudRate
        {
            get { return (int)numericUpDownBaudRate.Value; }
        }

        public int ResponseTimeout
        {
            get { return (int)numericUpDownResponseTimeout.Value; }
        }

        public bool UseNetwork
        {
            get { return radioButtonNetwork.Checked; }
        }

        public string Host
        {
            get { return textBoxHost.Text; }
        }

        public int IpPort
        {
            get { return (int)numericUpDownIpPort.Value; }
        }

        public int Port
        {
            get { return _host ? (int)numericUpDownPort.Value : 0; }
        }

        public int MaxConnections
        {
            get { return (int)numericUpDownMaxConnections.Value; }
        }

        /// <summary>
        /// Zero minutes means no limit.
        /// </summary>
        public TimeSpan MaxConnectionTime
        {
            get { return TimeSpan.FromMinutes((double)numericUpDownMaxConnectionTime.Value); }
        }

        public string Username
        {
            get { return textBoxUsername.Text; }
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        // Places a label and its field on the next row; hidden rows take no room.
        private T AddRow<T>(string label, T field, bool visible) where T : Control
        {
            if (visible)
            {
                this.Controls.Add(new Label() { Text = label, Location = new Point(12, _top + 3), Size = new Size(160, 20) });
                field.Location = new Point(175, _top);
                field.Size = new Size(150, 20);
                this.Controls.Add(field);
                _top += 27;
            }
            return field;
        }

        private NumericUpDown Number(int maximum, int value)
        {
            return new NumericUpDown() { Maximum = maximum, Value = value };
        }

        private void InitializeComponent()
        {
            this.radioButtonSerial = AddRow("Amplifier on", new RadioButton() { Text = "Serial Port", Checked = true }, true);
            this.radioButtonNetwork = AddRow("", new RadioButton() { Text = "Network" }, true);
            this.textBoxComPort = AddRow("COM Port:", new TextBox() { Text = "COM1" }, true);
            this.numericUpDownBaudRate = AddRow("Baud Rate:", Number(921600, 230400), true);
            this.numericUpDownResponseTimeout = AddRow("Response Timeout (ms):", Number(60000, 1000), true);
            this.textBoxHost = AddRow("Amplifier IP Address:", new TextBox(), true);
            this.numericUpDownIpPort = AddRow("Amplifier TCP Port:", Number(65535, 1500), true);
            this.numericUpDownPort = AddRow("Server Port:", Number(65535, 4626), _host);
            this.numericUpDownMaxConnections = AddRow("Max Connections:", Number(1000, 10), _host);
            this.numericUpDownMaxConnectionTime = AddRow("Max Connection Time (min):", Number(100000, 0), _host);
            this.textBoxUsername = AddRow("Username:", new TextBox(), _host);
            this.textBoxPassword = AddRow("Password:", new TextBox() { UseSystemPasswordChar = true }, _host);

            this.buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(169, _top + 5), Size = new Size(75, 25) };
            this.buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(250, _top + 5), Size = new Size(75, 25) };
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(340, _top + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "HostDialog";
            this.Text = _host ? "Host Amplifier" : "Direct Connect";
        }
    }
}
