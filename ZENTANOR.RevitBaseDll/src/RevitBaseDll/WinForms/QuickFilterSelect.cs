/*
 * Builds a checkable tree of the active view's elements for quick filtered selection. On load,
 * distinct categories form the roots, with families below them and family symbols below the
 * families. Categories with no family elements instead get one child per distinct element name.
 * Checking a node checks its whole subtree, and unchecking one clears every ancestor. On confirm,
 * the tree is walked top-down and the elements matched by each checked node, taken from the list
 * captured at load, replace the current selection. The form then closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.RevitBaseDll.WinForms
{
    public class QuickFilterSelect : ModelessForm
    {
        public QuickFilterSelect()
        {
            this.InitializeComponent();
            this.AutoConfigForm();
        }

        private void QuickFilterSelect_Load(object sender, EventArgs e)
        {
            // Checkboxes and the AfterCheck handler are set up at load, so the handler sees only
            // user-driven and cascaded changes, not node creation.
            this.tvElement.CheckBoxes = true;
            this.tvElement.AfterCheck += new TreeViewEventHandler(tvElement_AfterCheck);

            // The elements are captured once here, and btnConfirm_Click later filters this same
            // list. Elements added to the view while the form is open are not offered or matched.
            m_ListViewEle = this.wrapper.Doc.GetElements(this.wrapper.ActiveView);

            List<Autodesk.Revit.DB.Category> lstCategory = new List<Autodesk.Revit.DB.Category>();
            // Categories are deduplicated with IsEqual through a linear FindIndex, so the list
            // holds one entry per distinct category in first-seen order. Elements without a
            // category are left out of the tree entirely.
            foreach (var ele in m_ListViewEle)
            {
                var cat = ele.Category;
                if (cat == null)
                {
                    continue;
                }

                var index = lstCategory.FindIndex(p => p.IsEqual(cat));
                if (index < 0)
                {
                    lstCategory.Add(cat);
                }
            }

            foreach (var cat in lstCategory)
            {
                var cateTreeNode = new TreeNode();
                cateTreeNode.Text = cat.Name;
                cateTreeNode.Tag = cat;
                this.tvElement.Nodes.Add(cateTreeNode);

                // This holds all elements of the current category, and the same filter is repeated
                // in btnConfirm_Click so both sides match elements the same way.
                var eles = m_ListViewEle.FindAll(p => (p.Category != null) && (p.Category.IsEqual(cat)));
                var lstFamilys = new List<Autodesk.Revit.DB.Family>();
                foreach (var ele in eles)
                {
                    var family = ele.GetFamily();
                    if (family == null)
                    {
                        continue;
                    }

                    var index = lstFamilys.FindIndex(p => p.IsEqual(family));
                    if (index < 0)
                    {
                        lstFamilys.Add(family);
                    }
                }

                // This branch runs only if no element of the category yields a family. Elements
                // with an empty Name get no node, and repeated names collapse into one node whose
                // Tag is the name string.
                if (lstFamilys.Count == 0)
                {
                    // 没有族（直接图元）
                    var lNames = new List<string>();
                    foreach (var ele in eles)
                    {
                        var name = ele.Name;
                        if (name.Length != 0 && !lNames.Contains(name))
                        {
                            lNames.Add(name);
                        }
                    }

                    foreach (var name in lNames)
                    {
                        var nodeName = new TreeNode();
                        nodeName.Text = name;
                        nodeName.Tag = name;
                        cateTreeNode.Nodes.Add(nodeName);
                    }

                    // These name nodes have no children, so the family and symbol levels are
                    // skipped for this category.
                    continue;
                }

                foreach (var family in lstFamilys)
                {
                    var familyTreeNode = new TreeNode();
                    familyTreeNode.Text = family.Name;
                    familyTreeNode.Tag = family;
                    cateTreeNode.Nodes.Add(familyTreeNode);

                    // Symbols are deduplicated per family in the same way as categories. Elements
                    // without a symbol add nothing at this level.
                    var lstEles = eles.FindAll(p => (p.GetFamily() != null) && (p.GetFamily().IsEqual(family)));
                    var lstSymbol = new List<Autodesk.Revit.DB.FamilySymbol>();
                    foreach (var ele in lstEles)
                    {
                        var symbo = ele.GetFamilySymbol();
                        if (symbo == null)
                        {
                            continue;
                        }

                        var index = lstSymbol.FindIndex(p => p.IsEqual(symbo));
                        if (index < 0)
                        {
                            lstSymbol.Add(symbo);
                        }
                    }

                    foreach (var symbo in lstSymbol)
                    {
                        var nodeSymbol = new TreeNode();
                        nodeSymbol.Text = symbo.Name;
                        // Each node's Tag keeps the Revit object or name string, and
                        // btnConfirm_Click casts it back to decide which level a node belongs to.
                        nodeSymbol.Tag = symbo;
                        familyTreeNode.Nodes.Add(nodeSymbol);
                    }
                }
            }
        }

        /// <remarks>
        /// 勾选节点时同步勾选其全部子节点；取消勾选时逐级取消其父节点的勾选。
        /// </remarks>
        private void tvElement_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a node's Checked property raises AfterCheck again. Clearing the flag makes
            // those nested events return at once, so only the user's own click runs the cascade.
            if (!m_Check)
            {
                return;
            }

            m_Check = false;

            TreeNode tnCur = e.Node;

            bool blnCheck = tnCur.Checked;

            this.CheckSubNode(tnCur, blnCheck);

            // Unchecking clears the whole parent chain, but checking never checks a parent. For
            // example, checking every symbol under a family leaves the family and its category
            // unchecked.
            if (!blnCheck)
            {
                while (tnCur.Parent != null)
                {
                    tnCur.Parent.Checked = blnCheck;
                    tnCur = tnCur.Parent;
                }
            }

            m_Check = true;
        }

        /// <summary>
        /// 选中节点的子节点都选中
        /// </summary>
        /// <param name="tnCur">当前节点</param>
        /// <param name="blnCheck">是否选中</param>
        private void CheckSubNode(TreeNode tnCur, bool blnCheck)
        {
            // Recurses through every descendant, which is at most two levels below a category in
            // this tree.
            foreach (TreeNode tn in tnCur.Nodes)
            {
                tn.Checked = blnCheck;
                this.CheckSubNode(tn, blnCheck);
            }
        }

        /// <summary>
        /// 关闭按钮，关闭窗口
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 遍历树节点，有那个被钩选就执行对应操作
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            var eles = new List<Autodesk.Revit.DB.Element>();
            // The highest checked node on a path decides the result. A checked category adds all
            // its elements and its children are ignored. If the category is unchecked, a checked
            // family or name node adds its matches. Otherwise, only checked symbol nodes add
            // theirs.
            foreach (TreeNode cNode in this.tvElement.Nodes)
            {
                var cat = cNode.Tag as Autodesk.Revit.DB.Category;
                var cEles = m_ListViewEle.FindAll(p => (p.Category != null) && (p.Category.IsEqual(cat)));
                if (cNode.Checked)
                {
                    eles.AddRange(cEles);
                }
                else
                {
                    foreach (TreeNode fNode in cNode.Nodes)
                    {
                        List<Autodesk.Revit.DB.Element> fEles;
                        var family = fNode.Tag as Autodesk.Revit.DB.Family;
                        if (family != null)
                        {
                            fEles = cEles.FindAll(p =>
                            (p.GetFamily() != null) && (p.GetFamily().IsEqual(family)));
                        }
                        else // 没有族
                        {
                            // A child without a Family tag is a name node from the no-family
                            // branch, so elements are matched by exact Name.
                            var strEleName = fNode.Tag.ToString();
                            fEles = cEles.FindAll(p =>
                            p.Name == strEleName);
                        }

                        if (fNode.Checked)
                        {
                            eles.AddRange(fEles);
                        }
                        else
                        {
                            foreach (TreeNode sNode in fNode.Nodes)
                            {
                                var symbol = sNode.Tag as Autodesk.Revit.DB.FamilySymbol;
                                if (sNode.Checked)
                                {
                                    // Elements here are matched by comparing their family symbol
                                    // with the symbol stored in the node's Tag.
                                    var sEles = fEles.FindAll(p => (p.GetFamilySymbol()).IsEqual(symbol));
                                    eles.AddRange(sEles);
                                }
                            }
                        }
                    }
                }
            }

            // If nothing is checked, the existing selection is left untouched and the form simply
            // closes.
            if (eles.Count > 0)
            {
                // 选择相应图元
                this.wrapper.Selection.Elements.Clear();
                // The selection is cleared first, so the result replaces rather than extends what
                // was selected before.
                foreach (var ele in eles)
                {
                    this.wrapper.Selection.Elements.Add(ele);
                }

                this.wrapper.UIApp.ActiveUIDocument.RefreshActiveView();
            }

            // The form closes whether or not anything was selected.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tvElement = new System.Windows.Forms.TreeView();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

            // 
            // tvElement
            // 
            this.tvElement.Location = new System.Drawing.Point(12, 12);
            this.tvElement.Name = "tvElement";
            this.tvElement.Size = new System.Drawing.Size(298, 329);
            this.tvElement.TabIndex = 0;

            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(154, 347);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);

            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(235, 347);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // 
            // QuickFilterSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 382);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tvElement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "QuickFilterSelect";
            this.Text = "过滤选择";
            this.Load += new EventHandler(this.QuickFilterSelect_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Filled in QuickFilterSelect_Load and read in btnConfirm_Click.
        /// </summary>
        private List<Autodesk.Revit.DB.Element> m_ListViewEle;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvElement;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Starts true so the first user check is processed, and goes false only while a cascade is
        /// running.
        /// </summary>
        private bool m_Check = true;
    }
}
