using System.Collections.Generic;

namespace ZENTANOR.RevitInitSetup.InitSetup
{
    /// <summary>
    /// 导航树的数据（InitSetups 按它建立左侧的 TreeView）
    /// </summary>
    public class ZentanorTree
    {
        public ZentanorTree()
        {
            Nodes = new ZentanorTreeNodeCollection(null);
        }

        public ZentanorTreeNodeCollection Nodes { get; private set; }
    }

    /// <summary>
    /// 导航树的节点：标题与子节点
    /// </summary>
    public class ZentanorTreeNode
    {
        public ZentanorTreeNode(ZentanorTreeNode parent, string text)
        {
            Parent = parent;
            Text = text;
            Nodes = new ZentanorTreeNodeCollection(this);
        }

        public ZentanorTreeNode Parent { get; private set; }

        public string Text { get; set; }

        public ZentanorTreeNodeCollection Nodes { get; private set; }
    }

    /// <summary>
    /// 节点集合，按加入的顺序
    /// </summary>
    public class ZentanorTreeNodeCollection : List<ZentanorTreeNode>
    {
        private readonly ZentanorTreeNode owner;

        public ZentanorTreeNodeCollection(ZentanorTreeNode owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// 加入一个标题为 text 的子节点并返回它
        /// </summary>
        public ZentanorTreeNode Add(string text)
        {
            ZentanorTreeNode node = new ZentanorTreeNode(owner, text);
            Add(node);
            return node;
        }
    }
}
