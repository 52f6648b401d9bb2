/*
 * A form that lets the user filter a list of EntityData by floor and type, or by type alone,
 * before the list is used further. OnLoad builds the tree. With more than one distinct FloorNo the
 * tree lists floors and four checkboxes filter types; with one floor or none the tree lists the
 * types and the checkboxes are hidden. treeKind records which layout was chosen. Every check
 * change recomputes the filtered list and shows per-type counts in the status bar. OK stores the
 * filtered list in NewList, and the caller reads it from there.
 */
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENTANOR.T3ptToRevit
{
    public partial class SectionSelectForm : ModelessForm
    {
        /// <summary>
        /// Assigned only in btnOK_Click; if OK is never pressed it stays an empty list.
        /// </summary>
        public List<EntityData> NewList = new List<EntityData>();

        /// <summary>
        /// The source list is never changed; GetSectionCount filters a copy.
        /// </summary>
        private List<EntityData> entityList;

        /// <summary>
        /// Set to 1 by LoadTsptMenu for the floor layout; it keeps the default 0 for the type
        /// layout, and GetSectionCount branches on it.
        /// </summary>
        private int treeKind;

        public SectionSelectForm(List<EntityData> entityList)
        {
            InitializeComponent();
            this.AutoConfigForm();
            this.entityList = entityList;
        }
        public int GetJointCount(List<EntityData> list)
        {
            return 0;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.LoadTreeMenuData();
            // Each assignment to Checked raises AfterCheck, so the status bar is recomputed once
            // per root node during load.
            foreach (TreeNode node in this.TreeMenu.Nodes)
            {
                node.Checked = true;
                if (node.Text.Equals("节点"))
                {
                    node.Checked = false;
                }
              
            }    
        }

        private void LoadTreeMenuData()
        {
            List<int> floorList = new List<int>();
            entityList.ForEach((p) => { floorList.Add(p.FloorNo); });
            floorList = floorList.Distinct().ToList();
            // Floors {0, 1, 2} give the floor layout with all four checkboxes checked; if every
            // entity has FloorNo 0, or the list is empty, the type layout is used.
            if (floorList.Count > 1)
            {
                this.chkBeam.Checked = true;
                this.chkColumn.Checked = true;
                this.chkWall.Checked = true;
                this.chkFloor.Checked = true;
                this.LoadTsptMenu(floorList);
            }
            else
            {
                // The group box is at y 5, so 200 moves its bottom from 175 to 205. It then covers
                // the row at y 181 where the hidden checkboxes sat.
                this.groupBox1.Height = 200;
                this.groupBox1.Text = "选择构件";
                this.chkBeam.Visible = false;
                this.chkColumn.Visible = false;
                this.chkWall.Visible = false;
                this.chkFloor.Visible = false;
                this.label1.Visible = false;
                this.LoadT3ptMenu();
            }
            if (this.TreeMenu.Nodes.Count > 0)
            {
                this.TreeMenu.SelectedNode = this.TreeMenu.Nodes[0];
            }
            this.TreeMenu.ExpandAll();
        }

      

        /// <summary>
        /// Drops the last distinct floor number before sorting: the entity list starts with the
        /// levels in rising order, so that is the top level, which holds no members and whose level
        /// is kept anyway.
        /// </summary>
        private void LoadTsptMenu(List<int> floorList)
        {
            this.treeKind = 1;
            // The caller guarantees Count > 1, so RemoveAt never sees an empty list and at least
            // one floor node remains.
            floorList.RemoveAt(floorList.Count - 1);
            floorList.Sort();
            foreach (int floorNo in floorList)
            {
                // The node text is the floor number as a string; GetSectionCount finds a floor by
                // comparing FloorNo.ToString() to this text.
                this.TreeMenu.Nodes.Add(floorNo.ToString());
            }
        }

        private void LoadT3ptMenu()
        {
            this.TreeMenu.Nodes.AddRange(new TreeNode[]{
                new TreeNode("梁"),
                new TreeNode("柱"),
                new TreeNode("墙"),
                new TreeNode("板")
            });
            int jointCount = this.GetJointCount(entityList);
            if (jointCount != 0)
            {
                var tn = new TreeNode("节点");
                tn.Checked = false;
                this.TreeMenu.Nodes.Add(tn);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            NewList = GetSectionCount();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private List<EntityData> GetSectionCount()
        {
            // RemoveAll works on this copy, so entityList keeps every item; the EntityData objects
            // themselves are shared.
            List<EntityData> tempList = new List<EntityData>(entityList.ToList());
            if (this.treeKind == 1)
            {
                foreach(TreeNode node in this.TreeMenu.Nodes)
                {
                    if (!node.Checked)
                    {
                        // An unchecked floor removes all of its entities except LEVEL entries. For
                        // example, unchecking "3" drops floor 3's beams and walls but keeps the
                        // level with FloorNo 3.
                        tempList.RemoveAll(p => { return (p.TypeId != EntityType.LEVEL) && (p.FloorNo.ToString() == node.Text); });
                    }
                }
                // The type checkboxes then apply across every remaining floor, regardless of the
                // tree.
                if (!chkBeam.Checked)
                {
                    tempList.RemoveAll((p) => { return p.TypeId == EntityType.BEAM || p.TypeId == EntityType.QJBEAM; });
                }
                if (!chkColumn.Checked)
                {
                    tempList.RemoveAll((p) => { return p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.WALLCOLUMN; });
                }
                if (!chkFloor.Checked)
                {
                    tempList.RemoveAll((p) => { return p.TypeId == EntityType.SLAB; });
                }
                if (!chkWall.Checked)
                {
                    tempList.RemoveAll((p) => { return p.TypeId == EntityType.WALL; });
                }
            }
            else
            {
                foreach (TreeNode node in this.TreeMenu.Nodes)
                {
                    if (!node.Checked)
                    {
                        // Each unchecked type node removes its types. LEVEL and any type not
                        // listed here are never removed, and the joint node's case removes
                        // nothing.
                        switch (node.Text)
                        {
                            case "梁":
                                tempList.RemoveAll((p) => { return p.TypeId == EntityType.BEAM || p.TypeId == EntityType.QJBEAM; });
                                break;
                            case "柱":
                                tempList.RemoveAll((p) => { return p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.WALLCOLUMN; });
                                break;
                            case "墙":
                                tempList.RemoveAll((p) => { return p.TypeId == EntityType.WALL; });
                                break;
                            case "板":
                                tempList.RemoveAll((p) => { return p.TypeId == EntityType.SLAB; });
                                break;
                            case "节点":
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// The counts add QJBEAM to beams and WALLCOLUMN to columns. The filters above remove those
        /// two types together with their kind.
        /// </summary>
        private void ShowSectionCount()
        {
            // The whole filter runs again on every check change, so the cost grows with the size
            // of entityList.
            var tempList = this.GetSectionCount();
             int wallCount = tempList.FindAll(p => {return p.TypeId == EntityType.WALL;}).Count;
             int beamCount = tempList.FindAll(p => { return p.TypeId == EntityType.BEAM || p.TypeId == EntityType.QJBEAM; }).Count;
             int columnCount = tempList.FindAll(p => {return p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.WALLCOLUMN; }).Count;
             int floorCount = tempList.FindAll(p => { return p.TypeId == EntityType.SLAB; }).Count;
             // The counts describe the list as OK would return it under the current checks.
             this.labMessage.Text = "墙 " + wallCount + " 柱 " + columnCount + " 梁 " + beamCount + " 板 " + floorCount;
             int jointCount = this.GetJointCount(tempList);
             if (jointCount != 0)
             {
                 this.labMessage.Text += " 节点 " + jointCount;
             }

           
        }

        private void CheckedChanged(object sender, System.EventArgs e)
        {
            this.ShowSectionCount();
        }

        private void TreeMenu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Selecting the checked node keeps the highlight on the node the user just toggled.
            this.TreeMenu.SelectedNode = e.Node; //选中节点
            this.ShowSectionCount();
        }

     
	}
}
