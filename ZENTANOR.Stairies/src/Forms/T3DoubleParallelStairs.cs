/*
 * Collects the settings for a two-run parallel stair and works out its riser and tread geometry
 * from two chosen Revit levels. InitializeData fills every drop-down with fixed size options and
 * the document's levels, then runs a chain of updates. A base level limits the top-level list to
 * higher levels, and a top level sets the riser-count choices from the story height. A riser count
 * sets the tread depths and the first-run split, and a tread depth sets the span and slope.
 * Read-only properties then expose the values, giving null or a fixed fallback when a section's
 * checkbox is off or a box is empty. Execute hands off to ExecuteCommandNew.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// 双跑平行梯参数设定类
    /// </summary>
    public partial class T3DoubleParallelStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        /// <summary>
        /// Builds the controls and wires their handlers before AutoConfigForm runs, so that call
        /// can work on the full control set.
        /// </summary>
        public T3DoubleParallelStairs()
        {
            this.InitializeComponent();

            this.AutoConfigForm();
        }

        /// <summary>
        /// Order matters here: the fixed option lists are loaded first, then levels, then the riser
        /// and tread lists that depend on them. Execute runs only after every list has a selection.
        /// Default picks by index are 100 slab, 30 tread, 30 riser and 400 landing beam height.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();

            drpTreadDepth.AllowCacheHistoryData = false;

            LoadPrevImage(txtImagePrev, this.StairsStyle);
            // Starts the preview with insert point 0 selected; InsertLocation later reads
            // whichever corner the picture box holds.
            txtImagePrev.FillInsertPoint(0);

            drpStairsTypes.LoadItemsT<StairTypeOptions, string>(
                new StairTypeOptions[] { StairTypeOptions.PmShi, StairTypeOptions.GuoLiangShi },
                new string[] { "板式梯", "梁式梯" });

            // Index 2 of this list is 100, the same value that PmShi later selects by key.
            drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            drpSlabThickness.SelectedIndex = 2;

            drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(new SlabUnderFaceStyles[]
                                                 { SlabUnderFaceStyles.SmoothType, SlabUnderFaceStyles.StepType }, 
                                                 new string[] { "平滑式", "阶梯式" });

            drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            drpTreadThickness.SelectedIndex = 1;

            drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            drpRiserThickness.SelectedIndex = 1;

            drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(new StairBeamPositions[] 
                         { StairBeamPositions.BothSide, StairBeamPositions.Center, StairBeamPositions.LeftSide, StairBeamPositions.RightSide }, 
                         new string[] { "两侧", "中间", "左侧", "右侧" });
            drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });

            drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpLandingBeamHeight.SelectedIndex = 2;
            // The landing type list has no default index here, while LangdingTypeOption casts the
            // selected tag directly.
            drpLandingTypes.LoadItemsT<LangdingTypeOptions, string>(new LangdingTypeOptions[] 
                { LangdingTypeOptions.Integral, LangdingTypeOptions.NotIntegral },
                new string[] { "整体平台", "非整体平台" });

            LoadFormData();

            // Both level lists are filled together between the BeginLoad and EndLoad calls, and no
            // selection is made inside that span.
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();

            LoadLevel(this.drpTopLevels, this.drpBaseLevels);

            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();

            // Called by hand so the top-level list is rebuilt from the base level that LoadLevel
            // left selected, rather than waiting for a user change.
            drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);

            // Derives the riser counts, tread depths, riser height, span and slope from the level
            // pair now in place.
            ComputeRiserTreadInfo();

            // Runs a second time, after the level, riser and tread lists have been rebuilt by the
            // calls above.
            LoadFormData();

            Execute();
        }

        /// <summary>
        /// Tread and riser thickness boxes follow this checkbox; TreadThickness and RiserThickness
        /// return null whenever it is clear, whatever the boxes hold.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }

        /// <summary>
        /// SlabThickness returns null and SlabUnderFaceStyle returns TreadRiserType while this
        /// checkbox is clear.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

        /// <summary>
        /// All four beam boxes follow the one checkbox, matching the properties that return null or
        /// NoBeam when it is off.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }

        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }

        /// <summary>
        /// Rebuilds the top-level list so it holds only levels strictly above the chosen base, in
        /// the order given by LevelCompare.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = drpBaseLevels.SelectedItem as KeyValueEntity;

            if (item != null)
            {
                var b_level = item.Tag as Level;

                var all_levels = wrapper.Doc.FilterElements<Level>();

                all_levels.Sort(new LevelCompare());

                drpTopLevels.BeginLoad();

                drpTopLevels.Items.Clear();

                foreach (var level in all_levels)
                {
                    // Both elevations are rounded to two decimals first, so near-equal levels are
                    // treated as equal and left out; 3.004 and 3.001 both become 3.00, so that
                    // level is skipped.
                    if (Math.Round(level.Elevation, 2) > Math.Round(b_level.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(level.CreateKeyValueItem());
                    }
                }

                drpTopLevels.EndLoad();

                // Picking the first remaining level lets drpTopLevels_SelectedIndexChanged
                // recompute the risers; if no level is higher, the list stays empty and TopLevelR
                // has no item.
                if (drpTopLevels.Items.Count > 0)
                {
                    drpTopLevels.SelectedIndex = 0;
                }
            }
        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// Fills the tread depths allowed for the chosen total riser count, then offers every
        /// possible first-run count and proposes a near-even split.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();

            var item = drpRisersNumber.SelectedItem as ZENTANOR.Stairies.Service.StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            drpTreadDepth.Items.AddRange(item.Widths.ToList<object>().ToArray());

            var widths = item.Widths;
            // First and last entries serve as the bounds, so the widths list is read as ascending;
            // with widths 260, 270 and 280 the range is 260 to 280 and 260 is picked. A single
            // width fixes the range and disables the box.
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
            // The selection is cleared inside the load and set to 0 only after EndLoad. Setting
            // the text then fires drpTreadDepth_TextChanged, which recomputes span and slope.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }

            drpRisersNumber1.BeginLoad();

            drpRisersNumber1.Items.Clear();
            // First-run counts run from 1 to total minus 1, so each run keeps at least one riser.
            // Each count is wrapped in a StepWidthConfigItem with no widths so RisersNumber1 can
            // read its Step.
            for (int i = 1; i < RisersNumberTotal; i++)
            {
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[0]));
            }

            drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
            {
                // Integer division gives the middle choice: for 18 risers index 8 holds step 9,
                // leaving 9 for the second run; for 19, index 9 holds 10 and the second run gets
                // 9.
                drpRisersNumber1.SelectedIndex = (RisersNumberTotal - 1) / 2;
            }
        }

        /// <summary>
        /// Switches the checkbox states and default sizes for the two stair kinds and reloads the
        /// beam-type list to the pair valid for that kind. Changing the checks fires their
        /// CheckedChanged handlers, which enable or disable the matching boxes.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var type = this.StairTypeOption;

            switch (type)
            {
                case StairTypeOptions.PmShi:
                    {
                        chkStairSlab.Checked = true;
                        chkStairBeam.Checked = false;
                        chkTreadRiser.Checked = false;

                        chkStairBeam.Enabled = false;
                        chkTreadRiser.Enabled = false;

                        // The slab thickness is chosen by its key text, so the string must match
                        // an entry loaded in InitializeData; 100 and 0 are both in that list.
                        drpSlabThickness.SelectItemBykey("100");

                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.SmoothType.ToString());

                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(
                            new StairBeamOptions[] { StairBeamOptions.ExistLandingBeam, StairBeamOptions.NoBeam },
                            new string[] { "有平台梁", "无平台梁" });
                    }
                    break;
                case StairTypeOptions.GuoLiangShi:
                    {
                        chkStairSlab.Checked = true;
                        chkStairBeam.Checked = true;
                        chkTreadRiser.Checked = true;

                        chkStairBeam.Enabled = true;
                        chkTreadRiser.Enabled = true;

                        drpSlabThickness.SelectItemBykey("0");

                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.StepType.ToString());

                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new StairBeamOptions[] 
                               { StairBeamOptions.AboveLandingFrame_A, StairBeamOptions.AboveLandingFrame_B }, 
                               new string[] { "正梁", "反梁" });
                    }
                    break;
            }
        }

        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reacts to the beam type now selected. For the two landing-beam options the
            // landing-beam checkbox is set and locked; the remaining types leave it clear but let
            // the user turn it on.
            var type = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (type)
            {
                case StairBeamOptions.ExistLandingBeam:
                    {
                        chkLandingBeam.Checked = true;
                        chkLandingBeam.Enabled = false;
                    }
                    break;
                case StairBeamOptions.NoBeam:
                    {
                        chkLandingBeam.Checked = false;
                        chkLandingBeam.Enabled = false;
                    }
                    break;
                default:
                    {
                        chkLandingBeam.Checked = false;
                        chkLandingBeam.Enabled = true;
                    }
                    break;
            }

            // Beam type AboveLandingFrame_A also resets the step-to-beam-bottom distance to 0.
            if (type == StairBeamOptions.AboveLandingFrame_A)
            {
                drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// Fires on any text change, including typed values, so span and slope track the tread
        /// depth as it is edited.
        /// </summary>
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            ComputeStairsSpanSlope();
        }

        /// <summary>
        /// Returns false without touching the lists when the level pair fails validation. Otherwise
        /// it converts both elevations with FromAPI, takes their difference as story height, and
        /// asks StairsConfigParams for the matching riser-count options.
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            if (!ValidateParams())
            {
                return false;
            }

            var lowerLevel = this.BaseLevel;
            var upperLevel = this.TopLevelR;
            var storyHeight = upperLevel.Elevation.FromAPI() - lowerLevel.Elevation.FromAPI();

            //根据层高计算需要的踏步数
            int defaultIndex;
            StairsConfigParams.StepWidthConfigItem[] stepItems;
            var result = ZENTANOR.Stairies.Service.StairsConfigParams.GetFloorTreadConfigs(storyHeight, out defaultIndex, out stepItems);
            if (!result)
            {
                // A missing standard entry only shows a message; the code still goes on to use the
                // stepItems that came back.
                MessageShowBase.Infomation("楼层高度 " + storyHeight + " 在标准中没有获取对应的设定");
            }

            drpRisersNumber.BeginLoad();

            drpRisersNumber.Items.Clear();

            foreach (var item in stepItems)
            {
                drpRisersNumber.Items.Add(item);
            }

            // Clearing then re-selecting index 0 after EndLoad lets the wired
            // drpRisersNumber_SelectedIndexChanged handler refill the tread depths and the
            // first-run split.
            drpRisersNumber.SelectedIndex = -1;
            drpRisersNumber.EndLoad();
            if (drpRisersNumber.Items.Count > 0)
            {
                drpRisersNumber.SelectedIndex = 0;
            }

            var tsCount = this.RisersNumberTotal;
            if (tsCount == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }

            // Riser height is story height over riser count, rounded to a whole number: 3000 over
            // 18 is 166.67, shown as 167.
            var riserHeight = Math.Round(storyHeight / tsCount, 0);

            //用于UI显示
            txtRiserHeight.Text = riserHeight.ToString();

            // Span and slope need the tread depth that the riser-count handler has just selected,
            // so this call comes last.
            ComputeStairsSpanSlope();

            return true;
        }

        /// <summary>
        /// Recomputes riser height, span and slope for the display boxes. It returns false without
        /// changes if no riser count is chosen or either level is missing.
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            var tsCount = this.RisersNumberTotal;
            if (tsCount <= 0)
            {
                return false;
            }
            var lowerLevel = this.BaseLevel;
            var upperLevel = this.TopLevelR;
            if (lowerLevel == null || upperLevel == null) return false;
            var storyHeight = upperLevel.Elevation.FromAPI() - lowerLevel.Elevation.FromAPI();

            var riserHeight = Math.Round(storyHeight / tsCount, 0);

            //用于UI显示
            txtRiserHeight.Text = riserHeight.ToString();

            double spanLen = 0;
            // With a landing beam, the span counts one tread fewer than the risers: 18 risers at
            // 260 give 17 times 260, or 4420. Otherwise 18 times 260 gives 4680. StairBeamOption
            // maps AboveLandingFrame_A and B to ExistLandingBeam when the landing-beam box is
            // checked, so that case takes the shorter span too.
            if (StairBeamOption == StairBeamOptions.ExistLandingBeam)
            {
                spanLen = (tsCount - 1) * TreadDepth;
            }
            else
            {
                spanLen = tsCount * TreadDepth;
            }
            //用于UI显示
            txtStairsSpan.Text = spanLen.ToString();

            // Uses the RiserHeight property, which re-reads the box written just above, so the
            // slope uses the rounded height. For 167 over 260 the arctangent is about 0.571
            // radians before ToAngle converts it.
            var angle = Math.Atan(this.RiserHeight / this.TreadDepth);

            //用于UI显示
            txtStairsSlope.Text = Math.Round(angle.ToAngle(), 1).ToString();

            return true;
        }

        #region Field Method

        /// <summary>
        /// Taken from the preview picture box, where the user clicks one of its corners as the
        /// insertion point.
        /// </summary>
        public InsertLocations InsertLocation
        {
            get { return this.txtImagePrev.InsertLocation; }
        }

        /// <summary>
        /// Checks in order that both levels are chosen, that the IsThanEq comparison of base
        /// against top does not hold, and that the converted story height is at least 100. Each
        /// failure shows a message and returns false.
        /// </summary>
        public bool ValidateParams()
        {
            var lowerLevel = this.BaseLevel;
            var upperLevel = this.TopLevelR;
            if (lowerLevel == null || upperLevel == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }

            if (lowerLevel.Elevation.IsThanEq(upperLevel.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }

            var storyHeight = upperLevel.Elevation.FromAPI() - lowerLevel.Elevation.FromAPI();

            if (storyHeight < 100)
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


        /// <summary>
        /// The style is derived from the form instance itself through WinHelper, and it also picks
        /// the preview image loaded in InitializeData.
        /// </summary>
        public StairsStyles StairsStyle
        {
            get { return WinHelper.GetStairsCreateType(this); }
        }

        public Level BaseLevel
        {
            get
            {
                return drpBaseLevels.GetTagItemT<Level>();
            }
        }

        public Level TopLevelR
        {
            get
            {
                return drpTopLevels.GetTagItemT<Level>();
            }
        }

        public double BaseOffset
        {
            get
            {
                return this.txtBaseOffset.GetDouble();
            }
        }

        public double TopOffset
        {
            get
            {
                return this.txtBaseOffset.GetDouble();
            }
        }

        /// <summary>
        /// Returns 0 when the tread box holds no readable number, so span and slope then work with
        /// a zero depth.
        /// </summary>
        public double TreadDepth
        {
            get
            {
                var item = drpTreadDepth.GetDouble();
                if (item != null)
                {
                    return (double)item;
                }
                else
                {
                    return 0;
                }

            }
        }

        public double RiserHeight
        {
            get
            {
                return this.txtRiserHeight.GetDouble();
            }
        }

        /// <summary>
        /// Reads the Step of the selected StepWidthConfigItem, or 0 with no selection, which
        /// ComputeRiserTreadInfo reports as bad data.
        /// </summary>
        public int RisersNumberTotal
        {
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

        public int RisersNumber1
        {
            get
            {
                var item = drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item != null)
                {
                    return item.Step;
                }

                return 0;
            }
        }

        /// <summary>
        /// The second run takes whatever the first leaves, so the two always sum to the total; 18
        /// with a first run of 9 gives 9.
        /// </summary>
        public int RisersNumber2
        {
            get
            {
                return this.RisersNumberTotal - this.RisersNumber1;
            }
        }

        /// <summary>
        /// Always 0, since the layout has only two runs.
        /// </summary>
        public int RisersNumber3
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Falls back to 1200 when the width box yields no value, the same as the designer's
        /// starting text.
        /// </summary>
        public double RunWidth
        {
            get
            {
                return this.txtRunWidth.GetDouble(1200);
            }
        }

        public double? RunWidthSide
        {
            get
            {
                return null;
            }
        }

        public double StairsSpan
        {
            get
            {
                return this.txtStairsSpan.GetDouble();
            }
        }

        public double StairsSlope
        {
            get
            {
                return this.txtStairsSlope.GetDouble();
            }
        }

        public StairTypeOptions StairTypeOption
        {
            get
            {
                var item = drpStairsTypes.GetTagItem();
                if (item != null)
                {
                    return (StairTypeOptions)item;
                }

                return StairTypeOptions.PmShi;
            }
        }

        /// <summary>
        /// Never returns AboveLandingFrame_A or B while a beam type is selected: those two collapse
        /// to NoBeam or ExistLandingBeam according to the landing-beam checkbox. Only when nothing
        /// is selected does it fall back by stair kind, where GuoLiangShi gives
        /// AboveLandingFrame_A.
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? result = null;
                var item = drpBeamTypes.GetTagItem();
                if (item != null)
                {
                    result = (StairBeamOptions)item;
                }

                if (result.HasValue)
                {
                    if (result == StairBeamOptions.AboveLandingFrame_A || result == StairBeamOptions.AboveLandingFrame_B)
                    {
                        if (!chkLandingBeam.Checked)
                        {
                            return StairBeamOptions.NoBeam;
                        }
                        else
                        {
                            return StairBeamOptions.ExistLandingBeam;
                        }
                    }
                    else
                    {
                        return result.Value;
                    }
                }
                else
                {
                    switch (this.StairTypeOption)
                    {
                        case StairTypeOptions.PmShi:
                            {
                                return StairBeamOptions.ExistLandingBeam;
                            }
                        case StairTypeOptions.GuoLiangShi:
                            {
                                return StairBeamOptions.AboveLandingFrame_A;
                            }
                    }
                }

                return StairBeamOptions.ExistLandingBeam;
            }
        }

        /// <summary>
        /// Null signals that tread plates are not wanted; otherwise the box value is used, or 30
        /// when it cannot be read.
        /// </summary>
        public double? TreadThickness
        {
            get
            {
                if (!this.chkTreadRiser.Checked)
                {
                    return null;
                }
                else
                {
                    return drpTreadThickness.GetDouble(30);
                }
            }
        }

        public double? RiserThickness
        {
            get
            {
                if (!this.chkTreadRiser.Checked)
                {
                    return null;
                }
                else
                {
                    return drpRiserThickness.GetDouble(30);
                }
            }
        }

        public double? SlabThickness
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return null;
                }
                else
                {
                    return drpSlabThickness.GetDouble(100);
                }
            }
        }

        /// <summary>
        /// With the slab off, this reports TreadRiserType whatever the drop-down shows. With no
        /// selection it reports SmoothType.
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.TreadRiserType;
                }

                var item = drpSlabUnderFace.GetTagItem();
                if (item != null)
                {
                    return (SlabUnderFaceStyles)item;
                }
                else
                {
                    return SlabUnderFaceStyles.SmoothType;
                }
            }
        }

        /// <summary>
        /// Width, height and step distance all return null, and position returns NoBeam, when the
        /// stair-beam checkbox is clear. The fallbacks are 250, 300 and 0 for an unreadable box.
        /// </summary>
        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                else
                {
                    return drpStairBeamWidth.GetDouble(250);
                }
            }
        }

        public double? StairBeamHeight
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                else
                {
                    return drpStairBeamHeight.GetDouble(300);
                }
            }
        }

        /// <summary>
        /// BothSide is used when the checkbox is on but no position is selected.
        /// </summary>
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return StairBeamPositions.NoBeam;
                }

                var item = drpStairBeamPosition.GetTagItem();
                if (item != null)
                {
                    return (StairBeamPositions)item;
                }
                else
                {
                    return StairBeamPositions.BothSide;
                }
            }
        }

        public double? StairBeamToTreadLen
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                else
                {
                    return drpStairBeamToTreadLen.GetDouble(0);
                }
            }
        }

        /// <summary>
        /// Null while the landing-beam checkbox is clear, which drpBeamTypes_SelectedIndexChanged
        /// forces for NoBeam. Fallbacks are 250 wide and 300 high.
        /// </summary>
        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                else
                {
                    return drpLandingBeamWidth.GetDouble(250);
                }
            }
        }

        public double? LandingBeamHeight
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                else
                {
                    return drpLandingBeamHeight.GetDouble(300);
                }
            }
        }

        /// <summary>
        /// Uses the typed gap between runs, or 300 when the box has no value; the designer sets a
        /// minimum of 50 on this box.
        /// </summary>
        public double? RunParallelOffset
        {
            get
            {
                double? len = txtRunParallelOffset.Value;
                if (len != null)
                {
                    return txtRunParallelOffset.Value;
                }
                else
                {
                    return 300;
                }
            }
        }

        /// <summary>
        /// Fixed at true, and the width, second landing length and side width below are fixed at
        /// null, since this form has no inputs for them.
        /// </summary>
        public bool EqualizeRuns
        {
            get { return true; }
        }

        public double? LandingWidth
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the typed landing length, or 1200 when the box has no value.
        /// </summary>
        public double? LandingLength1
        {
            get
            {
                double? len = txtLandingLength.Value;
                if (len != null)
                {
                    return txtLandingLength.Value;
                }
                else
                {
                    return 1200;
                }
            }
        }

        public double? LandingLength2
        {
            get
            {
                return null;
            }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get { return (LangdingTypeOptions)this.drpLandingTypes.GetTagItem(); }
        }

        /// <summary>
        /// Both boxes checked gives LeftRight, one gives that side, and neither gives NoNeed.
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                {
                    return HandRailOptions.LeftRight;
                }

                if (chkRailingLeft.Checked)
                {
                    return HandRailOptions.LeftRailing;
                }

                if (chkRailingRight.Checked)
                {
                    return HandRailOptions.RightRailing;
                }

                return HandRailOptions.NoNeed;
            }
        }

        /// <summary>
        /// A new empty set is built on each read, so this form adds no named parameters.
        /// </summary>
        public NamedParamSet Parameters
        {
            get { return new NamedParamSet(); }
        }

        #endregion

        #region Method

        /// <summary>
        /// Reached at the end of InitializeData once every list holds a selection.
        /// </summary>
        public void Execute()
        {
            ExecuteCommandNew();
        }

        #endregion
    }
}
