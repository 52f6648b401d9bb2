/*
 * Builds the parameter dialog for a two-run straight stair in a Revit document and hands the
 * chosen values to the stair-creation code through the IStairsSetup and IStairsConfig properties.
 * InitializeData fills every drop-down and loads the levels, then sets off a chain of updates.
 * Picking a base level rebuilds the top-level list. Picking a top level runs
 * ComputeRiserTreadInfo, which loads the allowed riser counts. Picking a riser count fills the
 * tread depths and the first-run counts. Editing the tread depth recomputes the span and slope.
 * The property getters read the controls directly and return null or None when the checkbox for a
 * part is cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using System.Linq;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Forms
{
    public partial class T2DoubleStraightStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        public T2DoubleStraightStairs()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        /// <summary>
        /// The order of steps matters: the option lists and levels are filled first, then the level
        /// handler and the riser computation run, so the riser, span and slope boxes hold values
        /// before Execute is called.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // Tread depth items are rebuilt from the riser-count configuration every time, so
            // cached history for this box is switched off.
            drpTreadDepth.AllowCacheHistoryData = false;

            LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint(0);
            drpStairsTypes.LoadItemsT<StairTypeOptions, string>(new StairTypeOptions[] { 
                StairTypeOptions.Slab,
                StairTypeOptions.Beam },
                new string[] { "板式梯", "梁式梯" });

            drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 of the list is 100, the same thickness the slab stair type selects by key.
            drpSlabThickness.SelectedIndex = 2;
            drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(
                new SlabUnderFaceStyles[]{ SlabUnderFaceStyles.Smooth, SlabUnderFaceStyles.Step}, 
                new string[] { "平滑式", "阶梯式" });

            drpTreadThickness.LoadItems(new object[] { 20,30,40,50,60 });
            // Index 1 is 30 for both tread and riser thickness, which matches the fallback of 30
            // in the TreadThickness and RiserThickness getters.
            drpTreadThickness.SelectedIndex = 1;
            drpRiserThickness.LoadItems(new object[] { 20,30,40,50,60 });
            drpRiserThickness.SelectedIndex = 1;

            drpStairBeamWidth.LoadItems(new object[] { 100,250,280,300,350,400 });
            drpStairBeamHeight.LoadItems(new object[] {300,350,400,450,500 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(
                new StairBeamPositions[]{ StairBeamPositions.Both,StairBeamPositions.Center,
                StairBeamPositions.Left,StairBeamPositions.Right}, 
                new string[]{"两侧","中间","左侧","右侧"});
            drpStairBeamToTreadLen.LoadItems(new object[] { 0,100,120,140,150,180,200 });

            drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 of the landing beam height list is 400.
            drpLandingBeamHeight.SelectedIndex = 2;
            drpLandingTypes.LoadItemsT<LangdingTypeOptions,string>(
                new LangdingTypeOptions[]{ LangdingTypeOptions.Single,LangdingTypeOptions.Double}, 
                new string[]{"整体平台","非整体平台"});


            LoadFormData();
            drpTopLevels.BeginLoad();
            drpBaseLevels.BeginLoad();
            LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();

            // The handler is called directly so the top-level list is narrowed to levels above the
            // loaded base level. Selecting its first entry also raises
            // drpTopLevels_SelectedIndexChanged.
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);
            // Computing once more here means the riser information is filled even when the
            // top-level selection did not trigger it.
            ComputeRiserTreadInfo();
            LoadFormData();
            Execute();
        }

        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }

        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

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
        /// Rebuilds the top-level list from all levels in the document. A level is kept only if its
        /// elevation is strictly above the base level once both are rounded to two decimals. Levels
        /// that are equal after rounding, such as 3.001 and 3.004, are both left out.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValueEntity entity = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (entity != null)
            {
                Level bottom = entity.Tag as Level;
                Document doc = this.wrapper.Doc;
                List<Level> list = DocumentExtend.FilterElements<Level>(doc);
                // The list is sorted with LevelCompare before filtering, so index 0 is the first
                // qualifying level in that comparer's order.
                list.Sort(new LevelCompare());
                drpTopLevels.BeginLoad();
                drpTopLevels.Items.Clear();
                foreach (Level child in list)
                {
                    if (Math.Round(child.Elevation, 2) > Math.Round(bottom.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(child.CreateKeyValueItem());
                    }
                }
                drpTopLevels.EndLoad();

                // If no level lies above the base, the top list stays empty. TopLevelR then
                // returns null, and ValidateParams will reject the setup.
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
        /// Expects the selected item to be a StepWidthConfigItem. Its Widths array supplies the
        /// tread-depth choices and its Step value gives the total riser count that the first-run
        /// list is built from.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();
            StairsConfigParams.StepWidthConfigItem entity = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            drpTreadDepth.Items.AddRange(IEnumerableExtend.ToList<object>(entity.Widths).ToArray());
            int[] widths = entity.Widths;
            // With several widths the box stays editable, bounded by the first and last entries,
            // for example 260 to 300. A single width locks the box to that value.
            if (widths.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = widths[0];
                drpTreadDepth.MaxValue = widths[(widths.Length - 1)];
            }
            else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = widths[0];
                drpTreadDepth.MaxValue = widths[0];
            }
            // Clearing the selection and then choosing index 0 after EndLoad changes the text.
            // That raises drpTreadDepth_TextChanged, which recomputes the span and slope.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }
            drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            // The first run is offered 1 up to total minus 1 risers, so each run has at least one.
            // With a total of 20 the items are 1 to 19.
            for (int i = 1; i < RisersNumberTotal; i++)
            {
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[0]));
            }
            drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
            {
                // Selects the middle entry. For a total of 20, index (20-1)/2 = 9 is the item 10,
                // giving 10 and 10. For 21, index 10 is the item 11, giving 11 and RisersNumber2 =
                // 10.
                drpRisersNumber1.SelectedIndex = (RisersNumberTotal - 1) / 2;
            }
        }

        /// <summary>
        /// Sets the checkboxes, the defaults and the beam-type choices to suit the stair type. A
        /// slab stair keeps only the slab, with thickness 100 and a smooth underside, and offers
        /// the landing-beam pair. A beam stair turns on the beam and the tread and riser parts,
        /// sets slab thickness 0 with a stepped underside, and offers the two reverse beam options.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            StairTypeOptions option = StairTypeOption;
            switch (option)
            {
                case StairTypeOptions.Slab:
                    chkStairSlab.Checked = true;
                    chkStairBeam.Checked = false;
                    chkTreadRiser.Checked = false;
                    chkStairBeam.Enabled = false;
                    chkTreadRiser.Enabled = false;

                    drpSlabThickness.SelectItemBykey("100");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());
                    drpBeamTypes.LoadItemsT<StairBeamOptions, string>(
                        new StairBeamOptions[] { StairBeamOptions.OutSide,StairBeamOptions.Inside },
                        new string[]{"有平台梁","无平台梁"});
                    break;
                case StairTypeOptions.Beam:
                    chkStairSlab.Checked = true;
                    chkStairBeam.Checked = true;
                    chkTreadRiser.Checked = true;
                    chkStairBeam.Enabled = true;
                    chkTreadRiser.Enabled = true;

                    drpSlabThickness.SelectItemBykey("0");
                    drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Step.ToString());
                    drpBeamTypes.LoadItemsT<StairBeamOptions, string>(
                        new StairBeamOptions[] { StairBeamOptions.OutReverse,StairBeamOptions.InReverse },
                        new string[] { "正梁", "反梁" });
                    break;
            }

        }

        /// <summary>
        /// Assumes a beam type is selected, since the tag is cast straight to StairBeamOptions. The
        /// two landing-beam options fix the landing-beam checkbox and lock it. The reverse options
        /// clear it but leave it for the user to set.
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            StairBeamOptions option = (StairBeamOptions)drpBeamTypes.GetTagItem();
            
            switch (option)
            {
                case StairBeamOptions.OutSide:
                    chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.Inside:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.OutReverse:
                case StairBeamOptions.InReverse:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            // For OutReverse the tread-to-beam-bottom distance is reset to 0.
            if(option == StairBeamOptions.OutReverse)
                drpStairBeamToTreadLen.SelectItemBykey("0");
            
        }

        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            ComputeStairsSpanSlope();
        }
        /// <summary>
        /// Returns false, without touching the controls, when the levels fail validation. Otherwise
        /// it reloads the riser-count list from StairsConfigParams for the floor height. If no
        /// configuration matches, it only informs the user and goes on with whatever list it
        /// received. It returns false when no riser count ends up selected.
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            if (!ValidateParams())
            {
                return false;
            }
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;
            // Elevations are converted with FromAPI before subtracting, so the height is in the
            // units used by the configuration tables and the text boxes.
            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            int min;
            StairsConfigParams.StepWidthConfigItem[] list;
            bool cfgflag = StairsConfigParams.GetFloorTreadConfigs(floorHeight, out min, out list);
            if (!cfgflag)
            {
                MessageShowBase.Infomation("楼层高度 " + floorHeight + " 在标准中没有获取对应的设定");
            }
            drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
            foreach (StairsConfigParams.StepWidthConfigItem item in list)
            {
                drpRisersNumber.Items.Add(item);
            }
            drpRisersNumber.SelectedIndex = -1;
            drpRisersNumber.EndLoad();
            if (drpRisersNumber.Items.Count > 0)
            {
                drpRisersNumber.SelectedIndex = 0;
            }
            int riserNum = this.RisersNumberTotal;
            if (riserNum == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // Math.Round uses banker's rounding. For example, 3000 / 19 = 157.89 gives 158, and
            // 3000 / 20 gives 150, while a result of 156.5 would round to 156.
            double riserHeight = Math.Round(floorHeight / riserNum, 0);
            this.txtRiserHeight.Text = riserHeight.ToString();
            ComputeStairsSpanSlope();
            return true;
        }
        /// <summary>
        /// Fills the riser height, span and slope boxes from the total riser count and the tread
        /// depth. It returns false when no count is selected or a level is missing.
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            int riserNum = this.RisersNumberTotal;
            if (riserNum <= 0)
            {
                return false;
            }
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;
            if (baseLevel == null || topLevel == null) return false;
            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            double riserHeight = Math.Round(floorHeight / riserNum, 0);
            this.txtRiserHeight.Text = riserHeight.ToString();
            double span = 0;
            // StairBeamOption only returns OutSide or Inside while a beam type is selected.
            // OutSide uses one tread fewer than the riser count. For example, 20 risers with a
            // depth of 260 gives 19 × 260 = 4940, and 5200 otherwise.
            if (StairBeamOption == StairBeamOptions.OutSide)
            {
                span = (riserNum - 1) * TreadDepth;
            }
            else
            {
                span = riserNum * TreadDepth;
            }
            this.txtStairsSpan.Text = span.ToString();
            // RiserHeight reads the text written just above, so that assignment must come first.
            // For example, 150 / 260 gives about 29.98 degrees, shown as 30. A tread depth of 0
            // gives 90.
            double value = Math.Atan(RiserHeight / TreadDepth);
            this.txtStairsSlope.Text = Math.Round(value.ToAngle(), 1).ToString();
            return true;
        }


        #region IStairsSetup members
        public InsertLocations InsertLocation { get { return this.txtImagePrev.InsertLocation; } }
        /// <summary>
        /// Checks that both levels are chosen, that IsThanEq does not hold for the base elevation
        /// against the top elevation, and that the converted floor height is at least 100. It shows
        /// a message for the first check that fails.
        /// </summary>
        public bool ValidateParams()
        {
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;
            if (baseLevel == null || topLevel == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            if (baseLevel.Elevation.IsThanEq(topLevel.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }
            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            if (floorHeight < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }

        public System.Windows.Forms.Form OwnerForm
        { get { return this; } }

        #region Common members

        public StairsStyles StairsStyle { get { return WinHelper.GetStairsCreateType(this); } }

        public Level BaseLevel { get { return drpBaseLevels.GetTagItemT<Level>(); } }
        public Level TopLevelR { get { return drpTopLevels.GetTagItemT<Level>(); } }
        public double BaseOffset { get { return this.txtBaseOffset.GetDouble(); } }
        public double TopOffset { get { return this.txtBaseOffset.GetDouble(); } }
        /// <summary>
        /// A null or unreadable tread depth becomes 0.
        /// </summary>
        public double TreadDepth { get { return ((double?)drpTreadDepth.GetDouble()).GetValueOrDefault(); } }
        public double RiserHeight { get { return this.txtRiserHeight.GetDouble(); } }

        /// <summary>
        /// Returns 0 when nothing is selected. Both compute methods treat 0 as "no data".
        /// </summary>
        public int RisersNumberTotal
        {
            get
            {
                StairsConfigParams.StepWidthConfigItem entity = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (entity != null)
                {
                    return entity.Step;
                }
                return 0;
            }
        }
        public int RisersNumber1
        {
            get
            {
                StairsConfigParams.StepWidthConfigItem entity = drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (entity != null)
                {
                    return entity.Step;
                }
                return 0;
            }

        }
        /// <summary>
        /// The second run takes whatever the first run does not, for example 20 - 10 = 10.
        /// </summary>
        public int RisersNumber2 { get { return RisersNumberTotal - RisersNumber1; } }
        public int RisersNumber3 { get { return 0; } }

        /// <summary>
        /// The 1200 passed in is the fallback width, the same as the designer default.
        /// </summary>
        public double RunWidth { get { return txtRunWidth.GetDouble(1200); } }
        public double? RunWidthSide { get { return null; } }
        public double StairsSpan { get { return this.txtStairsSpan.GetDouble(); } }
        public double StairsSlope { get { return this.txtStairsSlope.GetDouble(); } }
        #endregion
        #region Special members
        /// <summary>
        /// Falls back to a slab stair when the stair-type box has no tag.
        /// </summary>
        public StairTypeOptions StairTypeOption { get { return (StairTypeOptions)(drpStairsTypes.GetTagItem() ?? StairTypeOptions.Slab); } }
        /// <summary>
        /// Maps the two reverse options to OutSide or Inside according to the landing-beam
        /// checkbox, so callers only see those two values whenever a beam type is selected. Only
        /// with no beam type selected does it fall back by stair type, which can return OutReverse
        /// for a beam stair.
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? option = null;
                var item = drpBeamTypes.GetTagItem();
                if (item != null)
                {
                    option = (StairBeamOptions)item;
                }
                if (option != null)
                {
                    if (option.Value == StairBeamOptions.InReverse || option.Value == StairBeamOptions.OutReverse)
                    {
                        return chkLandingBeam.Checked ? StairBeamOptions.OutSide : StairBeamOptions.Inside;
                    }
                    else
                    {
                        return option.Value;
                    }
                }
                switch (StairTypeOption)
                {
                    case StairTypeOptions.Slab: return StairBeamOptions.OutSide;
                    case StairTypeOptions.Beam: return StairBeamOptions.OutReverse;
                }
                return StairBeamOptions.OutSide;
            }
        }

        /// <summary>
        /// Null when tread and riser parts are turned off. Otherwise the chosen thickness, falling
        /// back to 30.
        /// </summary>
        public double? TreadThickness
        {
            get
            {
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return ((double?)drpTreadThickness.GetDouble(30)).GetValueOrDefault();
            }
        }
        public double? RiserThickness
        {
            get
            {
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return ((double?)drpRiserThickness.GetDouble(30)).GetValueOrDefault();
            }
        }
        /// <summary>
        /// Null when the slab is turned off. For a beam stair it is normally 0, the value selected
        /// by drpStairsTypes_SelectedIndexChanged.
        /// </summary>
        public double? SlabThickness
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return null;
                }
                return drpSlabThickness.GetDouble(100);
            }
        }
        /// <summary>
        /// None when the slab is off, and Smooth when the box has no tag.
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.None;
                }
                var item = drpSlabUnderFace.GetTagItem();
                return item == null ? SlabUnderFaceStyles.Smooth : (SlabUnderFaceStyles)item;
            }
        }

        /// <summary>
        /// The stair-beam size getters return null when the stair beam is off, falling back to 250
        /// wide and 300 high.
        /// </summary>
        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return ((double?)drpStairBeamWidth.GetDouble(250)).GetValueOrDefault();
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
                return ((double?)drpStairBeamHeight.GetDouble(300)).GetValueOrDefault();
            }
        }
        /// <summary>
        /// None when the stair beam is off, and Both when no position tag is set.
        /// </summary>
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return StairBeamPositions.None;
                }
                var item = drpStairBeamPosition.GetTagItem();
                return item == null ? StairBeamPositions.Both : (StairBeamPositions)item;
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
                return ((double?)drpStairBeamToTreadLen.GetDouble(0)).GetValueOrDefault();
            }
            }
        /// <summary>
        /// The landing-beam getters follow chkLandingBeam, which drpBeamTypes_SelectedIndexChanged
        /// may have set and locked.
        /// </summary>
        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                return ((double?)drpLandingBeamWidth.GetDouble(250)).GetValueOrDefault();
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
return ((double?)drpLandingBeamHeight.GetDouble(300)).GetValueOrDefault();
            }
        }
        public double? RunParallelOffset { get { return null; } }
        public bool EqualizeRuns { get { return true; } }
        public double? LandingWidth { get { return null; } }
        public double? LandingLength1
        {
            // The designer default of 1200 doubles as the fallback when the box has no value.
            get { return txtLandingLength.Value ?? 1200; }
        }
        public double? LandingLength2
        {
            get { return null; }
        }

        /// <summary>
        /// Assumes a landing type is selected, since the tag is cast without a null check.
        /// </summary>
        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                return (LangdingTypeOptions)drpLandingTypes.GetTagItem();
            }
        }

        /// <summary>
        /// Maps the two railing checkboxes to one option, with BothSide taking precedence and None
        /// when neither is checked.
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                {
                    return HandRailOptions.BothSide;
                }
                else if (chkRailingLeft.Checked)
                {
                    return HandRailOptions.LeftSide;
                }
                else if (chkRailingRight.Checked)
                {
                    return HandRailOptions.RightSide;
                }
                return HandRailOptions.None;
            }
        }
        #endregion
        

        /// <summary>
        /// Each read returns a new, empty set.
        /// </summary>
        public NamedParamSet Parameters
	    {
	        get { return new NamedParamSet();}
	    }

        /// <summary>
        /// Hands off to ExecuteCommandNew in the base class. InitializeData also calls this once at
        /// the end of loading.
        /// </summary>
        public void Execute()
        {
            ExecuteCommandNew();
        }
        #endregion
    }
}
