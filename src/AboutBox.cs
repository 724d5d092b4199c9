using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace KPA1500_Remote
{
    /// <summary>
    /// The about box: logo, title and version. MainForm shows it through the static ShowDialog.
    /// </summary>
    public class AboutBox : Form
    {
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonOK;

        private AboutBox()
        {
            InitializeComponent();
        }

        public static new DialogResult ShowDialog(IWin32Window owner)
        {
            using (AboutBox box = new AboutBox())
                return ((Form)box).ShowDialog(owner);
        }

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new PictureBox() { Image = Properties.Resources.DralarelLogo, SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(12, 12), Size = new Size(96, 96) };
            this.labelTitle = new Label() { Text = "KPA1500 Remote by Dralarel®\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version, Location = new Point(120, 12), Size = new Size(200, 96) };
            this.buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(245, 114), Size = new Size(75, 25) };
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonOK);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(332, 151);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutBox";
            this.Text = "About KPA1500 Remote";
        }
    }
}
