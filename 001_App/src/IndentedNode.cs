/*
 * A parsed segment line that is its own one-item text block for RecordTree, keyed by title and
 * occurrence. Its index accessors place field n at base child n+1. The multi-level GetAt and SetAt
 * walk field, repetition, component and subcomponent, and use repetition 1 when none is given.
 */
using System.Collections.Generic;

namespace App
{
    public class IndentedNode : TreeNode, ITextBlock
    {
        private int occurrence = 1;

        public IndentedNode(string text) : base(text, null)
        {
        }

        public IList<IndentedNode> Items()
        {
            List<IndentedNode> items = new List<IndentedNode>();
            items.Add(this);
            return items;
        }

        /// <summary>
        /// Calls the base accessor directly, so position 1 here is not shifted by this class's
        /// override.
        /// </summary>
        public string Title()
        {
            return base.GetChildAt(1).Label();
        }

        public int Occurrence()
        {
            return occurrence;
        }

        public void Occurrence(int value)
        {
            occurrence = value;
        }

        /// <summary>
        /// Builds the same text that RecordTree.KeyFor makes from this title and occurrence, so a
        /// path can be matched against tree keys and row names.
        /// </summary>
        public string Path()
        {
            return Title() + TextResources.StringTable.Text218() + Occurrence().ToString() + TextResources.StringTable.Text219();
        }

        public INode GetAt(int field, int repeat, int component, int subcomponent)
        {
            return base.GetChildAt(field + 1).GetChildAt(repeat).GetChildAt(component).GetChildAt(subcomponent);
        }

        public void SetAt(int field, int repeat, int component, int subcomponent, INode value)
        {
            base.GetChildAt(field + 1).GetChildAt(repeat).GetChildAt(component).SetChildAt(subcomponent, value);
        }

        public INode GetAt(int field, int component, int subcomponent)
        {
            return this.GetAt(field, 1, component, subcomponent);
        }

        public void SetAt(int field, int component, int subcomponent, INode value)
        {
            this.SetAt(field, 1, component, subcomponent, value);
        }

        public INode GetAt(int field, int component)
        {
            // Uses this class's overridden accessor, so the field index shifts differently from
            // the four-level GetAt and SetAt.
            return this.GetChildAt(field).GetChildAt(1).GetChildAt(component).GetChildAt(1);
        }

        public void SetAt(int field, int component, INode value)
        {
            this.GetChildAt(field).GetChildAt(1).GetChildAt(component).SetChildAt(1, value);
        }

        /// <summary>
        /// Every call through this override, including those from the two-level GetAt and SetAt,
        /// lands one position later in the base child list.
        /// </summary>
        public override INode GetChildAt(int field)
        {
            return base.GetChildAt(field + 1);
        }

        public override void SetChildAt(int field, INode value)
        {
            base.SetChildAt(field + 1, value);
        }
    }
}
