using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
namespace App
{
    /// <summary>
    /// A node of a separator-delimited record. Leaves hold text; inner nodes hold children that are
    /// split from and joined back into their label.
    /// </summary>
    [DefaultMember("Item")]
    public class TreeNode : INode
    {
        internal TreeNode()
        {
        }


        /// <summary>
        /// A null label is refused because the Label setter splits it.
        /// </summary>
        public TreeNode(string label, TreeNode parent)
        {
            if (label == null)
            {
                throw new Exception();
            }
            // Parent must be set before Label, because SeparatorFor(this) may depend on the node's
            // position, for example its Depth.
            this.Parent = parent;
            this.Label(label);
        }

        public INode Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        public virtual IList<INode> Children()
        {
            return this.children;
        }

        public virtual void Children(IList<INode> value)
        {
            this.children = value;
        }

        /// <summary>
        /// The root has depth 0; each step up to a non-null parent adds 1.
        /// </summary>
        public int Depth
        {
            get
            {
                int num = 0;
                INode e = this;
                while (e.Parent != null)
                {
                    e = e.Parent;
                    num++;
                }
                return num;
            }
        }

        public virtual string Label()
        {
            {
                // The label of an inner node is rebuilt from its children each time it is read, so
                // it reflects later edits to those children.
                bool flag = this.Children() != null && this.Children().Count > 0;
                string result;
                if (flag)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (TreeNode child in this.Children())
                    {
                        stringBuilder.Append(child.Label()).Append(RecordTree.SeparatorFor(this));
                    }
                    // Drops the trailing separator, which is one character. For children "A" and
                    // "B" joined by '|', the result is "A|B".
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    result = stringBuilder.ToString();
                }
                else
                {
                    result = this.text;
                }
                return result;
            }
        }

        public virtual void Label(string value)
        {
            {
                char c = RecordTree.SeparatorFor(this);
                // A separator of '\0' marks a leaf, where the text is kept as is. Otherwise any
                // existing children are replaced by new ones.
                bool flag = c > '\0';
                if (flag)
                {
                    this.Children(new List<INode>());
                    string[] array = value.Split(new char[] { c });
                    foreach (string part in array)
                    {
                        INode item = new TreeNode(part, this);
                        this.Children().Add(item);
                    }
                }
                else
                {
                    this.text = value;
                }
            }
        }

        /// <summary>
        /// Indexes are 1-based. Out-of-range indexes, or a node with no children, return the shared
        /// Empty node instead of throwing.
        /// </summary>
        public virtual INode GetChildAt(int i)
        {
            bool flag = this.Children() == null || this.Children().Count < i || i < 1;
            INode result;
            if (flag)
            {
                result = TreeNode.Empty;
            }
            else
            {
                result = this.Children()[i - 1];
            }
            return result;
        }

        /// <summary>
        /// The index is 1-based and i &lt; 1 is ignored. An index past the end pads the list with
        /// empty nodes first, so the new node lands at position i.
        /// </summary>
        public virtual void SetChildAt(int i, INode val)
        {
            int num = i - 1;
            bool flag = num < 0;
            if (!flag)
            {
                bool flag2 = i <= this.Children().Count;
                if (flag2)
                {
                    this.Children().RemoveAt(num);
                    val.Parent = this;
                    this.Children().Insert(num, val);
                }
                else
                {
                    // Each padding slot gets an empty node of its own. In this branch val.Parent
                    // is not set.
                    int num2 = this.Children().Count;
                    while (num2 < num)
                    {
                        TreeNode item = new TreeNode("", this);
                        this.Children().Insert(num2, item);
                        num2++;
                    }
                    this.Children().Insert(num, val);
                }
            }
        }

        private INode parent;

        private IList<INode> children;

        protected string text;

        public static readonly TreeNode Empty = new TreeNode();
    }
}
