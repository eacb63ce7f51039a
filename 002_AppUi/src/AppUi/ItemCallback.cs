namespace AppUi {
	/// <summary>
	/// Notifies that a connection has received.
	/// </summary>
	internal delegate void ItemCallback(ClientConnection connection);
}
