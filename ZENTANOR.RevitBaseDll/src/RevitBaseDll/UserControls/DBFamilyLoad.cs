/*
 * Provides a cascading picker for family database records: a class list, a family list with a
 * preview image, a type list and a grid of that type's parameters. LoadData fills the class list
 * from a root DbClass kept in Tag, and each SelectedIndexChanged handler fills the next list, so
 * choosing a class refills families, then types, then grid rows. GetTypeParams reads the edited
 * grid back into a dictionary and can add a matching or new DbFamilyType to the family database.
 * Every selection step raises SelectChanged along with its own ClassChanged, FamilyChanged or
 * ParameterChanged event, and formula rows are recalculated whenever a cell value changes.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.Configration;
using ZENTANOR.RevitBaseDll.Componets;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public partial class DBFamilyLoad : TUserControl, IAllowSendCmd, IControlDataAdapter
    {
        /// <summary>
        /// Watches the parameter grid for the mouse leaving it; listening starts in OnLoad and the
        /// listener is disposed with this control.
        /// </summary>
        ControlEnterLeaveListen ctrlEnterLeaveListen;

        public DBFamilyLoad()
        {
            this.InitializeComponent();

            this.pbView.SizeMode = PictureBoxSizeMode.StretchImage;
            // DropDownList stops free typing, so each selection is always one of the
            // KeyValueEntity items whose Tag the handlers read.
            this.cboClass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFamily.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;

            // These handlers form the cascade: class fills families, family fills types, type
            // fills the grid.
            this.cboClass.SelectedIndexChanged += cboClass_SelectedIndexChanged;
            this.cboFamily.SelectedIndexChanged += cboFamily_SelectedIndexChanged;
            this.cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;

            ctrlEnterLeaveListen = new ControlEnterLeaveListen(dgPara);
            ctrlEnterLeaveListen.MouseLeaveT += dgPara_MouseLeave;

            this.Disposed += new EventHandler(DBFamilyLoad_Disposed);
        }

        public string RfaFile { get; set; }

        public DbFamily GetRfaFamily()
        {
            try
            {
                // Any failure, such as no selected item or an item that is not a KeyValueEntity,
                // is caught and gives null.
                return (cboFamily.SelectedItem as KeyValueEntity).Tag as DbFamily;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public string GetTypeParams(out Dictionary<string, object> dicPara)
        {
            // Defaults: keep display values as numbers rather than API values, and allow a
            // matching or new type to be selected or created.
            return GetTypeParams(out dicPara, false, true);
        }

        public string GetTypeParams(out NamedParamSet ps)
        {
            return GetTypeParams(out ps, false);
        }

        public string GetTypeParams(out NamedParamSet ps, bool isParamConvertToAPI)
        {
            return GetTypeParams(out ps, isParamConvertToAPI, true);
        }

        public string GetTypeParams(out NamedParamSet ps, bool isParamConvertToAPI, bool isAutoCreateType)
        {
            // Runs the dictionary overload and copies each name and value pair into a fresh
            // NamedParamSet, returning the same type name.
            ps = new NamedParamSet();
            Dictionary<string, object> dicpara;
            var str = this.GetTypeParams(out dicpara, isParamConvertToAPI, isAutoCreateType);
            foreach (var kv in dicpara)
            {
                ps.Add(kv.Key, kv.Value);
            }
            return str;
        }
        /// <summary>
        /// 加载构件类型后获取参数值
        /// </summary>
        /// <param name="dicPara">构件类型参数</param>
        /// <param name="isParamConvertToAPI">是否转换参数至API</param>
        public string GetTypeParams(out Dictionary<string, object> dicPara, bool isParamConvertToAPI)
        {
            return GetTypeParams(out dicPara, isParamConvertToAPI, true);
        }

        /// <summary>
        /// 加载构件类型后获取参数值
        /// </summary>
        /// <param name="dicPara">构件类型参数</param>
        /// <param name="isParamConvertToAPI">是否转换参数至API</param>
        public string GetTypeParams(out Dictionary<string, object> dicPara, bool isParamConvertToAPI, bool isAutoCreateType)
        {
            // Stays empty if nothing is selected or an exception is caught, so an empty result
            // means no usable type.
            var resultType = string.Empty;
            dicPara = new Dictionary<string, object>();
            try
            {
                var curFamily = cboFamily.GetTagItemT<DbFamily>();
                var curFamilyType = cboType.GetTagItemT<DbFamilyType>();
                if (curFamily == null || curFamilyType == null)
                {
                    return string.Empty;
                }
                bool paramsChanged = false;
                string newTypeName = string.Empty;
                List<DbFamilyTypeParamV> newTypeParams = new List<DbFamilyTypeParamV>();
                // Each row's Tag holds the DbFamilyTypeParamV set in cboType_SelectedIndexChanged;
                // column 1 holds the edited value.
                foreach (DataGridViewRow item in dgPara.Rows)
                {
                    // Rows with no value are left out of the dictionary, the change check and the
                    // generated type name.
                    if (item.Cells[1].Value == null)
                    {
                        continue;
                    }
                    string paraValue = item.Cells[1].Value.ToString();
                    DbFamilyTypeParamV paraValueOrigin = item.Tag as DbFamilyTypeParamV;
                    if (isParamConvertToAPI)
                    {
                        // Keys are DefName, so two rows with the same definition name make Add
                        // throw, which lands in the catch below.
                        dicPara.Add(paraValueOrigin.Definition.DefName, paraValueOrigin.Definition.ConvertToAPI(paraValue.ToDouble().ToString()));
                    }
                    else
                    {
                        if (paraValueOrigin.Definition.DefParameterType == ParameterType.Angle)
                        {
                            // A degree sign is removed by dropping the last character, so "45°"
                            // becomes 45; this assumes the sign is at the end.
                            if (paraValue.Contains('°'))
                            {
                                dicPara.Add(paraValueOrigin.Definition.DefName, paraValue.Remove(paraValue.Length - 1, 1).ToDouble());
                            }
                            else
                            {
                                dicPara.Add(paraValueOrigin.Definition.DefName, paraValue.ToDouble());
                            }
                        }
                        else
                        {
                            dicPara.Add(paraValueOrigin.Definition.DefName, paraValue.ToDouble());
                        }
                    }

                    var paraValueNew = paraValueOrigin.Clone() as DbFamilyTypeParamV;
                    // Values are compared as text against StorageValueString2, the same string the
                    // grid was filled with, so an unedited row counts as unchanged.
                    if (paraValue != paraValueOrigin.StorageValueString2)
                    {
                        // Only the clone is updated, so the selected type's own parameter objects
                        // keep their stored values.
                        paraValueNew.StorageValue = paraValueNew.Definition.ConvertToAPI(paraValue);
                        paraValueNew.StorageValueString = paraValue;
                        paramsChanged = true;
                    }
                    newTypeParams.Add(paraValueNew);
                    // Builds a name by joining non-empty values with "x": values "200", "300", ""
                    // give "200x300". Empty values add nothing, so "", "200", "10" also give
                    // "200x10".
                    if (newTypeName.Length == 0)
                    {
                        newTypeName = paraValue;
                    }
                    else if (!string.IsNullOrEmpty(paraValue))
                    {
                        newTypeName += ("x" + paraValue);
                    }
                }

                if (isAutoCreateType)
                {
                    bool tagFlag;
                    // A search or creation is needed only when a value was edited or the current
                    // type has a blank name; otherwise the current type name is returned.
                    if (paramsChanged || string.IsNullOrEmpty(curFamilyType.FamilyTypeName.Trim()))
                    {
                        tagFlag = true;
                        // Looks for an existing type of this family whose parameters match every
                        // new value by StorageValueString2. A blank current type name fails the
                        // check for every type, which forces a new type.
                        foreach (var newCreateType in curFamily.Types)
                        {
                            tagFlag = true;
                            foreach (var paraValueNew in newTypeParams)
                            {
                                // The lookup relies on DbFamilyTypeParamV equality to pair each
                                // new parameter with its counterpart in the candidate type.
                                var existingParaValue = newCreateType.TypeParameters.Find(p => p.Equals(paraValueNew));
                                if (existingParaValue == null || paraValueNew.StorageValueString2 != existingParaValue.StorageValueString2 || string.IsNullOrEmpty(curFamilyType.FamilyTypeName.Trim()))
                                {
                                    tagFlag = false;
                                    break;
                                }
                            }
                            if (tagFlag)
                            {
                                resultType = newCreateType.FamilyTypeName;
                                // The matching type is selected between BeginLoad and EndLoad, and
                                // the parameter values are still returned as read from the grid.
                                cboType.BeginLoad();
                                cboType.SelectedIndex = cboType.FindStringExact(resultType);
                                cboType.EndLoad();
                                break;
                            }
                        }
                        if (!tagFlag)
                        {
                            // No existing type matched, so a new type is built from the edited
                            // parameter clones, named from the joined values and ordered after the
                            // existing types.
                            var dataBase = new TFamilyDataBase();
                            var newCreateType = new DbFamilyType();
                            newCreateType.FamilyInfo = curFamilyType.FamilyInfo;
                            newCreateType.TypeParameters.AddRange(newTypeParams);
                            newCreateType.FamilyTypeName = newTypeName;
                            newCreateType.IsShow = true;
                            newCreateType.DataOrder = curFamily.Types.Count;
                            // Stored through the family database and also appended to the
                            // in-memory family, so the rebuilt type list below includes it.
                            dataBase.AddType(newCreateType);
                            curFamily.Types.Add(newCreateType);

                            cboFamily.BeginLoad();
                            cboType.BeginLoad();
                            // Calling the family handler directly rebuilds the type list, which
                            // then includes the new type. It also raises FamilyChanged and
                            // SelectChanged.
                            cboFamily_SelectedIndexChanged(null, null);
                            // FindStringExact gives -1 when the text is not in the list, which
                            // leaves no type selected.
                            cboType.SelectedIndex = cboType.FindStringExact(newTypeName);
                            cboFamily.EndLoad();
                            cboType.EndLoad();
                            resultType = newTypeName;
                        }
                    }
                    else
                    {
                        resultType = curFamilyType.FamilyTypeName;
                    }
                }
                else
                {
                    resultType = curFamilyType.FamilyTypeName;
                }
            }
            catch (Exception ec)
            {
                // Errors are shown to the user rather than thrown; the caller gets whatever
                // resultType held when the error happened.
                MessageBox.Show(ec.Message);
            }
            return resultType;
        }
        public string ClassName
        {
            set
            {
                // Selects each class whose ClassName equals the value, so the last match wins;
                // with no match the selection stays as it was.
                foreach (KeyValueEntity item in cboClass.Items)
                {
                    if (item.Tag is DbClass && ((DbClass)item.Tag).ClassName == value)
                    {
                        cboClass.SelectedItem = item;
                    }
                }
            }
            get
            {
                // Gives an empty string rather than null when no class is selected.
                var curClass = cboClass.GetTagItemT<DbClass>();
                if (curClass != null)
                {
                    return curClass.ClassName;
                }
                return "";
            }
        }

        public void SelectClass(string strValue)
        {
            // Selection goes through SelectItemByValue here, unlike the ClassName setter, which
            // compares DbClass.ClassName.
            cboClass.SelectItemByValue(strValue);
        }

        public string FamilyName
        {
            set
            {
                // Same pattern as ClassName: the last matching family is selected and no match
                // changes nothing.
                foreach (KeyValueEntity item in cboFamily.Items)
                {
                    if (item.Tag is DbFamily && ((DbFamily)item.Tag).FamilyName == value)
                    {
                        cboFamily.SelectedItem = item;
                    }
                }
            }
            get
            {
                var curFamily = cboFamily.GetTagItemT<DbFamily>();
                if (curFamily != null)
                {
                    return curFamily.FamilyName;
                }
                return "";
            }
        }

        public void SelectFamily(string strValue)
        {
            cboFamily.SelectItemByValue(strValue);
        }

        public string TypeName
        {
            set
            {
                // Same pattern for types: the last matching type is selected and no match changes
                // nothing.
                foreach (KeyValueEntity item in cboType.Items)
                {
                    if (item.Tag is DbFamilyType && ((DbFamilyType)item.Tag).FamilyTypeName == value)
                    {
                        cboType.SelectedItem = item;
                    }
                }
            }
            get
            {
                var curType = cboType.GetTagItemT<DbFamilyType>();
                if (curType != null)
                {
                    return curType.FamilyTypeName;
                }
                return "";
            }
        }

        public void SelectType(string strValue)
        {
            cboType.SelectItemByValue(strValue);
        }

        /// <summary>
        /// Set by every LoadData overload and passed to the family manager in btnLoad_Click;
        /// RefreshData reloads by this group.
        /// </summary>
        DbClassGroups curGroupType;
        XDataTypes curXDataType;
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData(DbClassGroups groupType)
        {
            try
            {
                // Tag holds the root class so FindFamily can walk its children later; only
                // children with IsShow set are listed.
                var dataBase = new TFamilyDataBase();
                var rootClass = dataBase.GetDbClass(groupType);
                this.Tag = rootClass;
                this.curGroupType = groupType;
                this.curXDataType = rootClass.XDataType;
                cboClass.Items.Clear();
                foreach (var item in rootClass.Childs)
                {
                    if (item.IsShow)
                    {
                        cboClass.Items.Add(item.CreateKeyValueItem(item.ClassName));
                    }
                }
                if (cboClass.Items.Count > 0)
                {
                    // Selecting the first class starts the cascade that fills families, types and
                    // parameter rows.
                    cboClass.SelectedIndex = 0;
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData(DbClassGroups groupType, string[] objClassNames)
        {
            try
            {
                var dataBase = new TFamilyDataBase();
                var rootClass = dataBase.GetDbClass(groupType);
                this.Tag = rootClass;
                this.curGroupType = groupType;
                this.curXDataType = rootClass.XDataType;
                cboClass.Items.Clear();
                foreach (var item in rootClass.Childs)
                {
                    // Same as the overload above, but a child is also listed only if its ClassName
                    // is in objClassNames; a null array throws and is reported in the catch.
                    if (item.IsShow && objClassNames.Contains(item.ClassName))
                    {
                        cboClass.Items.Add(item.CreateKeyValueItem(item.ClassName));
                    }
                }
                if (cboClass.Items.Count > 0)
                {
                    cboClass.SelectedIndex = 0;
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public bool LoadData(string superID, string className, DbClassGroups groupType)
        {
            try
            {
                var dataBase = new TFamilyDataBase();
                // Looks up the root class by parent id and class name rather than by group, and
                // lists every child without checking IsShow.
                var rootClass = dataBase.GetDbClass(superID, className);
                if (rootClass == null)
                {
                    // Returns false with no message when the class is not found, and shows a
                    // message when it has no children.
                    return false;
                }
                this.Tag = rootClass;
                this.curGroupType = groupType;
                this.curXDataType = rootClass.XDataType;
                cboClass.Items.Clear();
                foreach (var item in rootClass.Childs)
                {
                    cboClass.Items.Add(item.CreateKeyValueItem(item.ClassName));
                }
                if (cboClass.Items.Count > 0)
                {
                    cboClass.SelectedIndex = 0;
                    return true;
                }
                else
                {
                    MessageBox.Show("没有构件类型,请添加！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        void RefreshData()
        {
            // The current names are read before the reload, because LoadData clears the lists and
            // selects the first class again.
            var curClassName = this.ClassName;
            var curFamilyName = this.FamilyName;
            var curTypeName = this.TypeName;
            LoadData(this.curGroupType);
            this.FindFamily(curClassName, curFamilyName, curTypeName);
        }

        /// <summary>
        /// 按族名称和类型名称选中族类型
        /// </summary>
        /// <param name="strFamilyName"></param>
        /// <param name="strTypeName"></param>
        public void FindFamily(string strFamilyName, string strTypeName)
        {
            // An empty class name makes FindFamily select the class of whichever child holds the
            // family.
            FindFamily("", strFamilyName, strTypeName);
        }
        /// <summary>
        /// Walks every child class of the root in Tag and selects the class, family and type found.
        /// Class names of zero length mean no class filter.
        /// </summary>
        void FindFamily(string strClassName, string strFamilyName, string strTypeName)
        {
            var rootClass = this.Tag as DbClass;
            if (rootClass == null)
            {
                return;
            }
            bool tagFamilyTypeFind = false;
            foreach (var forChilds in rootClass.Childs)
            {
                if (strClassName.Length > 0 && forChilds.ClassName == strClassName)
                {
                    SelectClass(forChilds.ClassName);
                }
                foreach (var forFamily in forChilds.Familys)
                {
                    if (forFamily.FamilyName == strFamilyName)
                    {
                        if (strClassName.Length == 0)
                        {
                            SelectClass(forChilds.ClassName);
                        }
                        SelectFamily(strFamilyName);
                    }
                    // The type loop checks only the family name, so any type in a matching family
                    // ends the search and selects strTypeName by value. A matching family with no
                    // types lets the search go on.
                    foreach (var forFamilyType in forFamily.Types)
                    {
                        if (forFamily.FamilyName == strFamilyName)
                        {
                            tagFamilyTypeFind = true;
                            SelectType(strTypeName);
                            break;
                        }
                    }
                    if (tagFamilyTypeFind)
                    {
                        break;
                    }
                }
                if (tagFamilyTypeFind)
                {
                    break;
                }
            }
        }

        void DBFamilyLoad_Disposed(object sender, EventArgs e)
        {
            this.ctrlEnterLeaveListen.Dispose();
        }
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // Listening starts on load rather than in the constructor, once the control is
                // about to be shown.
                this.ctrlEnterLeaveListen.StartEnterLeaveT();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        void dgPara_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // When the mouse leaves while a cell is being edited, moving the current cell to
                // column 0 of the same row ends the edit, so the typed value is committed before
                // other code reads the grid.
                if (dgPara.CurrentCell != null && dgPara.CurrentCell.IsInEditMode)
                {
                    // Errors from changing the current cell are ignored here.
                    if (dgPara.Rows.Count > 0 && dgPara.Columns.Count > 0)
                    {
                        dgPara.CurrentCell = dgPara.Rows[dgPara.CurrentCell.RowIndex].Cells[0];
                    }
                }
            }
            catch
            { }
        }

        private void cboClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ClassChanged is raised before the family list is rebuilt, so its handlers still see
            // the old family and type selections.
            this.OnClassChanged(EventArgs.Empty);
            try
            {
                var rootClass = cboClass.GetTagItemT<DbClass>();
                if (rootClass != null)
                {
                    // Only families with IsShow set are listed; the first is then selected, which
                    // fills the type list.
                    cboFamily.Items.Clear();
                    foreach (var forFamily in rootClass.Familys)
                    {
                        if (forFamily.IsShow)
                        {
                            cboFamily.Items.Add(forFamily.CreateKeyValueItem(forFamily.FamilyName));
                        }
                    }
                    if (cboFamily.Items.Count > 0)
                    {
                        cboFamily.SelectedIndex = 0;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cboFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnFamilyChanged(EventArgs.Empty);
            try
            {
                var curFamily = cboFamily.GetTagItemT<DbFamily>();
                if (curFamily != null)
                {
                    cboType.Items.Clear();
                    foreach (var forType in curFamily.Types)
                    {
                        // A type whose item already counts as present under KeyValueEntity
                        // equality is skipped, and hidden types are left out.
                        if (!cboType.Items.Contains(forType.CreateKeyValueItem(forType.FamilyTypeName)) && forType.IsShow)
                        {
                            cboType.Items.Add(forType.CreateKeyValueItem(forType.FamilyTypeName));
                        }
                    }
                    if (cboType.Items.Count > 0)
                    {
                        cboType.SelectedIndex = 0;
                    }
                    // The preview image and RfaFile follow the selected family, so RfaFile keeps
                    // the last family's file when nothing is selected.
                    var img = curFamily.GetImage2dSmDefault();
                    pbView.Image = img;
                    this.RfaFile = curFamily.RfaFileName;
                }
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var curType = cboType.GetTagItemT<DbFamilyType>();
                if (curType != null)
                {
                    // One row per parameter whose definition has IsShow set; the row Tag keeps the
                    // parameter object that GetTypeParams and UpdateFormulaValue read.
                    dgPara.Rows.Clear();
                    foreach (var item in curType.TypeParameters)
                    {
                        if (item.Definition.IsShow)
                        {
                            var tagX = dgPara.Rows.Add();
                            dgPara.Rows[tagX].Tag = item;
                            dgPara.Rows[tagX].Cells[0].Value = item.Definition.DisplayName;
                            // Column 1 is a DataGridViewComboBoxColumnExtend, so its cells can be
                            // cast to the extended combo cell type.
                            var cell = (DataGridViewComboBoxCellExtend)dgPara.Rows[tagX].Cells[1];
                            cell.Items.Clear();
                            var rangeValues = item.Definition.RangValue;
                            // Range values become the drop-down choices; a parameter without them
                            // gets an empty list.
                            if (rangeValues != null && rangeValues.Length > 0)
                            {
                                cell.Items.AddRange(rangeValues);
                            }
                            cell.Value = item.StorageValueString2;
                            cell.AutoComplete = true;

                            // Read-only and formula-driven parameters are locked and shaded grey;
                            // formula rows get their values from UpdateFormulaValue.
                            if ((item.Definition.IsReadOnly) || !string.IsNullOrEmpty(item.Definition.Formula))
                            {
                                cell.ReadOnly = true;
                                dgPara.Rows[tagX].DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
                            }
                            else
                            {
                                cell.ReadOnly = false;
                                dgPara.Rows[tagX].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Raised even when filling the grid failed, so listeners always hear of a type change.
            this.OnParameterChanged(EventArgs.Empty);
        }

        protected virtual void UpdateFormulaValue()
        {
            try
            {
                // Recalculates each locked row that has a formula from the current grid values;
                // other rows are left as they are.
                foreach (DataGridViewRow row in dgPara.Rows)
                {
                    var p = row.Tag as DbFamilyTypeParamV;
                    if (p != null)
                    {
                        var cell = (DataGridViewComboBoxCellExtend)row.Cells[1];
                        if (cell.ReadOnly && !string.IsNullOrEmpty(p.Definition.Formula))
                        {
                            Dictionary<string, object> dic;
                            // isAutoCreateType is false, so reading values here never selects or
                            // creates a family type. It runs again for each formula row, so a
                            // later formula sees values written by earlier ones.
                            this.GetTypeParams(out dic, false, false);
                            string v = p.Definition.Formula;
                            // Every "mm" is removed from the formula text before evaluation, and
                            // the values are passed in a Hashtable keyed by definition name.
                            v = v.Replace("mm", string.Empty);
                            System.Collections.Hashtable hk = new System.Collections.Hashtable();
                            if (dic != null)
                            {
                                foreach (var k in dic)
                                {
                                    hk.Add(k.Key, k.Value);
                                }
                                try
                                {
                                    var exe = new CalculateExpress();
                                    var str = exe.Execute(v, hk);
                                    // Evaluation errors are swallowed, so the cell keeps its
                                    // previous value when a formula cannot be computed.
                                    cell.Value = str;
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// 修改参数值,触发改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgPara_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Formula rows are updated before ParameterChanged is raised, so listeners see
            // recalculated values.
            this.UpdateFormulaValue();
            this.OnParameterChanged(EventArgs.Empty);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            bool isLoadSuccess = false;
            // The family manager is opened for the current XData type and group; a reload happens
            // only when it reports a successful load.
            FamilyNavigater.ShowFamilyManager(curXDataType, curGroupType, out isLoadSuccess);
            if (isLoadSuccess)
            {
                // Rebuilds the lists from the database and then selects the previous class, family
                // and type again.
                this.RefreshData();
            }
        }

        #region IControlDataAdapter 成员

        public Type ControlType
        {
            get { return typeof(DBFamilyLoad); }
        }

        public object GetCtrlData(Control control)
        {
            // Order matters: class, family, type, the same order SetCtrlData reads.
            return new string[] { this.ClassName, this.FamilyName, this.TypeName };
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public bool SetCtrlData(Control control, object value)
        {
            try
            {
                // A value that is not a string array, or has fewer than three items, throws and
                // returns false; earlier selections stay applied.
                var names = value as string[];
                this.SelectClass(names[0]);
                this.SelectFamily(names[1]);
                this.SelectType(names[2]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the three label captions; a null or empty argument keeps the current caption.
        /// </summary>
        public void ChangeTextValue(string type, string familyName, string modle)
        {
            if (!string.IsNullOrEmpty(type))
            {
                this.lblClass.Text = type;
            }
            if (!string.IsNullOrEmpty(familyName))
            {
                this.lblFamily.Text = familyName;
            }
            if (!string.IsNullOrEmpty(modle))
            {
                this.lblType.Text = modle;
            }
        }

        public event EventHandler ClassChanged;
        /// <summary>
        /// Each specific event first raises the general SelectChanged; the specific event's sender
        /// is the combo box or grid concerned rather than this control.
        /// </summary>
        protected virtual void OnClassChanged(EventArgs e)
        {
            this.OnSelectChanged(e);
            if (ClassChanged != null)
            {
                ClassChanged(this.cboClass, e);
            }
        }

        public event EventHandler FamilyChanged;
        protected virtual void OnFamilyChanged(EventArgs e)
        {
            this.OnSelectChanged(e);
            if (FamilyChanged != null)
            {
                FamilyChanged(this.cboFamily, e);
            }
        }

        public event EventHandler ParameterChanged;
        protected virtual void OnParameterChanged(EventArgs e)
        {
            this.OnSelectChanged(e);
            if (this.ParameterChanged != null)
            {
                this.ParameterChanged(this.dgPara, e);
            }
        }

        public event EventHandler SelectChanged;
        protected virtual void OnSelectChanged(EventArgs e)
        {
            if (SelectChanged != null)
            {
                SelectChanged(this, e);
            }
        }
    }
}
