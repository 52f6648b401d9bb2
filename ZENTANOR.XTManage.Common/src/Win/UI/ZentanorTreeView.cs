using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.Win.UI
{
    /// <summary>
    /// A WinForms TreeView of ZentanorTreeNodes. With TriStateMode, checking a node checks its
    /// whole branch, and a node stays checked while any of its children is. Edited is raised after
    /// a label edit has changed a node's text.
    /// </summary>
    public class ZentanorTreeView : TreeView, ISupportInitialize
    {
        private readonly ZentanorElement m_RootElement = new ZentanorElement();
        private bool m_Cascading;

        public event EventHandler Edited;

        public ZentanorElement RootElement
        {
            get { return m_RootElement; }
        }

        public new ZentanorTreeNodeCollection Nodes
        {
            get { return new ZentanorTreeNodeCollection(base.Nodes); }
        }

        public new ZentanorTreeNode SelectedNode
        {
            get { return base.SelectedNode as ZentanorTreeNode; }
            set { base.SelectedNode = value; }
        }

        public bool AllowEdit
        {
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        public bool TriStateMode { get; set; }

        /// <summary>Starts editing the text of the selected node.</summary>
        public void BeginEdit()
        {
            if (SelectedNode != null)
            {
                LabelEdit = true;
                SelectedNode.BeginEdit();
            }
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (!e.CancelEdit && e.Label != null)
            {
                e.Node.Text = e.Label;
                if (Edited != null)
                    Edited(this, EventArgs.Empty);
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!TriStateMode || m_Cascading)
                return;
            m_Cascading = true;
            try
            {
                SetBranch(e.Node, e.Node.Checked);
                for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
                {
                    bool anyChecked = false;
                    foreach (TreeNode child in parent.Nodes)
                        anyChecked |= child.Checked;
                    parent.Checked = anyChecked;
                }
            }
            finally
            {
                m_Cascading = false;
            }
        }

        private static void SetBranch(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                SetBranch(child, isChecked);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
