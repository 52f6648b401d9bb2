/*
 * Shows the shell namespace as a TreeView that is filled on demand. InitBrowser builds a desktop
 * root from a ShellBrowser, adds the desktop's subfolders and, when files are shown, its files.
 * Folder nodes get an empty placeholder child so they show an expand box, and ExtendTreeNode
 * replaces it with real children when a node is expanded or first selected. SelectPath walks down
 * from the desktop node, filling nodes along a matching path prefix, and selects the node it
 * finds. The shared m_TreeSelect flag makes the overridden select and expand handlers skip their
 * work during programmatic selection, and SelectedFolderChanged reports each change of the
 * selected item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;

using ZENTANOR.DotNetDll.WinForms.Shell;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 提供windows 所有文件浏览器功能
    /// </summary>
    public class Browser : TreeView
    {
        /// <summary>
        /// Designer container, created by InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// 浏览工具类
        /// </summary>
        private ShellBrowser m_ShellBrowser;
        /// <summary>
        /// 当前树节点
        /// </summary>
        private TreeNode m_SelectedNode;
        /// <summary>
        /// 当前选中的项
        /// </summary>
        private ShellItem m_SelectedItem;
        /// <summary>
        /// 桌面树节点
        /// </summary>
        private TreeNode m_desktopNode;
        /// <summary>
        /// 我的电脑树节点
        /// </summary>
        private TreeNode m_CompNode;
        /// <summary>
        /// 内部树节点选择标识
        /// </summary>
        private bool m_TreeSelect;
        /// <summary>
        /// 是否在树中加载文件
        /// </summary>
        private bool m_ShowFile = true;
        public enum SpecialFolders : uint  
        {
            Desktop = 0x0000,
            MyDocuments = 0x000c,
        }
        //事件
        /// <summary>
        /// 节点选择改变事件
        /// </summary>
        public event SelectedFolderChangedEventHandler SelectedFolderChanged;

        /// <summary>
        /// 构造方法
        /// </summary>
        public Browser()
        {
            // InitializeComponent only creates the components container; the tree stays empty
            // until InitBrowser is called.
            InitializeComponent();
            this.HideSelection = false;//假如不这样设置，点击其它控件时，TreeView的已选择项背景色会变灰
        }

        /// <summary>
        /// 释放断开事件链接
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true; the base TreeView is disposed
            // in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="container"></param>
        public Browser(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // Unlike the parameterless constructor, this one leaves HideSelection at its default
            // value.
            InitializeComponent();
        }



        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitBrowser()
        {
            //设置系统图标
            ShellImageList.SetSmallImageList(this);
            //创建ShellBrowser
            if (m_ShellBrowser == null)
            {
                // The ShellBrowser is created once and reused when InitBrowser runs again, as
                // CreateNewFolder does after clearing Nodes.
                m_ShellBrowser = new ShellBrowser();
            }
            //创建桌面节点
            m_desktopNode = new TreeNode(m_ShellBrowser.DesktopItem.Text, m_ShellBrowser.DesktopItem.ImageIndex, m_ShellBrowser.DesktopItem.SelectedImageIndex);
            m_desktopNode.Tag = m_ShellBrowser.DesktopItem;
            // Nodes is not cleared here, so callers clear it before calling InitBrowser again, as
            // CreateNewFolder does, or a second desktop root is added.
            this.Nodes.Add(m_desktopNode);
            //初始化当前项和当前节点
            m_SelectedNode = m_desktopNode;
            // Current item and node start at the desktop, so SelectedPath and CreateNewFolder have
            // a value before any user selection.
            m_SelectedItem = m_ShellBrowser.DesktopItem;
            //设置桌面为已读取状态
            m_ShellBrowser.DesktopItem.ExpandFolder();
            TreeNode tnItem;
            foreach (ShellItem si in m_ShellBrowser.DesktopItem.SubFolders)
            {
                tnItem = new TreeNode(si.Text, si.ImageIndex, si.SelectedImageIndex);
                // An entry whose Path equals MyDocumentsName gets MyDocumentsPath, and the entry
                // whose Path equals MyComputerName gets an empty path; every other entry keeps its
                // path.
                if (si.Path == ShellItem.MyDocumentsName)
                {
                    si.Path = ShellItem.MyDocumentsPath;
                }
                else if (si.Path == ShellItem.MyComputerName)
                {
                    si.Path = string.Empty;
                }
                tnItem.Tag = si;

                // The node whose text equals MyComputerName is kept in m_CompNode and gets no
                // placeholder; other folders that report subfolders get one empty child so
                // OnBeforeExpand can fill them later.
                if (tnItem.Text == ShellItem.MyComputerName)
                {
                    m_CompNode = tnItem;
                }
                else
                {
                    if (si.HasSubfolder)
                    {
                        // The placeholder has no Tag, which is why the select and expand overrides
                        // ignore tagless nodes.
                        tnItem.Nodes.Add(string.Empty);
                    }
                }
                m_desktopNode.Nodes.Add(tnItem);
            }
            //读取文件
            TreeNode tnFile;
            // Desktop files are added as leaf nodes after all folders, with no placeholder.
            if (m_ShowFile)
            {
                m_ShellBrowser.DesktopItem.ExpandFile();
                foreach (ShellItem si in m_ShellBrowser.DesktopItem.SubFiles)
                {
                    tnFile = new TreeNode(si.Text, si.ImageIndex, si.SelectedImageIndex);
                    tnFile.Tag = si;
                    m_desktopNode.Nodes.Add(tnFile);
                }
            }
            //选中桌面
            this.SelectedNode = m_desktopNode;
            //展开桌面
            m_desktopNode.Expand();
        }

        /// <summary>
        /// 激发选择改变事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {   //内部选择
            // Returns at once during programmatic selection, so neither base.OnAfterSelect nor
            // external AfterSelect handlers run for those inner assignments.
            if (m_TreeSelect)
            {
                return;
            }
            // Nodes without a Tag, such as placeholders, are ignored, and base.OnAfterSelect is
            // not called for them either.
            if (e != null && e.Node != null && e.Node.Tag != null)
            {
                ShellItem siPre = m_SelectedItem;
                ShellItem siSelected = e.Node.Tag as ShellItem;
                // object.Equals checks references first and then ShellItem.Equals, so reselecting
                // the same item raises no SelectedFolderChanged, though base.OnAfterSelect still
                // runs.
                if (!object.Equals(siPre, siSelected))
                {
                    // While m_TreeSelect is true, the SelectedNode assignment below re-enters
                    // OnBeforeSelect and OnAfterSelect, and both return at once. m_SelectedItem
                    // changes before the event is raised, so handlers read the new item through
                    // SelectedItem and SelectedPath.
                    m_TreeSelect = true;
                    //设置当前项
                    m_SelectedItem = siSelected;
                    //激发外部事件
                    OnSelectedFolderChanged(new SelectedFolderChangedEventArgs(e.Node));
                    this.SelectedNode = e.Node;
                    // Assigned again after the handlers run, so m_SelectedNode ends on e.Node
                    // whatever a handler did.
                    m_SelectedNode = e.Node;
                    m_TreeSelect = false;
                }
                base.OnAfterSelect(e);
            }
        }
        /// <summary>
        /// 验证节点中的文件夹项
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {   //内部选择
            // Skipped during programmatic selection; in that case base.OnBeforeSelect and the
            // BeforeSelect event do not run.
            if (m_TreeSelect)
            {
                return;
            }
            if (e != null && e.Node != null && e.Node.Tag != null)
            {
                ShellItem si = (ShellItem)e.Node.Tag;
                // Fills a folder node that has no children yet, such as one added by
                // CreateNewFolder, before the selection completes; nodes with a placeholder are
                // left for OnBeforeExpand.
                if (si.IsFolder && e.Node.Nodes.Count == 0)
                {
                    this.ExtendTreeNode(e.Node);
                }
                base.OnBeforeSelect(e);
            }
        }
        /// <summary>
        /// 验证节点中的文件夹项
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {   //内部选择
            if (m_TreeSelect)
            {
                return;
            }
            if (e != null && e.Node != null && e.Node.Tag != null)
            {
                ShellItem si = (ShellItem)e.Node.Tag;
                // The wait cursor spans the shell enumeration done inside ExtendTreeNode.
                Cursor.Current = Cursors.WaitCursor;
                e.Cancel = !ExtendTreeNode(e.Node);
                Cursor.Current = Cursors.Default;
                // When ExtendTreeNode returns false, the expansion is cancelled and all children,
                // placeholder included, are removed, so the node no longer shows an expand box.
                if (e.Cancel)
                {
                    e.Node.Nodes.Clear();
                }
                base.OnBeforeExpand(e);
            }
        }
        /// <summary>
        /// 激发选择事件
        /// </summary>
        /// <param name="e"></param>
        private void OnSelectedFolderChanged(SelectedFolderChangedEventArgs e)
        {
            // Updates m_SelectedNode before any handler runs; with no subscribers, only this
            // update happens.
            m_SelectedNode = e.Node;
            if (this.SelectedFolderChanged != null)
            {
                this.SelectedFolderChanged(this, e);
            }
        }
        /// <summary>
        /// 校正路径大写格式化后并加斜杠
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private string SetPathEndChar(string strPath)
        {
            // Example: "c:\temp" becomes "C:\TEMP\" and "C:\" stays "C:\". The upper case and
            // trailing backslash let the searches compare with == and test containment with
            // StartsWith, so "C:\TEMP\" is a prefix of "C:\TEMP\A\" but not of "C:\TEMPLATES\". A
            // null path throws from ToUpper.
            strPath = strPath.ToUpper();
            if (!strPath.EndsWith("\\"))
                strPath = strPath + "\\";
            return strPath;
        }
        #region 选择项
        /// <summary>
        /// 获取指定路径的ShellItem
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public ShellItem GetPathShellItem(string strPath)
        {
            // Only existing directories are searched; Directory.Exists is false for files and
            // missing paths, which give null.
            if (!System.IO.Directory.Exists(strPath))
            {
                return null;
            }
            strPath = SetPathEndChar(strPath);
            // FindShellItem writes its result into this field, so it is reset before each search.
            siFind = null;
            string desktopPath = m_ShellBrowser.DesktopItem.Path;
            desktopPath = SetPathEndChar(desktopPath);
            string itemPath;
            //匹配桌面目录
            foreach (ShellItem si in m_ShellBrowser.DesktopItem.SubFolders)
            {
                itemPath = ShellItem.GetRealPath(si);
                itemPath = SetPathEndChar(itemPath);
                // The branch depends only on strPath: a path under the desktop folder is compared
                // only with the desktop's direct subfolders, so with desktop C:\D\ the path
                // C:\D\A\ is found but C:\D\A\B\ is not; any other path is searched recursively
                // under the subfolder whose real path equals the fixed shell path literal.
                if (strPath.StartsWith(desktopPath))
                {
                    if (itemPath == strPath)
                    {
                        siFind = si;
                        break;
                    }
                }
                else if (itemPath == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}\\")
                {
                    FindShellItem(si.SubFolders, strPath);
                }
            }
            return siFind;
        }

        /// <summary>
        /// Result slot shared by GetPathShellItem and the recursive FindShellItem; it stays null
        /// when nothing matches.
        /// </summary>
        private ShellItem siFind;
        /// <summary>
        /// Follows a single branch: at each level, the first item whose normalized path equals
        /// strPath is stored in siFind; otherwise the first item whose path is a prefix of strPath
        /// is expanded with Expand and searched, and the loop stops either way. Example: for
        /// C:\A\B\, item C:\ matches as a prefix, then C:\A\, then C:\A\B\ is equal and is stored.
        /// </summary>
        private void FindShellItem(ShellItemCollection sic, string strPath)
        {
            strPath = SetPathEndChar(strPath);
            string itemPath;
            foreach (ShellItem si in sic)
            {
                itemPath = ShellItem.GetRealPath(si);
                itemPath = SetPathEndChar(itemPath);
                if (itemPath == strPath)
                {
                    siFind = si;
                    break;
                }
                else if (strPath.StartsWith(itemPath))
                {
                    si.Expand();
                    FindShellItem(si.SubFolders, strPath);
                    break;
                }
            }
        }

        /// <summary>
        /// Result slot for FindTreeNode, reset by both SelectPath overloads.
        /// </summary>
        private TreeNode tnFind;
        /// <summary>
        /// The same single-branch descent as FindShellItem, but over tree nodes: each prefix match
        /// is filled through ExtendTreeNode before its children are searched, so the tree gains
        /// real children along the path. While m_TreeSelect is set, ExtendTreeNode does nothing and
        /// only children already built are searched.
        /// </summary>
        private void FindTreeNode(TreeNodeCollection tnc, string strPath)
        {
            strPath = SetPathEndChar(strPath);
            string itemPath;
            foreach (TreeNode tn in tnc)
            {
                itemPath = ShellItem.GetRealPath(tn.Tag as ShellItem);
                itemPath = SetPathEndChar(itemPath);
                if (itemPath == strPath)
                {
                    tnFind = tn;
                    break;
                }
                else if (strPath.StartsWith(itemPath))
                {
                    this.ExtendTreeNode(tn);
                    FindTreeNode(tn.Nodes, strPath);
                    break;
                }
            }
        }

        /// <summary>
        /// 使用指定的ShellItem选择项目
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public TreeNode SelectPath(ShellItem item)
        {
            // A null item selects nothing and returns null.
            if (item == null)
            {
                return null;
            }
            TreeNode tn = null;
            tnFind = null;
            string itemPath = ShellItem.GetRealPath(item);
            itemPath = SetPathEndChar(itemPath);
            string desktopPath = m_ShellBrowser.DesktopItem.Path;
            desktopPath = SetPathEndChar(desktopPath);
            string nodePath;
            foreach (TreeNode tnDeskTopNode in m_desktopNode.Nodes)
            {
                nodePath = ShellItem.GetRealPath(tnDeskTopNode.Tag as ShellItem);
                nodePath = SetPathEndChar(nodePath);
                // Items under the desktop folder are matched by ShellItem equality against the
                // direct desktop children; any other item is looked up by path under the node
                // whose real path is the fixed literal, which is filled first.
                if (itemPath.StartsWith(desktopPath))
                {
                    if (item.Equals(tnDeskTopNode.Tag))
                    {
                        tnFind = tnDeskTopNode;
                        break;
                    }
                }
                else if (nodePath == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}\\")
                {
                    this.ExtendTreeNode(tnDeskTopNode);
                    this.FindTreeNode(tnDeskTopNode.Nodes, ShellItem.GetRealPath(item));
                }
            }
            tn = tnFind;
            if (tn == null)
            {
                return null;
            }
            else
            {
                // m_TreeSelect is set around the SelectedNode assignment so the overrides skip the
                // implicit select events. The node is then filled and OnAfterSelect is called
                // directly with the flag clear, which sets m_SelectedItem and raises
                // SelectedFolderChanged when the item differs.
                m_TreeSelect = true;
                m_SelectedNode = tn;
                this.SelectedNode = tn;
                m_TreeSelect = false;
                this.ExtendTreeNode(this.SelectedNode);
                this.OnAfterSelect(new TreeViewEventArgs(this.SelectedNode));
                return tn;
            }
        }
        /// <summary>
        /// 使用指定的路径选择项目
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public TreeNode SelectPath(string strPath)
        {
            // An empty string returns null; a null string throws when Length is read.
            if (strPath.Length == 0)
            {
                return null;
            }
            strPath = SetPathEndChar(strPath);
            TreeNode tn = null;
            tnFind = null;
            string desktopPath = m_ShellBrowser.DesktopItem.Path;
            desktopPath = SetPathEndChar(desktopPath);
            string nodePath;
            foreach (TreeNode tnDeskTopNode in m_desktopNode.Nodes)
            {
                nodePath = ShellItem.GetRealPath(tnDeskTopNode.Tag as ShellItem);
                nodePath = SetPathEndChar(nodePath);
                // Laid out like the ShellItem overload, except that direct desktop children are
                // matched by normalized path instead of ShellItem equality.
                if (strPath.StartsWith(desktopPath))
                {
                    if (nodePath == strPath)
                    {
                        tnFind = tnDeskTopNode;
                        break;
                    }
                }
                else if (nodePath == "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}\\")
                {
                    this.ExtendTreeNode(tnDeskTopNode);
                    this.FindTreeNode(tnDeskTopNode.Nodes, strPath);
                }
            }
            tn = tnFind;
            if (tn == null)
            {
                return null;
            }
            else
            {
                // The same selection sequence as the ShellItem overload: implicit events are
                // suppressed, then OnAfterSelect is called explicitly.
                m_TreeSelect = true;
                m_SelectedNode = tn;
                this.SelectedNode = tn;
                m_TreeSelect = false;
                this.ExtendTreeNode(this.SelectedNode);
                this.OnAfterSelect(new TreeViewEventArgs(this.SelectedNode));
                return tn;
            }
        }
        #endregion

        #region 树节点展开
        /// <summary>
        /// 展开子节点项
        /// </summary>
        /// <param name="tnTreeNode"></param>
        /// <returns></returns>
        private bool ExtendTreeNode(TreeNode tnTreeNode)
        {
            // Returns false without touching the node while m_TreeSelect is set, and also whenever
            // ExpandFolder returns false; existing children then stay in place.
            if (m_TreeSelect)
            {
                return false;
            }
            ShellItem si = tnTreeNode.Tag as ShellItem;
            bool x = si.ExpandFolder();
            if (x)
            {
                //开始更新
                this.BeginUpdate();
                // Clearing inside BeginUpdate/EndUpdate replaces the placeholder and any earlier
                // children without repainting between steps.
                tnTreeNode.Nodes.Clear();
                //子文件夹
                TreeNode tnSub = null;
                for (int i = 0; i < si.SubFolders.Count; i++)
                {
                    tnSub = new TreeNode(si.SubFolders[i].Text, si.SubFolders[i].ImageIndex, si.SubFolders[i].SelectedImageIndex);
                    tnSub.Tag = si.SubFolders[i];
                    // A subfolder gets a placeholder when it has subfolders or, with ShowFile on,
                    // a non-empty SubFiles, so folders that hold only files still show an expand
                    // box.
                    if (si.SubFolders[i].HasSubfolder || (m_ShowFile && si.SubFolders[i].SubFiles.Count > 0))
                    {
                        tnSub.Nodes.Add(string.Empty);
                    }
                    tnTreeNode.Nodes.Add(tnSub);
                }
                if (m_ShowFile && si.ExpandFile())
                {
                    // Files are never listed directly under the node whose text equals
                    // MyComputerName.
                    if (tnTreeNode.Text != ShellItem.MyComputerName)
                    {   //文件
                        // Files are added in a single AddRange after all folder nodes, so folders
                        // always come first.
                        TreeNode[] tnFiles = new TreeNode[si.SubFiles.Count];
                        for (int i = 0; i < tnFiles.Length; i++)
                        {
                            tnFiles[i] = new TreeNode(si.SubFiles[i].Text, si.SubFiles[i].ImageIndex, si.SubFiles[i].SelectedImageIndex);
                            tnFiles[i].Tag = si.SubFiles[i];
                        }
                        tnTreeNode.Nodes.AddRange(tnFiles);
                    }
                }
                //终止更新
                this.EndUpdate();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 展开子节点项
        /// </summary>
        /// <param name="tnTreeNode"></param>
        /// <returns></returns>
        public bool ExtendTreeNode(TreeNode tnTreeNode, bool clearFolder)
        {
            if (m_TreeSelect)
            {
                return false;
            }
            
            ShellItem si = tnTreeNode.Tag as ShellItem;
            if (clearFolder)
            {
                si.ClearFolders();
            }
            bool x = si.ExpandFolder();
            if (x)
            {
                //开始更新
                this.BeginUpdate();
                tnTreeNode.Nodes.Clear();
                //子文件夹
                TreeNode tnSub = null;
                for (int i = 0; i < si.SubFolders.Count; i++)
                {
                    tnSub = new TreeNode(si.SubFolders[i].Text, si.SubFolders[i].ImageIndex, si.SubFolders[i].SelectedImageIndex);
                    tnSub.Tag = si.SubFolders[i];
                    if (si.SubFolders[i].HasSubfolder || (m_ShowFile && si.SubFolders[i].SubFiles.Count > 0))
                    {
                        tnSub.Nodes.Add(string.Empty);
                    }
                    tnTreeNode.Nodes.Add(tnSub);
                }
                if (m_ShowFile && si.ExpandFile())
                {
                    if (tnTreeNode.Text != ShellItem.MyComputerName)
                    {   //文件
                        TreeNode[] tnFiles = new TreeNode[si.SubFiles.Count];
                        for (int i = 0; i < tnFiles.Length; i++)
                        {
                            tnFiles[i] = new TreeNode(si.SubFiles[i].Text, si.SubFiles[i].ImageIndex, si.SubFiles[i].SelectedImageIndex);
                            tnFiles[i].Tag = si.SubFiles[i];
                        }
                        tnTreeNode.Nodes.AddRange(tnFiles);
                    }
                }
                //终止更新
                this.EndUpdate();
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 在当前选定目录创建子目录并刷新视图
        /// 仅文件系统有效
        /// </summary>
        public bool CreateNewFolder()
        {
            try
            {
                // Only file-system items get a new folder; any other item returns false. A null
                // result from ShellBrowser.CreateNewFolder still returns true and leaves the tree
                // unchanged.
                if (m_SelectedItem.IsFileSystem)
                {
                    ShellItem si = m_ShellBrowser.CreateNewFolder(m_SelectedItem);
                    if (si != null)
                    {
                        // Creating on the desktop rebuilds the whole tree: Nodes is cleared,
                        // InitBrowser resets the selection to the desktop, and the SelectedItem
                        // setter then selects the new folder through SelectPath.
                        if (m_SelectedNode == m_desktopNode)
                        {
                            //桌面中创建
                            //强制刷新桌面节点
                            //开始更新
                            this.BeginUpdate();
                            this.Nodes.Clear();
                            this.InitBrowser();
                            this.SelectedItem = si;
                            //终止更新
                            this.EndUpdate();
                            return true;
                        }
                        else
                        {
                            // Elsewhere, the new folder is added under the TreeView's
                            // SelectedNode, falling back to the first root. OnAfterSelect with the
                            // new node then makes it the current item and node and raises
                            // SelectedFolderChanged.
                            if (this.SelectedNode == null)
                            {
                                this.SelectedNode = this.Nodes[0];
                            }
                            TreeNode tnNewFolder = new TreeNode(si.Text, si.ImageIndex, si.SelectedImageIndex);
                            tnNewFolder.Tag = si;
                            this.SelectedNode.Nodes.Add(tnNewFolder);
                            this.OnAfterSelect(new TreeViewEventArgs(tnNewFolder));
                            return true;
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 属性
        /// <summary>
        /// 获取或设置当前选择项
        /// </summary>
        [Browsable(false)]
        public ZENTANOR.DotNetDll.WinForms.Shell.ShellItem SelectedItem
        {
            get
            { return m_SelectedItem; }
            // Null is ignored; any other value goes through SelectPath, and if no node matches,
            // the selection stays as it was.
            set
            {
                if (value != null)
                {
                    this.SelectPath(value);
                }
            }
        }
        /// <summary>
        /// 获取或设置当前选择项的路径
        /// </summary>
        public string SelectedPath
        {
            // Returns the item's Path property rather than GetRealPath, so for the My Computer
            // entry it is the empty string set in InitBrowser.
            get
            {
                if (m_SelectedItem != null)
                {
                    return m_SelectedItem.Path;
                }
                return string.Empty;
            }
            set
            {
                // Null or empty is ignored; other values go to SelectPath(string), which, unlike
                // GetPathShellItem, does not check that the directory exists.
                if (value  !=null && value.Length > 0)
                {
                    this.SelectPath(value);
                }
            }
        }
        /// <summary>
        /// 获取或设置是否显示文件
        /// </summary>
        [Browsable(false)]
        public bool ShowFile
        {
            get{ return m_ShowFile; }
            // Read only when InitBrowser or ExtendTreeNode builds nodes, so existing nodes keep or
            // lack file children until they are rebuilt.
            set
            {
                m_ShowFile = value;
            }
        }
        /// <summary>
        /// 获取选中的项集合
        /// </summary>
        public ShellItem[] CheckedShellItems
        {
            get 
            {
                // Walks every node already built, including those in collapsed branches, and keeps
                // the ShellItem Tags of checked nodes. It returns null when the tree is empty or
                // no node is checked, and skips checked nodes without a ShellItem Tag.
                TreeNode[] tns = GetAllNodes(this.Nodes, true);
                List<ShellItem> lstItems = new List<ShellItem>();
                if (tns != null && tns.Length > 0) {
                    ShellItem si;
                    foreach (TreeNode tn in tns) {
                        si = tn.Tag as ShellItem;
                        if (si != null) {
                            lstItems.Add(si);
                        }
                    }
                    return lstItems.ToArray();
                }
                return null;
            }
        }
        #endregion
        #region 响应
        /// <summary>
        /// Depth first, with each parent before its descendants. Returns null for a null or empty
        /// collection, and an empty array when no node in a non-empty collection qualifies.
        /// </summary>
        private TreeNode[] GetAllNodes(TreeNodeCollection nodes, bool onlyChecked)
        {
            if (nodes != null && nodes.Count > 0)
            {
                List<TreeNode> nodesList = new List<TreeNode>();
                foreach (TreeNode tn in nodes)
                {
                    if (onlyChecked && tn.Checked)
                    {
                        nodesList.Add(tn);
                    }
                    TreeNode[] tns = GetAllNodes(tn.Nodes, onlyChecked);
                    if (tns != null && tns.Length > 0) {
                        nodesList.AddRange(tns);
                    }
                }
                return nodesList.ToArray ();
            }
            return null;
        }
        #endregion
    }
    /// <summary>
    /// Reads the node's Tag as a ShellItem once, at construction, so Item does not follow later Tag
    /// changes; Path is computed through GetRealPath on every read.
    /// </summary>
    public class SelectedFolderChangedEventArgs : System.EventArgs
    {
        private TreeNode tnTreeNode;
        private ShellItem item;
        public SelectedFolderChangedEventArgs(TreeNode tnTreeNode)
        {
            this.tnTreeNode = tnTreeNode;
            this.item = tnTreeNode.Tag as ShellItem;
        }
        public TreeNode Node
        {
            get { return tnTreeNode; }
        }
        public ShellItem Item
        {
            get { return item; }
        }
        public string Path
        {
            get { return ShellItem.GetRealPath(item); }
        }
    }
}
