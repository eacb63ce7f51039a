/*
 * Starts the Windows Forms main window with the command-line arguments, registering both exception
 * hooks before Run so they apply from the first message.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace App
{
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += OnThreadException;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			Application.Run(new MainForm(args));
		}

		/// <summary>
		/// Either hook ends the application; the exception is neither shown nor logged.
		/// </summary>
		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Application.Exit();
		}

		private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			Application.Exit();
		}
	}
}
