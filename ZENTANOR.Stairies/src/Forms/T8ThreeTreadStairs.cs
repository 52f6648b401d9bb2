/*
 * Gathers the parameters for a three-run stair and keeps the dependent fields in step as the user
 * edits them. Choosing a base level refills the top levels, which are only those higher than the
 * base. A top-level change calls ComputeRiserTreadInfo. It derives the floor height, loads the
 * allowed total riser counts and computes riser height, span and slope. Picking a total refills
 * the tread depths and the run-one counts, and picking run one refills the run-two counts; run
 * three gets whatever is left. The interface properties read the controls, returning null or a
 * fallback when a section's checkbox is cleared or nothing is chosen, and Execute hands everything
 * to ExecuteCommandNew.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;

using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.Stairies.Forms
{
    public partial class T8ThreeTreadStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        public T8ThreeTreadStairs()
        {
            // Controls must exist before the base class configures the form, so the designer setup
            // runs first.
            InitializeComponent();
            base.AutoConfigForm();
        }

        #region 对话框初始化
        /// <summary>
        /// Fills every option list and picks its default selection, then loads the levels and
        /// computes the riser and tread values. It finishes by calling Execute, so building the
        /// form already starts the creation command.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            //关闭默认的创建数据缓存
            this.drpTreadDepth.AllowCacheHistoryData = false;
            //预览图片统一处理

            LoadPrevImage(this.txtImagePrev, this.StairsStyle);
            // The preview box lets the user pick the insert point from the preview image;
            // FillInsertPoint is given the first position as its starting point.
            this.txtImagePrev.FillInsertPoint(0);
            //楼梯类别
            this.drpStairsTypes.LoadItemsT<StairTypeOptions, String>(new StairTypeOptions[] { StairTypeOptions.TwoTreadStairBoard, StairTypeOptions.TwoTreadStairBeams }, new string[] { "板式梯", "梁式梯" });
            //梯板厚度
            this.drpSlabThickness.LoadItems(0, 80, 100, 120, 140, 150, 160, 180);
            // Index 2 of the list 0, 80, 100, … selects 100 as the default slab thickness.
            this.drpSlabThickness.SelectedIndex = 2;
            //梯板下侧
            this.drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, String>(new SlabUnderFaceStyles[] { SlabUnderFaceStyles.Flat, SlabUnderFaceStyles.Stepped }, new string[] { "平滑式", "阶梯式" });
            //踏步厚度
            this.drpTreadThickness.LoadItems(20, 30, 40, 50, 60);
            // Index 1 of 20, 30, 40, 50, 60 selects 30; the riser thickness below uses the same
            // list and index.
            this.drpTreadThickness.SelectedIndex = 1;
            //踢步厚度
            this.drpRiserThickness.LoadItems(20, 30, 40, 50, 60);
            this.drpRiserThickness.SelectedIndex = 1;
            //梯梁宽度
            this.drpStairBeamWidth.LoadItems(100, 250, 280, 300, 350, 400);
            //梯梁高度
            this.drpStairBeamHeight.LoadItems(300, 350, 400, 450, 500);
            //梯梁位置
            this.drpStairBeamHeight.LoadItems(300, 350, 400, 450, 500);
            // The four beam positions are listed in the order Both, Center, Outside, Inside. The
            // captions come from the parallel string array, so both arrays must keep the same
            // order.
            this.drpStairBeamPosition.LoadItemsT<StairBeamPositions, String>(new StairBeamPositions[] { StairBeamPositions.Both, StairBeamPositions.Center, StairBeamPositions.Outside, StairBeamPositions.Inside }, new string[] { "两侧", "中间", "左侧", "右侧" });
            //梯梁距梯板长
            this.drpStairBeamToTreadLen.LoadItems(0, 100, 120, 140, 150, 180, 200);
            //平台梁宽度
            this.drpLandingBeamWidth.LoadItems(250, 280, 300, 350, 400);
            //平台梁高度
            this.drpLandingBeamHeight.LoadItems(300, 350, 400, 450, 500);
            // Index 2 of 300, 350, 400, 450, 500 selects 400 as the landing beam height.
            this.drpLandingBeamHeight.SelectedIndex = 2;

            //平台类型
            this.drpLandingTypes.LoadItemsT<LangdingTypeOptions, String>(new LangdingTypeOptions[] { LangdingTypeOptions.Integral, LangdingTypeOptions.NonIntegral }, new string[] { "整体平台", "非整体平台" });

            base.LoadFormData();

            //标高
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();

            // Both level lists are loaded between BeginLoad and EndLoad, so the combined update is
            // framed as one load per combo box.
            base.LoadLevel(this.drpTopLevels, this.drpBaseLevels);

            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();

            // The handler is called directly so the top-level list is rebuilt from the selected
            // base level even if no selection event fired while loading.
            drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);

            // Runs after the levels are in place, because it needs both levels to derive the floor
            // height.
            ComputeRiserTreadInfo();

            base.LoadFormData();
            Execute();
        }
        #endregion

        #region
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            // Tread and riser thickness are edited together. Both are enabled only while the
            // tread/riser box is checked, and TreadThickness and RiserThickness return null while
            // it is cleared.
            this.drpRiserThickness.Enabled = this.drpTreadThickness.Enabled = this.chkTreadRiser.Checked;
        }

        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            // The slab thickness and underside style follow the slab checkbox; SlabThickness
            // returns null and SlabUnderFaceStyle returns None while it is cleared.
            this.drpSlabThickness.Enabled = this.drpSlabUnderFace.Enabled = this.chkStairSlab.Checked;
        }

        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            // All four stair-beam inputs share the stair-beam checkbox, and their properties
            // return null or None while it is unchecked.
            this.drpStairBeamWidth.Enabled = this.drpStairBeamHeight.Enabled = this.drpStairBeamPosition.Enabled = this.drpStairBeamToTreadLen.Enabled = this.chkStairBeam.Checked;

        }

        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            // The landing-beam checkbox can also be set and locked by
            // drpBeamTypes_SelectedIndexChanged, so these inputs may change state without the user
            // touching the box.
            this.drpLandingBeamWidth.Enabled = this.drpLandingBeamHeight.Enabled = this.chkLandingBeam.Checked;
        }

        /// <summary>
        /// Rebuilds the top-level list from the document's levels, sorted with LevelCompare and
        /// keeping only levels strictly above the selected base level.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {//加载对应的标高
            var item = this.drpBaseLevels.SelectedItem as KeyValueEntity;
            // Nothing is selected yet, for example while the list is still loading, so the top
            // levels stay as they are.
            if (item == null) { return; }
            Level lvl = item.Tag as Level;
            List<Level> list = wrapper.Doc.FilterElements<Level>();
            list.Sort(new LevelCompare());
            this.drpTopLevels.BeginLoad();
            this.drpTopLevels.Items.Clear();
            foreach (Level ele in list)
            {
                // Elevations are rounded to two decimals before comparing, so a level whose
                // elevation differs from the base only by a tiny fraction is not offered as a top
                // level.
                if (Math.Round(ele.Elevation, 2) > Math.Round(lvl.Elevation, 2))
                {
                    this.drpTopLevels.Items.Add(ele.CreateKeyValueItem());
                }
            }
            this.drpTopLevels.EndLoad();
            if (this.drpTopLevels.Items.Count > 0)
            {
                // Selecting the first, lowest remaining level is what moves the chain on to
                // drpTopLevels_SelectedIndexChanged and the riser computation.
                this.drpTopLevels.SelectedIndex = 0;
            }

        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {//计算踏板踢面数信息
            ComputeRiserTreadInfo();
        }
        /// <summary>
        /// Reacts to a new total riser count. It reloads the tread depths allowed for that count,
        /// then offers run-one riser counts.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            //踏步宽
            this.drpTreadDepth.BeginLoad();
            var item = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            this.drpTreadDepth.Items.Clear();
            // The widths stored with the chosen riser count become the tread-depth choices.
            this.drpTreadDepth.Items.AddRange(item.Widths.ToList<Object>().ToArray());
            var arryWidths = item.Widths;
            // With several widths the depth stays editable, bounded by the first and last entries.
            // The bounds assume the widths are listed in ascending order.
            if (arryWidths.Length > 1)
            {
                this.drpTreadDepth.Enabled = true;
                this.drpTreadDepth.MinValue = arryWidths[0];
                this.drpTreadDepth.MaxValue = arryWidths[arryWidths.Length - 1];

            }
            else
            {
                // With a single width the depth is locked and both bounds equal that width.
                this.drpTreadDepth.Enabled = false;
                this.drpTreadDepth.MinValue = arryWidths[0];
                this.drpTreadDepth.MaxValue = arryWidths[0];
            }
            // The index is cleared before EndLoad and set to 0 afterwards, so the first depth is
            // selected after loading ends; through TextChanged that recomputes span and slope.
            this.drpTreadDepth.SelectedIndex = -1;
            this.drpTreadDepth.EndLoad();
            if (this.drpTreadDepth.Items.Count > 0)
            {
                this.drpTreadDepth.SelectedIndex = 0;
            }
            //计算踏步数量1
            drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            // Run one may take from 2 up to total minus 4 risers, leaving at least 2 for each
            // later run. With a total of 20 the list is 2..16.
            var stepTotal = RisersNumberTotal - 4;
            for (int i = 2; i <= stepTotal; i++)
            {
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[] { }));
            }
            drpRisersNumber1.EndLoad();
            if (this.drpRisersNumber1.Items.Count > 0)
            {
                // The largest run-one count is chosen by default; with a total of 20 that is 16,
                // which leaves 4 for runs two and three.
                this.drpRisersNumber1.SelectedIndex = this.drpRisersNumber1.Items.Count - 1;
            }

        }
        private void drpRisersNumber1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Run two may take from 2 up to total − run one − 2, leaving at least 2 for run three.
            // With 20 and 16, t = 2, so the only choice is 2 and run three gets 20 − 16 − 2 = 2.
            int t = RisersNumberTotal - RisersNumber1 - 2;
            //二跑踏步数量
            drpRisersNumber2.BeginLoad();
            drpRisersNumber2.Items.Clear();
            for (int i = 2; i <= t; i++)
            {
                drpRisersNumber2.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[] { }));
            }
            drpRisersNumber2.EndLoad();
            if (this.drpRisersNumber2.Items.Count > 0)
            {
                this.drpRisersNumber2.SelectedIndex = this.drpRisersNumber2.Items.Count - 1;
            }

        }
        /// <summary>
        /// Switching the stair type resets the slab, beam and tread/riser switches and reloads the
        /// beam-type list with options for that type.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var option = StairTypeOption;
            switch (option)
            {
                case StairTypeOptions.TwoTreadStairBeams:
                    // A beam stair turns on slab, stair beam and tread/riser together. Setting
                    // Checked fires the CheckedChanged handlers, which re-enable the matching
                    // inputs.
                    chkStairSlab.Checked = chkStairBeam.Checked = chkTreadRiser.Checked = true;
                    chkStairBeam.Enabled = chkTreadRiser.Enabled = true;
                    // Key "0" selects the zero slab thickness from the list, together with a
                    // stepped underside.
                    drpSlabThickness.SelectItemBykey("0");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Stepped.ToString());
                    // Beam stairs offer only the two C5 options. StairBeamOption later turns these
                    // into LandingBeamAndStepBeam or NoBeam, depending on the landing-beam
                    // checkbox.
                    drpBeamTypes.LoadItemsT<StairBeamOptions, String>(new StairBeamOptions[] { StairBeamOptions.C5LandingBeamAndStepBeam, StairBeamOptions.C5StepLayoutBeam }, new string[] { "正梁", "反梁" });
                    break;

                default:

                    // Any other type, including the slab-stair default, keeps only the slab, a 100
                    // slab and a flat underside, and disables stair beams and tread/riser plates.
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = false;
                    this.chkTreadRiser.Checked = false;
                    this.chkStairBeam.Enabled = false;
                    this.chkTreadRiser.Enabled = false;
                    drpSlabThickness.SelectItemBykey("100");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Flat.ToString());
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, String>(new StairBeamOptions[] { StairBeamOptions.LandingBeamAndStepBeam, StairBeamOptions.NoBeam }, new string[] { "有平台梁", "无平台梁" });
                    break;
            }
        }

        /// <summary>
        /// Keeps the landing-beam checkbox consistent with the chosen beam type.
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var option = (StairBeamOptions)this.drpBeamTypes.GetTagItem();
            switch (option)
            {
                // This option always has a landing beam, so the box is forced on and locked.
                case StairBeamOptions.LandingBeamAndStepBeam:
                    this.chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                // This option never has a landing beam, so the box is forced off and locked.
                case StairBeamOptions.NoBeam:
                    this.chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                // The C5 beam-stair options clear the box but leave it editable, so the user
                // decides whether a landing beam is created.
                default:
                    this.chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            if (option == StairBeamOptions.C5LandingBeamAndStepBeam)
            {
                // For this option the tread-to-beam distance is reset to 0 by key.
                this.drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// TextChanged, not SelectedIndexChanged, is handled because the tread-depth box is
        /// editable. A typed depth must recompute too, not just a picked one.
        /// </summary>
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {//计算梯段长度和梯段坡度
            ComputeStairsSpanSlope();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Returns false when level validation fails or no riser count can be selected. Otherwise
        /// it fills the riser list, shows the riser height and refreshes span and slope.
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            if (!ValidateParams()) { return false; }
            //底部标高与顶部
            var baseLvl = this.BaseLevel;
            var topLvl = this.TopLevelR;
            //层高
            var floorHeight = topLvl.Elevation.FromAPI() - baseLvl.Elevation.FromAPI();

            int indx;
            StairsConfigParams.StepWidthConfigItem[] items;
            // Looks up the standard riser configurations for this floor height. When none match,
            // the user is told, and whatever items the lookup returned are still loaded below.
            bool i = StairsConfigParams.GetFloorTreadConfigs(floorHeight, out indx, out items);
            if (i == false)
            {
                MessageShowBase.Infomation(string.Format("楼层高度 {0} 在标准中没有获取对应的设定", floorHeight));
            }
            //加载项

            this.drpRisersNumber.BeginLoad();
            this.drpRisersNumber.Items.Clear();
            foreach (var ii in items)
            {
                this.drpRisersNumber.Items.Add(ii);
            }
            this.drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            if (this.drpRisersNumber.Items.Count > 0)
            {
                // Selecting the first total fires drpRisersNumber_SelectedIndexChanged, which
                // fills tread depths and the run-one and run-two counts before the total is read
                // below.
                this.drpRisersNumber.SelectedIndex = 0;
            }
            //踏步数
            var total = RisersNumberTotal;
            // A total of zero means no item is selected, which would make the riser height below a
            // division by zero.
            if (total == 0)
            {//没数据
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            //踢面高
            var riserHeight = Math.Round(floorHeight / total, 0);
            this.txtRiserHeight.Text = riserHeight.ToString();

            this.ComputeStairsSpanSlope();

            return true;

        }
        /// <summary>
        /// Shared by the riser computation and tread-depth edits. It writes riser height, span and
        /// slope into their read-only boxes and returns false when the total or either level is
        /// missing.
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            //踏步数
            var total = RisersNumberTotal;
            if (total <= 0) { return false; }
            //底部标高与顶部
            var baseLvl = this.BaseLevel;
            var topLvl = this.TopLevelR;
            if (baseLvl == null || topLvl == null) { return false; }
            //层高
            var floorHeight = topLvl.Elevation.FromAPI() - baseLvl.Elevation.FromAPI();
            //踢面高
            var riserHeight = (Math.Round(floorHeight / total, 0));
            txtRiserHeight.Text = riserHeight.ToString();
            //梯段长度=（踏步数-1）*踏步深
            double spanLen = 0;
            //踏步深
            if (this.StairBeamOption == StairBeamOptions.LandingBeamAndStepBeam)
            {
                spanLen = (total - 1) * this.TreadDepth;
            }
            else
            {
                spanLen = total * this.TreadDepth;
            }
            txtStairsSpan.Text = spanLen.ToString();
            // The slope comes from the riser height just written, read back through RiserHeight,
            // over the tread depth; 150 over 260 is one example. A depth of 0 makes the ratio
            // infinite, so Atan returns π/2.
            var angle = Math.Atan(RiserHeight / TreadDepth);
            // The angle is converted with ToAngle and shown with one decimal.
            txtStairsSlope.Text = Math.Round(angle.ToAngle(), 1).ToString();

            return true;
        }
        #endregion

        /// <summary>
        /// The insert corner is whatever the user picked on the preview image.
        /// </summary>
        public InsertLocations InsertLocation { get { return this.txtImagePrev.InsertLocation; } }

        #region 接口实现
        /// <summary>
        /// Checks only the levels: both must be chosen and the base must lie below the top. The
        /// floor height, converted with FromAPI, must be at least 100, otherwise the method returns
        /// false.
        /// </summary>
        public bool ValidateParams()
        {
            //验证参数数据是否合法
            #region 验证标高
            //底部标高
            var baseLvl = this.BaseLevel;
            var topLvl = this.TopLevelR;
            if (baseLvl == null || topLvl == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // Equal elevations are rejected as well as inverted ones.
            if (baseLvl.Elevation.IsThanEq(topLvl.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }
            //层高
            var floorHeight = topLvl.Elevation.FromAPI() - baseLvl.Elevation.FromAPI();
            if (floorHeight < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }

            #endregion

            return true;
        }
        //创建过程中需要知道的窗口
        public System.Windows.Forms.Form OwnerForm { get { return this; } }
        public StairsStyles StairsStyle
        {
            get
            {
                // The creation style comes from the base-class helper GetStairsCreateType.
                return this.GetStairsCreateType();
            }
        }
        public Level BaseLevel { get { return this.drpBaseLevels.GetTagItemT<Level>(); } }
        public Level TopLevelR { get { return this.drpTopLevels.GetTagItemT<Level>(); } }
        /// <summary>
        /// An empty offset box reads as 0.
        /// </summary>
        public double BaseOffset { get { return this.txtBaseOffset.GetDouble(0); } }
        /// <summary>
        /// Reads txtBaseOffset, the same box as BaseOffset, so TopOffset always equals BaseOffset.
        /// </summary>
        public double TopOffset { get { return this.txtBaseOffset.GetDouble(0); } }
        public double TreadDepth
        {
            get
            {
                var value = this.drpTreadDepth.GetDouble();
                // An empty or non-numeric depth is reported as 0 rather than null.
                if (value == null) { return 0; }
                return (double)value;
            }
        }
        public double RiserHeight
        {
            get
            {
                return this.txtRiserHeight.GetDouble(0);
            }
        }

        /// <summary>
        /// 踏步数
        /// </summary>
        public int RisersNumberTotal
        {
            get
            {
                var item = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item == null) { return 0; }
                // The total riser count is carried by the selected configuration item, not parsed
                // from the text.
                return item.Step;
            }
        }
        /// <summary>
        /// 一跑踢面数
        /// </summary>
        public int RisersNumber1
        {
            get
            {
                var item = this.drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item == null) { return 0; }
                // Each run-one entry is a StepWidthConfigItem with an empty width list, so only
                // its Step is meaningful.
                return item.Step;
            }
        }
        /// <summary>
        /// 二跑踢面数
        /// </summary>
        public int RisersNumber2
        {
            get
            {
                var item = this.drpRisersNumber2.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item == null) { return 0; }
                return item.Step;
            }
        }
        /// <summary>
        /// 三跑踢面数
        /// </summary>
        public int RisersNumber3
        {
            get
            {
                // Run three is not chosen directly. It is the remainder, so with 20, 16 and 2 it
                // is 2; it drops to 0 or below if run one or run two is missing.
                return this.RisersNumberTotal - this.RisersNumber1 - this.RisersNumber2;
            }
        }
        public double RunWidth
        {
            get
            {
                // An empty width box falls back to 1200.
                return this.txtRunWidth.GetDouble(1200);
            }
        }
        /// <summary>
        /// A side width is not used for this stair, so it is always null.
        /// </summary>
        public double? RunWidthSide { get { return null; } }
        /// <summary>
        /// 梯段长度
        /// </summary>
        public double StairsSpan
        {
            get
            {
                return this.txtStairsSpan.GetDouble(0);
            }
        }
        /// <summary>
        /// 梯段坡度
        /// </summary>
        public double StairsSlope
        {
            get
            {
                return this.txtStairsSlope.GetDouble(0);

            }
        }
        /// <summary>
        /// 楼梯类型
        /// </summary>
        public StairTypeOptions StairTypeOption
        {
            get
            {
                var item = this.drpStairsTypes.GetTagItem();
                if (item != null)
                { return (StairTypeOptions)item; }
                // With no item selected the slab-stair option is assumed.
                return StairTypeOptions.TwoTreadStairBoard;
            }

        }
        /// <summary>
        /// 梁式梯类型
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            // Translates the beam-type choice into the option used for creation and for the span
            // formula.
            get
            {
                StairBeamOptions? _options = null;
                var item = this.drpBeamTypes.GetTagItem();
                if (item != null) { _options = (StairBeamOptions)item; }

                if (_options != null)
                {
                    // The two C5 beam-stair options are never returned as they are. They become
                    // LandingBeamAndStepBeam when the landing-beam box is checked and NoBeam when
                    // it is not.
                    if (_options == StairBeamOptions.C5LandingBeamAndStepBeam || _options == StairBeamOptions.C5StepLayoutBeam)
                    {
                        if (chkLandingBeam.Checked == false)
                        {
                            return StairBeamOptions.NoBeam;
                        }
                        return StairBeamOptions.LandingBeamAndStepBeam;
                    }
                    return (StairBeamOptions)_options;
                }
                else
                {

                    // When no beam type is selected, the fallback depends on the stair type:
                    // C5LandingBeamAndStepBeam for beam stairs and LandingBeamAndStepBeam for
                    // anything else.
                    switch (this.StairTypeOption)
                    {
                        case StairTypeOptions.TwoTreadStairBeams:
                            return StairBeamOptions.C5LandingBeamAndStepBeam;
                        default:
                            return StairBeamOptions.LandingBeamAndStepBeam;
                    }
                }
            }
        }
        /// <summary>
        /// 踏板厚度
        /// </summary>
        public double? TreadThickness
        {
            get
            {
                // Null tells the creation step that no tread plates are wanted. The fallback of 30
                // applies only when the box is checked but the value is unreadable.
                if (chkTreadRiser.Checked == false)
                {
                    return null;
                }
                return this.drpTreadThickness.GetDouble(30);
            }
        }
        /// <summary>
        /// 踢面板厚度
        /// </summary>
        public double? RiserThickness
        {
            get
            {
                if (chkTreadRiser.Checked == false)
                {
                    return null;
                }
                return this.drpRiserThickness.GetDouble(30);
            }
        }
        /// <summary>
        /// 梯板厚度
        /// </summary>
        public double? SlabThickness
        {
            get
            {
                // With the slab switched off the thickness is null; otherwise an unreadable value
                // falls back to 100.
                if (chkStairSlab.Checked == false)
                {
                    return null;
                }
                return this.drpSlabThickness.GetDouble(100);
            }
        }
        /// <summary>
        /// 梯板下侧样式
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (chkStairSlab.Checked == false)
                {
                    // None is returned for a disabled slab even if an underside style is still
                    // selected.
                    return SlabUnderFaceStyles.None;
                }
                var item = this.drpSlabUnderFace.GetTagItem();
                if (item != null) { return (SlabUnderFaceStyles)item; }
                return SlabUnderFaceStyles.Flat;
            }
        }
        /// <summary>
        /// 梯梁宽度
        /// </summary>
        public double? StairBeamWidth
        {
            get
            {
                // Every stair-beam property checks the same box, so all four turn off together.
                // Unreadable values fall back to 250 for width, 300 for height and 0 for the tread
                // distance.
                if (chkStairBeam.Checked == false)
                {
                    return null;
                }
                return this.drpStairBeamWidth.GetDouble(250);
            }
        }
        /// <summary>
        /// 梯梁高度
        /// </summary>
        public double? StairBeamHeight
        {
            get
            {
                if (chkStairBeam.Checked == false)
                {
                    return null;
                }
                return this.drpStairBeamHeight.GetDouble(300);
            }
        }
        /// <summary>
        /// 梯梁位置
        /// </summary>
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (chkStairBeam.Checked == false)
                {
                    return StairBeamPositions.None;
                }
                var item = this.drpStairBeamPosition.GetTagItem();
                if (item != null) { return (StairBeamPositions)item; }
                return StairBeamPositions.Both;
            }
        }
        /// <summary>
        /// 踏步距梁底
        /// </summary>
        public double? StairBeamToTreadLen
        {
            get
            {
                if (chkStairBeam.Checked == false)
                {
                    return null;
                }
                return this.drpStairBeamToTreadLen.GetDouble(0);
            }
        }
        /// <summary>
        /// 平台梁宽度
        /// </summary>
        public double? LandingBeamWidth
        {
            get
            {
                // Null when the landing-beam box is cleared, which
                // drpBeamTypes_SelectedIndexChanged can force. An unreadable width falls back to
                // 250, and the height below falls back to 300.
                if (chkLandingBeam.Checked == false)
                {
                    return null;
                }
                return this.drpLandingBeamWidth.GetDouble(250);
            }
        }
        /// <summary>
        /// 平台梁高度
        /// </summary>
        public double? LandingBeamHeight
        {
            get
            {
                if (chkLandingBeam.Checked == false)
                {
                    return null;

                }
                return this.drpLandingBeamHeight.GetDouble(300);

            }
        }
        /// <summary>
        /// Run offset and a single landing width do not apply to this form, and runs are always
        /// equalized.
        /// </summary>
        public double? RunParallelOffset { get { return null; } }
        public bool EqualizeRuns { get { return true; } }
        public double? LandingWidth { get { return null; } }
        public double? LandingLength1
        {
            get
            {
                var item = this.txtLandingLength1.Value;
                // An empty landing width box falls back to 1200, the same as the designer default;
                // LandingLength2 below does the same.
                if (item != null) { return this.txtLandingLength1.Value; }
                return 1200;
            }
        }
        public double? LandingLength2
        {
            get
            {
                var item = this.txtLandingLength2.Value;
                if (item != null) { return this.txtLandingLength2.Value; }
                return 1200;
            }
        }

        /// <summary>
        /// 平台类型
        /// </summary>
        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // Casts the selected item's tag directly.
                return (LangdingTypeOptions)this.drpLandingTypes.GetTagItem();
            }
        }

        /// <summary>
        /// 栏杆与扶手位置
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes checked gives Both, one gives that side, and neither gives None.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                {
                    return HandRailOptions.Both;
                }
                else if (chkRailingLeft.Checked)
                {
                    return HandRailOptions.Left;
                }
                else if (chkRailingRight.Checked)
                {
                    return HandRailOptions.Right;

                }
                else { return HandRailOptions.None; }
            }
        }
        /// <summary>
        /// A new, empty parameter set is returned on each call.
        /// </summary>
        public NamedParamSet Parameters { get { return new NamedParamSet(); } }

        public void Execute()
        {
            // Creation is delegated to the shared ExecuteCommandNew, which also runs at the end of
            // InitializeData.
            this.ExecuteCommandNew();
        }
        #endregion
    }
}
