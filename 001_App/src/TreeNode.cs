/*
 * A tree node whose text is split into child nodes by a separator that RecordTree chooses for each
 * node, then joined back when read. The Label setter builds children recursively, because each
 * child's constructor sets its own label. The getter joins the children's labels with the same
 * separator, or returns the stored text for a leaf. Children are addressed 1-based through
 * GetChildAt and SetChildAt.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
namespace App
{
    [DefaultMember("Item")]
    public class TreeNode : INode
    {
        internal TreeNode()
        {
        }


        public TreeNode(string label, TreeNode parent)
        {
            if (label == null)
            {
                throw new Exception();
            }
            // Parent is set before Label because Label passes this node to SeparatorFor, which
            // then already sees where the node sits.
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
        /// Counts the parent links up to the root, so a root is depth 0 and its children are depth
        /// 1.
        /// </summary>
        public int Depth
        {
            get
            {
                int depth = 0;
                INode node = this;
                while (node.Parent != null)
                {
                    node = node.Parent;
                    depth++;
                }
                return depth;
            }
        }

        public virtual string Label()
        {
            {
                // Every child must be a TreeNode, since the foreach casts each one. With separator
                // '|' and children "a" and "b", the builder holds "a|b|" and the final Remove
                // drops the trailing '|'.
                if (this.Children() != null && this.Children().Count > 0)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    foreach (TreeNode child in this.Children())
                    {
                        stringBuilder.Append(child.Label()).Append(RecordTree.SeparatorFor(this));
                    }
                    stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    return stringBuilder.ToString();
                }
                else
                {
                    return this.text;
                }
            }
        }

        public virtual void Label(string value)
        {
            {
                char separator = RecordTree.SeparatorFor(this);
                // A zero separator makes a leaf that keeps the text. Otherwise any previous
                // children are replaced, and even an empty value yields one empty child.
                if (separator > '\0')
                {
                    this.Children(new List<INode>());
                    foreach (string part in value.Split(new char[] { separator }))
                    {
                        this.Children().Add(new TreeNode(part, this));
                    }
                }
                else
                {
                    this.text = value;
                }
            }
        }

        /// <summary>
        /// The index is 1-based. Index 0, a negative index, an index past Count or a missing child
        /// list all return the shared Empty node instead of throwing. With 3 children, index 3
        /// returns Children()[2] and index 4 returns Empty.
        /// </summary>
        public virtual INode GetChildAt(int index)
        {
            if (this.Children() == null || this.Children().Count < index || index < 1)
            {
                return TreeNode.Empty;
            }
            else
            {
                return this.Children()[index - 1];
            }
        }

        /// <summary>
        /// The index is 1-based and index &lt; 1 is ignored. An index past the end pads the list
        /// with empty nodes first, so the new node lands at that index.
        /// </summary>
        public virtual void SetChildAt(int index, INode value)
        {
            // The child list must already exist here, since Children().Count is read without a
            // null check.
            int position = index - 1;
            if (position >= 0)
            {
                if (index <= this.Children().Count)
                {
                    this.Children().RemoveAt(position);
                    value.Parent = this;
                    this.Children().Insert(position, value);
                }
                else
                {
                    // Each padding slot gets an empty node of its own. In this branch value.Parent
                    // is not set.
                    int slot = this.Children().Count;
                    // With 2 children and index 5, slots 2 and 3 get empty nodes and value goes
                    // into slot 4, leaving 5 children.
                    while (slot < position)
                    {
                        this.Children().Insert(slot, new TreeNode("", this));
                        slot++;
                    }
                    this.Children().Insert(position, value);
                }
            }
        }

        private INode parent;

        private IList<INode> children;

        protected string text;

        /// <summary>
        /// One shared node with no parent, children or text, returned for every out-of-range
        /// GetChildAt.
        /// </summary>
        public static readonly TreeNode Empty = new TreeNode();
    }
}
