namespace AppUi {
	/// <summary>
	/// The phase of a connection.
	/// </summary>
	internal enum Phase {
		Initial = 0,
		Running = 1,
		Stopped = 2,
	}
}
