/*
 * Collects the settings for a single-run arc stair in a WinForms dialog and exposes them as
 * IArcStairsSetup properties that read the controls whenever they are asked. Setup fills fixed
 * size lists and the project's levels, and then a chain of handlers works out the rest. The base
 * level rebuilds the top-level list, the top level drives ComputeRiserTreadInfo, the chosen riser
 * entry fills the tread-depth list, and the tread depth triggers ComputeStairsSpanSlope. The
 * stair-type and beam-type lists set the part checkboxes, whose handlers enable their size lists.
 * After setup, InitializeData starts the creation command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.Stairies.Service;

namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// No setting is kept in a field of its own: every interface property reads its control at the
    /// moment it is called. The creation command therefore sees whatever the form shows at that
    /// time, including the values the compute methods wrote back into the read-only boxes.
    /// </summary>
    public class T11ArcStairs : BaseStairsSetup, ZENTANOR.Stairies.Creation.IArcStairsSetup
    {
        /// <summary>
        /// Dispose disposes this only when it is not null; InitializeComponent here does not assign
        /// it.
        /// </summary>
        protected System.ComponentModel.IContainer components;

        /// <summary>
        /// An empty radius box yields 300, the same as the designer default.
        /// </summary>
        public double InnerRadius
        {
            get
            {
                return txtInnerRadius.Value != null ? ((double)txtInnerRadius.Value) : 300;
            }
        }
        public bool IsClockWise
        {
            get
            {
                // Only chkClockWise is read. It shares groupBox1 with chkNotClockWise, so the two
                // radio buttons exclude each other, and with the designer default (chkNotClockWise
                // checked) this returns false.
                return chkClockWise.Checked;
            }
        }

        /// <summary>
        /// AutoConfigForm runs after InitializeComponent, once every control exists; level and list
        /// data are loaded later in InitializeData, not here.
        /// </summary>
        public T11ArcStairs()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// The order of steps matters. Levels are loaded inside BeginLoad/EndLoad, and then the
        /// base-level handler is called by hand to fill the top-level list. After that, riser, span
        /// and slope are worked out from those levels, and LoadFormData runs again last, so
        /// whatever it applies is the value that stays.
        /// </summary>
        protected virtual void InitializeDataHelp()
        {
            // This list is rebuilt from the selected riser count every time, so it does not keep
            // its own history.
            drpTreadDepth.AllowCacheHistoryData = false;
            // The preview image is chosen by StairsStyle, which WinHelper works out from this form
            // instance.
            LoadPrevImage(txtImagePrev, StairsStyle);
            txtImagePrev.FillInsertPoint(0);
            // When one of these two types is selected, drpStairsTypes_SelectedIndexChanged sets
            // the part checkboxes and refills the beam-type list.
            drpStairsTypes.LoadItemsT(new StairTypeOptions[] { StairTypeOptions.板式梯, StairTypeOptions.梁式梯 }, new string[] { "板式梯", "梁式梯" });
            //梯板数据处理 
            drpSlabThickness.LoadItems(new object[] { 0, 80, 100, 120, 140, 150, 160, 180 });
            // Index 2 selects 100, index 1 below selects 30, and landing-beam height index 2
            // selects 400.
            drpSlabThickness.SelectedIndex = 2;
            // These underside styles and the slab-thickness entries 0 and 100 above are the values
            // drpStairsTypes_SelectedIndexChanged selects by key for each stair type.
            drpSlabUnderFace.LoadItemsT(new SlabUnderFaceStyles[] { SlabUnderFaceStyles.平滑式, SlabUnderFaceStyles.阶梯式 }, new string[] { "平滑式", "阶梯式" });
            //踏板踢面处理
            drpTreadThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            // Index 1 is 30 in both thickness lists, the same value TreadThickness and
            // RiserThickness fall back on when the text cannot be read as a number.
            drpTreadThickness.SelectedIndex = 1;
            drpRiserThickness.LoadItems(new object[] { 20, 30, 40, 50, 60 });
            drpRiserThickness.SelectedIndex = 1;
            //梯梁数据处理
            drpStairBeamWidth.LoadItems(new object[] { 100, 250, 280, 300, 350, 400 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpStairBeamPosition.LoadItemsT(new StairBeamPositions[]{StairBeamPositions.两侧,StairBeamPositions.中间,StairBeamPositions.左侧,StairBeamPositions.右侧},
                                            new string[] { "两侧", "中间", "左侧", "右侧" });
            // The 0 entry is the one that choosing 正梁 selects in
            // drpBeamTypes_SelectedIndexChanged.
            drpStairBeamToTreadLen.LoadItems(new object[] { 0, 100, 120, 140, 150, 180, 200 });
            //平台梁数据处理
            drpLandingBeamWidth.LoadItems(new object[] { 250, 280, 300, 350, 400 });
            drpLandingBeamHeight.LoadItems(new object[] { 300, 350, 400, 450, 500 });
            drpLandingBeamHeight.SelectedIndex = 2;
            // 从缓存获取数据

            LoadFormData();
            //绑定标高
            drpTopLevels.BeginLoad();
            drpBaseLevels.BeginLoad();
            // LoadLevel fills both level lists. The top list is then rebuilt from the base
            // selection, so only levels above the base stay in it.
            LoadLevel(drpTopLevels, drpBaseLevels);
            drpTopLevels.EndLoad();
            drpBaseLevels.EndLoad();

            //踏步数据源
            drpBaseLevels_SelectedIndexChanged(drpBaseLevels, EventArgs.Empty);

            // This needs both levels to be in place; if ValidateParams fails, the riser list and
            // the derived fields are left as they are.
            ComputeRiserTreadInfo();

            LoadFormData();
        }

        protected override void InitializeData()
        {
            // base.InitializeData runs before the lists are filled here and before Execute reads
            // any property.
            base.InitializeData();
            InitializeDataHelp();
            // The creation command starts as soon as the data is set up.
            Execute();
        }

        protected virtual void chkTreadRiser_CheckedChanged(object sender, EventArgs e)
        {
            // The lists keep their values when the box is cleared, but TreadThickness and
            // RiserThickness return null while it is off.
            drpRiserThickness.Enabled = chkTreadRiser.Checked;
            drpTreadThickness.Enabled = chkTreadRiser.Checked;
        }

        protected virtual void chkSlab_CheckedChanged(object sender, EventArgs e)
        {
            // While the slab box is off, SlabThickness returns null and SlabUnderFaceStyle returns
            // 无, whatever these lists show.
            drpSlabThickness.Enabled = chkStairSlab.Checked;
            drpSlabUnderFace.Enabled = chkStairSlab.Checked;
        }

        protected virtual void chkBeam_CheckedChanged(object sender, EventArgs e)
        {
            // StairBeamWidth, StairBeamHeight and StairBeamToTreadLen return null, and
            // StairBeamPosition returns 无梯梁, while this box is off. The handler also runs when
            // drpStairsTypes_SelectedIndexChanged changes Checked in code.
            drpStairBeamWidth.Enabled = chkStairBeam.Checked;
            drpStairBeamHeight.Enabled = chkStairBeam.Checked;
            drpStairBeamPosition.Enabled = chkStairBeam.Checked;
            drpStairBeamToTreadLen.Enabled = chkStairBeam.Checked;
        }

        protected virtual void chkLandingBeam_CheckedChanged(object sender, EventArgs e)
        {
            // Only the two size lists follow the checkbox here. For 正梁 and 反梁 the box also decides
            // whether StairBeamOption returns 梯梁1 or 梯梁2, which the span formula uses the next
            // time span and slope are computed.
            drpLandingBeamWidth.Enabled = chkLandingBeam.Checked;
            drpLandingBeamHeight.Enabled = chkLandingBeam.Checked;
        }

        /// <summary>
        /// Lists only the levels that lie strictly above the chosen base level. Elevations are
        /// compared after rounding to two decimals, so a level that differs from the base only
        /// beyond that precision is left out. The first higher level in LevelCompare order becomes
        /// the top level.
        /// </summary>
        protected virtual void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are KeyValueEntity objects that carry the Level in Tag. With nothing selected,
            // the top list is left as it is.
            var kv = drpBaseLevels.SelectedItem as KeyValueEntity;
            if (kv != null)
            {
                var lvl1 = kv.Tag as Level;
                var doc = wrapper.Doc;
                // The candidates come from every level in the document, not from the items of
                // drpBaseLevels.
                var levels = doc.FilterElements<Level>();
                levels.Sort(new LevelCompare());
                drpTopLevels.BeginLoad();
                drpTopLevels.Items.Clear();
                foreach (var lvl in levels)
                {
                    // Raw Elevation values are compared in Revit internal units, without FromAPI.
                    // For example, a base at 0.001 and a level at 0.004 both round to 0.00, so
                    // that level is not listed.
                    if (Math.Round(lvl.Elevation, 2) > Math.Round(lvl1.Elevation, 2))
                    {
                        drpTopLevels.Items.Add(lvl.CreateKeyValueItem());
                    }
                }
                drpTopLevels.EndLoad();
                // With no higher level the list stays empty and nothing is selected, so the riser
                // computation is not started by this path.
                if (drpTopLevels.Items.Count > 0)
                {
                    // Setting the index raises drpTopLevels_SelectedIndexChanged, which the
                    // designer wires to this list, and that starts the riser, tread, span and
                    // slope chain.
                    drpTopLevels.SelectedIndex = 0;
                }
            }
        }

        protected virtual void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bool result is ignored. On failure the message has already been shown by
            // ValidateParams or by ComputeRiserTreadInfo.
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// The tread-depth choices come from the selected riser entry. The first and last widths
        /// become the allowed minimum and maximum, and when there is only one width the box is
        /// locked to that value.
        /// </summary>
        protected virtual void drpRisersNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            drpTreadDepth.BeginLoad();
            // Entries are the StepWidthConfigItem objects added by ComputeRiserTreadInfo, and
            // Widths holds the tread depths offered for that riser count.
            var data = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
            drpTreadDepth.Items.Clear();
            // The int widths are turned into an object array so they can be added as list items.
            drpTreadDepth.Items.AddRange(data.Widths.ToList<object>().ToArray());
            int[] ws = data.Widths;
            // Example: Widths {260, 270, 280} enables the box with the range 260 to 280, while
            // Widths {260} locks it with 260 as both bounds.
            if (ws.Length > 1)
            {
                drpTreadDepth.Enabled = true;
                drpTreadDepth.MinValue = ws[0];
                drpTreadDepth.MaxValue = ws[ws.Length - 1];
            }
            else
            {
                drpTreadDepth.Enabled = false;
                drpTreadDepth.MinValue = ws[0];
                drpTreadDepth.MaxValue = ws[0];

            }
            // Same reset-then-select pattern as the riser list, so TextChanged recomputes span and
            // slope.
            drpTreadDepth.SelectedIndex = -1;
            drpTreadDepth.EndLoad();
            if (drpTreadDepth.Items.Count > 0)
            {
                drpTreadDepth.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// For any type other than 梁式梯, slab-only settings are forced: the slab is on, beam and
        /// tread/riser parts are off and locked, the slab is 100 and smooth. 梁式梯 turns everything
        /// on, sets slab thickness 0 with a stepped underside, and offers 正梁/反梁 instead of the
        /// landing-beam choices.
        /// </summary>
        protected virtual void drpStairsTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // StairTypeOption falls back to 板式梯 when nothing is selected, so an empty type list
            // takes the first branch.
            var opt = this.StairTypeOption;
            if (opt != StairTypeOptions.梁式梯)
            {
                // Setting Checked in code raises each checkbox's CheckedChanged handler, which
                // enables or disables the matching size lists. A checkbox whose value does not
                // change raises nothing.
                chkStairSlab.Checked = true;
                chkStairBeam.Checked = false;
                chkTreadRiser.Checked = false;
                chkStairBeam.Enabled = false;
                chkTreadRiser.Enabled = false;
                // The key "100" matches an entry loaded into drpSlabThickness by
                // InitializeDataHelp.
                drpSlabThickness.SelectItemBykey("100");
                drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.平滑式.ToString());
                // 梯梁1 is shown as 有平台梁 and 梯梁2 as 无平台梁. drpBeamTypes_SelectedIndexChanged then
                // forces the landing-beam checkbox to match the one chosen.
                drpBeamTypes.LoadItemsT(new StairBeamOptions[] {
                    StairBeamOptions.梯梁1,StairBeamOptions.梯梁2},
                    new string[] { "有平台梁", "无平台梁" });
            }
            else
            {
                chkStairSlab.Checked = true;
                chkStairBeam.Checked = true;
                chkTreadRiser.Checked = true;
                chkStairBeam.Enabled = true;
                chkTreadRiser.Enabled = true;
                // The slab stays checked but at thickness 0, so SlabThickness returns 0 rather
                // than null for 梁式梯.
                drpSlabThickness.SelectItemBykey("0");
                drpSlabUnderFace.SelectItemBykey(SlabUnderFaceStyles.阶梯式.ToString());
                // StairBeamOption maps 正梁 and 反梁 back to 梯梁1 or 梯梁2 through the landing-beam
                // checkbox.
                drpBeamTypes.LoadItemsT(new StairBeamOptions[] {
                    StairBeamOptions.梯梁正梁,StairBeamOptions.梯梁反梁},
                    new string[] { "正梁", "反梁" });
            }
        }

        /// <summary>
        /// 梯梁1 forces a landing beam and 梯梁2 forbids one, and in both cases the checkbox is locked.
        /// 正梁 and 反梁 leave the choice to the user.
        /// </summary>
        protected virtual void drpBeamTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GetTagItem returns the enum value stored with the selected item.
            var opt = (StairBeamOptions)drpBeamTypes.GetTagItem();
            switch (opt)
            {
                case StairBeamOptions.梯梁1:
                    chkLandingBeam.Checked = true;
                    chkLandingBeam.Enabled = false;
                    break;
                case StairBeamOptions.梯梁2:
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = false;
                    break;
                default:
                    // For 正梁 and 反梁 the landing beam starts unchecked, but the user can tick it.
                    chkLandingBeam.Checked = false;
                    chkLandingBeam.Enabled = true;
                    break;
            }
            // With 正梁 the distance from tread to beam bottom is reset to 0.
            if (opt == StairBeamOptions.梯梁正梁)
            {
                drpStairBeamToTreadLen.SelectItemBykey("0");
            }
        }

        protected virtual void drpTreadDepth_TextChanged(object sender, EventArgs e)
        {
            // This fires for a pick from the list and also for typed text, so each edit recomputes
            // span and slope.
            ComputeStairsSpanSlope();
        }
        /// <summary>
        /// 计算踏步宽和高
        /// </summary>
        /// <returns>true:成功;false失败</returns>
        protected virtual bool ComputeRiserTreadInfo()
        {
            // ValidateParams shows its own message, so nothing more is shown here on failure.
            if (!ValidateParams()) { return false; }
            var btml = this.BaseLevel;
            var topMl = this.TopLevelR;
            // FromAPI converts each elevation out of Revit internal units, so space is in the same
            // units as the list entries and text boxes (e.g. 3000 for a 3000 storey).
            var space = topMl.Elevation.FromAPI() - btml.Elevation.FromAPI();
            int floorHeight;
            StairsConfigParams.StepWidthConfigItem[] steps;
            // Any steps array this returns is used to fill the riser list even when isValid is
            // false; the message only tells the user that the height has no entry of its own.
            bool isValid = StairsConfigParams.GetFloorTreadConfigs(space, out floorHeight, out steps);
            if (!isValid)
            {
                MessageShowBase.Infomation("楼层高度 " + space + " 在标准中没有获取对应的设定");
            }
            drpRisersNumber.BeginLoad();
            drpRisersNumber.Items.Clear();
            // The items are the StepWidthConfigItem objects themselves; RisersNumber1 and
            // drpRisersNumber_SelectedIndexChanged cast them back.
            foreach (var st in steps)
            {
                drpRisersNumber.Items.Add(st);
            }
            // Clearing the selection before EndLoad and then choosing index 0 makes sure
            // SelectedIndexChanged fires, so the tread-depth list is rebuilt even if index 0 was
            // already selected.
            drpRisersNumber.SelectedIndex = -1;
            drpRisersNumber.EndLoad();
            if (drpRisersNumber.Items.Count > 0)
            {
                drpRisersNumber.SelectedIndex = 0;
            }

            // Read after the list is filled, so it reflects the first entry just selected; 0 means
            // the list came out empty.
            var total = this.RisersNumberTotal;
            if (total == 0)
            {
                // Returning false here leaves the riser height, span and slope boxes with their
                // previous text.
                MessageShowBase.Infomation("踏步数数据异常，请检查！");
                return false;
            }
            else
            {
                // The height is rounded to a whole number. For example, 3000 / 18 = 166.67 is
                // shown as 167, so the risers together can differ slightly from the real storey
                // height.
                var ht = Math.Round(space / total, 0);
                txtRiserHeight.Text = ht.ToString();

                // ComputeStairsSpanSlope writes the riser height again with the same formula and
                // then works out span and slope from it.
                ComputeStairsSpanSlope();
                return true;
            }
        }
        /// <summary>
        /// Works out riser height, run length and slope from the selected levels, riser count and
        /// tread depth. It writes them into the three read-only boxes, which RiserHeight,
        /// StairsSpan and StairsSlope read back.
        /// </summary>
        protected bool ComputeStairsSpanSlope()
        {
            var riserCount = this.RisersNumberTotal;
            // Unlike ComputeRiserTreadInfo it shows no message. With no riser count or no levels
            // it returns false, and the boxes keep their previous text.
            if (riserCount <= 0) { return false; }
            var btml = BaseLevel;
            var topMl = TopLevelR;
            if (btml == null || topMl == null) { return false; }
            var space = topMl.Elevation.FromAPI() - btml.Elevation.FromAPI();
            // Riser height is computed again here because this method also runs on its own when
            // the tread depth changes.
            var riserHeight = Math.Round(space / riserCount, 0);
            txtRiserHeight.Text = riserHeight.ToString();

            var stairSpan = 0.0;
            // With 梯梁1 the run has one tread fewer than risers: 18 risers at 260 give 17 × 260 =
            // 4420, otherwise 18 × 260 = 4680.
            if (this.StairBeamOption == StairBeamOptions.梯梁1)
            {
                stairSpan = (riserCount - 1) * this.TreadDepth;
            }
            else
            {
                stairSpan = riserCount * this.TreadDepth;
            }
            this.txtStairsSpan.Text = stairSpan.ToString();
            //计算角度
            var angle = Math.Atan(this.RiserHeight / this.TreadDepth);
            // RiserHeight is read back from the box just written, so the rounded height is used.
            // Example: 167 / 260 gives atan(0.642), about 0.571 radians (about 32.7 degrees),
            // which is passed through ToAngle and rounded to one decimal.
            this.txtStairsSlope.Text = Math.Round(angle.ToAngle(), 1).ToString();
            return true;
        }
        /// <summary>
        /// Read from the preview picture box, which InitializeComponent allows up to four insert
        /// points and InitializeDataHelp starts with FillInsertPoint(0).
        /// </summary>
        public InsertLocations InsertLocation
        {
            get { return this.txtImagePrev.InsertLocation; }
        }



        /// <summary>
        /// Checks that both levels exist, that the base is below the top, and that the storey
        /// height is at least 100 after unit conversion. It shows a message and returns false on
        /// the first check that fails.
        /// </summary>
        public virtual bool ValidateParams()
        {
            //验证值是否完整
            var btml = this.BaseLevel;
            var topMl = this.TopLevelR;
            if (btml == null || topMl == null)
            {
                MessageShowBase.Infomation("底部标高和顶部标高必须选择！");
                return false;
            }
            // This compares raw Revit elevations, while the height check below uses the difference
            // converted with FromAPI.
            if (btml.Elevation.IsThanEq(topMl.Elevation))
            {
                MessageShowBase.Infomation("底部标高和顶部标高不合法！");
                return false;
            }
            var floorHeight = topMl.Elevation.FromAPI() - btml.Elevation.FromAPI();
            // Example: levels at 0 and 3000 after conversion give 3000 and pass, while a
            // difference of 80 is rejected.
            if (floorHeight < 100)
            {
                MessageShowBase.Infomation("上下标高所对应的楼层高度似乎太小！");
                return false;
            }
            return true;
        }

        public virtual Form OwnerForm
        {
            get { return this; }
        }
        /// <summary>
        /// 返回用于创建构件的类别
        /// </summary>
        public virtual StairsStyles StairsStyle
        {
            // WinHelper decides the style from this form instance, and InitializeDataHelp uses the
            // result to pick the preview image.
            get { return WinHelper.GetStairsCreateType(this); }        
        }

        public virtual Level BaseLevel
        {
            get
            {
                // This is the Level carried by the selected item, the same object
                // drpBaseLevels_SelectedIndexChanged reads from KeyValueEntity.Tag.
                return drpBaseLevels.GetTagItemT<Level>();
            }
        }

        public virtual Level TopLevelR
        {
            get
            {
                // This follows the first higher level unless the user picks another, and each
                // change recomputes the risers.
                return drpTopLevels.GetTagItemT<Level>();
            }
        }

        public virtual double BaseOffset
        {
            get { return txtBaseOffset.GetDouble(0); }
        }

        public virtual double TopOffset
        {
            get { return txtBaseOffset.GetDouble(0); }
        }

        public virtual double TreadDepth
        {
            // An empty or unreadable tread depth gives 0, and the computed span is then 0 as well.
            get { var v = drpTreadDepth.GetDouble(); return v ?? 0; }
        }

        public virtual double RiserHeight
        {
            get { return txtRiserHeight.GetDouble(0); }
        }

        /// <summary>
        /// The arc stair has one run, so the total equals the first run's count and the second and
        /// third runs are 0.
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
                var sp = drpRisersNumber.SelectedItem as StairsConfigParams.StepWidthConfigItem;
                // 0 means nothing is selected, which ComputeRiserTreadInfo treats as an empty
                // riser list.
                return sp != null ? sp.Step : 0;
            }
        }

        public virtual int RisersNumber2
        {
            get { return 0; }
        }

        public virtual int RisersNumber3
        {
            get { return 0; }
        }

        public virtual double RunWidth
        {
            // 1200 is also the designer default of the run-width box.
            get { return txtRunWidth.GetDouble(1200); }
        }

        /// <summary>
        /// This form has no control for a side run width, so null is returned.
        /// </summary>
        public virtual double? RunWidthSide
        {
            get { return null; }
        }

        public virtual double StairsSpan
        {
            // Reads back the text written by ComputeStairsSpanSlope. If that has never succeeded,
            // the designer default 3000 is still there.
            get { return txtStairsSpan.GetDouble(0); }
        }

        public virtual double StairsSlope
        {
            // The designer default 36 stays here until a slope is computed.
            get { return txtStairsSlope.GetDouble(0); }
        }

        /// <summary>
        /// If nothing is selected, the result falls back to 板式梯.
        /// </summary>
        public virtual StairTypeOptions StairTypeOption
        {
            get
            {
                var r = drpStairsTypes.GetTagItem();
                // The stored tag is cast straight to the enum.
                return r != null ? (StairTypeOptions)r : Service.StairTypeOptions.板式梯;
            }
        }

        /// <summary>
        /// 正梁 and 反梁 are turned into 梯梁1 or 梯梁2 depending on the landing-beam checkbox, so callers
        /// only ever see 梯梁1, 梯梁2 or a value taken from the list as it stands. If nothing is
        /// selected, the result falls back on the stair type.
        /// </summary>
        public virtual StairBeamOptions StairBeamOption
        {
            get
            {
                StairBeamOptions? opt = null;
                var itm = drpBeamTypes.GetTagItem();
                if (itm != null)
                {
                    opt = (StairBeamOptions)itm;
                }
                if (opt != null)
                {
                    switch (opt.Value)
                    {
                        case StairBeamOptions.梯梁正梁:
                        case StairBeamOptions.梯梁反梁:
                            // Example: 正梁 with the landing-beam box ticked returns 梯梁1, so
                            // ComputeStairsSpanSlope counts one tread fewer; with the box unticked
                            // it returns 梯梁2.
                            return chkLandingBeam.Checked ? StairBeamOptions.梯梁1 : StairBeamOptions.梯梁2;
                        default:
                            return opt.Value;
                    }
                }
                // This fallback returns 梯梁正梁 for 梁式梯 as it is, without the landing-beam mapping
                // above.
                switch (this.StairTypeOption)
                {
                    case Service.StairTypeOptions.板式梯:
                        return StairBeamOptions.梯梁1;
                    case Service.StairTypeOptions.梁式梯:
                        return StairBeamOptions.梯梁正梁;
                }
                return StairBeamOptions.梯梁1;
            }
        }

        /// <summary>
        /// The nullable sizes below return null when their checkbox is off. Otherwise they return
        /// the list value, or the given default if the list cannot be read as a number.
        /// </summary>
        public virtual double? TreadThickness
        {
            get
            {
                // The fallback 30 matches the index 1 chosen in InitializeDataHelp.
                return chkTreadRiser.Checked ? drpTreadThickness.GetDouble(30) : (double?)null;
            }
        }

        public virtual double? RiserThickness
        {
            get
            {
                return chkTreadRiser.Checked ? drpRiserThickness.GetDouble(30) : (double?)null;
            }
        }

        public virtual double? SlabThickness
        {
            get
            {
                // For 梁式梯 the slab stays checked at 0, so this returns 0 rather than null.
                return chkStairSlab.Checked ? drpSlabThickness.GetDouble(100) : (double?)null;
            }
        }

        /// <summary>
        /// 无 is returned whenever the slab is turned off, whatever the list shows.
        /// </summary>
        public virtual SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get
            {
                if (!chkStairSlab.Checked)
                {
                    return SlabUnderFaceStyles.无;
                }
                var itm = drpSlabUnderFace.GetTagItem();
                return itm != null ? (SlabUnderFaceStyles)itm : SlabUnderFaceStyles.平滑式;
            }
        }

        public virtual double? StairBeamWidth
        {
            get
            {
                // 250 and 300 are used only when the list text cannot be read as a number.
                return chkStairBeam.Checked ? drpStairBeamWidth.GetDouble(250) : (double?)null;
            }
        }

        public virtual double? StairBeamHeight
        {
            get
            {
                return chkStairBeam.Checked ? drpStairBeamHeight.GetDouble(300) : (double?)null;
            }
        }

        public virtual StairBeamPositions StairBeamPosition
        {
            get
            {
                if (!chkStairBeam.Checked) { return StairBeamPositions.无梯梁; }
                var tag = drpStairBeamPosition.GetTagItem();
                // 两侧 is used when the beam box is on but no position is selected.
                return tag != null ? (StairBeamPositions)tag : StairBeamPositions.两侧;
            }
        }

        public virtual double? StairBeamToTreadLen
        {
            get
            {
                return chkStairBeam.Checked ? drpStairBeamToTreadLen.GetDouble(0) : (double?)null;
            }
        }

        public virtual double? LandingBeamWidth
        {
            get
            {
                // This follows chkLandingBeam, which 梯梁1 forces on and 梯梁2 forces off.
                return chkLandingBeam.Checked ? drpLandingBeamWidth.GetDouble(250) : (double?)null;
            }
        }

        public virtual double? LandingBeamHeight
        {
            get
            {
                return chkLandingBeam.Checked ? drpLandingBeamHeight.GetDouble(300) : (double?)null;
            }
        }

        /// <summary>
        /// These members are fixed as well: no parallel offset, no side run width, equal runs, and
        /// no landing width, lengths or type, since the form has controls for none of them.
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
            get
            {
                return LangdingTypeOptions.无;
            }
        }

        /// <summary>
        /// Both boxes ticked gives 两侧栏杆. One box gives that side, and none gives 无栏杆.
        /// </summary>
        public virtual HandRailOptions HandRailOption
        {
            get
            {
                // With the designer defaults both boxes are ticked, so the result starts as 两侧栏杆.
                if (chkRailingLeft.Checked && chkRailingRight.Checked) { return HandRailOptions.两侧栏杆; }
                if (chkRailingLeft.Checked) { return HandRailOptions.左侧栏杆; }
                if (chkRailingRight.Checked) { return HandRailOptions.右侧栏杆; }
                return HandRailOptions.无栏杆;
            }
        }

        public virtual NamedParamSet Parameters
        {
            get
            {
                // A new empty set is returned on every call, so this form adds no named
                // parameters.
                return new NamedParamSet();
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public virtual void Execute()
        {
            // Hands over to ExecuteCommandNew, which InitializeData reaches right after setup.
            ExecuteCommandNew();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing and it exists. base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and sets their defaults: all four part checkboxes and
        /// both railing boxes ticked, counterclockwise chosen, radius 300, run width 1200, and
        /// read-only riser height, span (3000) and slope (36) boxes. It wires six list handlers and
        /// four checkbox handlers. Each handler is attached after its control's properties are set,
        /// so none of them runs during this method.
        /// </summary>
        protected void InitializeComponent()
        {
            this.txtImagePrev = new ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkClockWise = new System.Windows.Forms.RadioButton();
            this.chkNotClockWise = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.txtInnerRadius = new ZENTANOR.DotNetDll.NumericTextBox();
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
            this.txtImagePrev.Size = new System.Drawing.Size(182, 170);
            this.txtImagePrev.TabIndex = 0;
            this.txtImagePrev.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtBaseOffset);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.chkClockWise);
            this.groupBox1.Controls.Add(this.chkNotClockWise);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtInnerRadius);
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
            this.groupBox1.Location = new System.Drawing.Point(391, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(186, 285);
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
            this.txtBaseOffset.Location = new System.Drawing.Point(78, 227);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(100, 21);
            this.txtBaseOffset.TabIndex = 55;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(19, 231);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 54;
            this.label13.Text = "楼梯偏移";
            // 
            // chkClockWise
            // 
            this.chkClockWise.AutoSize = true;
            this.chkClockWise.Location = new System.Drawing.Point(78, 202);
            this.chkClockWise.Name = "chkClockWise";
            this.chkClockWise.Size = new System.Drawing.Size(59, 16);
            this.chkClockWise.TabIndex = 53;
            this.chkClockWise.Text = "顺时针";
            this.chkClockWise.UseVisualStyleBackColor = true;
            // 
            // chkNotClockWise
            // 
            this.chkNotClockWise.AutoSize = true;
            this.chkNotClockWise.Checked = true;
            this.chkNotClockWise.Location = new System.Drawing.Point(78, 175);
            this.chkNotClockWise.Name = "chkNotClockWise";
            this.chkNotClockWise.Size = new System.Drawing.Size(59, 16);
            this.chkNotClockWise.TabIndex = 52;
            this.chkNotClockWise.TabStop = true;
            this.chkNotClockWise.Text = "逆时针";
            this.chkNotClockWise.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(18, 175);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 51;
            this.label12.Text = "角度方向";
            // 
            // txtInnerRadius
            // 
            this.txtInnerRadius.EnableContextMenu = true;
            this.txtInnerRadius.EnablePaste = true;
            this.txtInnerRadius.isintegral = false;
            this.txtInnerRadius.IsNegativeNumber = false;
            this.txtInnerRadius.Isreadonly = true;
            this.txtInnerRadius.Location = new System.Drawing.Point(78, 146);
            this.txtInnerRadius.MaxValue = null;
            this.txtInnerRadius.MinValue = null;
            this.txtInnerRadius.Name = "txtInnerRadius";
            this.txtInnerRadius.PointNumber = -1;
            this.txtInnerRadius.Size = new System.Drawing.Size(100, 21);
            this.txtInnerRadius.TabIndex = 48;
            this.txtInnerRadius.Text = "300";
            this.txtInnerRadius.Value = 300D;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 47;
            this.label10.Text = "内半径长";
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
            this.label7.Location = new System.Drawing.Point(30, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "踏步数";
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
            this.groupBox2.Location = new System.Drawing.Point(391, 298);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(186, 72);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "栏杆与扶手";
            // 
            // chkRailingRight
            // 
            this.chkRailingRight.AutoSize = true;
            this.chkRailingRight.Checked = true;
            this.chkRailingRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRailingRight.Location = new System.Drawing.Point(98, 33);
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
            this.groupBox3.Location = new System.Drawing.Point(6, 195);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(186, 68);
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
            this.groupBox4.Size = new System.Drawing.Size(186, 94);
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
            this.groupBox5.Location = new System.Drawing.Point(199, 85);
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
            this.groupBox6.Location = new System.Drawing.Point(199, 6);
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
            this.groupBox7.Location = new System.Drawing.Point(199, 167);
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
            this.groupBox8.Location = new System.Drawing.Point(199, 297);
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
            // T11ArcStairs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 377);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtImagePrev);
            this.Name = "T11ArcStairs";
            this.Text = "弧形楼梯参数设定（可在预览图上四角点取插入点）";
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
        /// Preview image, which is also the source of InsertLocation.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.InsertPointPictureBox txtImagePrev;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected ZENTANOR.DotNetDll.NumericTextBox txtRunWidth;
        protected System.Windows.Forms.Label label3;
        /// <summary>
        /// Its items hold Levels, and its handler rebuilds drpTopLevels.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBaseLevels;
        protected System.Windows.Forms.Label label6;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        protected System.Windows.Forms.Label label8;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpStairsTypes;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.Label label4;
        /// <summary>
        /// Written by ComputeStairsSpanSlope and read back by StairsSpan.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSpan;
        protected System.Windows.Forms.Label label11;
        /// <summary>
        /// Written by both compute methods and read back by RiserHeight, which the slope formula
        /// uses.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtRiserHeight;
        protected System.Windows.Forms.Label label15;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpBeamTypes;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Holds StepWidthConfigItem objects, not plain numbers.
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
        /// Set and locked by drpBeamTypes for 梯梁1 and 梯梁2, and left to the user for 正梁 and 反梁.
        /// </summary>
        protected System.Windows.Forms.CheckBox chkLandingBeam;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamWidth;
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLandingBeamHeight;
        protected System.Windows.Forms.Label label23;
        protected System.Windows.Forms.Label label24;
        protected System.Windows.Forms.Label label25;
        /// <summary>
        /// Written by ComputeStairsSpanSlope and read back by StairsSlope.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtStairsSlope;
        protected System.Windows.Forms.CheckBox chkRailingRight;
        protected System.Windows.Forms.CheckBox chkRailingLeft;
        /// <summary>
        /// Its items are rebuilt from the selected riser entry, and its TextChanged drives span and
        /// slope.
        /// </summary>
        protected ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTreadDepth;
        /// <summary>
        /// Read by InnerRadius.
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtInnerRadius;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Only this radio button is read, by IsClockWise.
        /// </summary>
        private System.Windows.Forms.RadioButton chkClockWise;
        private System.Windows.Forms.RadioButton chkNotClockWise;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Read by BaseOffset, with 0 as the fallback.
        /// </summary>
        protected ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        protected System.Windows.Forms.Label label13;
    }
}
