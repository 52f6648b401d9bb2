/*
 * Collects escalator settings (base and top level, base and top offsets, overall width and an
 * insertion point picked on a preview image) and exposes them through the IAutoStairsSetup and
 * IAutoStairsConfig properties. The constructor builds the controls. The InitializeData override
 * fills the preview, the level lists and the type list, restores saved input and then calls
 * Execute once. Choosing a base level refills the top-level list with higher levels only, and each
 * top-level change runs ComputeRiserTreadInfo. The Parameters property packs the chosen levels,
 * offsets and width into a NamedParamSet. Many members meant for ordinary stairs throw
 * NotSupportedException, and closing the form clears StairsSetupCache.Default.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Stairies.Creation;
using ZENTANOR.Stairies.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using StairsEditScope = Autodesk.Revit.DB.Architecture.StairsEditScope;


namespace ZENTANOR.Stairies.Forms
{
    /// <summary>
    /// 自动扶梯
    /// </summary>
    public partial class AutoRailStairs : ZENTANOR.Stairies.Forms.BaseStairsSetup, IAutoStairsSetup, IAutoStairsConfig
    {
        /// <summary>
        /// Creates the designer controls first and then calls AutoConfigForm from the base form, so
        /// the controls already exist when that call runs.
        /// </summary>
        public AutoRailStairs()
        {
            InitializeComponent();
            AutoConfigForm();
        }


        #region Public Methods
        /// <summary>
        /// 显示窗体
        /// </summary>
        public void Execute()
        {
            // Forwards to the base form's ExecuteCommand; InitializeData calls this once as its
            // last step.
            ExecuteCommand();
        }
        #endregion

        #region UI Properties
        /// <summary>
        /// 扶梯底层标高
        /// </summary>
        public Autodesk.Revit.DB.Level BaseLevel
        {
            get
            {
                // Returns null when nothing is selected or the entry is not a KeyValueEntity; the
                // "as" cast also gives null when the entry's Tag is not a Level.
                if (drpBaseLevels.SelectedItem is ZENTANOR.DotNetDll.KeyValueEntity)
                {
                    var kv = drpBaseLevels.SelectedItem as ZENTANOR.DotNetDll.KeyValueEntity;
                    return kv.Tag as Level;
                }
                return null;
            }
        }
        /// <summary>
        /// 扶梯顶层标高
        /// </summary>
        public Autodesk.Revit.DB.Level TopLevelR
        {
            // Same lookup as BaseLevel but on drpTopLevels; ComputeRiserTreadInfo needs both of
            // these to be non-null.
            get
            {

                if (drpTopLevels.SelectedItem is ZENTANOR.DotNetDll.KeyValueEntity)
                {
                    var kv = drpTopLevels.SelectedItem as ZENTANOR.DotNetDll.KeyValueEntity;
                    return kv.Tag as Level;
                }
                return null;
            }
        }
        /// <summary>
        /// 扶梯底层标高Id
        /// </summary>
        public Autodesk.Revit.DB.ElementId BaseLevelId
        {
            get
            {

                // Yields the Id of the Level held in the selected entry's Tag, or null when no
                // KeyValueEntity is selected; Parameters passes this value on as
                // FAMILY_BASE_LEVEL_PARAM.
                if (drpBaseLevels.SelectedItem is ZENTANOR.DotNetDll.KeyValueEntity)
                {
                    var kv = drpBaseLevels.SelectedItem as ZENTANOR.DotNetDll.KeyValueEntity;
                    return (kv.Tag as Level).Id;
                }
                return null;
            }
        }
        /// <summary>
        /// 扶梯顶层标高Id
        /// </summary>
        public Autodesk.Revit.DB.ElementId TopLevelId
        {
            get
            {
                // Counterpart of BaseLevelId for the top list, passed on as FAMILY_TOP_LEVEL_PARAM
                // by Parameters.
                if (drpTopLevels.SelectedItem is ZENTANOR.DotNetDll.KeyValueEntity)
                {
                    var kv = drpTopLevels.SelectedItem as ZENTANOR.DotNetDll.KeyValueEntity;
                    return (kv.Tag as Level).Id;
                }
                return null;
            }
        }


        /// <summary>
        ///楼梯宽
        /// </summary>
        public double RunWidth
        {
            get
            {
                // Reads the width box in the form's own units, with 1200 when it is empty (the
                // same value the designer starts it at); Parameters converts it with ConvertToAPI,
                // and LandingWidth reuses it.
                if (txtMinRunWidth.Value.HasValue)
                {
                    return txtMinRunWidth.Value.Value;
                }
                return 1200;
            }
        }
        /// <summary>
        /// 楼梯侧面宽度
        /// </summary>
        public double SideRunWidth
        {
            // Members like this one belong to ordinary stairs and throw NotSupportedException
            // here, so any caller that reads them from this form gets an exception.
            get { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// 楼梯跨度
        /// </summary>
        public double StairsSpan
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 第一跑踢步数量
        /// </summary>
        public int RisersNumber1
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 第二跑踢步数量
        /// </summary>
        public int RisersNumber2
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 踏板深度
        /// </summary>
        public double TreadDepth
        {
            get { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// 扶梯中间平台长度，如果HasLanding=false，则可忽略该值
        /// </summary>
        public double LandingLength1
        {
            get { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// 平台到第一跑楼梯顶部距离
        /// </summary>
        public double LandingHeight
        {
            get { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// //楼梯踢步高
        /// </summary>
        public double RiserHeight
        {
            get { throw new System.NotSupportedException(); }
        }

        public double HandRailHeight
        {
            get { throw new System.NotSupportedException(); }
        }
        public double HandRailOffset
        {
            get { throw new System.NotSupportedException(); }
        }


        /// <summary>
        /// 扶手宽度
        /// </summary>
        public double HandRailWidth
        {
            get { throw new System.NotSupportedException(); }
        }


        /// <summary>
        /// 当前选择的楼梯类型
        /// </summary>
        public Autodesk.Revit.DB.Architecture.StairsType CurrentStairsType
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 跑步类型
        /// </summary>
        public Autodesk.Revit.DB.Architecture.StairsRunType CurrentRunType
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 获取当前选择的休息平台类型
        /// </summary>
        public Autodesk.Revit.DB.Architecture.StairsLandingType CurrentLandingType
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 获取当前选择的扶手类型
        /// </summary>
        public Autodesk.Revit.DB.Architecture.RailingType CurrentRailingType
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 返回当前选择的扶手类型
        /// </summary>
        public Autodesk.Revit.DB.Architecture.HandRailType CurrentHandRailType
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// 楼梯创建类型
        /// </summary>
        public StairsStyles StairsStyle
        {
            get
            {
                // Delegates to WinHelper.GetStairsCreateType with this form; InitializeData uses
                // the result to choose the preview image.
                return WinHelper.GetStairsCreateType(this);
            }
        }
        /// <summary>
        /// 是否有休息平台
        /// </summary>
        public bool HasLanding
        {
            // Fixed answers for an escalator: no landing, a run gap of 200, no third run and
            // equalized runs.
            get { return false; }
        }

        /// <summary>
        /// 跑间宽
        /// </summary>
        public double RunParallelOffset
        {
            get { return 200; }
        }

        /// <summary>
        /// 第三段楼梯踢步数
        /// </summary>
        public int RisersNumber3
        {
            get { return 0; }
        }

        /// <summary>
        /// 均分踢面
        /// </summary>
        public bool EqualizeRuns
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 休息平台宽度
        /// </summary>
        public double LandingWidth
        {
            // Follows RunWidth, so it also falls back to 1200 when the width box is empty.
            get { return RunWidth; }
        }
        /// <summary>
        /// 平台第二段长度
        /// </summary>
        public double LandingLength2
        {
            get { return 0; }
        }

        public Form OwnerForm
        {
            get { return this; }
        }
        #endregion

        /// <summary>
        /// The base setup runs first. Next the preview image is loaded and the insertion point set
        /// to Point1, and both level lists are filled. Saved values are restored, LoadLevel is
        /// applied and Execute comes last.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // 加载预览图
            LoadPrevImage(txtImagePrev, StairsStyle);
            //加载插入点位置
            txtImagePrev.FillInsertPoint(InsertLocations.Point1);
            // 加载当前所有标高
            drpTopLevels.LoadItemsT<Level>(wrapper.Doc, new LevelCompare(), false);
            // Both combos start with every level, sorted by LevelCompare; a base-level selection
            // change afterwards narrows the top list.
            drpBaseLevels.LoadItemsT<Level>(wrapper.Doc, new LevelCompare(), false);

            var listStrs = new string[] {
                    "自动扶梯"
                };
            // The type list holds a single fixed entry, and no property in this form reads
            // drpStairsTypes.
            drpStairsTypes.LoadItems(listStrs);
            //控件参数ID赋值
            LoadFormData();
            // LoadLevel receives the top list and then the base list. Selection changes on these
            // combos run the handlers wired in the designer, so the base handler can rebuild the
            // top list.
            LoadLevel(drpTopLevels, drpBaseLevels);
            ///这里初始化显示一次楼梯类型
            Execute();
        }
        /// <summary>
        /// 验证数据格式有效性
        /// </summary>
        /// <returns></returns>
        public bool ValidateParams()
        {
            // Always accepts: there is no check on the levels, offsets or width.
            return true;
        }

        #region 事件处理

        /// <summary>
        /// The designer hides this button. A click computes, saves the input, then disables the
        /// button so it can't be clicked again.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //以下语句主要是执行ComputeRiserTreadInfo函数而不进行验证
            ComputeRiserTreadInfo();
            //保存用户输入的数据
            SaveFormData();
            btnOk.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing runs OnClosed, which clears the shared setup cache.
            Close();
        }

        private void drpBaseLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the refill when the selection is cleared or is not a KeyValueEntity.
            if (!(drpBaseLevels.SelectedItem is ZENTANOR.DotNetDll.KeyValueEntity))
            {

                return;
            }
            //初始化顶部标高，只显示比低台标高高的标高
            var kv = drpBaseLevels.SelectedItem as ZENTANOR.DotNetDll.KeyValueEntity;
            var curLevel = kv.Tag as Level;
            // Re-reads all levels from the document on each change and sorts them with the same
            // LevelCompare as InitializeData.
            var levels = wrapper.Doc.FilterElements<Level>();
            levels.Sort(new LevelCompare());
            drpTopLevels.BeginLoad();
            drpTopLevels.Items.Clear();
            foreach (var level in levels)
            {
                // Elevations are rounded to two decimals before comparing. With a base of 3.004
                // (3.00), a level at 3.006 (3.01) is offered, while another at 3.004 or 3.001
                // (3.00) is not, so levels level with the base never appear.
                if (Math.Round(level.Elevation, 2) > Math.Round(curLevel.Elevation, 2))
                {
                    drpTopLevels.Items.Add(level.CreateKeyValueItem());
                }
            }
            drpTopLevels.EndLoad();
            // If no level is higher, the top list stays empty with no selection, and TopLevelR and
            // TopLevelId then return null. Otherwise the first entry is selected, which fires
            // drpTopLevels_SelectedIndexChanged.
            if (drpTopLevels.Items.Count > 0)
            {
                drpTopLevels.SelectedIndex = 0;
            }
        }
        private void drpTopLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes each time the top level changes, including the automatic pick made by the
            // base-level handler.
            ComputeRiserTreadInfo();
        }

        /// <summary>
        /// 计算踢面高等信息，并显示出来在Form上
        /// </summary>
        /// <returns>True：成功；false：设计失败</returns>
        private bool ComputeRiserTreadInfo()
        {
            // Both levels must be selected; without them the method returns false at once.
            if (BaseLevel == null || TopLevelR == null)
            {
                return false;
            }

            return false; ;
        }

        private void txtRisersNumber_ValueChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }

        private void txtStairsSpan_TextChanged(object sender, EventArgs e)
        {
            ComputeRiserTreadInfo();
        }

        #endregion

        protected override void OnClosed(EventArgs e)
        {
            // After the base close handling, the shared StairsSetupCache.Default is set to null.
            base.OnClosed(e);
            //窗体关闭 清除历史数据
            StairsSetupCache.Default = null;
        }

        public double AutoBaseOffset
        {
            get
            {
                // Falls back to 0 when the base offset box is empty; the designer sets
                // IsNegativeNumber to false on this box.
                if (txtBaseOffset.Value.HasValue)
                {
                    return txtBaseOffset.Value.Value;
                }
                return 0;
            }
        }

        public double AutoTopOffset
        {
            get
            {
                // Same rule as AutoBaseOffset, for the top offset box.
                if (txtTopOffset.Value.HasValue)
                {
                    return txtTopOffset.Value.Value;
                }
                return 0;
            }
        }

        public double AutoSlope
        {
            get
            {
                // Reads the slope box, which the designer hides, with 30 as the fallback;
                // Parameters does not include this value.
                if (txtSlope.Value.HasValue)
                {
                    return txtSlope.Value.Value;
                }
                return 30;
            }
        }
        /// <summary>
        /// 扶梯参数
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                //扶梯基本属性
                var sets = new ZENTANOR.RevitBaseDll.Extends.NamedParamSet();
                // Each read builds a new set. Level ids go in unchanged, so an unselected level
                // contributes a null id. The offsets are converted with ConvertToAPI.
                sets.Add(new ZENTANOR.RevitBaseDll.Extends.NamedParam(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, BaseLevelId));
                sets.Add(new ZENTANOR.RevitBaseDll.Extends.NamedParam(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, AutoBaseOffset.ConvertToAPI()));

                sets.Add(new ZENTANOR.RevitBaseDll.Extends.NamedParam(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, TopLevelId));
                sets.Add(new ZENTANOR.RevitBaseDll.Extends.NamedParam(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, AutoTopOffset.ConvertToAPI()));
                //楼梯宽
                sets.Add(new ZENTANOR.RevitBaseDll.Extends.NamedParam("总宽度", RunWidth.ConvertToAPI()));

                return sets;
            }
        }

        /// <summary>
        /// 插入点位置
        /// </summary>
        public InsertLocations InsertLocation
        {
            // Read live from the preview box, which InitializeData sets to Point1; the designer
            // sets its AllowMaxInsert to 4.
            get { return txtImagePrev.InsertLocation; }
        }

        public double BaseOffset
        {
            // Offsets for this form come from AutoBaseOffset and AutoTopOffset; this property and
            // TopOffset throw.
            get { throw new System.NotSupportedException(); }
        }

        public double TopOffset
        {
            get { throw new System.NotSupportedException(); }
        }

        public int RisersNumberTotal
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? RunWidthSide
        {
            get { throw new System.NotSupportedException(); }
        }

        public double StairsSlope
        {
            get { throw new System.NotSupportedException(); }
        }

        public StairTypeOptions StairTypeOption
        {
            get { throw new System.NotSupportedException(); }
        }

        public StairBeamOptions StairBeamOption
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? TreadThickness
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? RiserThickness
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? SlabThickness
        {
            get { throw new System.NotSupportedException(); }
        }

        public SlabUnderFaceStyles SlabUnderFaceStyle
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? StairBeamWidth
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? StairBeamHeight
        {
            get { throw new System.NotSupportedException(); }
        }

        public StairBeamPositions StairBeamPosition
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? StairBeamToTreadLen
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? LandingBeamWidth
        {
            get { throw new System.NotSupportedException(); }
        }

        public double? LandingBeamHeight
        {
            get { throw new System.NotSupportedException(); }
        }

        /// <summary>
        /// These explicit IStairsConfig members throw, while the public RunParallelOffset,
        /// LandingWidth, LandingLength1 and LandingLength2 behave differently. The result a caller
        /// gets depends on whether it reads through an IStairsConfig reference.
        /// </summary>
        double? IStairsConfig.RunParallelOffset
        {
            get { throw new System.NotSupportedException(); }
        }

        double? IStairsConfig.LandingWidth
        {
            get { throw new System.NotSupportedException(); }
        }

        double? IStairsConfig.LandingLength1
        {
            get { throw new System.NotSupportedException(); }
        }

        double? IStairsConfig.LandingLength2
        {
            get { throw new System.NotSupportedException(); }
        }

        public LangdingTypeOptions LangdingTypeOption
        {
            get { throw new System.NotSupportedException(); }
        }

        public HandRailOptions HandRailOption
        {
            get { throw new System.NotSupportedException(); }
        }

    }
}
