using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.ZentanorElementTypes
{
    public class TypeTree : UserControl
    {
        private ITreeViewFamily m_ITVFamily = null;
        private TypeParameters m_TypeParameters = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeViewFamily;

        #region Ctor
        public TypeTree()
        {
            InitializeComponent();
        }
        #endregion

        public void SetTreeViewFamily(ITreeViewFamily iTVFamily)
        {
            if (iTVFamily != null)
            {
                treeViewFamily.Nodes.Clear();

                foreach (TreeNode tn in iTVFamily.TreeNode.Nodes)
                {
                    treeViewFamily.Nodes.Add(tn);
                }

                SetFamily(iTVFamily.DefaultIFamily);

                m_ITVFamily = iTVFamily;
            }
        }
        private void treeViewFamily_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                IFamily iFamily = m_ITVFamily.GetIFamily(e.Node.Tag);
                if (iFamily != null)
                {
                    SetFamily(iFamily);
                }
            }
        }
        private void SetFamily(IFamily iFamily)
        {
            if (m_TypeParameters != null)
            {
                m_TypeParameters.SetFamily(iFamily);
            }
        }

        public TypeParameters TypeParameters
        {
            set { m_TypeParameters = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeViewFamily = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeViewFamily
            // 
            this.treeViewFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFamily.Location = new System.Drawing.Point(0, 0);
            this.treeViewFamily.Name = "treeViewFamily";
            this.treeViewFamily.Size = new System.Drawing.Size(150, 150);
            this.treeViewFamily.TabIndex = 47;
            this.treeViewFamily.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewFamily_NodeMouseClick);
            // 
            // TypeTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewFamily);
            this.Name = "TypeTree";
            this.ResumeLayout(false);
        }
    }
}
