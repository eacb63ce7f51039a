using System.IO;

namespace TextResources
{
	/// <summary>
	/// The sender's texts, one accessor per entry that the code calls.
	/// </summary>
	internal static class StringTable
	{
		/// <summary>
		/// The unset marker: Logger's initial file path and the label of an empty token.
		/// </summary>
		public static string Text3() => "";

		public static string Text29() => "The configuration file was not found.";

		public static string Text35() => "[";

		public static string Text36() => "] ";

		public static string Text37() => " on ";

		/// <summary>
		/// A date format that is also used in log file names.
		/// </summary>
		public static string Text38() => "yyyy-MM-dd";

		public static string Text39() => " at ";

		public static string Text40() => "HH:mm:ss";

		public static string Text41() => "";

		public static string Text42() => " at ";

		public static string Text43() => "";

		public static string Text44() => " at ";

		public static string Text45() => "Cannot read the log file size: ";

		public static string Text46() => ".trim";

		public static string Text47() => ".";

		public static string Text48() => "en-US";

		/// <summary>
		/// The week number's digits are appended to this format.
		/// </summary>
		public static string Text49() => "yyyy'-W'";

		public static string Text50() => "yyyy-MM";

		public static string Text51() => "_";

		public static string Text52() => Path.DirectorySeparatorChar.ToString();

		public static string Text53() => "yyyy-MM-dd";

		public static string Text54() => " ";

		public static string Text55() => "HH:mm:ss.fff";

		public static string Text56() => " ";

		public static string Text57() => " [";

		public static string Text58() => "] ";

		public static string Text59() => ".log";

		public static string Text60() => "Could not connect to ";

		public static string Text61() => ".";

		public static string Text62() => "No address could be connected for ";

		/// <summary>
		/// The encoding of message files and of the bytes on the wire.
		/// </summary>
		public static string Text63() => "iso-8859-1";

		public static string Text64() => "Loaded: ";

		public static string Text65() => "   Recorded: ";

		public static string Text66() => "   Acknowledged: ";

		public static string Text67() => " (";

		public static string Text68() => " passed, ";

		public static string Text69() => " failed), average ";

		public static string Text70() => " s";

		public static string Text71() => "   Not acknowledged: ";

		public static string Text72() => " stopped, ";

		public static string Text73() => " timed out, ";

		public static string Text74() => " not awaited)";

		/// <summary>
		/// The settings key of a kept destination; the slot number is appended.
		/// </summary>
		public static string Text78() => "Destination";

		/// <summary>
		/// 79 joins the levels of an element's path, 80 comes before its value.
		/// </summary>
		public static string Text79() => ".";

		public static string Text80() => " = ";

		public static string Text81() => "Message ";

		public static string Text86() => ":";

		/// <summary>
		/// 218 and 219 enclose the occurrence number in a segment's path, as in PID[1].
		/// </summary>
		public static string Text218() => "[";

		public static string Text219() => "]";

		/// <summary>
		/// The header segment's name: exactly three characters.
		/// </summary>
		public static string Text220() => "MSH";

		/// <summary>
		/// The segment terminator on the wire: one character.
		/// </summary>
		public static string Text221() => "\r";

		public static string Text222() => "\r\n";

		public static string Text223() => "True";

		/// <summary>
		/// The field separator of a saved destination: exactly one tab.
		/// </summary>
		public static string Text224() => "\t";

		public static string Text225() => "False";

		public static string Text226() => "Logo";

		public static string Text227() => "Banner";

		public static string Text228() => "Unsupported token depth: ";

		public static string Text229() => ".";

		public static string Text230() => "Socket error ";

		public static string Text231() => " connecting to ";

		public static string Text232() => ".";

		public static string Text233() => "Sent: ";

		public static string Text234() => "Waiting up to ";

		public static string Text235() => " s for the acknowledgement.";

		public static string Text236() => "No acknowledgement came in time.";

		/// <summary>
		/// The acknowledgement code that marks a reply as failed.
		/// </summary>
		public static string Text237() => "AE";

		public static string Text238() => "MSA";

		public static string Text239() => "Received: ";

		public static string Text240() => "The connection failed while sending to ";

		public static string Text241() => " sending to ";

		public static string Text242() => "Sending failed (";

		public static string Text243() => ").";

		public static string Text244() => "The receive ended on a closed connection.";

		public static string Text245() => " Error code: ";

		public static string Text246() => "Messages ";

		public static string Text247() => " to ";

		public static string Text248() => ", selected: ";

		public static string Text249() => "\r\n\r\n";

		public static string Text250() => "The message was copied; it has no reply yet.";

		public static string Text251() => "The clipboard could not be used.";

		public static string Text263() => "Segment";

		public static string Text264() => "The header segment is too short.";
	}
}
