/*
 * Collects the settings for a precast concrete floor slab and turns them into Revit objects:
 * number parsing with fallbacks, a compound layer stack, a floor type that is found or created by
 * name, and element filters for the chosen boundary kinds. In structural mode the finish group is
 * hidden, and the name and layer stack leave out finish data. OnLoad fills the default lists,
 * calls LoadFormData and LoadLevel, and then gives ExecuteCommand a callback that runs Execute.
 * Execute passes the whole form to FloorPrefabricateCreate.Create, which reads these properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.RevitBaseDll.WinForms;

namespace ZENTANOR.RevitSlab.Floors
{
    public partial class FloorPrefabricate : ModelessForm
    {
        /// <summary>
        /// 是否作为预制叠合板的后浇结构板
        /// </summary>
        private bool m_IsStruct = false;

        public bool IsStructFloor
        {
            // Set only in the constructor, so the mode stays fixed for the life of the form.
            get { return m_IsStruct; }
        }
        /// <summary>
        /// 是否显示内轮廓
        /// </summary>
        public bool IsInnerLine
        {
            // Returns false while the checkbox is hidden, even if it is checked.
            get { return chkInnerLine.Visible && chkInnerLine.Checked; }
        }
        /// <summary>
        /// 基准标高
        /// </summary>
        public Level BaseLevel
        {
            // Comes from the tag of the selected level item; the selection handler below still
            // checks the result for null.
            get { return cboFloorLevel.GetTagItemT<Level>(); }
        }
        /// <summary>
        /// 楼板宽度
        /// </summary>
        public double FloorWidth
        {
            get
            {
                // Text that cannot be parsed, or any value below 100, falls back to 900 and writes
                // "900" back into the box. For example, "50" returns 900 and "1200" returns 1200.
                // Reading this property can therefore change the UI.
                double v = 0;
                try
                {
                    v = cbo_width.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                if (v < 100)
                {
                    v = 900;
                    cbo_width.Text = "900";
                }
                return v;
            }
        }
        /// <summary>
        /// 边界延伸
        /// </summary>
        public double BoundaryExtend
        {
            get
            {
                // Text that cannot be parsed gives 0, and there is no range check, so negative
                // values pass through.
                double v = 0;
                try
                {
                    v = cboMerger.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                return v;
            }
        }
        /// <summary>
        /// 边界深度
        /// </summary>
        public double BoundaryLevelOffset
        {
            get
            {
                // Same parsing as BoundaryExtend: bad text gives 0, and negative offsets such as
                // -250 from the default list are kept.
                double v = 0;
                try
                {
                    v = cboDeep.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                return v;
            }
        }
        /// <summary>
        /// 楼板深度
        /// </summary>
        public double FloorLevelOffset
        {
            get
            {
                // Bad text gives 0; the value can be negative, as in the -250 to 250 default list.
                double v = 0;
                try
                {
                    v = cboLevel.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                return v;
            }
        }
        /// <summary>
        /// 楼板厚度
        /// </summary>
        public double FloorThick
        {
            get
            {
                // Values below 10, including text that cannot be parsed, become 200 and are
                // written back. For example, "5" returns 200.
                double v = 0;
                try
                {
                    v = cboThickness.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                if (v < 10)
                {
                    v = 200; cboThickness.Text = "200";
                }
                return v;
            }
        }
        /// <summary>
        /// 面层厚度
        /// </summary>
        public double FinishThick
        {
            get
            {
                // Values below 1 select the first item of the list and parse it again. This
                // depends on the material handler having filled that list; with the first
                // material, "0" becomes 20.
                double v = 0;
                try
                {
                    v = cboFinishThick.Text.Trim().ToDouble();
                }
                catch
                {
                    v = 0;
                }
                if (v < 1)
                {
                    cboFinishThick.SelectedIndex = 0;
                    v = cboFinishThick.Text.Trim().ToDouble();
                }
                return v;
            }
        }
        /// <summary>
        /// 楼板名称
        /// </summary>
        public string FloorTypeName
        {
            get
            {
                // The type name encodes thickness, finish material and finish thickness
                // (architectural floors only) and concrete grade, e.g. "预制砼板 200x水泥砂浆x25xC25"
                // or, for a structural floor, "预制砼板 200xC25". It reads the raw combo text, so it
                // should be read after FloorThick has corrected that text.
                string n = "预制砼板 " + cboThickness.Text;

                // This call to FinishThick can itself reset the finish thickness selection.
                if (!IsStructFloor)
                {
                    n += "x" + cboFinishMaterial.Text + "x" + FinishThick;
                }
                return n + "x" + cboC.Text;
            }
        }
        /// <summary>
        /// 砼等级
        /// </summary>
        public string Hard
        {
            get { return cboC.Text; }
        }

        /// <summary>
        /// 楼板结构
        /// </summary>
        public List<CompoundStructureLayer> Layers
        {
            get
            {
                // Layers go top to bottom: finish, a zero-thickness membrane, then structure. The
                // structure takes the total thickness minus the finish, with a floor of 0.01. For
                // example, 200 thick with a 25 finish gives structure 175, finish 25, membrane 0,
                // all after ConvertToAPI.
                List<CompoundStructureLayer> ls = new List<CompoundStructureLayer>();
                double sb = FloorThick.ConvertToAPI();

                if (!IsStructFloor)
                {
                    Material mt = base.wrapper.Doc.GetMaterial(cboFinishMaterial.Text);
                    double fz = FinishThick.ConvertToAPI();
                    sb = Math.Max(sb - fz, 0.01);
                    ls.Add(new CompoundStructureLayer(fz, MaterialFunctionAssignment.Finish1, mt.Id));
                    ls.Add(new CompoundStructureLayer(0, MaterialFunctionAssignment.Membrane, ElementId.InvalidElementId));
                }
                // The concrete material is looked up by a name built from the grade, for example
                // the C25 entry gives "混凝土，现场浇注 - C25".
                Material mb = base.wrapper.Doc.GetMaterial("混凝土，现场浇注 - " + cboC.Text);
                ls.Add(new CompoundStructureLayer(sb, MaterialFunctionAssignment.Structure, mb.Id));
                return ls;
            }
        }

        /// <summary>
        /// 楼板类型
        /// </summary>
        public FloorType FloorType
        {
            get
            {
                // An exact name match wins; otherwise the first floor type in the document is
                // duplicated under the new name, so the document needs at least one floor type.
                // Either way the layers are overwritten with the current settings and the document
                // is regenerated, so reading this property modifies the document.
                FloorType res = null;
                string typeName = this.FloorTypeName;
                List<FloorType> ls = base.wrapper.Doc.GetFloorTypes();
                foreach (FloorType item in ls)
                {
                    if (item.Name == typeName)
                    {
                        res = item;
                        break;
                    }
                }
                if (res == null)
                {
                    res = ls[0].DuplicateT<FloorType>(typeName);
                }

                CompoundStructure cs = res.GetCompoundStructure();
                cs.SetLayers(this.Layers);
                // With the finish layers present there are three layers (finish, membrane,
                // structure) and the top two become exterior shell layers; a structural floor has
                // one layer and no shell.
                if (cs.LayerCount > 1)
                {
                    cs.SetNumberOfShellLayers(ShellLayerType.Exterior, cs.LayerCount - 1);
                }
                res.SetCompoundStructure(cs);
                base.wrapper.Doc.Regenerate();
                return res;
            }
        }
        /// <summary>
        /// 梁、墙过滤器
        /// </summary>
        public ElementFilter EleFilter1
        {
            get
            {
                // Returns null when no box is checked, so callers must handle null; otherwise it
                // is an OR of the checked categories.
                ElementFilter rs = null;
                List<ElementFilter> ls = new List<ElementFilter>();
                if (chkBeam.Checked) ls.Add(ElementFilters.StFraming);
                if (chkWall.Checked) ls.Add(ElementFilters.Wall);
                if (chkColumn.Checked) ls.Add(ElementFilters.Column);
                if (ls.Count > 0) rs = new LogicalOrFilter(ls);
                return rs;
            }
        }
        /// <summary>
        /// 轴线、参照平面过滤器
        /// </summary>
        public ElementFilter EleFilter2
        {
            get
            {
                // Also returns null when neither grids nor reference planes are checked.
                ElementFilter rs = null;
                List<ElementFilter> ls = new List<ElementFilter>();
                if (chkGrid.Checked) ls.Add(ElementFilters.Grid);
                if (chkPlan.Checked) ls.Add(ElementFilters.ReferencePlane);
                if (ls.Count > 0) rs = new LogicalOrFilter(ls);
                return rs;
            }
        }

        public FloorPrefabricate(bool IsStruct)
        {
            // InitializeComponent runs first because everything after it works on the designer
            // controls.
            InitializeComponent();
            AutoConfigForm();
            m_IsStruct = IsStruct;
            if (IsStruct)
            {
                gbFinish.Visible = false;
                var hgT = this.gbFinish.Height;
                this.gbBoundary.Top -= hgT;
                this.Height -= hgT;
            }
            this.Text = IsStruct ? "结构楼板-预制砼板" : "建筑楼板-预制砼板";
        }

        /// <summary>
        /// 初始化默认数据项
        /// </summary>
        private void initialCboDefault()
        {
            object[] thi = new object[] { 60, 80, 90, 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300 };
            object[] lei = new object[] { -250, -200, -150, -100, -50, 0, 50, 100, 150, 200, 250 };
            object[] sri = new object[] { 0, 50, 100, 150, 200, 250 };
            object[] shi = new object[] { -250, -200, -150, -100, -50, 0, 50, 100, 150, 200, 250 };
            // Each list is cleared before it is filled, so calling this again adds no duplicates.
            cboThickness.Items.Clear();
            cboThickness.Items.AddRange(thi);
            cboThickness.Text = "200";
            cboLevel.Items.Clear();
            cboLevel.Items.AddRange(lei);
            cboLevel.Text = "0";
            cboMerger.Items.Clear();
            cboMerger.Items.AddRange(sri);
            cboMerger.Text = "0";
            cboDeep.Items.Clear();
            cboDeep.Items.AddRange(shi);
            cboDeep.Text = "0";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The defaults are set before LoadFormData, so any values it writes land on top of
            // them.
            initialCboDefault();
            // Setting the index fires the material handler, which fills the finish thickness list;
            // FinishThick depends on that list.
            cboFinishMaterial.SelectedIndex = 0;
            // Index 2 is C25 in the designer list of grades.
            cboC.SelectedIndex = 2;
            base.LoadFormData();
            base.LoadLevel(this.cboFloorLevel);
            base.ExecuteCommand(() => { return this.Execute(); });
        }

        public Result Execute()
        {
            FloorPrefabricateCreate creater = new FloorPrefabricateCreate(base.wrapper);
            bool mk = creater.Create(this);
            // A true result from Create maps to Succeeded; anything else is reported as Cancelled.
            if (mk)
            {
                return Result.Succeeded;
            }
            else return Result.Cancelled;
        }

        private void cboFinishMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboFinishThick.Items.Clear();
            // The cases follow the designer order of materials. The default thicknesses are 水泥砂浆
            // 25, 水磨石 30, 瓷砖 35, 大理石 50 and 木地板 104. Other indices leave the list empty.
            switch (cboFinishMaterial.SelectedIndex)
            {
                case 0:
                    cboFinishThick.Items.AddRange(new object[] { 20, 23, 25, 30, 80 });
                    cboFinishThick.SelectedIndex = 2;
                    break;
                case 1:
                    cboFinishThick.Items.AddRange(new object[] { 30, 40, 50, 97 });
                    cboFinishThick.SelectedIndex = 0;
                    break;
                case 2:
                    cboFinishThick.Items.AddRange(new object[] { 25, 33, 35, 38, 73, 92, 102 });
                    cboFinishThick.SelectedIndex = 2;
                    break;
                case 3:
                    cboFinishThick.Items.AddRange(new object[] { 45, 50 });
                    cboFinishThick.SelectedIndex = 1;
                    break;
                case 4:
                    cboFinishThick.Items.AddRange(new object[] { 31, 33, 41, 104, 125 });
                    cboFinishThick.SelectedIndex = 3;
                    break;
            }
        }

        private void cboFloorLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboFloorLevel.SelectedIndex != -1)
            {
                Level l = this.BaseLevel;
                if (l != null)
                {
                    // If the level carries XData, its grade is added to the grade list when
                    // missing and then selected, which overrides the user's current grade.
                    ViewPlanXData x = XDataManage.GetXData(base.wrapper.Doc, l.Id);
                    if (x != null)
                    {
                        if (!this.cboC.Items.Contains(x.FloorLevel))
                        {
                            this.cboC.Items.Add(x.FloorLevel);
                        }
                        this.cboC.SelectItemByValue(x.FloorLevel);
                    }
                }
            }
        }

        private void chkInnerLine_CheckedChanged(object sender, EventArgs e)
        {
            // The column checkbox follows the inner-line checkbox. Each toggle resets it to the
            // same state, discarding any choice made by hand.
            this.chkColumn.Enabled = this.chkInnerLine.Checked;
            this.chkColumn.Checked = this.chkInnerLine.Checked;
        }
    }
}
