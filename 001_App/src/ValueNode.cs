/*
 * A tree node that stores text only at the deepest level and otherwise nests it one child down.
 */
namespace App
{
	public class ValueNode : TreeNode
	{
		public ValueNode(string value, TreeNode parent) : base(value, parent)
		{
		}

		public override string Label()
		{
			if (Children() != null && Children().Count > 0)
			{
				return Children()[0].Label();
			}
			return text;
		}

		public override void Label(string value)
		{
			// A nonzero separator means a deeper level exists, so the value goes into a new child,
			// and Label() reads it back through the first child.
			if (RecordTree.SeparatorFor(this) != 0)
			{
				Children(new System.Collections.Generic.List<INode>());
				INode child = new ValueNode(value, this);
				Children().Add(child);
				return;
			}
			text = value;
		}
	}
}
