/*
 * Shows the history versions of one family. The top grid lists the history rows of the owner
 * family, the bottom grid lists the types of the clicked row with one column per parameter, and a
 * property panel is filled in on the right. On load, events are wired, the family columns are
 * defined and the grid is bound. Both grids get their rows from NeedDataSourced, which reads the
 * entity set in each grid's TransferData. Each row carries its DbFamilyData or DbFamilyTypeData
 * entity in Tag, which the click, menu and selection handlers read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FamilyDB.Componets;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.FamilyDB.UIs
{
    public partial class FamilyHistory : BaseForm
    {
        /// <summary>
        /// Re-read from the shared ManageObjects on every access. Every database query in this form
        /// goes through it.
        /// </summary>
        private SqlDataBase objSqlDataBase { get { return ManageObjects.SqlDataBase; } }
        /// <summary>
        /// The family whose history is listed. It is set once in the constructor and handed to
        /// gdvFamily as TransferData on every reload.
        /// </summary>
        private DbFamilyData ownerDbFamily; 

        /// <summary>
        /// Only stores the owner family. The grids stay empty until the Load event runs InitData,
        /// InitGridViewFamilyInfos and ReloadCurrentFamilies.
        /// </summary>
        public FamilyHistory(DbFamilyData ownerDbFamily)
        {
            this.ownerDbFamily = ownerDbFamily;
            this.InitializeComponent();
        }

        private void InitData()
        {
            // Only wires grid events. Columns and data are set up separately in
            // FamilyHistory_Load.
            WarrpeEvents();
        }

        /// <summary>
        /// FullRowSelect is needed because GetSelectedFamilies reads SelectedRows. CellClick is
        /// shared by both grids: history rows carry DbFamilyData and type rows carry
        /// DbFamilyTypeData, so the handler branches on the Tag type. Only gdvFamily gets
        /// right-click and double-click handling.
        /// </summary>
        private void WarrpeEvents()
        {
            //将选项选中方式修改为整行模式: FullRowSelect
            gdvFamily.GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gdvFamily.GridView.MouseDown += new MouseEventHandler(GridView_MouseDown);
            gdvFamily.GridView.CellClick += new DataGridViewCellEventHandler(GridView_CellClick);
            gdvFamily.GridView.CellDoubleClick += new DataGridViewCellEventHandler(GridView_CellDoubleClick);
            gdvSymbols.GridView.CellClick += new DataGridViewCellEventHandler(GridView_CellClick);
        }

        /// <summary>
        /// A right click moves the selection to the row under the cursor before the context menu
        /// opens, so that contextMenuFamily_Opening sees the clicked row.
        /// </summary>
        void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView gv = sender as DataGridView;
            if (e.Button == MouseButtons.Right)
            {
                DbFamilyData[] selFamilies = this.GetSelectedFamilies();
                // This only runs when at most one row is selected. With a multi-row selection, a
                // right click keeps the selection so the menu can act on all of those rows.
                if (selFamilies == null || (selFamilies != null && selFamilies.Length == 1))//如果只选择一行或者未选择行才行
                {
                    DataGridView.HitTestInfo hitTestInfo;
                    hitTestInfo = gv.HitTest(e.X, e.Y);
                    if (hitTestInfo != null && hitTestInfo.RowIndex > -1 && hitTestInfo.RowIndex < gv.Rows.Count)
                    {
                        // The previous row is taken from the Tag that GetSelectedFamilies stores
                        // on the entity, because rows are recreated on every rebind.
                        DataGridViewRow prevRow = selFamilies == null ? null : selFamilies[0].Tag as DataGridViewRow;
                        DataGridViewRow currRow = gv.Rows[hitTestInfo.RowIndex];
                        // Clicking the already selected row is skipped, so its types and
                        // properties are not reloaded.
                        if (prevRow == null || currRow.Index != prevRow.Index)
                        {
                            if (prevRow != null)
                                prevRow.Selected = false;
                            currRow.Selected = true;
                            // Column 1 is arbitrary, since CellClick only uses RowIndex. For
                            // example, right-clicking row 3 while row 0 is selected deselects row
                            // 0, selects row 3 and loads row 3's types.
                            this.GridView_CellClick(gv, new DataGridViewCellEventArgs(1, currRow.Index));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a modal Preview for a history row. Type rows fail the DbFamilyData cast and are
        /// ignored.
        /// </summary>
        void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gv = sender as DataGridView;
            if (e.RowIndex > -1 && e.RowIndex < gv.Rows.Count)
            {
                DataGridViewRow currRow = gv.Rows[e.RowIndex];
                DbFamilyData data = currRow.Tag as DbFamilyData;
                if (data != null)
                {
                    Preview view = new Preview(data);
                    view.ShowDialog();
                }
            }
        }

        /// <summary>
        /// For a history row, the type grid is rebuilt and the properties are shown with no type.
        /// For a type row, the parent family is re-queried and shown together with that type.
        /// </summary>
        void GridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView gv = sender as DataGridView;
            if (e.RowIndex > -1 && e.RowIndex < gv.Rows.Count)
            {
                DataGridViewRow currRow = gv.Rows[e.RowIndex];
                DbFamilyData familyEntity = currRow.Tag as DbFamilyData;
                if (familyEntity != null)
                {
                    // The columns must be rebuilt before Rebind, because each family can have a
                    // different set of parameter definitions. NeedDataSourced fills the cells
                    // positionally against these columns.
                    this.InitGridViewFamilyTypeInfos(CurrentFamilySaveType, familyEntity.Family_ID);
                    
                    // NeedDataSourced's gdvSymbols branch reads this entity, so it must be set
                    // before Rebind.
                    gdvSymbols.TransferData = familyEntity;
                    gdvSymbols.Rebind();
                    LoadFamilyProperties(familyEntity, null);
                }
                else
                {
                    DbFamilyTypeData dbFamilyType = currRow.Tag as DbFamilyTypeData;
                    if (dbFamilyType != null)
                    {
                        var xdataType = dbFamilyType.XDataType;
                        // A type row holds only the Family_ID, so the family entity is fetched
                        // with the type's own XDataType.
                        familyEntity = this.objSqlDataBase.GetFamilyData(xdataType, dbFamilyType.Family_ID);
                        LoadFamilyProperties(familyEntity, dbFamilyType);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a single FamilyProperty control in splitContainer2's right panel on first use
        /// and reuses it afterwards. It is the only control ever added there, which is why
        /// Controls[0] is cast back to it. Passing nulls is how ResetFamilyTypeAndFamilyProperty
        /// clears the panel.
        /// </summary>
        private void LoadFamilyProperties(DbFamilyData familyEntity, DbFamilyTypeData dbFamilyType)
        {
            FamilyProperty famProp = null;
            if (splitContainer2.Panel2.Controls.Count <= 0)
            {
                famProp = new FamilyProperty();
                famProp.Dock = DockStyle.Fill;
                splitContainer2.Panel2.Controls.Add(famProp);
            }
            else
            {
                famProp = splitContainer2.Panel2.Controls[0] as FamilyProperty;
            }

            // Puts the shared property control into history mode before any data is loaded into
            // it.
            if (!famProp.IsHistoryProperty)
                famProp.IsHistoryProperty = true;
            famProp.LoadData(familyEntity, dbFamilyType);
            famProp.BringToFront();
        }

        /// <summary>
        /// 获取当前家族表中选择的所有族项
        /// 注意Tag会存储DataGridviewRow附属数据
        /// </summary>
        /// <returns></returns>
        private DbFamilyData[] GetSelectedFamilies()
        {
            // Returns null when nothing is selected, not an empty array, so callers check both.
            // Rows whose Tag is not a DbFamilyData are skipped, so the array can be shorter than
            // the selection or even empty.
            DataGridViewSelectedRowCollection selectedRows = this.gdvFamily.GridView.SelectedRows;
            if (selectedRows == null || selectedRows.Count <= 0)
                return null;
            List<DbFamilyData> list = new List<DbFamilyData>();
            foreach (DataGridViewRow row in selectedRows)
            {
                var data = row.Tag as DbFamilyData;
                if (data != null)
                {
                    //保存一份DataGridViewRow对象（因为每次重绑定后都会产生一个新的对象）
                    data.Tag = row;
                    list.Add(data);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Returns false when nothing is selected or the download fails. It returns true on success
        /// and also when the folder dialog is cancelled.
        /// </summary>
        public bool DownloadFamilies()
        {
            var selFamilies = this.GetSelectedFamilies();
            if (selFamilies == null || selFamilies.Length <= 0)
            {
                MessageShowBase.Infomation("没有选择可用于下载的族");
                return false;
            }

            FolderBrowserDialogEx folderBrowserDlg = new FolderBrowserDialogEx();
            if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
            {
                // The first selected family's XDataType is used for the whole batch of file
                // lookups.
                var xdataType = selFamilies[0].XDataType;
                var downFiles = this.objSqlDataBase.GetFamilyFileDatas(xdataType, selFamilies);
                var sPath = folderBrowserDlg.SelectedPath;
                var isOk = FileOperateHelper.DowloadFile(downFiles.ToArray(), sPath, DowloadOptions.File);
                if (isOk)
                {
                    // Download counters are only updated after a successful download. The reload
                    // then refreshes the DownloadTimes column.
                    this.objSqlDataBase.UpdateFamilyFileDownloadTimes(downFiles.ToArray());
                    MessageShowBase.Infomation("下载已经成功完成，请继续！");
                    ReloadCurrentFamilies();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// If any selected row is locked, the whole operation is aborted before confirmation.
        /// Otherwise the IDs are split by XDataType into three batches, and types outside Public,
        /// Private and History are dropped silently.
        /// </summary>
        public bool DeleteFamilies()
        {
            var selFamilies = this.GetSelectedFamilies();
            if (selFamilies == null || selFamilies.Length <= 0)
            {
                MessageShowBase.Infomation("没有选择可用于下载的族");
                return false;
            }

            var rfaIds = new List<string>();
            var rftIds = new List<string>();
            var rvtIds = new List<string>();
            foreach (var sf in selFamilies)
            {
                if (sf.IsLocked)
                {
                    var msg = "已锁定，" + sf.OperCnName + " 于 " + sf.BeginTime + " 签出";
                    MessageShowBase.Infomation(string.Format("文件“{0}”{1}，无法完成此操作，请确认！", sf.FamilyName, msg));
                    return false;
                }
                switch (sf.XDataType)
                {
                    case XDataTypes.Public:
                        rfaIds.Add(sf.Family_ID);
                        break;
                    case XDataTypes.Private:
                        rftIds.Add(sf.Family_ID);
                        break;
                    case XDataTypes.History:
                        rvtIds.Add(sf.Family_ID);
                        break;
                    default:
                        break;
                }
            }

            // Declining the confirmation returns true, just as cancelling the folder dialog does
            // in DownloadFamilies.
            if (!MessageShowBase.Question("删除族后将不能恢复，你确定要删除吗？"))
                return true;

            // The batches run in the order Public, Private, History and stop at the first
            // non-empty error message. Batches that have already been deleted are not restored.
            string msgError = string.Empty;
            if (rfaIds.Count > 0)
            {
                msgError = this.objSqlDataBase.DeleteFamilyDatas(XDataTypes.Public, rfaIds.ToArray(), ManageObjects.DataService, true, true);
                if (msgError != null && msgError.Length > 0)
                {
                    MessageShowBase.Infomation(msgError);
                    return false;
                }
            }
            if (rftIds.Count > 0)
            {
                msgError = this.objSqlDataBase.DeleteFamilyDatas(XDataTypes.Private, rftIds.ToArray(), ManageObjects.DataService, true, true);
                if (msgError != null && msgError.Length > 0)
                {
                    MessageShowBase.Infomation(msgError);
                    return false;
                }
            }
            if (rvtIds.Count > 0)
            {
                msgError = this.objSqlDataBase.DeleteFamilyDatas(XDataTypes.History, rvtIds.ToArray(), ManageObjects.DataService, true, true);
                if (msgError != null && msgError.Length > 0)
                {
                    MessageShowBase.Infomation(msgError);
                    return false;
                }
            }

            // The grid is only rebound after all batches have succeeded.
            ReloadCurrentFamilies();

            return true;
        }

        /// <summary>
        /// Rebinds the history grid from ownerDbFamily. If exactly one row is selected after the
        /// rebind, that click is replayed so the types and properties follow it. With zero or
        /// several rows selected, the lower grid and the property panel are cleared.
        /// </summary>
        public void ReloadCurrentFamilies()
        {
            gdvFamily.TransferData = this.ownerDbFamily;
            gdvFamily.Rebind();
            if (gdvFamily.GridView.SelectedRows.Count == 1)
            {
                GridView_CellClick(
                    this.gdvFamily.GridView,
                    new DataGridViewCellEventArgs(1, gdvFamily.GridView.SelectedRows[0].Index)
                  );
            }
            else
            {
                this.ResetFamilyTypeAndFamilyProperty();
            }
        }

        /// <summary>
        /// Clears both rows and columns, because the next family click rebuilds the columns from
        /// scratch.
        /// </summary>
        private void ResetFamilyTypeAndFamilyProperty()
        {
            // Clearing rows and columns leaves the grid with no parameter columns until a family
            // row is clicked again.
            gdvSymbols.GridView.Rows.Clear();
            gdvSymbols.GridView.Columns.Clear();
            LoadFamilyProperties(null, null);
        }

        /// <summary>
        /// The three arrays are parallel and indexed together, so they must keep the same length.
        /// Their order must match the values that NeedDataSourced builds for gdvFamily.
        /// </summary>
        private void InitGridViewFamilyInfos()
        {
            var cols = new[] { "RfaName", "Version", "InputDate", "UpdateDate", "Status", "DownloadTimes", "History", "Class_ID", "InCategory", "Remark" };
            var colHeaders = new[] { "族名称", "版本", "入库时间", "备份时间", "状态", "下载次数", "历史版本", "分类", "类别信息", "备注" };
            // Widths are in pixels. For example, index 0 gives the name column a width of 200 and
            // index 1 gives the version column 60.
            var colWidths = new[] { 200, 60, 80, 80, 120, 80, 80, 120, 160, 200 };

            var colInfos = new GridColumnInfo[cols.Length];
            for (int i = 0; i < cols.Length; i++)
            {
                var colInfo = new GridColumnInfo();
                colInfo.ColName = cols[i];
                colInfo.HeaderText = colHeaders[i];
                colInfo.ColumnType = ColumnTypes.Text;
                colInfo.ReadOnly = true;
                colInfo.Width = colWidths[i];

                colInfos[i] = colInfo;
            }

            this.gdvFamily.InitGridView(colInfos, NeedDataSourced);
        }

        /// <summary>
        /// Builds a first "Name" column plus one column per parameter definition row. ParamDef_ID
        /// is the column name and DefName is the header.
        /// </summary>
        private void InitGridViewFamilyTypeInfos(XDataTypes xdataType, string strFamilyID)
        {
            List<string> cols = new List<string> { "Name" };
            List<string> colHeaders = new List<string> { "类型名称" };
            List<int> colWidths = new List<int> { 200 };

            DataTable dtFamilyParams = this.objSqlDataBase.GetFamilyParamDefInfos2(xdataType, strFamilyID);
            foreach (DataRow row in dtFamilyParams.Rows)
            {
                string colName = row["ParamDef_ID"].ToString();
                string headerText = row["DefName"].ToString();
                cols.Add(colName);
                colHeaders.Add(headerText);
                // Headers longer than four characters get width 200, and others get 100. For
                // example, a two-character header gets 100 and a six-character header gets 200.
                if (headerText.Length > 4)
                {//尽量少滚动呗
                    colWidths.Add(200);
                }
                else
                {
                    colWidths.Add(100);
                }
            }

            var colInfos = new GridColumnInfo[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                var colInfo = new GridColumnInfo();
                colInfo.ColName = cols[i];
                colInfo.ColumnType = ColumnTypes.Text;
                colInfo.HeaderText = colHeaders[i];
                colInfo.ReadOnly = true;
                colInfo.Width = colWidths[i];

                colInfos[i] = colInfo;
            }

            this.gdvSymbols.InitGridView(colInfos, NeedDataSourced);
        }

        /// <summary>
        /// 控件请求数据源
        /// </summary>
        public void NeedDataSourced(object sender, NeedDataSourceEventArgs e)
        {
            DataGridViewPageable gdv = sender as DataGridViewPageable;
            switch (gdv.Name)
            {
                case "gdvFamily":
                    var dbFamilyData = gdv.TransferData as DbFamilyData;
                    // The history list is queried by the owner family's ID.
                    List<DbFamilyData> families = objSqlDataBase.GetFamilyHistoryDatas(dbFamilyData.Family_ID);
                    List<DataBindRow> rows = new List<DataBindRow>();
                    foreach (var family in families)
                    {
                        string strInCategory = string.Empty;
                        // An InCategory value with exactly three "|" parts is shown as
                        // "third--second"; for example, "a|b|c" becomes "c--b". Any other value is
                        // shown unchanged.
                        strInCategory = family.InCategory.ToString();
                        if (strInCategory.Length > 0)
                        {
                            string[] cols = strInCategory.Split('|');
                            if (cols.Length == 3)
                            {
                                strInCategory = cols[2] + "--" + cols[1];
                            }
                        }

                        // The values are given in the same order as the column arrays in
                        // InitGridViewFamilyInfos. Status text appears only when Locked is
                        // non-empty. History shows "有" unless HistoryCount is null, empty or "0".
                        rows.Add(new DataBindRow(
                               new object[]
                                {
                                   family.FamilyName, family.Version,
                                   family.OperDate, family.UpdateDate,
                                   ((family.Locked != null && family.Locked.Length > 0) ? ("已锁定，" + family.OperCnName + "于 " + family.BeginTime + " 签出"): string.Empty), 
                                   family.DownloadTimes,
                                   ((family.HistoryCount == null || family.HistoryCount.Length <= 0 || family.HistoryCount == "0") ? string.Empty : "有"),
                                   family.ClassName,
                                   strInCategory,
                                   family.Remark
                                },
                                family));
                    }
                    e.DataBindRows.AddRange(rows);
                    break;
                case "gdvSymbols":
                    var dbFamily = gdv.TransferData as DbFamilyData;
                    // Types are queried with CurrentFamilySaveType rather than the entity's own
                    // XDataType.
                    List<DbFamilyTypeData> dbFamilyTypes = objSqlDataBase.GetFamilyTypeDatas(CurrentFamilySaveType, dbFamily.Family_ID);
                    List<DataBindRow> typeRows = new List<DataBindRow>();
                    //gdvSymbols 表格行数据
                    foreach (var famType in dbFamilyTypes)
                    {
                        List<object> famProps = new List<object>();
                        famProps.Add(famType.FamilyTypeName);
                        // Each type runs its own parameter query. The cells are placed by
                        // position, so this table must list parameters in the same order as the
                        // definitions used for the columns.
                        var dtFamilyParams = objSqlDataBase.GetFamilyTypeParams(this.CurrentFamilySaveType, famType.Family_ID, famType.FamilyType_ID);
                        foreach (DataRow row in dtFamilyParams.Rows)
                        {
                            famProps.Add(row["StorageValueString"]);
                        }
                        typeRows.Add(new DataBindRow(famProps.ToArray(), famType));
                    }
                    e.DataBindRows.AddRange(typeRows);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Always History. It drives both the type column definitions and the type queries.
        /// </summary>
        public XDataTypes CurrentFamilySaveType { get { return XDataTypes.History; } }

        /// <summary>
        /// Every menu item is disabled first, then items are re-enabled. Download needs one or more
        /// selected rows, while Params and Edit need exactly one. Params is turned off again when
        /// the family has no parameter definitions.
        /// </summary>
        private void contextMenuFamily_Opening(object sender, CancelEventArgs e)
        {
            foreach (var item in this.contextMenuFamily.Items)
            {
                if (item is ToolStripMenuItem)
                    (item as ToolStripMenuItem).Enabled = false;
            }

            int formParamCount = 0;
            var selFamilies = this.GetSelectedFamilies();
            if (selFamilies != null && selFamilies.Length == 1)
            {
                // The parameter definition count is only queried when exactly one row is selected.
                formParamCount = this.objSqlDataBase.GetFamilyParamDefInfosCount(selFamilies[0].XDataType, selFamilies[0].Family_ID);
            }
            if (selFamilies != null && selFamilies.Length > 0)
            {
                this.mnuItemFamilyDownload.Enabled = true; 
                if(selFamilies.Length == 1)
                {
                    this.mnuItemFamilyParams.Enabled = true;
                    this.mnuItemFamilyEdit.Enabled = true;
                    if (formParamCount <= 0)
                        this.mnuItemFamilyParams.Enabled = false;
                }
            }
        }

        private void contextMenuFamily_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The menu is closed first so the modal dialogs below do not open on top of it.
            this.contextMenuFamily.Close();
            switch (e.ClickedItem.Name)
            {
                case "mnuItemFamilyParams":
                    //族参数与族类型
                    var selFamilies = this.GetSelectedFamilies();
                    if (selFamilies == null || selFamilies.Length != 1)
                    {
                        break;
                    }
                    var selFamily = selFamilies[0];
                    FamilyParams form = new FamilyParams(selFamily);
                    form.ShowDialog();
                    break;
                case "mnuItemFamilyEdit":
                    //下载打开该文件
                    var items = this.GetSelectedFamilies();
                    if (items == null || items.Length != 1)
                    {
                        MessageShowBase.Infomation("只能选择一项进行操作");
                        break;
                    }
                    var selItem = items[0];
                    // Only a Locked value of exactly "1" blocks editing.
                    if (selItem.Locked == "1")
                    {
                        var item = selItem;
                        var msg = "已锁定，" + item.OperCnName + " 于 " + item.BeginTime + " 签出";
                        MessageShowBase.Infomation(string.Format("文件“{0}”{1}，无法完成此操作，请确认！", item.FamilyName, msg));
                        return;
                    }

                    var xdatatype = selItem.XDataType;
                    // The file list is fetched for the single selected item, and only its first
                    // entry is downloaded.
                    var downFilesEdit = this.objSqlDataBase.GetFamilyFileDatas(xdatatype, items);
                    var downFileEdit = downFilesEdit[0];
                    // Editing downloads into the user's work path rather than a folder the user
                    // picks.
                    var sPathEdit = LoginUserInfo.WorkPath;
                    var downResultEdit = FileOperateHelper.DowloadFile(downFileEdit, sPathEdit, DowloadOptions.File);
                    if (downResultEdit.Succeeded)
                    {
                        // On success, the downloaded file is opened as the active document and
                        // this form closes.
                        ExternalDataWrapper.Current.UIApp.OpenAndActivateDocument(downResultEdit.ClientFullFileName);
                        MessageShow.Show("文件已经下载并打开以开始编辑！");
                        this.Close();
                    }
                    else
                    {
                        MessageShowBase.Infomation("文件下载失败：" + downResultEdit.ErrorMessage);
                    }
                    break;
                case "mnuItemFamilyDownload":
                    //下载，不进行打开
                    this.DownloadFamilies();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The order matters. The columns must be defined by InitGridViewFamilyInfos before
        /// ReloadCurrentFamilies rebinds the grid.
        /// </summary>
        private void FamilyHistory_Load(object sender, EventArgs e)
        {
            this.InitData();
            this.InitGridViewFamilyInfos();
            this.ReloadCurrentFamilies();
        }
    }
}
