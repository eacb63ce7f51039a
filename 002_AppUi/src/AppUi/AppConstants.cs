namespace AppUi {
	internal static class AppConstants {
		/// <summary>The segment terminator.</summary>
		internal const char SegmentTerminator = '\r';
	}
}
