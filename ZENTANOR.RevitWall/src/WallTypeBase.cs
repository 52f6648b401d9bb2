/*
 * A modeless Revit form where the user picks or builds a basic wall type (position, type,
 * thickness, material, concrete grade) and sets base and top levels with offsets; callers read the
 * choices back through the public properties. A LoadData overload must run first: it calls
 * InitData, which creates the two default types in a transaction, fills the lists and wires the
 * handlers, and then ReLoadType fills the type list for m_WTFun. From then on the handlers chain:
 * a position change reloads the types, a type change refreshes thickness and material, a material
 * change toggles the grade control, and level or offset changes recompute the height. The layer
 * dialog stores m_LayerInfoList, addWallType and wallTypeName, and reading CurWallType uses them
 * to create or rename a type and write its layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;

namespace ZENTANOR.RevitWall
{
    public partial class WallTypeBase : ModelessForm
    {
        /// <summary>
        /// Only the designer controls exist here, and only the layer button's Click is wired; the
        /// lists stay empty until LoadData runs InitData.
        /// </summary>
        public WallTypeBase()
        {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
        }

        #region 加载各参数数据

        /// <summary>
        /// 加载参数
        /// </summary>
        /// <param name="blnStruct">是否结构墙</param>
        protected void LoadData(bool blnStruct)
        {
            // InitData must come first because it adds the items; before that, setting
            // SelectedIndex on cboUseful would be out of range. Index 0 is "结构墙" (structural) and
            // index 1 is non-structural, and only structural walls lock the choice.
            InitData();

            if (blnStruct)
            {
                cboUseful.SelectedIndex = 0;
                cboUseful.Enabled = false;
            }
            else
            {
                cboUseful.SelectedIndex = 1;
                cboUseful.Enabled = true;
            }
        }

        protected void LoadData(Wall wall)
        {
            // The function is read before the lists are filled so that ReLoadType lists types of
            // the wall's function and sets the matching position index.
            m_WTFun = wall.WallType.GetWallTypeFunction(); //获取墙的功能
            InitData();
            string initT = wall.WallType.Name;
            // Selecting the wall's type here fires the type handler, which sets thickness and
            // material from that type; a name missing from the list is added as plain text
            // instead.
            ReLoadType(initT);
            cboUseful.Enabled = false;
            bool blnStru = wall.GetIsStructural();

            if (blnStru)
                cboUseful.SelectedIndex = 0;
            else
                cboUseful.SelectedIndex = 1; //墙用途

            ucLevel.BaseLevel = wall.GetBaseLevel();
            ucLevel.TopLevel = wall.GetTopLevel();
            ucLevel.BaseOffset = wall.GetBaseOffset().ConvertFromAPI();
            ucLevel.TopOffset = wall.GetTopOffset().ConvertFromAPI();

            concreteGrade1.ConcreteText = wall.GetConcreteGrade();

            // FindStringExact returns -1 when the wall's material is not one of the six entries,
            // and then the selection stays at the index 1 chosen by InitData.
            int ii = cboMat.FindStringExact(wall.GetZentanorMaterial());
            if (ii > -1)
            {
                cboMat.SelectedIndex = ii;
            }
            // Written last, so the wall's own height replaces any value computed while the levels
            // were being set.
            txtWallHeight.Text = wall.GetHeight().ConvertFromAPI().ToString();
        }

        /// <summary>
        /// 重新加载类型
        /// </summary>
        protected void RefreshData(string strTypeName)
        {
            ReLoadType(strTypeName);
        }

        public void RefreshThick()
        {
            // Reruns the type handler with null event args, re-reading thickness, its enabled
            // state and material; it also clears the layer list, addWallType and wallTypeName.
            cboType_SelectedIndexChanged(this, null);
        }

        #endregion

            #region 其他函数

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            Document doc = wrapper.Doc;
            // A fresh GUID string gives every transaction a unique name.
            Transaction ct = new Transaction(doc, System.Guid.NewGuid().ToString());
            ct.Start();
            try
            {
                string mat = "钢筋砼";
                double thick = 200.0;
                // A double 200.0 prints as "200", so the name is "外墙 - 200 - 钢筋砼"; the position
                // handler later passes these default names to ReLoadType.
                string typeName = "外墙 - " + thick + " - " + mat;
                m_DefaultExType = typeName;
                doc.GetWallType(m_DefaultExType, thick, WTFunction.Exterior, mat);

                typeName = "内墙 - " + thick + " - " + mat;
                m_DefaultInType = typeName;
                doc.GetWallType(m_DefaultInType, thick, WTFunction.Interior, mat);
                ct.Commit();
            }
            catch
            {
                // Any exception rolls the transaction back and is swallowed; the default names
                // were assigned before the calls, so they are kept even then.
                ct.RollBack();
            }

            // The order of the items is relied on: IsStructural compares the text, LoadData uses
            // indexes 0 and 1, and position index 1 means interior.
            cboUseful.Items.AddRange(new object[] { "结构墙", "非结构墙" });
            cboPosType.Items.AddRange(new object[] { "外墙", "内墙" });
            cboMat.Items.AddRange(new object[] { "非粘土砖", "钢筋砼", "砼砌块", "加气砼砌块", "轻集料砼条板", "纸面石膏板" });

            // The handlers are attached after the items are added, but before index 1 is selected
            // on cboMat, so the material handler runs once and enables the concrete grade control.
            cboPosType.SelectedIndexChanged += cboPosType_SelectedIndexChanged;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            cboMat.SelectedIndexChanged += cboMat_SelectedIndexChanged;
            ucLevel.LevelChanged += baseTopLevel1_LevelChanged;
            ucLevel.OffsetChanged += baseTopLevel1_OffsetChanged;
            cboMat.SelectedIndex = 1;
            cboUseful.SelectedIndex = 0;
            ucLevel.LoadLevel(wrapper.ActiveView, LevelInfos, true);
        }

        private void ReLoadType(string strTypeName)
        {
            // Only Basic walls of the current m_WTFun are listed; with none, neither the type list
            // nor the position changes.
            List<WallType> types = wrapper.Doc.GetWallType(WallKind.Basic,
                m_WTFun);

            if (types.Count > 0)
            {
                types.Sort(new WallTypeCompare());
                // The items carry their WallType, which GetTagItemT reads back in the handlers and
                // in CurWallType.
                cboType.LoadItemsT(types);
                int idx = cboType.FindStringExact(strTypeName);
                if (idx > -1)
                {
                    cboType.SelectedIndex = idx;
                }
                else
                {
                    cboType.Items.Add(strTypeName);
                    cboType.Text = strTypeName;
                }

                // The position handler is detached while the position index is set, so the name
                // just selected is kept.
                cboPosType.SelectedIndexChanged -= cboPosType_SelectedIndexChanged;
                // Any function other than Interior maps to position 0.
                if (m_WTFun == WTFunction.Interior)
                {
                    cboPosType.SelectedIndex = 1;
                }
                else
                {
                    cboPosType.SelectedIndex = 0;
                }
                cboPosType.SelectedIndexChanged += cboPosType_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 更新墙高
        /// </summary>
        private void UpdateWallHeight()
        {
            // Height is (top elevation − base elevation) converted, plus TopOffset, minus
            // BaseOffset. For example, levels 3000 apart with offsets 100 and 50 give 3050, shown
            // as "3050.0". With no base level only the offsets count, and results of 0 or less
            // leave the text unchanged.
            double dHight = 0;
            Level tlevel = TopLevelT as Level;
            if (tlevel == null)
            {
                // Without a top level the height is left alone, so a value the user typed stays.
                return;
            }
            Level blevel = BaseLevel as Level;
            if (tlevel != null && blevel != null)
            {
                dHight = tlevel.Elevation - blevel.Elevation;
                dHight = dHight.ConvertFromAPI();
            }
            dHight = dHight + TopOffset - BaseOffset;
            if (dHight > 0)
            {
                txtWallHeight.Text = string.Format("{0:0.0}", dHight);
            }
        }

        private bool setMaterial(WallType wallType, List<LayerInfo> layerInfoList, double wallThick)
        {
            // When the type, the layer list or the compound structure is missing, nothing is
            // changed; the method still returns true.
            if (wallType != null && layerInfoList != null && layerInfoList.Count > 0)
            {
                CompoundStructure com = wallType.GetCompoundStructure();
                if (com != null)
                {
                    var cflist = new List<CompoundStructureLayer>();
                    int matindex = 0;
                    int[] corelayerindex = new int[2];
                    bool bindex = true;
                    int corelayerindexsum = 0;
                    for (int i = 0; i < layerInfoList.Count; i++)
                    {
                        LayerInfo info = layerInfoList[i];
                        if (info.Function == "核心边界")
                        {
                            // Entries marked "核心边界" (core boundary) are markers, not layers. The
                            // first marker's list index is the exterior shell count, and the last
                            // marker's distance from the end is the interior count. With 10
                            // entries and markers at indexes 2 and 7, both counts are 2 (10−7−1).
                            corelayerindexsum++;
                            if (bindex)
                            {
                                corelayerindex[0] = i;
                                bindex = false;
                            }
                            else
                            {
                                //累加--不可正向  1 2 3 4 5 6 7 8 9 10 5层  应该为3 4 
                                corelayerindex[1] = layerInfoList.Count - i-1;
                            }
                            continue;
                        }
                        double thick = info.Thick;
                        MaterialFunctionAssignment function = GetFunction(info.Function);
                        Material m = GetMaterial(layerInfoList[i].Material);
                        var mat = m != null ? m.Id : ElementId.InvalidElementId;
                        // Thicknesses are converted to API units; a material name that is not
                        // found gives InvalidElementId.
                        CompoundStructureLayer layer = new CompoundStructureLayer(thick.ConvertToAPI(), function, mat);
                        cflist.Add(layer);
                        // Markers are not added as layers, so the list index is shifted down by
                        // the markers seen so far: a structure entry at list index 4 after one
                        // marker becomes layer 3. If several entries match, the last one wins.
                        if (info.Function == "结构 [1]")
                            matindex = i - corelayerindexsum;
                    }
                    com.SetLayers(cflist);
                    try
                    {
                        // A failure to set the structural material index is ignored, and the
                        // layers are still applied.
                        com.StructuralMaterialIndex = matindex;
                    }
                    catch
                    {
                    }
                    //核心层必须为头尾相接。
                    com.SetNumberOfShellLayers(ShellLayerType.Exterior, corelayerindex[0]);
                    com.SetNumberOfShellLayers(ShellLayerType.Interior, corelayerindex[1]);
                    try
                    {
                        wallType.SetCompoundStructure(com);
                    }
                    catch (System.Exception)
                    {
                        throw;
                    }
                    // The thickness passed in by the caller is set after the new structure.
                    wallType.SetWallThick(wallThick);
                }
            }
            return true;
        }

        /// <summary>
        /// Maps the layer-function labels from the layer list to Revit assignments; any other
        /// label, including null, falls back to Structure.
        /// </summary>
        private MaterialFunctionAssignment GetFunction(string functionName)
        {
            MaterialFunctionAssignment ret;
            switch (functionName)
            {
                case "结构 [1]":
                    ret = MaterialFunctionAssignment.Structure;
                    break;
                case "保温层/空气层 [3]":
                    ret = MaterialFunctionAssignment.Insulation;
                    break;
                case "面层 1 [4]":
                    ret = MaterialFunctionAssignment.Finish1;
                    break;
                case "面层 2 [5]":
                    ret = MaterialFunctionAssignment.Finish2;
                    break;
                case "涂膜层":
                    ret = MaterialFunctionAssignment.Membrane;
                    break;
                case "衬底 [2]":
                    ret = MaterialFunctionAssignment.Substrate;
                    break;
                default:
                    ret = MaterialFunctionAssignment.Structure;
                    break;
            }
            return ret;
        }

        private Material GetMaterial(string name)
        {
            // Returns the first material whose Name matches exactly, or null when none does.
            var col = new FilteredElementCollector(wrapper.Doc).WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Materials));
            var mat = col.Where(element => element.Name == name);
            if (mat.GetCount() > 0)
            {
                return mat.First() as Material;
            }
            return null;
        }
        #endregion

        #region 可读取数据属性

        /// <summary>
        /// These are typed as object but hold a Level, or null when the control's value is not a
        /// Level.
        /// </summary>
        public object BaseLevel
        {
            get { return ucLevel.BaseLevel as Level; }
        }

        public object TopLevelT
        {
            get { return ucLevel.TopLevel as Level; }
        }

        public double BaseOffset
        {
            get { return ucLevel.BaseOffset; }
        }

        public double TopOffset
        {
            get { return ucLevel.TopOffset; }
        }

        public bool IsConcrete
        {
            // The material handler enables this control only for "钢筋砼", so this is true only for
            // that material.
            get { return concreteGrade1.Enabled; }
        }

        public string ConcreteText
        {
            get
            {
                if (concreteGrade1.Enabled)
                {
                    return concreteGrade1.ConcreteText;
                }
                return null;
            }
        }

        public string ExtendMaterial
        {
            // A material must be selected; InitData selects index 1.
            get { return cboMat.SelectedItem.ToString(); }
        }

        public bool IsStructural
        {
            get { return cboUseful.SelectedItem.ToString() == "结构墙"; }
        }

        public object CurWallType
        {
            // Reading this property changes the document. It opens a transaction, may create or
            // rename a type, writes the layers, commits and reloads the type list.
            get
            {
                WallType wt = null;
                Transaction ct = new Transaction(wrapper.Doc, System.Guid.NewGuid().ToString());
                ct.Start();
                try
                {
                    double thick = cmbThick.Text.ToDouble();
                    string mat = cboMat.SelectedItem.ToString();
                    bool rename = false;
                    wt = cboType.GetTagItemT<WallType>();
                    // No name from the layer dialog gives a name built as position - thickness -
                    // material. A new type is made only when thickness is editable (single layer)
                    // and differs from the type's width. The name stays stored, so later reads
                    // take the other branch until the type selection changes.
                    if (wt != null && string.IsNullOrEmpty(wallTypeName))
                    {
                        wallTypeName =  cboPosType.SelectedItem.ToString() + " - " + thick + " - " + mat;
                        if (cmbThick.Enabled && wt.Width.ConvertFromAPI().IsEqual(thick) == false)
                        {
                            wt = wrapper.Doc.GetWallType(wt, wallTypeName, thick, m_WTFun, mat);
                            rename = true;
                        }
                    }
                    else
                    {
                        // When a new type is requested under a name that already exists, a number
                        // is appended: if " 1" is taken, the name becomes "… 2".
                        if (addWallType && wt.Name.Equals(wallTypeName))
                        {
                            int suffix=1;
                            wallTypeName = wt.Name + " " + suffix;
                            while (wrapper.Doc.FindWallType(wallTypeName) != null)
                            {
                                suffix++;
                                wallTypeName = wt.Name + " " + suffix;
                            }
                          
                        }
                        wt = wrapper.Doc.GetWallType(wt, wallTypeName, thick, m_WTFun, mat);
                        rename = true;
                    }

                    // With no layer list (the dialog was never confirmed), setMaterial changes
                    // nothing.
                    setMaterial(wt, m_LayerInfoList, Convert.ToDouble(cmbThick.Text));

                    ct.Commit();
                    if (rename)
                    {
                        // Selecting the new name runs the type handler when the index changes, and
                        // that clears the layer list and the dialog state.
                        ReLoadType(wallTypeName);
                    }
                }
                catch (Exception e)
                {
                    // After a rollback the error is shown, and the value returned is whatever wt
                    // held when the exception was thrown.
                    ct.RollBack();
                    e.Show();
                }

                return wt;
            }
        }

        public double WallHigh
        {
            get
            {
                return txtWallHeight.Text.ToDouble();
            }
        }

        public List<LayerInfo> LayerInfoList
        {
            get { return m_LayerInfoList; }
        }

        public double WallThick
        {
            get { return Convert.ToDouble(cmbThick.Text); }
        }
        #endregion

        #region 创建并加载墙类型表格

        /// <summary>
        /// 修改墙位置变换墙类型
        /// </summary>
        private void cboPosType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 switches to interior and anything else to exterior; the list is reloaded
            // with that position's default name from InitData.
            if (cboPosType.SelectedIndex < 0)
            {
                return;
            }
            string tn = m_DefaultExType;
            if (cboPosType.SelectedIndex == 1)
            {
                m_WTFun = WTFunction.Interior;
                tn = m_DefaultInType;
            }
            else
            {
                m_WTFun = WTFunction.Exterior;
                tn = m_DefaultExType;
            }
            ReLoadType(tn);
        }

        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboType.SelectedIndex < 0)
            {
                return;
            }
            // State from the layer dialog belongs to the previous type, so it is cleared.
            m_LayerInfoList = null;
            addWallType = false;
            wallTypeName = null;
            WallType wt = cboType.GetTagItemT<WallType>();
            if (wt != null)
            {
                // Thickness can be edited only for single-layer types.
                bool bo = wt.IsOneLayer();

                if (bo)
                {
                    cmbThick.Enabled = true;
                }
                else
                {
                    cmbThick.Enabled = false;
                }
            
                cmbThick.Text = wt.GetWallThick().ConvertFromAPI().ToString();

                string[] strs = wt.Name.Split('-');

                // "外墙 - 200 - 钢筋砼" splits into three parts, and "钢筋砼" selects material index 1.
                // Names with extra dashes, or suffixed names such as "… 钢筋砼 2", do not match and
                // leave the material unchanged.
                if (strs.Length == 3)
                {
                    int matIdx = cboMat.FindStringExact(strs[2].Trim());
                    if (matIdx > -1)
                    {
                        cboMat.SelectedIndex = matIdx;
                    }
                }
            }
        }

        private void cboMat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string mt = cboMat.SelectedItem.ToString();

            if (mt == "钢筋砼")
            {
                concreteGrade1.Enabled = true;
            }
            else
            {
                concreteGrade1.Enabled = false;
            }
        }

        private void baseTopLevel1_LevelChanged(object sender, EventArgs e)
        {
            UpdateWallHeight();
            var lvBase = BaseLevel as Level;
            if (lvBase != null)
            {
                // Level XData, when present, supplies the concrete grade text for the new base
                // level.
                var info = XDataManage.GetXData(wrapper.Doc, (BaseLevel as Level).Id);
                if (info != null)
                {
                    concreteGrade1.ConcreteText = info.WallLevel;
                }
            }

            // The height can be typed only when there is no top level; otherwise UpdateWallHeight
            // computes it.
            if (TopLevelT == null)
            {
                txtWallHeight.Enabled = true;
            }
            else
            {
                txtWallHeight.Enabled = false;
            }
        }

        private void baseTopLevel1_OffsetChanged(object sender, EventArgs e)
        {
            UpdateWallHeight();
        }

        #endregion

        private void btnWallStratum_Click(object sender, EventArgs e)
        {
            FilteredElementCollector col =
                new FilteredElementCollector(wrapper.Doc)
                    .OfClass(typeof(WallType));
            WallType wt = null;
            // Takes the first wall type whose name equals the combo text exactly.
            var elements = col.Where(walltype => walltype.Name == cboType.Text);
            if (elements.Count() > 0)
            {
                wt = elements.First() as WallType;
            }

            if (wt == null)
            {
                TaskDialog.Show("revit","没有选中墙基础类型");
            }

            // The dialog gets the found type (null if none) and the current layer list.
            WallStratum set = new WallStratum(wt, m_LayerInfoList);
            if (set.ShowDialog() == DialogResult.OK)
            {
                cmbThick.Text = set.WallWidth.ToString();
                // CurWallType uses these values on its next read. A list of more than one entry,
                // markers included, locks the thickness.
                addWallType = set.IsWallTypeAdd;
                wallTypeName = set.WallTypeName;
                this.m_LayerInfoList = set.GetNamedParams();
                if (m_LayerInfoList.Count > 1)
                {
                    this.cmbThick.Enabled = false;
                }
                else
                {
                    cmbThick.Enabled = true;
                }
            }
        }
    }
}
