/*
 * Drives a strip-footing-under-wall setup dialog: the user picks one of five footing kinds, and
 * the form rebuilds the editorPlan rows and preview image for that kind. Callers then read the
 * IFoundationSetup members. FamilyFileService picks a family name, embedding a step count for
 * stepped kinds. Parameters turns the editor values plus the wall width from TransferData into a
 * NamedParamSet, or shows a message and returns null when values conflict. Both read the current
 * dropdown selection and the rows built for it, so ApplyEditControls must have run for that
 * selection first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.DotNetDll.Validate;

namespace ZENTANOR.Foundation.Forms
{
    /// <summary>
    /// 墙下条基
    /// </summary>
    public partial class WallBarSetup : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        /// <summary>
        /// Footing kinds shown in drpSupportTypes. The switch statements in ApplyEditControls,
        /// FamilyFileService and Parameters match on these exact texts, so changing one string
        /// changes which case every switch takes.
        /// </summary>
        private class WallBarConsts
        {
            //墙下条基类型
            public const string GangJingHNT = "钢筋砼基础";
            public const string SuHNT = "素砼基础";
            public const string WLGangJingHNT = "卧梁钢筋砼基础";
            public const string Zhuan = "砖基础";
            public const string KuaiPianShi = "块石片石基础";
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        private class Labels
        {
            /// <summary>
            /// Each label is both the caption of an editorPlan row and the key that GetDouble and
            /// SetEnabled look the row up by. A row read in Parameters for a kind must have been
            /// added under the same constant in ApplyEditControls for that kind.
            /// </summary>
            public const string B = "基础底宽";
            public const string H = "基础高度";
            public const string Depth = "基础埋深";
            public const string BasicLevel = "基础标高";
            public const string FangJiaoDI = "放脚尺寸";
            public const string JiChuSideH = "基础端高";
            public const string JiChuExB = "基础挑出宽";
            public const string TaiJieB = "台阶宽";
            public const string TaiJieH = "台阶高";
            public const string TaiJieTB = "台阶顶宽";
            public const string WoLiangB = "卧梁宽度";
            public const string WoLiangH = "卧梁高度";
        }

        public WallBarSetup()
            : base()
        {
            // The designer controls are created first, so AutoConfigForm runs against fully built
            // controls.
            InitializeComponent();
            AutoConfigForm();
        }

        protected override void InitializeData()
        {
            // The order below matters: fill the dropdown, call LoadFormData, build the rows for
            // the selected kind, call LoadFormData again so the new rows get their values, then
            // run ExecuteCommand.
            base.InitializeData();

            // 加载墙下条基类型
            string[] supps = new string[] {
                WallBarConsts.GangJingHNT,
                WallBarConsts.SuHNT,
                WallBarConsts.WLGangJingHNT,
                WallBarConsts.Zhuan,
                WallBarConsts.KuaiPianShi,
            };
            // The same array is passed for both arguments, so each item carries the exact text
            // that the switch statements compare against.
            this.drpSupportTypes.LoadItemsT<string, string>(supps, supps);
            this.LoadFormData();
            // Must follow LoadFormData so the rows built match the kind selected after loading,
            // since each kind has different rows.
            this.ApplyEditControls();

            //下拉框选择项目重建后需要在重新加载一次参数，否则参数设置改变后记录器作废
            base.LoadFormData();

            this.ExecuteCommand();
        }

        /// <summary>
        /// 根据设置参数更新编辑框
        /// </summary>
        private void ApplyEditControls()
        {
            // Rebuilds the editor rows: four rows common to every kind, then the preview image and
            // extra rows for the selected kind. It runs again on every dropdown change.
            // FamilyFileService and Parameters read only rows added here for the current kind.
            List<MultiEditorItem> items = new List<MultiEditorItem>();

            // An item must be selected: a null SelectedItem would throw here. Only text equal to a
            // WallBarConsts value gets kind-specific rows.
            string supp = this.drpSupportTypes.SelectedItem.ToString();

            // 墙下条基底宽集合,墙下条基高度集合,基础埋深集合,放脚尺寸集合,基础端高集合
            double[] baseSidesLength = new double[] { 600, 800, 1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400, 2600, 2800, 3000, 4000, 5000 };
            // Depth values are negative. Parameters turns them into positive sizes with Math.Abs
            // times 1000, so -1.2 becomes 1200, comparable with the other sizes.
            double[] baseHeights = new double[] { 400, 600, 800, 1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400, 2600, 2800, 3000, 4000, 5000, };
            double[] depths = new double[] { -0.6, -0.8, -1.0, -1.2, -1.4, -1.6, -1.8 };
            double[] fangJiaos = new double[] { 60, 120, 160, 180, 240 };
            double[] jiChuSideH = new double[] { 200, 300, 400, 500, 600 };

            // Each list row takes its label, the suggested values, a default, then a minimum and a
            // maximum, as the named arguments on the depth row show. For example, base width
            // defaults to 1200 within 300 to 5000.
            items.Add(new MEListNumberItem(Labels.B, baseSidesLength, 1200d, 300d, 5000d));
            items.Add(new MEListNumberItem(Labels.H, baseHeights, 600d, 200d, 5000d));
            // Depth is limited to -10.0 through 0.0, that is, at most 10000 once converted.
            items.Add(new MEListNumberItem(Labels.Depth, depths, -1.2, minValue: -10.0, maxValue: 0.0));
            // This row is disabled after loading, so the user cannot edit it on this form. The
            // getters here do not read it.
            items.Add(new MENumberItem(Labels.BasicLevel, 0.0));
            // A kind not listed here keeps only the four common rows and leaves the previous
            // preview image in place.
            switch (supp)
            {
                case WallBarConsts.GangJingHNT:
                    this.picPlanView.Image = ResPics.墙下条基_钢筋混凝土基础;
                    // The reinforced concrete kind limits the offset to 60–120, although the
                    // suggested list goes up to 240.
                    items.Add(new MEListNumberItem(Labels.FangJiaoDI, fangJiaos, 120d, 60d, 120d));
                    items.Add(new MEListNumberItem(Labels.JiChuSideH, jiChuSideH, 400d, 200d, 2000.0));
                    break;
                case WallBarConsts.SuHNT:
                    this.picPlanView.Image = ResPics.墙下条基_素砼基础;
                    items.Add(new MEListNumberItem(Labels.FangJiaoDI, fangJiaos, 120d, 60d, 240d));
                    // Parameters subtracts this overhang on both sides of the base width to get
                    // the bottom width of the stepped part.
                    items.Add(new MEListNumberItem(Labels.JiChuExB, new double[] { 100, 120, 160, 180, 240 }, 120d, 100d, 240d));
                    break;
                case WallBarConsts.Zhuan:
                    this.picPlanView.Image = ResPics.墙下条基_砖基础;
                    items.Add(new MEListNumberItem(Labels.FangJiaoDI, fangJiaos, 120d, 60d, 240d));
                    break;
                case WallBarConsts.KuaiPianShi:
                    this.picPlanView.Image = ResPics.墙下条基_块石片石基础;
                    // Rubble stone uses step width, step height and top step width instead of an
                    // offset. The step count comes from base height divided by step height.
                    items.Add(new MEListNumberItem(Labels.TaiJieB, new double[] { 200, 300, 400, 500, 1000 }, 500d, 50d, 1000d));
                    items.Add(new MEListNumberItem(Labels.TaiJieH, new double[] { 200, 300, 400, 500, 1000 }, 300d, 50d, 1000d));
                    items.Add(new MEListNumberItem(Labels.TaiJieTB, new double[] { 300, 350, 400, 450, 500, 600 }, 400d, 50d, 1000d));
                    break;
                case WallBarConsts.WLGangJingHNT:
                    this.picPlanView.Image = ResPics.墙下条基_卧梁钢筋砼基础;
                    items.Add(new MEListNumberItem(Labels.JiChuSideH, jiChuSideH, 200d, 200d, 2000.0));
                    // Parameters requires the beam height to be at least the footing height and
                    // less than the depth.
                    items.Add(new MEListNumberItem(Labels.WoLiangB, new double[]{300,350,400,450,500,600,700,800},300d,300d,800.0));
                    items.Add(new MEListNumberItem(Labels.WoLiangH, new double[]{400,500,600,700,800,900,1000},600d,400d,900.0));
                    break;
            }

            this.editorPlan.LoadEditorItems(items.ToArray());
            // SetEnabled finds the row by its label, so it comes after the rows are loaded.
            this.editorPlan.SetEnabled(Labels.BasicLevel, false);
        }

        #region IFoundationSetup 成员


        /// <summary>
        /// 族文件服务
        /// </summary>
        public ZENTANOR.RevitBaseDll.Extends.IFamilyFileService FamilyFileService
        {
            get 
            {
                // Chooses the family by kind and returns a new WallBarFamilyFileService on each
                // read. For stepped kinds the name embeds the step count, computed as in
                // Parameters. Here a count below 1 is raised to 1 instead of rejected.
                string supp = this.drpSupportTypes.SelectedItem.ToString();
                string famName = string.Empty;
                double wallW = 200;
                // Wall width defaults to 200 and is replaced only when TransferData's text parses
                // as a double. Parameters repeats the same rule.
                if (this.TransferData != null && Validater.IsDouble(TransferData.ToString()))
                {
                    wallW = Convert.ToDouble(TransferData);
                }
                switch (supp)
                {
                    case WallBarConsts.GangJingHNT:
                        famName = "钢筋混泥土基础";
                        break;
                    case WallBarConsts.SuHNT:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double fJiao = this.editorPlan.GetDouble(Labels.FangJiaoDI);
                            double exW = this.editorPlan.GetDouble(Labels.JiChuExB);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            double width = b - 2 * exW;
                            // Example: b 1200, overhang 120, wall 200 and offset 120 give width
                            // 960. Then (960-200)/240 = 3.16, truncated to 3, so the name is
                            // 素砼基础-3阶.
                            int taeCount = (int)((width - wallW) / (2 * fJiao));
                            taeCount = Math.Max(taeCount, 1);

                            famName = string.Format("素砼基础-{0}阶", taeCount);
                        }
                        break;
                    case WallBarConsts.Zhuan:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double fJiao = this.editorPlan.GetDouble(Labels.FangJiaoDI);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            double width = b;
                            // Brick has no overhang, so the full base width is used:
                            // (1200-200)/240 = 4.16 gives 砖基础-4阶.
                            int taeCount = (int)((width - wallW) / (2 * fJiao));
                            taeCount = Math.Max(taeCount, 1);

                            famName = string.Format("砖基础-{0}阶", taeCount);
                        }
                        break;
                    case WallBarConsts.KuaiPianShi:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            double taijieb = this.editorPlan.GetDouble(Labels.TaiJieB);
                            double taijieh = this.editorPlan.GetDouble(Labels.TaiJieH);

                            // Example: height 600 with step height 300 gives 2 steps. A step
                            // height above the height gives 0, which is raised to 1.
                            int taeCount = (int)(h / taijieh);
                            taeCount = Math.Max(taeCount, 1);

                            famName = string.Format("块石片石基础-{0}阶", taeCount);
                        }
                        break;
                    case WallBarConsts.WLGangJingHNT:
                        {
                            famName = "卧梁钢筋砼基础";
                        }
                        break;
                    default:
                        break;
                }

                // For a kind that matched no case, famName is still empty here.
                return new WallBarFamilyFileService(famName);
            }
        }

        public CreateStyles CreateType
        {
            get
            {
                // Checked in the order single point, grid, range. All three radio buttons sit in
                // groupBox1, so at most one is checked. Single point is both the fallback and the
                // designer default.
                if (this.chkUsePickPoint.Checked) return CreateStyles.SinglePoint;
                if (this.chkUseGrid.Checked) return CreateStyles.Grid;
                if (this.chkUseRange.Checked) return CreateStyles.Range;
                return CreateStyles.SinglePoint;
            }
        }

        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// Set by the caller and read as the wall width when its string form parses as a double;
        /// otherwise 200 is used.
        /// </summary>
        public object TransferData
        {
            get;
            set;
        }


        /// <summary>
        /// This member and the three after it return fixed values: an insert angle of 0, relation
        /// checking on, and no reference level or base offset.
        /// </summary>
        public double? InsertAngle
        {
            get { return 0d; }
        }

        public bool CheckRelation
        {
            get { return true; }
        }

        public Level RefLevel
        {
            get { return null; }
        }

        public double? OffsetBase
        {
            get { return null; }
        }


        public ZENTANOR.Foundation.Service.FoundationTypes FoundationType
        {
            // Marks this form as the wall kind of foundation setup.
            get { return FoundationTypes.Wall; }
        }

        public RevitBaseDll.Extends.NamedParamSet Parameters
        {
            get
            {
                // Validates the editor values for the selected kind and builds the family
                // parameters. On a failed check it shows an information message and returns null,
                // so callers must handle null. A kind that matches no case yields an empty set.
                // Every length passes through DoubleExtend.ToAPI before being stored.
                double wallW = 200;
                if (this.TransferData != null && Validater.IsDouble(TransferData.ToString()))
                {
                    wallW = Convert.ToDouble(TransferData);
                }
                string supp = this.drpSupportTypes.SelectedItem.ToString();
                NamedParamSet paramSet = new NamedParamSet();
                switch (supp)
                {
                    case WallBarConsts.GangJingHNT:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double fJIao = this.editorPlan.GetDouble(Labels.FangJiaoDI);
                            double SideH = this.editorPlan.GetDouble(Labels.JiChuSideH);
                            // The end height is clamped to h here, so the value passed on never
                            // exceeds the footing height.
                            SideH = Math.Min(SideH, h);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            // Example: wall 200, offset 120, depth -1.2 and h 600 give B1 = 440,
                            // B2 = 240, B3 = 200 and H2 = 1200 - 600 - 240 = 360.
                            double B1 = wallW + 2 * fJIao;
                            double B2 = 2 * fJIao;
                            double B3 = wallW;
                            double H2 = depth - h - B2;
                            // The base width must be strictly greater than B1; equality is
                            // rejected too.
                            if (DoubleExt.IsLess(b, B1) || DoubleExt.IsEqual(b, B1))
                            {
                                MessageShowBase.Infomation("基础底宽"+b+"不能小于等于连接构件底部宽"+B1);
                                return null;
                            }
                            if (DoubleExt.IsThan(SideH, h))
                            {
                                MessageShowBase.Infomation("基础端高"+SideH+"不能大于基础高度"+h);
                                return null;
                            }
                            // H2 must be at least 0.1, so depth must exceed h + B2. The message
                            // reports that sum.
                            if (DoubleExt.IsLess(H2, 0.1))
                            {
                                MessageShowBase.Infomation("基础埋深过小(小于"+(h+B2)+")");
                                return null;
                            }
                            // The 垫层 thickness is fixed at 100 and its width is b + 200, e.g. 1400
                            // for b 1200.
                            paramSet.Add(new NamedParam("垫层厚度", DoubleExtend.ToAPI(100)));
                            paramSet.Add(new NamedParam("垫层宽度", DoubleExtend.ToAPI(b + 200)));
                            paramSet.Add(new NamedParam("基础底宽", DoubleExtend.ToAPI(b)));
                            paramSet.Add(new NamedParam("基础高度", DoubleExtend.ToAPI(h)));
                            paramSet.Add(new NamedParam("基础端高", DoubleExtend.ToAPI(SideH)));
                            paramSet.Add(new NamedParam("连接构件底部宽", DoubleExtend.ToAPI(B1)));
                            paramSet.Add(new NamedParam("连接构件底部高", DoubleExtend.ToAPI(B2)));
                            paramSet.Add(new NamedParam("连接构件上部宽", DoubleExtend.ToAPI(B3)));
                            paramSet.Add(new NamedParam("连接构件上部高", DoubleExtend.ToAPI(H2)));
                            break;
                        }
                    case WallBarConsts.SuHNT:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double fJiao = this.editorPlan.GetDouble(Labels.FangJiaoDI);
                            double exW = this.editorPlan.GetDouble(Labels.JiChuExB);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            // B is the stepped part's bottom width with the overhang removed on
                            // both sides. Truncating the division gives the step count. Unlike the
                            // family name, a count below 1 is rejected further down.
                            double B = b - 2 * exW;
                            int taeCount = (int)((B - wallW) / (2 * fJiao));

                            // The height above the footing is divided equally among the steps, and
                            // that value is given to every step. Example: (1200-600)/3=200.
                            double Hh = (depth - h) / taeCount;


                            // Depth must be strictly greater than h, which keeps the step heights
                            // positive.
                            if (DoubleExt.IsLessEq(depth, h))
                            {
                                MessageShowBase.Infomation("基础埋深不能小于等于基础高度" + h);
                                return null;
                            }

                            if (DoubleExt.IsLessEq(B, 0))
                            {
                                MessageShowBase.Infomation("连接构件台阶底宽B小于0(B=基础底宽-2*基础挑出宽)");
                                return null;
                            }

                            if (taeCount < 1)
                            {
                                MessageShowBase.Infomation("台阶数小于1(n=(连接构件台阶底宽-上部墙厚)/(2*放脚尺寸))");
                                return null;
                            }

                            paramSet.Add(new NamedParam("基础底宽", DoubleExtend.ToAPI(b)));
                            paramSet.Add(new NamedParam("基础高度", DoubleExtend.ToAPI(h)));
                            // Each step narrows by one offset on each side. With B 960 and offset
                            // 120, steps 1 to 3 are 960, 720 and 480 wide, each with height Hh.
                            // Parameter names end in the step number.
                            for (int i = 1; i <= taeCount; i++)
                            {
                                double width = B - 2 * (i - 1) * fJiao;
                                if (DoubleExt.IsLess(width, 0))
                                {
                                    MessageShowBase.Infomation("第" + i + "级台阶宽小于0,(Bn=台阶底宽-[2(n-1)*放脚尺寸], n：台阶序号)");
                                    return null;
                                }
                                paramSet.Add(new NamedParam("连接构件台阶宽" + i, DoubleExtend.ToAPI(width)));
                                paramSet.Add(new NamedParam("连接构件台阶高" + i, DoubleExtend.ToAPI(Hh)));
                            }
                        }
                        break;
                    case WallBarConsts.Zhuan:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double fJiao = this.editorPlan.GetDouble(Labels.FangJiaoDI);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;
                            // Brick takes the full base width as B and splits the footing height
                            // h, not the space above it, among the steps. For example, b 1200,
                            // wall 200, offset 120 and h 600 give 4 steps of 150.
                            double B = b;
                            int taeCount = (int)((B - wallW) / (2 * fJiao));
                            double h1 = h / taeCount;
                            // The 垫层 width is B plus one offset and its thickness is depth minus
                            // h. For example, b 1200, offset 120, depth 1200 and h 600 give 1320
                            // and 600.
                            double Hh = B + fJiao;
                            double H2 = depth - h;

                            if (DoubleExt.IsLessEq(depth, h))
                            {
                                MessageShowBase.Infomation("基础埋深不能小于等于基础高度" + h);
                                return null;
                            }

                            if (DoubleExt.IsLessEq(B, 0))
                            {
                                MessageShowBase.Infomation("连接构件台阶底宽B小于0(B=基础底宽-2*基础挑出宽)");
                                return null;
                            }

                            if (taeCount < 1)
                            {
                                MessageShowBase.Infomation("台阶数小于1(n=(连接构件台阶底宽-上部墙厚)/(2*放脚尺寸))");
                                return null;
                            }
                            paramSet.Add(new NamedParam("垫层宽度", DoubleExtend.ToAPI(Hh)));
                            paramSet.Add(new NamedParam("垫层厚度", DoubleExtend.ToAPI(H2)));
                            // For that example the widths are 1200, 960, 720 and 480, stored as
                            // 砖基础台阶宽1 to 4, each with height h1.
                            for (int i = 1; i <= taeCount; i++)
                            {
                                double width = B - 2 * (i - 1) * fJiao;
                                if (DoubleExt.IsLess(width, 0))
                                {
                                    MessageShowBase.Infomation("第" + i + "级台阶宽小于0,(Bn=台阶底宽-[2(n-1)*放脚尺寸], n：台阶序号)");
                                    return null;
                                }
                                paramSet.Add(new NamedParam("砖基础台阶宽" + i, DoubleExtend.ToAPI(width)));
                                paramSet.Add(new NamedParam("砖基础台阶高" + i, DoubleExtend.ToAPI(h1)));
                            }
                        }
                        break;
                    case WallBarConsts.KuaiPianShi:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            double taijieB = this.editorPlan.GetDouble(Labels.TaiJieB);
                            double taijieH = this.editorPlan.GetDouble(Labels.TaiJieH);
                            double taijieTB = this.editorPlan.GetDouble(Labels.TaiJieTB);

                            // The step count is h divided by step height, truncated, and every
                            // step gets the equal share h1. For example, h 1200 and step height
                            // 300 give 4 steps of 300.
                            int taeCount = (int)(h / taijieH);
                            double h1 = h / taeCount;
                            // The connecting piece takes the wall width and the depth left above
                            // the footing, e.g. 1200 - 600 = 600.
                            double Hh = wallW;
                            double H2 = depth - h;

                            if (DoubleExt.IsLessEq(taijieB, taijieTB))
                            {
                                MessageShowBase.Infomation("台阶宽不能小于等于台阶顶宽" + taijieTB);
                                return null;
                            }

                            if (DoubleExt.IsLessEq(depth, h))
                            {
                                MessageShowBase.Infomation("基础埋深不能小于等于基础高度" + h);
                                return null;
                            }

                            // Step height must be strictly below h, so when both are positive the
                            // truncated count is at least 1.
                            if (DoubleExt.IsThanEq(taijieH,h))
                            {
                                MessageShowBase.Infomation("台阶高不能大于等于基础高度" + h);
                                return null;
                            }

                            if (DoubleExt.IsLessEq(taijieB, 0))
                            {
                                MessageShowBase.Infomation("连接构件台阶底宽B小于0(B=基础底宽-2*基础挑出宽)");
                                return null;
                            }

                            if (taeCount < 1)
                            {
                                MessageShowBase.Infomation("台阶数小于1(n=(连接构件台阶底宽-上部墙厚)/(2*放脚尺寸))");
                                return null;
                            }
                            paramSet.Add(new NamedParam("连接构件宽度", DoubleExtend.ToAPI(Hh)));
                            paramSet.Add(new NamedParam("连接构件高度", DoubleExtend.ToAPI(H2)));
                            // The first step gets taijieB and the last gets taijieTB. Middle steps
                            // are spaced linearly, since the expression reduces to taijieB -
                            // (taijieB - taijieTB)(i-1)/(taeCount-1). Example: 500 and 400 over 4
                            // steps give 500, 466.67, 433.33 and 400. The middle formula only runs
                            // with three or more steps.
                            for (int i = 1; i <= taeCount; i++)
                            {
                                double width = 0;
                                if (i == 1)
                                {
                                    width = taijieB;
                                }
                                else if (i == taeCount)
                                {
                                    width = taijieTB;
                                }
                                else
                                {
                                    width = taijieB - (taijieB - taijieTB) / 2 / (taeCount - 2 + 1) * 2 * (i - 1);
                                }

                                if (DoubleExt.IsLess(width, 0))
                                {
                                    MessageShowBase.Infomation("第" + i + "级台阶宽小于0,(Bn=台阶底宽-[2(n-1)*放脚尺寸], n：台阶序号)");
                                    return null;
                                }

                                // Names are built from OtherExtend.GetNumberString(i) followed by
                                // 阶宽度 or 阶高度, one pair per step.
                                paramSet.Add(new NamedParam(OtherExtend.GetNumberString(i) + "阶宽度", DoubleExtend.ToAPI(width)));
                                paramSet.Add(new NamedParam(OtherExtend.GetNumberString(i) + "阶高度", DoubleExtend.ToAPI(h1)));
                            }
                        }
                        break;
                    case WallBarConsts.WLGangJingHNT:
                        {
                            double b = this.editorPlan.GetDouble(Labels.B);
                            double h = this.editorPlan.GetDouble(Labels.H);
                            double sideH = this.editorPlan.GetDouble(Labels.JiChuSideH);
                            double wlB = this.editorPlan.GetDouble(Labels.WoLiangB);
                            double wlH = this.editorPlan.GetDouble(Labels.WoLiangH);
                            sideH = Math.Min(sideH, h);
                            double depth = this.editorPlan.GetDouble(Labels.Depth);
                            depth = Math.Abs(depth) * 1000;

                            double B3 = wallW;
                            // Example: depth 1200 and beam height 600 give H2 = 600, with the wall
                            // width as the connecting width.
                            double H2 = depth - wlH;

                            // Together these checks require h <= beam height < depth and an end
                            // height not above h, which the clamp above already ensures.
                            if (DoubleExt.IsLess(wlH, h))
                            {
                                MessageShowBase.Infomation("卧梁高度不能小于基础高度" + h);
                                return null;
                            }

                            if (DoubleExt.IsThanEq(wlH, depth))
                            {
                                MessageShowBase.Infomation("卧梁高度不能大于等于基础埋深"+depth);
                                return null;
                            }

                            if (DoubleExt.IsThan(sideH, h))
                            {
                                MessageShowBase.Infomation("基础端高" + sideH + "不能大于基础高度" + h);
                                return null;
                            }

                            paramSet.Add(new NamedParam("垫层厚度", DoubleExtend.ToAPI(100)));
                            paramSet.Add(new NamedParam("垫层宽度", DoubleExtend.ToAPI(b+200)));
                            paramSet.Add(new NamedParam("基础底宽", DoubleExtend.ToAPI(b)));
                            paramSet.Add(new NamedParam("基础高度", DoubleExtend.ToAPI(h)));
                            paramSet.Add(new NamedParam("基础端高", DoubleExtend.ToAPI(sideH)));
                            paramSet.Add(new NamedParam("卧梁宽度", DoubleExtend.ToAPI(wlB)));
                            paramSet.Add(new NamedParam("连接构件宽度", DoubleExtend.ToAPI(B3)));
                            paramSet.Add(new NamedParam("连接构件高度", DoubleExtend.ToAPI(H2)));
                            break;
                        }
                    default:
                        break;
                }


                return paramSet;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet ParametersExtend
        {
            get
            {
                // This form supplies neither extended parameter set.
                return null;
            }
        }

        public RevitBaseDll.Extends.NamedParamSet ParametersExtend1
        {
            get { return null; }
        }

        #endregion

        private void drpSupportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change rebuilds the editor rows and preview image for the new kind.
            this.ApplyEditControls();
        }
    }
}
