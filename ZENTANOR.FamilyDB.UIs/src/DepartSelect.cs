using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.FamilyDB.UIs
{
    /// <summary>
    /// 选择部门（服务器的部门树）
    /// </summary>
    public class DepartSelect : BaseForm
    {
        private readonly TreeView tvwDept = new TreeView();

        public DepartSelect()
        {
            this.Text = "选择部门";
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            Button btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            tvwDept.Dock = DockStyle.Fill;
            tvwDept.HideSelection = false;
            tvwDept.AfterSelect += (sender, e) => this.SelectedData = e.Node.Tag as DeptDataEntity;
            this.Controls.Add(tvwDept);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
        }

        /// <summary>
        /// 选中的部门，未选时为null
        /// </summary>
        public DeptDataEntity SelectedData { get; private set; }

        protected override void InitializeData()
        {
            RoleBus roleBus = ManageObjects.SqlRoleBus;
            Dictionary<string, TreeNode> nodes = new Dictionary<string, TreeNode>();
            DataTable dt = roleBus.GetDeptInfos();
            foreach (DataRow dr in dt.Rows)
            {
                DeptDataEntity data = roleBus.GetDeptInfoEntity(dr["Dept_ID"].ToString().Trim());
                nodes[data.Dept_ID] = new TreeNode(data.DeptName) { Tag = data };
            }
            foreach (TreeNode node in nodes.Values)
            {
                TreeNode parent;
                string strSuperID = ((DeptDataEntity)node.Tag).SuperID;
                if (!string.IsNullOrEmpty(strSuperID) && nodes.TryGetValue(strSuperID, out parent))
                {
                    parent.Nodes.Add(node);
                }
                else
                {
                    tvwDept.Nodes.Add(node);
                }
            }
            tvwDept.ExpandAll();
        }
    }
}
