/*
 * A form for building custom user groups. The left tree lists departments with their enabled users
 * and can be filtered by specialty; the right tree lists each group with its members. On load, the
 * specialty list is filled, the department tree is built, departments without users are pruned,
 * and the groups are loaded. The >> and << buttons copy checked users into a group or remove
 * checked members, and adding, renaming or deleting a group writes to the database the same way.
 * Both trees share one image list, whose icon order is fixed in the constructor.
 */
using Castle.ActiveRecord;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.Win.UI;
using ZENTANOR.XTManage.Common.DataModel;
using ZENTANOR.XTManage.Common.Methods;
using ZENTANOR.XTManage.Common.Methods.ResManager;

namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// The left tree shows departments with their enabled users. The right tree shows groups with
    /// their members. Each action writes to the database at once. A node's Tag holds a type prefix
    /// ("D_", "G_" or "U_") plus the id, while its Name holds the bare id.
    /// </summary>
    public class UserGroupSet : ZentanorForm
    {
        /// <summary>
        /// Designer container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZentanorButton btnDelGroup;
        private ZentanorButton btnClose;
        private ZentanorButton btnDel;
        private ZentanorButton btnAdd;
        private ZentanorGroupBox groupBox2;
        private ZentanorButton btnReName;
        private ZentanorButton btnAddGroup;
        private ZentanorDropDownList cmbSpec;
        private ZentanorGroupBox groupBox1;
        private ZentanorLabel label1;
        private ZentanorTreeView treeDepartUser;
        private ZentanorTreeView treeGroupUser;

        /// <summary>
        /// Shared by both trees. InitTreeData and InitGroupTreeData each assign it before adding
        /// nodes, so the ImageIndex values 0 and 1 resolve against it.
        /// </summary>
        ImageList m_ImageList = new ImageList();

        public UserGroupSet()
        {
            InitializeComponent();

            // Order matters: index 0 is the department and group icon, and index 1 is the user
            // icon, as referenced through ImageIndex.
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_Depart"));
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_User"));
        }


        private void InitSpecList()
        {
            // Every specialty is loaded, with no filter or sort, and the list follows the order
            // the query returns.
            var allSpeList = ActiveRecordBase<SpecialtyData>.FindAll().ToList();
            // The leading entry has an empty Spec_ID, which InitTreeData reads as no specialty
            // filter.
            List<SpecialtyData> SpecList = new List<SpecialtyData>() { new SpecialtyData() { SpecName = "全部", Spec_ID = "" } };
            SpecList.AddRange(allSpeList);
            // DisplayMember and ValueMember are taken from the Properties names, so SelectedValue
            // yields the specialty id that cmbSpec_SelectedIndexChanged passes to InitTreeData.
            cmbSpec.DisplayMember = SpecialtyData.Properties.SpecName.ToString();
            cmbSpec.ValueMember = SpecialtyData.Properties.SpecID.ToString();
            cmbSpec.DataSource = SpecList;
        }

        /// <summary>
        /// 初始化设置树节点
        /// </summary>
        private void InitTreeData(string Spec_ID)
        {
            // The tree is rebuilt from scratch on each call, so any checks the user made on the
            // left side are lost when the filter changes.
            treeDepartUser.Nodes.Clear();

            // All departments are read once and handed down to GetChildNode. Sorting by DataOrder
            // here also orders siblings at every level, because Where keeps the list order.
            var listAllDept = ActiveRecordBase<DeptData>.FindAll().OrderBy(m => m.DataOrder).ToList();

            treeDepartUser.ImageList = m_ImageList;
            // Only departments with no SuperID become roots. Users are loaded only in
            // GetChildNode, so users attached directly to a root department are not shown.
            foreach (DeptData item in listAllDept.Where(m => string.IsNullOrEmpty(m.SuperID)))
            {
                ZentanorTreeNode treenode = new ZentanorTreeNode(item.DeptName, true);
                treenode.Tag = "D_" + item.Dept_ID;
                treenode.Name = item.Dept_ID;
                treenode.ImageIndex = 0;
                // ChildFlag > 0 marks a department with sub-departments. A null value counts as
                // none.
                if (item.ChildFlag > 0 && item.ChildFlag != null)
                {
                    // GetChildNode fills treenode in place and returns that same node, so this
                    // assignment keeps the same reference.
                    treenode = GetChildNode(treenode, listAllDept, Spec_ID);
                }
                treeDepartUser.Nodes.Add(treenode);
            }
        }

        private void InitGroupTreeData()
        {
            treeGroupUser.Nodes.Clear();

            // Groups are loaded in the order the query returns them. Every group becomes a root
            // node, so group nodes are always roots and member nodes are always their direct
            // children.
            var listAllUserGroup = ActiveRecordBase<UserGroupData>.FindAll().ToList();

            treeGroupUser.ImageList = m_ImageList;
            foreach (UserGroupData item in listAllUserGroup)
            {
                // One query runs per group to read its member ids from the link table.
                var allUserIds = ActiveRecordBase<UserGroupUsersData>.FindAll(Restrictions.Eq(UserGroupUsersData.Properties.Group_ID, item.Group_ID)).Select(m => m.Usr_ID).ToList();
                ZentanorTreeNode treenode = new ZentanorTreeNode(item.GroupName);
                treenode.Tag = "G_" + item.Group_ID;
                treenode.Name = item.Group_ID;
                treenode.ShowCheckBox = true;
                treenode.ImageIndex = 0;
                // The user query is skipped for an empty group, so no IN restriction runs with an
                // empty id list.
                if (allUserIds.Count > 0)
                {
                    // Members are loaded by id without an IsEnable restriction, so disabled users
                    // still appear under their groups here.
                    var listAllUser = ActiveRecordBase<UserData>.FindAll(Restrictions.In(UserData.Properties.UsrID, allUserIds)).ToList();
                    foreach (UserData itemU in listAllUser)
                    {
                        // Same text format as on the left tree, which keeps member nodes added
                        // later by btnAdd_Click consistent with loaded ones.
                        ZentanorTreeNode treeUser = new ZentanorTreeNode(itemU.CnName + "(" + itemU.UsrName + ")");
                        treeUser.Name = itemU.Usr_ID;
                        treeUser.Tag = "U_" + itemU.Usr_ID;
                        treeUser.ShowCheckBox = true;
                        treeUser.ImageIndex = 1;
                        treenode.Nodes.Add(treeUser);
                    }
                }
                treeGroupUser.Nodes.Add(treenode);
            }

            // Only the first group is expanded initially; the rest stay collapsed.
            if (treeGroupUser.Nodes.Count > 0)
            {
                treeGroupUser.Nodes[0].Expanded = true;
            }
        }

        /// <summary>
        /// 加载子节点
        /// </summary>
        private ZentanorTreeNode GetChildNode(ZentanorTreeNode node, List<DeptData> data, string Spec_ID)
        {
            // Children are matched by SuperID against the parent's bare id, which is stored in
            // Name.
            List<DeptData> childData = data.Where(m => m.SuperID == node.Name).ToList();

            // Recursion follows department nesting. A department whose ChildFlag is 0 or null is
            // not descended into, even if other rows name it as SuperID.
            foreach (DeptData m in childData)
            {
                ZentanorTreeNode treenode = new ZentanorTreeNode(m.DeptName);
                treenode.ShowCheckBox = true;
                treenode.Tag = "D_" + m.Dept_ID;
                treenode.Name = m.Dept_ID;
                treenode.ImageIndex = 0;
                if (m.ChildFlag > 0 && m.ChildFlag != null)
                {
                    // Returns the same node with its sub-departments added, so sub-department
                    // nodes come before the department's own users.
                    treenode = GetChildNode(treenode, data, Spec_ID);
                }
                // One user query runs per department, so building the tree costs a query for every
                // non-root department.
                List<UserData> listUser = null;
                // An empty Spec_ID means no specialty filter. Disabled users are excluded either
                // way.
                if (string.IsNullOrEmpty(Spec_ID))
                {
                    listUser = ActiveRecordBase<UserData>.FindAll(Restrictions.Eq(UserData.Properties.DeptID, m.Dept_ID),
                     Restrictions.Eq(UserData.Properties.IsEnable, true)).ToList();
                }
                else
                {
                    listUser = ActiveRecordBase<UserData>.FindAll(Restrictions.Eq(UserData.Properties.DeptID, m.Dept_ID),
                        Restrictions.Eq(UserData.Properties.IsEnable, true), Restrictions.Eq(UserData.Properties.SpecID, Spec_ID)).ToList();
                }

                foreach (UserData item in listUser)
                {
                    ZentanorTreeNode user = new ZentanorTreeNode(item.CnName + "(" + item.UsrName + ")");
                    user.Name = item.Usr_ID;
                    user.Tag = "U_" + item.Usr_ID;
                    user.ShowCheckBox = true;
                    user.ImageIndex = 1;
                    treenode.Nodes.Add(user);
                }
                // The child is attached only after its own subtree and users are complete.
                node.Nodes.Add(treenode);
            }

            // Returns the node it was given, now carrying the child departments and their users.
            return node;
        }

        /// <summary>
        /// 如果节点下没有人，则不显示节点
        /// </summary>
        private void RemoveGuest(ZentanorTreeView treeView)
        {
            // Only the children of the first root are pruned. The roots themselves are never
            // removed here.
            for (int i = treeView.Nodes[0].Nodes.Count - 1; i >= 0; i--)
            {
                // Only department nodes are pruned; user nodes directly under the first root are
                // left as they are.
                if (treeView.Nodes[0].Nodes[i].Tag.ToString().StartsWith("D_"))
                {
                    RemoveBlankDepart(treeView.Nodes[0].Nodes[i]);
                }
            }
        }

        private void RemoveBlankDepart(ZentanorTreeNode tnTreeNode)
        {
            // Walks backwards so that removing a child does not shift the indices still to be
            // visited. Sub-departments are pruned first, so a department holding only empty
            // sub-departments ends up empty and is removed too.
            for (int i = tnTreeNode.Nodes.Count - 1; i >= 0; i--)
            {
                if (tnTreeNode.Nodes[i].Tag.ToString().StartsWith("D_"))
                {
                    RemoveBlankDepart(tnTreeNode.Nodes[i]);
                }
            }
            // User nodes count as content. A department is removed only when it has no children at
            // all.
            if (tnTreeNode.Nodes.Count == 0)
            {
                // Remove detaches the node from its parent's collection, which is why the caller's
                // loop runs backwards.
                tnTreeNode.Remove();
            }
        }


        /// <summary>
        /// 获取要添加的分组名
        /// </summary>
        private string GetNewGroupName()
        {
            // The default name prefix has five characters, which matches the Substring(5) calls
            // below.
            string groupName = "自定义分组";
            List<string> listOrder = new List<string>();
            // Only root nodes are scanned, and those are the group names.
            for (int i = 0; i < treeGroupUser.Nodes.Count; i++)
            {
                // Only names with the prefix plus a suffix of digits count. Substring(5) cuts the
                // five-character prefix. Padding to ten digits makes string order match numeric
                // order.
                if (treeGroupUser.Nodes[i].Text.StartsWith(groupName) && treeGroupUser.Nodes[i].Text.Length > 5
                    && treeGroupUser.Nodes[i].Text.Substring(5).All(c => c >= '0' && c <= '9'))
                {
                    listOrder.Add(treeGroupUser.Nodes[i].Text.Substring(5).PadLeft(10, '0'));
                }
            }
            if (listOrder.Count == 0)
            {
                // No existing name has a numeric suffix, so numbering starts at 0.
                return "自定义分组0";
            }
            // Returns the smallest unused number. Example: suffixes 0, 1, 3 pad to 0000000000,
            // 0000000001, 0000000003. At i = 2 the value is 3, so the name ends in 2. With 0, 1, 2
            // the loop finds no gap, and the name ends in 3.
            listOrder.Sort();
            for (int i = 0; i < int.MaxValue && i < listOrder.Count; i++)
            {
                // The padded string holds only digits, so it converts straight back to the number.
                long order = Convert.ToInt64(listOrder[i]);
                if (order != i)
                {
                    groupName += i.ToString().Trim();
                    return groupName;
                }
            }
            // No gap was found, so the next number is the count. Example: for 0, 1, 2 the count is
            // 3.
            groupName += listOrder.Count.ToString().Trim();
            return groupName;
        }

        /// <summary>
        /// 获取选中的用户
        /// </summary>
        private SortedList<string, string> GetCheckUsers(ZentanorTreeNode treeNode, SortedList<string, string> checkUsers)
        {
            // Only checked nodes are entered. A checked user is collected and a checked department
            // is searched recursively. Anything under an unchecked node is ignored.
            foreach (ZentanorTreeNode node in treeNode.Nodes)
            {
                // With TriStateMode on, a department whose users are all checked is itself
                // checked. A partly checked department is not entered by this test, so its checked
                // users are not collected.
                if (node.Checked)
                {
                    if (node.Tag.ToString().StartsWith("U_"))
                    {
                        // SortedList.Add throws ArgumentException if the same user id is reached
                        // twice.
                        checkUsers.Add(node.Name, node.Text);
                    }
                    else if (node.Nodes.Count > 0)
                    {
                        checkUsers = GetCheckUsers(node, checkUsers);
                    }
                }
            }
            // Returns the same list it was given, with the found users added.
            return checkUsers;
        }

        /// <summary>
        /// 检查该用户的分组表中是否存在
        /// </summary>
        private bool CheckUserExist(ZentanorTreeNode groupNode, string UserID)
        {
            // Only the group's direct children are compared. Their Name holds the bare user id,
            // the same key that GetCheckUsers stores.
            for (int i = 0; i < groupNode.Nodes.Count; i++)
            {
                if (groupNode.Nodes[i].Name == UserID)
                {
                    return true;
                }
            }
            return false;
        }


        #region      控件事件

        private void UserGroupSet_Load(object sender, EventArgs e)
        {
            // Order matters: the specialty list is bound first, the department tree is then built
            // without a filter and pruned, and the groups are loaded last.
            InitSpecList();

            InitTreeData("");

            //去掉人数为0的节点
            RemoveGuest(treeDepartUser);
            // Groups are loaded once here. Later changes update the right tree node by node
            // instead of reloading it.
            InitGroupTreeData();
        }

        /// <summary>
        /// 用户添加
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SortedList<string, string> checkUsers = new SortedList<string, string>();
                // Only the subtree of the first root department is searched, so checked users
                // under any other root are not collected.
                if (treeDepartUser.Nodes.Count > 0)
                {
                    checkUsers = GetCheckUsers(treeDepartUser.Nodes[0], checkUsers);
                }
                if (checkUsers.Count == 0)
                {
                    MessageShow.Information("请先选择用户!");
                    return;
                }

                // A group must be selected as well. Checking a group's box alone does not make it
                // the target.
                ZentanorTreeNode crtNode = treeGroupUser.SelectedNode;
                if (crtNode == null)
                {
                    MessageShow.Information("请选中分组!");
                    return;
                }

                // Climbing to the root means that a selected member node still targets its group.
                while (crtNode.Parent != null)
                {
                    crtNode = crtNode.Parent;
                }

                // Name holds the bare group id, which is used as part of the membership key.
                string SelectedGroupID = crtNode.Name;
                string existStr = "";
                // The membership check looks at the group's child nodes, not the database, so it
                // relies on the tree matching the stored rows.
                foreach (var item in checkUsers)
                {
                    //如果该用户在数据库中已经存在，为了不插入主键冲突，必须进行检查
                    if (CheckUserExist(crtNode, item.Key))
                    {
                        existStr += item.Value + ",";
                        continue;
                    }

                    (new UserGroupUsersData()
                    {
                        UserGroupUsersDataKey = new UserGroupUsersDataKey() { Usr_ID = item.Key, Group_ID = SelectedGroupID }
                    }).Create();

                    // The member node is added only after Create returns. If Create throws, the
                    // catch reports the error, and users already processed in this loop stay both
                    // stored and shown.
                    ZentanorTreeNode node = new ZentanorTreeNode(item.Value);
                    node.Name = item.Key;
                    node.Tag = "U_" + item.Key;
                    crtNode.Nodes.Add(node);
                }

                // Users already in the group are skipped and reported together in one message,
                // while the others are still added.
                if (!string.IsNullOrEmpty(existStr))
                {
                    // Drops the trailing comma.
                    existStr = existStr.Substring(0, existStr.Length - 1);
                    MessageShow.Information("用户 [" + existStr + "] 已经存在于组中，请勿重复添加！");
                }
            }
            catch (Exception ex)
            {
                MessageShow.ExceptionInfo(ex);
            }
        }

        /// <summary>
        /// 用户删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the group that contains the selection is affected. Checked members in other
                // groups are ignored.
                ZentanorTreeNode selectedNode = treeGroupUser.SelectedNode;
                // Climbs to the group node, as btnAdd_Click does.
                while (selectedNode.Parent != null)
                {
                    selectedNode = selectedNode.Parent;
                }

                // GetCheckUsers on the group node collects only its checked member nodes.
                SortedList<string, string> checkUsers = new SortedList<string, string>();
                if (selectedNode.Nodes.Count > 0)
                {
                    checkUsers = GetCheckUsers(selectedNode, checkUsers);
                }
                //删除
                List<UserGroupUsersDataKey> listDelete = new List<UserGroupUsersDataKey>();
                foreach (var item in checkUsers)
                {
                    // Each key is the group id plus the user id, the same pair that btnAdd_Click
                    // creates.
                    listDelete.Add(new UserGroupUsersDataKey() { Group_ID = selectedNode.Name, Usr_ID = item.Key });

                    // Finds the member node for this user id and removes it from the right tree.
                    foreach (ZentanorTreeNode node in selectedNode.Nodes)
                    {
                        if (node.Name == item.Key)
                        {
                            selectedNode.Nodes.Remove(node);
                            // Leaves the loop right after Remove, because the collection being
                            // enumerated has just changed.
                            break;
                        }
                    }
                }

                // All checked memberships are deleted in one call, after the tree has been
                // updated.
                ActiveRecordBase<UserGroupUsersData>.DeleteAll(listDelete);
            }
            catch (Exception ex)
            {
                MessageShow.ExceptionInfo(ex);
            }
        }

        //确定按钮
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Nothing is saved here, because every change was written when it was made.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 添加组
        /// </summary>
        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Computed from the current root names before the group is stored.
                string groupName = GetNewGroupName();
                UserGroupData model = new UserGroupData();
                // The id comes from GetNewId and is stored both in the record and in the node's
                // Name.
                model.Group_ID = ActiveRecordBase<UserGroupData>.GetNewId("ABC");
                model.GroupName = groupName;
                // The record stores the time and the logged-in user who made the change.
                model.OperDate = DateTime.Now;
                model.OperUsrID = LoginUserInfo.LoginUserID;
                // The group row is written before the node exists, so a failure here leaves the
                // tree unchanged.
                model.Create();
                // The new node is not in the tree yet, so this second call sees the same tree and
                // returns the same name as groupName.
                ZentanorTreeNode groupNode = new ZentanorTreeNode(GetNewGroupName());
                groupNode.Name = model.Group_ID;
                groupNode.Tag = "G_" + model.Group_ID;
                treeGroupUser.Nodes.Add(groupNode);
                // Selecting before BeginEdit makes the new node the one being edited, so
                // treeGroupUser_Edited saves the typed name to this group.
                treeGroupUser.SelectedNode = groupNode;
                // Ending the edit raises treeGroupUser_Edited, which stores whatever name the user
                // typed.
                treeGroupUser.BeginEdit();
            }
            catch (Exception ex)
            {
                MessageShow.ExceptionInfo(ex);
            }
        }

        /// <summary>
        /// 重命名组
        /// </summary>
        private void btnReName_Click(object sender, EventArgs e)
        {
            // Renaming needs a selected node; otherwise there is nothing to edit.
            if (treeGroupUser.SelectedNode == null)
            {
                MessageShow.Information("请先选择一个要重命名的项！");
                return;
            }

            // Only root nodes are groups, so renaming a member node is refused.
            if (treeGroupUser.SelectedNode.Parent != null)
            {
                MessageShow.Information("只能重命名整个组，请选择上级节点！");
                return;
            }

            // The rename is saved in treeGroupUser_Edited when editing ends.
            treeGroupUser.BeginEdit();
        }

        //删除组
        private void btnDelGroup_Click(object sender, EventArgs e)
        {
            if (treeGroupUser.SelectedNode == null)
            {
                MessageShow.Information("请先选择一个要移除的项！");
                return;
            }

            // Member nodes are refused, so only a whole group can be deleted here.
            if (treeGroupUser.SelectedNode.Parent != null)
            {
                MessageShow.Information("只能删除整个组，请选择上级节点！");
                return;
            }

            // Substring(2) strips the "G_" prefix. The built-in group is recognised by this fixed
            // id.
            if (treeGroupUser.SelectedNode.Tag.ToString().Substring(2) == "z000000000000001")
            {
                MessageShow.Information("该组为系统自动加载组不能删除");
                return;
            }

            // Nothing changes unless the user confirms.
            bool isDelete = MessageShow.Question("确实要删除当前选中的组吗？");
            if (isDelete)
            {
                try
                {
                    // The record is looked up by the bare id in Name.
                    UserGroupData model = ActiveRecordBase<UserGroupData>.FindOne(Restrictions.Eq(UserGroupData.Properties.GroupID, treeGroupUser.SelectedNode.Name));
                    model.Delete();
                    // The node, together with its member nodes, is removed only after Delete
                    // succeeds.
                    treeGroupUser.SelectedNode.Remove();
                }
                catch (Exception ex)
                {
                    MessageShow.ExceptionInfo(ex);
                }
            }
        }

        /// <summary>
        /// 专业下拉框
        /// </summary>
        private void cmbSpec_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole department tree and prunes it again, because the filter can leave
            // departments without users.
            InitTreeData(cmbSpec.SelectedValue.ToString());

            //去掉人数为0的节点
            RemoveGuest(treeDepartUser);
        }

        /// <summary>
        /// 修改组名
        /// </summary>
        private void treeGroupUser_Edited(object sender, EventArgs e)
        {
            try
            {
                // The edited node is taken to be the selected one. Both btnAddGroup_Click and
                // btnReName_Click select the group before BeginEdit.
                UserGroupData model = ActiveRecordBase<UserGroupData>.FindOne(Restrictions.Eq(UserGroupData.Properties.GroupID, treeGroupUser.SelectedNode.Name));
                // The node's text after editing becomes the stored group name.
                model.GroupName = treeGroupUser.SelectedNode.Text;
                // A failed lookup or update is reported through ExceptionInfo. The node keeps the
                // edited text either way.
                model.Update();
            }
            catch (Exception ex)
            {
                MessageShow.ExceptionInfo(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires the handlers this form relies on: Load, the five button
        /// clicks, the specialty SelectedIndexChanged and the group tree's Edited event. AllowEdit
        /// on treeGroupUser is what lets BeginEdit work. Both trees use CheckBoxes with
        /// TriStateMode, which GetCheckUsers relies on when reading parent checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnDelGroup = new ZentanorButton();
            this.btnClose = new ZentanorButton();
            this.btnDel = new ZentanorButton();
            this.btnAdd = new ZentanorButton();
            this.groupBox2 = new ZentanorGroupBox();
            this.treeGroupUser = new ZentanorTreeView();
            this.btnAddGroup = new ZentanorButton();
            this.btnReName = new ZentanorButton();
            this.cmbSpec = new ZentanorDropDownList();
            this.groupBox1 = new ZentanorGroupBox();
            this.treeDepartUser = new ZentanorTreeView();
            this.label1 = new ZentanorLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeGroupUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSpec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDepartUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelGroup
            // 
            this.btnDelGroup.Location = new Point(135, 297);
            this.btnDelGroup.Name = "btnDelGroup";
            this.btnDelGroup.Size = new Size(56, 23);
            this.btnDelGroup.TabIndex = 3;
            this.btnDelGroup.Text = "删除组";
            this.btnDelGroup.Click += new EventHandler(this.btnDelGroup_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(202, 298);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(60, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "确定";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new Point(202, 136);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(60, 23);
            this.btnDel.TabIndex = 8;
            this.btnDel.Text = "<<";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(202, 96);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(60, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = ">>";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDelGroup);
            this.groupBox2.Controls.Add(this.treeGroupUser);
            this.groupBox2.Controls.Add(this.btnAddGroup);
            this.groupBox2.Controls.Add(this.btnReName);
            this.groupBox2.FooterImageIndex = -1;
            this.groupBox2.FooterImageKey = "";
            this.groupBox2.HeaderImageIndex = -1;
            this.groupBox2.HeaderImageKey = "";
            this.groupBox2.HeaderMargin = new Padding(0);
            this.groupBox2.HeaderText = "用户自定义组";
            this.groupBox2.Location = new Point(266, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(10, 20, 10, 10);
            this.groupBox2.RootElement.Padding = new Padding(10, 20, 10, 10);
            this.groupBox2.Size = new Size(200, 329);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "用户自定义组";
            // 
            // treeGroupUser
            // 
            this.treeGroupUser.AllowEdit = true;
            this.treeGroupUser.BackColor = SystemColors.Window;
            this.treeGroupUser.CheckBoxes = true;
            this.treeGroupUser.Cursor = Cursors.Default;
            this.treeGroupUser.Font = new Font("Segoe UI", 8.25F);
            this.treeGroupUser.ForeColor = Color.Black;
            this.treeGroupUser.FullRowSelect = true;
            this.treeGroupUser.Location = new Point(10, 20);
            this.treeGroupUser.Name = "treeGroupUser";
            this.treeGroupUser.RightToLeft = RightToLeft.No;
            this.treeGroupUser.RootElement.ForeColor = Color.Black;
            this.treeGroupUser.ShowLines = true;
            this.treeGroupUser.Size = new Size(179, 268);
            this.treeGroupUser.TabIndex = 0;
            this.treeGroupUser.TriStateMode = true;
            this.treeGroupUser.Edited += new EventHandler(this.treeGroupUser_Edited);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Location = new Point(11, 297);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new Size(56, 23);
            this.btnAddGroup.TabIndex = 1;
            this.btnAddGroup.Text = "添加组";
            this.btnAddGroup.Click += new EventHandler(this.btnAddGroup_Click);
            // 
            // btnReName
            // 
            this.btnReName.Location = new Point(73, 297);
            this.btnReName.Name = "btnReName";
            this.btnReName.Size = new Size(56, 23);
            this.btnReName.TabIndex = 2;
            this.btnReName.Text = "重命名";
            this.btnReName.Click += new EventHandler(this.btnReName_Click);
            // 
            // cmbSpec
            // 
            this.cmbSpec.FilterExpression = null;
            this.cmbSpec.Location = new Point(54, 23);
            this.cmbSpec.Name = "cmbSpec";
            this.cmbSpec.Size = new Size(125, 20);
            this.cmbSpec.TabIndex = 1;
            this.cmbSpec.SelectedIndexChanged += new ZENTANOR.Win.UI.Data.PositionChangedEventHandler(this.cmbSpec_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeDepartUser);
            this.groupBox1.Controls.Add(this.cmbSpec);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FooterImageIndex = -1;
            this.groupBox1.FooterImageKey = "";
            this.groupBox1.HeaderImageIndex = -1;
            this.groupBox1.HeaderImageKey = "";
            this.groupBox1.HeaderMargin = new Padding(0);
            this.groupBox1.HeaderText = "按部门专业对用户分类";
            this.groupBox1.Location = new Point(8, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(10, 20, 10, 10);
            this.groupBox1.RootElement.Padding = new Padding(10, 20, 10, 10);
            this.groupBox1.Size = new Size(190, 329);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "按部门专业对用户分类";
            // 
            // treeDepartUser
            // 
            this.treeDepartUser.BackColor = SystemColors.Window;
            this.treeDepartUser.CheckBoxes = true;
            this.treeDepartUser.Cursor = Cursors.Default;
            this.treeDepartUser.Font = new Font("Segoe UI", 8.25F);
            this.treeDepartUser.ForeColor = Color.Black;
            this.treeDepartUser.FullRowSelect = true;
            this.treeDepartUser.Location = new Point(10, 49);
            this.treeDepartUser.Name = "treeDepartUser";
            this.treeDepartUser.RightToLeft = RightToLeft.No;
            this.treeDepartUser.RootElement.ForeColor = Color.Black;
            this.treeDepartUser.ShowLines = true;
            this.treeDepartUser.Size = new Size(169, 262);
            this.treeDepartUser.TabIndex = 2;
            this.treeDepartUser.TriStateMode = true;
            // 
            // label1
            // 
            this.label1.BackColor = Color.White;
            this.label1.Location = new Point(10, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(40, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "专业：";
            // 
            // UserGroupSet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(474, 335);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserGroupSet";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户自定义组";
            this.Load += new EventHandler(this.UserGroupSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeGroupUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSpec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDepartUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
