/*
 * A Windows Forms dialog, built on BaseStairsSetup, gathers the settings for a Revit stair and
 * exposes them as read-only properties for the stair-creation code. The middle run and the side
 * runs get separate widths. InitializeData fills the option lists, loads the levels and runs a
 * first calculation before it calls Execute. Control events then chain in a fixed order: a
 * base-level change rebuilds the top-level list, and a top-level change reloads the riser-count
 * list. A riser-count change rebuilds the tread-depth and first-run lists, and a tread-depth text
 * change recomputes riser height, run length and slope. No field caches a result: every property
 * reads its control at the moment it is read.
 */
#region using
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
    /// <summary>
    /// Serves both as the setup form (IStairsSetup, through Execute) and as the parameter source
    /// (IStairsConfig, through the properties). Each property reflects the controls as they stand
    /// when the caller reads it.
    /// </summary>
    public class T6DoubleSpliteRolateStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        #region Controls
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        protected System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Preview picture with up to four pickable insert corners (AllowMaxInsert is 4 in the
        /// designer). InsertLocation reads the corner the user picked here.
        /// </summary>
        protected InsertPointPictureBox txtImagePrev;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Width of the middle run. RunWidth falls back to 1200 when the box holds no number.
        /// </summary>
        protected NumericTextBox txtRunWidth;
        protected System.Windows.Forms.Label label3;
        /// <summary>
        /// Each item's Tag holds the Revit Level. BaseLevel and TopLevelR read the Tag, not the
        /// display text.
        /// </summary>
        protected ComboBoxEx drpBaseLevels;
        protected System.Windows.Forms.Label label6;
        protected ComboBoxEx drpTopLevels;
        protected System.Windows.Forms.Label label8;
        protected ComboBoxEx drpStairsTypes;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label4;
        protected NumericTextBox txtStairsSpan;
        protected System.Windows.Forms.Label label11;
        protected NumericTextBox txtRiserHeight;
        protected System.Windows.Forms.Label label15;
        protected ComboBoxEx drpBeamTypes;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Items are StairsConfigParams.StepWidthConfigItem objects, not plain numbers.
        /// RisersNumberTotal reads their Step, and the riser-count handler reads their Widths.
        /// </summary>
        protected ComboBoxEx drpRisersNumber;
        protected System.Windows.Forms.GroupBox groupBox4;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected ComboBoxEx drpSlabThickness;
        protected ComboBoxEx drpSlabUnderFace;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.CheckBox chkStairSlab;
        protected System.Windows.Forms.GroupBox groupBox6;
        protected System.Windows.Forms.CheckBox chkTreadRiser;
        protected ComboBoxEx drpTreadThickness;
        protected ComboBoxEx drpRiserThickness;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.GroupBox groupBox7;
        protected System.Windows.Forms.CheckBox chkStairBeam;
        protected ComboBoxEx drpStairBeamWidth;
        protected ComboBoxEx drpStairBeamHeight;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label20;
        protected ComboBoxEx drpStairBeamPosition;
        protected ComboBoxEx drpStairBeamToTreadLen;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.GroupBox groupBox8;
        protected System.Windows.Forms.CheckBox chkLandingBeam;
        protected ComboBoxEx drpLandingBeamWidth;
        protected ComboBoxEx drpLandingBeamHeight;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label25;
        protected NumericTextBox txtStairsSlope;
        protected System.Windows.Forms.CheckBox chkRailingRight;
        protected System.Windows.Forms.CheckBox chkRailingLeft;
        /// <summary>
        /// The designer sets no DropDownList style on this combo, so the user can type a depth as
        /// well as pick one. Each text change recomputes span and slope.
        /// </summary>
        protected ComboBoxEx drpTreadDepth;
        /// <summary>
        /// Holds the riser count of the first run. The second run's count is derived from it and
        /// the total, so no second control is needed.
        /// </summary>
        private ComboBoxEx drpRisersNumber1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// The designer sets a minimum of 50 and a starting value of 300 here. RunParallelOffset
        /// reads this box.
        /// </summary>
        private NumericTextBox txtRunParallelOffset;
        private ComboBoxEx drpLandingTypes;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Read back by LandingLength1. The designer default is 1200.
        /// </summary>
        private NumericTextBox txtLandingLength;
        /// <summary>
        /// Width of the side runs, read by RunWidthSide with a fallback of 1200.
        /// </summary>
        protected NumericTextBox txtRunWidthSide;
        protected System.Windows.Forms.Label label14;
        /// <summary>
        /// Read by BaseOffset, with 0 when the box holds no number.
        /// </summary>
        protected NumericTextBox txtBaseOffset;
        protected System.Windows.Forms.Label label26;

        #endregion
        /// <summary>
        /// InitializeComponent has to come first: it creates every control and attaches the event
        /// handlers, so AutoConfigForm finds all the controls in place.
        /// </summary>
        public T6DoubleSpliteRolateStairs()
            : base()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        #region override functions
        /// <summary>
        /// Order matters here. The fixed option lists are filled before the levels, because
        /// selecting the levels triggers calculations that read the beam option and tread depth.
        /// Execute runs last, so it uses fully computed values.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // Tread depth is filled fresh for each riser count, so cached history values are
            // turned off for it.
            drpTreadDepth.AllowCacheHistoryData = false;
            // The preview image depends on StairsStyle. FillInsertPoint runs after the image is
            // loaded so the pickable corners match it.
            LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint();

            // LoadItemsT pairs each enum value with the display text at the same index. GetTagItem
            // later returns the enum value, not the text, so both arrays must keep the same length
            // and order.
            drpStairsTypes.LoadItemsT<StairTypeOptions, string>(new[] { StairTypeOptions.SlabStair, StairTypeOptions.BeamStair }, new[] { "板式梯", "梁式梯" });
            drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 in the list above is 100.
            drpSlabThickness.SelectedIndex = 2;//默认100
            drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(new[] { SlabUnderFaceStyles.Smooth, SlabUnderFaceStyles.Ladder }, new[] { "平滑式", "阶梯式" });
            drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 in both thickness lists is 30, the same value the TreadThickness and
            // RiserThickness getters use as their fallback.
            drpTreadThickness.SelectedIndex = 1;
            drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            drpRiserThickness.SelectedIndex = 1;
            drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(new[]{StairBeamPositions.All, StairBeamPositions.Center,
                    StairBeamPositions.Left, StairBeamPositions.Right
                }, new[] { "两侧", "中间", "左侧", "右侧" });
            // The list includes 0, because the beam-type handler selects the item with key "0" for
            // one of the beam options.
            drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });
            drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 in the list above is 400.
            drpLandingBeamHeight.SelectedIndex = 2;//400
            // LangdingTypeOption casts this list's tag directly, so the list is filled here,
            // before any property is read.
            drpLandingTypes.LoadItemsT<LangdingTypeOptions, string>(new[]{  LangdingTypeOptions.IntegralPltform,
                            LangdingTypeOptions.NonIntegralPltform, }, new[] { "整体平台", "非整体平台" });
            LoadFormData();
            // The level lists are filled inside BeginLoad/EndLoad, so their change handlers do not
            // run halfway through the load. The base handler is then called by hand to build the
            // top list that matches the chosen base level.
            drpTopLevels.BeginLoad();
            drpBaseLevels.BeginLoad();
            LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);
            //other
            ComputeRiserTreadInfo();
            LoadFormData();
            // The stair is created right away with the values loaded into the form.
            Execute();
        }

        /// <summary>
        /// Only enables or disables the two thickness combos. TreadThickness and RiserThickness
        /// themselves check the same checkbox and return null while it is cleared.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }

        /// <summary>
        /// Setting chkStairSlab.Checked from code, as the stair-type handler does, also runs this
        /// handler. This keeps the slab combos' enabled state in step with the checkbox.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

        /// <summary>
        /// Runs when the stair-type handler sets chkStairBeam.Checked. For a slab stair it
        /// therefore disables all four beam combos.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }

        /// <summary>
        /// Runs when the beam-type handler sets the landing-beam checkbox, so the width and height
        /// combos follow that option.
        /// </summary>
        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            this.drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }
        /// <summary>
        /// 底部标高选择变化后校验顶部标高
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selected base level, the top list is left exactly as it was.
            var item = this.drpBaseLevels.SelectedItem as KeyValueEntity;
            if (item != null)
            {
                var baseLevel = item.Tag as Level;
                // All Level elements of the current document are read and sorted with LevelCompare
                // before filtering. The top list keeps that order, and index 0 below is its first
                // entry.
                var levels = this.wrapper.Doc.FilterElements<Level>();
                levels.Sort(new LevelCompare());
                this.drpTopLevels.BeginLoad();
                this.drpTopLevels.Items.Clear();
                foreach (var item1 in levels)
                {
                    // Both elevations are rounded to two decimals before the compare, so a level
                    // that differs from the base only by a tiny float error is not offered as a
                    // top level.
                    if (Math.Round(item1.Elevation, 2) > Math.Round(baseLevel.Elevation, 2))
                    {
                        this.drpTopLevels.Items.Add(item1.CreateKeyValueItem());
                    }
                }
                this.drpTopLevels.EndLoad();
                // Selecting index 0 fires the top-level change handler, which recomputes riser and
                // tread data for the new pair of levels.
                if (this.drpTopLevels.Items.Count > 0)
                {
                    this.drpTopLevels.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Recomputing here also reloads the riser-count list, which in turn resets the tread depth
        /// and the first-run split.
        /// </summary>
        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// Rebuilds the two lists that depend on the chosen total: the allowed tread depths and the
        /// first-run riser counts.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();
            // The riser-count items come from StairsConfigParams. Their Widths array lists the
            // tread depths allowed for that count and is expected to hold at least one entry.
            // Index 0 is read in both branches.
            var rndItem = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            this.drpTreadDepth.Items.Clear();
            // The int widths are boxed into objects so they can be added to the combo's item
            // collection.
            this.drpTreadDepth.Items.AddRange(rndItem.Widths.ToList<object>().ToArray());
            var wdInts = rndItem.Widths;
            // With several allowed depths the user may type a value between the first and last
            // entries. With only one, the box is locked to that single value.
            if (wdInts.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = wdInts[0];
                drpTreadDepth.MaxValue = wdInts[wdInts.Length - 1];
            }
            else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = wdInts[0];
                drpTreadDepth.MaxValue = wdInts[0];
            }
            // The selection is cleared before EndLoad and set again afterwards, so the
            // text-changed recompute runs once with a depth from the new list.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (this.drpTreadDepth.Items.Count > 0)
            {
                this.drpTreadDepth.SelectedIndex = 0;
            }

            drpRisersNumber1.BeginLoad();
            this.drpRisersNumber1.Items.Clear();
            // The first-run choices are 1 to total − 1, so each of the two runs keeps at least one
            // riser. Each item gets an empty width array because only its Step is read back.
            for (int i = 1; i < RisersNumberTotal; i++)
            {
                this.drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[] { }));
            }
            drpRisersNumber1.EndLoad();
            if (this.drpRisersNumber1.Items.Count > 0)
            {
                // The default pick puts the split near the middle. With a total of 20 the items
                // are 1..19, index 9 selects 10, and RisersNumber2 becomes 10. With 21 the index
                // is 10, which selects 11 and leaves 10 for the second run.
                this.drpRisersNumber1.SelectedIndex = (RisersNumberTotal - 1) / 2;
            }
        }
        /// <summary>
        /// Setting the checkboxes here raises their CheckedChanged handlers, so the related combos
        /// are enabled or disabled as a side effect. Reloading drpBeamTypes in turn raises the
        /// beam-type handler.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.StairTypeOption)
            {
                case StairTypeOptions.SlabStair://板式梯
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = false;
                    this.chkTreadRiser.Checked = false;
                    // For a slab stair the beam and tread/riser parts are forced off and locked.
                    // The slab stays on with a default thickness of 100.
                    this.chkStairBeam.Enabled = false;
                    this.chkTreadRiser.Enabled = false;
                    this.drpSlabThickness.SelectItemBykey("100");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());
                    // The beam-type list is reloaded for each stair type. The beam handler then
                    // runs and updates the landing-beam checkbox.
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new[] { StairBeamOptions.UseLangdingBeam, StairBeamOptions.NoLandingBeam }, new[] { "有平台梁", "无平台梁" });
                    break;
                case StairTypeOptions.BeamStair://梁式梯
                    // For a beam stair the slab is kept but its thickness is set to 0 and its
                    // underside to stepped, so the stair beams carry the treads.
                    this.chkStairSlab.Checked = true;
                    this.chkStairBeam.Checked = true;
                    this.chkTreadRiser.Checked = true;
                    this.chkStairBeam.Enabled = true;
                    this.chkTreadRiser.Enabled = true;
                    this.drpSlabThickness.SelectItemBykey("0");
                    this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Ladder.ToString());
                    this.drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new[] { StairBeamOptions.OppositePlatformBeam, StairBeamOptions.OppositeLandingBeam }, new[] { "正梁", "反梁" });
                    break;
            }
        }

        /// <summary>
        /// The tag is cast straight to StairBeamOptions. This runs each time either beam list set
        /// is loaded by the stair-type handler.
        /// </summary>
        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var regBeam = (StairBeamOptions)this.drpBeamTypes.GetTagItem();
            switch (regBeam)
            {
                // For the two slab-style options the landing-beam checkbox is set and locked, so
                // the user cannot contradict the chosen option. For the beam-stair options it
                // stays editable and is cleared by default.
                case StairBeamOptions.UseLangdingBeam://有平台梁
                    this.chkLandingBeam.Checked = true;
                    this.chkLandingBeam.Enabled = false;
                    break;

                case StairBeamOptions.NoLandingBeam://无平台梁
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = false;
                    break;

                default:
                    this.chkLandingBeam.Checked = false;
                    this.chkLandingBeam.Enabled = true;
                    break;
            }

            // This beam option resets the step-to-beam distance to 0.
            if (regBeam == StairBeamOptions.OppositePlatformBeam)
            {
                this.drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// Runs both for a typed value and for a selection set from code, including the index 0 set
        /// by the riser-count handler.
        /// </summary>
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            ComputeStairsSpanSlope();
        }
        #endregion
        #region private functions
        /// <summary>
        /// Validates the levels, looks up the allowed riser counts for the storey height and loads
        /// them into drpRisersNumber. Selecting the first count chains into the tread-depth and
        /// first-run lists. It then writes the riser height and calls ComputeStairsSpanSlope. It
        /// returns true only when all of this finishes.
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            if (!ValidateParams())
            {
                // When validation fails, the earlier riser list, riser height and span are left as
                // they were.
                return false;
            }
            var baseLevel = this.BaseLevel;
            var topLevel = this.TopLevelR;
            // Storey height is the difference of the two level elevations after FromAPI
            // conversion. The same formula appears in ComputeStairsSpanSlope.
            var heightVal = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            int total = 0;
            StairsConfigParams.StepWidthConfigItem[] widthCfgItems = null;
            // The allowed riser counts and tread widths are looked up from the storey height. A
            // failed lookup only shows a message and continues.
            bool result = StairsConfigParams.GetFloorTreadConfigs(heightVal, out total, out widthCfgItems);
            if (!result)
            {
                MessageShowBase.Infomation("楼层高度 " + heightVal + " 在标准中没有获取对应的设定");
            }
            //load
            this.drpRisersNumber.BeginLoad();
            this.drpRisersNumber.Items.Clear();
            foreach (var item in widthCfgItems)
            {
                this.drpRisersNumber.Items.Add(item);
            }
            // The same clear-then-select pattern as the tread list is used here, so the
            // riser-count handler fires after loading and rebuilds the tread-depth and first-run
            // lists.
            this.drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            if (this.drpRisersNumber.Items.Count > 0)
            {
                this.drpRisersNumber.SelectedIndex = 0;
            }
            //fill data
            int step = this.RisersNumberTotal;
            // A total of 0 means no riser item was selected. Dividing by it would give an infinite
            // riser height, so the method stops here.
            if (step == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // heightVal is a double, so this is floating division before rounding. For example,
            // 3300 / 21 = 157.14, which is written as 157.
            double riserHeightVal = Math.Round(heightVal / step, 0);
            txtRiserHeight.Text = riserHeightVal.ToString();
            ComputeStairsSpanSlope();
            return true;
        }

        /// <summary>
        /// 计算踏步高度、梯段长度和梯段坡度
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            int step = this.RisersNumberTotal;
            if (step <= 0)
            {
                return false;
            }
            var baseLevel = this.BaseLevel;
            var topLevel = this.TopLevelR;
            // Levels are checked again here because this method can run from the tread-depth
            // handler without a prior ValidateParams.
            if (baseLevel == null || topLevel == null) return false;
            var heightVal = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            // Riser height is the storey height divided by the total riser count, rounded to a
            // whole number. For example, 3000 / 20 gives 150. Because of the rounding, riser
            // height times riser count can differ slightly from the real storey height.
            double riserHeightVal = Math.Round(heightVal / step, 0);
            this.txtRiserHeight.Text = riserHeightVal.ToString();

            double total = 0.0;
            // With this beam option the run length counts one tread fewer than the riser count.
            // For example, 20 risers at 260 gives 19 × 260 = 4940. Every other option gives 20 ×
            // 260 = 5200.
            if (StairBeamOption == StairBeamOptions.UseLangdingBeam)
            {
                total = (step - 1) * TreadDepth;
            }
            else
            {
                total = step * TreadDepth;
            }
            // StairsSpan reads this text back, so the property always carries the last computed
            // span.
            this.txtStairsSpan.Text = total.ToString();
            // The slope uses the rounded riser height from the text box, not the exact value. For
            // example, atan(150 / 260) is shown as 30.0 degrees. A tread depth of 0 divides by
            // zero here, so TreadDepth must already hold a value.
            var angle = Math.Atan(RiserHeight / TreadDepth);
            this.txtStairsSlope.Text = Math.Round(angle.ToAngle(), 1).ToString();
            return true;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Taken from the corner picked on the preview image.
        /// </summary>
        public InsertLocations InsertLocation
        {
            get
            {
                return txtImagePrev.InsertLocation;
            }
        }
        /// <summary>
        /// Checks run in a fixed order, and only the first failing one shows its message: missing
        /// levels, then level order, then storey height.
        /// </summary>
        public bool ValidateParams()
        {
            var baseLevel = this.BaseLevel;
            var topLevel = this.TopLevelR;
            if (baseLevel == null || topLevel == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // The base level must be strictly below the top level. Equal elevations are refused as
            // well.
            if (baseLevel.Elevation.IsThanEq(topLevel.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }
            var heightVal = topLevel.Elevation.FromAPI() - baseLevel.Elevation.FromAPI();
            // The storey height is in the units returned by FromAPI. A difference under 100 is
            // rejected before any riser count is looked up.
            if (heightVal < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }


        /// <summary>
        /// The dialog itself is returned as the owner form.
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// Taken from the base class through GetStairsCreateType. InitializeData uses it to choose
        /// the preview image.
        /// </summary>
        public StairsStyles StairsStyle
        {
            get
            {
                return this.GetStairsCreateType();
            }
        }
        #region StairParams
        /// <summary>
        /// The Level stored in the selected item's Tag.
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                return this.drpBaseLevels.GetTagItemT<Level>();
            }
        }
        public Level TopLevelR
        {
            get
            {
                return this.drpTopLevels.GetTagItemT<Level>();
            }
        }
        public double BaseOffset
        {
            get
            {
                return this.txtBaseOffset.GetDouble(0.0);
            }
        }
        public double TopOffset
        {
            get
            {
                return this.txtBaseOffset.GetDouble(0.0);
            }
        }
        public double TreadDepth
        {
            get
            {
                // An empty or non-numeric tread depth reads as 0. ComputeStairsSpanSlope then
                // gives a zero span.
                var item = this.drpTreadDepth.GetDouble();
                if (item.HasValue)
                {
                    return item.Value;
                }
                return 0.0;
            }
        }

        /// <summary>
        /// Reads the rounded riser height written by the compute methods, not an exact storey
        /// height divided by the count. It is 0 while the box is empty.
        /// </summary>
        public double RiserHeight
        {
            get
            {
                return this.txtRiserHeight.GetDouble(0.0);
            }
        }

        public int RisersNumberTotal
        {
            get
            {
                // Only the Step of the selected item counts. With no selection the total is 0, and
                // the span and slope computation returns without changing anything.
                var item = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (item != null)
                {
                    return item.Step;
                }
                return 0;
            }
        }

        /// <summary>
        /// Step of the chosen first-run item, or 0 while the list has no selection.
        /// </summary>
        public int RisersNumber1
        {
            get
            {
                var item = this.drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem;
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
                // The second run takes whatever the first run leaves, so the two runs always add
                // up to RisersNumberTotal. The value is 0 when no total is selected.
                return RisersNumberTotal - RisersNumber1;
            }
        }
        /// <summary>
        /// Always 0: the code here splits the riser total between only two counts.
        /// </summary>
        public int RisersNumber3
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// The fallback of 1200 matches the designer's starting text.
        /// </summary>
        public double RunWidth
        {
            get
            {
                return this.txtRunWidth.GetDouble(1200.0);
            }
        }
        /// <summary>
        /// 边上梯的宽度
        /// </summary>
        public double? RunWidthSide
        {
            get
            {
                return this.txtRunWidthSide.GetDouble(1200.0);
            }
        }
        /// <summary>
        /// Holds the value ComputeStairsSpanSlope last wrote, or 0 if the box holds no number.
        /// </summary>
        public double StairsSpan
        {
            get
            {
                return this.txtStairsSpan.GetDouble(0.0);
            }
        }
        public double StairsSlope
        {
            get
            {
                return this.txtStairsSlope.GetDouble(0.0);
            }
        }
        /// <summary>
        /// With no selection, the stair is treated as a slab stair.
        /// </summary>
        public StairTypeOptions StairTypeOption
        {
            get
            {
                var item = this.drpStairsTypes.GetTagItem();
                if (item != null)
                {
                    return (StairTypeOptions)item;
                }
                return StairTypeOptions.SlabStair;
            }
        }

        /// <summary>
        /// Worked case: a beam stair with the landing-beam box ticked reports UseLangdingBeam, so
        /// ComputeStairsSpanSlope counts step − 1 treads for it, just as for a slab stair with a
        /// landing beam.
        /// </summary>
        public StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? result = null;

                var item = this.drpBeamTypes.GetTagItem();
                if (item != null)
                {
                    result = (StairBeamOptions)item;
                }

                if (result.HasValue)
                {
                    // The two beam-stair choices are not passed on as they are. The landing-beam
                    // checkbox turns them into one of the two slab-style options, so the rest of
                    // the code only sees those two values for this dialog.
                    if (result.Value == StairBeamOptions.OppositePlatformBeam
                                                  || result.Value == StairBeamOptions.OppositeLandingBeam)
                    {
                        if (this.chkLandingBeam.Checked == false)
                        {
                            return StairBeamOptions.NoLandingBeam;
                        }
                        return StairBeamOptions.UseLangdingBeam;
                    }
                    return result.Value;
                }
                else
                {
                    // This branch runs only when the beam-type list has no selection. The default
                    // then follows the stair type.
                    switch (this.StairTypeOption)
                    {
                        case StairTypeOptions.SlabStair:
                            return StairBeamOptions.UseLangdingBeam;
                        case StairTypeOptions.BeamStair:
                            return StairBeamOptions.OppositePlatformBeam;
                    }
                }
                return StairBeamOptions.UseLangdingBeam;
            }
        }

        public double? TreadThickness
        {
            get
            {
                // Each optional part reports null, or None for the enum values, while its checkbox
                // is off. The fallback number is used only when the box holds no number.
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return this.drpTreadThickness.GetDouble(30.0);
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
                return this.drpRiserThickness.GetDouble(30.0);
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
                return this.drpSlabThickness.GetDouble(100.0);
            }
        }

        /// <summary>
        /// When the slab is on but no underside is selected, Smooth is assumed.
        /// </summary>
        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.None;
                }
                var item = this.drpSlabUnderFace.GetTagItem();
                if (item != null)
                {
                    return (SlabUnderFaceStyles)item;
                }
                return SlabUnderFaceStyles.Smooth;
            }
        }

        public double? StairBeamWidth
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return this.drpStairBeamWidth.GetDouble(250.0);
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
                return this.drpStairBeamHeight.GetDouble(300.0);
            }
        }

        /// <summary>
        /// When beams are on but no position is selected, All is assumed.
        /// </summary>
        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!this.chkStairBeam.Checked)
                {
                    return StairBeamPositions.None;
                }
                var item = this.drpStairBeamPosition.GetTagItem();
                if (item != null)
                {
                    return (StairBeamPositions)item;
                }
                return StairBeamPositions.All;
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
                return this.drpStairBeamToTreadLen.GetDouble(0.0);
            }
        }

        /// <summary>
        /// The fallback of 250 is the first entry of the landing-beam width list.
        /// </summary>
        public double? LandingBeamWidth
        {
            get
            {
                if (!this.chkLandingBeam.Checked)
                {
                    return null;
                }
                return this.drpLandingBeamWidth.GetDouble(250.0);
            }
        }

        public double? LandingBeamHeight
        {
            get
            {
                if (!this.chkLandingBeam.Checked)
                {
                    return null;
                }
                return this.drpLandingBeamHeight.GetDouble(300.0);
            }
        }

        /// <summary>
        /// Returns the box's own nullable value when it has one. The fixed 300 is used only when
        /// the box is empty.
        /// </summary>
        public double? RunParallelOffset
        {
            get
            {
                // An empty offset box falls back to 300, the same value the designer puts in the
                // box. The box itself does not accept values below 50.
                var val = this.txtRunParallelOffset.Value;
                if (val.HasValue)
                {
                    return this.txtRunParallelOffset.Value;
                }
                return 300.0;
            }
        }

        /// <summary>
        /// Always true for this dialog. No control can change it.
        /// </summary>
        public bool EqualizeRuns
        {
            get { return true; }
        }

        /// <summary>
        /// Always null. This dialog has no landing-width input.
        /// </summary>
        public double? LandingWidth
        {
            get { return null; }
        }
        /// <summary>
        /// Despite the property name, this reads the box whose label is the landing-width text.
        /// </summary>
        public double? LandingLength1
        {
            get
            {
                // An empty landing box falls back to 1200, the designer default.
                var item = this.txtLandingLength.Value;
                if (item.HasValue)
                {
                    return this.txtLandingLength.Value;
                }
                return 1200.0;
            }
        }


        /// <summary>
        /// Always null. Only one landing length is collected here.
        /// </summary>
        public double? LandingLength2
        {
            get { return null; }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // The landing type is cast directly, so the list must have a selection when this
                // is read. InitializeData fills it before anything reads it.
                return (LangdingTypeOptions)this.drpLandingTypes.GetTagItem();
            }
        }

        /// <summary>
        /// Both railing boxes start ticked in the designer, so the default result is Double.
        /// </summary>
        public HandRailOptions HandRailOption
        {
            get
            {
                // Two ticked boxes give both sides. One gives that side only. None gives no
                // handrail.
                if (this.chkRailingLeft.Checked && this.chkRailingRight.Checked)
                {
                    return HandRailOptions.Double;
                }
                else
                {
                    if (this.chkRailingLeft.Checked)
                    {
                        return HandRailOptions.LeftSide;
                    }
                    else if (this.chkRailingRight.Checked)
                    {
                        return HandRailOptions.RightSide;
                    }
                }
                return HandRailOptions.None;
            }
        }


        #endregion

        /// <summary>
        /// A new, empty NamedParamSet is created on each read, so values added to one instance are
        /// not seen by the next read.
        /// </summary>
        public ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                return new NamedParamSet();
            }
        }
        #endregion

        #region IStairsSetup接口
        /// <summary>
        /// Hands the work to ExecuteCommandNew in the base class. InitializeData calls it once,
        /// after all values are computed.
        /// </summary>
        public void Execute()
        {
            ExecuteCommandNew();
        }

        #endregion
        #region C# designer的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        protected void InitializeComponent()
        {
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRunParallelOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpLandingTypes = new ComboBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLandingLength = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRisersNumber1 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label10 = new System.Windows.Forms.Label();
            this.drpTreadDepth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label25 = new System.Windows.Forms.Label();
            this.txtStairsSlope = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRisersNumber = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRiserHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtStairsSpan = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtRunWidth = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drpBeamTypes = new ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpStairsTypes = new ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkRailingRight = new System.Windows.Forms.CheckBox();
            this.chkRailingLeft = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtRunWidthSide = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkStairSlab = new System.Windows.Forms.CheckBox();
            this.drpSlabThickness = new ComboBoxEx();
            this.drpSlabUnderFace = new ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkTreadRiser = new System.Windows.Forms.CheckBox();
            this.drpTreadThickness = new ComboBoxEx();
            this.drpRiserThickness = new ComboBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.drpStairBeamPosition = new ComboBoxEx();
            this.drpStairBeamToTreadLen = new ComboBoxEx();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.chkStairBeam = new System.Windows.Forms.CheckBox();
            this.drpStairBeamWidth = new ComboBoxEx();
            this.drpStairBeamHeight = new ComboBoxEx();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkLandingBeam = new System.Windows.Forms.CheckBox();
            this.drpLandingBeamWidth = new ComboBoxEx();
            this.drpLandingBeamHeight = new ComboBoxEx();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtImagePrev
            // 
            this.txtImagePrev.AllowMaxInsert = 4;
            this.txtImagePrev.Location = new System.Drawing.Point(10, 11);
            this.txtImagePrev.Name = "txtImagePrev";
            this.txtImagePrev.Size = new System.Drawing.Size(179, 158);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtRunParallelOffset);
            this.groupBox1.Controls.Add(this.drpLandingTypes);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtLandingLength);
            this.groupBox1.Controls.Add(this.drpRisersNumber1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.drpTreadDepth);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.txtStairsSlope);
            this.groupBox1.Controls.Add(this.drpRisersNumber);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtRiserHeight);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtStairsSpan);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(383, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(184, 285);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "踏步平台";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(78, 258);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(100, 21);
            this.txtBaseOffset.TabIndex = 66;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(19, 262);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(53, 12);
            this.label26.TabIndex = 65;
            this.label26.Text = "楼梯偏移";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 236);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 12);
            this.label16.TabIndex = 61;
            this.label16.Text = "楼梯间距";
            // 
            // txtRunParallelOffset
            // 
            this.txtRunParallelOffset.EnableContextMenu = true;
            this.txtRunParallelOffset.EnablePaste = true;
            this.txtRunParallelOffset.isintegral = false;
            this.txtRunParallelOffset.IsNegativeNumber = false;
            this.txtRunParallelOffset.Isreadonly = true;
            this.txtRunParallelOffset.Location = new System.Drawing.Point(77, 232);
            this.txtRunParallelOffset.MaxValue = null;
            this.txtRunParallelOffset.MinValue = 50D;
            this.txtRunParallelOffset.Name = "txtRunParallelOffset";
            this.txtRunParallelOffset.PointNumber = -1;
            this.txtRunParallelOffset.Size = new System.Drawing.Size(100, 21);
            this.txtRunParallelOffset.TabIndex = 62;
            this.txtRunParallelOffset.Text = "300";
            this.txtRunParallelOffset.Value = 300D;
            // 
            // drpLandingTypes
            // 
            this.drpLandingTypes.AllowCacheHistoryData = false;
            this.drpLandingTypes.AllowFireSelectedIndexChanged = true;
            this.drpLandingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLandingTypes.FormattingEnabled = true;
            this.drpLandingTypes.HistoryDataCacheName = null;
            this.drpLandingTypes.Location = new System.Drawing.Point(77, 204);
            this.drpLandingTypes.MaxValue = null;
            this.drpLandingTypes.MinValue = null;
            this.drpLandingTypes.Name = "drpLandingTypes";
            this.drpLandingTypes.NumberOnly = false;
            this.drpLandingTypes.Size = new System.Drawing.Size(100, 20);
            this.drpLandingTypes.TabIndex = 60;
            this.drpLandingTypes.Value = null;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(18, 207);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 59;
            this.label13.Text = "平台类型";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 181);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 57;
            this.label12.Text = "平台宽度";
            // 
            // txtLandingLength
            // 
            this.txtLandingLength.EnableContextMenu = true;
            this.txtLandingLength.EnablePaste = true;
            this.txtLandingLength.isintegral = false;
            this.txtLandingLength.IsNegativeNumber = false;
            this.txtLandingLength.Isreadonly = true;
            this.txtLandingLength.Location = new System.Drawing.Point(78, 177);
            this.txtLandingLength.MaxValue = null;
            this.txtLandingLength.MinValue = null;
            this.txtLandingLength.Name = "txtLandingLength";
            this.txtLandingLength.PointNumber = -1;
            this.txtLandingLength.Size = new System.Drawing.Size(100, 21);
            this.txtLandingLength.TabIndex = 58;
            this.txtLandingLength.Text = "1200";
            this.txtLandingLength.Value = 1200D;
            // 
            // drpRisersNumber1
            // 
            this.drpRisersNumber1.AllowCacheHistoryData = false;
            this.drpRisersNumber1.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber1.FormattingEnabled = true;
            this.drpRisersNumber1.HistoryDataCacheName = null;
            this.drpRisersNumber1.Location = new System.Drawing.Point(78, 147);
            this.drpRisersNumber1.MaxValue = null;
            this.drpRisersNumber1.MinValue = null;
            this.drpRisersNumber1.Name = "drpRisersNumber1";
            this.drpRisersNumber1.NumberOnly = false;
            this.drpRisersNumber1.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber1.TabIndex = 49;
            this.drpRisersNumber1.Value = null;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "中梯踏步数";
            // 
            // drpTreadDepth
            // 
            this.drpTreadDepth.AllowCacheHistoryData = false;
            this.drpTreadDepth.AllowFireSelectedIndexChanged = true;
            this.drpTreadDepth.FormattingEnabled = true;
            this.drpTreadDepth.HistoryDataCacheName = null;
            this.drpTreadDepth.Location = new System.Drawing.Point(78, 39);
            this.drpTreadDepth.MaxValue = null;
            this.drpTreadDepth.MinValue = null;
            this.drpTreadDepth.Name = "drpTreadDepth";
            this.drpTreadDepth.NumberOnly = false;
            this.drpTreadDepth.Size = new System.Drawing.Size(100, 20);
            this.drpTreadDepth.TabIndex = 44;
            this.drpTreadDepth.Value = null;
            this.drpTreadDepth.TextChanged += new System.EventHandler(this.drpTreadDepth_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 123);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 44;
            this.label25.Text = "梯段坡度";
            // 
            // txtStairsSlope
            // 
            this.txtStairsSlope.EnableContextMenu = true;
            this.txtStairsSlope.EnablePaste = true;
            this.txtStairsSlope.isintegral = false;
            this.txtStairsSlope.IsNegativeNumber = false;
            this.txtStairsSlope.Isreadonly = true;
            this.txtStairsSlope.Location = new System.Drawing.Point(78, 119);
            this.txtStairsSlope.MaxValue = null;
            this.txtStairsSlope.MinValue = null;
            this.txtStairsSlope.Name = "txtStairsSlope";
            this.txtStairsSlope.PointNumber = -1;
            this.txtStairsSlope.ReadOnly = true;
            this.txtStairsSlope.Size = new System.Drawing.Size(100, 21);
            this.txtStairsSlope.TabIndex = 45;
            this.txtStairsSlope.Text = "36";
            this.txtStairsSlope.Value = 36D;
            // 
            // drpRisersNumber
            // 
            this.drpRisersNumber.AllowCacheHistoryData = false;
            this.drpRisersNumber.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber.FormattingEnabled = true;
            this.drpRisersNumber.HistoryDataCacheName = null;
            this.drpRisersNumber.Location = new System.Drawing.Point(78, 14);
            this.drpRisersNumber.MaxValue = null;
            this.drpRisersNumber.MinValue = null;
            this.drpRisersNumber.Name = "drpRisersNumber";
            this.drpRisersNumber.NumberOnly = false;
            this.drpRisersNumber.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber.TabIndex = 43;
            this.drpRisersNumber.Value = null;
            this.drpRisersNumber.SelectedIndexChanged += new System.EventHandler(this.drpRisersNumber_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 69);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 42;
            this.label11.Text = "踏步高度";
            // 
            // txtRiserHeight
            // 
            this.txtRiserHeight.EnableContextMenu = true;
            this.txtRiserHeight.EnablePaste = true;
            this.txtRiserHeight.isintegral = false;
            this.txtRiserHeight.IsNegativeNumber = false;
            this.txtRiserHeight.Isreadonly = true;
            this.txtRiserHeight.Location = new System.Drawing.Point(78, 65);
            this.txtRiserHeight.MaxValue = null;
            this.txtRiserHeight.MinValue = null;
            this.txtRiserHeight.Name = "txtRiserHeight";
            this.txtRiserHeight.PointNumber = -1;
            this.txtRiserHeight.ReadOnly = true;
            this.txtRiserHeight.Size = new System.Drawing.Size(100, 21);
            this.txtRiserHeight.TabIndex = 41;
            this.txtRiserHeight.Value = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 43);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 39;
            this.label15.Text = "踏步宽度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 37;
            this.label4.Text = "梯段长度";
            // 
            // txtStairsSpan
            // 
            this.txtStairsSpan.EnableContextMenu = true;
            this.txtStairsSpan.EnablePaste = true;
            this.txtStairsSpan.isintegral = false;
            this.txtStairsSpan.IsNegativeNumber = false;
            this.txtStairsSpan.Isreadonly = true;
            this.txtStairsSpan.Location = new System.Drawing.Point(78, 92);
            this.txtStairsSpan.MaxValue = null;
            this.txtStairsSpan.MinValue = null;
            this.txtStairsSpan.Name = "txtStairsSpan";
            this.txtStairsSpan.PointNumber = -1;
            this.txtStairsSpan.ReadOnly = true;
            this.txtStairsSpan.Size = new System.Drawing.Size(100, 21);
            this.txtStairsSpan.TabIndex = 38;
            this.txtStairsSpan.Text = "3000";
            this.txtStairsSpan.Value = 3000D;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "总踏步数";
            // 
            // txtRunWidth
            // 
            this.txtRunWidth.EnableContextMenu = true;
            this.txtRunWidth.EnablePaste = true;
            this.txtRunWidth.isintegral = false;
            this.txtRunWidth.IsNegativeNumber = false;
            this.txtRunWidth.Isreadonly = true;
            this.txtRunWidth.Location = new System.Drawing.Point(78, 68);
            this.txtRunWidth.MaxValue = null;
            this.txtRunWidth.MinValue = null;
            this.txtRunWidth.Name = "txtRunWidth";
            this.txtRunWidth.PointNumber = -1;
            this.txtRunWidth.Size = new System.Drawing.Size(100, 21);
            this.txtRunWidth.TabIndex = 5;
            this.txtRunWidth.Text = "1200";
            this.txtRunWidth.Value = 1200D;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "中梯宽度";
            // 
            // drpBeamTypes
            // 
            this.drpBeamTypes.AllowCacheHistoryData = false;
            this.drpBeamTypes.AllowFireSelectedIndexChanged = true;
            this.drpBeamTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBeamTypes.FormattingEnabled = true;
            this.drpBeamTypes.HistoryDataCacheName = null;
            this.drpBeamTypes.Location = new System.Drawing.Point(78, 42);
            this.drpBeamTypes.MaxValue = null;
            this.drpBeamTypes.MinValue = null;
            this.drpBeamTypes.Name = "drpBeamTypes";
            this.drpBeamTypes.NumberOnly = false;
            this.drpBeamTypes.Size = new System.Drawing.Size(100, 20);
            this.drpBeamTypes.TabIndex = 44;
            this.drpBeamTypes.Value = null;
            this.drpBeamTypes.SelectedIndexChanged += new System.EventHandler(this.drpBeamTypes_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 43;
            this.label2.Text = "梁构件";
            // 
            // drpStairsTypes
            // 
            this.drpStairsTypes.AllowCacheHistoryData = false;
            this.drpStairsTypes.AllowFireSelectedIndexChanged = true;
            this.drpStairsTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStairsTypes.FormattingEnabled = true;
            this.drpStairsTypes.HistoryDataCacheName = null;
            this.drpStairsTypes.Location = new System.Drawing.Point(78, 16);
            this.drpStairsTypes.MaxValue = null;
            this.drpStairsTypes.MinValue = null;
            this.drpStairsTypes.Name = "drpStairsTypes";
            this.drpStairsTypes.NumberOnly = false;
            this.drpStairsTypes.Size = new System.Drawing.Size(100, 20);
            this.drpStairsTypes.TabIndex = 35;
            this.drpStairsTypes.Value = null;
            this.drpStairsTypes.SelectedIndexChanged += new System.EventHandler(this.drpStairsTypes_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 34;
            this.label1.Text = "楼梯类型";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.AllowCacheHistoryData = false;
            this.drpTopLevels.AllowFireSelectedIndexChanged = true;
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.HistoryDataCacheName = null;
            this.drpTopLevels.Location = new System.Drawing.Point(78, 39);
            this.drpTopLevels.MaxValue = null;
            this.drpTopLevels.MinValue = null;
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(100, 20);
            this.drpTopLevels.TabIndex = 33;
            this.drpTopLevels.Value = null;
            this.drpTopLevels.SelectedIndexChanged += new System.EventHandler(this.drpTopLevels_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 32;
            this.label8.Text = "顶部标高";
            // 
            // drpBaseLevels
            // 
            this.drpBaseLevels.AllowCacheHistoryData = false;
            this.drpBaseLevels.AllowFireSelectedIndexChanged = true;
            this.drpBaseLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpBaseLevels.FormattingEnabled = true;
            this.drpBaseLevels.HistoryDataCacheName = null;
            this.drpBaseLevels.Location = new System.Drawing.Point(78, 14);
            this.drpBaseLevels.MaxValue = null;
            this.drpBaseLevels.MinValue = null;
            this.drpBaseLevels.Name = "drpBaseLevels";
            this.drpBaseLevels.NumberOnly = false;
            this.drpBaseLevels.Size = new System.Drawing.Size(100, 20);
            this.drpBaseLevels.TabIndex = 31;
            this.drpBaseLevels.Value = null;
            this.drpBaseLevels.SelectedIndexChanged += new System.EventHandler(this.drpBaseLevels_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 30;
            this.label6.Text = "底部标高";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkRailingRight);
            this.groupBox2.Controls.Add(this.chkRailingLeft);
            this.groupBox2.Location = new System.Drawing.Point(383, 298);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(184, 72);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "栏杆与扶手";
            // 
            // chkRailingRight
            // 
            this.chkRailingRight.AutoSize = true;
            this.chkRailingRight.Checked = true;
            this.chkRailingRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingRight.Location = new System.Drawing.Point(99, 33);
            this.chkRailingRight.Name = "chkRailingRight";
            this.chkRailingRight.Size = new System.Drawing.Size(72, 16);
            this.chkRailingRight.TabIndex = 28;
            this.chkRailingRight.Text = "右侧扶手";
            this.chkRailingRight.UseVisualStyleBackColor = true;
            // 
            // chkRailingLeft
            // 
            this.chkRailingLeft.AutoSize = true;
            this.chkRailingLeft.Checked = true;
            this.chkRailingLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingLeft.Location = new System.Drawing.Point(20, 33);
            this.chkRailingLeft.Name = "chkRailingLeft";
            this.chkRailingLeft.Size = new System.Drawing.Size(72, 16);
            this.chkRailingLeft.TabIndex = 27;
            this.chkRailingLeft.Text = "左侧扶手";
            this.chkRailingLeft.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.drpTopLevels);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.drpBaseLevels);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(6, 175);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 68);
            this.groupBox3.TabIndex = 34;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "标高参数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtRunWidthSide);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.drpStairsTypes);
            this.groupBox4.Controls.Add(this.drpBeamTypes);
            this.groupBox4.Controls.Add(this.txtRunWidth);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(6, 249);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(186, 121);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "楼梯类型参数";
            // 
            // txtRunWidthSide
            // 
            this.txtRunWidthSide.EnableContextMenu = true;
            this.txtRunWidthSide.EnablePaste = true;
            this.txtRunWidthSide.isintegral = false;
            this.txtRunWidthSide.IsNegativeNumber = false;
            this.txtRunWidthSide.Isreadonly = true;
            this.txtRunWidthSide.Location = new System.Drawing.Point(78, 94);
            this.txtRunWidthSide.MaxValue = null;
            this.txtRunWidthSide.MinValue = null;
            this.txtRunWidthSide.Name = "txtRunWidthSide";
            this.txtRunWidthSide.PointNumber = -1;
            this.txtRunWidthSide.Size = new System.Drawing.Size(100, 21);
            this.txtRunWidthSide.TabIndex = 64;
            this.txtRunWidthSide.Text = "1200";
            this.txtRunWidthSide.Value = 1200D;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(19, 98);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 63;
            this.label14.Text = "边梯宽度";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkStairSlab);
            this.groupBox5.Controls.Add(this.drpSlabThickness);
            this.groupBox5.Controls.Add(this.drpSlabUnderFace);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Location = new System.Drawing.Point(195, 85);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(185, 73);
            this.groupBox5.TabIndex = 46;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "梯板参数";
            // 
            // chkStairSlab
            // 
            this.chkStairSlab.AutoSize = true;
            this.chkStairSlab.Checked = true;
            this.chkStairSlab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStairSlab.Location = new System.Drawing.Point(62, 0);
            this.chkStairSlab.Name = "chkStairSlab";
            this.chkStairSlab.Size = new System.Drawing.Size(15, 14);
            this.chkStairSlab.TabIndex = 47;
            this.chkStairSlab.UseVisualStyleBackColor = true;
            this.chkStairSlab.CheckedChanged += new System.EventHandler(this.chkSlab_CheckedChanged);
            // 
            // drpSlabThickness
            // 
            this.drpSlabThickness.AllowCacheHistoryData = false;
            this.drpSlabThickness.AllowFireSelectedIndexChanged = true;
            this.drpSlabThickness.FormattingEnabled = true;
            this.drpSlabThickness.HistoryDataCacheName = null;
            this.drpSlabThickness.Location = new System.Drawing.Point(78, 20);
            this.drpSlabThickness.MaxValue = null;
            this.drpSlabThickness.MinValue = null;
            this.drpSlabThickness.Name = "drpSlabThickness";
            this.drpSlabThickness.NumberOnly = false;
            this.drpSlabThickness.Size = new System.Drawing.Size(100, 20);
            this.drpSlabThickness.TabIndex = 35;
            this.drpSlabThickness.Value = null;
            // 
            // drpSlabUnderFace
            // 
            this.drpSlabUnderFace.AllowCacheHistoryData = false;
            this.drpSlabUnderFace.AllowFireSelectedIndexChanged = true;
            this.drpSlabUnderFace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSlabUnderFace.FormattingEnabled = true;
            this.drpSlabUnderFace.HistoryDataCacheName = null;
            this.drpSlabUnderFace.Location = new System.Drawing.Point(78, 46);
            this.drpSlabUnderFace.MaxValue = null;
            this.drpSlabUnderFace.MinValue = null;
            this.drpSlabUnderFace.Name = "drpSlabUnderFace";
            this.drpSlabUnderFace.NumberOnly = false;
            this.drpSlabUnderFace.Size = new System.Drawing.Size(100, 20);
            this.drpSlabUnderFace.TabIndex = 44;
            this.drpSlabUnderFace.Value = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 43;
            this.label5.Text = "下侧表面";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(19, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 34;
            this.label9.Text = "梯板厚度";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chkTreadRiser);
            this.groupBox6.Controls.Add(this.drpTreadThickness);
            this.groupBox6.Controls.Add(this.drpRiserThickness);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Location = new System.Drawing.Point(195, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(185, 73);
            this.groupBox6.TabIndex = 47;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "踏板踢面";
            // 
            // chkTreadRiser
            // 
            this.chkTreadRiser.AutoSize = true;
            this.chkTreadRiser.Checked = true;
            this.chkTreadRiser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTreadRiser.Location = new System.Drawing.Point(62, 0);
            this.chkTreadRiser.Name = "chkTreadRiser";
            this.chkTreadRiser.Size = new System.Drawing.Size(15, 14);
            this.chkTreadRiser.TabIndex = 47;
            this.chkTreadRiser.UseVisualStyleBackColor = true;
            this.chkTreadRiser.CheckedChanged += new System.EventHandler(this.chkTreadRiser_CheckedChanged);
            // 
            // drpTreadThickness
            // 
            this.drpTreadThickness.AllowCacheHistoryData = false;
            this.drpTreadThickness.AllowFireSelectedIndexChanged = true;
            this.drpTreadThickness.FormattingEnabled = true;
            this.drpTreadThickness.HistoryDataCacheName = null;
            this.drpTreadThickness.Location = new System.Drawing.Point(78, 19);
            this.drpTreadThickness.MaxValue = null;
            this.drpTreadThickness.MinValue = null;
            this.drpTreadThickness.Name = "drpTreadThickness";
            this.drpTreadThickness.NumberOnly = false;
            this.drpTreadThickness.Size = new System.Drawing.Size(100, 20);
            this.drpTreadThickness.TabIndex = 35;
            this.drpTreadThickness.Value = null;
            // 
            // drpRiserThickness
            // 
            this.drpRiserThickness.AllowCacheHistoryData = false;
            this.drpRiserThickness.AllowFireSelectedIndexChanged = true;
            this.drpRiserThickness.FormattingEnabled = true;
            this.drpRiserThickness.HistoryDataCacheName = null;
            this.drpRiserThickness.Location = new System.Drawing.Point(78, 45);
            this.drpRiserThickness.MaxValue = null;
            this.drpRiserThickness.MinValue = null;
            this.drpRiserThickness.Name = "drpRiserThickness";
            this.drpRiserThickness.NumberOnly = false;
            this.drpRiserThickness.Size = new System.Drawing.Size(100, 20);
            this.drpRiserThickness.TabIndex = 44;
            this.drpRiserThickness.Value = null;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(18, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 43;
            this.label17.Text = "踢面板厚";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(19, 25);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(53, 12);
            this.label18.TabIndex = 34;
            this.label18.Text = "踏面板厚";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.drpStairBeamPosition);
            this.groupBox7.Controls.Add(this.drpStairBeamToTreadLen);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label22);
            this.groupBox7.Controls.Add(this.chkStairBeam);
            this.groupBox7.Controls.Add(this.drpStairBeamWidth);
            this.groupBox7.Controls.Add(this.drpStairBeamHeight);
            this.groupBox7.Controls.Add(this.label19);
            this.groupBox7.Controls.Add(this.label20);
            this.groupBox7.Location = new System.Drawing.Point(195, 167);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(185, 124);
            this.groupBox7.TabIndex = 48;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "梯梁参数";
            // 
            // drpStairBeamPosition
            // 
            this.drpStairBeamPosition.AllowCacheHistoryData = false;
            this.drpStairBeamPosition.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpStairBeamPosition.FormattingEnabled = true;
            this.drpStairBeamPosition.HistoryDataCacheName = null;
            this.drpStairBeamPosition.Location = new System.Drawing.Point(78, 72);
            this.drpStairBeamPosition.MaxValue = null;
            this.drpStairBeamPosition.MinValue = null;
            this.drpStairBeamPosition.Name = "drpStairBeamPosition";
            this.drpStairBeamPosition.NumberOnly = false;
            this.drpStairBeamPosition.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamPosition.TabIndex = 49;
            this.drpStairBeamPosition.Value = null;
            // 
            // drpStairBeamToTreadLen
            // 
            this.drpStairBeamToTreadLen.AllowCacheHistoryData = false;
            this.drpStairBeamToTreadLen.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamToTreadLen.FormattingEnabled = true;
            this.drpStairBeamToTreadLen.HistoryDataCacheName = null;
            this.drpStairBeamToTreadLen.Location = new System.Drawing.Point(78, 98);
            this.drpStairBeamToTreadLen.MaxValue = null;
            this.drpStairBeamToTreadLen.MinValue = null;
            this.drpStairBeamToTreadLen.Name = "drpStairBeamToTreadLen";
            this.drpStairBeamToTreadLen.NumberOnly = false;
            this.drpStairBeamToTreadLen.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamToTreadLen.TabIndex = 51;
            this.drpStairBeamToTreadLen.Value = null;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 101);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 50;
            this.label21.Text = "踏步距梁底";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(19, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 48;
            this.label22.Text = "梯梁位置";
            // 
            // chkStairBeam
            // 
            this.chkStairBeam.AutoSize = true;
            this.chkStairBeam.Checked = true;
            this.chkStairBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStairBeam.Location = new System.Drawing.Point(62, 0);
            this.chkStairBeam.Name = "chkStairBeam";
            this.chkStairBeam.Size = new System.Drawing.Size(15, 14);
            this.chkStairBeam.TabIndex = 47;
            this.chkStairBeam.UseVisualStyleBackColor = true;
            this.chkStairBeam.CheckedChanged += new System.EventHandler(this.chkBeam_CheckedChanged);
            // 
            // drpStairBeamWidth
            // 
            this.drpStairBeamWidth.AllowCacheHistoryData = false;
            this.drpStairBeamWidth.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamWidth.FormattingEnabled = true;
            this.drpStairBeamWidth.HistoryDataCacheName = null;
            this.drpStairBeamWidth.Location = new System.Drawing.Point(78, 21);
            this.drpStairBeamWidth.MaxValue = null;
            this.drpStairBeamWidth.MinValue = null;
            this.drpStairBeamWidth.Name = "drpStairBeamWidth";
            this.drpStairBeamWidth.NumberOnly = false;
            this.drpStairBeamWidth.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamWidth.TabIndex = 35;
            this.drpStairBeamWidth.Value = null;
            // 
            // drpStairBeamHeight
            // 
            this.drpStairBeamHeight.AllowCacheHistoryData = false;
            this.drpStairBeamHeight.AllowFireSelectedIndexChanged = true;
            this.drpStairBeamHeight.FormattingEnabled = true;
            this.drpStairBeamHeight.HistoryDataCacheName = null;
            this.drpStairBeamHeight.Location = new System.Drawing.Point(78, 47);
            this.drpStairBeamHeight.MaxValue = null;
            this.drpStairBeamHeight.MinValue = null;
            this.drpStairBeamHeight.Name = "drpStairBeamHeight";
            this.drpStairBeamHeight.NumberOnly = false;
            this.drpStairBeamHeight.Size = new System.Drawing.Size(100, 20);
            this.drpStairBeamHeight.TabIndex = 44;
            this.drpStairBeamHeight.Value = null;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(18, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 43;
            this.label19.Text = "梯梁高度";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 27);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 34;
            this.label20.Text = "梯梁宽度";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkLandingBeam);
            this.groupBox8.Controls.Add(this.drpLandingBeamWidth);
            this.groupBox8.Controls.Add(this.drpLandingBeamHeight);
            this.groupBox8.Controls.Add(this.label23);
            this.groupBox8.Controls.Add(this.label24);
            this.groupBox8.Location = new System.Drawing.Point(195, 297);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(185, 73);
            this.groupBox8.TabIndex = 49;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "平台梁";
            // 
            // chkLandingBeam
            // 
            this.chkLandingBeam.AutoSize = true;
            this.chkLandingBeam.Checked = true;
            this.chkLandingBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLandingBeam.Location = new System.Drawing.Point(62, 0);
            this.chkLandingBeam.Name = "chkLandingBeam";
            this.chkLandingBeam.Size = new System.Drawing.Size(15, 14);
            this.chkLandingBeam.TabIndex = 47;
            this.chkLandingBeam.UseVisualStyleBackColor = true;
            this.chkLandingBeam.CheckedChanged += new System.EventHandler(this.chkLandingBeam_CheckedChanged);
            // 
            // drpLandingBeamWidth
            // 
            this.drpLandingBeamWidth.AllowCacheHistoryData = false;
            this.drpLandingBeamWidth.AllowFireSelectedIndexChanged = true;
            this.drpLandingBeamWidth.FormattingEnabled = true;
            this.drpLandingBeamWidth.HistoryDataCacheName = null;
            this.drpLandingBeamWidth.Location = new System.Drawing.Point(78, 19);
            this.drpLandingBeamWidth.MaxValue = null;
            this.drpLandingBeamWidth.MinValue = null;
            this.drpLandingBeamWidth.Name = "drpLandingBeamWidth";
            this.drpLandingBeamWidth.NumberOnly = false;
            this.drpLandingBeamWidth.Size = new System.Drawing.Size(100, 20);
            this.drpLandingBeamWidth.TabIndex = 35;
            this.drpLandingBeamWidth.Value = null;
            // 
            // drpLandingBeamHeight
            // 
            this.drpLandingBeamHeight.AllowCacheHistoryData = false;
            this.drpLandingBeamHeight.AllowFireSelectedIndexChanged = true;
            this.drpLandingBeamHeight.FormattingEnabled = true;
            this.drpLandingBeamHeight.HistoryDataCacheName = null;
            this.drpLandingBeamHeight.Location = new System.Drawing.Point(78, 45);
            this.drpLandingBeamHeight.MaxValue = null;
            this.drpLandingBeamHeight.MinValue = null;
            this.drpLandingBeamHeight.Name = "drpLandingBeamHeight";
            this.drpLandingBeamHeight.NumberOnly = false;
            this.drpLandingBeamHeight.Size = new System.Drawing.Size(100, 20);
            this.drpLandingBeamHeight.TabIndex = 44;
            this.drpLandingBeamHeight.Value = null;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(18, 48);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 43;
            this.label23.Text = "平台梁高";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(19, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 34;
            this.label24.Text = "平台梁宽";
            // 
            // T6DoubleSpliteRolateStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 374);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Name = "T6DoubleSpliteRolateStairs";
            this.Text = "双分转角梯参数设定（可在预览图上四角点取插入点）";
            ((System.ComponentModel.ISupportInitialize)(this.txtImagePrev)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
