/*
 * A Revit stair-setup form that turns a chosen base and top level into riser counts, riser height,
 * run length and slope, and exposes every entered value through read-only properties for the
 * stair-building code behind IStairsSetup. InitializeData fills the option lists and the level
 * lists, then derives the stair geometry and runs one preview. The derived values flow in a chain:
 * the base level filters the top levels, the levels give the allowed riser counts, the riser count
 * gives tread depths and the first-run count, and tread depth gives span and slope. The checkbox
 * and type handlers switch whole groups of inputs on or off. The properties return null or a
 * default for any group whose checkbox is cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZENTANOR.Stairies.Service;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.Stairies.Forms
{
    public partial class T7DoubleSingleRolateStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        public T7DoubleSingleRolateStairs()
        {
            // The controls exist only after InitializeComponent, so it must run before
            // AutoConfigForm.
            this.InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// Option lists are filled before the first LoadFormData call. The geometry is derived only
        /// after the level lists are loaded. LoadFormData then runs a second time, and Execute
        /// draws the first preview.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            //不缓存 Combo值,缓存会影响参数的计算值
            this.drpTreadDepth.AllowCacheHistoryData = false;
            // The form's own stair style picks the preview image. FillInsertPoint(0) gives the
            // picture box a starting insert point before the user clicks a corner.
            LoadPrevImage(this.txtImagePrev, this.StairsStyle);
            this.txtImagePrev.FillInsertPoint(0);
            // The enum values and the display labels are paired by position, so both arrays must
            // keep the same order and length.
            this.drpStairsTypes.LoadItemsT(
                new StairTypeOptions[] {  StairTypeOptions.板式楼梯, StairTypeOptions.梁式梯段},
                new string[] {  "板式梯", "梁式梯" });
            //梯板
            this.drpSlabThickness.LoadItems(new object[] {0, 80, 100, 120, 140,150,160, 180 });
            // Index 2 of {0, 80, 100, …} selects a slab thickness of 100.
            this.drpSlabThickness.SelectedIndex = 2;
            this.drpSlabUnderFace.LoadItemsT(
                new SlabUnderFaceStyles[] {  SlabUnderFaceStyles.平滑式, SlabUnderFaceStyles.阶梯式 },
                new string[] {  "平滑式", "阶梯式" });

            this.drpTreadThickness.LoadItems(new object[] {20, 30, 40, 50, 60});
            // Index 1 of {20, 30, 40, 50, 60} selects 30. The riser list below uses the same
            // index.
            this.drpTreadThickness.SelectedIndex = 1;
            this.drpRiserThickness.LoadItems(new object[] {20, 30, 40, 50, 60});
            this.drpRiserThickness.SelectedIndex = 1;
            this.drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });

            this.drpStairBeamPosition.LoadItemsT(new StairBeamPositions[] { StairBeamPositions.两侧, 
                StairBeamPositions.中间 , StairBeamPositions.左侧, StairBeamPositions.右侧},
                new string[] { "两侧", "中间", "左侧", "右侧" });
            // The list holds the key "0", which drpBeamTypes_SelectedIndexChanged selects for the
            // 正梁 beam type.
            this.drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });

            
            this.drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            this.drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 selects a landing beam height of 400.
            this.drpLandingBeamHeight.SelectedIndex = 2;
            this.drpLandingTypes.LoadItemsT(new LangdingTypeOptions[] { LangdingTypeOptions.整体平台, LangdingTypeOptions.非整体平台 },
                new string[] { "整体平台", "非整体平台" });

            LoadFormData();

            // Both level lists are filled inside a BeginLoad/EndLoad pair so that LoadLevel works
            // on them as one batch.
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();
            LoadLevel(this.drpTopLevels, this.drpBaseLevels);

            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();

            // The handler is called directly so the top-level list is filtered against the chosen
            // base level whether or not a selection event fired during loading.
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);
            ComputeRiserTreadInfo();
            LoadFormData();

            //执行一次预览
            Execute();
        }

        /// <summary>
        /// The tread and riser thicknesses are editable only while the checkbox is on.
        /// TreadThickness and RiserThickness return null when it is off, whatever the dropdowns
        /// show.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            this.drpRiserThickness.Enabled = this.chkTreadRiser.Checked;
            this.drpTreadThickness.Enabled = this.chkTreadRiser.Checked;
        }

        /// <summary>
        /// These dropdowns follow the slab checkbox. SlabThickness returns null and
        /// SlabUnderFaceStyle returns its default while the slab checkbox is off.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            this.drpSlabThickness.Enabled = this.chkStairSlab.Checked;
            this.drpSlabUnderFace.Enabled = this.chkStairSlab.Checked;
        }

        /// <summary>
        /// All four stair-beam inputs follow one checkbox. Their properties return null or a
        /// default while it is cleared.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpStairBeamWidth.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamHeight.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamPosition.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamToTreadLen.Enabled = this.chkStairBeam.Checked;
        }

        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpLandingBeamWidth.Enabled = this.chkLandingBeam.Checked;
            this.drpLandingBeamHeight.Enabled = this.chkLandingBeam.Checked;
        }

        /// <summary>
        /// The top-level list is rebuilt from every level in the document, sorted by LevelCompare.
        /// A level is kept only if its elevation, rounded to two decimals in API units, is strictly
        /// above the base. For example, a level at 0.004 against a base at 0.001 rounds to 0.00 on
        /// both sides and is dropped. The first remaining level is then selected.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueEntity baseLevel = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (null == baseLevel) return;
            Level baseLev = baseLevel.Tag as Level;
            Document doc = wrapper.Doc;
            List<Level> levels = doc.FilterElements<Level>();
            levels.Sort(new LevelCompare());
            drpTopLevels.BeginLoad();
            drpTopLevels.Items.Clear();
            foreach (Level lv in levels)
            {
                if (Math.Round(lv.Elevation, 2) > Math.Round(baseLev.Elevation, 2))
                {
                    drpTopLevels.Items.Add(lv.CreateKeyValueItem());
                }
            }

            drpTopLevels.EndLoad();
            if (drpTopLevels.Items.Count > 0)
            {
                drpTopLevels.SelectedIndex = 0;
            }
        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }


        /// <summary>
        /// The tread-depth list is rebuilt from the Widths of the selected riser configuration.
        /// With several widths the list stays editable, bounded by the first and last width. With
        /// one width it is disabled and pinned to that value. The first-run riser list then offers
        /// counts 1 to total−1 and selects index (total−1)/2. For a total of 20 this is index 9,
        /// which is 10 risers, leaving 10 for the second run. For a total of 21 it is index 10,
        /// which is 11 risers, leaving 10.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.drpTreadDepth.BeginLoad();
            var riserItem= drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            drpTreadDepth.Items.AddRange(riserItem.Widths.ToList<object>().ToArray());
            var treadDepths = riserItem.Widths;
            if(treadDepths.Length>1)
            {
                drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = treadDepths[0];
                drpTreadDepth.MaxValue = treadDepths[treadDepths.Length - 1];
            }else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = treadDepths[0];
                drpTreadDepth.MaxValue = treadDepths[0];
            }
            
            // Clearing the selection before EndLoad, and choosing index 0 only after it, makes the
            // first item a fresh selection after the reload.
            drpTreadDepth.SelectedIndex = -1;
            this.drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }

            this.drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            for (int i = 1; i < RisersNumberTotal; i++)
            {
                // These items carry only a step count. The empty widths array is never read for
                // this list.
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[0]));
            }

            this.drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
            {
                drpRisersNumber1.SelectedIndex = (RisersNumberTotal - 1) / 2;
            }
        }

        /// <summary>
        /// Any value other than 梁式梯段 falls to the slab branch. The slab stair keeps only the slab,
        /// locks the beam and tread/riser checkboxes off, sets the slab to 100 with a smooth
        /// underside, and offers the beam types 正反梁 or 无. The beam stair turns every group on, sets
        /// the slab to 0 with a stepped underside, and offers 正梁 or 反梁.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (StairTypeOption)
            {
                default:
                case StairTypeOptions.板式楼梯:
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = false;
                    this.chkTreadRiser.Checked = false;
                    this.chkStairBeam.Enabled = false;
                    this.chkTreadRiser.Enabled = false;
                    this.drpSlabThickness.SelectItemBykey("100");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.平滑式.ToString());
                    this.drpBeamTypes.LoadItemsT(new StairBeamOptions[] { StairBeamOptions.正反梁, StairBeamOptions.无 },
                        new string[] { "有平台梁", "无平台梁" });
                    break;
                case StairTypeOptions.梁式梯段:
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = true;
                    this.chkTreadRiser.Checked = true;
                    this.chkStairBeam.Enabled = true;
                    this.chkTreadRiser.Enabled = true;
                    this.drpSlabThickness.SelectItemBykey("0");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.阶梯式.ToString());
                    drpBeamTypes.LoadItemsT(new StairBeamOptions[] { StairBeamOptions.正梁, StairBeamOptions.反梁 },
                        new string[] { "正梁", "反梁" });
                    break;
                    
            }
        }

        /// <summary>
        /// 正反梁 forces the landing beam on and 无 forces it off, and both lock the checkbox. Any
        /// other type leaves the checkbox unchecked but lets the user turn it on.
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            StairBeamOptions sbo = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (sbo)
            {
                case StairBeamOptions.正反梁:
                    this.chkLandingBeam.Checked = true;
                    this.chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.无:
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = false;
                    break;
                default:
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = true;
                    break;
            }
            // For 正梁 the tread-to-beam-bottom distance is reset to 0.
            if (sbo == StairBeamOptions.正梁)
            {
                this.drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// This runs on every text change, so typed tread depths update the span and slope as well
        /// as list picks do.
        /// </summary>
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            ComputeStairsSpanSlope();
        }


        /// <summary>
        /// 计算踏步信息
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            // Riser data is derived only for a valid level pair with a floor height of at least
            // 100.
            if (!ValidateParams())
            {
                return false;
            }
            Level baseLevel = BaseLevel, topLevel = TopLevelR;
            double topLevelSpan = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();

            
            int maxStepNumber;StairsConfigParams.StepWidthConfigItem[] configItems;
            // The configuration lookup uses the floor height in FromAPI units. If it finds no
            // entry, the user is told and the returned configItems are still loaded.
            bool qbTreadEntity = StairsConfigParams.GetFloorTreadConfigs(topLevelSpan, out maxStepNumber, out configItems);
            if (!qbTreadEntity)
            {
                MessageShowBase.Infomation(String.Format("楼层高度 {0} 在标准中没有获取对应的设定", topLevelSpan));
            }
            this.drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
            foreach(var item in configItems)
            {
                drpRisersNumber.Items.Add(item);
            }
            drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            // Selecting the first riser count fires drpRisersNumber_SelectedIndexChanged. That
            // handler fills the tread depths and the first-run count, which RisersNumberTotal and
            // TreadDepth read below.
            if (drpRisersNumber.Items.Count > 0)
            {
                drpRisersNumber.SelectedIndex = 0;
            }

            int riserNumber = RisersNumberTotal;
            // RisersNumberTotal is 0 when no count is selected, which would otherwise divide the
            // height by zero.
            if (riserNumber == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // The riser height is the floor height divided by the riser count and rounded to a
            // whole number. For example, 3000 / 18 = 166.67, which becomes 167.
            double riserHeight = Math.Round(topLevelSpan / riserNumber, 0);
            this.txtRiserHeight.Text = riserHeight.ToString();
            ComputeStairsSpanSlope();
            return true;
        }
        /// <summary>
        /// 计算梯段长度与坡度
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            // This method needs no prior validation: it returns false when there is no riser count
            // or either level is missing.
            int riserNumber = RisersNumberTotal;
            if (riserNumber <= 0)
            {
                return false;
            }
            Level baseLevel = BaseLevel, topLevel = TopLevelR;
            if (baseLevel == null || topLevel == null) return false;
            double topLevelHight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            double riserHeight = Math.Round(topLevelHight / riserNumber, 0);
            // The riser height is written back to the text box before the slope is computed,
            // because RiserHeight reads it from there.
            this.txtRiserHeight.Text = riserHeight.ToString();
            double stairsSpan = 0;
            // StairBeamOption reports 正反梁 for a slab stair with landing beams, and also for 正梁/反梁
            // with the landing-beam checkbox on. In that case the span counts one tread fewer. For
            // 18 risers at 280, the span is 17 × 280 = 4760 instead of 18 × 280 = 5040.
            if (StairBeamOption == StairBeamOptions.正反梁)
            {
                stairsSpan = (riserNumber - 1) * TreadDepth;
            }
            else
            {
                stairsSpan = riserNumber * TreadDepth;
            }
            this.txtStairsSpan.Text = stairsSpan.ToString();
            // The slope is the arctangent of riser over tread in radians, converted by ToAngle and
            // rounded to one decimal. For example, atan(167/280) gives about 30.8. A tread depth
            // of 0 with a positive riser height gives 90.
            double stairsSlope = Math.Atan(RiserHeight / TreadDepth);
            this.txtStairsSlope.Text = Math.Round(stairsSlope.ToAngle(), 1).ToString();
            return true;
        }

        #region IStairsSetup 成员
        /// <summary>
        /// The insert corner is whichever corner the user picked on the preview picture box.
        /// </summary>
        public InsertLocations InsertLocation { get { return this.txtImagePrev.InsertLocation; } }

        public bool ValidateParams()
        {
            Level baseLevel = BaseLevel, topLevel = TopLevelR;
            if (baseLevel == null || topLevel == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // The pair is rejected when IsThanEq holds for the base elevation against the top
            // elevation.
            if (baseLevel.Elevation.IsThanEq(topLevel.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }

            double topLevelSpan = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            // The 100 threshold is in FromAPI units, the same units as topLevelSpan.
            if (topLevelSpan < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        #region 楼梯相关参数
        public StairsStyles StairsStyle
        {
            get
            {
                return WinHelper.GetStairsCreateType(this);
            }
        }
        /// <summary>
        /// Both levels are the Level objects stored in the selected items' tags.
        /// </summary>
        public Level BaseLevel { get { return (drpBaseLevels.GetTagItemT<Level>()); } }
        public Level TopLevelR { get { return (drpTopLevels.GetTagItemT<Level>()); } }
        public double BaseOffset { get { return txtBaseOffset.GetDouble(0); } }
        public double TopOffset { get { return txtBaseOffset.GetDouble(0); } }
        /// <summary>
        /// With no parseable tread depth this is 0, which ComputeStairsSpanSlope then uses in its
        /// span and slope.
        /// </summary>
        public double TreadDepth { get { return ((double?)(drpTreadDepth.GetDouble())) ?? 0; } }
        public double RiserHeight { get { return txtRiserHeight.GetDouble(0); } }
        public int RisersNumberTotal
        {
            get
            {
                // The total comes from the Step of the selected configuration item, or 0 when
                // nothing is selected.
                if (drpRisersNumber.SelectedItem is StairsConfigParams.StepWidthConfigItem item)
                {
                    return item.Step;
                }
                return 0;
            }
        }
        public int RisersNumber1
        {
            get
            {

                if (drpRisersNumber1.SelectedItem is StairsConfigParams.StepWidthConfigItem item)
                {
                    return item.Step;
                }
                return 0;
            }
        }
        /// <summary>
        /// The second run takes all risers the first run does not, so the two always sum to
        /// RisersNumberTotal.
        /// </summary>
        public int RisersNumber2 { get { return RisersNumberTotal - RisersNumber1; } }
        /// <summary>
        /// Only two runs are described, so the third run count is always 0.
        /// </summary>
        public int RisersNumber3 { get { return 0; } }
        public double RunWidth
        {
            get
            {
                return txtRunWidth.GetDouble(1200);
            }
        }
        public double? RunWidthSide { get { return txtRunWidthSide.GetDouble(1200); } }
        public double StairsSpan
        {
            get
            {
                return txtStairsSpan.GetDouble(0);
            }
        }

        public double StairsSlope
        {
            get
            {
                return txtStairsSlope.GetDouble(0);
            }
        }

        public StairTypeOptions StairTypeOption
        {
            get
            {
                var ta = drpStairsTypes.GetTagItem();
                if (ta != null) return (StairTypeOptions)ta;
                return StairTypeOptions.板式楼梯;
            }
        }
        /// <summary>
        /// A tagged 正梁 or 反梁 is reported as 正反梁 when the landing-beam checkbox is on and 无 when it
        /// is off. Other tags are returned as they are. Without a tag, the stair type decides: 正反梁
        /// for a slab stair, 正梁 for a beam stair.
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? op = null;
                var ta = drpBeamTypes.GetTagItem();
                if (ta != null) op = (StairBeamOptions?)ta;
                if (op != null)
                {
                    if (op == StairBeamOptions.正梁 || op == StairBeamOptions.反梁)
                    {
                        if (!chkLandingBeam.Checked) return StairBeamOptions.无;
                        return StairBeamOptions.正反梁;
                    }
                    return op.Value;
                }
                switch (StairTypeOption)
                {
                    default:
                    case StairTypeOptions.板式楼梯:
                        return StairBeamOptions.正反梁;
                    case StairTypeOptions.梁式梯段:
                        return StairBeamOptions.正梁;
                }
            }
        }
        /// <summary>
        /// These return null when their section is switched off, and a fallback such as 30 or 100
        /// when the dropdown text gives no number.
        /// </summary>
        public double? TreadThickness { get { if (!this.chkTreadRiser.Checked) return null; return drpTreadThickness.GetDouble(30); } }
        public double? RiserThickness { get { if (!this.chkTreadRiser.Checked) return null; return drpRiserThickness.GetDouble(30); } }
        public double? SlabThickness { get { if (!this.chkStairSlab.Checked) return null; return drpSlabThickness.GetDouble(100); } }
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!this.chkStairSlab.Checked) return default(SlabUnderFaceStyles);
                var ta = drpSlabUnderFace.GetTagItem();
                if (ta != null) return (SlabUnderFaceStyles)ta;
                return SlabUnderFaceStyles.平滑式;
            }
        }
        public double? StairBeamWidth { get { if (!this.chkStairBeam.Checked) return null; return drpStairBeamWidth.GetDouble(250); } }
        public double? StairBeamHeight { get { if (!this.chkStairBeam.Checked) return null; return drpStairBeamHeight.GetDouble(300); } }
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!this.chkStairBeam.Checked) return default(StairBeamPositions);
                var dv = drpStairBeamPosition.GetTagItem();
                // If no position is tagged, 两侧 is used.
                return (StairBeamPositions?)dv ?? StairBeamPositions.两侧;
            }
        }
        public double? StairBeamToTreadLen { get { if (!this.chkStairBeam.Checked) return null; return drpStairBeamToTreadLen.GetDouble(0); } }

        public double? LandingBeamWidth { get { if (!this.chkLandingBeam.Checked) return null; return drpLandingBeamWidth.GetDouble(250); } }
        public double? LandingBeamHeight { get { if (!this.chkLandingBeam.Checked) return null; return drpLandingBeamHeight.GetDouble(300); } }
        /// <summary>
        /// These values fall back to 300 and 1200 when their text boxes hold no value.
        /// </summary>
        public double? RunParallelOffset { get { return txtRunParallelOffset.Value ?? 300; } }
        public bool EqualizeRuns { get { return true; } }
        public double? LandingWidth { get { return null; } }
        public double? LandingLength1 { get { return txtLandingLength.Value ?? 1200; } }
        public double? LandingLength2 { get { return null; } }
        public LangdingTypeOptions LangdingTypeOption { get { return (LangdingTypeOptions)drpLandingTypes.GetTagItem(); } }

        /// <summary>
        /// Both checkboxes on gives 两侧. One on gives that side, and neither gives 无.
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                    return HandRailOptions.两侧;
                if (chkRailingLeft.Checked)
                    return HandRailOptions.左侧;
                else if (chkRailingRight.Checked)
                    return HandRailOptions.右侧;
                else
                    return HandRailOptions.无;
            }
        }

        #endregion

        /// <summary>
        /// Each read returns a new, empty parameter set.
        /// </summary>
        public NamedParamSet Parameters { get { return new NamedParamSet(); } }

        #endregion

        /// <summary>
        /// A preview or creation goes entirely through the base class's ExecuteCommandNew, which
        /// reads the properties above.
        /// </summary>
        public void Execute()
        {
            ExecuteCommandNew();
        }
    }
}
