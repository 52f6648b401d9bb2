/*
 * Collects the settings for a stair with one run split into two parallel runs and derives the step
 * geometry from the chosen floor levels. Setup loads fixed option lists, fills the level combos
 * and triggers a chain of recalculation. Picking a base level rebuilds the top levels. Choosing a
 * top level recomputes the riser options. Choosing a riser count refills the tread depths and the
 * first-run split, and editing the tread depth updates run length and slope. The controls are the
 * only shared state. The IStairsConfig getters read them back, with null, fallback or derived
 * values when a box is unchecked or empty, for ExecuteCommandNew to build the stair.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
#endregion

namespace ZENTANOR.Stairies.Forms
{
    public partial class T5DoubleSpliteParallelStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        #region 窗体构造

        /// <summary>
        /// InitializeComponent must create the controls before AutoConfigForm positions the window
        /// for the current screen.
        /// </summary>
        public T5DoubleSpliteParallelStairs()
        {
            InitializeComponent(); //窗体初始化

            //根据当前屏幕的像素情况，调整窗口的位置
            this.AutoConfigForm();
        }

        #endregion
        /// <summary>
        /// The order matters: option lists are filled before the levels, and the levels before the
        /// riser computation, because each later step reads selections made by the earlier one. The
        /// preview runs last, once every value is in place.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // Tread depth items are rebuilt whenever the riser count changes, so cached history
            // values are switched off for this combo.
            drpTreadDepth.AllowCacheHistoryData = false;
            // Shows the preview picture for this stair style; InsertLocation later reads the
            // picked corner from the same picture box.
            this.LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint(0);

            //默认加载的值
            this.drpStairsTypes.LoadItemsT<StairTypeOptions, string>(
                new[] { StairTypeOptions.Slab, StairTypeOptions.Beam }, new[] { "板式梯", "梁式梯" });
            // The slab thickness list starts with 0 so beam stairs can select key "0".
            this.drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 of the slab list {0, 80, 100, …} is 100, the same value the beam-less stair
            // type selects and that SlabThickness falls back to.
            this.drpSlabThickness.SelectedIndex = 2;
            this.drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(
                new[] { SlabUnderFaceStyles.Smooth, SlabUnderFaceStyles.Step }, new[] { "平滑式", "阶梯式" });
            //梯梁上对应踏条厚
            this.drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 of {20, 30, 40, 50, 60} is 30, matching the fallback in TreadThickness.
            this.drpTreadThickness.SelectedIndex = 1;
            //梯梁上对应踢面板厚
            this.drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 again gives 30, matching the fallback in RiserThickness.
            this.drpRiserThickness.SelectedIndex = 1;
            //梯梁宽度
            this.drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            //默认300
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // StairBeamPosition casts the tag of these items and returns Both when none is
            // selected.
            this.drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(
               new[] { StairBeamPositions.Both, StairBeamPositions.Center, StairBeamPositions.Left, StairBeamPositions.Right }, new[] { "两侧", "中间", "左侧", "右侧" });
            //踏步距梁底部
            this.drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120 ,140, 150, 180, 200 });
            //平台梁
            this.drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            this.drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 of {300, 350, 400, 450, 500} preselects 400 for the landing beam height.
            this.drpLandingBeamHeight.SelectedIndex = 2;
            // LangdingTypeOption casts the tag of the selected item from this list.
            this.drpLandingTypes.LoadItemsT<LangdingTypeOptions, string>(
               new[] { LangdingTypeOptions.Internal, LangdingTypeOptions.External }, new[] { "整体平台", "非整体平台" });

            LoadFormData();

            //加载标高
            drpTopLevels.BeginLoad();
            // Both level combos are bracketed in BeginLoad/EndLoad while LoadLevel fills them.
            drpBaseLevels.BeginLoad();
            this.LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();
            // Called directly so the top-level list is filtered to levels above whichever base
            // level LoadLevel left selected.
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);
            // Fills the riser combo from the floor height, which in turn fills tread depth and the
            // first-run split.
            ComputeRiserTreadInfo();
            LoadFormData();//默认值加载

            // Builds the initial preview from the defaults just set.
            Execute(); //做楼梯预览
        }

        #region 界面事件处理

        /// <summary>
        /// Only the enabled state changes here; TreadThickness and RiserThickness already return
        /// null while this box is unchecked.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }

        /// <summary>
        /// SlabThickness and SlabUnderFaceStyle also ignore these combos while the box is
        /// unchecked.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

        /// <summary>
        /// All four stair-beam combos follow one checkbox, and their getters return null or None
        /// while it is unchecked.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }

        /// <summary>
        /// LandingBeamWidth and LandingBeamHeight return null while this box is unchecked.
        /// </summary>
        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }

        /// <summary>
        /// Rebuilds the top-level list so it holds only levels strictly above the chosen base
        /// level, then selects the first remaining one.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected, the top-level list is left unchanged.
            var item = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (item != null)
            {
                var level = item.Tag as Level;
                var levels = wrapper.Doc.FilterElements<Level>().ToList();
                levels.Sort(new LevelCompare());
                drpTopLevels.BeginLoad();
                drpTopLevels.Items.Clear();
                foreach (var lvl in levels)
                {
                    // Elevations are rounded to two decimals before comparing. Levels at 10.001
                    // and 10.004 both round to 10.0, so the second is not treated as above the
                    // first.
                    if (Math.Round(lvl.Elevation, 2) > Math.Round(level.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(lvl.CreateKeyValueItem());
                    }
                }
                drpTopLevels.EndLoad();
                // If no level lies above the base, the top list stays empty and nothing is
                // selected.
                if (drpTopLevels.Items.Count > 0)
                    drpTopLevels.SelectedIndex = 0;
            }
        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new top level changes the floor height, so the riser options are rebuilt.
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// Refills the tread depth list from the widths of the selected riser option and rebuilds
        /// the choices for the first run's riser count.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();
            var wd = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            drpTreadDepth.Items.AddRange(wd.Widths.ToList<object>().ToArray());

            var widths = wd.Widths;
            // With several widths, the combo stays editable, bounded by the first and last
            // entries; for example {260, 280} gives min 260 and max 280. A single width locks the
            // combo to that value.
            if (widths.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = widths[0];
                drpTreadDepth.MaxValue = widths[widths.Length - 1];
            }
            else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = widths[0];
                drpTreadDepth.MaxValue = widths[0];
            }
            // Cleared before reloading and then set to the first width, so the text normally
            // changes and drpTreadDepth_TextChanged recomputes span and slope.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
                drpTreadDepth.SelectedIndex = 0;

            //加载第二梯踏步数量
            drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            // Offers every split from 1 to total−1 risers, so both runs keep at least one riser.
            // The empty width arrays are never read; only Step is used.
            for (int i = 1; i < RisersNumberTotal; i++)
            {
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[] { }));
            }
            drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
                drpRisersNumber1.SelectedIndex = (RisersNumberTotal-1) / 2;
           
        }

        /// <summary>
        /// Applies presets for the chosen stair type. Beam stairs turn on slab, stair beam and
        /// tread/riser, set slab thickness to "0" with a stepped underside, and offer the
        /// InBeam/OutBeam beam types. Any other type forces slab only at 100 with a smooth
        /// underside, locks the beam and tread boxes, and offers the Normal/Without beam types.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (StairTypeOption)
            {
                case StairTypeOptions.Beam:
                    chkStairSlab.Checked = true;
                    chkStairBeam.Checked = true;
                    chkTreadRiser.Checked = true;
                    chkStairBeam.Enabled = true;
                    chkTreadRiser.Enabled = true;
                    drpSlabThickness.SelectItemBykey("0");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Step.ToString());
                    // Reloading the beam-type list changes which options
                    // drpBeamTypes_SelectedIndexChanged maps to the landing-beam checkbox.
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, string>(
                new[] { StairBeamOptions.InBeam, StairBeamOptions.OutBeam }, new[] { "正梁", "反梁" });
                    break;
                default:
                    chkStairSlab.Checked = true;
                    chkStairBeam.Checked = false;
                    chkTreadRiser.Checked = false;
                    chkStairBeam.Enabled = false;
                    chkTreadRiser.Enabled = false;
                    drpSlabThickness.SelectItemBykey("100");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, string>(
               new[] { StairBeamOptions.Normal, StairBeamOptions.Without }, new[] { "有平台梁", "无平台梁" });
                    break;
            }

        }

        /// <summary>
        /// Normal forces a landing beam and Without forbids one, both locked. The beam-stair
        /// options leave the box unchecked but let the user change it, and StairBeamOption then
        /// reads that box.
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var option = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (option)
            {
                case StairBeamOptions.Normal:
                    chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.Without:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                default:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            // InBeam additionally resets the distance from tread to beam bottom to 0.
            if (option == StairBeamOptions.InBeam)
            {
                drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// This uses TextChanged rather than SelectedIndexChanged because this combo is not a
        /// drop-down list, so typed depths also recompute span and slope.
        /// </summary>
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            ComputeStairsSpanSlope();
        }

        #endregion
        #region 主要方法
        /// <summary>
        /// 踏步和高度
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            // Stops before touching any list when the levels are missing or invalid;
            // ValidateParams has already shown the message.
            if (!ValidateParams()) return false;
            var baseLevel = BaseLevel;
            var topLevelR = TopLevelR;
            // Floor height is taken in the units returned by FromAPI, the same units as the riser
            // height shown to the user.
            var floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();

            int temStep;
            StairsConfigParams.StepWidthConfigItem[] temWidths;
            bool isOk = StairsConfigParams.GetFloorTreadConfigs(floorHeight, out temStep, out temWidths);
            // A missing configuration only shows a message; the code still continues with whatever
            // temWidths holds.
            if (!isOk)
            {
                MessageShowBase.Infomation(String.Format("楼层高度 {0} 在标准中没有获取对应的设定", floorHeight));
            }

            drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
            foreach (var item in temWidths)
            {
                drpRisersNumber.Items.Add(item);
            }
            drpRisersNumber.SelectedIndex = -1;
            drpRisersNumber.EndLoad();
            if (drpRisersNumber.Items.Count > 0)
                drpRisersNumber.SelectedIndex = 0;

            // Reads back the option just selected; 0 means the list came out empty.
            var risersNumber = RisersNumberTotal;
            if (risersNumber == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！"); return false;
            }

            // Rounded to whole units. For example, a floor height of 3000 over 18 risers gives
            // 166.67, which becomes 167.
            var _RiserHeight = Math.Round(floorHeight / risersNumber, 0);
            txtRiserHeight.Text = _RiserHeight.ToString();
            ComputeStairsSpanSlope();
            return true;
        }
        /// <summary>
        /// 需要重新计算梯段宽度、梯段坡度和梯段踏步高
        /// 平行双跑-四角双分梯
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            // Recomputes riser height, run length and slope. It returns false without changing
            // anything when no riser count, or either level, is available.
            var risersNumb = RisersNumberTotal;
            if (risersNumb <= 0) return false;

            var baseLevel = BaseLevel;
            var topLevelR = TopLevelR;
            if (baseLevel == null || topLevelR == null) return false;
            var floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();

            var _height = Math.Round(floorHeight / risersNumb, 0);
            txtRiserHeight.Text = _height.ToString();

            var _wide = 0d;
            // StairBeamOption collapses beam stairs with a landing beam into Normal, so those also
            // use n−1 treads. With 18 risers and a 260 depth, Normal gives 4420 and any other
            // option gives 4680.
            if (StairBeamOption == StairBeamOptions.Normal)
            {
                _wide = (risersNumb - 1) * TreadDepth;
            }
            else
            {
                _wide = risersNumb * TreadDepth;
            }
            txtStairsSpan.Text = _wide.ToString();

            // RiserHeight is read back from the text just written. For 167/260, Atan gives about
            // 32.7 degrees after ToAngle and rounding to one decimal. A tread depth of 0 makes the
            // ratio positive infinity, so the angle becomes π/2.
            double weepingAngle = Math.Atan(RiserHeight / TreadDepth);
            txtStairsSlope.Text = Math.Round(weepingAngle.ToAngle(), 1).ToString();

            return true;
        }
        #endregion

        #region IStairsConfig 接口实现
        /// <summary>
        /// 顶点插入模式
        /// </summary>
        public InsertLocations InsertLocation
        {
            get
            {
                // Reports the corner the user picked on the preview picture.
                return txtImagePrev.InsertLocation;
            }
        }

        /// <summary>
        /// 有效性校验
        /// </summary>
        /// <returns></returns>
        public bool ValidateParams()
        {
            // Each failed check shows its own message and returns false, so callers only need the
            // result.
            var baseLevel = BaseLevel;
            var topLevelR = TopLevelR;
            if (baseLevel == null || topLevelR == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！"); return false;
            }

            // The order is checked on the raw API elevations; the size check below uses converted
            // units.
            if (baseLevel.Elevation.IsThanEq(topLevelR.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！"); return false;
            }

            var floorHeight = topLevelR.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            // Rejects floors lower than 100 converted units, since riser counts are derived from
            // this height.
            if (floorHeight < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！"); return false;
            }

            return true;
        }

        /// <summary>
        /// 窗体对象
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// 楼梯类型
        /// </summary>
        public StairsStyles StairsStyle
        {
            get
            {
                // Comes from GetStairsCreateType and selects the preview picture at setup.
                return this.GetStairsCreateType();
            }
        }

        /// <summary>
        /// 底部标高
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                // Returns the Level held in the selected item's tag.
                return drpBaseLevels.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 顶部标高
        /// </summary>
        public Level TopLevelR
        {
            get
            {
                return drpTopLevels.GetTagItemT<Level>();
            }
        }

        /// <summary>
        /// 底部偏移
        /// </summary>
        public double BaseOffset
        {
            // Falls back to 0 when the box is empty.
            get { return this.txtBaseOffset.GetDouble(0); }
        }

        /// <summary>
        /// 顶部偏移
        /// </summary>
        public double TopOffset
        {
            get { return this.txtBaseOffset.GetDouble(0); }
        }

        /// <summary>
        /// 踏步宽度
        /// </summary>
        public double TreadDepth
        {
            // A null reading becomes 0, which ComputeStairsSpanSlope turns into a zero run length.
            get { return this.drpTreadDepth.GetDouble().GetValueOrDefault(); }
        }

        /// <summary>
        /// 踏步高度
        /// </summary>
        public double RiserHeight
        {
            // Holds the value that ComputeRiserTreadInfo and ComputeStairsSpanSlope write, rounded
            // to whole units.
            get { return this.txtRiserHeight.GetDouble(0); }
        }

        /// <summary>
        /// 踏步数量
        /// </summary>
        public int RisersNumberTotal
        {
            // Returns 0 when no riser option is selected. ComputeRiserTreadInfo reports this as an
            // error, and ComputeStairsSpanSlope returns false.
            get
            {
                var item = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item != null)
                {
                    return item.Step;
                }
                return 0;
            }
        }
        /// <summary>
        /// 踏步数量
        /// </summary>
        public int RisersNumber1
        {
            get
            {
                // The first run's count comes from the split list that is rebuilt each time the
                // total changes.
                var item = drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item != null)
                {
                    return item.Step;
                }
                return 0;
            }
        }

        public int RisersNumber2
        {
            get
            {
                // The second run takes the remainder; with 20 total and 10 in the first run, it
                // gets 10.
                return RisersNumberTotal - RisersNumber1;
            }
        }

        public int RisersNumber3
        {
            // Always 0, because only two riser counts are split here.
            get { return 0; }
        }

        /// <summary>
        /// 梯段宽度
        /// </summary>
        public double RunWidth
        {
            // Falls back to 1200, which is also the designer default.
            get { return this.txtRunWidth.GetDouble(1200); }
        }
        public double? RunWidthSide
        {
            // Reads the side-run width box with the same 1200 fallback.
            get { return this.txtRunWidthSide.GetDouble(1200); }
        }

        /// <summary>
        /// 梯段长度
        /// </summary>
        public double StairsSpan
        {
            get { return this.txtStairsSpan.GetDouble(0); }
        }

        public double StairsSlope
        {
            get { return this.txtStairsSlope.GetDouble(0); }
        }

        /// <summary>
        /// 梯段类型
        /// </summary>
        public StairTypeOptions StairTypeOption
        {
            // An empty type list behaves as a slab stair, both here and in the stair-type handler.
            get
            {
                var option = drpStairsTypes.GetTagItem();
                if (option != null)
                {
                    return (StairTypeOptions)option;
                }
                return StairTypeOptions.Slab;
            }
        }

        /// <summary>
        /// 梯梁选项
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            // InBeam and OutBeam are never returned when a beam type is selected; they map to
            // Without or Normal depending on the landing-beam box. Normal and Without pass through
            // unchanged. With nothing selected, the stair type decides.
            get
            {
                StairBeamOptions? stairBeamOption = null;
                var option = drpBeamTypes.GetTagItem();
                if (option != null)
                {
                    stairBeamOption = (StairBeamOptions)option;
                }
                if (stairBeamOption != null)
                {
                    if (stairBeamOption == StairBeamOptions.InBeam || stairBeamOption == StairBeamOptions.OutBeam)
                    {
                        if (!chkLandingBeam.Checked)
                        {
                            return StairBeamOptions.Without; //无平台梁
                        }
                        else
                        {
                            return StairBeamOptions.Normal;//常规梁
                        }
                    }
                    else
                    {
                        return stairBeamOption.Value;
                    }
                }
                else
                {
                    switch (StairTypeOption)
                    {
                        case StairTypeOptions.Slab: return StairBeamOptions.Normal;
                        case StairTypeOptions.Beam: return StairBeamOptions.InBeam;
                    }
                    return StairBeamOptions.Normal;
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
                // Returns null whenever tread/riser boards are off; otherwise the selected value,
                // falling back to 30.
                if (!chkTreadRiser.Checked) return null;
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
                if (!chkTreadRiser.Checked) return null;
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
                // Returns null when the slab is off. Beam stairs select "0" here, so a checked
                // slab can still report zero thickness.
                if (!chkStairSlab.Checked) return null;
                return this.drpSlabThickness.GetDouble(100);
            }
        }

        /// <summary>
        /// 梯板下侧表面样式
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                // Normal marks a disabled slab and is different from the Smooth fallback used when
                // nothing is selected.
                if (!chkStairSlab.Checked) return SlabUnderFaceStyles.Normal;
                var option = drpSlabUnderFace.GetTagItem();
                if (option != null)
                {
                    return (SlabUnderFaceStyles)option;
                }
                return SlabUnderFaceStyles.Smooth;
            }
        }

        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked) return null;
                return this.drpStairBeamWidth.GetDouble(250);
            }
        }

        public double? StairBeamHeight
        {
            get
            {
                if (!chkStairBeam.Checked) return null;
                return this.drpStairBeamHeight.GetDouble(300);
            }
        }

        public StairBeamPositions StairBeamPosition
        {
            get
            {
                // None is returned when the stair-beam box is unchecked. Otherwise Both is the
                // fallback when nothing is selected.
                if (!chkStairBeam.Checked) return StairBeamPositions.None;
                var option = drpStairBeamPosition.GetTagItem();
                if (option != null)
                {
                    return (StairBeamPositions)option;
                }
                return StairBeamPositions.Both;
            }
        }

        public double? StairBeamToTreadLen
        {
            get
            {
                // Returns null when stair beams are off; otherwise falls back to 0.
                if (!chkStairBeam.Checked) return null;
                return this.drpStairBeamToTreadLen.GetDouble(0);
            }
        }

        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked) return null;
                return this.drpLandingBeamWidth.GetDouble(250);
            }
        }

        public double? LandingBeamHeight
        {
            get
            {
                if (!chkLandingBeam.Checked) return null;
                return this.drpLandingBeamHeight.GetDouble(300);
            }
        }

        /// <summary>
        /// 平行梯梯间距
        /// </summary>
        public double? RunParallelOffset
        {
            get
            {
                // Uses the box value, or 300 when it is empty. The designer sets 50 as the
                // minimum.
                var val = this.txtRunParallelOffset.Value;
                if (val != null) return this.txtRunParallelOffset.Value;
                return 300;
            }
        }

        /// <summary>
        /// 均分平行梯
        /// </summary>
        public bool EqualizeRuns
        {
            // Always true, so the runs are requested as equal.
            get { return true; }
        }

        /// <summary>
        /// 平台宽度
        /// </summary>
        public double? LandingWidth
        {
            // Always null; only the first landing length is supplied.
            get { return null; }
        }

        /// <summary>
        /// 平台1长
        /// </summary>
        public double? LandingLength1
        {
            get
            {
                // Uses the box value, or 1200 when it is empty, matching the designer default.
                var val = this.txtLandingLength.Value;
                if (val != null) return this.txtLandingLength.Value;
                return 1200;
            }
        }

        /// <summary>
        /// 平台2长
        /// </summary>
        public double? LandingLength2
        {
            get { return null; }
        }

        /// <summary>
        /// 平台样式
        /// </summary>
        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // Casts the tag of the selected landing type.
                return (LangdingTypeOptions)drpLandingTypes.GetTagItem();
            }
        }

        /// <summary>
        /// 扶手类型
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes give Double, one box gives Left or Right, and neither gives
                // NoRailing.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                    return HandRailOptions.Double;
                else if (chkRailingLeft.Checked)
                    return HandRailOptions.Left;
                else if (chkRailingRight.Checked)
                    return HandRailOptions.Right;
                return HandRailOptions.NoRailing;
            }
        }

        /// <summary>
        /// 将界面参数值存储在传送类型中，用于自动化传参数
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                // Each read returns a new, empty set.
                return new NamedParamSet();
            }
        }

        #endregion

        /// <summary>
        /// 主执行命令
        /// </summary>
        public void Execute()
        {
            // Also runs at the end of InitializeData to draw the initial preview.
            this.ExecuteCommandNew();
        }
    }
}
