/*
 * Represents the message header line, whose leading name, field separator and encoding characters
 * are held as three separate children and rebuilt without separators between them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace App.Format
{	
	public class HeaderLine : IndentedNode
	{
		public HeaderLine(string text) : base(text)
		{
		}
		public override string Label()
		{
			// Needs at least three children, so a header never given text through Label(string)
			// throws. With separator '|', children N, '|', ENC, X, Y give 'N|ENC|X|Y', after
			// Remove drops the loop's trailing separator.
			if (Children() != null && Children().Count > 2)
			{
				StringBuilder builder = new StringBuilder();
				char separator = RecordTree.SeparatorFor(this);
				builder.Append(Children()[0].Label()).Append(Children()[1].Label());
				builder.Append(Children()[2].Label()).Append(separator);
				for (int i = 3; i < Children().Count; i++)
				{
					builder.Append(Children()[i].Label());
					builder.Append(separator);
				}
				builder.Remove(builder.Length - 1, 1);
				return builder.ToString();
			}
			throw new Exception(TextResources.StringTable.Text264());
		}
		public override void Label(string text)
		{
			char separator = RecordTree.SeparatorFor(this);
			this.Children(new List<INode>());
			string[] parts = text.Split(separator);
			Children().Add(new TreeNode(TextResources.StringTable.Text220(), this));
			Children().Add(new ValueNode(new string(RecordTree.GetSeparators(), 0, 1), this));
			Children().Add(new ValueNode(new string(RecordTree.GetSeparators(), 1, 4), this));
			// In a line of the form name, separator, encoding characters, separator, fields, parts
			// 0 and 1 are the name and encoding characters. The three fixed children above already
			// supply these from the string table and RecordTree's separators, so fields start at
			// part 2.
			for (int i = 2; i < parts.Length; i++)
			{
				INode child = new TreeNode(parts[i], this);
				Children().Add(child);
			}
		}
	}
}
