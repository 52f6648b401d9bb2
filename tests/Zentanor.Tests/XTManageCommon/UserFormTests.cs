using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using Xunit;
using Zentanor.Tests.RevitBaseDll;
using ZENTANOR.Win.UI;
using ZENTANOR.XTManage.Common.DataModel;
using ZENTANOR.XTManage.Common.Forms;

namespace Zentanor.Tests.XTManageCommon
{
    public class UserFormTests
    {
        public UserFormTests()
        {
            XTDatabase.Clear();
            // 公司 holds 结构所 (two enabled users and a disabled one) and 建筑所 (no users).
            new DeptData { Dept_ID = "D1", DeptName = "公司", SuperID = "", ChildFlag = 2, DataOrder = 1 }.Create();
            new DeptData { Dept_ID = "D2", DeptName = "结构所", SuperID = "D1", ChildFlag = 0, DataOrder = 2 }.Create();
            new DeptData { Dept_ID = "D3", DeptName = "建筑所", SuperID = "D1", ChildFlag = 0, DataOrder = 3 }.Create();
            new UserData { Usr_ID = "U1", Dept_ID = "D2", CnName = "张三", UsrName = "zhangs", IsEnable = true }.Create();
            new UserData { Usr_ID = "U2", Dept_ID = "D2", CnName = "王五", UsrName = "wangw", IsEnable = false }.Create();
            new UserData { Usr_ID = "U3", Dept_ID = "D2", CnName = "李四", UsrName = "lis", IsEnable = true }.Create();
            new UserGroupData { Group_ID = "G1", GroupName = "自定义分组0" }.Create();
            new UserGroupUsersData { UserGroupUsersDataKey = new UserGroupUsersDataKey { Group_ID = "G1", Usr_ID = "U1" } }.Create();
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void GroupEditorShowsOnlyDepartmentsWithEnabledUsersAndAddsTheCheckedOnes()
        {
            using (UserGroupSet form = new UserGroupSet())
            {
                form.Show();
                ZentanorTreeView departs = Field<ZentanorTreeView>(form, "treeDepartUser");
                ZentanorTreeView groups = Field<ZentanorTreeView>(form, "treeGroupUser");
                ZentanorTreeNode office = departs.Nodes[0].Nodes[0];
                Assert.Equal(1, departs.Nodes[0].Nodes.Count);
                Assert.Equal("结构所", office.Text);
                Assert.Equal(new[] { "张三(zhangs)", "李四(lis)" }, office.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());

                office.Nodes[1].Checked = true;
                groups.SelectedNode = groups.Nodes[0];
                Field<ZentanorButton>(form, "btnAdd").PerformClick();

                UserGroupUsersData[] members = ActiveRecordBase<UserGroupUsersData>.FindAll(Restrictions.Eq(UserGroupUsersData.Properties.Group_ID, "G1"));
                Assert.Equal(new[] { "U1", "U3" }, members.Select(m => m.Usr_ID).OrderBy(id => id).ToArray());
                Assert.Equal(2, groups.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void AddGroupTakesTheNextNumberPastARenamedGroup()
        {
            new UserGroupData { Group_ID = "G2", GroupName = "自定义分组A" }.Create();
            using (UserGroupSet form = new UserGroupSet())
            {
                form.Show();
                HostRun.Answering(f => false, Field<ZentanorButton>(form, "btnAddGroup").PerformClick);

                Assert.Contains("自定义分组1", ActiveRecordBase<UserGroupData>.FindAll().Select(g => g.GroupName));
            }
        }

        [Fact]
        public void UserSelectReturnsTheMembersOfTheCheckedGroup()
        {
            using (UserSelect form = new UserSelect())
            {
                form.Show();
                ZentanorPageView pages = Field<ZentanorPageView>(form, "tabUserSelect");
                pages.SelectedPage = Field<ZentanorPageViewPage>(form, "tabGroupUser");
                ZentanorTreeView groups = Field<ZentanorTreeView>(form, "treeGroupUser");
                groups.Nodes[0].Checked = true;
                Field<ZentanorButton>(form, "btnConfirm").PerformClick();

                Assert.Equal(new[] { "U1" }, form.SelectedUserIDs.ToArray());
                Assert.Equal("张三(zhangs)", form.SelectUserString);
            }
        }

        [Fact]
        public void UserSelectReturnsAUserCheckedInTheSearchResultWithoutItsDepartment()
        {
            using (UserSelect form = new UserSelect())
            {
                form.Show();
                Field<ZentanorPageView>(form, "tabUserSelect").SelectedPage = Field<ZentanorPageViewPage>(form, "tabSearchSelect");
                Field<ZentanorTextBox>(form, "txtDepartName").Text = "结构所";
                Field<ZentanorButton>(form, "btnSearch").PerformClick();
                ZentanorTreeNode office = Field<ZentanorTreeView>(form, "treeSelectUser").Nodes[0].Nodes[0];
                office.Nodes.Cast<TreeNode>().Single(n => n.Text == "李四(lis)").Checked = true;
                Field<ZentanorButton>(form, "btnConfirm").PerformClick();

                Assert.False(office.Checked);
                Assert.Equal(new[] { "U3" }, form.SelectedUserIDs.ToArray());
                Assert.Equal("李四(lis)", form.SelectUserString);
            }
        }
    }
}
