/*
 * Fills the sign-name form with default choices, some taken from the active view, and then runs
 * the create command through ExecuteCommand, passing the form itself to CreateGraphicsName.
 * InitializeData fills the lists before the command runs, so any values the command reads from the
 * form come from these defaults. Each time they are read, the two properties rebuild the current
 * settings from the controls, either as a typed entity or as a string dictionary. The two
 * underline boxes uncheck each other through their CheckedChanged handlers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.DotNetDll.WinForms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;


namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 图形名称设置模块窗体
    /// FUNCATION:图形名称设置
    /// </summary>
    public partial class GraphicsNameSetup : ModelessForm
    {
        /// <summary>
        /// Builds the designer controls first, because AutoConfigForm runs against the form and its
        /// controls.
        /// </summary>
        public GraphicsNameSetup()
        {
            InitializeComponent();
            AutoConfigForm();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        protected override void InitializeData()
        {
            // The base setup runs first, then the lists are filled, then the command lambda runs
            // with this form as its argument.
            base.InitializeData();
            LoadDatas();
            ExecuteCommand(() =>
             {
                 var b = new SignCreateParams(wrapper);
                 return b.CreateGraphicsName(this, null);
             });
        }

        /// <summary>
        /// 加载默认数据，默认取得当前文档
        /// </summary>
        private void LoadDatas()
        {
            //设置字高
            drpFontHeightTs.MaxValue = 100;
            // With the MaxValue lines, each font-height box gets bounds of 0.5 and 100, and the
            // 1.0 to 10.0 presets below all lie inside them.
            drpFontHeightTs.MinValue = 0.5;
            drpFontHeightMs.MaxValue = 100;
            drpFontHeightMs.MinValue = 0.5;
            drpFontHeightBs.MaxValue = 100;
            drpFontHeightBs.MinValue = 0.5;
            // The height/width box gets bounds of 0.1 and 3, which cover its 0.4 to 3.0 presets.
            drpHeightWidths.MaxValue = 3;
            drpHeightWidths.MinValue = 0.1;
            /*10*/
            var drpGraphicsNamesList = new[]
                                           {
                                               wrapper.ActiveView.ViewName, "一层平面", "二层平面", "三层平面", "四层平面",
                                               "东立面", "南立面", "西立面", "北立面", "1-1剖面"
                                           };
            /*10*/
            var drpMapLengthsList = new[]
                                        {
                                            "1:" +wrapper.ActiveView.Scale, "1:10", "1:20", "1:25", "1:30", "1:50", "1:100", "1:150", "1:200",
                                            "1:300"
                                        };
            /*11*/
            var drpHeightWidthList = new[]
                                         {
                                             "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.0", "1.2", "1.5", "2.0", "3.0"
                                         };
            /*13*/
            var zifuList = new[]
                               {
                                   "1.0", "1.5", "2.0", "2.5", "3.0", "3.5", "4.0", "5.0", "6.0", "7.0", "8.0", "9.0",
                                   "10.0"
                               };
            //设置图名选项
            this.drpGraphicsNames.Items.Clear();
            // The first entry is the active view's name, so selecting index 0 makes that name the
            // default.
            this.drpGraphicsNames.Items.AddRange(drpGraphicsNamesList);
            this.drpGraphicsNames.SelectedIndex = 0;

            //加载下划线选项
            if (this.chkDUnderLine.Checked)
            {
                this.chkSUnderLine.Checked = true;
                this.chkSUnderLine.Checked = false;
            }
            else
            {
                // Setting this box raises chkSUnderLine_CheckedChanged, which clears
                // chkDUnderLine, so afterwards only the single underline is on; with the designer
                // defaults this branch is the one taken.
                this.chkSUnderLine.Checked = true;
                this.chkDUnderLine.Checked = false;
            }

            this.drpMapLengths.Items.Clear();
            this.drpMapLengths.Items.AddRange(drpMapLengthsList);
            // The first entry is built from the view's scale, so a view with Scale 100 defaults to
            // "1:100", and that text then appears twice in the list.
            this.drpMapLengths.SelectedIndex = 0;

            this.drpHeightWidths.Items.Clear();
            this.drpHeightWidths.ValueMember = "Value";
            // Value and display text come from the same array, so the shown text equals the value
            // that SelectedValue matches.
            this.drpHeightWidths.DataSource = ValueTextPair<string, string>.CreateList(drpHeightWidthList, drpHeightWidthList);
            // Selects the pair whose Value is "0.7"; because ValueMember was set before
            // DataSource, this matching works on the string values.
            this.drpHeightWidths.SelectedValue = "0.7";

            this.drpFontHeightTs.Items.Clear();
            this.drpFontHeightMs.Items.Clear();
            this.drpFontHeightBs.Items.Clear();
            this.drpFontHeightTs.ValueMember = "Value";
            this.drpFontHeightTs.DataSource = ValueTextPair<string, string>.CreateList(zifuList, zifuList);
            this.drpFontHeightMs.ValueMember = "Value";
            this.drpFontHeightMs.DataSource = ValueTextPair<string, string>.CreateList(zifuList, zifuList);
            this.drpFontHeightBs.ValueMember = "Value";
            this.drpFontHeightBs.DataSource = ValueTextPair<string, string>.CreateList(zifuList, zifuList);
            // These defaults must be set after DataSource, since SelectedValue only matches items
            // that are already bound.
            this.drpFontHeightTs.SelectedValue = "6.0";
            this.drpFontHeightMs.SelectedValue = "4.0";
            this.drpFontHeightBs.SelectedValue = "4.0";

            //设置字体选项
            this.drpFontTypes.Items.Clear();
            // Font entries are matched by their Name, and the box uses DropDownList style, so only
            // listed fonts can be chosen.
            this.drpFontTypes.ValueMember = "Name";
            this.drpFontTypes.DataSource = PubMethod.GetFontFamilys();
            // Preselects the font whose Name equals the name returned by
            // RevitUtils.GetZENTANORFontName.
            this.drpFontTypes.SelectedValue = RevitUtils.GetZENTANORFontName();
        }

        /// <summary>
        /// 取得图名图名参数信息
        /// </summary>
        public GraphicsParamEntity GraphicsParamData
        {
            get
            {
                // Reads Text rather than SelectedValue, so a value typed into an editable box
                // counts; the four numeric fields pass through the GetValue string extension.
                var graphicsParamData = new GraphicsParamEntity
                {
                    GraphicsName = this.drpGraphicsNames.Text.Trim(),
                    MapLength = this.drpMapLengths.Text.Trim(),
                    Remark = this.txtRemark.Text.Trim(),
                    FontType = this.drpFontTypes.Text.Trim(),
                    FontHeightT = this.drpFontHeightTs.Text.Trim().GetValue(),
                    FontHeightM = this.drpFontHeightMs.Text.Trim().GetValue(),
                    FontHeightB = this.drpFontHeightBs.Text.Trim().GetValue(),
                    HeightWidth = this.drpHeightWidths.Text.Trim().GetValue(),

                    CheckedMap = this.chkMap.Checked,
                    CheckedRemark = this.chkRemark.Checked,
                    CheckedDoubleUnderLine = this.chkDUnderLine.Checked,
                    CheckedSingleUnderLine = this.chkSUnderLine.Checked,
                    IsBehind = this.chbBehind.Checked,
                };

                return graphicsParamData;
            }
        }

        public Dictionary<GraphicsParamIndex, string> GraphicsParams
        {
            get
            {
                // Holds the same settings as plain strings: numbers stay as trimmed text, and the
                // check states become "True" or "False" through bool.ToString.
                var graphicsParams = new Dictionary<GraphicsParamIndex, string>
                                         {
                                             {GraphicsParamIndex.GraphicsName, this.drpGraphicsNames.Text.Trim()},
                                             {GraphicsParamIndex.MapLength, this.drpMapLengths.Text.Trim()},
                                             {GraphicsParamIndex.Remark, this.txtRemark.Text.Trim()},
                                             {GraphicsParamIndex.FontType, this.drpFontTypes.Text.Trim()},
                                             {GraphicsParamIndex.FontHeightT, this.drpFontHeightTs.Text.Trim()},
                                             {GraphicsParamIndex.FontHeightM, this.drpFontHeightMs.Text.Trim()},
                                             {GraphicsParamIndex.FontHeightB, this.drpFontHeightBs.Text.Trim()},
                                             {GraphicsParamIndex.HeightWidth, this.drpHeightWidths.Text.Trim()},

                                             {GraphicsParamIndex.CheckedMap, this.chkMap.Checked.ToString()},
                                             {GraphicsParamIndex.CheckedRemark, this.chkRemark.Checked.ToString()},
                                             {GraphicsParamIndex.CheckedSingleUnderLine, this.chkSUnderLine.Checked.ToString()},
                                             {GraphicsParamIndex.CheckedDoubleUnderLine, this.chkDUnderLine.Checked.ToString()},
                                         };

                return graphicsParams;
            }
        }


        /// <summary>
        /// 双下划线选择
        /// </summary>
        private void chkDUnderLine_CheckedChanged(object sender, EventArgs e)
        {
            // Setting chkSUnderLine here raises its handler, which does nothing because that box
            // is now unchecked. Unchecking either box never re-checks the other, so both boxes can
            // be off at once.
            if (this.chkDUnderLine.Checked)
            {
                this.chkSUnderLine.Checked = false;
            }
        }

        /// <summary>
        /// 单下划线选择
        /// </summary>
        private void chkSUnderLine_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors chkDUnderLine_CheckedChanged, so at most one underline box is checked.
            if (this.chkSUnderLine.Checked)
            {
                this.chkDUnderLine.Checked = false;
            }
        }
    }
}
