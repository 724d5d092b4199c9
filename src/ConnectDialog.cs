using System;
using System.Drawing;
using System.Windows.Forms;

namespace KPA1500_Remote
{
    /// <summary>
    /// Asks for the remote host to connect to as a client, and the login to send it.
    /// </summary>
    public class ConnectDialog : Form
    {
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private int _top = 12;

        public ConnectDialog()
        {
            InitializeComponent();
        }

        public string Host
        {
            get { return textBoxHost.Text; }
        }

        public int Port
        {
            get { return (int)numericUpDownPort.Value; }
        }

        public string Username
        {
            get { return textBoxUsername.Text; }
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        // Places a label and its field on the next row.
        private T AddRow<T>(string label, T field) where T : Control
        {
            this.Controls.Add(new Label() { Text = label, Location = new Point(12, _top + 3), Size = new Size(90, 20) });
            field.Location = new Point(105, _top);
            field.Size = new Size(150, 20);
            this.Controls.Add(field);
            _top += 27;
            return field;
        }

        private void InitializeComponent()
        {
            this.textBoxHost = AddRow("Host:", new TextBox());
            this.numericUpDownPort = AddRow("Port:", new NumericUpDown() { Maximum = 65535, Value = 4626 });
            this.textBoxUsername = AddRow("Username:", new TextBox());
            this.textBoxPassword = AddRow("Password:", new TextBox() { UseSystemPasswordChar = true });

            this.buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(99, _top + 5), Size = new Size(75, 25) };
            this.buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(180, _top + 5), Size = new Size(75, 25) };
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(270, _top + 42);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ConnectDialog";
            this.Text = "Connect to Remote Host";
        }
    }
}
