/*
 * Wraps one parsed segment as a top-level SegmentNode row, reading the segment name from its first
 * child.
 */
namespace App
{
	public class NamedNode : SegmentNode
	{
		public NamedNode(IndentedNode entry, int position) : base(entry, position, TextResources.StringTable.Text263())
		{
		}

		public string Name()
		{
			return source.GetChildAt(0).Label();
		}

		public IndentedNode Entry()
		{
			return source as IndentedNode;
		}
	}
}
