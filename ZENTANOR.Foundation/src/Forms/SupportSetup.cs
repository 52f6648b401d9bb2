/*
 * Runs the settings form for the support types listed in SupportStakeConsts: a type dropdown, a
 * step-count dropdown holding 1 to 3, a level dropdown, a base offset box, three radio buttons for
 * the creation style, and a MultiEditor whose rows are rebuilt for each type and step count.
 * InitializeData fills the dropdowns, loads form data, builds the editor rows and then calls
 * ExecuteCommand; after that, each change of type or step count rebuilds the rows through
 * ApplyEditorControls. The IFoundationSetup members read the current control state on every
 * access. The selected type's display text is the shared key that SelfStakeCount,
 * ApplyEditorControls and FamilyFileService all branch on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;
using ZENTANOR.Foundation.Service;

namespace ZENTANOR.Foundation.Forms
{
    public partial class SupportSetup : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        #region Labels
        /// <summary>
        /// Row captions for editorPlan. The same text also serves as the lookup key: InsertAngle
        /// passes Labels.InsertAngle to GetEditorItem, so changing a caption here changes which row
        /// is found. The names ending in 2 and 3 belong to the second and third step rows, which
        /// ApplyEditorControls adds only when SelfStepCount reaches that step.
        /// </summary>
        private class Labels
        {
            /// 长
            public const string L = "长度";
            /// 宽
            public const string B = "宽度";
            /// 上端顶高
            public const string H1 = "H1";
            /// 二承台长
            public const string L2 = "二承台长度";
            /// 二承台宽
            public const string B2 = "二承台宽度";
            /// 二承台顶高
            public const string H2 = "H2";
            /// 三承台长
            public const string L3 = "三承台长度";
            /// 三承台宽
            public const string B3 = "三承台宽度";
            /// 三承台顶高
            public const string H3 = "H3";
            /// 桩深度
            public const string Depth = "桩深度";
            /// 桩半径
            public const string R = "桩半径";
            /// 边距
            public const string TMargin = "边距";
            /// 二承台缩进
            public const string Indent2 = "二承台缩进";
            /// 三承台缩进
            public const string Indent3 = "三承台缩进";
            /// 间距
            public const string Offset = "桩间距";
            /// X方向间距
            public const string XOffset = "X方向桩间距";
            /// Y方向间距
            public const string YOffset = "Y方向桩间距";
            /// 插入角度
            public const string InsertAngle = "插入角度";
        }
        #endregion

        #region SupportStakeConsts
        /// <summary>
        /// Display texts of the support types. They must match valueItems in InitializeData
        /// character for character, because SelfStakeCount, ApplyEditorControls and
        /// FamilyFileService compare the selected item's text with these constants. A type whose
        /// text matches none of them gets a stake count of 1 and only the insert-angle row.
        /// </summary>
        private class SupportStakeConsts
        {
            public const string OneStakeRect = "1桩矩形";
            public const string TwoStakeRect = "2桩矩形";
            /// <summary>
            /// The only type that is neither rectangular nor hexagonal; ApplyEditorControls gives
            /// it rows for one step only.
            /// </summary>
            public const string ThreeStakeTriangle = "3桩三角形";
            public const string FourStakeRect = "4桩矩形";
            public const string FiveStakeRect = "5桩矩形";
            public const string SixStakeRect = "6桩矩形";
            /// <summary>
            /// This and TenStakePoly are the two types that ApplyEditorControls gives indent rows
            /// instead of second- and third-step sizes.
            /// </summary>
            public const string SevenStakePoly = "7桩六边形";
            public const string EightStakeRect = "8桩矩形";
            public const string NineStakeRect = "9桩矩形";
            /// <summary>
            /// TenStakePoly and TenStakeRect both map to 10 stakes; only their text tells them
            /// apart, and FamilyFileService relies on that text when it picks the family name
            /// suffix.
            /// </summary>
            public const string TenStakePoly = "10桩六边形";
            public const string TenStakeRect = "10桩矩形";
            public const string ElevenStakeRect = "11桩矩形";
            public const string TwelveStakeRect = "12桩矩形";
        }
        #endregion

        #region SelfStakeCount
        /// <summary>
        /// Stake count of the selected type, read fresh on every access. Example: selecting the
        /// 7桩六边形 item returns 7, and both ten-stake types return 10. If drpSupportTypes has no
        /// selected item, the ToString call throws NullReferenceException.
        /// </summary>
        private int SelfStakeCount
        {
            get
            {
                // Matches the item's ToString text, not its key, so this works only while a loaded
                // item's ToString yields the matching text from valueItems.
                switch (drpSupportTypes.SelectedItem.ToString())
                {
                    case SupportStakeConsts.OneStakeRect:
                        return 1;
                    case SupportStakeConsts.TwoStakeRect:
                        return 2;
                    case SupportStakeConsts.ThreeStakeTriangle:
                        return 3;
                    case SupportStakeConsts.FourStakeRect:
                        return 4;
                    case SupportStakeConsts.FiveStakeRect:
                        return 5;
                    case SupportStakeConsts.SixStakeRect:
                        return 6;
                    case SupportStakeConsts.SevenStakePoly:
                        return 7;
                    case SupportStakeConsts.EightStakeRect:
                        return 8;
                    case SupportStakeConsts.NineStakeRect:
                        return 9;
                    case SupportStakeConsts.TenStakeRect:
                        return 10;
                    case SupportStakeConsts.TenStakePoly:
                        return 10;
                    case SupportStakeConsts.ElevenStakeRect:
                        return 11;
                    case SupportStakeConsts.TwelveStakeRect:
                        return 12;
                }
                // Fallback for text that matches no constant: an unknown type is treated as a
                // single-stake support rather than raising an error.
                return 1;
            }
        }
        #endregion

        #region SelfStepCount
        /// <summary>
        /// Step count of the support, or 0 when nothing is selected in drpStepCounts.
        /// InitializeData loads the objects 1, 2 and 3, so a selected item of 2 gives
        /// Convert.ToInt32("2") = 2.
        /// </summary>
        private int SelfStepCount
        {
            get
            {
                // No switch in ApplyEditorControls handles 0, so with no step selected the editor
                // shows only the insert-angle row.
                if (drpStepCounts.SelectedItem == null)
                {
                    return 0;
                }
                // The conversion goes through ToString, so any item whose text is a whole number
                // is accepted; non-numeric text would throw FormatException.
                return Convert.ToInt32(drpStepCounts.SelectedItem.ToString());
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because every control field stays null until it
        /// does, and anything that touches a control would throw before then.
        /// </summary>
        public SupportSetup() : base()
        {
            InitializeComponent();

            this.AutoConfigForm();
        }
        #endregion

        #region InitializeData
        /// <summary>
        /// Fills the three dropdowns, then calls LoadFormData, ApplyEditorControls and
        /// ExecuteCommand in that order. ApplyEditorControls reads drpSupportTypes.SelectedItem and
        /// SelfStepCount. Both lists must therefore be loaded, and the type list must have a
        /// selected item, before it runs; otherwise its ToString call throws.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();

            //承台类型
            int[] keyItems = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9,10,10,11,12 };
            // Parallel to keyItems by index, and both arrays have 13 entries. The key 10 appears
            // twice, for the 10桩矩形 and 10桩六边形 entries, so the key alone cannot tell the two
            // ten-stake types apart.
            string[] valueItems = new string[] 
            { "1桩矩形", "2桩矩形", "3桩三角形", "4桩矩形", "5桩矩形",
                "6桩矩形", "7桩六边形", "8桩矩形", "9桩矩形", "10桩矩形","10桩六边形","11桩矩形","12桩矩形" };
            // Pairs each key with the text at the same index; SelfStakeCount and
            // ApplyEditorControls later switch on that text.
            drpSupportTypes.LoadItemsT(keyItems, valueItems);

            //承台阶数
            drpStepCounts.LoadItems(new object[] { 1, 2, 3 });

            //顶部标高
            ComboBoxExtend.LoadItemsT<Autodesk.Revit.DB.Level>(drpTopLevels, base.wrapper.Doc);
            //载入表单数据
            LoadFormData();
            //应用选定的编辑控件
            ApplyEditorControls();
            //执行命令
            ExecuteCommand();
        }
        #endregion

        #region 应用选定的编辑控件
        //创建MultiEditorItem多参数编辑器控件
        private void ApplyEditorControls()
        {
            // Rebuilds all editor rows for the current type and step count and hands them to
            // editorPlan in a single LoadEditorItems call. The lists feed the rows as follows:
            // maiList for L, L2 and L3; thkList for B, B2 and B3; margin for H1 to H3; deepList
            // for Depth; radiusList for R; offsetList for XOffset, YOffset and Offset; tmargin for
            // TMargin; indent for Indent2 and Indent3; insert for InsertAngle. After the switch,
            // picPlanView gets the same image for every type and step count, and the insert-angle
            // row is appended last in every case.
            double[] maiList = new double[] { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            double[] thkList = new double[] { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            double[] margin = new double[] { 100, 200, 300, 400 };
            double[] deepList = new double[] { 1000, 2000, 3000, 4000, 5000 };
            double[] radiusList = new double[] { 50, 100, 200, 300, 400, 500, 600, 800 };
            double[] offsetList = new double[] { 200, 300, 400, 500, 600, 800 };
            double[] tmargin = new double[] { 100, 200, 300, 400, 500 };
            double[] indent = new double[] { 100, 200, 300, 400, 500, 600, 800 };
            // Values offered for the insert-angle row, which every type gets; the InsertAngle
            // property converts the chosen value to double.
            double[] insert = new double[] { 0,30,60,90 };

            // The list starts empty on every call and holds only the rows for the current
            // selection.
            List<MultiEditorItem> items = new List<MultiEditorItem>();
            // Precondition: a type must be selected, since SelectedItem.ToString() throws on null.
            // Each case then switches on SelfStepCount, and a count outside 1 to 3, including the
            // 0 returned when nothing is selected, adds no rows.
            switch (drpSupportTypes.SelectedItem.ToString())
            {
                // A single stake gets rectangular step rows but no spacing rows.
                case SupportStakeConsts.OneStakeRect:
                    // Each step adds an L, B and height row. The third argument of the L and B
                    // rows counts down from SelfStepCount - 1 for the first step to 0 for the
                    // last. With three steps, L gets 2, L2 gets 1 and L3 gets 0; with one step, L
                    // gets 0.
                    switch (SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            break;
                        // Two steps: 7 rows here, plus the insert angle gives 8 in the editor.
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            break;
                        // Three steps: 10 rows here, 11 with the insert angle.
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            break;
                    }
                    break;
                // Same rows as OneStakeRect, plus one XOffset row and no YOffset row.
                case SupportStakeConsts.TwoStakeRect:
                    switch (SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Handled only for one step: TMargin replaces L and B, and a single Offset row
                // gives the spacing. For step counts 2 or 3 nothing is added here.
                // drpSupportTypes_SelectedIndexChanged keeps this case at one step by resetting
                // and disabling drpStepCounts when the stake count is 3.
                case SupportStakeConsts.ThreeStakeTriangle:
                    if (this.SelfStepCount == 1)
                    {
                        items.Add(new MEListNumberItem(Labels.TMargin, tmargin, 0));
                        items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                        items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                        items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                        items.Add(new MEListNumberItem(Labels.Offset, offsetList, 0));
                    }
                    break;
                // From four stakes on, the rectangular cases add both XOffset and YOffset after
                // Depth and R. FiveStakeRect, SixStakeRect, EightStakeRect, NineStakeRect,
                // TenStakeRect, ElevenStakeRect and TwelveStakeRect repeat this case's rows
                // exactly, so a change to one of them usually has to be made in all of them.
                case SupportStakeConsts.FourStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        // Three steps: 13 rows here and 14 with the insert angle, the largest row
                        // set this method builds.
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as FourStakeRect for each step count.
                case SupportStakeConsts.FiveStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as FourStakeRect for each step count.
                case SupportStakeConsts.SixStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // The hexagon types keep only the first L and B, and instead of the L2/B2/H2 and
                // L3/B3/H3 rows they add one indent row for each extra step.
                case SupportStakeConsts.SevenStakePoly:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        // Two steps: L and B take 1 as their third argument, as in the rectangular
                        // cases, but only Indent2 is added, giving 8 rows plus the insert angle.
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Indent2, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        // Three steps add both Indent2 and Indent3 from the indent list, for 9
                        // rows before the insert angle.
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Indent2, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Indent3, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as FourStakeRect for each step count.
                case SupportStakeConsts.EightStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as FourStakeRect for each step count.
                case SupportStakeConsts.NineStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // The rectangular ten-stake type has the same rows as FourStakeRect. It differs
                // from TenStakePoly both in its rows and in the family suffix that
                // FamilyFileService chooses.
                case SupportStakeConsts.TenStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as SevenStakePoly, step for step.
                case SupportStakeConsts.TenStakePoly:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Indent2, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Indent2, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Indent3, indent, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Same rows as FourStakeRect for each step count.
                case SupportStakeConsts.ElevenStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
                // Last case. Text that matches none of the cases leaves the list empty, so only
                // the insert-angle row follows.
                case SupportStakeConsts.TwelveStakeRect:
                    switch (this.SelfStepCount)
                    {
                        case 1:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 2:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                        case 3:
                            items.Add(new MEListNumberItem(Labels.L, maiList, 2));
                            items.Add(new MEListNumberItem(Labels.B, thkList, 2));
                            items.Add(new MEListNumberItem(Labels.H1, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L2, maiList, 1));
                            items.Add(new MEListNumberItem(Labels.B2, thkList, 1));
                            items.Add(new MEListNumberItem(Labels.H2, margin, 0));
                            items.Add(new MEListNumberItem(Labels.L3, maiList, 0));
                            items.Add(new MEListNumberItem(Labels.B3, thkList, 0));
                            items.Add(new MEListNumberItem(Labels.H3, margin, 0));
                            items.Add(new MEListNumberItem(Labels.Depth, deepList, 0));
                            items.Add(new MEListNumberItem(Labels.R, radiusList, 0));
                            items.Add(new MEListNumberItem(Labels.XOffset, offsetList, 0));
                            items.Add(new MEListNumberItem(Labels.YOffset, offsetList, 0));
                            break;
                    }
                    break;
            }
            //承台图片
            this.picPlanView.Image = ResPics.承台_四桩;
            //插入角度
            items.Add(new MEListNumberItem(Labels.InsertAngle, insert, 0));

            //填充编辑多参数控件
            editorPlan.LoadEditorItems(items.ToArray());
        }
        #endregion

        #region IFoundationSetup 成员
        /// <summary>
        /// 插入族文件服务
        /// </summary>
        public IFamilyFileService FamilyFileService
        {
            // Creates a new SupportFamilyFileService on each read from the current stake and step
            // counts. Example: 10桩矩形 with two steps gives SupportFamilyFileService(10, 2, "-矩形"),
            // while 10桩六边形 with two steps gives SupportFamilyFileService(10, 2).
            get
            {
                // The as cast yields null when the item is not a KeyValueEntity; in that case the
                // constructor without a suffix is used.
                KeyValueEntity entity = drpSupportTypes.SelectedItem as KeyValueEntity;
                // The text comparison is needed because SelfStakeCount returns 10 for both
                // ten-stake types and both carry the key 10.
                if (entity != null && entity.Value == SupportStakeConsts.TenStakeRect)
                {
                    return new SupportFamilyFileService(this.SelfStakeCount, this.SelfStepCount, "-矩形");
                }
                else
                {
                    return new SupportFamilyFileService(this.SelfStakeCount, this.SelfStepCount);
                }
            }
        }


        /// <summary>
        /// 创建类型(控件必须)
        /// </summary>
        public CreateStyles CreateType
        {
            // Radio buttons are tested in the order point, grid, range, and the first checked one
            // wins. The designer starts with chkUsePickPoint checked, and PickPoint is also the
            // result when none is checked.
            get
            {
                if (chkUsePickPoint.Checked)
                {
                    return CreateStyles.PickPoint;
                }
                if (chkUseGrid.Checked)
                {
                    return CreateStyles.PickGrids;
                }

                if (chkUseRange.Checked)
                {
                    return CreateStyles.PickRange;
                }

                return CreateStyles.PickPoint;
            }
        }


        /// <summary>
        /// 用于识别桩所属的对话框
        /// </summary>
        public Form OwnerForm
        {
            // The form itself, so code that holds only the IFoundationSetup can still reach the
            // dialog.
            get { return this; }
        }


        /// <summary>
        /// 传递对话框之间数据
        /// </summary>
        public object TransferData { get; set; }


        /// <summary>
        /// 获取角度
        /// </summary>
        public double? InsertAngle
        {
            // Reads the insert-angle row on each access, looking it up by Labels.InsertAngle.
            // ApplyEditorControls appends that row in every case, so the row exists once that
            // method has run.
            get
            {
                MultiEditorItem item = null;
                item = editorPlan.GetEditorItem(Labels.InsertAngle);
                object value = item.Value;

                // An unset value gives 0 rather than null, so callers get a number whenever the
                // row exists.
                if (value == null)
                {
                    return 0;
                }
                return Convert.ToDouble(value);
            }
        }


        /// <summary>
        /// 获取参考标高
        /// </summary>
        public Autodesk.Revit.DB.Level RefLevel
        {
            // Level of the selected drpTopLevels item, read from its Tag. The result is null when
            // nothing is selected, when the item is not a KeyValueEntity, or when its Tag is not a
            // Level.
            get
            {
                KeyValueEntity entity = drpTopLevels.SelectedItem as KeyValueEntity;
                if (entity != null)
                {
                    return entity.Tag as Autodesk.Revit.DB.Level;
                }
                return null;
            }
        }


        /// <summary>
        /// 是否检查跟梁的关系
        /// </summary>
        public bool CheckRelation
        {
            // Constant true; this form has no control that changes it.
            get { return true; }
        }


        /// <summary>
        /// 插入基点的偏移量
        /// </summary>
        public double? OffsetBase
        {
            // Nullable value of txtBaseOffset, which the designer starts at 0 with Isreadonly set.
            // An empty value also becomes 0, so this form never returns null here.
            get
            {
                if (txtBaseOffset.Value.HasValue)
                {
                    return txtBaseOffset.Value.Value;
                }
                return 0;
            }
        }


        /// <summary>
        /// 获取基础类型(桩， 承台)
        /// </summary>
        public FoundationTypes FoundationType
        {
            // Fixed value that does not depend on the selected type or step count.
            get
            {
                return FoundationTypes.SloWEdge;
            }
        }


        /// <summary>
        /// 获取参数名称和值
        /// </summary>
        public NamedParamSet Parameters
        {
            // Builds a new NamedParamSet on each read from editorPlan's double values, so the
            // result follows the rows of the latest ApplyEditorControls call and any edits made
            // since.
            get
            {
                NamedParamSet rslt = new NamedParamSet();
                rslt.AddRange(editorPlan.GetDoubleParams());

                return rslt;
            }
        }


        /// <summary>
        /// 扩展参数
        /// </summary>
        public NamedParamSet ParametersExtend
        {
            // This form has no extra parameter set; callers get null, not an empty set.
            get { return null; }
        }


        /// <summary>
        /// 扩展参数1
        /// </summary>
        public NamedParamSet ParametersExtend1
        {
            // Also null, like ParametersExtend.
            get { return null; }
        }

        #endregion



        /// <summary>
        /// The row sets differ by step count, so every step-count change rebuilds the editor rows
        /// for the current type.
        /// </summary>
        private void drpStepCounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            //应用选定的编辑控件
            ApplyEditorControls();
        }

        /// <summary>
        /// Runs on each type change. It first brings drpStepCounts in line with the type and then
        /// rebuilds the editor rows, so ApplyEditorControls sees the adjusted step count.
        /// </summary>
        private void drpSupportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            //三桩承台 只有1个台阶
            if(SelfStakeCount==3)
            {
                // Index 0 holds the item 1, the only step count that the ThreeStakeTriangle case
                // in ApplyEditorControls handles. If this assignment changes the index, the
                // step-count handler may rebuild the rows before the call below rebuilds them
                // again.
                drpStepCounts.SelectedIndex = 0;
                // Disabled so a three-stake support cannot be moved to 2 or 3 steps, which would
                // leave only the insert-angle row.
                drpStepCounts.Enabled = false;
            }
            else
            {
                // Re-enabled for every other type, keeping whichever step count was already
                // selected.
                drpStepCounts.Enabled = true;
            }

            //应用选定的编辑控件
            ApplyEditorControls();
        }

    }
}
