namespace AppUi {
	/// <summary>
	/// A row of the connections list: its column texts and its phase.
	/// </summary>
	internal interface INameList {
		string[] Names();

		/// <summary>The phase, as an int.</summary>
		int GetPhase();
	}
}
