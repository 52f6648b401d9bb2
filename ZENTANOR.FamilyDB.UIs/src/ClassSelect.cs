using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 选择族库中的分类：本地标准库，登录服务器后还有公有库和私有库
    /// </summary>
    public class ClassSelect : BaseForm
    {
        private readonly TreeView tvwClass = new TreeView();

        public ClassSelect()
        {
            this.Text = "选择类别";
            this.ClientSize = new System.Drawing.Size(320, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            tvwClass.Dock = DockStyle.Fill;
            tvwClass.HideSelection = false;
            tvwClass.BeforeExpand += tvwClass_BeforeExpand;
            tvwClass.AfterSelect += (sender, e) => this.SelectClass = e.Node.Tag as DbClassData;
            this.Controls.Add(tvwClass);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }

        /// <summary>
        /// 选中的分类，未选时为null
        /// </summary>
        public DbClassData SelectClass { get; private set; }

        protected override void InitializeData()
        {
            SqlDataBase dataBase = ManageObjects.SqlDataBase;
            XDataTypes[] xdataTypes = LoginUserInfo.IsLogined
                ? new[] { XDataTypes.Local, XDataTypes.Public, XDataTypes.Private }
                : new[] { XDataTypes.Local };
            foreach (XDataTypes xdataType in xdataTypes)
            {
                foreach (DbClassData data in dataBase.GetClassDatas(xdataType, string.Empty))
                {
                    tvwClass.Nodes.Add(CreateNode(data));
                }
            }
        }

        private static TreeNode CreateNode(DbClassData data)
        {
            TreeNode node = new TreeNode(data.ClassName) { Tag = data };
            if (data.ChildCount > 0)
            {
                node.Nodes.Add(new TreeNode());
            }
            return node;
        }

        /// <summary>
        /// 展开时才装载下级分类
        /// </summary>
        private void tvwClass_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            DbClassData data = e.Node.Tag as DbClassData;
            if (data == null || data.IsLoaded) return;
            e.Node.Nodes.Clear();
            foreach (DbClassData child in ManageObjects.SqlDataBase.GetClassDatas(data.XDataType, data.Class_ID))
            {
                e.Node.Nodes.Add(CreateNode(child));
            }
            data.IsLoaded = true;
        }
    }
}
