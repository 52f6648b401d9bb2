using System;
using System.IO;
using System.Windows.Forms;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTManageTools.DataModel;

namespace ZENTANOR.XTManageTools.UI
{
    /// <summary>
    /// 新建Revit项目: the folder of the project catalogue that gets the new file, the template of
    /// the folder's specialty it starts from (downloaded to TemplatePath, which the caller deletes),
    /// where it is saved, and whether it is uploaded to the project's storage (CreateType 1) or
    /// only registered where it is saved (CreateType 2).
    /// </summary>
    public partial class CreateRevitProject : Form
    {
        #region 实体
        public string TemplatePath { get; private set; }
        public string SavePath { get; private set; }
        public string ClassID { get; private set; }
        public int CreateType { get; private set; }
        #endregion

        public CreateRevitProject()
        {
            InitializeComponent();
        }

        #region 方法
        /// <summary>
        /// One node per package (Tag: Package_ID), then its folders as they are expanded (Tag:
        /// ClassData); a child with a null Tag is the placeholder that shows the expand glyph.
        /// </summary>
        private void InitClassTree()
        {
            foreach (PackageData p in DataMethodBus.GetAllPackageData())
            {
                TreeNode pnode = new TreeNode(p.PackageName);
                pnode.Tag = p.Package_ID;
                if (DataMethodBus.hasChildren(p.Package_ID))
                    pnode.Nodes.Add(new TreeNode());
                FileTree.Nodes.Add(pnode);
            }
        }

        private void LoadClassChilds(TreeNode nodeParent)
        {
            ClassData parentClass = nodeParent.Tag as ClassData;
            ClassData[] classDataArr = DataMethodBus.GetChildClass(parentClass == null ? "" : parentClass.Class_ID,
                parentClass == null ? nodeParent.Tag.ToString() : parentClass.Package_ID);
            foreach (ClassData cls in classDataArr)
            {
                TreeNode cnode = new TreeNode(cls.ClassName);
                cnode.Tag = cls;
                cnode.Name = cls.Class_ID;
                if (cls.ChildFlag.HasValue && cls.ChildFlag.Value > 0)
                    cnode.Nodes.Add(new TreeNode());
                nodeParent.Nodes.Add(cnode);
            }
        }
        #endregion

        #region 事件
        private void CreateRevitProject_Load(object sender, EventArgs e)
        {
            InitClassTree();
        }

        private void FileTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                LoadClassChilds(e.Node);
            }
        }

        /// <summary>The templates offered are those of the chosen folder's specialty.</summary>
        private void FileTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            cmbTemplate.Items.Clear();
            ClassData cls = e.Node.Tag as ClassData;
            if (cls == null)
                return;
            foreach (RevitTemplateData template in DataMethodBus.GetTmplatesBySpecID(cls.Spec_ID))
                cmbTemplate.Items.Add(template);
            if (cmbTemplate.Items.Count > 0)
                cmbTemplate.SelectedIndex = 0;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog sFileDialog = new SaveFileDialog();
            sFileDialog.Title = "保存本地路径";
            sFileDialog.Filter = "项目文件  (*.rvt)|*.rvt";
            sFileDialog.DefaultExt = "rvt";
            if (sFileDialog.ShowDialog() == DialogResult.OK)
                txtSavePath.Text = sFileDialog.FileName;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            ClassData cls = FileTree.SelectedNode == null ? null : FileTree.SelectedNode.Tag as ClassData;
            if (cls == null)
            {
                DotNetDll.MessageShowBase.Infomation("请选择项目文件夹!");
                return;
            }
            RevitTemplateData template = cmbTemplate.SelectedItem as RevitTemplateData;
            if (template == null)
            {
                DotNetDll.MessageShowBase.Infomation("请选择项目模板!");
                return;
            }
            if (string.IsNullOrEmpty(txtSavePath.Text))
            {
                DotNetDll.MessageShowBase.Infomation("请选择保存路径!");
                return;
            }
            // The template is fetched from its server into a local file for the new document.
            XTManage.Common.DataModel.ServerData serverData = XTManage.Common.Methods.SysServerInfo.GetServerData(template.Server_ID);
            string tmpPath = Path.Combine(Path.GetTempPath(), template.Alias);
            if (serverData == null || !XTManage.Common.FileOperate.DownLoadFile(Path.Combine(serverData.Path, template.Alias), tmpPath, serverData))
            {
                DotNetDll.MessageShowBase.Infomation("模板文件不存在！");
                return;
            }
            TemplatePath = tmpPath;
            SavePath = txtSavePath.Text;
            ClassID = cls.Class_ID;
            CreateType = rdoUpload.Checked ? 1 : 2;
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
