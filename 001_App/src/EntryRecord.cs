using System;
namespace App
{ 
	/// <summary>
	/// One stored entry, serialised as six tab-separated fields.
	/// </summary>
	internal class EntryRecord
	{
		private const char FieldSeparator = '\t';

		private string title;
		private string location;
		private int line;
		private bool enabled;
		private bool selected;
		private int level;

		public EntryRecord(string title, string location, int line, bool enabled, int level, bool selected)
		{
			this.Assign(title, location, line, enabled, level, selected);
		}

		public EntryRecord(string serialized) {
			// Needs at least six fields, with integers in the third and fifth; otherwise indexing
			// or int.Parse throws.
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

		public string Location()
		{
			return location;
		}

		private void SetLocation(string value)
		{
			location = value;
		}

		public int Line()
		{
			return line;
		}

		private void SetLine(int value)
		{
			line = value;
		}

		public bool Enabled()
		{
			return enabled;
		}

		public void SetEnabled(bool value)
		{
			enabled = value;
		}

		public bool Selected()
		{
			return selected;
		}

		public void SetSelected(bool value)
		{
			selected = value;
		}

		public int Level()
		{
			return level;
		}

		public void SetLevel(int value)
		{
			level = value;
		}

		public override string ToString()
		{
			return this.Title();
		}

		public string Serialize() {
			return this.Title() + TextResources.StringTable.Text224() 
				+ this.Location() + TextResources.StringTable.Text224() 
				+ Line().ToString() + TextResources.StringTable.Text224() 
				+ (Enabled() ? TextResources.StringTable.Text223() : TextResources.StringTable.Text225()) + TextResources.StringTable.Text224()
				+ Level().ToString() + TextResources.StringTable.Text224()
				+ (Selected() ? TextResources.StringTable.Text223() : TextResources.StringTable.Text225()); 
		}

		private void Assign(string newTitle, string newLocation, int newLine, bool newEnabled, int newLevel, bool newSelected)
		{
			// Tabs in title and location become spaces so the tab-separated format can be split
			// back correctly.
			SetTitle(newTitle.Replace('\t', ' '));
			SetLocation(newLocation.Replace('\t', ' '));
			SetLine(newLine);
			SetEnabled(newEnabled);
			SetLevel(newLevel);
			SetSelected(newSelected);
		}
	}
}
