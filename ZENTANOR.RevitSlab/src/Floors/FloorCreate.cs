/*
 * Collects slab settings (style, level, offset, thickness, concrete grade, finish, boundary
 * sources and operation mode) and exposes them as read-only properties; Execute hands the form to
 * FloorCreateParams.Create, which reads them. The constructor hides the finish group for
 * structural slabs. OnLoad fills the combos with defaults, applies saved form data, syncs the
 * style-dependent controls and the level list, then runs Execute at once. The FloorType getter
 * finds or duplicates a floor type named from the current choices and rewrites its layers, so
 * reading it changes the document. Several getters also write a default back into their combo when
 * the input is invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XYZ = Autodesk.Revit.DB.XYZ;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.RevitBaseDll.XData;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.RevitSlab.Floors
{
    public partial class FloorCreate : ModelessForm
    {
        /// <summary>
        /// Set once in the constructor. It decides whether the finish group is shown, and whether
        /// finish layers and finish text go into Layers and FloorTypeName.
        /// </summary>
        private bool m_IsStruct;

        #region Public Properties

        /// <summary>
        /// 是否建结构板
        /// </summary>
        public bool IsStructFloor
        {
            get
            {
                return m_IsStruct;
            }
        }

        /// <summary>
        /// 楼板是否内轮廓布置
        /// </summary>
        public bool IsInnerLine
        {
            get
            {
                // Both conditions must hold, so a checked box still reads false while it is not
                // visible.
                return chkInnerLine.Visible && chkInnerLine.Checked;
            }
        }
        /// <summary>
        /// 混凝土板的基础标高
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                return cboFloorLevel.GetTagItemT<Level>();
            }
        }
        /// <summary>
        /// 基础标高前的标高
        /// </summary>
        public Level PreLevel
        {
            get
            {
                List<Level> levels = wrapper.Doc.GetLevels();
                Level ret = null;
                // FindIndex gives -1 when the base level is not in the list. Because of the idx >
                // 0 test, that case and the first level both return null. Example: levels [L1, L2,
                // L3] with base L2 gives idx 1 and returns L1.
                int idx = levels.FindIndex
                    (m => m.Id == BaseLevel.Id);
                if (levels.Count > 0 && idx > 0)
                {
                    ret = levels[idx - 1];
                }
                return ret;
            }
        }
        /// <summary>
        /// 预制板
        /// </summary>
        public bool IsPrefabricate
        {
            get
            {
                // Prefabricated mode is read from cbo_width visibility, which
                // cboStyle_SelectedIndexChanged turns on only for "预制砼板". WinForms Visible also
                // reads false while the form itself is not shown.
                return cbo_width.Visible;
            }
        }
        /// <summary>
        /// 预制板下断墙
        /// </summary>
        public bool IsUnderBeam
        {
            get
            {
                return chkWallBreak.Checked;
            }
        }

        /// <summary>
        /// 预制板宽度
        /// </summary>
        public double FloorWidth
        {
            get
            {
                double width = 0;
                // Bad text falls back to 0 and is then caught by the 100 limit. For example "50"
                // or "abc" both return 900, and the combo is rewritten to "900".
                try
                {
                    width = cbo_width.Text.Trim().ToDouble();
                }
                catch
                {
                    width = 0;
                }
                if (width < 100)
                {
                    width = 900;
                    cbo_width.Text = "900";
                }
                return width;
            }
        }
        /// <summary>
        /// 边界延长
        /// </summary>
        public double BoundaryExtend
        {
            get
            {
                double boundaryExtend = 0;
                // Unparsable text yields 0. There is no range check, so negative values pass
                // through unchanged.
                try
                {
                    boundaryExtend = cboMerger.Text.Trim().ToDouble();
                }
                catch
                {
                    boundaryExtend = 0;
                }
                return boundaryExtend;
            }
        }
        /// <summary>
        /// 边界偏移
        /// </summary>
        public double BoundaryLevelOffset
        {
            get
            {
                double extend = 0;
                try
                {
                    // Same parsing as BoundaryExtend: a failure gives 0 and negative offsets are
                    // kept.
                    extend = cboDeep.Text.Trim().ToDouble();
                }
                catch
                {
                    extend = 0;
                }
                return extend;
            }
        }
        /// <summary>
        /// 边界板合成为大板还是小板
        /// </summary>
        public bool IsUseMaxArea
        {
            // Reads the radio even while rdoSingle_CheckedChanged has disabled it, because
            // disabling keeps the checked state.
            get { return chkMaxArea.Checked; }
        }

        /// <summary>
        /// 楼板标高偏移
        /// </summary>
        public double FloorLevelOffset
        {
            get
            {
                double levelOffset = 0;
                try
                {
                    // Same fallback to 0 as the other offset getters. cboLevel offers values from
                    // -250 to 250.
                    levelOffset = cboLevel.Text.Trim().ToDouble();
                }
                catch
                {
                    levelOffset = 0;
                }
                return levelOffset;
            }
        }

        /// <summary>
        /// 楼板厚度
        /// </summary>
        public double FloorThick
        {
            get
            {
                double thick = 0;
                try
                {
                    thick = cboThickness.Text.Trim().ToDouble();
                }
                catch
                {
                    thick = 0;
                }
                // Anything below 10, including a failed parse, becomes 200 and is written back.
                // For example "5" returns 200 and the combo then shows "200".
                if (thick < 10)
                {
                    thick = 200;
                    cboThickness.Text = "200";
                }
                return thick;
            }
        }

        public double FinishThick
        {
            get
            {
                double thick = 0;
                try
                {
                    thick = cboFinishThick.Text.Trim().ToDouble();
                }
                catch
                {
                    thick = 0;
                }
                if (thick < 1)
                {
                    // Falls back to the first thickness of the list that
                    // cboFinishMaterial_SelectedIndexChanged built for the current material, e.g.
                    // 20 for 水泥砂浆. It then re-parses that text.
                    cboFinishThick.SelectedIndex = 0;
                    thick = cboFinishThick.Text.Trim().ToDouble();
                }
                return thick;
            }
        }

        /// <summary>
        /// 给定楼板类型,生成轮廓形状时,用的方式
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                // Checked in the order Auto, Area, Custom. Single is returned whenever none of
                // those three is checked.
                if (rdoAuto.Checked)
                    return CreateStyles.Auto;
                else if (rdoArea.Checked)
                    return CreateStyles.Area;
                else if (rdoCustom.Checked)
                    return CreateStyles.Custom;
                else
                    return CreateStyles.Single;
            }
        }

        public string FloorTypeName
        {
            get
            {
                // Only one of cbo_height and cbo_width is visible at a time, and only the
                // composite deck adds the height. A structural composite slab gives, for example,
                // "压型钢组合板 150x50xC30". Reading FinishThick here can reset the finish combo.
                string typeName = cboStyle.Text + " " +
                    cboThickness.Text;
                if (cbo_height.Visible)
                {
                    typeName += "x" + cbo_height.Text;
                }
                if (!IsStructFloor)
                {
                    typeName += "x" + cboFinishMaterial.Text + "x" + FinishThick;
                }
                return typeName + "x" + cboC.Text;
            }
        }
        public string Hard { get { return cboC.Text; } }

        public List<CompoundStructureLayer> Layers
        {
            get
            {
                // Layers are built in the order finish, membrane, structure. FloorType relies on
                // the structure layer being last when it counts the shell layers.
                List<CompoundStructureLayer> ret
                = new List<CompoundStructureLayer>();
                double thick = FloorThick.ConvertToAPI();
                if (!IsStructFloor)
                {
                    Material mat = wrapper.Doc.GetMaterial(cboFinishMaterial.Text);
                    double finishThick = FinishThick.ConvertToAPI();
                    // The finish is taken out of the slab thickness so the layer total stays equal
                    // to FloorThick. For example 200 with a 25 finish leaves 175 (after
                    // conversion). If the finish reaches the full thickness, the structure layer
                    // stays at 0.01.
                    thick = Math.Max(thick - finishThick, 0.01);
                    ret.Add(new CompoundStructureLayer(finishThick,
                        MaterialFunctionAssignment.Finish1, mat.Id));
                    // A zero-thickness membrane separates the finish from the structure layer.
                    ret.Add(new CompoundStructureLayer(0,
                        MaterialFunctionAssignment.Membrane, ElementId.InvalidElementId));
                }
                // The concrete material is looked up by name, built from a fixed prefix plus the
                // grade. C30 gives "混凝土，现场浇注 - C30".
                Material concrete = wrapper.Doc.GetMaterial("混凝土，现场浇注 - " + this.cboC.Text);
                ret.Add(new CompoundStructureLayer(thick,
                    MaterialFunctionAssignment.Structure, concrete.Id));
                return ret;
            }
        }

        public FloorType FloorType
        {
            get
            {
                FloorType ret = null;
                // The type name acts as the lookup key: style, thickness, profile height
                // (composite deck only), finish material and finish thickness (architectural only)
                // and grade. For example "现浇砼板 200x水泥砂浆x25xC30". Two finish thicknesses
                // therefore give two types.
                string floorName = this.FloorTypeName;
                List<FloorType> revitTypes = wrapper.Doc.GetFloorTypes();
                // The match is on the exact full name, so changing any part of the name leads to a
                // different type.
                foreach (FloorType ft in revitTypes)
                {
                    if (ft.Name == floorName)
                    {
                        ret = ft;
                        break;
                    }
                }
                if (ret == null)
                {
                    // With no match, the first floor type in the document is duplicated under the
                    // new name.
                    ret = revitTypes[0].DuplicateT<FloorType>(floorName);
                }
                // Layers are rewritten even on a matched type, so an existing type's structure is
                // replaced every time this getter runs.
                CompoundStructure cs = ret.GetCompoundStructure();
                cs.SetLayers(this.Layers);
                // Every layer above the structure layer is marked as an exterior shell, so with
                // finish and membrane the count is 3 - 1 = 2. A structural slab has only one layer
                // and no shell is set.
                if (cs.LayerCount > 1)
                    cs.SetNumberOfShellLayers(ShellLayerType.Exterior, cs.LayerCount - 1);
                ret.SetCompoundStructure(cs);
                // Regenerates after SetCompoundStructure so the new layer structure is applied in
                // the document before the type is returned.
                wrapper.Doc.Regenerate();
                return ret;
            }
        }

        public ElementFilter EleFilter1
        {
            get
            {
                // Combines beam, wall and column filters with OR. It returns null when none is
                // checked, so callers receive no filter rather than an empty one.
                ElementFilter ret = null;
                List<ElementFilter> listFilter = new List<ElementFilter>();
                if (chkBeam.Checked)
                {
                    listFilter.Add(ElementFilters.StFraming);
                }
                if (chkWall.Checked)
                {
                    listFilter.Add(ElementFilters.Wall);
                }
                if (chkColumn.Checked)
                {
                    listFilter.Add(ElementFilters.Column);
                }
                if (listFilter.Count > 0)
                {
                    ret = new LogicalOrFilter(listFilter);
                }
                return ret;
            }
        }

        public ElementFilter EleFilter2
        {
            get
            {
                // Grid and reference-plane sources are kept separate from EleFilter1. This getter
                // likewise returns null when neither box is checked.
                ElementFilter ret = null;
                List<ElementFilter> listFilter = new List<ElementFilter>();
                if (chkGrid.Checked)
                {
                    listFilter.Add(ElementFilters.Grid);
                }
                if (chkPlan.Checked)
                {
                    listFilter.Add(ElementFilters.ReferencePlane);
                }
                if (listFilter.Count > 0)
                {
                    ret = new LogicalOrFilter(listFilter);
                }
                return ret;
            }
        }
        #endregion


        public FloorCreate(bool IsStruct)
        {
            InitializeComponent();
            this.AutoConfigForm();
            this.m_IsStruct = IsStruct;
            // The finish group is hidden and the groups below move up by its height. With the
            // designer sizes that is 55, so gbBoundary goes from 177 to 122 and gbOperate from 294
            // to 239. The form shrinks by the same amount, leaving no gap.
            if (IsStruct)//如果是结构板
            {
                gbFinish.Visible = false;
                int gbFinishHeight = gbFinish.Height;
                gbBoundary.Top -= gbFinishHeight;
                gbOperate.Top -= gbFinishHeight;
                this.Height -= gbFinishHeight;
            }
            // The caption replaces the designer text "楼板" and tells structural and architectural
            // mode apart.
            this.Text = IsStruct ? "结构楼板" : "建筑楼板";
        }

        private void initialCboDefault()
        {
            // Each list replaces the combo items and sets a starting text. cboLevel and cboDeep
            // share the same range from -250 to 250.
            object[] thicknesses = new object[]
            {
                60, 80,
                90, 100, 120,
                140, 160, 180,
                200, 220, 240, 260, 280, 300
            };
            object[] Levels = new object[]
            {
                -250, -200, -150, -100, -50, 0, 50, 
                100, 150, 200, 250
            };
            object[] Merger = new object[]
            {
               0, 50, 100, 150, 200,250
            };
            object[] Extends = new object[]
            {
               -250, -200, -150, -100, -50, 0, 50, 
                100, 150, 200, 250
            };
            this.cboThickness.Items.Clear();
            this.cboThickness.Items.AddRange(thicknesses);
            this.cboThickness.Text = "200";
            this.cboLevel.Items.Clear();
            this.cboLevel.Items.AddRange(Levels);
            this.cboLevel.Text = "0";
            this.cboMerger.Items.Clear();
            this.cboMerger.Items.AddRange(Merger);
            this.cboMerger.Text = "0";
            this.cboDeep.Items.Clear();
            this.cboDeep.Items.AddRange(Extends);
            this.cboDeep.Text = "0";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Defaults are set before LoadFormData runs.
            initialCboDefault();
            cboStyle.SelectedIndex = 0;
            // Setting this index raises cboFinishMaterial_SelectedIndexChanged, which fills the
            // finish thicknesses and selects 25. Index 2 of cboC is "C25".
            cboFinishMaterial.SelectedIndex = 0;
            cboC.SelectedIndex = 2;
            LoadFormData();
            // Called directly because setting SelectedIndex to its current value raises no event.
            // This makes the width and height controls match whatever style is selected after
            // LoadFormData.
            cboStyle_SelectedIndexChanged(null, null);
            LoadLevel(cboFloorLevel);

            //选单点方式 否则自动模式效果不明显
            if (rdoAuto.Checked)
            {
                this.rdoSingle.Checked = true;
            }
            // The first creation runs as soon as the form loads, wrapped as a lambda for
            // ExecuteCommand.
            ExecuteCommand(() => { return Execute(); });
        }

        /// <summary>
        /// 执行创建过程，通过判断选中状态确定
        /// </summary>
        /// <returns></returns>
        public Result Execute()
        {
            FloorCreateParams fcp = new FloorCreateParams(wrapper);
            // Create reads this form's properties, including FloorType, through the passed
            // reference.
            bool result = fcp.Create(this);
            if (result)
            {
                if (rdoAuto.Checked)
                {
                    // In auto mode the form closes after one successful run. Other modes leave it
                    // open.
                    this.Close();
                }
                return Result.Succeeded;
            }
            else
            {
                // A false result from Create is reported as Cancelled rather than Failed.
                return Result.Cancelled;
            }
        }

        private void cboStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbo_width and cbo_height sit at the same location, and the style text shows at most
            // one of them. "现浇砼板" hides both.
            label_width.Visible = cboStyle.Text == "预制砼板";
            cbo_width.Visible = label_width.Visible;
            // The area option is hidden for prefabricated slabs. Single is checked so the hidden
            // radio cannot stay selected.
            rdoArea.Visible = !label_width.Visible;
            if (label_width.Visible)
            {
                rdoSingle.Checked = true;
            }
            label_height.Visible = cboStyle.Text == "压型钢组合板";
            cbo_height.Visible = label_height.Visible;
        }

        private void cboFinishMaterial_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is cleared first, so an index outside 0 to 4 leaves no thickness choices.
            cboFinishThick.Items.Clear();
            int selIdx = cboFinishMaterial.SelectedIndex;
            switch (selIdx)
            {
                case 0://水泥砂浆
                    cboFinishThick.Items.AddRange(new object[]
                    { 20,23,25,30,80});
                    // Index 2 selects 25. The other cases select 30, 35, 50 and 104 respectively.
                    cboFinishThick.SelectedIndex = 2;
                    break;
                case 1://水磨石
                    cboFinishThick.Items.AddRange(new object[]
                    { 30,40,50,97});
                    cboFinishThick.SelectedIndex = 0;
                    break;
                case 2://瓷砖
                    cboFinishThick.Items.AddRange(new object[]
                    { 25,33,35,38,73,92,102});
                    cboFinishThick.SelectedIndex = 2;
                    break;
                case 3://大理石
                    cboFinishThick.Items.AddRange(new object[]
                    { 45,50});
                    cboFinishThick.SelectedIndex = 1;
                    break;
                case 4://木地板
                    cboFinishThick.Items.AddRange(new object[]
                    { 31, 33, 41, 104, 125});
                    cboFinishThick.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
        }

        private void cboFloorLevel_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Skips the handler while nothing is selected, so BaseLevel is only read for a real
            // selection.
            if (cboFloorLevel.SelectedIndex!=- 1)
            {
                Level baseLevel = BaseLevel;
                if (baseLevel != null)
                {
                    // When the level carries stored data, its FloorLevel value becomes the
                    // selected grade. Picking a level can therefore change FloorTypeName and the
                    // concrete material.
                    ViewPlanXData vpx = XDataManage.GetXData(wrapper.Doc,
                        baseLevel.Id);
                    if (vpx != null)
                    {
                        //需要先添加下; 否则不生效
                        if (!cboC.Items.Contains(vpx.FloorLevel))
                        {
                            cboC.Items.Add(vpx.FloorLevel);
                        }
                        cboC.SelectItemByValue(vpx.FloorLevel);
                    }
                }
            }
        }

        /// <summary>
        /// 是否整块合并选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoSingle_CheckedChanged(object sender, EventArgs e)
        {
            // Single-point mode disables the whole/split choice, but the last checked option is
            // kept for IsUseMaxArea.
            chkMaxArea.Enabled =  !rdoSingle.Checked;
            chkMinArea.Enabled = !rdoSingle.Checked;
        }

        private void chkInnerLine_CheckedChanged(object sender, EventArgs e)
        {
            // Once toggled, the column option follows the inner-outline box, both enabled and
            // checked. Turning inner outline off therefore drops columns from EleFilter1.
            chkColumn.Enabled = this.chkInnerLine.Checked;
            chkColumn.Checked = this.chkInnerLine.Checked;
        }
    }
}
