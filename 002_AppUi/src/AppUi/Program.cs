/*
 * Starts the Windows Forms application with visual styles on and runs MainForm on the STA thread
 * until that form closes.
 */
using System;
using System.Windows.Forms;

namespace AppUi {
	internal static class Program {
		/// <summary>
		/// The listener's entry point.
		/// </summary>
		[STAThread]
		private static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
