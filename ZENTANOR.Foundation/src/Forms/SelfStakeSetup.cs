/*
 * A Windows Forms dialog collects the settings for placing stand-alone foundations in a Revit
 * document. It gathers one of eighteen section types, a reference level, an offset, a placement
 * mode and a set of section dimensions. InitializeData fills the type and level dropdowns. Each
 * later change of type runs ApplyEditControls, which rebuilds the dimension editor and swaps the
 * preview picture. The protected getters turn the selected type string into a shape, a cup-mouth
 * kind and a step count, and the public properties pass these, plus the editor's numbers, to the
 * rest of the program through the foundation interfaces. Nearly every getter reads the current
 * selection of drpSupportTypes, so a type must be selected before they are read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.Foundation.Service;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.Foundation.Forms
{
    /// <summary>
    /// Implements IFoundationSetup and IFoundationConfig with read-only properties computed from
    /// the current control state rather than from stored fields. TransferData is the only property
    /// that holds a value of its own.
    /// </summary>
    public class SelfStakeSetup : FoundationSetup, IFoundationSetup, IFoundationConfig
    {
        /// <summary>
        /// The eighteen type strings, grouped by the TJ and ZX prefixes, the 1J, 2J and 3J markers
        /// and the PX, JXBK and YXBK suffixes. Each value is both an entry loaded into
        /// drpSupportTypes and a case label in every switch below. A string missing from a switch
        /// falls to that switch's default, or adds no rows in ApplyEditControls.
        /// </summary>
        class SelfStakeConsts
        {
            /// <summary>
            /// All code refers to these names, and the switches match by exact string equality, so
            /// changing a value's text changes it consistently everywhere.
            /// </summary>
            public const string TJ_1J_PX = "台阶形1阶平形";
            public const string TJ_2J_PX = "台阶形2阶平形";
            public const string TJ_3J_PX = "台阶形3阶平形";

            public const string TJ_1J_JXBK = "台阶形1阶矩形杯口";
            public const string TJ_2J_JXBK = "台阶形2阶矩形杯口";
            public const string TJ_3J_JXBK = "台阶形3阶矩形杯口";

            public const string TJ_1J_YXBK = "台阶形1阶圆形杯口";
            public const string TJ_2J_YXBK = "台阶形2阶圆形杯口";
            public const string TJ_3J_YXBK = "台阶形3阶圆形杯口";

            public const string ZX_1J_PX = "锥形1阶平形";
            public const string ZX_2J_PX = "锥形2阶平形";
            public const string ZX_3J_PX = "锥形3阶平形";

            public const string ZX_1J_JXBK = "锥形1阶矩形杯口";
            public const string ZX_2J_JXBK = "锥形2阶矩形杯口";
            public const string ZX_3J_JXBK = "锥形3阶矩形杯口";

            public const string ZX_1J_YXBK = "锥形1阶圆形杯口";
            public const string ZX_2J_YXBK = "锥形2阶圆形杯口";
            public const string ZX_3J_YXBK = "锥形3阶圆形杯口";
        }

        /// <summary>
        /// Row names for the dimension editor. Labels.InsertAngle is also the key the InsertAngle
        /// property uses to find its row again through GetEditorItem, so the text used when that
        /// row is added and the text used when it is looked up must stay the same.
        /// </summary>
        class Labels
        {
            public const string L = "长度";
            public const string B = "宽度";
            public const string L2 = "二承台长度";
            public const string B2 = "二承台宽度";
            public const string L3 = "三承台长度";
            public const string B3 = "三承台宽度";
            public const string L_ZXD = "锥形底部长度";
            public const string B_ZXD = "锥形底部宽度";
            public const string L_ZXT = "锥形顶部长度";
            public const string B_ZXT = "锥形顶部宽度";
            public const string H1 = "H1";
            public const string H2 = "H2";
            public const string H3 = "H3";
            public const string BK_L = "杯口长度";
            public const string BK_B = "杯口宽度";
            public const string BK_H = "杯口深度";
            public const string BK_R = "杯口半径";
            public const string InsertAngle = "插入角度";
        }

        #region 控件
        /// <summary>
        /// Disposed in Dispose when not null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Preview image. The designer gives it no image, so it stays empty until ApplyEditControls
        /// assigns one for a selected type.
        /// </summary>
        private System.Windows.Forms.PictureBox picPlanView;
        private System.Windows.Forms.Label label1;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpSupportTypes;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend dataGridViewComboBoxColumnExtend1;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Read by OffsetBase. The designer starts it at 0 and sets Isreadonly to true.
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtBaseOffset;
        private System.Windows.Forms.Label label4;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpTopLevels;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Holds the dimension rows built by ApplyEditControls; Parameters and InsertAngle both
        /// read from it.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.MultiEditor editorPlan;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The three placement modes share one group box, and chkUsePickPoint is checked initially;
        /// CreateType turns them into a CreateStyles value.
        /// </summary>
        private System.Windows.Forms.RadioButton chkUseRange;
        private System.Windows.Forms.RadioButton chkUseGrid;
        private System.Windows.Forms.RadioButton chkUsePickPoint;
        #endregion

        #region 构造
        public SelfStakeSetup()
            : base()
        {
            // InitializeComponent runs first so every control exists before the base class's
            // AutoConfigForm works on the form.
            InitializeComponent();
            base.AutoConfigForm();
        }
        #endregion

        #region 数据初始化
        /// <summary>
        /// Calls the base first, then fills both dropdowns, then runs LoadFormData and
        /// ExecuteCommand, so those two calls see populated lists.
        /// </summary>
        protected override void InitializeData()
        {
            base.InitializeData();
            // Array order: for TJ and then ZX, the three step counts of PX, then of JXBK, then of
            // YXBK.
            string[] types = {
           SelfStakeConsts.TJ_1J_PX,
           SelfStakeConsts.TJ_2J_PX,
           SelfStakeConsts.TJ_3J_PX,

           SelfStakeConsts.TJ_1J_JXBK,
           SelfStakeConsts.TJ_2J_JXBK,
           SelfStakeConsts.TJ_3J_JXBK,

           SelfStakeConsts.TJ_1J_YXBK,
           SelfStakeConsts.TJ_2J_YXBK,
           SelfStakeConsts.TJ_3J_YXBK,

           SelfStakeConsts.ZX_1J_PX,
           SelfStakeConsts.ZX_2J_PX,
           SelfStakeConsts.ZX_3J_PX,

           SelfStakeConsts.ZX_1J_JXBK,
           SelfStakeConsts.ZX_2J_JXBK,
           SelfStakeConsts.ZX_3J_JXBK,

           SelfStakeConsts.ZX_1J_YXBK,
           SelfStakeConsts.ZX_2J_YXBK,
           SelfStakeConsts.ZX_3J_YXBK,
       };
            // The same array is passed for both arguments. The getters below cast SelectedItem to
            // KeyValueEntity and switch on its Key, while ApplyEditControls switches on
            // SelectedItem.ToString(). Both compare against these constants.
            this.drpSupportTypes.LoadItemsT(types, types);

            // The levels come from the document held by the base class's wrapper; RefLevel later
            // reads the chosen entry's Tag back as a Level.
            this.drpTopLevels.LoadItemsT<Level>(wrapper.Doc);

            LoadFormData();

            ExecuteCommand();
        }

        /// <summary>
        /// Rebuilds the dimension editor for the selected type. The first switch picks the rows and
        /// the second switch picks the preview image. An insertion-angle row is then appended, and
        /// the whole array is loaded into editorPlan. A type string not listed in the first switch
        /// gets only the angle row.
        /// </summary>
        private void ApplyEditControls()
        {
            List<MultiEditorItem> editorItems = new List<MultiEditorItem>();

            // Needs a selected item; ToString on a null SelectedItem throws before any row is
            // built.
            string CurrentTypeStr = drpSupportTypes.SelectedItem.ToString();

            #region 各种选项卡
            
            //长度
            double[] length = { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            //宽度
            double[] width = { 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
            //厚度
            double[] heightH1 = { 100, 200, 300, 400 };
            //杯口长度、宽度
            double[] hkLen = { 50, 100, 200, 300, 400, 500, 600, 800 };
            double[] hkWid = { 50, 100, 200, 300, 400, 500, 600, 800 };
            // hkR offers the same eight values as the cup length and width lists, but it backs the
            // radius row of the YXBK types.
            double[] hkR = { 50, 100, 200, 300, 400, 500, 600, 800 };
            //杯口深度
            double[] hkDeep = { 50, 100, 200, 300, 400, 500 };
            // Choices for the angle row, which every type gets after both switches.
            double[] angles = { 0, 30, 60, 90, 120, 160 };
            #endregion
            // Each case adds rows in display order. All L and B rows share the length and width
            // lists, and H1, H2 and H3 all use heightH1. The third argument varies. In a stepped
            // type the first L and B pair gets the highest number and each later pair gets one
            // less, down to 0, while height and cup rows use 0. For example, TJ_3J_PX gives 2 for
            // L and B, 1 for L2 and B2, and 0 for L3 and B3.
            switch (CurrentTypeStr)
            {
                #region 1阶平形
                case SelfStakeConsts.TJ_1J_PX:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 0));
                    // One-step TJ types need only L, B and H1, all with 0.
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    break;
                #endregion
                #region 2阶平形
                case SelfStakeConsts.TJ_2J_PX:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    break;
                #endregion
                #region 3阶平形
                case SelfStakeConsts.TJ_3J_PX:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L3, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B3, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    break;
                #endregion
                #region 1阶矩形杯口
                case SelfStakeConsts.TJ_1J_JXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    // Cup types add their cup rows after the body rows: length, width and depth
                    // for JXBK, and radius and depth for YXBK.
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 2阶矩形杯口
                case SelfStakeConsts.TJ_2J_JXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 3阶矩形杯口
                case SelfStakeConsts.TJ_3J_JXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L3, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B3, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 1阶圆形杯口
                case SelfStakeConsts.TJ_1J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 2阶圆形杯口
                case SelfStakeConsts.TJ_2J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 3阶圆形杯口
                case SelfStakeConsts.TJ_3J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L3, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B3, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 1阶平形(锥形)
                // ZX_1J_PX adds the top rows L_ZXT and B_ZXT beside L and B, and gives all of them
                // 0.
                case SelfStakeConsts.ZX_1J_PX:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    break;
                #endregion
                #region 2阶平形(锥形)
                case SelfStakeConsts.ZX_2J_PX:
                    // ZX_2J_PX has no L2 and B2 rows. Its second level is described by the L_ZXD
                    // and B_ZXD bottom rows and the L_ZXT and B_ZXT top rows, with H2 last, and L
                    // and B get 2.
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    break;
                #endregion
                #region 3阶平形(锥形)
                case SelfStakeConsts.ZX_3J_PX:
                    // ZX_3J_PX combines the stepped rows L2, B2 and H2 with the ZX bottom and top
                    // rows, so L and B reach 3, one more than in any TJ type.
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 3));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 3));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    break;
                #endregion
                #region 1阶矩形杯口(锥形)
                case SelfStakeConsts.ZX_1J_JXBK:
                    // ZX_1J_JXBK and ZX_1J_YXBK give L and B a 1 where ZX_1J_PX gives 0. For two
                    // and three steps, the PX and cup variants use the same numbers.
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 2阶矩形杯口(锥形)
                case SelfStakeConsts.ZX_2J_JXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 3阶矩形杯口(锥形)
                case SelfStakeConsts.ZX_3J_JXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 3));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 3));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_L, hkLen, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_B, hkWid, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 1阶圆形杯口(锥形)
                case SelfStakeConsts.ZX_1J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 2阶圆形杯口(锥形)
                case SelfStakeConsts.ZX_2J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
                #region 3阶圆形杯口(锥形)
                case SelfStakeConsts.ZX_3J_YXBK:
                    editorItems.Add(new MEListNumberItem(Labels.L, length, 3));
                    editorItems.Add(new MEListNumberItem(Labels.B, width, 3));
                    editorItems.Add(new MEListNumberItem(Labels.H1, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L2, length, 2));
                    editorItems.Add(new MEListNumberItem(Labels.B2, width, 2));
                    editorItems.Add(new MEListNumberItem(Labels.H2, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXD, length, 1));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXD, width, 1));
                    editorItems.Add(new MEListNumberItem(Labels.L_ZXT, length, 0));
                    editorItems.Add(new MEListNumberItem(Labels.B_ZXT, width, 0));
                    editorItems.Add(new MEListNumberItem(Labels.H3, heightH1, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_R, hkR, 0));
                    editorItems.Add(new MEListNumberItem(Labels.BK_H, hkDeep, 0));
                    break;
                #endregion
            }
            // Chooses the picture by prefix and top form only, so the step count never changes it.
            // JXBK and YXBK types with the same prefix share one image. An unlisted type leaves
            // the previous image in place.
            switch (CurrentTypeStr)
            {
                #region 台阶形平形
                case SelfStakeConsts.TJ_1J_PX:
                case SelfStakeConsts.TJ_2J_PX:
                case SelfStakeConsts.TJ_3J_PX:
                    {
                        picPlanView.Image = ResPics.柱下独基_台阶形砼独基;
                    }
                    break;

                #endregion
                #region 台阶形矩形杯口
                case SelfStakeConsts.TJ_1J_JXBK:
                case SelfStakeConsts.TJ_2J_JXBK:
                case SelfStakeConsts.TJ_3J_JXBK:
                    {
                        picPlanView.Image = ResPics.柱下独基_台阶形杯口砼独基;
                    }
                    break;

                #endregion
                #region 台阶形圆形杯口
                case SelfStakeConsts.TJ_1J_YXBK:
                case SelfStakeConsts.TJ_2J_YXBK:
                case SelfStakeConsts.TJ_3J_YXBK:
                    {
                        picPlanView.Image = ResPics.柱下独基_台阶形杯口砼独基;

                    }
                    break;

                #endregion
                #region 锥形平形
                case SelfStakeConsts.ZX_1J_PX:
                case SelfStakeConsts.ZX_2J_PX:
                case SelfStakeConsts.ZX_3J_PX:
                    {
                        picPlanView.Image = ResPics.柱下独基_锥形砼独基;

                    }
                    break;

                #endregion
                #region 锥形矩形杯口
                case SelfStakeConsts.ZX_1J_JXBK:
                case SelfStakeConsts.ZX_2J_JXBK:
                case SelfStakeConsts.ZX_3J_JXBK:
                    {
                        picPlanView.Image = ResPics.柱下独基_锥形杯口砼独基;
                    }
                    break;

                #endregion
                #region 锥形圆形杯口
                case SelfStakeConsts.ZX_1J_YXBK:
                case SelfStakeConsts.ZX_2J_YXBK:
                case SelfStakeConsts.ZX_3J_YXBK:
                    {
                        picPlanView.Image = ResPics.柱下独基_锥形杯口砼独基;

                    }
                    break;

                #endregion
            }

            //插入角度
            editorItems.Add(new MEListNumberItem(Labels.InsertAngle, angles, 0));
            // Runs on every type change and builds new items each time, without copying earlier
            // values across. InsertAngle and Parameters read whichever rows were loaded last.
            editorPlan.LoadEditorItems(editorItems.ToArray());

        }

        #endregion

        #region 界面Command响应
        /// <summary>
        /// Fires on selection changes because the designer enables AllowFireSelectedIndexChanged on
        /// drpSupportTypes. It is the only caller of ApplyEditControls in this class.
        /// </summary>
        private void drpSupportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyEditControls();
        }

        #endregion

        #region Override
        /// <summary>
        /// Disposes components when disposing, then lets the base form dispose the rest.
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

        #region protected窗体属性
        /// <summary>
        /// Every TJ key returns Round. ZX keys, like any other key, reach the default and return
        /// Cone. FamilyFileService passes the result on.
        /// </summary>
        protected SelfShapeTypes SelfShapeType
        {
            get
            {
                #region SelfShapeType
                // The as-cast gives null if the item is not a KeyValueEntity, and en.Key would
                // then throw, so a selected KeyValueEntity is required. The same holds for the
                // next two getters.
                KeyValueEntity en = this.drpSupportTypes.SelectedItem as KeyValueEntity;
                switch (en.Key)
                {
                    case SelfStakeConsts.TJ_1J_PX:
                    case SelfStakeConsts.TJ_2J_PX:
                    case SelfStakeConsts.TJ_3J_PX:
                    case SelfStakeConsts.TJ_1J_JXBK:
                    case SelfStakeConsts.TJ_2J_JXBK:
                    case SelfStakeConsts.TJ_3J_JXBK:
                    case SelfStakeConsts.TJ_1J_YXBK:
                    case SelfStakeConsts.TJ_2J_YXBK:
                    case SelfStakeConsts.TJ_3J_YXBK:
                        return SelfShapeTypes.Round;
                    default: return SelfShapeTypes.Cone;
                }
                #endregion
            }
        }

        /// <summary>
        /// PX keys return Plane and JXBK keys return Rect. YXBK keys share the default branch, so
        /// any unknown key also reads as Cir.
        /// </summary>
        protected SelfCupMouthTypes SelfCupMouthType
        {
            get
            {
                #region SelfCupMouthType
                KeyValueEntity en = this.drpSupportTypes.SelectedItem as KeyValueEntity;
                switch (en.Key)
                {
                    case SelfStakeConsts.TJ_1J_PX:
                    case SelfStakeConsts.TJ_2J_PX:
                    case SelfStakeConsts.TJ_3J_PX:
                    case SelfStakeConsts.ZX_1J_PX:
                    case SelfStakeConsts.ZX_2J_PX:
                    case SelfStakeConsts.ZX_3J_PX:
                        return SelfCupMouthTypes.Plane;
                    case SelfStakeConsts.TJ_1J_JXBK:
                    case SelfStakeConsts.TJ_2J_JXBK:
                    case SelfStakeConsts.TJ_3J_JXBK:
                    case SelfStakeConsts.ZX_1J_JXBK:
                    case SelfStakeConsts.ZX_2J_JXBK:
                    case SelfStakeConsts.ZX_3J_JXBK:
                        return SelfCupMouthTypes.Rect;
                    case SelfStakeConsts.TJ_1J_YXBK:
                    case SelfStakeConsts.TJ_2J_YXBK:
                    case SelfStakeConsts.TJ_3J_YXBK:
                    case SelfStakeConsts.ZX_1J_YXBK:
                    case SelfStakeConsts.ZX_2J_YXBK:
                    case SelfStakeConsts.ZX_3J_YXBK:
                    default: return SelfCupMouthTypes.Cir;
                }
                #endregion
            }
        }

        /// <summary>
        /// 1J keys return 1 and 2J keys return 2; 3J keys and any unknown key return 3. For
        /// example, ZX_2J_YXBK gives 2 here, Cir from SelfCupMouthType and Cone from SelfShapeType.
        /// </summary>
        protected Int32 SelfStepCount
        {
            get
            {
                #region SelfStepCount
                KeyValueEntity en = this.drpSupportTypes.SelectedItem as KeyValueEntity;
                switch (en.Key)
                {
                    case SelfStakeConsts.TJ_1J_PX:
                    case SelfStakeConsts.ZX_1J_PX:
                    case SelfStakeConsts.TJ_1J_JXBK:
                    case SelfStakeConsts.ZX_1J_JXBK:
                    case SelfStakeConsts.TJ_1J_YXBK:
                    case SelfStakeConsts.ZX_1J_YXBK:
                        return 1;

                    case SelfStakeConsts.ZX_2J_PX:
                    case SelfStakeConsts.TJ_2J_PX:
                    case SelfStakeConsts.ZX_2J_JXBK:
                    case SelfStakeConsts.TJ_2J_JXBK:
                    case SelfStakeConsts.ZX_2J_YXBK:
                    case SelfStakeConsts.TJ_2J_YXBK:
                        return 2;

                    case SelfStakeConsts.TJ_3J_PX:
                    case SelfStakeConsts.ZX_3J_PX:
                    case SelfStakeConsts.TJ_3J_JXBK:
                    case SelfStakeConsts.ZX_3J_JXBK:
                    case SelfStakeConsts.TJ_3J_YXBK:
                    case SelfStakeConsts.ZX_3J_YXBK:
                    default: return 3;
                }
                #endregion
            }
        }
        #endregion

        #region 基本公共属性
        public IFamilyFileService FamilyFileService
        {
            get
            {
                #region FamilyFileService
                var type = drpSupportTypes.SelectedItem;
                // A new SelfStakeFamilyFileService is built on every read from the three derived
                // values, so it follows the current selection rather than keeping an earlier one.
                return new SelfStakeFamilyFileService(SelfShapeType, SelfCupMouthType, SelfStepCount);
                #endregion
            }
        }

        /// <summary>
        /// Checks the radio buttons in a fixed order: pick point, then grid, then range. If none is
        /// checked it falls back to PickPoints, which is also the designer's initial choice.
        /// </summary>
        public CreateStyles CreateType
        {
            get
            {
                #region CreateType
                if (this.chkUsePickPoint.Checked)
                {
                    return CreateStyles.PickPoints;
                }
                else if (this.chkUseGrid.Checked)
                {
                    return CreateStyles.Grids;
                }
                if (this.chkUseRange.Checked)
                {
                    return CreateStyles.Range;
                }
                return CreateStyles.PickPoints;
                #endregion
            }
        }

        /// <summary>
        /// Both interfaces receive the dialog itself as the owning form.
        /// </summary>
        public System.Windows.Forms.Form OwnerForm
        {
            get { return this; }
        }

        /// <summary>
        /// Constant true for this foundation type.
        /// </summary>
        public bool CheckRelation
        {
            get { return true; }
        }

        /// <summary>
        /// The only stored property; this class never reads or writes it.
        /// </summary>
        public Object TransferData
        {
            get;
            set;
        }

        public double? InsertAngle
        {
            get
            {
                #region InsertAngle
                MultiEditorItem editor = null;
                editor = this.editorPlan.GetEditorItem(Labels.InsertAngle);

                object value = editor.Value;
                if (value == null)
                {
                    return 0;
                }
                return Convert.ToDouble(value);
                #endregion
            }
        }

        /// <summary>
        /// Returns the Level stored in the selected entry's Tag. It returns null when nothing is
        /// selected or the item is not a KeyValueEntity, so callers must handle null.
        /// </summary>
        public Level RefLevel
        {
            get
            {
                #region RefLevel
                var level = this.drpTopLevels.SelectedItem as KeyValueEntity;
                if (level != null)
                {
                    return level.Tag as Level;
                }
                return null;
                #endregion
            }
        }

        /// <summary>
        /// Returns the text box value, or 0 when that value is null, so the result is never null
        /// even though the type is nullable.
        /// </summary>
        public Double? OffsetBase
        {
            get
            {
                #region OffsetBase
                var offset = txtBaseOffset.Value;
                if (offset != null)
                {
                    var val = txtBaseOffset.Value;
                    return val.Value;
                }
                return 0;
                #endregion
            }
        }

        /// <summary>
        /// Tells callers which foundation kind these settings describe.
        /// </summary>
        public FoundationTypes FoundationType
        {
            get { return FoundationTypes.SelfStake; }
        }

        /// <summary>
        /// Each read builds a new NamedParamSet from the editor's numeric values, so callers get
        /// the rows of the type loaded last.
        /// </summary>
        public NamedParamSet Parameters
        {
            get
            {
                #region Parameters
                var nds = new NamedParamSet();
                nds.AddRange(this.editorPlan.GetDoubleParams());
                return nds;
                #endregion
            }
        }

        /// <summary>
        /// Neither extended set is filled for this type; both return null, so callers must check
        /// for null.
        /// </summary>
        public NamedParamSet ParametersExtend
        {
            get { return null; }
        }

        public NamedParamSet ParametersExtend1
        {
            get { return null; }
        }
        #endregion

        #region 窗体布局
        /// <summary>
        /// Layout: the preview picture sits at the top left, the type, level and offset box below
        /// it, the dimension editor on the right, and the placement-mode box under the editor. Only
        /// drpSupportTypes gets an event handler here; the properties read the level dropdown, the
        /// offset box and the radio buttons when asked.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPlanView = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.drpSupportTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.editorPlan = new ZENTANOR.DotNetDll.WinForms.MultiEditor();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumnExtend1 = new ZENTANOR.DotNetDll.DataGridViewComboBoxColumnExtend();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBaseOffset = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.drpTopLevels = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkUseRange = new System.Windows.Forms.RadioButton();
            this.chkUseGrid = new System.Windows.Forms.RadioButton();
            this.chkUsePickPoint = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPlanView
            // 
            this.picPlanView.BackColor = System.Drawing.Color.Black;
            this.picPlanView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPlanView.Location = new System.Drawing.Point(7, 8);
            this.picPlanView.Name = "picPlanView";
            this.picPlanView.Size = new System.Drawing.Size(212, 180);
            this.picPlanView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlanView.TabIndex = 0;
            this.picPlanView.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "基础类别";
            // 
            // drpSupportTypes
            // 
            this.drpSupportTypes.AllowCacheHistoryData = false;
            this.drpSupportTypes.AllowFireSelectedIndexChanged = true;
            this.drpSupportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSupportTypes.FormattingEnabled = true;
            this.drpSupportTypes.HistoryDataCacheName = null;
            this.drpSupportTypes.Location = new System.Drawing.Point(62, 14);
            this.drpSupportTypes.MaxValue = null;
            this.drpSupportTypes.MinValue = null;
            this.drpSupportTypes.Name = "drpSupportTypes";
            this.drpSupportTypes.NumberOnly = false;
            this.drpSupportTypes.Size = new System.Drawing.Size(143, 20);
            this.drpSupportTypes.TabIndex = 3;
            this.drpSupportTypes.Value = null;
            this.drpSupportTypes.SelectedIndexChanged += new System.EventHandler(this.drpSupportTypes_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.editorPlan);
            this.groupBox2.Location = new System.Drawing.Point(223, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(221, 255);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "截面参数";
            // 
            // editorPlan
            // 
            this.editorPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPlan.Location = new System.Drawing.Point(3, 17);
            this.editorPlan.Name = "editorPlan";
            this.editorPlan.Size = new System.Drawing.Size(215, 235);
            this.editorPlan.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewComboBoxColumnExtend1
            // 
            this.dataGridViewComboBoxColumnExtend1.AutoComplete = false;
            this.dataGridViewComboBoxColumnExtend1.DataSource = null;
            this.dataGridViewComboBoxColumnExtend1.DisplayMember = null;
            this.dataGridViewComboBoxColumnExtend1.HeaderText = "参数值";
            this.dataGridViewComboBoxColumnExtend1.Name = "dataGridViewComboBoxColumnExtend1";
            this.dataGridViewComboBoxColumnExtend1.Numeric = null;
            this.dataGridViewComboBoxColumnExtend1.ValueMember = null;
            this.dataGridViewComboBoxColumnExtend1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "参数名";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "参数值";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "顶部标高";
            // 
            // txtBaseOffset
            // 
            this.txtBaseOffset.BackColor = System.Drawing.SystemColors.HighlightText;
            this.txtBaseOffset.EnableContextMenu = true;
            this.txtBaseOffset.EnablePaste = true;
            this.txtBaseOffset.isintegral = false;
            this.txtBaseOffset.IsNegativeNumber = false;
            this.txtBaseOffset.Isreadonly = true;
            this.txtBaseOffset.Location = new System.Drawing.Point(62, 68);
            this.txtBaseOffset.MaxValue = null;
            this.txtBaseOffset.MinValue = null;
            this.txtBaseOffset.Name = "txtBaseOffset";
            this.txtBaseOffset.PointNumber = -1;
            this.txtBaseOffset.Size = new System.Drawing.Size(143, 21);
            this.txtBaseOffset.TabIndex = 12;
            this.txtBaseOffset.Text = "0";
            this.txtBaseOffset.Value = 0D;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "标高偏移";
            // 
            // drpTopLevels
            // 
            this.drpTopLevels.AllowCacheHistoryData = false;
            this.drpTopLevels.AllowFireSelectedIndexChanged = true;
            this.drpTopLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpTopLevels.FormattingEnabled = true;
            this.drpTopLevels.HistoryDataCacheName = null;
            this.drpTopLevels.Location = new System.Drawing.Point(62, 42);
            this.drpTopLevels.MaxValue = null;
            this.drpTopLevels.MinValue = null;
            this.drpTopLevels.Name = "drpTopLevels";
            this.drpTopLevels.NumberOnly = false;
            this.drpTopLevels.Size = new System.Drawing.Size(143, 20);
            this.drpTopLevels.TabIndex = 17;
            this.drpTopLevels.Value = null;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.drpSupportTypes);
            this.groupBox4.Controls.Add(this.drpTopLevels);
            this.groupBox4.Controls.Add(this.txtBaseOffset);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(8, 194);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 114);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseRange);
            this.groupBox1.Controls.Add(this.chkUseGrid);
            this.groupBox1.Controls.Add(this.chkUsePickPoint);
            this.groupBox1.Location = new System.Drawing.Point(223, 264);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 44);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作方式";
            // 
            // chkUseRange
            // 
            this.chkUseRange.AutoSize = true;
            this.chkUseRange.Location = new System.Drawing.Point(160, 20);
            this.chkUseRange.Name = "chkUseRange";
            this.chkUseRange.Size = new System.Drawing.Size(47, 16);
            this.chkUseRange.TabIndex = 2;
            this.chkUseRange.Text = "区域";
            this.chkUseRange.UseVisualStyleBackColor = true;
            // 
            // chkUseGrid
            // 
            this.chkUseGrid.AutoSize = true;
            this.chkUseGrid.Location = new System.Drawing.Point(85, 20);
            this.chkUseGrid.Name = "chkUseGrid";
            this.chkUseGrid.Size = new System.Drawing.Size(47, 16);
            this.chkUseGrid.TabIndex = 1;
            this.chkUseGrid.Text = "轴线";
            this.chkUseGrid.UseVisualStyleBackColor = true;
            // 
            // chkUsePickPoint
            // 
            this.chkUsePickPoint.AutoSize = true;
            this.chkUsePickPoint.Checked = true;
            this.chkUsePickPoint.Location = new System.Drawing.Point(13, 20);
            this.chkUsePickPoint.Name = "chkUsePickPoint";
            this.chkUsePickPoint.Size = new System.Drawing.Size(47, 16);
            this.chkUsePickPoint.TabIndex = 0;
            this.chkUsePickPoint.TabStop = true;
            this.chkUsePickPoint.Text = "单点";
            this.chkUsePickPoint.UseVisualStyleBackColor = true;
            // 
            // SelfStakeSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 311);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picPlanView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelfStakeSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "柱下独基参数设定";
            ((System.ComponentModel.ISupportInitialize)(this.picPlanView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
