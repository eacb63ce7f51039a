/*
 * Parses message text line by line into segments, ignoring everything before the first header
 * line, and stores each segment under a title-and-occurrence key. The separator characters are
 * static and replaced on every parse, so all trees and nodes share them. SeparatorFor maps a
 * node's depth to one of them, and BuildText joins the segment labels back into text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using App.Format;

namespace App
{ 
	public class RecordTree
	{
		public const int ZeroCode = 0;
		public const int TwoCode = 2;
		public const int FourCode = 4;
		public const int OneCode = 1;
		public const int ThreeCode = 3;

		/// <summary>
		/// SeparatorFor uses index 0 for depth 0, 2 for depth 1, 1 for depth 2 and 4 for depth 3;
		/// it never returns index 3.
		/// </summary>
		private static char[] separators = { '|', '^', '~', '\\', '&' };

		private IDictionary<string, ITextBlock> entries = new Dictionary<string, ITextBlock>();
		private Dictionary<string, ITextBlock> lastByTitle = new Dictionary<string, ITextBlock>();

		public RecordTree(string text)
		{
			this.Parse(text);
		}

		public RecordTree(char[] text) : this(new string(text)) { }

		public IList<IndentedNode> CollectEntries()
		{
			IList<IndentedNode> result = new List<IndentedNode>();
			foreach (ITextBlock block in entries.Values)
			{
				foreach (IndentedNode item in block.Items())
				{
					result.Add(item);
				}
			}
			return result;
		}

		public static char[] GetSeparators()
		{
			return separators;
		}

		private static void SetSeparators(char[] value)
		{
			separators = value;
		}

		internal ITextBlock FindNode(string title, int occurrence)
		{
			ITextBlock block = null;
			entries.TryGetValue(this.KeyFor(title, occurrence), out block);
			return block;
		}

		/// <summary>
		/// A segment's first occurrence is 1, the second 2, and so on, so each key is
		/// unique per occurrence.
		/// </summary>
		private string KeyFor(string title, int occurrence)
		{
			return title + TextResources.StringTable.Text218() + occurrence.ToString() + TextResources.StringTable.Text219();
		}

		public IndentedNode FindEntry(string title, int occurrence)
		{
			return this.FindNode(title, occurrence) as IndentedNode;
		}

		private void Parse(string text)
		{
			StringReader reader = new StringReader(text);
			bool headerFound = false;
			while (true)
			{
				string line = reader.ReadLine();
				if (line == null)
				{
					break;
				}
				if (!headerFound)
				{
					if (line.Trim().StartsWith(TextResources.StringTable.Text220()))
					{
						// Takes the five characters after a three-character prefix: for a trimmed
						// line 'ABC|^~\&|X' they are '|', '^', '~', '\', '&'. A line shorter than
						// eight characters throws.
						SetSeparators(line.Trim().Substring(3, 5).ToCharArray());
						Add(new HeaderLine(line));
						headerFound = true;
					}
				}
				else
				{
					// Every later line becomes a segment, with no check on its content.
					Add(new IndentedNode(line));
				}
			}
		}

		/// <summary>
		/// Numbers repeated titles in arrival order: a third segment with the same title gets
		/// occurrence 3. A duplicate key throws from the dictionary.
		/// </summary>
		private void Add(ITextBlock block)
		{
			ITextBlock previous;
			if (lastByTitle.TryGetValue(block.Title(), out previous))
			{
				block.Occurrence(previous.Occurrence() + 1);
				lastByTitle[block.Title()] = block;
			}
			else
			{
				block.Occurrence(1);
				lastByTitle.Add(block.Title(), block);
			}
			entries.Add(new KeyValuePair<string, ITextBlock>(this.KeyFor(block.Title(), block.Occurrence()), block));
		}

		private void Add(IndentedNode node)
		{
			// The cast selects the ITextBlock overload; without it, this call would resolve to
			// this same method and recurse.
			this.Add((ITextBlock)node);
		}

		public static char SeparatorFor(INode node)
		{
			// With the default separators, depth 0 gives '|', 1 gives '~', 2 gives '^' and 3 gives
			// '&'. Any deeper node gets '\0', which ValueNode treats as having no separator.
			switch (node.Depth)
			{
				case 0:
					return GetSeparators()[0];
				case 1:
					return GetSeparators()[2];
				case 2:
					return GetSeparators()[1];
				case 3:
					return GetSeparators()[4];
				default:
					return '\0';
			}
		}

		public string BuildText()
		{
			StringBuilder builder = new StringBuilder();
			foreach (IndentedNode item in this.CollectEntries())
			{
				builder.Append(item.Label()).Append(TextResources.StringTable.Text221());
			}
			return builder.ToString();
		}

		public override string ToString()
		{
			// Swaps each segment terminator for another string-table value, giving a display form
			// distinct from BuildText.
			return BuildText().Replace(TextResources.StringTable.Text221(), TextResources.StringTable.Text222());
		}
	}
}
