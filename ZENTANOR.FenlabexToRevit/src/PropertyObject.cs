/*
 * Builds a tree of named nodes for a property editor. Each node owns a PropertyNodeList of
 * children. The list raises PreAddHandler before storing a node, so the owning node can set itself
 * as the child's Parent. Level then walks those Parent links back to the root.
 */
using System;
using System.Collections;
using System.Drawing;

namespace ZENTANOR.FenlabexToRevit
{
    public class PropertyNodeItem
    {
        private string NodeIcon = ""; // '节点文字前面的图标字符串。
        private string NodeDisplayName = "";// '显示在属性对象编辑框里的名字
        private object NodeTag = "";// '这里存放实体信息
        private object NodeHideInfo = null;// '存储节点的扩展数据
        private PropertyNodeItem NodeParent;     // '父结点
        private PropertyNodeList NodeChildren = null; // '子结点
        public string Icon { get { return NodeIcon; } set { NodeIcon = value; } }
        public string DisplayName { get { return NodeDisplayName; } set { NodeDisplayName = value; } }
        public object Tag { get { return NodeTag; } set { NodeTag = value; } }
        public object HideInfo { get { return NodeHideInfo; } set { NodeHideInfo = value; } }
        public PropertyNodeItem Parent
        {
            get { return NodeParent; }
            private set { NodeParent = value; }
        }
        public PropertyNodeList Children { get { return NodeChildren; } set { NodeChildren = value; } }

        /// <summary>
        /// Counts this node and each ancestor up to the root, so a root reports 1 and its direct
        /// child reports 2.
        /// </summary>
        public int Level
        {
            get
            {
                int ret = 0;
                PropertyNodeItem tmp = this;
                while (tmp != null)
                {
                    ret++;
                    tmp = tmp.Parent;
                }
                return ret;
            }
        }

        public PropertyNodeItem(string displayName,string tag="",string icon="")
        {
            Icon = icon;
            DisplayName = displayName;
            Tag = tag;
            Children = new PropertyNodeList();
            // Adding a node through Children.Add runs this handler first, which sets that node's
            // Parent to this node.
            Children.PreAddHandler += (s, e) =>
            {
                // The list passes the node being added as the sender.
                PropertyNodeItem child = s as PropertyNodeItem;
                child.Parent = this;
            };
        }
    }


    public class PropertyNodeList : CollectionBase
    {
        /// <summary>
        /// Called with the added node as sender.
        /// </summary>
        public EventHandler PreAddHandler;
        public void Add(PropertyNodeItem node)
        {
            if (PreAddHandler != null)
                PreAddHandler(node, new EventArgs());
            // Stores the node only after the handler has run.
            List.Add(node);
        }
    }

}
