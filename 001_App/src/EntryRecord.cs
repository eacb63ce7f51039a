/*
 * Holds one saved entry (title, host, port, acknowledgement wait, timeout and stop-on-failure
 * flag) and turns it to and from one line of text. The string constructor splits that line on tabs
 * into six positional parts. Serialize writes the same six values in the same order, joined with a
 * string-table separator. Both constructors go through Assign, which strips tabs from the text
 * fields.
 */
using System;
namespace App
{ 
	internal class EntryRecord
	{
		private const char FieldSeparator = '\t';

		private string title;
		private string host;
		private int port;
		private bool waitForAck;
		private bool stopOnFailure;
		private int timeout;

		public EntryRecord(string title, string host, int port, bool waitForAck, int timeout, bool stopOnFailure)
		{
			this.Assign(title, host, port, waitForAck, timeout, stopOnFailure);
		}

		/// <summary>
		/// Expects at least six tab-separated parts: fewer parts throw an index error, and a
		/// non-numeric port or timeout throws from int.Parse. A flag is true only when its part
		/// equals the string-table value that Serialize writes for true.
		/// </summary>
		public EntryRecord(string serialized) {
			string[] parts = serialized.Split('\t');
			this.Assign(parts[0], parts[1], int.Parse(parts[2]), parts[3].Equals(TextResources.StringTable.Text223()), int.Parse(parts[4]), parts[5].Equals(TextResources.StringTable.Text223()));
		}

		public string Title()
		{
			return title;
		}

		public void SetTitle(string value)
		{
			title = value;
		}

		public string Host()
		{
			return host;
		}

		private void SetHost(string value)
		{
			host = value;
		}

		public int Port()
		{
			return port;
		}

		private void SetPort(int value)
		{
			port = value;
		}

		public bool WaitForAck()
		{
			return waitForAck;
		}

		public void SetWaitForAck(bool value)
		{
			waitForAck = value;
		}

		public bool StopOnFailure()
		{
			return stopOnFailure;
		}

		public void SetStopOnFailure(bool value)
		{
			stopOnFailure = value;
		}

		public int Timeout()
		{
			return timeout;
		}

		public void SetTimeout(int value)
		{
			timeout = value;
		}

		public override string ToString()
		{
			return this.Title();
		}

		public string Serialize() {
			return this.Title() + TextResources.StringTable.Text224() 
				+ this.Host() + TextResources.StringTable.Text224() 
				+ Port().ToString() + TextResources.StringTable.Text224() 
				+ (WaitForAck() ? TextResources.StringTable.Text223() : TextResources.StringTable.Text225()) + TextResources.StringTable.Text224()
				+ Timeout().ToString() + TextResources.StringTable.Text224()
				+ (StopOnFailure() ? TextResources.StringTable.Text223() : TextResources.StringTable.Text225()); 
		}

		private void Assign(string newTitle, string newHost, int newPort, bool newWaitForAck, int newTimeout, bool newStopOnFailure)
		{
			// Tabs become spaces so that a title or host cannot add extra parts when the line is
			// split on tabs.
			SetTitle(newTitle.Replace('\t', ' '));
			SetHost(newHost.Replace('\t', ' '));
			SetPort(newPort);
			SetWaitForAck(newWaitForAck);
			SetTimeout(newTimeout);
			SetStopOnFailure(newStopOnFailure);
		}
	}
}
