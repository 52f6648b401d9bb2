/*
 * Collects the parameters for a single straight-run stair in a Revit model and exposes them
 * through read-only properties that other code reads. Initialization fills the option lists and
 * loads the levels, and then a chain of handlers takes over. Choosing a base level rebuilds the
 * top-level list. Selecting a top level calls ComputeRiserTreadInfo, which takes riser counts from
 * StairsConfigParams by floor height. Selecting a riser count fills the tread-depth list, and a
 * change to its text recomputes span and slope. The stair-type and beam-type selections set the
 * component checkboxes, each checkbox enables its dropdowns, and the getters return null or a None
 * value for any component whose checkbox is cleared, or a fixed default when a dropdown yields no
 * number.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// 单跑直梯创建参数设置窗体
    /// </summary>
    public partial class T1SingleStraightStairsEx : BaseStairsSetup, ZENTANOR.Stairies.Creation.IStairsSetup, IStairsConfig
    {
        /// <summary>
        /// Designer setup runs before AutoConfigForm so that the controls exist by the time it
        /// runs.
        /// </summary>
        public T1SingleStraightStairsEx()
        {
            this.InitializeComponent();

            this.AutoConfigForm();
        }

        /// <summary>
        /// 初始化参数帮助类
        /// </summary>
        protected virtual void InitializeDataHelp()
        {
            //踏步深度不需要保存缓存
            this.drpTreadDepth.AllowCacheHistoryData = false;
            // Every option list is filled first, because the level and riser handlers called later
            // in this method read these controls; the preview image follows StairsStyle, which a
            // subclass can override.
            LoadPrevImage(this.txtImagePrev, this.StairsStyle);
            //加载楼梯类型
            this.drpStairsTypes.LoadItemsT<StairTypeOptions, String>(new StairTypeOptions[2] { StairTypeOptions.Slab, StairTypeOptions.Beam }, new string[] { "板式梯", "梁式梯" });
            //加载梯板参数
            this.drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160,180 });
            // Index 2 of the thickness list is 100, the same value SlabThickness falls back to.
            this.drpSlabThickness.SelectedIndex = 2;

            this.drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, String>(new SlabUnderFaceStyles[2] { SlabUnderFaceStyles.Smooth, SlabUnderFaceStyles.StairStepped }, new string[] { "平滑式", "阶梯式" });
            //加载踏板踢面
            this.drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 of 20 to 60 selects 30 for both tread and riser, the same value the
            // thickness getters fall back to.
            this.drpTreadThickness.SelectedIndex = 1;
            this.drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            this.drpRiserThickness.SelectedIndex = 1;
            //加载梯梁参数
            this.drpStairBeamWidth.LoadItems(new object[] { 100,250, 280, 300, 350,400 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamPosition.LoadItemsT<StairBeamPositions, String>(new StairBeamPositions[4] { StairBeamPositions.Bothsides, StairBeamPositions.Middle, StairBeamPositions.Left, StairBeamPositions.Right }, new string[] { "两侧", "中间", "左侧", "右侧" });
            // The 0 distance is listed first; drpBeamTypes_SelectedIndexChanged selects it by key
            // for forward beams.
            this.drpStairBeamToTreadLen.LoadItems(new object[] { 0,100, 120, 140, 150, 180, 200 });
            //加载平台梁参数
            this.drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            this.drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 selects a landing beam height of 400.
            this.drpLandingBeamHeight.SelectedIndex = 2;

            // LoadFormData runs here before the levels are loaded, and runs once more at the end
            // after the riser and tread values are computed.
            LoadFormData();
            //加载标高数据
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();
            // LoadLevel fills both level lists between BeginLoad and EndLoad.
            this.LoadLevel(this.drpTopLevels, this.drpBaseLevels);
            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();
            //顶部标高
            this.drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);
            // The base handler is called directly so the top list is narrowed to levels above the
            // chosen base; ComputeRiserTreadInfo then runs once more for the final level pair.
            this.ComputeRiserTreadInfo();
            this.LoadFormData();
        }

        /// <summary>
        /// 初始化界面数据
        /// </summary>
        protected override void InitializeData()
        {
            // The base setup runs first, then the lists and computed values are filled, and only
            // after that Execute calls ExecuteCommandNew on the populated form.
            base.InitializeData();

            this.InitializeDataHelp();
            //刷新
            this.Execute();
        }

        #region 控件选择事件处理

        #region 段落参数

        /// <summary>
        /// 踏板与踢面厚度是否可用
        /// </summary>
        protected virtual void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            // Tread and riser thickness share one checkbox; drpStairsTypes_SelectedIndexChanged
            // sets it, which reaches this handler whenever that changes its value.
            this.drpRiserThickness.Enabled = this.chkTreadRiser.Checked;
            this.drpTreadThickness.Enabled = this.chkTreadRiser.Checked;
        }

        /// <summary>
        /// 梯板复选框
        /// </summary>
        protected virtual void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            // Thickness and underside style are disabled together; the getters read the checkbox
            // itself and return null and SlabUnderFaceStyles.None while it is cleared.
            this.drpSlabThickness.Enabled = this.chkStairSlab.Checked;
            this.drpSlabUnderFace.Enabled = this.chkStairSlab.Checked;
        }

        /// <summary>
        /// 梯梁参数
        /// </summary>
        protected virtual void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            // All four stair beam dropdowns follow one checkbox, and the four stair beam getters
            // return null or StairBeamPositions.None while it is cleared.
            this.drpStairBeamWidth.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamHeight.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamPosition.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamToTreadLen.Enabled = this.chkStairBeam.Checked;
        }

        /// <summary>
        /// 平台梁参数
        /// </summary>
        protected virtual void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            // drpBeamTypes_SelectedIndexChanged fixes this checkbox for the Exist and None options
            // and leaves it editable for the others.
            drpLandingBeamWidth.Enabled = this.chkLandingBeam.Checked;
            drpLandingBeamHeight.Enabled = this.chkLandingBeam.Checked;
        }

        #endregion 段落参数

        #region 标高参数

        /// <summary>
        /// 底部标高与顶部标高的对应修改
        /// </summary>
        protected virtual void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each level item carries its Level in Tag; nothing is rebuilt when no base item is
            // selected.
            KeyValueEntity item = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (item != null)
            {
                Level baseLevel = item.Tag as Level;
                // Levels are reread from the document on each change and sorted with LevelCompare
                // before filtering.
                List<Level> levels = this.wrapper.Doc.FilterElements<Level>();
                levels.Sort(new LevelCompare());

                this.drpTopLevels.BeginLoad();
                this.drpTopLevels.Items.Clear();
                foreach (Level level in levels)
                {
                    // Elevations are compared after rounding to two decimals, so only levels
                    // strictly higher at that precision are listed; one within rounding of the
                    // base is left out.
                    if (Math.Round(level.Elevation, 2) > Math.Round(baseLevel.Elevation, 2))
                    {
                        this.drpTopLevels.Items.Add(level.CreateKeyValueItem());
                    }
                }
                this.drpTopLevels.EndLoad();

                // The first entry is selected after EndLoad, which raises
                // drpTopLevels_SelectedIndexChanged and recomputes the risers; with no higher
                // level the list stays empty.
                if (this.drpTopLevels.Items.Count > 0)
                {
                    drpTopLevels.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 顶部楼梯改变时候，进行计算
        /// </summary>
        protected virtual void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every top-level change reruns the full riser and tread computation, including
            // validation of the level pair.
            this.ComputeRiserTreadInfo();
        }

        #endregion 标高参数

        #region 梯段各参数
        /// <summary>
        /// 根据踏步总数，计算踏步高度
        /// </summary>
        protected virtual void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the tread-depth choices from the Widths of the selected riser-count item.
            drpTreadDepth.BeginLoad();
            StairsConfigParams.StepWidthConfigItem item = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            this.drpTreadDepth.Items.Clear();
            this.drpTreadDepth.Items.AddRange(item.Widths.ToList<object>().ToArray());

            int[] steps = item.Widths;
            // With several widths the dropdown stays enabled and its range runs from the first to
            // the last entry; with a single width it is disabled and the range collapses to that
            // width.
            if (steps.Length > 1)
            {
                this.drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = steps[0];
                drpTreadDepth.MaxValue = steps[steps.Length - 1];
            }
            else
            {
                this.drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = steps[0];
                drpTreadDepth.MaxValue = steps[0];
            }

            // The index is cleared before EndLoad and set to 0 afterwards, so the final selection
            // is a change from -1 made after loading ends.
            this.drpTreadDepth.SelectedIndex = -1;

            drpTreadDepth.EndLoad();

            if (this.drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 当楼梯类型选择改变时候，连带其他参数也进行修改
        /// </summary>
        protected virtual void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting Checked here also runs the checkbox handlers, so the dependent dropdowns
            // follow; slab stairs lock the beam and tread-riser boxes off, while beam stairs turn
            // all three on with a 0 slab and stepped underside.
            StairTypeOptions type = this.StairTypeOption;
            switch (type)
            {
                case StairTypeOptions.Slab:       //板式
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = false;
                    this.chkTreadRiser.Checked = false;
                    this.chkStairBeam.Enabled = false;
                    this.chkTreadRiser.Enabled = false;
                    this.drpSlabThickness.SelectItemBykey("100");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());

                    // Reloading drpBeamTypes changes which options StairBeamOption can report, and
                    // so how the span is computed.
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, String>(new StairBeamOptions[2] { StairBeamOptions.Exist, StairBeamOptions.None }, new string[] { "有平台梁", "无平台梁" });
                    break;
                case StairTypeOptions.Beam:       //梁式
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = true;
                    this.chkTreadRiser.Checked = true;
                    this.chkStairBeam.Enabled = true;
                    this.chkTreadRiser.Enabled = true;
                    this.drpSlabThickness.SelectItemBykey("0");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.StairStepped.ToString());
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, String>(new StairBeamOptions[2] { StairBeamOptions.Forward, StairBeamOptions.Inverted }, new string[] { "正梁", "反梁" });
                    break;
            }
        }

        protected virtual void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exist and None fix the landing beam checkbox to match and lock it; Forward and
            // Inverted leave it cleared but editable, and StairBeamOption then reads it to report
            // Exist or None.
            StairBeamOptions option = (StairBeamOptions)this.drpBeamTypes.GetTagItem();
            switch (option)
            {
                case StairBeamOptions.Exist:
                    chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.None:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                default:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            //如果选择了正梁
            if (option == StairBeamOptions.Forward)
            {
                // A forward beam resets the beam-to-tread distance to the 0 entry.
                this.drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        protected virtual void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            // Any text change in tread depth, typed or selected, recomputes span and slope without
            // revalidating the levels.
            this.ComputeStairsSpanSlope();
        }
        #endregion 梯段各参数

        #endregion 控件选择事件处理

        #region 辅助计算函数

        /// <summary>
        /// 计算踏步信息与梯段长度，梯段坡度
        /// </summary>
        /// <returns>true表示成功，false表示失败</returns>
        protected virtual bool ComputeRiserTreadInfo()
        {
            //验证标高数据
            if (this.ValidateParams() == false) return false;

            // ValidateParams has already shown a message and stopped this method when levels or
            // heights are unusable, so both levels are non-null here.
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;

            // Riser counts are looked up from the level-to-level height alone; the offsets take
            // part in ValidateParams but not in this figure.
            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();//楼层高度

            int setCategory = 0;
            StairsConfigParams.StepWidthConfigItem[] stepWidthConfig;
            //根据配置文件中的参数的设定来计算踏步
            bool bl = StairsConfigParams.GetFloorTreadConfigs(floorHeight, out setCategory, out stepWidthConfig);
            // A missing configuration only shows a notice here and does not return.
            if (bl == false)
            {
                MessageShowBase.Infomation("楼层高度 " + floorHeight + " 在标准中没有获取对应的设定");
            }
            // The riser list is rebuilt from the configuration items, and the first is selected
            // after EndLoad, which fills the tread depths through
            // drpRisersNumber_SelectedIndexChanged.
            this.drpRisersNumber.BeginLoad();
            this.drpRisersNumber.Items.Clear();
            foreach (var item in stepWidthConfig)
            {
                this.drpRisersNumber.Items.Add(item);
            }
            this.drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            if (this.drpRisersNumber.Items.Count > 0)
            {
                this.drpRisersNumber.SelectedIndex = 0;
            }
            // A count of 0 means no riser item is selected.
            int risesNum = this.RisersNumberTotal;
            if (risesNum == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // Example: a floor height of 3000 over 18 risers gives 166.67, rounded to 167.
            double riseHeight = Math.Round(floorHeight / risesNum, 0);//近似值高度，四舍五入
            this.txtRiserHeight.Text = riseHeight.ToString();

            // ComputeStairsSpanSlope writes the riser height again and then derives span and
            // slope.
            this.ComputeStairsSpanSlope();

            return true;
        }

        /// <summary>
        /// 根据踏步高度，踏步总数，踏步深度计算【梯段高度】，【梯段长度】
        /// </summary>
        /// <returns></returns>
        protected bool ComputeStairsSpanSlope()
        {
            // Unlike ComputeRiserTreadInfo, this returns false without any message when no riser
            // count is selected or a level is missing.
            int risesNum = this.RisersNumberTotal;
            if (risesNum <= 0)
            {
                return false;
            }
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;
            if (baseLevel == null || topLevel == null) return false;
            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();//楼层高度
            // The riser height must be written to txtRiserHeight before the slope step, because
            // RiserHeight reads that text back.
            double riseHeight = Math.Round(floorHeight / risesNum, 0);//近似值高度，四舍五入
            this.txtRiserHeight.Text = riseHeight.ToString();
            //梯段长度
            double stairsLen = 0;
            // With a landing beam the span is one tread shorter: 18 risers at 260 give 17 × 260 =
            // 4420, otherwise 18 × 260 = 4680; StairBeamOption maps Forward and Inverted to Exist
            // or None.
            if (this.StairBeamOption == StairBeamOptions.Exist)//有平台梁
            {
                stairsLen = (risesNum - 1) * this.TreadDepth;
            }
            else
            {
                stairsLen = (risesNum) * this.TreadDepth;
            }
            this.txtStairsSpan.Text = stairsLen.ToString();
            //计算梯段坡度
            double slopeAngle = Math.Atan(this.RiserHeight / this.TreadDepth);//弧度值获取
            // Example: riser 167 over tread 260 gives atan(0.642), about 0.571 radians, which
            // ToAngle converts before rounding to one decimal.
            this.txtStairsSlope.Text = Math.Round(slopeAngle.ToAngle(), 1).ToString();

            return true;
        }
        #endregion 辅助计算函数

        #region 属性值

        /// <summary>
        /// 图片的插入位置
        /// </summary>
        public InsertLocations InsertLocation { get { return this.txtImagePrev.InsertLocation; } }

        /// <summary>
        /// 参数合法性验证
        /// </summary>
        public virtual bool ValidateParams()
        {
            // Checks run in order: both levels chosen, base not at or above top, level-to-level
            // height at least 2000, then the offset-adjusted height from 2000 to 10000; each
            // failure shows its own message.
            Level baseLevel = this.BaseLevel;
            Level topLevel = this.TopLevelR;
            if (baseLevel == null || topLevel == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // IsThanEq is applied to the raw API elevations, before FromAPI conversion.
            if (baseLevel.Elevation.IsThanEq(topLevel.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }

            double floorHeight = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();//楼层高度
            if (floorHeight < 2000)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度小于2米！");
                return false;
            }
            // Example: 3000 between levels with base offset 200 and top offset 0 gives 2800, which
            // passes; a base offset of 1200 would give 1800 and fail.
            floorHeight -= this.BaseOffset;
            floorHeight += this.TopOffset;
            if (floorHeight < 2000 || floorHeight > 10000)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度不合法！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The form itself is returned as the owner.
        /// </summary>
        public virtual Form OwnerForm { get { return this; } }

        /// <summary>
        /// Subclasses override this; it also selects the preview image in InitializeDataHelp.
        /// </summary>
        public virtual StairsStyles StairsStyle { get { return StairsStyles.One; } }

        /// <summary>
        /// Both levels come from the Tag of the selected item in their dropdowns.
        /// </summary>
        public virtual Autodesk.Revit.DB.Level BaseLevel { get { return this.drpBaseLevels.GetTagItemT<Level>(); } }

        public virtual Autodesk.Revit.DB.Level TopLevelR { get { return this.drpTopLevels.GetTagItemT<Level>(); } }

        public virtual double BaseOffset { get { return this.txtBaseOffset.GetDouble(); } }

        public virtual double TopOffset { get { return this.txtTopOffset.GetDouble(); } }

        /// <summary>
        /// An empty or unreadable tread depth counts as 0.
        /// </summary>
        public virtual double TreadDepth { get { return this.drpTreadDepth.GetDouble() ?? 0; } }

        public virtual double RiserHeight { get { return this.txtRiserHeight.GetDouble(); } }

        /// <summary>
        /// A single straight run has one riser count, so the total equals RisersNumber1 while
        /// RisersNumber2 and RisersNumber3 stay 0.
        /// </summary>
        public virtual int RisersNumberTotal
        {
            get
            {
                return this.RisersNumber1;
            }
        }

        public virtual int RisersNumber1
        {
            get
            {
                // Returns the Step of the selected configuration item, or 0 with no selection,
                // which ComputeRiserTreadInfo reports as bad data.
                StairsConfigParams.StepWidthConfigItem item = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item != null)
                {
                    return item.Step;
                }
                return 0;
            }
        }

        public virtual int RisersNumber2 { get { return 0; } }

        public virtual int RisersNumber3 { get { return 0; } }

        /// <summary>
        /// 1200, the initial width in the designer, is passed to GetDouble as the default.
        /// </summary>
        public virtual Double RunWidth { get { return this.txtRunWidth.GetDouble(1200); } }

        /// <summary>
        /// No side width applies to a single run.
        /// </summary>
        public virtual double? RunWidthSide { get { return null; } }

        public virtual Double StairsSpan { get { return this.txtStairsSpan.GetDouble(); } }

        public virtual double StairsSlope { get { return this.txtStairsSlope.GetDouble(); } }

        public virtual StairTypeOptions StairTypeOption
        {
            get
            {
                // With no selection the stair type defaults to slab.
                object t = this.drpStairsTypes.GetTagItem();
                if (t != null)
                {
                    return (StairTypeOptions)t;
                }
                return StairTypeOptions.Slab;
            }
        }

        public virtual StairBeamOptions StairBeamOption
        {
            get
            {
                // Forward and Inverted are mapped to Exist or None from the landing beam checkbox,
                // while Exist and None pass through; for example Inverted with the checkbox
                // cleared yields None.
                StairBeamOptions? stairBeamOption = null;
                object t = this.drpBeamTypes.GetTagItem();
                if (t != null)
                {
                    stairBeamOption = (StairBeamOptions)t;
                }
                if (stairBeamOption != null)
                {
                    if (stairBeamOption.Value == StairBeamOptions.Forward || stairBeamOption.Value == StairBeamOptions.Inverted)
                    {
                        //要平台梁则为有平台梁，否则为无平台梁
                        if (this.chkLandingBeam.Checked == false) return StairBeamOptions.None;
                        return StairBeamOptions.Exist;
                    }
                    return stairBeamOption.Value;
                }
                //根据楼梯类型设置平台梁
                switch (this.StairTypeOption)          //获取楼梯类型
                {
                    // Without a beam-type selection the stair type decides: slab gives Exist, beam
                    // gives Forward, anything else Exist.
                    case StairTypeOptions.Slab:       //板式
                        return StairBeamOptions.Exist;
                    case StairTypeOptions.Beam:       //梁式
                        return StairBeamOptions.Forward;
                }
                return StairBeamOptions.Exist;
            }
        }

        public virtual double? TreadThickness
        {
            get
            {
                // Null means no tread component; an unreadable selection falls back to 30, the
                // same as the initial selection.
                if (!this.chkTreadRiser.Checked) return null;

                double? t = this.drpTreadThickness.GetDouble();
                if (t != null)
                {
                    return t.Value;
                }
                return 30;
            }
        }

        public virtual double? RiserThickness
        {
            get
            {
                if (!this.chkTreadRiser.Checked) return null;
                double? r = this.drpRiserThickness.GetDouble();
                if (r != null)
                {
                    return r.Value;
                }
                return 30;
            }
        }

        public virtual double? SlabThickness
        {
            get
            {
                // Fallback 100 matches the initial slab selection; a beam stair selects 0, which
                // comes back as 0 rather than null.
                if (!this.chkStairSlab.Checked) return null;
                double? r = this.drpSlabThickness.GetDouble();
                if (r != null)
                {
                    return r.Value;
                }
                return 100;
            }
        }

        public virtual SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                // A cleared slab checkbox gives None rather than null, since the result is an
                // enum.
                if (!this.chkStairSlab.Checked) return SlabUnderFaceStyles.None;
                object t = this.drpSlabUnderFace.GetTagItem();
                if (t != null)
                {
                    return (SlabUnderFaceStyles)t;
                }
                return SlabUnderFaceStyles.Smooth;
            }
        }

        public virtual double? StairBeamWidth
        {
            get
            {
                // The 250 and 300 fallbacks apply only when the dropdown yields no number.
                if (!this.chkStairBeam.Checked) return null;

                double? v = this.drpStairBeamWidth.GetDouble();
                if (v != null)
                {
                    return v.Value;
                }
                return 250;
            }
        }

        public virtual double? StairBeamHeight
        {
            get
            {
                if (!this.chkStairBeam.Checked) return null;

                double? v = this.drpStairBeamHeight.GetDouble();
                if (v != null)
                {
                    return v.Value;
                }
                return 300;
            }
        }

        public virtual StairBeamPositions StairBeamPosition
        {
            get
            {
                // With no selection the position defaults to both sides.
                if (!this.chkStairBeam.Checked) return StairBeamPositions.None;
                object t = this.drpStairBeamPosition.GetTagItem();
                if (t != null)
                {
                    return (StairBeamPositions)t;
                }
                return StairBeamPositions.Bothsides;
            }
        }

        public virtual double? StairBeamToTreadLen
        {
            get
            {
                // Fallback is 0, the same value a forward beam selects.
                if (!this.chkStairBeam.Checked) return null;

                double? v = this.drpStairBeamToTreadLen.GetDouble();
                if (v != null)
                {
                    return v.Value;
                }
                return 0;
            }
        }

        public virtual double? LandingBeamWidth
        {
            get
            {
                // Landing beam fallbacks are 250 wide and 300 high.
                if (!this.chkLandingBeam.Checked) return null;

                double? v = this.drpLandingBeamWidth.GetDouble();
                if (v != null)
                {
                    return v.Value;
                }
                return 250;
            }
        }

        public virtual double? LandingBeamHeight
        {
            get
            {
                if (!this.chkLandingBeam.Checked) return null;

                double? v = this.drpLandingBeamHeight.GetDouble();
                if (v != null)
                {
                    return v.Value;
                }
                return 300;
            }
        }

        /// <summary>
        /// These landing and multi-run values have no meaning for a single straight run, so they
        /// return null or neutral values, and EqualizeRuns stays true.
        /// </summary>
        public virtual double? RunParallelOffset
        {
            get { return null; }
        }

        public virtual double? SideRunWidth
        {
            get { return null; }
        }

        public virtual bool EqualizeRuns
        {
            get { return true; }
        }

        public virtual double? LandingWidth
        {
            get { return null; }
        }

        public virtual double? LandingLength1
        {
            get { return null; }
        }

        public virtual double? LandingLength2
        {
            get { return null; }
        }

        public virtual LangdingTypeOptions LangdingTypeOption
        {
            get { return LangdingTypeOptions.NONE; }
        }

        public virtual HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes give BT_Both, one box gives its own side, and none gives NONE.
                if (this.chkRailingLeft.Checked && this.chkRailingRight.Checked) return HandRailOptions.BT_Both;

                if (this.chkRailingLeft.Checked) return HandRailOptions.BT_Left;

                if (this.chkRailingRight.Checked) return HandRailOptions.BT_Right;

                return HandRailOptions.NONE;
            }
        }

        /// <summary>
        /// A new empty set is returned on every read.
        /// </summary>
        public virtual NamedParamSet Parameters { get { return new NamedParamSet(); } }

        #endregion 属性值

        #region 接口的实现

        public virtual void Execute()
        {
            // InitializeData calls this after the form is filled.
            this.ExecuteCommandNew();
        }

        #endregion 接口的实现

        private void txtBaseOffset_Leave(object sender, EventArgs e)
        {
            // Leaving either offset box recomputes the risers, which reruns ValidateParams on the
            // new offset-adjusted height.
            this.ComputeRiserTreadInfo();
        }

        private void txtTopOffset_Leave(object sender, EventArgs e)
        {
            this.ComputeRiserTreadInfo();
        }
    }
}
