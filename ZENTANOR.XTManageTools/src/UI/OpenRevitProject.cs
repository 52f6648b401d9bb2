/*
 * Dialog in which the user browses packages, classes and archived files in a tree and picks one
 * Revit file to open. The tree is filled lazily: on Load, only package nodes are added, each with
 * an empty placeholder child when it has content. Expanding a node swaps the placeholder for its
 * subclass and file nodes. On confirm, the chosen file's class leads to its project and storage
 * area, which give the server and folder used to build the path. RVT files are opened in place
 * from a share, RVT2 files are downloaded to a local path and marked checked out, and the path is
 * returned in FilePath.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.FamilyDB.UIs;
using ZENTANOR.XTManageTools.Business;
using ZENTANOR.XTManageTools.DataModel;

namespace ZENTANOR.XTManageTools.UI
{
    public partial class OpenRevitProject : Form
    {
        #region 请求变量
        /// <summary>
        /// Filled by GetClassAndStorage and read in btnConfirm_Click straight after that call
        /// succeeds.
        /// </summary>
        StorageData m_StorageData = null;
        /// <summary>
        /// Image order matters: index 0 is the folder bitmap and index 1 the .rvt icon, matching
        /// the ImageIndex values set on class and file nodes.
        /// </summary>
        ImageList m_ImageList = new ImageList();
        #endregion

        #region 实体
        public string SavePath { get; private set; }
        /// <summary>
        /// Set only on a successful confirm, either to a share path (RVT) or to the local path the
        /// user chose (RVT2).
        /// </summary>
        public string FilePath { get; private set; }
        #endregion

        #region 构造函数
        public OpenRevitProject()
        {
            InitializeComponent();
            m_ImageList.Images.Add(ZENTANOR.FamilyDB.UIs.WinHelper.ResourceManager.LoadBitmap("Som_FolderClose"));
            System.Drawing.Icon fileicon = ZENTANOR.DotNetDll.PubMethod.GetFileIcon(".rvt", true);
            m_ImageList.Images.Add(fileicon.ToBitmap());
        }
        #endregion

        #region 方法
        #region 初始化分类树
        private void InitClassTree()
        {
            FileTree.ImageList = m_ImageList;
            PackageData[] pkgs = DataMethodBus.GetAllPackageData();

            foreach (PackageData p in pkgs)
            {
                TreeNode pnode = new TreeNode(p.PackageName);
                // Package nodes carry the Package_ID string as Tag, not a ClassData, which is how
                // LoadProjectChilds tells a package node from a class node.
                pnode.Tag = p.Package_ID;
                if (DataMethodBus.hasChildren(p.Package_ID))
                    pnode.Nodes.Add(new TreeNode());
                FileTree.Nodes.Add(pnode);
            }
        }
        #endregion

        #region 加载项目子节点
        private void LoadProjectChilds(TreeNode nodeParent)
        {
            // For a package node the cast yields null, so the parent class id stays "" and the
            // package id comes from Tag.ToString(). For a class node, both ids come from the
            // ClassData.
            ClassData partentClass = nodeParent.Tag as ClassData;
            string parentclassId = "";
            if (partentClass != null)
            {
                parentclassId = partentClass.Class_ID;// 分类节点
            }
            ClassData[] classDataArr = DataMethodBus.GetChildClass(parentclassId, partentClass==null?nodeParent.Tag.ToString():partentClass.Package_ID);
            foreach (ClassData cls in classDataArr)
            {
                TreeNode cnode = new TreeNode(cls.ClassName);// 添加分类节点
                cnode.Tag = cls;
                cnode.ImageIndex = 0;
                cnode.Name = cls.Class_ID;
                nodeParent.Nodes.Add(cnode);
                // A class gets a placeholder if it has subclasses or files. A null ChildFlag or
                // FileCount counts as none.
                if (cls.ChildFlag.HasValue && cls.ChildFlag.Value > 0)// 有子类
                {
                    cnode.Nodes.Add(new TreeNode());
                }
                else if (cls.FileCount.HasValue && cls.FileCount.Value > 0)// 有文件
                {
                    cnode.Nodes.Add(new TreeNode());
                }
            }
            // File nodes are appended after the subclass nodes, so folders list before files under
            // the same parent.
            LoadReivtFileChild(nodeParent);
        }
        #endregion

        #region 加载Revit文件
        private void LoadReivtFileChild(TreeNode nodeParent)
        {
            ClassData partentClass = nodeParent.Tag as ClassData;
            string classId = "";
            if (partentClass != null)
            {
                classId = partentClass.Class_ID;// 子分类节点
            }
            ArchivesData[] archDataArr = DataMethodBus.GetArchivesData(classId);
            foreach (ArchivesData arch in archDataArr)
            {//加载文件列表最后一级树节点
                TreeNode cnode = new TreeNode(arch.ArchName);
                cnode.Tag = arch;
                cnode.ImageIndex = 1;
                cnode.SelectedImageIndex = 1;
                cnode.Name = arch.Class_ID;
                nodeParent.Nodes.Add(cnode);
            }
        }
        #endregion

        #region 获取项目分类节点和文件存储区
        private bool GetClassAndStorage(string firstClassID)
        {
            // Chains class to project to storage area; each missing link shows its own message and
            // returns false, and only a true result leaves m_StorageData set for the caller.
            if (string.IsNullOrEmpty(firstClassID))
            {
                DotNetDll.MessageShowBase.Infomation("文件夹无效,请重新选择！");
                return false;
            }
            ProjectData proj = DataMethodBus.GetProjectDataByClassId(firstClassID);
            if (proj == null)
            {
                DotNetDll.MessageShowBase.Infomation("数据异常，无法获取项目信息！");
                return false;
            }
            this.m_StorageData = StorageData.Get(proj.Storage_ID);
            if (m_StorageData == null)
            {
                DotNetDll.MessageShowBase.Infomation("数据异常，无法获取项目存储区信息！");
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region 事件

        private void OpenRevitProject_Load(object sender, EventArgs e)
        {
            InitClassTree();
        }

        private void FileTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode parentNode = e.Node;
            // Only a lone child with a null Tag is treated as a placeholder; real children always
            // carry a ClassData or ArchivesData, so an already loaded node is not loaded again.
            if (parentNode.Nodes.Count == 1)
            {
                TreeNode tn = parentNode.Nodes[0];
                if (tn.Tag == null)
                {
                    // Clearing removes the placeholder before the real children are added.
                    // BeginUpdate and EndUpdate hold off redrawing while the batch is built.
                    parentNode.TreeView.BeginUpdate();
                    parentNode.Nodes.Clear();
                    LoadProjectChilds(parentNode);
                    parentNode.TreeView.EndUpdate();
                }
            }
        }
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with that result.
            DialogResult = DialogResult.Cancel;
        }
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // With no selection or an empty Alias the click does nothing and the dialog stays
            // open.
            if (FileTree.SelectedNode != null)
            {
                ArchivesData archiveData = FileTree.SelectedNode.Tag as ArchivesData;
                if (archiveData == null)
                {
                    DotNetDll.MessageShowBase.Infomation("请选择文件再进行操作!");
                    return;
                }
                if (!string.IsNullOrEmpty(archiveData.Alias))
                {
                    // The archive's class gives FirstClassID, the top-level class from which the
                    // owning project is found.
                    ClassData cls = ClassData.FindFirst(NHibernate.Criterion.Restrictions.Eq("Class_ID", archiveData.Class_ID));
                    if (!GetClassAndStorage(cls.FirstClassID))
                    {
                        DotNetDll.MessageShowBase.Infomation("文件不可用，请重新选择！");
                        return;
                    }
                    XTManage.Common.DataModel.ServerData curSerData = XTManage.Common.Methods.SysServerInfo.GetServerData(m_StorageData.Server_ID);
                    string subPathStorage = System.IO.Path.Combine(m_StorageData.SubPath,"RVT2");
                    // Example: server Path "D:\Store", SubPath "P01", Alias "a.rvt" gives
                    // "D:\Store\P01\RVT2\a.rvt", the download source for RVT2 files.
                    String absPath = curSerData.Path + (string.IsNullOrEmpty(subPathStorage) ? "" : string.Format("\\{0}\\", subPathStorage)) + archiveData.Alias;
                    SaveFileDialog sFileDialog=new SaveFileDialog();
                    sFileDialog.Title = "保存本地路径";
                    sFileDialog.Filter = "项目文件  (*.rvt)|*.rvt";
                    sFileDialog.DefaultExt = "rvt";
                    // Files that are not RVT ask the user first; answering no returns without
                    // changes.
                    if (archiveData.ArchTypeEnum != ArchTypes.RVT && !XTManage.Common.Methods.MessageShow.Question("非共享文件，是否保存到本地进行{0}", "打开"))
                        return;
                    string tmpPath = string.Empty;
                    if (archiveData.ArchTypeEnum == ArchTypes.RVT)
                    {
                        // Example: IP "srv1", SubPath "\P01", Alias "a.rvt" gives
                        // "\\srv1\XT_EXTFilesProject\P01\RVT\a.rvt", opened directly without
                        // download.
                        tmpPath = @"\\" + curSerData.IP + @"\XT_EXTFilesProject" + m_StorageData.SubPath + @"\RVT" + string.Format(@"\{0}", archiveData.Alias);
                    }
                    else
                    {
                        // Any type other than RVT or RVT2, or a cancelled save dialog, falls to
                        // the "only Revit files" message and returns.
                        if (archiveData.ArchTypeEnum == ArchTypes.RVT2 && sFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            tmpPath = sFileDialog.FileName;
                            bool isDown = XTManage.Common.FileOperate.DownLoadFile(absPath, sFileDialog.FileName, curSerData);
                            if (!isDown)
                            {
                                DotNetDll.MessageShowBase.Infomation("项目文件出现错误！你确认后再操作");
                                return;
                            }
                            // After a successful download the archive is marked checked out to the
                            // current user with a text timestamp, and Update writes it back before
                            // FilePath is set.
                            archiveData.Status = 1;
                            archiveData.CheckOutUsrID = XTManage.Common.LoginUserInfo.LoginUserID;
                            archiveData.CheckOutDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            archiveData.Update();
                        }
                        else
                        {
                            DotNetDll.MessageShowBase.Infomation("只能打开Revit文件!");
                            return;
                        }
                    }
                    // An empty path closes the dialog with Abort instead of OK, so callers can
                    // tell it apart from a cancel.
                    if (string.IsNullOrEmpty(tmpPath))
                    {
                        DotNetDll.MessageShowBase.Infomation("项目文件不存在！");
                        this.DialogResult = DialogResult.Abort;
                        return;
                    }
                    FilePath = tmpPath;
                    DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion
    }
}
