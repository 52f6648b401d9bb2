/*
 * Collects the parameters for a three-flight parallel stair in a Windows Forms dialog and gives
 * them to callers through properties that read the controls at the moment they are called.
 * Selection changes run in a chain: the base level filters the top-level list, and the top level
 * runs ComputeRiserTreadInfo, which fills the total riser list from the floor height. The chosen
 * total then refills the tread depths and the first- and second-flight counts, and the third
 * flight takes what remains. Tread-depth text changes recompute riser height, span and slope into
 * read-only boxes that the properties read back. The stair-type and beam-type handlers tick,
 * untick and lock checkboxes, and each unticked part makes its properties return null or None.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;
using ZENTANOR.Stairies.Creation;
#endregion

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// The form is itself the setup object. Every public property reads live control state, so its
    /// values only make sense once InitializeData has filled the lists and selected the levels.
    /// </summary>
    public class T4ThreeParallelStairs : BaseStairsSetup, IStairsSetup, IStairsConfig
    {
        #region Constructor
        /// <summary>
        /// The controls must be created by InitializeComponent before the base-class configuration
        /// call runs on the form.
        /// </summary>
        public T4ThreeParallelStairs()
        {
            InitializeComponent();
            this.AutoConfigForm();
        }

        /// <summary>
        /// Lists are filled first, levels second and riser data third, because riser, tread and
        /// flight values all depend on the selected base and top levels.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // History caching is turned off so the tread depth always comes from the chosen riser
            // configuration, never from a remembered value.
            drpTreadDepth.AllowCacheHistoryData = false;
            // The preview image is chosen by StairsStyle, which comes from GetStairsCreateType on
            // this form.
            LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint(0);
            //类型
            drpStairsTypes.LoadItemsT<StairTypeOptions, string>(new StairTypeOptions[] {
                StairTypeOptions.BoardStylp,
                StairTypeOptions.BeamStyle
            }, new string[]{
                "板式梯", 
                "梁式梯"
            });
            //梯板厚度
            drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 of the slab list { 0, 80, 100, ... } selects 100.
            drpSlabThickness.SelectedIndex = 2;
            //梯板下表面
            drpSlabUnderFace.LoadItemsT<SlabUnderFaceStyles, string>(new SlabUnderFaceStyles[] { 
                SlabUnderFaceStyles.Smooth, 
                SlabUnderFaceStyles.Steps 
            }, new string[] { 
                "平滑式", 
                "阶梯式" 
            });
            //踏板厚度
            drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 of { 20, 30, 40, 50, 60 } selects 30, the same value that TreadThickness
            // falls back to.
            drpTreadThickness.SelectedIndex = 1;
            //踢面板厚度
            drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 again selects 30, which matches the fallback in RiserThickness.
            drpRiserThickness.SelectedIndex = 1;
            //梯梁宽度
            drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });

            // 梯梁高度
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });

            // 梯梁位置
            drpStairBeamPosition.LoadItemsT<StairBeamPositions, string>(new StairBeamPositions[] { 

                StairBeamPositions.LeftRight, 
                StairBeamPositions.Middle, 
                StairBeamPositions.Left, 
                StairBeamPositions.Right
            }, new string[] { "两侧", "中间", "左侧", "右侧" });

            // 踏步距梁底
            drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });

            // 平台梁宽度
            drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });

            // 平台梁高度
            drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            // Index 2 of { 300, 350, 400, 450, 500 } selects 400. The 300 in LandingBeamHeight
            // applies only when the box text cannot be read as a number.
            drpLandingBeamHeight.SelectedIndex = 2;

            // drpLandingTypes gets no default index here.
            drpLandingTypes.LoadItemsT<LangdingTypeOptions, string>(new LangdingTypeOptions[] { 
                LangdingTypeOptions.EntireLanding, 
                LangdingTypeOptions.NotEntireLanding 
            }, new string[] { "整体平台", "非整体平台" });

            LoadFormData();
            // Both level boxes are wrapped in BeginLoad and EndLoad while LoadLevel fills them,
            // the same way every list refill in this form is wrapped.
            drpTopLevels.BeginLoad();
            drpBaseLevels.BeginLoad();
            LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();

            // The handler is called by hand after loading, so the top-level list is filtered
            // against whichever base level ended up selected.
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);

            // Riser options depend on both levels, so they are computed only after base and top
            // levels are in place.
            ComputeRiserTreadInfo();
            LoadFormData();

            // The dialog runs its command at the end of initialisation, after all lists and
            // computed values are filled.
            Execute();
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Unticking disables both thickness boxes. TreadThickness and RiserThickness then return
        /// null whatever text the boxes hold.
        /// </summary>
        private void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
			
        }

        /// <summary>
        /// Once the slab box is unticked, SlabThickness returns null and SlabUnderFaceStyle returns
        /// None.
        /// </summary>
        private void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

        /// <summary>
        /// Unticking disables all four stair-beam boxes. The width, height and tread distance then
        /// read as null, and the position reads as None.
        /// </summary>
        private void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }

        /// <summary>
        /// Once unticked, LandingBeamWidth and LandingBeamHeight return null.
        /// </summary>
        private void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }

        /// <summary>
        /// This runs on a user change and once by hand from InitializeData. It does not compute
        /// riser data itself; that follows from the selection change it causes in the top list.
        /// </summary>
        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no base selected, cbx is null and the top list keeps its current items.
            var cbx = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (cbx != null)
            {
                var level = cbx.Tag as Level;
                // The top-level list is rebuilt from every level in the document, sorted by
                // LevelCompare. Only levels above the selected base remain.
                var levels = wrapper.Doc.FilterElements<Level>().ToList();
                levels.Sort(new LevelCompare());
                drpTopLevels.BeginLoad();
                // Clearing drops the earlier top-level choice, so changing the base always resets
                // the top level to the lowest one that qualifies.
                drpTopLevels.Items.Clear();
                foreach (var l in levels)
                {
                    // Both elevations are rounded to two decimals first. A level whose elevation
                    // equals the base level after rounding is therefore not offered as a top
                    // level.
                    if (Math.Round(l.Elevation, 2) > Math.Round(level.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(
                            ComboBoxExtend.CreateKeyValueItem(l));
                    }
                }
                // The first top level is selected only after EndLoad. That raises
                // drpTopLevels_SelectedIndexChanged, which recomputes the riser data for the new
                // base and top pair.
                drpTopLevels.EndLoad();
                // If no level lies above the base, the top list stays empty, and TopLevelR then
                // gives no level for ValidateParams to accept.
                if (drpTopLevels.Items.Count > 0)
                    drpTopLevels.SelectedIndex = 0;
            }
        }

        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each top-level change rebuilds the whole riser, tread and flight chain. When
            // ValidateParams fails, it shows its message and the lists keep their previous
            // contents.
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// This runs when ComputeRiserTreadInfo selects the first riser item or when the user picks
        /// another total. It refills the tread depths and then the first-flight counts, and the
        /// first-flight handler in turn refills the second-flight counts.
        /// </summary>
        private void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();
            var item = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            // Each riser-count item carries its own list of allowed tread depths from the
            // standard, so the tread list is rebuilt on every change.
            drpTreadDepth.Items.AddRange(item.Widths.ToList<object>().ToArray());
            var ws = item.Widths;
            // With only one allowed depth the box is locked, and its minimum and maximum both
            // equal that depth. The code assumes Widths holds at least one entry.
            if (ws.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                // Minimum and maximum come from the first and last entries, so the range is right
                // only when Widths is in ascending order. Widths { 260, 270, 280 } give 260 to
                // 280.
                drpTreadDepth.MinValue = ws[0];
                drpTreadDepth.MaxValue = ws[ws.Length - 1];
            }
            else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = ws[0];
                drpTreadDepth.MaxValue = ws[0];
            }

            // Clearing the selection before EndLoad makes the later assignment of index 0 a real
            // change. Setting an index equal to the current one raises no SelectedIndexChanged in
            // Windows Forms.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                // Selecting a depth changes the box text, which raises drpTreadDepth_TextChanged
                // and so recomputes span and slope for the new total.
                drpTreadDepth.SelectedIndex = 0;
            }

            drpRisersNumber1.BeginLoad();
            drpRisersNumber1.Items.Clear();
            // RisersNumberTotal reads the item just selected, so it equals item.Step here.
            var risers = RisersNumberTotal;
            // The upper bound total minus 4 leaves at least 2 risers each for the second and third
            // flights. With 20 risers in total, the first flight offers 2 to 16.
            for (int i = 2; i <= risers - 4; i++)
            {
                // Each entry carries an empty Widths array. Only its Step is read back, by
                // RisersNumber1.
                drpRisersNumber1.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[0]));
            }
            drpRisersNumber1.EndLoad();
            if (drpRisersNumber1.Items.Count > 0)
            {
                // The largest first-flight count is preselected, so by default the later flights
                // get their minimum.
                drpRisersNumber1.SelectedIndex = drpRisersNumber1.Items.Count - 1;
            }
        }

        /// <summary>
        /// The second list is rebuilt from scratch each time, so any second-flight count the user
        /// chose is lost whenever the first-flight count changes.
        /// </summary>
        private void drpRisersNumber1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The minus 2 keeps at least 2 risers for the third flight. With 20 in total and 16
            // chosen for the first flight, the second flight can only have 2, leaving 2 for the
            // third.
            int Risers2 = RisersNumberTotal - RisersNumber1 - 2;
            drpRisersNumber2.BeginLoad();
            drpRisersNumber2.Items.Clear();
            for (int i = 2; i <= Risers2; i++)
            {
                // As in the first-flight list, only Step is used. RisersNumber2 reads it back.
                drpRisersNumber2.Items.Add(new StairsConfigParams.StepWidthConfigItem(i, new int[0]));
            }
            drpRisersNumber2.EndLoad();
            if (drpRisersNumber2.Items.Count > 0)
            {
                // The largest second-flight count is preselected. That leaves the third flight
                // with exactly 2 risers unless the user changes it.
                drpRisersNumber2.SelectedIndex = drpRisersNumber2.Items.Count - 1;
            }
        }

        /// <summary>
        /// Each change of stair type resets the part checkboxes, the slab defaults and the
        /// beam-type list, discarding what the user had set in those boxes.
        /// </summary>
        private void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var type = StairTypeOption;
            switch (type)
            {
                // Any value other than BeamStyle is handled as a board stair, which matches the
                // fallback in StairTypeOption.
                default:
                case StairTypeOptions.BoardStylp:
                    {
                        // A board stair always has a slab and never has stair beams or separate
                        // tread and riser plates, so those boxes are locked.
                        chkStairSlab.Checked = true;
                        // Setting Checked to a new value raises the checkbox handlers, which
                        // enable or disable the matching drop-downs.
                        chkStairBeam.Checked = false;
                        chkTreadRiser.Checked = false;
                        chkStairBeam.Enabled = false;
                        chkTreadRiser.Enabled = false;
                        // These keys must match items loaded in InitializeData: "100" and "0" from
                        // the slab-thickness list.
                        drpSlabThickness.SelectItemBykey("100");
                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Smooth.ToString());
                        // The beam-type list is replaced with board-stair choices only.
                        // drpBeamTypes_SelectedIndexChanged maps both of them to a locked
                        // landing-beam box.
                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new StairBeamOptions[] {
                            StairBeamOptions.LandingBeam,
                            StairBeamOptions.NoLandingBeam
                        }, new string[] { "有平台梁", "无平台梁" });
                    }
                    break;
                case StairTypeOptions.BeamStyle:
                    {
                        // A beam stair starts with all parts on and a slab thickness of 0. The
                        // slab underside is set to the stepped form.
                        chkStairSlab.Checked = true;
                        chkStairBeam.Checked = true;
                        chkTreadRiser.Checked = true;
                        chkStairBeam.Enabled = true;
                        chkTreadRiser.Enabled = true;
                        drpSlabThickness.SelectItemBykey("0");
                        drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.Steps.ToString());
                        // The beam-stair choices fall into the default branch of
                        // drpBeamTypes_SelectedIndexChanged, which unlocks the landing-beam box
                        // for the user.
                        drpBeamTypes.LoadItemsT<StairBeamOptions, string>(new StairBeamOptions[] 
                        { 
                            StairBeamOptions.Positive,
                            StairBeamOptions.Negative
                        }, new string[] 
                        { "正梁", "反梁" });
                    }
                    break;
            }
        }

        private void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast assumes drpBeamTypes has a selected tag. It is filled from
            // drpStairsTypes_SelectedIndexChanged.
            StairBeamOptions o = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (o)
            {
                // With no landing beam or with a landing beam, the checkbox is forced and locked.
                // Only the beam-stair types leave it for the user.
                case StairBeamOptions.NoLandingBeam:
                    // Unticking runs chkLandingBeam_CheckedChanged, which disables the width and
                    // height boxes, so LandingBeamWidth and LandingBeamHeight return null.
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.LandingBeam:
                    chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                default:
                    // Every switch to a beam-stair type unticks the landing beam again.
                    // StairBeamOption then reports NoLandingBeam until the user ticks it, and the
                    // span counts one tread per riser.
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            // A positive beam always resets the tread-to-beam-bottom distance to 0.
            if (o == StairBeamOptions.Positive)
            {
                drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }
        #endregion
		//踏步深度
        private void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            // The tread box has no DropDownList style, so typing raises this handler as well as
            // picking an item. While the text is not a number, TreadDepth is 0 and the span shows
            // 0.
            ComputeStairsSpanSlope();
        }

        #region Helper Method
        /// <summary>
        /// 踏步数根据限制数量计算
        /// 根据标高计算踏步高度
        /// 跑宽暂定 1200mm
        /// 踏步深度根据踏步数量有所不同，输出结果
        /// 计算梯段长度等参数
        /// </summary>
        private bool ComputeRiserTreadInfo()
        {
            // ValidateParams shows its own message, so a failed check returns here without
            // changing any list.
            if (!ValidateParams())
                return false;

            var levelBottom = BaseLevel;
            var levelTop = TopLevelR;

            // The height is the difference of the converted elevations. The riser table lookup,
            // the minimum of 100 and the riser division all use this same value.
            double height = levelTop.Elevation.FromAPI() - levelBottom.Elevation.FromAPI();

            int RisersDefault;
            StairsConfigParams.StepWidthConfigItem[] ws;
            // When the height has no matching setting, the user is told, but the ws array is still
            // used to fill the riser list below.
            var result = StairsConfigParams.GetFloorTreadConfigs(height, out RisersDefault, out ws);
            if (!result)
            {
                MessageShowBase.Infomation("楼层高度 " + height + " 在标准中没有获取对应的设定");
            }
            drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
            // Items are added in the order ws returns them, so index 0 selects the first
            // configuration in ws.
            foreach (var var in ws)
            {
                drpRisersNumber.Items.Add(var);
            }
            // The same reset-then-select step makes drpRisersNumber_SelectedIndexChanged run. That
            // handler refills tread depths and the flight riser lists.
            drpRisersNumber.SelectedIndex = -1;
            drpRisersNumber.EndLoad();
            if (drpRisersNumber.Items.Count > 0)
            {
                // The handler runs at this point, before the next line. Because it selects a tread
                // depth, span and slope are already computed once inside it, and the call at the
                // end of this method repeats them.
                drpRisersNumber.SelectedIndex = 0;
            }
            // RisersNumberTotal is 0 when nothing is selected. The check stops the division by
            // zero in the riser-height step.
            var risers = RisersNumberTotal;
            if (risers == 0)
            {
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            // Riser height is the floor height divided by the riser count, rounded to a whole
            // unit. A height of 3000 over 18 risers gives 166.67, shown as 167.
            var riser = System.Math.Round(height / risers, 0);
            // RiserHeight reads this text back when ComputeStairsSpanSlope works out the slope.
            txtRiserHeight.Text = (riser).ToString();
            ComputeStairsSpanSlope();
            return true;
        }
        /// <summary>
        /// 计算梯段长度和坡度
        /// </summary>
        /// <returns></returns>
        protected bool ComputeStairsSpanSlope()
        {
            // Returns false with no message when no total is selected or a level is missing, and
            // leaves the span and slope boxes unchanged.
            var risers = RisersNumberTotal;
            if (risers <= 0)
                return false;
            Level levelBottom = BaseLevel;
            Level levelTop = TopLevelR;
            if (levelBottom == null || levelTop == null) return false;
            double height = levelTop.Elevation.FromAPI() - levelBottom.Elevation.FromAPI();
            // This repeats the riser-height calculation so a tread-depth change alone still
            // refreshes the height box before the slope reads it back.
            double riser = System.Math.Round(height / risers, 0);
            txtRiserHeight.Text = (riser).ToString();
            //计算梯段长度
            double span = 0;
            // StairBeamOption returns LandingBeam for a board stair with landing beam, and also
            // for a beam stair whose landing-beam box is ticked. In those cases the span counts
            // one tread fewer than the risers.
            if (StairBeamOption == StairBeamOptions.LandingBeam)
            {
                // With 18 risers and a 260 tread this gives 17 × 260 = 4420. The other branch
                // gives 18 × 260 = 4680.
                span = (risers - 1) * TreadDepth;
            }
            else
            {
                span = risers * TreadDepth;
            }
            txtStairsSpan.Text = span.ToString();
            //计算坡度
            var assTan = Math.Atan(RiserHeight / TreadDepth);
            txtStairsSlope.Text = (Math.Round(assTan.ToAngle(), 1)).ToString();
            return true;
        }
        #endregion

        #region IStairsSetup
        /// <summary>
        /// 插入位置
        /// </summary>
        public InsertLocations InsertLocation
        {
            // The insert corner comes from the preview picture box, which allows up to 4 insert
            // points. Corner 0 is selected on load.
            get { return txtImagePrev.InsertLocation; }
        }

        /// <summary>
        /// 必须实现的验证
        /// </summary>
        /// <returns></returns>
        public bool ValidateParams()
        {
            // Each failed check shows its own message and returns, so one call shows at most one
            // message.
            Level levelBottom = BaseLevel;
            Level levelTop = TopLevelR;
            if (levelBottom == null || levelTop == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // This comparison uses the raw API elevations. The minimum-height check below uses the
            // converted difference, so a floor shorter than 100 is rejected.
            if (levelBottom.Elevation.IsThanEq(levelTop.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }
            double height = levelTop.Elevation.FromAPI() - levelBottom.Elevation.FromAPI();
            if (height < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 参数的Form(给API调用）
        /// </summary>
        public Form OwnerForm
        {
            get { return this; }
        }

        public StairsStyles StairsStyle
        {
            get
            {
                // The same value chooses the preview image in InitializeData.
                return this.GetStairsCreateType();
            }
        }

        public Autodesk.Revit.DB.Level BaseLevel
        {
            // Callers treat a null result as no base level selected; ValidateParams and
            // ComputeStairsSpanSlope both check for it.
            get { return drpBaseLevels.GetTagItemT<Level>(); }
        }

        public Autodesk.Revit.DB.Level TopLevelR
        {
            get { return drpTopLevels.GetTagItemT<Level>(); }
        }

        public double BaseOffset
        {
            // The box starts at 0 in the designer.
            get { return txtBaseOffset.GetDouble(); }
        }

        public double TopOffset
        {
            get { return txtBaseOffset.GetDouble(); }
        }

        /// <summary>
        /// 踏步的核心参数
        /// </summary>
        public double TreadDepth
        {
            get
            {
                // A missing or non-numeric tread depth reads as 0, so span is computed as 0 and
                // not skipped.
                double? val = drpTreadDepth.GetDouble();
                if (val.HasValue)
                    return val.Value;
                else 
                    return 0;
            }
        }
        /// <summary>
        /// 踏步的核心参数
        /// </summary>
        public double RiserHeight
        {
            get
            {
                // The box is read-only and is filled only by ComputeRiserTreadInfo and
                // ComputeStairsSpanSlope.
                return txtRiserHeight.GetDouble();
            }
        }

        /// <summary>
        /// 总踢步数
        /// </summary>
        public int RisersNumberTotal
        {
            get
            {
                // Gives 0 when nothing is selected or the item is of another type. Callers check
                // for 0 before dividing.
                return (drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem)?.Step ?? 0;
            }
        }

        /// <summary>
        /// 剪力墙平台之间踏步数
        /// </summary>
        public int RisersNumber1
        {
            get
            {
                // This is 0 when the first-flight list is empty, which happens for totals below 6:
                // with 5 risers the loop runs from 2 to 1 and adds nothing.
                return (drpRisersNumber1.SelectedItem as StairsConfigParams.StepWidthConfigItem)?.Step ?? 0;
            }
        }

        /// <summary>
        /// 墙间上平台至上层楼面之间踏步数
        /// </summary>
        public int RisersNumber2
        {
            get
            {
                // This is 0 when total minus first flight minus 2 is below 2, because the second
                // list is then empty.
                return (drpRisersNumber2.SelectedItem as StairsConfigParams.StepWidthConfigItem)?.Step ?? 0;
            }
        }

        /// <summary>
        /// 梯井之间踏步数
        /// </summary>
        public int RisersNumber3
        {
            // The third flight takes whatever remains, so the three counts always add up to the
            // selected total.
            get { return this.RisersNumberTotal - this.RisersNumber1 - this.RisersNumber2; }
        }

        /// <summary>
        /// 梯段参数
        /// </summary>

        public double RunWidth
        {
            // Run width falls back to 1200 when the box is empty or not numeric.
            get { return txtRunWidth.GetDouble(1200); }
        }

        public double? RunWidthSide
        {
            // A side run width is never supplied by this dialog.
            get { return null; }
        }

        public double StairsSpan
        {
            // This reflects the last ComputeStairsSpanSlope run. Until that runs, the box holds
            // its designer value of 3000.
            get { return txtStairsSpan.GetDouble(); }
        }

        public double StairsSlope
        {
            // The box starts at 36 in the designer and is overwritten by each
            // ComputeStairsSpanSlope run.
            get { return txtStairsSlope.GetDouble(); }
        }

        public StairTypeOptions StairTypeOption
        {
            get 
            {
                // A missing selection is treated as a board stair.
                var val = drpStairsTypes.GetTagItem();
                // The cast assumes the selected tag is a StairTypeOptions value, as loaded in
                // InitializeData.
                if (val != null)
                    return (StairTypeOptions)val;
                return StairTypeOptions.BoardStylp;
            }
        }

        public StairBeamOptions StairBeamOption
        {
            get
            {
                // The option stays null only when drpBeamTypes has no selected tag, and that case
                // leads to the type-based fallback below.
                StairBeamOptions? option = null;
                var val = drpBeamTypes.GetTagItem();
                if (val != null)
                    option = (StairBeamOptions)val;
                if (option.HasValue)
                {
                    switch (option.Value)
                    {
                        // For a beam stair, the positive or negative choice is reported as
                        // LandingBeam or NoLandingBeam depending on the checkbox. The span
                        // calculation and callers then see only the landing-beam distinction.
                        case StairBeamOptions.Negative:
                        case StairBeamOptions.Positive:
                            {
                                return chkLandingBeam.Checked ? StairBeamOptions.LandingBeam : StairBeamOptions.NoLandingBeam;
                            }
                    }
                    // The board-stair values LandingBeam and NoLandingBeam pass through unchanged.
                    return option.Value;
                }
                // This fallback applies only when no beam type is selected. A board stair defaults
                // to LandingBeam and a beam stair defaults to Positive.
                switch (StairTypeOption)
                {
                    // The default branch also covers BoardStylp.
                    default:
                        return StairBeamOptions.LandingBeam;
                    case StairTypeOptions.BeamStyle:
                        return StairBeamOptions.Positive;
                }
            }
        }

        public double? TreadThickness
        {
            get
            {
                // Each optional part returns null when its checkbox is off. The fallback number is
                // used only when the box text cannot be read as a number.
                if (!chkTreadRiser.Checked)
                {
                    return null;
                }
                return drpTreadThickness.GetDouble(30);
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
                return drpRiserThickness.GetDouble(30);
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
                // The fallback of 100 matches the slab thickness selected on load.
                return drpSlabThickness.GetDouble(100);
            }
        }

        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    // Enum-typed parts report None, not null, when their checkbox is unticked.
                    return SlabUnderFaceStyles.None;
                }
                // A ticked slab box with no selected underside falls back to Smooth.
                var val = drpSlabUnderFace.GetTagItem();
                if (val != null)
                    return (SlabUnderFaceStyles)val;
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
                return drpStairBeamWidth.GetDouble(250);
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
                return drpStairBeamHeight.GetDouble(300);
            }
        }

        public StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!chkStairBeam.Checked)
                {
                    return StairBeamPositions.None;
                }
                var val = drpStairBeamPosition.GetTagItem();
                if (val != null)
                    return (StairBeamPositions)val;
                // The fallback LeftRight is the first entry in the position list.
                return StairBeamPositions.LeftRight;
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
                // The fallback of 0 is the same value a positive beam type resets this box to.
                return drpStairBeamToTreadLen.GetDouble(0);
            }
        }

        public double? LandingBeamWidth
        {
            get
            {
                if (!chkLandingBeam.Checked)
                {
                    return null;
                }
                return drpLandingBeamWidth.GetDouble(250);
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
                return drpLandingBeamHeight.GetDouble(300);
            }
        }

        public double? RunParallelOffset
        {
            get
            {
                // An empty box falls back to 300 for the run offset.
                var value = txtRunParallelOffset.Value;
                if (value.HasValue)
                    return txtRunParallelOffset.Value;
                // The fallback equals the box's designer default of 300. The box also has a
                // designer minimum of 50.
                return 300;
            }
        }

        public bool EqualizeRuns
        {
            get
            {
                // Runs are always reported as equalized; no control in this dialog changes it.
                return true;
            }
        }

        /// <summary>
        /// Landing width is never given by this dialog.
        /// </summary>
        public double? LandingWidth
        {
            get { return null; }
        }
        /// <summary>
        /// 一梯跑平台宽
        /// </summary>
        public double? LandingLength1
        {
            get 
            {
                // Empty landing-length boxes fall back to 1200, matching the designer default.
                var value = txtLandingLength1.Value;
                if (value.HasValue)
                    return txtLandingLength1.Value;
                return 1200;
            }
        }
        /// <summary>
        /// 二梯跑平台宽
        /// </summary>
        public double? LandingLength2
        {
            get
            {
                var value = txtLandingLength2.Value;
                // Works the same way as LandingLength1, with the same 1200 fallback.
                if (value.HasValue)
                    return txtLandingLength2.Value;
                return 1200;
            }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get
            {
                // The cast assumes drpLandingTypes has a selection. InitializeData fills it with
                // the two landing types.
                return (LangdingTypeOptions)drpLandingTypes.GetTagItem();
            }
        }

        /// <summary>
        /// 扶手类型
        /// </summary>
        public HandRailOptions HandRailOption
        {
            // Both railing boxes start ticked in the designer, so Both is the default.
            get
            {
                // Both ticked gives Both. A single tick gives that side, and none gives None.
                if (chkRailingLeft.Checked && chkRailingRight.Checked)
                    return HandRailOptions.Both;
                else if (chkRailingLeft.Checked)
                    return HandRailOptions.Left;
                else if (chkRailingRight.Checked)
                    return HandRailOptions.Right;
                else
                    return HandRailOptions.None;
            }
        }

        public NamedParamSet Parameters
        {
            get
            {
                // The returned set is always empty.
                return new NamedParamSet();
            }
        }

        public void Execute()
        {
            // This runs at the end of InitializeData, and callers can also run it through the
            // IStairsSetup interface.
            ExecuteCommandNew();
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// The InitializeComponent here does not create this container, and Dispose checks it for
        /// null before disposing it.
        /// </summary>
        protected System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposing the form through the base class also disposes the child controls added in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        protected void InitializeComponent()
        {
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtLandingLength1 = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpRisersNumber2 = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRunParallelOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.drpLandingTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLandingLength2 = new ZENTANOR.DotNetDll.NumericTextBox();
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
            this.drpBeamTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.drpStairsTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.drpBaseLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkRailingRight = new System.Windows.Forms.CheckBox();
            this.chkRailingLeft = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkStairSlab = new System.Windows.Forms.CheckBox();
            this.drpSlabThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpSlabUnderFace = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkTreadRiser = new System.Windows.Forms.CheckBox();
            this.drpTreadThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpRiserThickness = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.drpStairBeamPosition = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpStairBeamToTreadLen = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.chkStairBeam = new System.Windows.Forms.CheckBox();
            this.drpStairBeamWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpStairBeamHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkLandingBeam = new System.Windows.Forms.CheckBox();
            this.drpLandingBeamWidth = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.drpLandingBeamHeight = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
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
            this.txtImagePrev.Size = new System.Drawing.Size(185, 170);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtLandingLength1);
            this.groupBox1.Controls.Add(this.drpRisersNumber2);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.txtRunParallelOffset);
            this.groupBox1.Controls.Add(this.drpLandingTypes);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtLandingLength2);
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
            this.groupBox1.Location = new System.Drawing.Point(392, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(187, 328);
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
            this.txtBaseOffset.Location = new System.Drawing.Point(77, 304);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(100, 21);
            this.txtBaseOffset.TabIndex = 68;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(18, 308);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 67;
            this.label27.Text = "楼梯偏移";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 203);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 12);
            this.label26.TabIndex = 65;
            this.label26.Text = "一跑平台宽";
            // 
            // txtLandingLength1
            // 
            this.txtLandingLength1.EnableContextMenu = true;
            this.txtLandingLength1.EnablePaste = true;
            this.txtLandingLength1.isintegral = false;
            this.txtLandingLength1.IsNegativeNumber = false;
            this.txtLandingLength1.Isreadonly = true;
            this.txtLandingLength1.Location = new System.Drawing.Point(78, 198);
            this.txtLandingLength1.MaxValue = null;
            this.txtLandingLength1.MinValue = null;
            this.txtLandingLength1.Name = "txtLandingLength1";
            this.txtLandingLength1.PointNumber = -1;
            this.txtLandingLength1.Size = new System.Drawing.Size(100, 21);
            this.txtLandingLength1.TabIndex = 66;
            this.txtLandingLength1.Text = "1200";
            this.txtLandingLength1.Value = 1200;
            // 
            // drpRisersNumber2
            // 
            this.drpRisersNumber2.AllowCacheHistoryData = false;
            this.drpRisersNumber2.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber2.FormattingEnabled = true;
            this.drpRisersNumber2.HistoryDataCacheName = null;
            this.drpRisersNumber2.Location = new System.Drawing.Point(77, 172);
            this.drpRisersNumber2.MaxValue = null;
            this.drpRisersNumber2.MinValue = null;
            this.drpRisersNumber2.Name = "drpRisersNumber2";
            this.drpRisersNumber2.NumberOnly = false;
            this.drpRisersNumber2.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber2.TabIndex = 64;
            this.drpRisersNumber2.Value = null;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 175);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 12);
            this.label14.TabIndex = 63;
            this.label14.Text = "二跑踏步数";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 283);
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
            this.txtRunParallelOffset.Location = new System.Drawing.Point(77, 279);
            this.txtRunParallelOffset.MaxValue = null;
            this.txtRunParallelOffset.MinValue = 50D;
            this.txtRunParallelOffset.Name = "txtRunParallelOffset";
            this.txtRunParallelOffset.PointNumber = -1;
            this.txtRunParallelOffset.Size = new System.Drawing.Size(100, 21);
            this.txtRunParallelOffset.TabIndex = 62;
            this.txtRunParallelOffset.Text = "300";
            this.txtRunParallelOffset.Value = 300;
            // 
            // drpLandingTypes
            // 
            this.drpLandingTypes.AllowCacheHistoryData = false;
            this.drpLandingTypes.AllowFireSelectedIndexChanged = true;
            this.drpLandingTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLandingTypes.FormattingEnabled = true;
            this.drpLandingTypes.HistoryDataCacheName = null;
            this.drpLandingTypes.Location = new System.Drawing.Point(77, 251);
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
            this.label13.Location = new System.Drawing.Point(18, 254);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 59;
            this.label13.Text = "平台类型";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(7, 228);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 57;
            this.label12.Text = "二跑平台宽";
            // 
            // txtLandingLength2
            // 
            this.txtLandingLength2.EnableContextMenu = true;
            this.txtLandingLength2.EnablePaste = true;
            this.txtLandingLength2.isintegral = false;
            this.txtLandingLength2.IsNegativeNumber = false;
            this.txtLandingLength2.Isreadonly = true;
            this.txtLandingLength2.Location = new System.Drawing.Point(78, 224);
            this.txtLandingLength2.MaxValue = null;
            this.txtLandingLength2.MinValue = null;
            this.txtLandingLength2.Name = "txtLandingLength2";
            this.txtLandingLength2.PointNumber = -1;
            this.txtLandingLength2.Size = new System.Drawing.Size(100, 21);
            this.txtLandingLength2.TabIndex = 58;
            this.txtLandingLength2.Text = "1200";
            this.txtLandingLength2.Value = 1200;
            // 
            // drpRisersNumber1
            // 
            this.drpRisersNumber1.AllowCacheHistoryData = false;
            this.drpRisersNumber1.AllowFireSelectedIndexChanged = true;
            this.drpRisersNumber1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpRisersNumber1.FormattingEnabled = true;
            this.drpRisersNumber1.HistoryDataCacheName = null;
            this.drpRisersNumber1.Location = new System.Drawing.Point(78, 146);
            this.drpRisersNumber1.MaxValue = null;
            this.drpRisersNumber1.MinValue = null;
            this.drpRisersNumber1.Name = "drpRisersNumber1";
            this.drpRisersNumber1.NumberOnly = false;
            this.drpRisersNumber1.Size = new System.Drawing.Size(100, 20);
            this.drpRisersNumber1.TabIndex = 49;
            this.drpRisersNumber1.Value = null;
            this.drpRisersNumber1.SelectedIndexChanged += new System.EventHandler(this.drpRisersNumber1_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 149);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 48;
            this.label10.Text = "一跑踏步数";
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
            this.txtStairsSlope.Value = 36;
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
            this.txtStairsSpan.Value = 3000;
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
            this.txtRunWidth.Value = 1200;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "楼梯宽度";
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
            this.groupBox2.Location = new System.Drawing.Point(392, 339);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(187, 48);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "栏杆与扶手";
            // 
            // chkRailingRight
            // 
            this.chkRailingRight.AutoSize = true;
            this.chkRailingRight.Checked = true;
            this.chkRailingRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingRight.Location = new System.Drawing.Point(99, 22);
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
            this.chkRailingLeft.Location = new System.Drawing.Point(21, 22);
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
            this.groupBox3.Location = new System.Drawing.Point(6, 195);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(189, 68);
            this.groupBox3.TabIndex = 34;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "标高参数";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpStairsTypes);
            this.groupBox4.Controls.Add(this.drpBeamTypes);
            this.groupBox4.Controls.Add(this.txtRunWidth);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(6, 276);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(189, 94);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "楼梯类型参数";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chkStairSlab);
            this.groupBox5.Controls.Add(this.drpSlabThickness);
            this.groupBox5.Controls.Add(this.drpSlabUnderFace);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Location = new System.Drawing.Point(201, 85);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(186, 73);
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
            this.groupBox6.Location = new System.Drawing.Point(201, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(186, 73);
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
            this.groupBox7.Location = new System.Drawing.Point(201, 167);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(186, 124);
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
            this.groupBox8.Location = new System.Drawing.Point(201, 297);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(186, 73);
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
            // T4ThreeParallelStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 387);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Name = "T4ThreeParallelStairs";
            this.Text = "三折平行梯参数设定（可在预览图上四角点取插入点）";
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

        /// <summary>
        /// The preview box allows up to 4 insert points; InsertLocation reports which one is
        /// chosen.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Holds the run width, with a designer default of 1200, the same value RunWidth falls back
        /// to.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtRunWidth;
        protected System.Windows.Forms.Label label3;
        /// <summary>
        /// Items hold Level objects as tags. drpBaseLevels_SelectedIndexChanged casts cbx.Tag to
        /// Level.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        protected System.Windows.Forms.Label label6;
        /// <summary>
        /// Holds only levels strictly above the selected base, after rounding both elevations to
        /// two decimals.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        protected System.Windows.Forms.Label label8;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairsTypes;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label4;
        /// <summary>
        /// A read-only output box filled with risers × tread, or (risers − 1) × tread when
        /// StairBeamOption is LandingBeam.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSpan;
        protected System.Windows.Forms.Label label11;
        /// <summary>
        /// A read-only output box that holds the floor height divided by the total riser count,
        /// rounded to a whole number.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtRiserHeight;
        protected System.Windows.Forms.Label label15;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBeamTypes;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Items are StepWidthConfigItem entries from StairsConfigParams.GetFloorTreadConfigs. Each
        /// Step is a total riser count, and its Widths are the allowed tread depths for that count.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber;
        protected System.Windows.Forms.GroupBox groupBox4;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabThickness;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSlabUnderFace;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.CheckBox chkStairSlab;
        protected System.Windows.Forms.GroupBox groupBox6;
        protected System.Windows.Forms.CheckBox chkTreadRiser;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadThickness;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRiserThickness;
        protected System.Windows.Forms.Label label17;
        protected System.Windows.Forms.Label label18;
        protected System.Windows.Forms.GroupBox groupBox7;
        protected System.Windows.Forms.CheckBox chkStairBeam;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamWidth;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamHeight;
        protected System.Windows.Forms.Label label19;
        protected System.Windows.Forms.Label label20;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamPosition;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairBeamToTreadLen;
        protected System.Windows.Forms.Label label21;
        protected System.Windows.Forms.Label label22;
        protected System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// Its checked state decides whether a beam-stair type reports LandingBeam or
        /// NoLandingBeam.
        /// </summary>
        protected System.Windows.Forms.CheckBox chkLandingBeam;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamWidth;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamHeight;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label25;
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSlope;
        protected System.Windows.Forms.CheckBox chkRailingRight;
        protected System.Windows.Forms.CheckBox chkRailingLeft;
        /// <summary>
        /// An editable box, not a DropDownList, so typed depths reach TreadDepth as well as listed
        /// ones.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadDepth;
        /// <summary>
        /// Holds first-flight counts from 2 up to total minus 4. The largest is preselected.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Feeds RunParallelOffset.
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtRunParallelOffset;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingTypes;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingLength2;
        /// <summary>
        /// Holds second-flight counts from 2 up to total minus first flight minus 2. The largest is
        /// preselected.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpRisersNumber2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label26;
        private ZENTANOR.DotNetDll.NumericTextBox txtLandingLength1;
        /// <summary>
        /// Feeds BaseOffset.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        protected System.Windows.Forms.Label label27;
        #endregion
    }
}
