/*
 * Lets the user narrow a list of Entity objects before it is used. On load it builds a check-box
 * tree from the list. If the entities span several floors, the tree has one node per floor (shown
 * as FloorNo+1) and four category check boxes appear below it. Otherwise the tree has one node per
 * component category, plus a joint node when joints exist. Every tree or check-box change rebuilds
 * the filtered copy through GetSectionCount and shows per-type counts in the status bar. OK stores
 * that same filtered copy in NewList, and treeKind tells GetSectionCount which layout it is
 * reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass;
using ZENTANOR.T3ptToRevit.BusinessDeal.DataCenter;

namespace ZENTANOR.T3ptToRevit
{

    /// <summary>
    /// 构件选择窗口类
    /// </summary>
    public class DataCenterSelectForm : ModelessForm
    {
        /// <summary>
        /// Result handed back to the caller; it stays an empty list unless OK is clicked.
        /// </summary>
        public List<Entity> NewList = new List<Entity>();
        /// <summary>
        /// The caller's list, only read here, since all filtering works on a copy; it must be set
        /// before the form loads.
        /// </summary>
        private List<Entity> entityList;
        /// <summary>
        /// 1 when the per-floor tree was built; left at 0 for the per-category tree.
        /// </summary>
        private int treeKind;

        private IContainer components;
        private TreeView TreeMenu;
        private GroupBox groupBox1;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkBeam;
        private CheckBox chkColumn;
        private CheckBox chkWall;
        private CheckBox chkFloor;
        private Label label1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labMessage;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DataCenterSelectForm(List<Entity> entityList)
        {
            InitializeComponent();
            AutoConfigForm();
            // The tree is built from this list only in OnLoad, so assigning it after the control
            // setup is enough.
            this.entityList = entityList;
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Building the tree and checking the nodes raise AfterCheck and CheckedChanged, so the
            // status counts are already filled in when the form appears.
            LoadTreeMenuData();
            foreach (TreeNode node in TreeMenu.Nodes)
            {
                node.Checked = true;
                // The joint node is checked and then unchecked again, so joints start excluded;
                // only the category tree has a node with this text.
                if (node.Text.Equals("节点")) node.Checked = false;
            }
        }
        /// <summary>
        /// 加载TreeView
        /// </summary>
        private void LoadTreeMenuData()
        {
            #region 获取所有楼层

            // Example: FloorNo values 0, 0, 1 give the distinct set {0, 1}; two floors select the
            // per-floor layout. An empty list gives zero floors and the category layout.
            List<int> floorList = new List<int>();
            entityList.ForEach(p => floorList.Add(p.FloorNo));
            floorList = floorList.Distinct().ToList();

            #endregion
            if (floorList.Count > 1) // 如果存在多个楼层  说明是多层数据
            {
                chkBeam.Checked = true;
                chkColumn.Checked = true;
                chkWall.Checked = true;
                chkFloor.Checked = true;
                LoadTsptMenu(floorList);
            }
            else // 说明是单层数据
            {
                // The hidden check boxes sit below the group box, so it grows from 170 to 200 to
                // cover their space.
                groupBox1.Height = 200;
                groupBox1.Text = "选择构件";
                chkBeam.Visible = false;
                chkColumn.Visible = false;
                chkWall.Visible = false;
                chkFloor.Visible = false;
                label1.Visible = false;
                LoadT3ptMenu();
            }


            if (TreeMenu.Nodes.Count > 0)
                TreeMenu.SelectedNode = TreeMenu.Nodes[0];
            TreeMenu.ExpandAll();    //展开所有节点
        }

        private void LoadTsptMenu(List<int> floorList)
        {
            treeKind = 1;
            // Sorts the distinct list in place, so nodes appear lowest floor first.
            floorList.Sort(); //楼层 从小到大排列
            foreach (int floorNo in floorList) //每个楼层加一个节点
            {
                // Node text is FloorNo+1, e.g. FloorNo 0 shows as "1"; GetSectionCount matches
                // entities by this same text, so the two must stay in step.
                TreeMenu.Nodes.Add((floorNo + 1).ToString());
            }
        }

        private void LoadT3ptMenu()
        {
            TreeMenu.Nodes.AddRange(new TreeNode[] { new TreeNode("梁"), new TreeNode("柱"), new TreeNode("墙"), new TreeNode("板") });
            #region 计算节点数量

            // The joint node is added only when a JOINT entity carries at least one joint node.
            int jointCount = GetJointCount(entityList);
            if (jointCount != 0)
            {
                TreeNode jointNode = new TreeNode("节点") {Checked = false};
                TreeMenu.Nodes.Add(jointNode);
            }

            #endregion
        }

        public int GetJointCount(List<Entity> list)
        {
            if (list != null)
            {
                // Only the first JOINT entity is counted; a null list or a list with no joint
                // returns 0.
                var entity = list.Find(p => p.TypeId == EntityType.JOINT);
                if (entity != null)
                    return entity.AllJointNode.Count;
            }
            return 0;
        }

        /// <summary>
        /// 确定按钮 单击事件
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Uses the same filter as the status bar, so NewList matches the counts the user last
            // saw.
            NewList = GetSectionCount();

            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 取消按钮 单击事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        /// <summary>
        /// 获取 由取消选择筛选之后的 数量
        /// </summary>
        // ReSharper disable once MethodTooLong
        private List<Entity> GetSectionCount()
        {
            // Removals apply to this copy only, so entityList keeps every entity across repeated
            // recounts.
            List<Entity> list = new List<Entity>(entityList.ToList()); //克隆一个

            #region 选择过滤

            if (treeKind == 1)
            {
                foreach (TreeNode node in TreeMenu.Nodes)
                {
                    if (!node.Checked) //如果没选中的话
                    {
                        // An unchecked floor drops only the beam, column, wall and slab group
                        // types on that floor; entities of any other type on that floor stay.
                        list.RemoveAll(p => (p.TypeId == EntityType.LINTIAO || p.TypeId == EntityType.QJCOLZC || p.TypeId == EntityType.QJBEAM || p.TypeId == EntityType.WMLATIAO || p.TypeId == EntityType.WMSC || p.TypeId == EntityType.WMXG || p.TypeId == EntityType.YUCHENG || p.TypeId == EntityType.BRACE || p.TypeId == EntityType.BEAM || p.TypeId == EntityType.QJCOL || p.TypeId == EntityType.COLUMN || p.TypeId == EntityType.WALL || p.TypeId == EntityType.SLAB) && (p.FloorNo + 1).ToString() == node.Text);
                    }
                }
                // The category check boxes apply to all floors after the per-floor pass. Both
                // passes only remove items, so their order does not change the result.
                if (!chkBeam.Checked)
                {
                    list.RemoveAll(p => p.TypeId == EntityType.LINTIAO || p.TypeId == EntityType.QJCOLZC || p.TypeId == EntityType.QJBEAM || p.TypeId == EntityType.WMLATIAO || p.TypeId == EntityType.WMSC || p.TypeId == EntityType.WMXG || p.TypeId == EntityType.YUCHENG || p.TypeId == EntityType.BRACE || p.TypeId == EntityType.BEAM);
                }
                if (!chkColumn.Checked)
                {
                    list.RemoveAll(p => p.TypeId == EntityType.QJCOL || p.TypeId == EntityType.COLUMN);
                }
                if (!chkFloor.Checked)
                {
                    list.RemoveAll(p => p.TypeId == EntityType.SLAB);
                }
                if (!chkWall.Checked)
                {
                    list.RemoveAll(p => p.TypeId == EntityType.WALL);
                }
            }
            else
            {
                foreach (TreeNode node in TreeMenu.Nodes)
                {
                    if (!node.Checked)
                    {
                        // Matching is by node text, so these labels must equal the ones added in
                        // LoadT3ptMenu.
                        switch (node.Text)
                        {
                            case "梁":
                                list.RemoveAll(p => p.TypeId == EntityType.LINTIAO || p.TypeId == EntityType.QJCOLZC || p.TypeId == EntityType.QJBEAM || p.TypeId == EntityType.WMLATIAO || p.TypeId == EntityType.WMSC || p.TypeId == EntityType.WMXG || p.TypeId == EntityType.YUCHENG || p.TypeId == EntityType.BRACE || p.TypeId == EntityType.BEAM);
                                break;
                            case "柱":
                                list.RemoveAll(p => p.TypeId == EntityType.QJCOL || p.TypeId == EntityType.COLUMN);
                                break;
                            case "墙":
                                list.RemoveAll(p => p.TypeId == EntityType.WALL);
                                break;
                            case "板":
                                list.RemoveAll(p => p.TypeId == EntityType.SLAB);
                                break;
                            case "节点":
                                list.RemoveAll(p => p.TypeId == EntityType.JOINT);
                                break;
                        }
                    }
                }
            }
            #endregion

            return list;
        }


        /// <summary>
        /// 显示 构件数量
        /// </summary>
        private void ShowSectionCount()
        {
            List<Entity> list = GetSectionCount();
            // Only the exact WALL, BEAM, COLUMN and SLAB types are counted; other types that the
            // beam filter removes are not shown in the totals.
            int wall = list.FindAll(p => p.TypeId == EntityType.WALL).Count;
            int beam = list.FindAll(p => p.TypeId == EntityType.BEAM).Count;
            int column = list.FindAll(p => p.TypeId == EntityType.COLUMN).Count;
            int floor = list.FindAll(p => p.TypeId == EntityType.SLAB).Count;
            labMessage.Text = "墙 " + wall + " 柱 " + column + " 梁 " + beam + " 板 " + floor;


            #region 节点数量计算

            // The count comes from the filtered list, so once the joint entity is removed it
            // returns 0 and no joint total is appended.
            int jointCount = GetJointCount(list);
            if (jointCount != 0)
            {
                labMessage.Text += " 节点 " + jointCount;
            }

            #endregion
        }

        /// <summary>
        /// 复选框 值改变时
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            ShowSectionCount();
        }



        /// <summary>
        /// 复选框 选中后 重新计算各构件数量
        /// </summary>
        private void TreeMenu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Selecting the changed node keeps the highlight on the node the user just toggled.
            TreeMenu.SelectedNode = e.Node;

            ShowSectionCount();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.TreeMenu = new TreeView();
            this.groupBox1 = new GroupBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.chkBeam = new CheckBox();
            this.chkColumn = new CheckBox();
            this.chkWall = new CheckBox();
            this.chkFloor = new CheckBox();
            this.label1 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.labMessage = new ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeMenu
            // 
            this.TreeMenu.CheckBoxes = true;
            this.TreeMenu.Dock = DockStyle.Fill;
            this.TreeMenu.Location = new Point(3, 17);
            this.TreeMenu.Name = "TreeMenu";
            this.TreeMenu.Size = new Size(221, 150);
            this.TreeMenu.TabIndex = 0;
            this.TreeMenu.AfterCheck += new TreeViewEventHandler(this.TreeMenu_AfterCheck);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TreeMenu);
            this.groupBox1.Location = new Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(227, 170);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "项目层信息";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(58, 203);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(153, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkBeam
            // 
            this.chkBeam.AutoSize = true;
            this.chkBeam.Location = new Point(69, 181);
            this.chkBeam.Name = "chkBeam";
            this.chkBeam.Size = new Size(36, 16);
            this.chkBeam.TabIndex = 9;
            this.chkBeam.Text = "梁";
            this.chkBeam.UseVisualStyleBackColor = true;
            this.chkBeam.CheckedChanged += new EventHandler(this.CheckedChanged);
            // 
            // chkColumn
            // 
            this.chkColumn.AutoSize = true;
            this.chkColumn.Location = new Point(112, 181);
            this.chkColumn.Name = "chkColumn";
            this.chkColumn.Size = new Size(36, 16);
            this.chkColumn.TabIndex = 10;
            this.chkColumn.Text = "柱";
            this.chkColumn.UseVisualStyleBackColor = true;
            this.chkColumn.CheckedChanged += new EventHandler(this.CheckedChanged);
            // 
            // chkWall
            // 
            this.chkWall.AutoSize = true;
            this.chkWall.Location = new Point(154, 181);
            this.chkWall.Name = "chkWall";
            this.chkWall.Size = new Size(36, 16);
            this.chkWall.TabIndex = 11;
            this.chkWall.Text = "墙";
            this.chkWall.UseVisualStyleBackColor = true;
            this.chkWall.CheckedChanged += new EventHandler(this.CheckedChanged);
            // 
            // chkFloor
            // 
            this.chkFloor.AutoSize = true;
            this.chkFloor.Location = new Point(196, 181);
            this.chkFloor.Name = "chkFloor";
            this.chkFloor.Size = new Size(36, 16);
            this.chkFloor.TabIndex = 12;
            this.chkFloor.Text = "板";
            this.chkFloor.UseVisualStyleBackColor = true;
            this.chkFloor.CheckedChanged += new EventHandler(this.CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 182);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "选择构件:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.labMessage });
            this.statusStrip1.Location = new Point(0, 233);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(240, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labMessage
            // 
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new Size(131, 17);
            this.labMessage.Text = "toolStripStatusLabel1";
            // 
            // DataCenterSelectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 255);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkFloor);
            this.Controls.Add(this.chkWall);
            this.Controls.Add(this.chkColumn);
            this.Controls.Add(this.chkBeam);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "SectionSelectForm";
            this.Text = "构件选择";
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.PerformLayout();
        }
    }

}
