using System;
using System.Windows.Forms;

namespace KPA1500_Remote
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Windows Forms needs the STA thread. Command-line arguments go to MainForm.
			Application.Run(new MainForm(args));
		}
	}
}
