using System;
using System.Windows.Forms;

namespace RenveZa
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // Visual styles must be enabled before any form is created.
            Application.EnableVisualStyles();
            // Must be called before the first window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
