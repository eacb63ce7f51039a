using System.Collections.Generic;
using App.Format;

namespace App
{
	/// <summary>
	/// Wraps an INode in a tree that records each element's start offset in the rendered text, used
	/// to map a cursor position to an element.
	/// </summary>
	public class SegmentNode : IToken
	{
		protected INode source;


		public INode Context()
		{
			return source;
		}

		private IList<IToken> members;

		private IToken root;

		private int index = 0;

		private string suffix;

		public SegmentNode(INode node, int position, string label)
		{
			source = node;
			this.Index(position);
			this.Suffix(label);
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
					SegmentNode childNode = new SegmentNode(child, Index() + offset, (number).ToString() ?? TextResources.StringTable.Text3());
					childNode.Root(this);
					this.Members().Add(childNode);
					// The header's first children are adjacent and have no separator between them,
					// so no extra character is added for them.
					if (node is HeaderLine && number < 2)
					{
						offset += childNode.Total();
					}
					else
					{
						// The extra 1 accounts for the separator after each child; for example,
						// children of length 3 and 2 start at offsets 0 and 4.
						offset += childNode.Total() + 1;
					}
					number++;
				}
			}
		}

		public string Prefix()
		{
			return this.Context().Label();
		}

		public override string ToString()
		{
			return Prefix();
		}

		public char Marker()
		{
			return RecordTree.SeparatorFor(this.Context());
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

		public IToken Root()
		{
			return root;
		}

		public void Root(IToken value)
		{
			root = value;
		}

		public int Index()
		{
			return index;
		}

		public void Index(int value)
		{
			index = value;
		}

		public string Suffix()
		{
			return suffix;
		}

		public void Suffix(string value)
		{
			suffix = value;
		}

		public int Total()
		{
			return this.Context().Label().Length;
		}

		/// <summary>
		/// Returns the first child, not a sibling, and null when there are no children.
		/// </summary>
		public IToken Previous()
		{
			if (this.Members() != null && this.Members().Count > 0)
			{
				return this.Members()[0];
			}
			return null;
		}
	}
}
