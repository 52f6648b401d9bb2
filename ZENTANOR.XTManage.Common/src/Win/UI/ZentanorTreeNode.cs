using System.Collections;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>A WinForms TreeNode whose child nodes and parent are ZentanorTreeNodes.</summary>
    public class ZentanorTreeNode : TreeNode
    {
        public ZentanorTreeNode()
        {
        }

        public ZentanorTreeNode(string text) : base(text)
        {
        }

        /// <summary>A node that opens expanded when <paramref name="expanded"/> is true.</summary>
        public ZentanorTreeNode(string text, bool expanded) : base(text)
        {
            Expanded = expanded;
        }

        public new ZentanorTreeNodeCollection Nodes
        {
            get { return new ZentanorTreeNodeCollection(base.Nodes); }
        }

        public new ZentanorTreeNode Parent
        {
            get { return base.Parent as ZentanorTreeNode; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }

        /// <summary>
        /// Whether the node offers a check box. The tree's CheckBoxes setting shows them on every
        /// node; this is kept as set.
        /// </summary>
        public bool ShowCheckBox { get; set; }
    }

    /// <summary>The child nodes of a ZentanorTreeView or ZentanorTreeNode.</summary>
    public class ZentanorTreeNodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection m_Nodes;

        public ZentanorTreeNodeCollection(TreeNodeCollection nodes)
        {
            m_Nodes = nodes;
        }

        public ZentanorTreeNode this[int index]
        {
            get { return (ZentanorTreeNode)m_Nodes[index]; }
        }

        public int Count
        {
            get { return m_Nodes.Count; }
        }

        public int Add(ZentanorTreeNode node)
        {
            return m_Nodes.Add(node);
        }

        public void Remove(ZentanorTreeNode node)
        {
            m_Nodes.Remove(node);
        }

        public void Clear()
        {
            m_Nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_Nodes.GetEnumerator();
        }
    }
}
