using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.FamilyDB.Componets;

namespace ZENTANOR.RevitBaseDll.Componets
{
    /// <summary>
    /// The family manager of a class group: the group's classes in a tree and the families of the
    /// selected class, from the library that the data type names.
    /// </summary>
    public static class FamilyNavigater
    {
        /// <summary>
        /// 显示类别组的族管理器；hasChanged表示族库是否有改动（浏览不改动族库）
        /// </summary>
        public static void ShowFamilyManager(XDataTypes xdataType, DbClassGroups group, out bool hasChanged)
        {
            hasChanged = false;
            SqlDataBase dataBase = ManageObjects.SqlDataBase;
            using (BaseForm form = new BaseForm())
            {
                form.Text = "族管理器";
                form.ClientSize = new System.Drawing.Size(520, 400);
                form.StartPosition = FormStartPosition.CenterParent;
                TreeView tvwClass = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
                ListBox lstFamily = new ListBox { Dock = DockStyle.Fill };
                form.Controls.Add(lstFamily);
                form.Controls.Add(tvwClass);
                foreach (DbClassData root in dataBase.GetClassDatasByGroup(xdataType, (int)group))
                {
                    tvwClass.Nodes.Add(CreateNode(dataBase, root));
                }
                tvwClass.AfterSelect += (sender, e) =>
                {
                    lstFamily.Items.Clear();
                    DbClassData data = e.Node.Tag as DbClassData;
                    foreach (DbFamilyData family in dataBase.GetFamilyDatas(data.XDataType, data.Class_ID))
                    {
                        lstFamily.Items.Add(family);
                    }
                };
                tvwClass.ExpandAll();
                form.ShowDialog();
            }
        }

        private static TreeNode CreateNode(SqlDataBase dataBase, DbClassData data)
        {
            TreeNode node = new TreeNode(data.ClassName) { Tag = data };
            foreach (DbClassData child in dataBase.GetClassDatas(data.XDataType, data.Class_ID))
            {
                node.Nodes.Add(CreateNode(dataBase, child));
            }
            return node;
        }
    }
}
