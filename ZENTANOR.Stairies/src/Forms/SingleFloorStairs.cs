/*
 * Collects the settings for a single-run slab stair: a base level picked from the document's
 * levels, plus numeric boxes for widths, heights, thicknesses, beam sizes and offsets. After
 * construction, InitializeData draws the preview, fills the level list, restores saved form data,
 * selects the current level and runs Execute so the preview reflects those values. Each property
 * getter reads its control at call time, using 0 for an empty box (300 for riser height).
 * Parameters bundles those readings into a NamedParamSet, keyed partly by Revit built-in
 * parameters and partly by Chinese parameter names. Many interface members throw
 * NotSupportedException, so callers may read only the members this form supplies.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.Stairies.Service;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.Stairies.Creation;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.Stairies.Forms
{
    public partial class SingleFloorStairs : BaseStairsSetup, IFloorStairsSetup
    {
        /// <summary>
        /// InitializeComponent runs first so that every control field is assigned before
        /// AutoConfigForm, or any override it reaches, touches the form.
        /// </summary>
        public SingleFloorStairs():base()
        {
            this.InitializeComponent();
            base.AutoConfigForm();
        }

        /// <summary>
        /// The order matters here: the level list must be filled before LoadFormData and
        /// SetCurrentLevel act on drpBaseLevels, and Execute comes last so the preview uses the
        /// restored values rather than the designer defaults.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();               

            // The preview image is chosen from StairsStyle, which comes from GetStairsCreateType
            // rather than from any control value.
            LoadPrevImage(txtImagePrev, StairsStyle);
            // Items are loaded from the wrapper's document and ordered with LevelCompare;
            // BaseLevel and BaseLevelId later expect each item to be a KeyValueEntity whose Tag
            // holds the Level.
            ComboBoxExtend.LoadItemsT<Level>(this.drpBaseLevels, base.wrapper.Doc, new LevelCompare(), false);

            //加载数据
            base.LoadFormData();

            //设置当前视图级别
            base.SetCurrentLevel(this.drpBaseLevels);

            //预览楼梯
            Execute();
        }

        /// <summary>
        /// Returns the insertion point currently selected on the preview picture box, so the
        /// preview control is also where the user picks where the stair is placed.
        /// </summary>
        public InsertLocations InsertLocation {
            get{
                return this.txtImagePrev.InsertLocation;
            }
        }

        

        #region Control Event

        public bool ValidateParams()
        {
            return true;
        }

        /// <summary>
        /// The designer creates this button hidden, so this handler runs only if the button is made
        /// visible elsewhere.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //保存设置
            base.SaveFormData();
            // Disabling the button after saving prevents a second click from saving the same data
            // again; nothing in this form enables it again.
            this.btnOk.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {            
            // Closing the form raises OnClosed, which also clears the shared setup cache.
            this.Close();
        }

        #endregion

        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        private void txtRisersNumber_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The base handler runs before the shared StairsSetupCache.Default is reset to null, so
        /// any later reader of the cache sees no setup once this form has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            StairsSetupCache.Default = null;
        }

        /// <summary>
        /// Called at the end of InitializeData to draw the initial preview, and available to
        /// callers that want to rerun the command with the current values.
        /// </summary>
        public void Execute()
        {
            this.ExecuteCommand();
        }

        /// <summary>
        /// 基准标高
        /// </summary>
        public Level BaseLevel
        {
            get
            {
                // SelectedItem is null when nothing is selected, and `as` also yields null for an
                // item that is not a KeyValueEntity; both cases return null here.
                var selItem = this.drpBaseLevels.SelectedItem as KeyValueEntity;
                if (selItem == null)
                {
                    return null;
                }
                // A Tag that is not a Level also gives null here, so callers must handle a null
                // level.
                return selItem.Tag as Level;
            }
        }

        public Level TopLevelR
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public ElementId BaseLevelId
        {
            get
            {
                // Only an empty selection or a non-KeyValueEntity item returns null here; this
                // null then flows into the base-level entry of Parameters.
                var selItem = this.drpBaseLevels.SelectedItem as KeyValueEntity;
                if (selItem == null)
                {
                    return null;
                }
                // Unlike BaseLevel, this uses a hard cast: a Tag that is not a Level throws
                // InvalidCastException, and a null Tag throws when .Id is read.
                return ((Level)selItem.Tag).Id;
            }
        }

        public ElementId TopLevelId
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 主梯宽度
        /// </summary>
        public double RunWidth
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 边梯宽度
        /// </summary>
        public double SideRunWidth
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// decrease this value to create deeper runs that terminate further into the landing
        /// </summary>
        public double StairsSpan
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 第一段踏步步数
        /// </summary>
        public int RisersNumber1
        {
            get
            {
                // The NumericUpDown is limited to 2 through 1,000,000,000 and starts at 13, so the
                // decimal always fits in an int; any fraction is truncated by the cast.
                return (int)txtRisersNumber.Value;
            }
        }

        /// <summary>
        /// 第二段踏步步数
        /// </summary>
        public int RisersNumber2
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// the distance from the leading edge of the tread to the trailing edge of the tread 
        /// (excluding any overhang if present)
        /// </summary>
        public double TreadDepth
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// to set to 0, to create a winder
        /// </summary>
        public double LandingLength1
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 平台高度
        /// </summary>
        public double LandingHeight
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public double RiserHeight
        {
            get
            {
                // An empty box falls back to 300, the same value the designer puts in the box, so
                // a cleared field behaves like the default.
                return this.txtRiserHeight.Value != null ? this.txtRiserHeight.Value.Value : 300;
            }
        }

        /// <summary>
        /// 扶手楼梯参数:高度
        /// </summary>
        public double HandRailHeight
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 扶手楼梯参数:偏移
        /// </summary>
        public double HandRailOffset
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 扶手楼梯参数:宽度
        /// </summary>
        public double HandRailWidth
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 组件类型
        /// </summary>
        public StairsType CurrentStairsType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 梯段类型
        /// </summary>
        public StairsRunType CurrentRunType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 平台类型
        /// </summary>
        public StairsLandingType CurrentLandingType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 栏杆类型
        /// </summary>
        public RailingType CurrentRailingType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 扶手类型
        /// </summary>
        public HandRailType CurrentHandRailType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public StairsStyles StairsStyle
        {
            get
            {
                // This feeds both the preview image chosen in InitializeData and any caller that
                // needs the stair style.
                return this.GetStairsCreateType();
            }
        }

        public bool HasLanding
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public double RunParallelOffset
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public int RisersNumber3
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public bool EqualizeRuns
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 平台宽度
        /// </summary>
        public double LandingWidth
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 平台长度
        /// </summary>
        public double LandingLength2
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        #region IStairsConfig 成员

        public System.Windows.Forms.Form OwnerForm
        {
            // Returns this form itself, letting interface consumers parent dialogs or messages to
            // it.
            get { return this; }
        }

        #endregion

        #region IFloorStairsConfig 成员

        /// <summary>
        /// 楼梯宽度
        /// </summary>
        public double StairWidth
        {
            get
            {
                // A null Value, meaning an empty or unparsed box, becomes 0 rather than throwing;
                // with the designer default the result is 1750. The getters below follow the same
                // null-to-0 rule.
                return this.txtStairsWidth.Value != null ? this.txtStairsWidth.Value.Value : 0;
            }
        }

        /// <summary>
        /// 楼梯高度
        /// </summary>
        public double StairHeight
        {
            get
            {
                // With the designer defaults the result is 1800; together with 13 risers, the
                // height per riser in the stair would be about 138.5.
                return this.txtStairsHeight.Value != null ? this.txtStairsHeight.Value.Value : 0;
            }
        }

        /// <summary>
        /// 标高偏移
        /// </summary>
        public double BaseOffset
        {
            get
            {
                return this.txtBaseOffset.Value != null ? this.txtBaseOffset.Value.Value : 0;
            }
        }

        /// <summary>
        /// 梯板厚度
        /// </summary>
        public double StairFloorThick
        {
            get
            {
                return this.txtStairsFloorThick.Value != null ? this.txtStairsFloorThick.Value.Value : 0;
            }
        }

        /// <summary>
        /// 平台板厚度
        /// </summary>
        public double LandingThick
        {
            get
            {
                return this.txtLandingThick.Value != null ? this.txtLandingThick.Value.Value : 0;
            }
        }

        /// <summary>
        /// 楼梯井宽度
        /// </summary>
        public double StairWellWidth
        {
            get
            {
                return this.txtStairsWellWidth.Value != null ? this.txtStairsWellWidth.Value.Value : 0;
            }
        }

        /// <summary>
        /// 楼梯偏轴距离
        /// </summary>
        public double StairOffset
        {
            get
            {
                return this.txtStairsOffset.Value != null ? this.txtStairsOffset.Value.Value : 0;
            }
        }

        /// <summary>
        /// 起点平台梁偏移
        /// </summary>
        public double StartLandingBeamOffset
        {
            get
            {
                return this.txtStartLandingBeamOffset.Value != null ? this.txtStartLandingBeamOffset.Value.Value : 0;
            }
        }

        /// <summary>
        /// 终点平台梁偏移
        /// </summary>
        public double EndLandingBeamOffset
        {
            get
            {
                return this.txtEndLandingBeamOffset.Value != null ? this.txtEndLandingBeamOffset.Value.Value : 0;
            }
        }

        /// <summary>
        /// 平台梁一宽度
        /// </summary>
        public double LandingBeamWidth
        {
            get
            {
                return this.txtLandingBeamWidth.Value != null ? this.txtLandingBeamWidth.Value.Value : 0;
            }
        }

        /// <summary>
        /// 平台梁一高度
        /// </summary>
        public double LandingBeamHeight
        {
            get
            {
                return this.txtLandingBeamHeight.Value != null ? this.txtLandingBeamHeight.Value.Value : 0;
            }
        }

        /// <summary>
        /// 平台梁二宽度
        /// </summary>
        public double LandingBeamWidth2
        {
            get
            {
                return this.txtLandingBeamWidth2.Value != null ? this.txtLandingBeamWidth2.Value.Value : 0;
            }
        }

        /// <summary>
        /// 平台梁二高度
        /// </summary>
        public double LandingBeamHeight2
        {
            get
            {
                return this.txtLandingBeamHeight2.Value != null ? this.txtLandingBeamHeight2.Value.Value : 0;
            }
        }

        /// <summary>
        /// 底部梁宽度
        /// </summary>
        public double BottomLandingBeamWidth
        {
            get
            {
                return this.txtBottomLandingBeamWidth.Value != null ? this.txtBottomLandingBeamWidth.Value.Value : 0;
            }
        }

        /// <summary>
        /// 底部梁高度
        /// </summary>
        public double BottomLandingBeamHeight
        {
            get
            {
                return this.txtBottomLandingBeamHeight.Value != null ? this.txtBottomLandingBeamHeight.Value.Value : 0;
            }
        }

        public NamedParamSet Parameters
        {
            get
            {
                // A new set is built on every read, so it always reflects the controls at that
                // moment; earlier sets are not updated when the user edits values afterwards.
                NamedParamSet paramSet = new NamedParamSet();
                // BaseLevelId can be null when no level is selected, and a non-Level item tag
                // makes this line throw.
                paramSet.Add(new NamedParam(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM, this.BaseLevelId));
                // The base offset is added as the raw box value, while the named length parameters
                // below pass through ConvertToAPI first.
                paramSet.Add(new NamedParam(BuiltInParameter.STAIRS_BASE_OFFSET, this.BaseOffset));
                paramSet.Add(new NamedParam(BuiltInParameter.STAIRS_TOP_OFFSET, this.BaseOffset));
                paramSet.Add(new NamedParam(BuiltInParameter.STAIRS_ACTUAL_RUN_WIDTH, 2));

                // Each named entry uses the same Chinese text as the matching form label, and
                // every length goes through ConvertToAPI before it is stored.
                paramSet.Add(new NamedParam("楼梯宽度", this.StairWidth.ConvertToAPI()));
                paramSet.Add(new NamedParam("楼梯高度", this.StairHeight.ConvertToAPI()));
                paramSet.Add(new NamedParam("起点平台梁偏移", this.StartLandingBeamOffset.ConvertToAPI()));
                paramSet.Add(new NamedParam("终点平台梁偏移", this.EndLandingBeamOffset.ConvertToAPI()));
                // The riser count is passed as an int without conversion, since it is a count and
                // not a length.
                paramSet.Add(new NamedParam("踏步数", this.RisersNumber1));
                paramSet.Add(new NamedParam("踏步宽度", this.RiserHeight.ConvertToAPI()));
                paramSet.Add(new NamedParam("楼梯井宽度", this.StairWellWidth.ConvertToAPI()));
                paramSet.Add(new NamedParam("梯板厚度", this.StairFloorThick.ConvertToAPI()));
                paramSet.Add(new NamedParam("楼梯偏轴距离", this.StairOffset.ConvertToAPI()));
                paramSet.Add(new NamedParam("平台板厚度", this.LandingThick.ConvertToAPI()));
                paramSet.Add(new NamedParam("平台梁一宽度", this.LandingBeamWidth.ConvertToAPI()));
                paramSet.Add(new NamedParam("平台梁二宽度", this.LandingBeamWidth2.ConvertToAPI()));
                paramSet.Add(new NamedParam("平台梁一高度", this.LandingBeamHeight.ConvertToAPI()));
                paramSet.Add(new NamedParam("平台梁二高度", this.LandingBeamHeight2.ConvertToAPI()));
                paramSet.Add(new NamedParam("底部梁宽度", this.BottomLandingBeamWidth.ConvertToAPI()));
                paramSet.Add(new NamedParam("底部梁高度", this.BottomLandingBeamHeight.ConvertToAPI()));

                return paramSet;

            }
        }

        #endregion

        #region IStairsConfig 成员


        /// <summary>
        /// Every IStairsConfig member in this region throws NotSupportedException when read, so
        /// code that uses this form through that interface may read only the members implemented
        /// earlier.
        /// </summary>
        public double TopOffset
        {
            get { throw new NotSupportedException(); }
        }

        public int RisersNumberTotal
        {
            get { throw new NotSupportedException(); }
        }

        public double? RunWidthSide
        {
            get { throw new NotSupportedException(); }
        }

        public double StairsSlope
        {
            get { throw new NotSupportedException(); }
        }

        public StairTypeOptions StairTypeOption
        {
            get { throw new NotSupportedException(); }
        }

        public StairBeamOptions StairBeamOption
        {
            get { throw new NotSupportedException(); }
        }

        public double? TreadThickness
        {
            get { throw new NotSupportedException(); }
        }

        public double? RiserThickness
        {
            get { throw new NotSupportedException(); }
        }

        public double? SlabThickness
        {
            get { throw new NotSupportedException(); }
        }

        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get { throw new NotSupportedException(); }
        }

        public double? StairBeamWidth
        {
            get { throw new NotSupportedException(); }
        }

        public double? StairBeamHeight
        {
            get { throw new NotSupportedException(); }
        }

        public StairBeamPositions StairBeamPosition
        {
            get { throw new NotSupportedException(); }
        }

        public double? StairBeamToTreadLen
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This explicit implementation is what an IStairsConfig caller sees, and it throws; code
        /// that reads LandingBeamWidth through the class itself gets the public double property,
        /// which returns the box value instead. The explicit members below follow the same split.
        /// </summary>
        double? IStairsConfig.LandingBeamWidth
        {
            get { throw new NotSupportedException(); }
        }

        double? IStairsConfig.LandingBeamHeight
        {
            get { throw new NotSupportedException(); }
        }

        double? IStairsConfig.RunParallelOffset
        {
            get { throw new NotSupportedException(); }
        }

        double? IStairsConfig.LandingWidth
        {
            get { throw new NotSupportedException(); }
        }

        double? IStairsConfig.LandingLength1
        {
            get { throw new NotSupportedException(); }
        }

        double? IStairsConfig.LandingLength2
        {
            get { throw new NotSupportedException(); }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get { throw new NotSupportedException(); }
        }

        public HandRailOptions HandRailOption
        {
            get { throw new NotSupportedException(); }
        }

        #endregion
    }    
}
