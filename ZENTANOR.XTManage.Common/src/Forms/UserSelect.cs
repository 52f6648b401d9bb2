/*
 * Lets the user tick users in one of three tree views and returns the ticks through
 * SelectedUserIDs, SelectedUsers and SelectUserString. Department trees are built by InitTreeData
 * and GetChildNode from DeptData records, with LoadUserNode attaching users and RemoveGuest
 * pruning departments left empty. The group tree is built by InitGroupTreeData from UserGroupData
 * and its members. The page-change handler rebuilds the specialty or group tree, the search button
 * rebuilds the search tree, and btnConfirm_Click collects checked user nodes from the page on
 * view. GetChildNode reads txtUserName directly, and checkedUser decides which user nodes start
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using ZENTANOR.DotNetDll;
using ZENTANOR.Win.UI;
using ZENTANOR.XTManage.Common.DataModel;
using ZENTANOR.XTManage.Common.Methods.ResManager;
namespace ZENTANOR.XTManage.Common.Forms
{
    /// <summary>
    /// 选择用户窗体
    /// </summary>
    public partial class UserSelect : ZentanorForm
    {
        /// <summary>
        /// User IDs whose nodes start checked when the department trees are built. It stays empty
        /// unless the second constructor receives a non-null list. Group-tree nodes are never
        /// checked from it.
        /// </summary>
        private List<string> checkedUser = new List<string>();
        private ImageList m_ImageList = new ImageList();
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserSelect()
        {
            InitializeComponent();
            // The add order fixes the image indexes the nodes rely on: 0 is the department icon
            // and 1 is the user icon.
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_Depart"));
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_User"));
        }
        /// <summary>
        /// Same as the default constructor, except that a non-null list of user IDs becomes
        /// checkedUser, so those users appear pre-checked. A null list keeps the empty list.
        /// </summary>
        public UserSelect(List<string> selectedUsers)
        {
            InitializeComponent();
            if (selectedUsers != null)
            {
                checkedUser = selectedUsers;
            }
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_Depart"));
            m_ImageList.Images.Add(XTRes.LoadIcon("Som_User"));
        }
        /// <summary>
        /// 选择用户编号
        /// </summary>
        public List<string> SelectedUserIDs { get; private set; }
        /// <summary>
        /// 选择的用户
        /// </summary>
        public UserData[] SelectedUsers{get;private set;}
        /// <summary>
        /// 选择的用户
        /// </summary>
        public String SelectUserString { get; private set; }
        /// <summary>
        /// 绑定根据专业的树
        /// </summary>
        /// <param name="treeView"></param>
        private void InitTreeData(ZentanorTreeView treeView,string Spec_ID,string DeptName="")
        {
            // Rebuilds from scratch on every call. All departments are read once, sorted by
            // DataOrder, and that one list is searched at every level. Top-level departments are
            // those with no SuperID. They get department children through GetChildNode but no user
            // children of their own, because only GetChildNode calls LoadUserNode.
            treeView.Nodes.Clear();
            treeView.ImageList = m_ImageList;
            List<DeptData> depts = ActiveRecordBase<DeptData>.FindAll().OrderBy(m => m.DataOrder).ToList();
            foreach (DeptData deptData in depts.Where(m => string.IsNullOrEmpty(m.SuperID)))
            {
                ZentanorTreeNode tRoot = new ZentanorTreeNode(deptData.DeptName,true);
                tRoot.Tag = deptData;
                tRoot.Name = deptData.Dept_ID;
                tRoot.ImageIndex = 0;
                // A null ChildFlag makes the comparison false, so only a positive flag leads to a
                // search for sub-departments.
                if (deptData.ChildFlag > 0 && deptData.ChildFlag!=null)
                {
                    tRoot = GetChildNode(tRoot, depts,Spec_ID,DeptName);
                }
                treeView.Nodes.Add(tRoot);
            }
        }
        /// <summary>
        /// 绑定自定义分组的树
        /// </summary>
        private void InitGroupTreeData()
        {
            // Rebuilt in full on each call. Each group costs one query for its member IDs and one
            // more for those users. A group with no members is still added, without children. Only
            // the first group is expanded.
            treeGroupUser.Nodes.Clear();
            List<UserGroupData> datas = ActiveRecordBase<UserGroupData>.FindAll().ToList();
            treeGroupUser.ImageList = m_ImageList;
            foreach (UserGroupData info in datas)
            {
                UserGroupUsersData[] userData = ActiveRecordBase<UserGroupUsersData>.FindAll(Restrictions.Eq(UserGroupUsersData.Properties.Group_ID, info.Group_ID));
                List<string> usrIDs = userData.Select(m => m.Usr_ID).ToList();
                ZentanorTreeNode groupNode = new ZentanorTreeNode(info.GroupName);
                groupNode.Tag = info;
                groupNode.Name = info.Group_ID;
                groupNode.ShowCheckBox = true;
                if (usrIDs.Count > 0)
                {
                    List<UserData> users = ActiveRecordBase<UserData>.FindAll(Restrictions.In(UserData.Properties.UsrID, usrIDs)).ToList();
                    foreach (UserData uInfo in users)
                    {
                        ZentanorTreeNode userNode = new ZentanorTreeNode(uInfo.CnName + "(" + uInfo.UsrName + ")");
                        userNode.Name = uInfo.Usr_ID;
                        userNode.Tag = uInfo;
                        userNode.ShowCheckBox = true;
                        userNode.ImageIndex = 1;
                        groupNode.Nodes.Add(userNode);
                    }
                }
                treeGroupUser.Nodes.Add(groupNode);
            }
            if (treeGroupUser.Nodes.Count > 0)
            {
                treeGroupUser.Nodes[0].Expanded = true;
            }
        }
        /// <summary>
        /// 添加子部门
        /// </summary>
        /// <param name="node"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private ZentanorTreeNode GetChildNode(ZentanorTreeNode node, List<DeptData> data, string Spec_ID,string DeptName)
        {
            // Children are matched by SuperID against the parent node's Name, which holds the
            // parent's Dept_ID. A child's own sub-departments are added before its users, so
            // department nodes come before user nodes.
            List<DeptData> children = data.Where(m => m.SuperID == node.Name).ToList();
            foreach (DeptData info in children)
            {
                ZentanorTreeNode child = new ZentanorTreeNode(info.DeptName);
                child.ShowCheckBox = true;
                child.Tag = info;
                child.Name = info.Dept_ID;
                child.ImageIndex = 0;
                if (info.ChildFlag > 0 && info.ChildFlag!=null)
                {
                    child = GetChildNode(child, data, Spec_ID,DeptName);
                }
                // Users are attached only to departments whose name equals DeptName exactly, or to
                // every department when DeptName is empty. The other departments stay without
                // users until RemoveGuest prunes them. The name filter is read from txtUserName
                // here, and LoadUserNode uses it only when no specialty is given.
                if (string.IsNullOrEmpty(DeptName) || DeptName == info.DeptName)
                {
                    child = LoadUserNode(child, Spec_ID, txtUserName.Text);
                }
                node.Nodes.Add(child);
            }
            return node;
        }
        /// <summary>
        /// 加载符合条件的用户
        /// </summary>
        /// <param name="DeptNode"></param>
        /// <param name="Spec_ID"></param>
        /// <returns></returns>
        private ZentanorTreeNode LoadUserNode(ZentanorTreeNode DeptNode, string Spec_ID, string CNName)
        {
            List<UserData> datas = null;
            // There are three query shapes, all limited to enabled users of this department: no
            // specialty and no name, no specialty with an exact CnName match, or a specialty match
            // in which the name is ignored.
            if (string.IsNullOrEmpty(Spec_ID))
            {
                if (string.IsNullOrEmpty(CNName))
                {
                    datas = ActiveRecordBase<UserData>.FindAll(Restrictions.Eq(UserData.Properties.DeptID, DeptNode.Name),
                        Restrictions.Eq(UserData.Properties.IsEnable, true)).ToList();
                }
                else
                {
                    datas = ActiveRecordBase<UserData>.FindAll(Restrictions.Eq(UserData.Properties.DeptID, DeptNode.Name),
                        Restrictions.Eq(UserData.Properties.CnName, CNName),
                        Restrictions.Eq(UserData.Properties.IsEnable, true)).ToList();
                }
            }
            else
            {
                datas = ActiveRecordBase<UserData>.FindAll(Restrictions.Eq(UserData.Properties.DeptID, DeptNode.Name),
                                                                          Restrictions.Eq(UserData.Properties.IsEnable, true),
                                                                     Restrictions.Eq(UserData.Properties.SpecID, Spec_ID)).ToList();
            }
            foreach (UserData info in datas)
            {
                // The node text is CnName followed by UsrName in parentheses. btnConfirm_Click
                // later joins these texts into SelectUserString.
                ZentanorTreeNode child = new ZentanorTreeNode(info.CnName + "(" + info.UsrName + ")");
                child.Name = info.Usr_ID;
                child.Tag = info;
                child.ImageIndex = 1;
                child.ShowCheckBox = true;
                if (checkedUser.Contains(info.Usr_ID))
                {
                    child.Checked = true;
                }
                DeptNode.Nodes.Add(child);
            }
            return DeptNode;
        }
        /// <summary>
        /// 获取父节点
        /// </summary>
        /// <param name="childNode"></param>
        /// <param name="data"></param>
        /// <param name="SuperID"></param>
        /// <returns></returns>
        private ZentanorTreeNode GetParentNode(ZentanorTreeNode childNode, List<DeptData> data, string SuperID)
        {
            DeptData info = data.Where(m => m.Dept_ID == SuperID).FirstOrDefault();
            ZentanorTreeNode newNode = new ZentanorTreeNode(info.DeptName);
            newNode.Tag = info;
            newNode.Name = info.Dept_ID;
            newNode.ImageIndex = 0;
            newNode.ShowCheckBox = true;
            newNode.Nodes.Add(childNode);
            if (!string.IsNullOrEmpty(info.SuperID))
            {
                return GetParentNode(newNode, data, info.SuperID);
            }
            return newNode;
        }
        /// <summary>
        /// 移除没有用户的部门
        /// </summary>
        /// <param name="treeView"></param>
        private void RemoveGuest(ZentanorTreeView treeView)
        {
            // Only the children of the first top-level node are pruned. The walk goes backward so
            // that a removal does not shift the indexes still to be visited. The top-level node
            // itself always stays.
            for (int i = treeView.Nodes[0].Nodes.Count - 1; i >= 0; i--)
            {
                if (treeView.Nodes[0].Nodes[i].Tag is DeptData)
                {
                    RemoveBlankDepart(treeView.Nodes[0].Nodes[i]);
                }
            }
        }
        /// <summary>
        /// 移除节点下没有人员的部门
        /// </summary>
        /// <param name="tnTreeNode"></param>
        private void RemoveBlankDepart(ZentanorTreeNode tnTreeNode)
        {
            // Runs post-order: sub-departments are pruned first, so a department whose only
            // children were empty departments ends up empty and removes itself too. Example: A
            // holds only B, and B has no users. B is removed, A is left with 0 children, and A is
            // removed as well.
            for (int i = tnTreeNode.Nodes.Count - 1; i >= 0; i--)
            {
                if (tnTreeNode.Nodes[i].Tag is DeptData)
                {
                    RemoveBlankDepart(tnTreeNode.Nodes[i]);
                }
            }
            if (tnTreeNode.Nodes.Count == 0)
            {
                tnTreeNode.Remove();
            }
        }
        /// <summary>
        /// 获取所有选中的节点(递归查找)
        /// </summary>
        /// <param name="treeView"></param>
        /// <returns></returns>
        private List<ZentanorTreeNode> GetCheckedNodes(ZentanorTreeView treeView)
        {
            // The walk descends into every department or group node and returns each checked
            // user. A checked user who sits in two groups is returned twice.
            List<ZentanorTreeNode> CheckedNodes = new List<ZentanorTreeNode>();
            foreach (ZentanorTreeNode node in treeView.Nodes)
            {
                // A department or group node is descended into whatever its own check state. Only
                // a user node's own Checked flag decides whether that node is returned.
                if (node.Checked || !(node.Tag is UserData))
                {
                    if (node.Tag is UserData)
                    {
                        CheckedNodes.Add(node);
                    }
                    else if (node.Nodes.Count > 0)
                    {
                        CheckedNodes = RecursionGetNodes(node, CheckedNodes);
                    }
                }
            }
            return CheckedNodes;
        }
        /// <summary>
        /// 递归得到CheckLNode
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="CheckedNodes"></param>
        /// <returns></returns>
        private List<ZentanorTreeNode> RecursionGetNodes(ZentanorTreeNode parentNode, List<ZentanorTreeNode> CheckedNodes)
        {
            // The same list is filled in place and returned, so each level's assignment hands back
            // the list that was passed in.
            foreach (ZentanorTreeNode node in parentNode.Nodes)
            {
                if (node.Checked || !(node.Tag is UserData))
                {
                    if (node.Tag is UserData)
                    {
                        CheckedNodes.Add(node);
                    }
                    else if (node.Nodes.Count > 0)
                    {
                        CheckedNodes = RecursionGetNodes(node, CheckedNodes);
                    }
                }
            }
            return CheckedNodes;
        }

        #region ==========控件事件===========
        private void tabUserSelect_SelectedPageChanged(object sender, EventArgs e)
        {
            // Entering the specialty page clears both search boxes, so GetChildNode sees no name
            // filter. The drop-down is rebuilt with a leading 全部 entry whose empty Spec_ID makes
            // LoadUserNode skip the specialty filter.
            if (this.tabUserSelect.SelectedPage == tabSpecDept)
            {
                this.txtDepartName.Text = "";
                this.txtUserName.Text = "";
                List<SpecialtyData> specs = ActiveRecordBase<SpecialtyData>.FindAll().ToList();
                List<SpecialtyData> specS = new List<SpecialtyData>() { new SpecialtyData() { SpecName = "全部", Spec_ID = "" } };
                specS.AddRange(specs);
                this.cmbSpec.DisplayMember = SpecialtyData.Properties.SpecName;
                this.cmbSpec.ValueMember = SpecialtyData.Properties.SpecID;
                this.cmbSpec.DataSource = specS;
                InitTreeData(this.treeDepartUser, this.cmbSpec.SelectedValue.ToString());
                // RemoveGuest has to run after InitTreeData, because it prunes the tree that call
                // has just built.
                RemoveGuest(this.treeDepartUser);
            }
            else if (this.tabUserSelect.SelectedPage == tabGroupUser)
            {
                // The group page is rebuilt on every visit. The search page is filled only by
                // btnSearch_Click.
                InitGroupTreeData();
            }
        }
        private void UserSelect_Load(object sender, EventArgs e)
        {
            // Calls the page-change handler with null arguments, which it never reads, to fill the
            // page selected when the form opens. The designer selects the specialty page.
            tabUserSelect_SelectedPageChanged(null, null);
        }

        private void cmbSpec_SelectedIndexChanged(object sender, Win.UI.Data.PositionChangedEventArgs e)
        {
            // Does the same rebuild and prune as entering the page, but keeps the current
            // drop-down list and its chosen Spec_ID.
            InitTreeData(this.treeDepartUser, this.cmbSpec.SelectedValue.ToString());
            RemoveGuest(this.treeDepartUser);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // At least one box must be filled. The specialty is passed empty, so LoadUserNode
            // applies the exact user-name match from txtUserName, while the department name picks
            // which departments receive users.
            if (string.IsNullOrEmpty(this.txtDepartName.Text) && string.IsNullOrEmpty(this.txtUserName.Text))
            {
                MessageShowBase.Infomation("请输入查询条件");
                return;
            }
            InitTreeData(this.treeSelectUser, "", this.txtDepartName.Text);
            RemoveGuest(this.treeSelectUser);
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            List<ZentanorTreeNode> nodes=null;
            string selectNames="";
            // Only the page on view is read; ticks on the other pages are ignored.
            switch (this.tabUserSelect.SelectedPage.Name)
            {
                case "tabSpecDept":
                    nodes = GetCheckedNodes(this.treeDepartUser);
                    break;
                case "tabSearchSelect":
                    nodes = GetCheckedNodes(this.treeSelectUser);
                    break;
                case "tabGroupUser":
                    nodes = GetCheckedNodes(this.treeGroupUser);
                    break;
            }
            // All three results follow the order of nodes, so index i refers to the same user in
            // each of them.
            SelectedUserIDs = nodes.Select(m => ((UserData)m.Tag).Usr_ID).ToList();
            SelectedUsers = nodes.Select(m => m.Tag as UserData).ToArray();
            foreach (ZentanorTreeNode node in nodes)
            {
                // Joins the node texts with commas and then drops the trailing comma. Two users
                // give "A(a),B(b)"; no users give an empty string.
                selectNames += node.Text + ",";
            }
            if (!string.IsNullOrEmpty(selectNames))
            {
                selectNames = selectNames.Substring(0, selectNames.Length - 1);
            }
            SelectUserString = selectNames;
            // Setting DialogResult closes a form shown with ShowDialog, so no Close call is needed
            // here.
            this.DialogResult = DialogResult.OK;
        }

        private void btnModfity_Click(object sender, EventArgs e)
        {
            UserGroupSet form = new UserGroupSet();
            // The group tree is rebuilt only when the maintenance dialog returns OK. When that
            // happens, any ticks already made in the group tree are lost.
            if(form.ShowDialog()==DialogResult.OK)
            {
                InitGroupTreeData();
            }
        }
        #endregion
    }
}
