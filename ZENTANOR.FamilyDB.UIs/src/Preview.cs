/*
 * Opens a stored family file in Revit so the user can browse its plan and 3D views in a preview
 * pane. On load, the form fetches the family's file record and reuses a copy already in the work
 * folder or downloads one. It then opens the file and lists the named plan and 3D views in the
 * tree. The open document is kept in the tree's Tag and each node's Tag holds its view, and
 * selecting a node replaces the hosted preview. Closing the form disposes the preview, then closes
 * the document without saving.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.FamilyDB.UIs
{
    public partial class Preview : DotNetDll.WinForms.BaseForm
    {
        private DbFamilyData dbFamily;

        /// <summary>
        /// Reads the shared database object from ManageObjects on each access.
        /// </summary>
        private SqlDataBase objSqlDataBase
        {
            get { return ManageObjects.SqlDataBase; }
        }

        public Preview(DbFamilyData dbFamily)
        {
            this.dbFamily = dbFamily;
            InitializeComponent();
        }

        private void Preview_Load(object sender, EventArgs e)
        {
            LoadViews();
        }

        #region 载入视图
        private void LoadViews()
        {
            Document doc = null;
            List<View> views = null;
            var xDataType = dbFamily.XDataType;
            var dbFamilyFileData = objSqlDataBase.GetFamilyFileData(xDataType, dbFamily.Family_ID, "0");
            // With no file record the method returns early and the tree stays empty.
            if (dbFamilyFileData == null)
            {
                return;
            }
            try
            {
                var fullAlias = dbFamilyFileData.FullAlias;
                var filePath = System.IO.Path.GetFileName(fullAlias);
                var tempPath = DotNetDll.PubMethod.Combine(LoginUserInfo.WorkPath, dbFamilyFileData.FileName);
                // A file with the record's name already in the work folder is reused instead of
                // downloaded again.
                if (!System.IO.File.Exists(tempPath))
                {
                    var dataService = ManageObjects.GetDataService(xDataType);
                    filePath = dataService.DownloadFileHelper(LoginUserInfo.WorkPath, fullAlias, true);
                }
                else
                {
                    filePath = tempPath;
                }
                // The download may not leave a file, so its existence is checked before opening.
                if (System.IO.File.Exists(filePath))
                {
                    doc = ExternalDataWrapper.Current.App.OpenDocumentFile(filePath);
                    views = doc.FilterElements<View>(null);
                }
            }
            catch { }
            // Any exception while fetching or opening is swallowed and leaves views null, so the
            // list is skipped.
            if (doc != null && views != null)
            {
                // The tree's Tag gives the select and close handlers access to the open document.
                tvwViews.Tag = doc;
                foreach (var item in views)
                {
                    //去除没有名称的视图
                    if (string.IsNullOrEmpty(item.Name))
                        continue;

                    if (item is ViewPlan || item is View3D)
                    {
                        TreeNode node = new TreeNode(item.Name);
                        node.Tag = item;
                        tvwViews.Nodes.Add(node);
                    }
                }
                if (tvwViews.Nodes.Count > 0)
                {
                    // Setting the selection raises AfterSelect, which builds the first preview.
                    tvwViews.SelectedNode = tvwViews.Nodes[0];
                }
            }
        }
        #endregion

        private void tvwViews_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = e.Node;
            if (node == null)
            {
                return;
            }
            var doc = tvwViews.Tag as Document;
            var view = node.Tag as View;
            if (doc == null || view == null)
            {
                return;
            }
            // The previous preview is disposed before a new one for the chosen view takes its
            // place.
            PreviewControl hostControl = elementHostWPF.Child as PreviewControl;
            if (hostControl != null)
            {
                hostControl.Dispose();
            }
            elementHostWPF.Child = new PreviewControl(doc, view.Id);
        }

        private void Preview_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The preview shows a view of the document, so it is disposed before the document
            // is closed.
            PreviewControl hostControl = elementHostWPF.Child as PreviewControl;
            if (hostControl != null)
            {
                hostControl.Dispose();
            }

            var doc = tvwViews.Tag as Document;
            if (doc != null)
            {
                doc.Close(false);
                doc.Dispose();
                tvwViews.Tag = null;
            }
        }
    }
}
