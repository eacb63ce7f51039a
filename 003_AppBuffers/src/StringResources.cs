/*
 * Serves fixed English texts through numbered static accessors. Each accessor is an
 * expression-bodied method returning a literal, so every call yields the same string and nothing
 * is loaded at run time. RangeSplitter.GetField uses GetString48 and GetString9 as the name and
 * type of an unknown field. Several texts are fragments meant to be joined with values. Some
 * accessors return equal text, such as GetString50 and GetString54, or GetString59 and
 * GetString60, so editing one leaves its twin unchanged.
 */
namespace App.Localization
{
	/// <summary>
	/// The splitter's texts, in plain form: only the accessors that the code calls.
	/// </summary>
	internal static class StringResources
	{
		/// <summary>
		/// {0} is a composite-format placeholder, so this text and the next are meant for
		/// string.Format with one argument; for example, "About {0}" with "X" gives "About X".
		/// </summary>
		public static string GetString0() => "About {0}";

		public static string GetString1() => "Version {0}";

		/// <summary>
		/// Two CRLF pairs, which leave one blank line between the texts they join.
		/// </summary>
		public static string GetString2() => "\r\n\r\n";

		public static string GetString3() => "Runtime: .NET Framework 4";

		public static string GetString4() => "Runtime: .NET Framework 3.5";

		/// <summary>
		/// Ends with a space so that a number appended directly reads as one phrase; GetString7 is
		/// built the same way.
		/// </summary>
		public static string GetString5() => "Runtime: .NET Framework ";

		public static string GetString6() => "0.0";

		public static string GetString7() => "Runtime: version ";

		public static string GetString8() => "Runtime: not identified";

		public static string GetString9() => "";

		public static string GetString10() => ".";

		public static string GetString11() => "";

		/// <summary>
		/// From here to GetString29 the texts read as control names, and as one control.property
		/// resource key in GetString13, rather than as texts shown to the user.
		/// </summary>
		public static string GetString12() => "m_tableLayoutPanel";

		public static string GetString13() => "m_logoPictureBox.Image";

		public static string GetString14() => "m_logoPictureBox";

		public static string GetString15() => "Microsoft Sans Serif";

		public static string GetString16() => "m_labelProductName";

		public static string GetString17() => "Product Name";

		public static string GetString18() => "m_labelVersion";

		public static string GetString19() => "Version";

		public static string GetString20() => "m_labelCopyright";

		public static string GetString21() => "Copyright";

		public static string GetString22() => "m_labelCompanyName";

		public static string GetString23() => "Company Name";

		public static string GetString24() => "m_textBoxDescription";

		public static string GetString25() => "Description";

		public static string GetString26() => "m_panelButtons";

		public static string GetString27() => "m_okButton";

		public static string GetString28() => "&OK";

		public static string GetString29() => "AboutDialog";

		public static string GetString30() => "About";

		/// <summary>
		/// The leading or trailing spaces let these pieces sit next to numbers; for example, 12
		/// followed by GetString32 reads "12 read, ".
		/// </summary>
		public static string GetString31() => " s";

		public static string GetString32() => " read, ";

		public static string GetString33() => " kept";

		public static string GetString34() => "FilterHistory";

		public static string GetString35() => " | ";

		public static string GetString36() => " / ";

		public static string GetString37() => "Exclude ";

		public static string GetString38() => "Include ";

		public static string GetString39() => "-";

		/// <summary>
		/// GetString40 and GetString41 put single quotes around a value, so Name + " = '" + value +
		/// "'" reads Name = 'value'. GetString42 joins such conditions.
		/// </summary>
		public static string GetString40() => " = '";

		public static string GetString41() => "'";

		public static string GetString42() => " and ";

		public static string GetString43() => "\t";

		/// <summary>
		/// Equal to the text bool.ToString returns for false and for true.
		/// </summary>
		public static string GetString44() => "False";

		public static string GetString45() => "True";

		public static string GetString46() => " (";

		public static string GetString47() => ")";

		public static string GetString48() => "Unknown";

		public static string GetString49() => "File";

		public static string GetString50() => "Messages";

		public static string GetString51() => "Folder";

		public static string GetString52() => "Filter";

		public static string GetString53() => "Started";

		public static string GetString54() => "Messages";

		public static string GetString55() => "Elapsed";

		/// <summary>
		/// Has the form of a runtime full type name, with '+' separating the nested
		/// SelectedListViewItemCollection from ListView.
		/// </summary>
		public static string GetString56() => "System.Windows.Forms.ListView+SelectedListViewItemCollection";

		public static string GetString58() => "The segment must be three characters, the first a letter, e.g. PID.";

		public static string GetString59() => " (excluded)";

		public static string GetString60() => " (excluded)";

		public static string GetString61() => "https://example.org/";

		public static string GetString62() => "mailto:author@example.org";

		/// <summary>
		/// Progress fragments that each end where a count is appended; for example, GetString159
		/// followed by 40 reads "Reading files, messages so far: 40".
		/// </summary>
		public static string GetString159() => "Reading files, messages so far: ";

		public static string GetString160() => "Files read: ";

		public static string GetString161() => " messages";

		public static string GetString162() => "Applying the filter...";

		public static string GetString163() => "Filter applied, kept: ";

		/// <summary>
		/// GetString164 and GetString165 go on either side of a state name: "State " + x + " is not
		/// known".
		/// </summary>
		public static string GetString164() => "State ";

		public static string GetString165() => " is not known";

		public static string GetString166() => "ContactImage";

		public static string GetString167() => "WebsiteImage";

		public static string GetString168() => "SplashImage";

		public static string GetString169() => " (unlicensed: saving is disabled)";

		public static string GetString170() => "Saving is disabled without a licence";
	}
}
