/*
 * Drives the single straight stair dialog: it fills the dropdowns with preset sizes, loads the
 * document's levels, and keeps riser count, tread depth, riser height, run length and slope
 * consistent as selections change. The constructor only builds the controls. InitializeData,
 * overriding the base setup, then calls InitializeDataHelp followed by Execute, which hands off to
 * ExecuteCommandNew. Data moves in a cascade: the base level rebuilds the top-level list, and a
 * top-level selection runs ComputeRiserTreadInfo, which fills the riser-count list. A riser-count
 * selection fills the tread depths, and a change in tread-depth text recomputes span and slope.
 * The checkbox and type handlers only toggle which dependent controls are checked or enabled, and
 * the property getters in the partial class read the results.
 */
#pragma warning disable 1591

namespace ZENTANOR.Stairies.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using ZENTANOR.DotNetDll;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.Stairies.Creation;
    using ZENTANOR.Stairies.Service;

    /// <summary>
    /// Summary description for T1SingleStraightStairs. 单跑直梯
    /// </summary>
    public partial class T1SingleStraightStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        /// <summary>
        /// </summary>
        protected System.ComponentModel.IContainer components;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox1;
        /// <summary></summary>
        protected System.Windows.Forms.Label label7;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox2;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtRunWidth;
        /// <summary></summary>
        protected System.Windows.Forms.Label label3;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        /// <summary></summary>
        protected System.Windows.Forms.Label label6;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        /// <summary></summary>
        protected System.Windows.Forms.Label label8;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairsTypes;
        /// <summary></summary>
        protected System.Windows.Forms.Label label1;
        /// <summary>
        /// label4
        /// </summary>
        protected System.Windows.Forms.Label label4;
        /// <summary>
        /// 楼梯段长度
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSpan;
        /// <summary></summary>
        protected System.Windows.Forms.Label label11;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtRiserHeight;
        /// <summary></summary>
        protected System.Windows.Forms.Label label15;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBeamTypes;
        /// <summary></summary>
        protected System.Windows.Forms.Label label2;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox3;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox4;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox5;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabThickness;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabUnderFace;
        /// <summary></summary>
        protected System.Windows.Forms.Label label5;
        /// <summary></summary>
        protected System.Windows.Forms.Label label9;
        /// <summary></summary>
        protected System.Windows.Forms.CheckBox chkStairSlab;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox6;
        /// <summary></summary>
        protected System.Windows.Forms.CheckBox chkTreadRiser;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadThickness;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRiserThickness;
        /// <summary></summary>
        protected System.Windows.Forms.Label label17;
        /// <summary></summary>
        protected System.Windows.Forms.Label label18;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox7;
        /// <summary></summary>
        protected System.Windows.Forms.CheckBox chkStairBeam;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamWidth;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamHeight;
        /// <summary></summary>
        protected System.Windows.Forms.Label label19;
        /// <summary></summary>
        protected System.Windows.Forms.Label label20;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamPosition;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamToTreadLen;
        /// <summary></summary>
        protected System.Windows.Forms.Label label21;
        /// <summary></summary>
        protected System.Windows.Forms.Label label22;
        /// <summary></summary>
        protected System.Windows.Forms.GroupBox groupBox8;
        /// <summary></summary>
        protected System.Windows.Forms.CheckBox chkLandingBeam;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamWidth;
        /// <summary></summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamHeight;
        /// <summary></summary>
        protected System.Windows.Forms.Label label23;
        /// <summary></summary>
        protected System.Windows.Forms.Label label24;
        /// <summary></summary>
        protected System.Windows.Forms.Label label25;
        /// <summary>
        /// txtStairsSlope
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSlope;
        /// <summary>
        /// chkRailingRight
        /// </summary>
        protected System.Windows.Forms.CheckBox chkRailingRight;
        /// <summary>
        /// chkRailingLeft
        /// </summary>
        protected System.Windows.Forms.CheckBox chkRailingLeft;
        /// <summary>
        /// 
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadDepth;
        /// <summary>
        /// txtBaseOffset
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        /// <summary>
        /// label10
        /// </summary>
        protected System.Windows.Forms.Label label10;

        /// <summary>
        /// 
        /// </summary>
        public T1SingleStraightStairs()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // AutoConfigForm runs after InitializeComponent, so every designer control already
            // exists when it is called.
            this.AutoConfigForm();
        }

        /// <summary>
        /// 
        /// </summary>
        protected virtual void InitializeDataHelp()
        {
            this.drpTreadDepth.AllowCacheHistoryData = false;
            // The preview image is chosen from StairsStyle, and FillInsertPoint(0) marks the first
            // corner as the starting insertion point.
            this.LoadPrevImage(this.txtImagePrev, this.StairsStyle);
            this.txtImagePrev.FillInsertPoint(0);
            // Each item's tag is the enum value and its text is the Chinese label. StairTypeOption
            // and drpStairsTypes_SelectedIndexChanged read the tag back.
            this.drpStairsTypes.LoadItemsT(new StairTypeOptions[] { StairTypeOptions.SlabStair, StairTypeOptions.BeamStair }, new[] { "板式梯", "梁式梯" });

            this.drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 of this list is 100, which matches the SlabThickness fallback.
            this.drpSlabThickness.SelectedIndex = 2;

            this.drpSlabUnderFace.LoadItemsT(new[] { SlabUnderFaceStyles.Smooth, SlabUnderFaceStyles.Stepped }, new[] { "平滑式", "阶梯式" });

            this.chkStairSlab.Checked = false;

            this.drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 is 30 in both thickness lists, the same value the TreadThickness and
            // RiserThickness getters fall back to.
            this.drpTreadThickness.SelectedIndex = 1;

            this.drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            this.drpRiserThickness.SelectedIndex = 1;

            this.drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            this.drpStairBeamPosition.LoadItemsT(new[] { StairBeamPositions.BothSide, StairBeamPositions.MidOfWidth, StairBeamPositions.BorderLeft, StairBeamPositions.BorderRight }, new[] { "两侧", "中间", "左侧", "右侧" });
            this.drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });

            this.drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            this.drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 of the landing beam heights is 400, and the width dropdown gets no preset
            // selection.
            this.drpLandingBeamHeight.SelectedIndex = 2;

            // Saved form data is applied once before the levels are loaded, and again at the end
            // so that its values are applied after the computed riser and tread values.
            this.LoadFormData();
            // Both level dropdowns are bracketed by BeginLoad and EndLoad while LoadLevel fills
            // them.
            this.drpTopLevels.BeginLoad();
            this.drpBaseLevels.BeginLoad();
            this.LoadLevel(this.drpTopLevels, this.drpBaseLevels);
            this.drpTopLevels.EndLoad();
            this.drpBaseLevels.EndLoad();

            // The handler is called directly, so the top-level list is rebuilt from whatever base
            // level LoadLevel left selected.
            this.drpBaseLevels_SelectedIndexChanged(this.drpBaseLevels, EventArgs.Empty);
            // Riser counts, tread depth, span and slope are recomputed once for the initial level
            // pair before the last LoadFormData.
            this.ComputeRiserTreadInfo();
            this.LoadFormData();
        }

        /// <summary>
        /// 
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            this.InitializeDataHelp();
            // Execute runs only after InitializeDataHelp has filled every dropdown and computed
            // the riser values.
            this.Execute();
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual void Execute()
        {
            this.ExecuteCommandNew();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            this.drpRiserThickness.Enabled = this.chkTreadRiser.Checked;
            this.drpTreadThickness.Enabled = this.chkTreadRiser.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            this.drpSlabThickness.Enabled = this.chkStairSlab.Checked;
            // Only the slab thickness follows the checkbox, and this handler always leaves the
            // underside dropdown disabled.
            this.drpSlabUnderFace.Enabled = false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            // All four stair-beam inputs follow the one checkbox, and the StairBeam getters return
            // null or None when it is off.
            this.drpStairBeamWidth.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamHeight.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamPosition.Enabled = this.chkStairBeam.Checked;
            this.drpStairBeamToTreadLen.Enabled = this.chkStairBeam.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            this.drpLandingBeamWidth.Enabled = this.chkLandingBeam.Checked;
            this.drpLandingBeamHeight.Enabled = this.chkLandingBeam.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing happens unless the selected item is a KeyValueEntity, whose Tag holds the
            // Level.
            KeyValueEntity item = this.drpBaseLevels.SelectedItem as KeyValueEntity;
            if (item != null)
            {
                Level levelBase = item.Tag as Level;
                // Every level in the document is loaded and sorted with LevelCompare, so the top
                // list keeps that order.
                List<Level> levelsAll = this.wrapper.Doc.FilterElements<Level>(null);
                levelsAll.Sort(new LevelCompare());

                //限制上部楼层的范围，不能等于或小于底部楼层
                this.drpTopLevels.BeginLoad();
                this.drpTopLevels.Items.Clear();
                foreach (var lvl in levelsAll)
                {
                    // Elevations are rounded to two decimals before comparison, so levels that
                    // differ from the base only past the second decimal are excluded. For example,
                    // 3.004 against a base of 3.001 rounds to 3.00 on both sides and is left out.
                    if (Math.Round(lvl.Elevation, 2) > Math.Round(levelBase.Elevation, 2))
                    {
                        this.drpTopLevels.Items.Add(lvl.CreateKeyValueItem());
                    }
                }

                this.drpTopLevels.EndLoad();
                if (this.drpTopLevels.Items.Count > 0)
                {
                    // The first remaining level is selected, and drpTopLevels_SelectedIndexChanged
                    // runs ComputeRiserTreadInfo for the new pair. An empty list leaves no top
                    // level, and ValidateParams then rejects the pair.
                    this.drpTopLevels.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.drpTreadDepth.BeginLoad();

            // The selected item is the StepWidthConfigItem that ComputeRiserTreadInfo added, and
            // its Widths array supplies the allowed tread depths.
            var stepsCfg1 = this.drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            this.drpTreadDepth.Items.Clear();
            this.drpTreadDepth.Items.AddRange(stepsCfg1.Widths.ToList<object>().ToArray());
            int[] widths = stepsCfg1.Widths;
            // With several widths, the user may pick one, and the first and last entries bound the
            // value. With one width, the box is locked to it. For example, Widths {260, 280, 300}
            // gives a range of 260 to 300 with 260 selected.
            if (widths.Length > 1)
            {
                this.drpTreadDepth.Enabled = true;
                this.drpTreadDepth.MinValue = widths[0];
                this.drpTreadDepth.MaxValue = widths[widths.Length - 1];
            }
            else
            {
                this.drpTreadDepth.Enabled = false;
                this.drpTreadDepth.MinValue = widths[0];
                this.drpTreadDepth.MaxValue = widths[0];
            }

            // The selection is cleared inside the load bracket, and the first width is selected
            // only after EndLoad when the list is not empty.
            this.drpTreadDepth.SelectedIndex = -1;

            this.drpTreadDepth.EndLoad();
            if (this.drpTreadDepth.Items.Count > 0)
            {
                this.drpTreadDepth.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The option comes from the selected item's tag, or SlabStair when nothing is
            // selected.
            var stairTypeOpt = this.StairTypeOption;
            switch (stairTypeOpt)
            {
                case StairTypeOptions.SlabStair://板式梯
                    {
                        // A slab stair forces a slab, no stair beam and no tread or riser boards,
                        // and locks both of those boxes so the user cannot turn them back on.
                        this.chkStairSlab.Checked = true;
                        this.chkStairBeam.Checked = false;
                        this.chkTreadRiser.Checked = false;

                        this.chkStairBeam.Enabled = false;
                        this.chkTreadRiser.Enabled = false;

                        //在切换梯板参数时，先选择梯板厚度，再选择下侧表面显示方式，因为显示方式依赖于厚度值
                        this.drpSlabThickness.SelectItemBykey("100");
                        this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());

                        // Reloading the beam types limits the choice to having or not having a
                        // platform beam, which drpBeamTypes_SelectedIndexChanged turns into the
                        // landing-beam checkbox state.
                        this.drpBeamTypes.LoadItemsT(new[] { StairBeamOptions.YesPlatformBeam, StairBeamOptions.NoPlatformBeam }, new[] { "有平台梁", "无平台梁" });

                        break;
                    }
                case StairTypeOptions.BeamStair://梁式梯
                    {
                        // A beam stair uses beams and tread and riser boards instead of a slab.
                        // The stair-beam box stays editable and the tread and riser box stays
                        // locked.
                        this.chkStairSlab.Checked = false;
                        this.chkStairBeam.Checked = true;
                        this.chkTreadRiser.Checked = true;
                        this.chkStairBeam.Enabled = true;
                        this.chkTreadRiser.Enabled = false;

                        // Slab thickness 0 with a stepped underside matches what the slab getters
                        // report when there is no slab.
                        this.drpSlabThickness.SelectItemBykey("0");
                        this.drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Stepped.ToString());

                        this.drpBeamTypes.LoadItemsT(new[] { StairBeamOptions.BeamStairPositive, StairBeamOptions.BeamStairNegative }, new[] { "正梁", "反梁" });

                        break;
                    }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The beam option is the enum tag of the selected item, and the branches below fix or
            // free the landing-beam checkbox.
            StairBeamOptions beamOption = (StairBeamOptions)this.drpBeamTypes.GetTagItem();
            switch (beamOption)
            {
                //达到平台梁高时，强制选中创建平台梁
                case StairBeamOptions.YesPlatformBeam:
                    {
                        // YesPlatformBeam and NoPlatformBeam fix the checkbox and lock it. The
                        // beam-stair options clear it but let the user turn it on, and
                        // StairBeamOption then reads it to choose the platform-beam answer.
                        this.chkLandingBeam.Checked = true;
                        this.chkLandingBeam.Enabled = false;
                        break;
                    }
                case StairBeamOptions.NoPlatformBeam:
                    {
                        this.chkLandingBeam.Checked = false;
                        this.chkLandingBeam.Enabled = false;
                        break;
                    }
                default:
                    {
                        this.chkLandingBeam.Checked = false;
                        this.chkLandingBeam.Enabled = true;
                        break;
                    }
            }

            //只有在梁式梯时，可以选择 台阶与梯梁位置关系，ui隐藏，强行赋值为 踏步距梁下缘
            if (beamOption == StairBeamOptions.BeamStairPositive)
            {
                // A positive beam always resets the tread-to-beam distance to the 0 item.
                this.drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected virtual void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            // Any edit or selection in the tread depth box reruns the span and slope calculation
            // from the current levels and riser count.
            ComputeStairsSpanSlope();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        protected virtual bool ComputeRiserTreadInfo()
        {
            // ValidateParams shows its own message, so a failure here returns without touching the
            // riser list.
            if (!this.ValidateParams())
            {
                return false;
            }

            var levelBase = this.BaseLevel;
            var levelTop = this.TopLevelR;
            //踏步及级数相关参数
            var height1 = levelTop.Elevation.FromAPI() - levelBase.Elevation.FromAPI();

            int outRulePos;
            StairsConfigParams.StepWidthConfigItem[] outStepsCfg;
            //根据楼层高度及标准，获取踏步数、踏步宽度的计算数组参数
            bool findRule = StairsConfigParams.GetFloorTreadConfigs(height1, out outRulePos, out outStepsCfg);
            if (!findRule)
            {
                MessageShowBase.Infomation("楼层高度 " + height1 + " 在标准中没有获取对应的设定");
            }

            this.drpRisersNumber.BeginLoad();
            this.drpRisersNumber.Items.Clear();

            // Each config item is added as it is, so RisersNumber1 can read its Step from the
            // selected item later.
            foreach (var item in outStepsCfg)
            {
                this.drpRisersNumber.Items.Add(item);
            }

            this.drpRisersNumber.SelectedIndex = -1;
            this.drpRisersNumber.EndLoad();
            if (this.drpRisersNumber.Items.Count > 0)
            {
                // The first config is preselected, which fills the tread depths through
                // drpRisersNumber_SelectedIndexChanged.
                this.drpRisersNumber.SelectedIndex = 0;
            }

            // A count of 0 means nothing usable is selected, so span and slope are not computed.
            int riserCount = this.RisersNumberTotal;
            if (riserCount == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }

            //计算踏步高度及梯段长度
            this.ComputeStairsSpanSlope();
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        protected bool ComputeStairsSpanSlope()
        {
            //踏步及级数相关参数
            int riserCount = this.RisersNumberTotal;
            // Without a positive riser count or both levels, the method returns false and leaves
            // the displayed values unchanged.
            if (riserCount <= 0)
            {
                return false;
            }

            var levelBase = this.BaseLevel;
            var levelTop = this.TopLevelR;
            if (levelBase == null || levelTop == null)
            {
                return false;
            }

            var height1 = levelTop.Elevation.FromAPI() - levelBase.Elevation.FromAPI();

            //计算level下来的踏步高度，根据级数、踏步数 系统计算，只给用户显示
            var levelsRiserHeight = Math.Round(height1 / riserCount, 0);

            //给用户显示踏步高度及踏步宽度信息
            this.txtRiserHeight.Text = levelsRiserHeight.ToString();

            //根据 踏步宽度及级数 计算 本梯段构件的长度
            double stairSpan = 0d;
            // With a platform beam, one fewer tread is counted. For example, 18 risers at a depth
            // of 260 give (18 - 1) × 260 = 4420, and without it 18 × 260 = 4680.
            if (this.StairBeamOption == StairBeamOptions.YesPlatformBeam) //有平台梁时需要-1
            {
                stairSpan = (riserCount - 1) * this.TreadDepth;
            }
            else
            {
                stairSpan = riserCount * this.TreadDepth;
            }

            this.txtStairsSpan.Text = stairSpan.ToString();

            // RiserHeight reads back the box written above, so the slope uses the rounded riser
            // height. For example, atan(167 / 260) is then passed through ToAngle and rounded to
            // one decimal.
            double slopeDeg = Math.Atan(this.RiserHeight / this.TreadDepth); //弧度
            this.txtStairsSlope.Text = Math.Round(slopeDeg.ToAngle(), 1).ToString();
            return true;
        }
    }//end class
}
#pragma warning restore 1591
