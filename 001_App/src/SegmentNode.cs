/*
 * Builds a mirror of a parsed node tree in which every element knows its parent, its number among
 * its siblings and its character offset in the message text. TreeBuilder uses these offsets to map
 * cursor positions to elements. The constructor recurses over all children at once, so a whole
 * segment's tokens exist as soon as its row is created.
 */
using System.Collections.Generic;
using App.Format;

namespace App
{
	public class SegmentNode : IToken
	{
		protected INode source;


		public INode Node()
		{
			return source;
		}

		private IList<IToken> members;

		private IToken parent;

		private int offset = 0;

		private string number;

		public SegmentNode(INode node, int position, string label)
		{
			source = node;
			this.Offset(position);
			this.Number(label);
			this.Members(new List<IToken>());
			if (node.Children() != null && node.Children().Count > 0)
			{
				int offset = 0;
				// A segment's children are numbered from 0, so field n is member n; all other levels
				// are numbered from 1.
				int number = 1;
				if (node.Depth == 0)
				{
					number--;
				}
				foreach (INode child in node.Children())
				{
					SegmentNode childNode = new SegmentNode(child, Offset() + offset, number.ToString());
					childNode.Parent(this);
					this.Members().Add(childNode);
					// Header children numbered below 2 are laid back to back, because HeaderLine
					// writes its name, field separator and encoding characters without separators
					// between them. Every other child advances by its length plus one separator.
					if (node is HeaderLine && number < 2)
					{
						offset += childNode.Length();
					}
					else
					{
						offset += childNode.Length() + 1;
					}
					number++;
				}
			}
		}

		public string Text()
		{
			return this.Node().Label();
		}

		public override string ToString()
		{
			return Text();
		}

		public char Separator()
		{
			return RecordTree.SeparatorFor(this.Node());
		}

		public static SegmentNode EmptyRoot = new SegmentNode(TreeNode.Empty, 0, TextResources.StringTable.Text3());

		public IList<IToken> Members()
		{
			return members;
		}

		public void Members(IList<IToken> value)
		{
			members = value;
		}

		public IToken Parent()
		{
			return parent;
		}

		public void Parent(IToken value)
		{
			parent = value;
		}

		public int Offset()
		{
			return offset;
		}

		public void Offset(int value)
		{
			offset = value;
		}

		public string Number()
		{
			return number;
		}

		public void Number(string value)
		{
			number = value;
		}

		public int Length()
		{
			return this.Node().Label().Length;
		}

		public IToken FirstMember()
		{
			if (this.Members() != null && this.Members().Count > 0)
			{
				return this.Members()[0];
			}
			return null;
		}
	}
}
