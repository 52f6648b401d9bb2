/*
 * A modeless dialog that collects the parameters of a single straight-run stair and exposes them
 * as virtual read-only properties. The constructor builds the controls and calls AutoConfigForm.
 * Outside design mode, InitializeData fills the drop-down lists with fixed choices and defaults,
 * loads form data and levels, and then calls Execute. Most properties read the current control
 * value, return null or a None-style enum when the governing checkbox is cleared, and fall back to
 * a fixed number when nothing can be read. Multi-run values return fixed empties here, and all of
 * them are virtual so derived forms can override them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;


namespace ZENTANOR.Stairies.Service
{
    public partial class BaseStairsForm : ModelessForm
    {
        public BaseStairsForm()
        {
            // InitializeComponent creates every control, so it has to run before any code that
            // touches the controls.
            InitializeComponent();

            AutoConfigForm();
        }



        /// <summary>
        /// Fills every list with fixed values and selects defaults by index. It then loads the
        /// levels, runs the base-level handler once and computes riser and tread info, so dependent
        /// fields start from the initial selection.
        /// </summary>
        protected virtual void InitializeDataHelp()
        {
            drpTreadDepth.AllowCacheHistoryData = false;
            // LoadItemsT pairs each enum value with the label at the same position.
            // StairTypeOption later casts the item's tag back to StairTypeOptions, so both arrays
            // must stay the same length and order.
            ComboBoxExtend.LoadItemsT(this.drpStairsTypes, new StairTypeOptions[]
			{
				StairTypeOptions.SlabStairs,
				StairTypeOptions.BeamStairs
			}, new string[]
			{
				"板式梯",
				"梁式梯"
			});
            ComboBoxExtend.LoadItems(this.drpSlabThickness, new object[]
			{
				0,
				80,
				100,
				120,
				140,
				150,
				160,
				180
			});
            // Index 2 of {0, 80, 100, …} selects 100, the same value SlabThickness falls back to.
            // Reordering the list changes which value this index picks.
            this.drpSlabThickness.SelectedIndex = 2;
            ComboBoxExtend.LoadItemsT(this.drpSlabUnderFace, new SlabUnderFaceStyles[]
			{
				SlabUnderFaceStyles.PingHuaStyle,
				SlabUnderFaceStyles.JieTiStyle
			}, new string[]
			{
				"平滑式",
				"阶梯式"
			});
            ComboBoxExtend.LoadItems(this.drpTreadThickness, new object[]
			{
				20,
				30,
				40,
				50,
				60
			});
            // Index 1 of {20, 30, …} selects 30, which matches the 30 fallback in TreadThickness.
            this.drpTreadThickness.SelectedIndex = 1;
            ComboBoxExtend.LoadItems(this.drpRiserThickness, new object[]
			{
				20,
				30,
				40,
				50,
				60
			});
            // Also selects 30, the RiserThickness fallback.
            this.drpRiserThickness.SelectedIndex = 1;
            // The stair-beam lists get no default index. Their getters carry their own fallbacks
            // of 250, 300, LeftRight and 0.
            ComboBoxExtend.LoadItems(this.drpStairBeamWidth, new object[]
			{
				100,
				250,
				280,
				300,
				350,
				400
			});
            ComboBoxExtend.LoadItems(this.drpStairBeamHeight, new object[]
			{
				300,
				350,
				400,
				450,
				500
			});
            ComboBoxExtend.LoadItems(this.drpStairBeamHeight, new object[]
			{
				300,
				350,
				400,
				450,
				500
			});
            // Enum values and labels are matched by position, so LeftRight pairs with the first
            // label and Right with the last.
            ComboBoxExtend.LoadItemsT(this.drpStairBeamPosition, new StairBeamPositions[]
			{
				StairBeamPositions.LeftRight,
				StairBeamPositions.Center,
				StairBeamPositions.Left,
				StairBeamPositions.Right
			}, new string[]
			{
				"两侧",
				"中间",
				"左侧",
				"右侧"
			});
            ComboBoxExtend.LoadItems(this.drpStairBeamToTreadLen, new object[]
			{
				0,
				100,
				120,
				140,
				150,
				180,
				200
			});
            ComboBoxExtend.LoadItems(this.drpLandingBeamWidth, new object[]
			{
				250,
				280,
				300,
				350,
				400
			});
            ComboBoxExtend.LoadItems(this.drpLandingBeamHeight, new object[]
			{
				300,
				350,
				400,
				450,
				500
			});
            // Index 2 of {300, 350, 400, 450, 500} selects 400. LandingBeamHeight falls back to
            // 300 only when no value can be read.
            this.drpLandingBeamHeight.SelectedIndex = 2;
            base.LoadFormData();
            // Both level lists are filled by LoadLevel between a BeginLoad and an EndLoad on each
            // list.
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();
            base.LoadLevel(this.drpTopLevels, this.drpBaseLevels);
            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();
            // Called directly after loading so that an override of the base-level handler also
            // runs for the first selection.
            this.drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);
            this.ComputeRiserTreadInfo();
        }

        /// <summary>
        /// The base initialization runs first. In design mode the method returns before filling
        /// lists or calling Execute, so the designer never runs that code. Execute comes last,
        /// after all lists hold their data.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            if (base.DesignMode)
            {
                return;
            }
            this.InitializeDataHelp();
            this.Execute();
        }

        /// <summary>
        /// Enables both thickness lists to match the checkbox. TreadThickness and RiserThickness
        /// check the box themselves, so they return null even if a list stays enabled.
        /// </summary>
        protected virtual void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            this.drpRiserThickness.Enabled = this.chkTreadRiser.Checked;
            this.drpTreadThickness.Enabled = this.chkTreadRiser.Checked;
        }

        protected virtual void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            this.drpSlabThickness.Enabled = this.chkStairSlab.Checked;
            this.drpSlabUnderFace.Enabled = this.chkStairSlab.Checked;
        }

        protected virtual void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpStairBeamWidth.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamHeight.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamPosition.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamToTreadLen.Enabled = this.chkStairBeam.Checked;
        }

        protected virtual void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpLandingBeamWidth.Enabled = this.chkLandingBeam.Checked;
            this.drpLandingBeamHeight.Enabled = this.chkLandingBeam.Checked;
        }

        /// <summary>
        /// Empty hook. InitializeDataHelp calls it once after loading levels, so an override runs
        /// for the initial selection.
        /// </summary>
        protected virtual void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected virtual void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new top level changes the height to climb, so riser and tread info is recomputed.
            ComputeRiserTreadInfo();
        }

        protected virtual void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected virtual void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected virtual void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected virtual void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the form itself.
        /// </summary>
        public virtual Form OwnerForm
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Both offsets are zero here, so the stair starts and ends exactly at the chosen levels
        /// unless a derived form overrides this.
        /// </summary>
        public virtual double BaseOffset
        {
            get
            {
                return 0;
            }
        }

        public virtual double TopOffset
        {
            get
            {
                return 0;
            }
        }

        public virtual double TreadDepth
        {
            get
            {
                // GetDouble returns a nullable value here. An empty or unreadable entry gives 0
                // instead of throwing.
                double? doubleValue = drpTreadDepth.GetDouble();
                if (doubleValue != null)
                {
                    return doubleValue.Value;
                }
                return 0;
            }
        }

        public virtual double RiserHeight
        {
            get
            {
                return txtRiserHeight.GetDouble(0);
            }
        }

        /// <summary>
        /// A single-run stair has one flight, so the total is the first run's riser count.
        /// </summary>
        public virtual int RisersNumberTotal
        {
            get
            {
                return RisersNumber1;
            }
        }

        public virtual int RisersNumber1
        {
            get
            {
                // Reads the total-risers list, not drpRisersNumber1. Any other item type, or no
                // selection, gives 0.
                StairsConfigParams.StepWidthConfigItem stepWidthConfigItem = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                if (stepWidthConfigItem != null)
                {
                    return stepWidthConfigItem.Step;
                }
                return 0;
            }
        }

        public virtual int RisersNumber2
        {
            get
            {
                return 0;
            }
        }

        public virtual int RisersNumber3
        {
            get
            {
                return 0;
            }
        }

        public virtual double RunWidth
        {
            get
            {
                // Falls back to 1200, which is the designer's initial value for this box.
                return this.txtRunWidth.GetDouble(1200);
            }
        }

        public virtual double? RunWidthSide
        {
            get
            {
                return null;
            }
        }

        public virtual double StairsSpan
        {
            get
            {
                return txtStairsSpan.GetDouble(0);
            }
        }

        public virtual double StairsSlope
        {
            get
            {
                return txtStairsSlope.GetDouble(0);
            }
        }

        public virtual StairTypeOptions StairTypeOption
        {
            get
            {
                // Returns SlabStairs when the selected item carries no tag.
                object tagItem = drpStairsTypes.GetTagItem();
                if (tagItem != null)
                {
                    return (StairTypeOptions)tagItem;
                }
                return StairTypeOptions.SlabStairs;
            }
        }

        /// <summary>
        /// When the beam list has a tag, ZhengBeam and FangBeam both become UseLangdingBeam or
        /// NoLangdingBeam, depending on chkLandingBeam; other values pass through unchanged. For
        /// example, FangBeam with the landing-beam box cleared returns NoLangdingBeam. When there
        /// is no tag, BeamStairs gives ZhengBeam as-is, and SlabStairs or any other type reaches
        /// UseLangdingBeam.
        /// </summary>
        public virtual StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? stairBeamOption = null;
                object tagItem = drpBeamTypes.GetTagItem();
                if (tagItem != null)
                {
                    stairBeamOption = (StairBeamOptions)tagItem;
                }
                if (stairBeamOption != null)
                {
                    StairBeamOptions option = stairBeamOption.Value;
                    switch (option)
                    {
                        case StairBeamOptions.ZhengBeam:
                        case StairBeamOptions.FangBeam:
                            if (!this.chkLandingBeam.Checked)
                            {
                                return StairBeamOptions.NoLangdingBeam;
                            }
                            return StairBeamOptions.UseLangdingBeam;

                        default:
                            return option;
                    }
                }
                else
                {
                    switch (StairTypeOption)
                    {
                        case StairTypeOptions.SlabStairs:
                            // This break leads to the final return of UseLangdingBeam.
                            break;
                        case StairTypeOptions.BeamStairs:
                            return StairBeamOptions.ZhengBeam;

                        default:
                            return StairBeamOptions.UseLangdingBeam;
                    }
                }

                return StairBeamOptions.UseLangdingBeam;
            }
        }

        public virtual double? TreadThickness
        {
            get
            {
                // Null signals that treads are not modelled at all; a checked box with an
                // unreadable value gives 30.
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return drpTreadThickness.GetDouble(30);
            }
        }

        public virtual double? RiserThickness
        {
            get
            {
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return drpRiserThickness.GetDouble(30);
            }
        }

        public virtual double? SlabThickness
        {
            get
            {
                // Null when the slab is disabled; otherwise 100 is used if the list value can't be
                // read.
                if (!chkStairSlab.Checked)
                {
                    return null;
                }
                return drpSlabThickness.GetDouble(100);
            }
        }

        public virtual SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                // None when the slab is disabled, the tagged enum when one is selected, and
                // PingHuaStyle as the fallback.
                if (!chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.None;
                }
                object tagItem = drpSlabUnderFace.GetTagItem();
                if (tagItem != null)
                {
                    return (SlabUnderFaceStyles)tagItem;
                }
                return SlabUnderFaceStyles.PingHuaStyle;
            }
        }

        public virtual double? StairBeamWidth
        {
            get
            {
                // The four stair-beam getters all key off chkStairBeam, returning null or None
                // together when it is cleared.
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return drpStairBeamWidth.GetDouble(250);
            }
        }

        public virtual double? StairBeamHeight
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return drpStairBeamHeight.GetDouble(300);
            }
        }

        public virtual StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return StairBeamPositions.None;
                }
                object tagItem = drpStairBeamPosition.GetTagItem();
                if (tagItem != null)
                {
                    return (StairBeamPositions)tagItem;
                }
                return StairBeamPositions.LeftRight;
            }
        }

        public virtual double? StairBeamToTreadLen
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return null;
                }
                return drpStairBeamToTreadLen.GetDouble(0);
            }
        }

        public virtual double? LandingBeamWidth
        {
            get
            {
                // The landing-beam size is null when chkLandingBeam is cleared; StairBeamOption
                // also reads that box.
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                return drpLandingBeamWidth.GetDouble(250);
            }
        }

        public virtual double? LandingBeamHeight
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                return drpLandingBeamHeight.GetDouble(300);
            }
        }

        /// <summary>
        /// Values tied to parallel runs and landings are fixed empties for a single run.
        /// </summary>
        public virtual double? RunParallelOffset
        {
            get
            {
                return null;
            }
        }

        public virtual double? SideRunWidth
        {
            get
            {
                return null;
            }
        }

        public virtual bool EqualizeRuns
        {
            get
            {
                // Always true here.
                return true;
            }
        }

        public virtual double? LandingWidth
        {
            get
            {
                return null;
            }
        }

        public virtual double? LandingLength1
        {
            get
            {
                return null;
            }
        }

        public virtual double? LandingLength2
        {
            get
            {
                return null;
            }
        }

        public virtual LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                return LangdingTypeOptions.None;
            }
        }

        public virtual HandRailOptions HandRailOption
        {
            get
            {
                // Both boxes give All, exactly one gives Left or Right, and neither gives None.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                {
                    return HandRailOptions.All;
                }
                if (chkRailingLeft.Checked)
                {
                    return HandRailOptions.Left;
                }
                if (chkRailingRight.Checked)
                {
                    return HandRailOptions.Right;
                }
                return HandRailOptions.None;
            }
        }

        /// <summary>
        /// Empty hook that InitializeData calls last, after every list is populated.
        /// </summary>
        public virtual void Execute()
        {
        }
    }
}
