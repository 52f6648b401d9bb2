/*
 * Edits the tree of header columns for the door and window table, which is stored as nested XML
 * elements under a Header root, and previews that tree in the grid. On load the saved file is
 * copied to a temp file, and the tree is built from that copy. Each add, delete, rename or
 * property change writes straight back to the temp file, so the tree and the temp XML stay in
 * step. Each tree node carries its element name as text and its Paramter attribute as Tag, and
 * every edit finds its XML element by that text. OK copies the temp file back over the saved one,
 * and Cancel leaves the saved file as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZENTANOR.WindowDoor.Statistic;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using System.IO;

namespace ZENTANOR.WindowDoor.Statistic
{
    public partial class HeaderEditForm : ModelessForm
    {
        private const string xmlName = "默认门窗表.xml";
        private const string tmpXmlName = "默认门窗表tmp.xml";
        /// <summary>
        /// These paths are set once in the constructor. Every edit reads and saves tempFile, and
        /// fileName is written only when OK is clicked.
        /// </summary>
        private string directory;
        private string fileName;
        private string tempFile;
        //节点属性集合
        private string[] paramters = new string[]{"未知", "名称", "类型标记", "宽度", "高度", 
            "各层樘数","总樘数","图集代号", "编号", "备注"};

        /// <summary>
        /// This highlight stays on the selected node while the tree lacks focus; tvHeader_Leave
        /// sets it and tvHeader_BeforeSelect clears it.
        /// </summary>
        private Color TreeViewSelectedColor = Color.FromArgb(51, 153, 255);

        public HeaderEditForm()
        {
            InitializeComponent();
            directory = Path.Combine(AppBaseInfo.AppRunPath, "ZentanorFamily\\门窗");
            fileName = Path.Combine(directory , xmlName);
            tempFile = Path.Combine(directory , tmpXmlName);
            // The combo items follow the order of paramters, so a combo index and an array index
            // name the same property, and tvHeader_AfterSelect relies on this.
            cmbParamter.Items.AddRange(paramters);
        }

        private void WindowDoorStatisticForm_Load(object sender, EventArgs e)
        {
            // The tree and the preview both read the temp copy. When no saved file exists, an
            // earlier temp file is used as it stands.
            if (File.Exists(fileName))
                File.Copy(fileName, tempFile, true);

            this.GetAllNode(tempFile);
            WindowDoorStatistic.BoundGridHeader(dgvView, tempFile);
        }

        /// <summary>
        /// Only a document whose root element is named Header is read; with any other root the tree
        /// stays empty.
        /// </summary>
        private void GetAllNode(string xmlPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlPath);
            XmlNodeList xmlRoots = xmlDoc.SelectNodes("Header");
            if (xmlRoots.Count > 0)
            {
                XmlNode parentNode = xmlRoots[0];
                GetAllNode(parentNode, null);
            }
        }

        /// <summary>
        /// Walks the XML depth first and mirrors each element as a tree node under tvNode, or at
        /// the top level when tvNode is null. Every element must carry a Paramter attribute.
        /// </summary>
        private void GetAllNode(XmlNode xmlNode, TreeNode tvNode)
        {
            foreach (XmlNode tmpNode in xmlNode.ChildNodes)
            {
                string tag = tmpNode.Attributes["Paramter"].Value.Trim();
                string text = tmpNode.Name;
                TreeNode node = null;
                if (tvNode == null)
                    node = tvHeader.Nodes.Add(text);
                else
                    node = tvNode.Nodes.Add(text);
                node.Tag = tag;
                // An element whose first child is text is treated as a leaf. An element with no
                // children also recurses, but the loop then does nothing.
                if (!(tmpNode.ChildNodes[0] is XmlText))
                    GetAllNode(tmpNode, node);
            }
            // This runs after every level of the recursion, and the last call, at the top, leaves
            // the whole tree expanded.
            tvHeader.ExpandAll();
        }

        private void HeaderEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {


        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The edits are copied back only over a saved file that already exists.
            if (File.Exists(fileName))
                File.Copy(tempFile, fileName, true);
            this.DialogResult = DialogResult.OK;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Searches depth first through every level, so names stay unique across the whole tree and
        /// not just among siblings.
        /// </summary>
        private bool NodeTextExists(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
                if (node.Text == text || NodeTextExists(node.Nodes, text))
                    return true;
            return false;
        }

        private string NewNodeText()
        {
            int n = tvHeader.GetNodeCount(true) + 1;
            while (NodeTextExists(tvHeader.Nodes, "新节点" + n))
                n++;
            return "新节点" + n;
        }

        //新增根节点
        private void btnAddNode_Click(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                // Nodes are found in the XML by their text, so new names start at the total node
                // count plus one and count up past any name in use: 5 nodes give "新节点6" if free.
                string text = NewNodeText();
                TreeNode tn = null;
                // The new node becomes a sibling of the selection: under the same parent, or at
                // the top level when the selection is a root.
                if (tvHeader.SelectedNode.Parent != null)
                {
                    tn = tvHeader.SelectedNode.Parent.Nodes.Add(text);
                }
                else if (tvHeader.SelectedNode.Parent == null && tvHeader.SelectedNode.Level == 0)
                {
                    tn = tvHeader.Nodes.Add(text);
                }
                else
                    return;
                tn.Tag = string.Empty;
                XmlNode xn = null;
                // For a root selection, the XML parent is the Header element, so the new element
                // lands last beside it, in the same order as in the tree.
                if (tvHeader.SelectedNode.Parent != null)
                {
                    xn = WindowDoorStatistic.GetXmlNode(tempFile, tvHeader.SelectedNode.Parent.Text);
                }
                else if (tvHeader.SelectedNode.Parent == null && tvHeader.SelectedNode.Level == 0)
                {
                    xn = WindowDoorStatistic.GetXmlNode(tempFile, tvHeader.SelectedNode.Text);
                    xn = xn.ParentNode;
                }
                else
                    return;
                // The node text doubles as the element name, so a name must be valid as an XML
                // element name.
                XmlElement xe = xn.OwnerDocument.CreateElement(text);
                xe.SetAttribute("Paramter", "");
                xn.AppendChild(xe);
                xn.OwnerDocument.Save(tempFile);
                tn.Expand();
                // Selecting the new node runs tvHeader_AfterSelect, which moves the property combo
                // to match the node's empty property.
                tvHeader.SelectedNode = tn;
            }
        }

        //新增子节点
        private void btnAddSubNode_Click(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                string text = NewNodeText();
               // The new node is appended last among the selection's children, just as its element
               // is appended last in the XML.
               TreeNode tn = tvHeader.SelectedNode.Nodes.Add(text);
                tn.Tag = string.Empty;
                //从XML中查到节点位置，插入新节点
                XmlNode xn = WindowDoorStatistic.GetXmlNode(tempFile, tvHeader.SelectedNode.Text);
                XmlElement xe = xn.OwnerDocument.CreateElement(text);
                xe.SetAttribute("Paramter", "");
                xn.AppendChild(xe);
                xn.OwnerDocument.Save(tempFile);
                tn.Parent.Expand();
                tvHeader.SelectedNode = tn;
            }
        }

        //表头重命名
        private void btnReName_Click(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                tvHeader.SelectedNode.BeginEdit();
            }
        }

        //删除节点
        private void btnDeleteNode_Click(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                // Cancels any label edit in progress before the node is removed.
                tvHeader.SelectedNode.EndEdit(true);
                XmlNode xn = WindowDoorStatistic.GetXmlNode(tempFile, tvHeader.SelectedNode.Text);
                XmlNode xnp = xn.ParentNode;
                // Removing the element drops its whole subtree, just as Remove drops the tree
                // node's children.
                xnp.RemoveChild(xn);
                xnp.OwnerDocument.Save(tempFile);
                tvHeader.SelectedNode.Remove();
            }
        }

        //预览表格
        private void btnReview_Click(object sender, EventArgs e)
        {
            // Rebuilds the grid from the temp file, so the preview shows every edit saved so far.
            WindowDoorStatistic.BoundGridHeader(dgvView, tempFile);
        }

        private void cmbParamter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                XmlNode xn = WindowDoorStatistic.GetXmlNode(tempFile, tvHeader.SelectedNode.Text);
                if (xn != null)
                {
                    string paraName = xn.Attributes["Paramter"].Value.Trim();
                    // The file is written only when the value changes, so tvHeader_AfterSelect,
                    // which sets the combo to the stored value, does not rewrite it. A stored
                    // value missing from the list is shown as the first item. When that changes
                    // the index, the first item is written here; for example, a new node with an
                    // empty value becomes "未知".
                    if (paraName != cmbParamter.SelectedItem.ToString())
                    {
                        XmlElement xe = xn as XmlElement;
                        xe.SetAttribute("Paramter", cmbParamter.SelectedItem.ToString());
                        xe.OwnerDocument.Save(tempFile);
                        tvHeader.SelectedNode.Tag = cmbParamter.SelectedItem.ToString();
                    }
                }
            }
        }

        private void tvHeader_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // e.Label is null when the text was not changed, so an unchanged, empty or identical
            // name cancels the edit.
            if (!string.IsNullOrEmpty(e.Label) && e.Label != e.Node.Text)
            {
                XmlNode xn = WindowDoorStatistic.GetXmlNode(tempFile, e.Node.Text);
                string paramter = xn.Attributes["Paramter"].Value.Trim();
                if (xn != null)
                {
                    // An XML element cannot be renamed in place. A new element with the new name
                    // therefore takes over the property and the children, then replaces the old
                    // element at the same position.
                    XmlElement xe = xn.OwnerDocument.CreateElement(e.Label);
                    xe.SetAttribute("Paramter", paramter);
                    // Children are copied to a list first because AppendChild moves each one out
                    // of xn.ChildNodes, which would disturb enumerating that live list.
                    List<XmlNode> lstNode = new List<XmlNode>();
                    lstNode.AddRange(xn.ChildNodes.Cast<XmlNode>());
                    foreach (var item in lstNode)
                    {
                        xe.AppendChild(item);
                    }
                    xn.ParentNode.ReplaceChild(xe, xn);
                    xe.OwnerDocument.Save(tempFile);
                }
            }
            else
            {
                e.CancelEdit = true;
            }
        }

        private void tvHeader_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //取出当前节点的属性
            string paramter = tvHeader.SelectedNode.Tag.ToString();
            List<string> paraList = paramters.ToList<string>();
            // An unknown or empty property gives -1 and falls back to the first entry.
            int index = paraList.IndexOf(paramter);
            //设置属性下拉选项选中
            if(index==-1)
                index = 0;
            cmbParamter.SelectedIndex = index;
        }

        private void tvHeader_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                // Clears the highlight that tvHeader_Leave put on the old selection before the
                // selection moves.
                tvHeader.SelectedNode.BackColor = System.Drawing.Color.Empty;
                tvHeader.SelectedNode.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void tvHeader_Leave(object sender, EventArgs e)
        {
            if (tvHeader.SelectedNode != null)
            {
                // Keeps the selection visible when focus moves to the buttons or the combo, which
                // act on it.
                tvHeader.SelectedNode.BackColor = TreeViewSelectedColor;
                tvHeader.SelectedNode.ForeColor = System.Drawing.Color.White;
            }
        }
    
    }
}
