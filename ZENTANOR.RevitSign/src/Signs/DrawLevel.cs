/*
 * Collects the settings for level elevation marks (mark style, where the text comes from,
 * precision, parentheses and font) and exposes them as read-only properties. On load, InitData
 * fills the dropdowns with defaults, lets LoadFormData overwrite them with saved values,
 * reconciles the line options with the chosen style, and then calls ExecuteCommand with a callback
 * that passes this form to SignCreateParams.CreateLevels. The mark texts come from one of three
 * sources: the single level GenLevel, a base-to-top range scanned in document order, or custom
 * lines typed by the user and returned in reverse order. Two handlers keep the enabled states in
 * step, CheckedChanged for the style and rdoSingle_CheckedChanged for the text source. Several
 * properties compare combo text with the literal strings placed in the lists by initial, so those
 * strings and the comparisons must change together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitSign.Signs
{
    /// <summary>
    /// 标高标注设置
    /// </summary>
    /// 
    public class DrawLevel : ModelessForm
    {
        /// <summary>
        /// Only the controls are built here; filling the lists and restoring saved values waits
        /// until OnLoad calls InitData.
        /// </summary>
        public DrawLevel()
            : base()
        {
            InitializeComponent();
            base.AutoConfigForm();
        }

        #region DAT_EN

        #region initial

        /// <summary>
        /// An entry in the common-heights dropdown, pairing a numeric height with its display text
        /// at a fixed number of decimals.
        /// </summary>
        class LevelHeight
        {
            public static List<LevelHeight> Create(string[] values, int intDecimal)
            {
                List<LevelHeight> cmbList = new List<LevelHeight>();
                for (int i = 0; i < values.Length; i++)
                {
                    cmbList.Add(new LevelHeight(Convert.ToDouble(values[i]), intDecimal));
                }
                return cmbList;
            }

            #region Specific properties of classes
            /// <summary>
            /// Value and Decimal are set only here, so an entry's Name never changes after
            /// construction.
            /// </summary>
            public LevelHeight(double value, int intDecimal)
            {
                this.Value = value;
                // A negative decimal count is clamped to 0, so the "f" format string is always
                // valid.
                if (intDecimal < 0) intDecimal = 0;
                this.Decimal = intDecimal;
            }
            public double Value { get; private set; }
            public int Decimal { get; private set; }
            /// <summary>
            /// Name is the bound DisplayMember of drpLevelNames, so it is also what
            /// drpLevelNames.Text returns for the selected entry.
            /// </summary>
            public string Name
            {
                get
                {
                    // Zero gets a "±" prefix; for example, 0 with 3 decimals shows "±0.000".
                    if (this.Value == 0)
                        return "±" + this.Value.ToString("f" + Decimal);
                    else
                        return this.Value.ToString("f" + Decimal);
                }
            }
            public override string ToString()
            {
                return this.Name;
            }
            public override int GetHashCode()
            {
                // The hash comes from Name, which agrees with Equals because equal Value and
                // Decimal give the same Name.
                return this.Name != null ? this.Name.GetHashCode() : base.GetHashCode();
            }
            /// <summary>
            /// Two entries match when both Value and the displayed Name match; comparing Name also
            /// compares the decimal count that is in effect.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                var v = obj as LevelHeight;
                return v.Value == Value && v.Name == Name;
            }
            #endregion
        }

        /// <summary>
        /// The base handler runs first, and then the lists are filled and saved data is loaded
        /// while the form is being shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitData();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected virtual void InitData()
        {
            // Defaults are set before LoadFormData so that any saved values overwrite them. The
            // first common height is selected only when nothing was loaded.
            this.initial();
            bool isLoadFormData = base.LoadFormData();
            if (isLoadFormData == false)
            {
                this.drpLevelNames.SelectedIndex = 0;
            }
            // The solid and centre styles carry no underline or leader line. Both are cleared and
            // locked so that values restored from saved form data cannot conflict with the style.
            if (chkShiXing.Checked || chkYuanXing.Checked)
            {
                chkUnderline.Checked = false;
                chkRefLine.Checked = false;
                this.chkRefLine.Enabled = false;
                this.chkUnderline.Enabled = false;
            }

            // Called directly to sync the enabled states with the style restored above, because
            // loading may not raise CheckedChanged.
            CheckedChanged(null, null);
            // Runs last, after every control holds its final value, and returns the result of
            // CreateLevels to ExecuteCommand.
            base.ExecuteCommand(() =>
            {
                SignCreateParams createParams = new SignCreateParams(base.wrapper);
                return createParams.CreateLevels(this);
            });
        }
        #endregion

        /// <summary>
        /// Enables or disables the five style controls together and leaves the font combos alone.
        /// Passing true re-enables the underline and leader boxes even for a non-normal style until
        /// CheckedChanged runs again.
        /// </summary>
        public void ChangeCtrlEnables(bool enable)
        {
            this.chkNormer.Enabled = enable;
            this.chkShiXing.Enabled = enable;
            this.chkYuanXing.Enabled = enable;
            this.chkRefLine.Enabled = enable;
            this.chkUnderline.Enabled = enable;
        }

        /// <summary>
        /// Wired to all three style radio buttons, so it can fire for both the button being
        /// unchecked and the one being checked. The outcome depends only on chkNormer. Disabling a
        /// combo does not change its text, so FontLocation and IsCenter still return the last
        /// selection.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNormer.Checked)
            {
                this.chkUnderline.Enabled = true;
                this.chkRefLine.Enabled = true;
                this.cboFontLocation.Enabled = false;
                this.cboFontAngle.Enabled = true;
            }
            else
            {
                // Unchecking the boxes, not just disabling them, keeps LevelTagType from reporting
                // underline or leader variants for non-normal styles.
                this.chkUnderline.Enabled = false;
                this.chkRefLine.Enabled = false;
                this.chkUnderline.Checked = false;
                this.chkRefLine.Checked = false;
                this.cboFontLocation.Enabled = true;
                this.cboFontAngle.Enabled = false;
            }
        }

        #region Layout Properties

        /// <summary>
        /// 对象类型
        /// </summary>
        public LevelTagTypes LevelTagType
        {
            // Maps the style radio buttons and line check boxes to a tag type. When no style is
            // checked, the result falls back to the plain normal type.
            get
            {
                // With the designer defaults (normal style, underline checked, leader unchecked)
                // this returns 基线.
                if (this.chkNormer.Checked)
                {
                    #region 普通
                    if (chkUnderline.Checked)
                    {
                        if (chkRefLine.Checked)
                        {
                            return LevelTagTypes.基线_引出_;//普通+带基线+引出线
                        }
                        else
                        {
                            return LevelTagTypes.基线;//普通+带基线				
                        }
                    }
                    else
                    {
                        if (chkRefLine.Checked)
                        {
                            return LevelTagTypes.引出_;//普通+引出线
                        }
                        else
                        {
                            return LevelTagTypes.直标;//普通												
                        }
                    }

                    #endregion
                }
                else if (this.chkShiXing.Checked)//实心
                {
                    return LevelTagTypes.T实心;//≡

                }
                else if (this.chkYuanXing.Checked)//圆心
                {
                    return LevelTagTypes.T圆点;//o	

                }
                else
                {
                    return LevelTagTypes.直标;//普通												
                }

            }
        }

        /// <summary>
        /// 精度（小数位数）
        /// </summary>
        public int Decimal
        {
            // The spin box maximum is 3, so this ranges from 0 to 3.
            get { return (int)this.txtDigNum.Value; }
        }

        /// <summary>
        /// Format string used by getLevelText; for example, 3.3 formats as "3.30" with F2 and
        /// "3.300" with F3.
        /// </summary>
        public string Number
        {
            get
            {
                // Any text other than "0.00", including empty text, gives three decimals.
                if (this.cboJD.Text.Equals("0.00"))
                    return "F2";
                else
                    return "F3";
            }
        }
        /// <summary>
        /// 标高明细
        /// </summary>
        public string[] ListLevelTagTexts
        {
            get
            {
                // Custom text takes priority over both level-reading modes.
                if (rdoCustom.Checked)
                    return GetDisplayText();

                // Both the single and the multi-level modes are handled inside GetLevelText, which
                // switches on rdoSingle.
                return GetLevelText();
            }
        }

        public bool HaveKH
        {
            get
            {
                // Parentheses are on only when the text is exactly "是"; any other text counts as
                // off.
                if (this.cboKH.Text.Equals("是"))
                    return true;
                else
                    return false;
            }
        }

        #region 校文字样式
        /// <summary> 字体设置 </summary>
        public string FontType
        {
            get
            {
                //1 获得字体名称
                return this.drpFontTypes.Text;
            }
        }

        /// <summary> 字体高度 </summary>
        public double FontSize
        {
            get
            {
                // A zero or unparsable height falls back to 3. Reading this property also rewrites
                // the box with one decimal place, so "2.55" shows as "2.6" but 2.55 is still
                // returned, and 3 shows as "3.0".
                Double temp = this.txtFontHeight.Text.ToDouble();
                if (temp == 0)
                {
                    temp = 3;
                }
                this.txtFontHeight.Text = temp.ToString("F1");
                return temp;
            }
        }

        public bool IsCenter
        {
            get
            {
                // Only "居中" centres the text; "线端" or any other text does not.
                if (this.cboFontAngle.Text.Equals("居中"))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// "上部" maps to Up and "右上" to RightUp. Any other text, "右侧" included, falls through to
        /// Right.
        /// </summary>
        public LevelTagLocation FontLocation
        {
            get
            {
                if (this.cboFontLocation.Text.Equals("上部"))
                {
                    return LevelTagLocation.Up;
                }
                else if (this.cboFontLocation.Text.Equals("右上"))
                {
                    return LevelTagLocation.RightUp;
                }
                else
                    return LevelTagLocation.Right;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 是否单层
        /// </summary>
        public bool IsSingle
        {
            // True only for single-level mode; both multi-level and custom modes give false.
            get
            {
                return rdoSingle.Checked;
            }
        }
        /// <summary>
        /// 初始化窗口控件
        /// </summary>
        private void initial()
        {
            // The handler is also invoked directly because setting Checked to a value it already
            // has raises no event. This happens here since the designer already sets rdoSingle
            // checked.
            this.rdoSingle.Checked = true;
            this.rdoSingle_CheckedChanged(null, null);

            //1常用输入
            string[] values = new string[] { "0.000", "2.400", "2.700", "3.000", "3.300", "3.600", "3.900", "4.500", "6.000" };

            // ValueMember and DisplayMember are set before DataSource so that the binding shows
            // each LevelHeight by Name; the first entry shows "±0.000".
            drpLevelNames.ValueMember = "Value";
            drpLevelNames.DisplayMember = "Name";
            // InitData selects index 0 (height 0) only when no saved form data was loaded.
            this.drpLevelNames.DataSource = LevelHeight.Create(values, 3);


            //2 获得字体列表
            this.drpFontTypes.Items.Clear();
            // The font entries are matched by their Name, so setting SelectedValue selects the
            // entry whose Name equals the font name returned by RevitUtils.
            drpFontTypes.ValueMember = "Name";
            this.drpFontTypes.DataSource = ZENTANOR.DotNetDll.PubMethod.GetFontFamilys();
            this.drpFontTypes.SelectedValue = RevitUtils.GetZENTANORFontName();

            values = new string[]
            {
                 "上部",
                 "右上","右侧"
                };
            this.cboFontLocation.Items.Clear();
            cboFontLocation.ValueMember = "Value";
            // Value and text are the same strings, so the comparisons in FontLocation match these
            // literals exactly.
            this.cboFontLocation.DataSource = ValueTextPair<string, string>.CreateList(values, values);


            // Index 0 is "上部", so FontLocation defaults to Up.
            this.cboFontLocation.SelectedIndex = 0;
            values = new string[]
            {
                 "线端",
                 "居中"
                };
            this.cboFontAngle.Items.Clear();
            cboFontAngle.ValueMember = "Value";
            this.cboFontAngle.DataSource = ValueTextPair<string, string>.CreateList(values, values);
            // Index 0 is "线端", so IsCenter defaults to false.
            this.cboFontAngle.SelectedIndex = 0;

            #region//标高
            values = new string[]
            {
               "是" ,
                "否"
                };
            this.cboKH.Items.Clear();
            cboKH.ValueMember = "Value";
            this.cboKH.DataSource = ValueTextPair<string, string>.CreateList(values, values);
            // Index 0 is "是", so HaveKH, and with it the parentheses around multi-level texts, is
            // on by default.
            this.cboKH.SelectedIndex = 0;

            values = new string[]
            {
                 "0.00",
                 "0.000"

                };
            this.cboJD.Items.Clear();
            cboJD.ValueMember = "Value";
            this.cboJD.DataSource = ValueTextPair<string, string>.CreateList(values, values);
            // Index 1 is "0.000", so Number defaults to F3.
            this.cboJD.SelectedIndex = 1;

            #endregion

            //底标高
            this.LoadLevel(cboBaseLevel);
            //顶标高
            this.LoadLevel(cboTopLevel);
        }
        /// <summary>
        /// 获取单层标高或多层标高列表
        /// </summary>
        /// <returns></returns>
        private string[] GetLevelText()
        {
            List<string> ListText = new List<string>();
            // Levels are fetched from the document on every call, so the list reflects the
            // document's current levels.
            LevelInfos levelList = base.wrapper.Doc.GetLevelInfos();
            if (rdoSingle.Checked)
            {
                // In single mode the one level comes from GenLevel. If it is null, the result is
                // an empty array.
                if (levelList.GenLevel != null)
                {
                    string str = getLevelText(levelList.GenLevel);
                    ListText.Add(str);
                }
            }
            else
            {
                // The base and top levels are looked up by the text shown in their combos.
                Level baseLevel = base.wrapper.Doc.GetLevel(cboBaseLevel.Text);
                Level topLevel = base.wrapper.Doc.GetLevel(cboTopLevel.Text);
                bool isOK = false;
                // The scan depends on the order of levelList.Levels. Collection starts at the base
                // level and includes the top level. If the top level is never met, every level
                // after the base is taken. If the base is never met, nothing is taken.
                foreach (Level item in levelList.Levels)
                {
                    // For example, with levels ordered 0, 3.3, 6.6 and 9.9, a base of 3.3 and a
                    // top of 6.6 collect "3.300" and "6.600". When the base and the top are the
                    // same level, it is added once and the loop stops.
                    if (baseLevel.IsEqual(item))
                    {
                        isOK = true;
                    }
                    if (isOK)
                    {
                        string str = getLevelText(item);
                        ListText.Add(str);
                        if (topLevel.IsEqual(item))
                            break;
                    }
                }
                // Every entry except the first is wrapped in parentheses. For example, "3.300",
                // "6.600" becomes "3.300", "(6.600)". A single collected level is never wrapped.
                if (HaveKH && ListText.Count > 1 && !rdoCustom.Checked)
                {
                    for (int i = 1; i < ListText.Count; i++)
                    {
                        ListText[i] = "(" + ListText[i] + ")";
                    }
                }

            }


            return ListText.ToArray();
        }

        /// <summary>
        /// The precision comes from Number, which reflects the cboJD choice, and not from the
        /// Decimal spin box.
        /// </summary>
        private string getLevelText(Level level)
        {
            double temp = level.Elevation.ConvertFromAPI();
            // The converted elevation is divided by 1000 before formatting; for example, a
            // converted value of 3300 becomes 3.3 and, with F3, "3.300".
            temp = temp/1000;
            string result = temp.ToString(Number);
            // The "±" prefix is added only when the raw elevation equals zero; other values,
            // negative ones included, keep only their own sign from formatting.
            if (level.Elevation.IsEqual(0))
            {

                result = "±" + result;  
            }
            return result;
        }
        /// <summary>
        /// 获取自定义文本
        /// </summary>
        /// <returns></returns>
        private string[] GetDisplayText()
        {
            List<string> ListText = new List<string>();
            // Text is trimmed and split on '\n' only, and blank or whitespace-only lines are
            // skipped. An empty box therefore yields an empty array, or only the dropdown value
            // when grouping is on.
            string inputText = this.txtLevelNames.Text.Trim();//输入的 "+"不在展开
            // Because the split is on '\n' alone, any '\r' left at a line end is removed by the
            // per-line Trim below.
            string[] texts = inputText.Split('\n');
            if (this.chkIsGroup.Checked)
            {
                // The dropdown text is inserted even when it is empty after trimming; only the
                // typed lines are filtered for blanks.
                ListText.Insert(0, this.drpLevelNames.Text.Trim());
                if (texts != null && texts.Length > 0)
                {
                    foreach (string item in texts)
                    {
                        if(item!=null&&item.Trim().Length>0)
                        ListText.Add(item.Trim());
                    }
                }
            }
            else if(texts!=null&&texts.Length>0)
            {
                foreach (string item in texts)
                {
                    if (item != null && item.Trim().Length > 0)
                    ListText.Add(item.Trim());
                }
            }
            // The list is reversed before it is returned, so the first typed line ends up last.
            // When grouping is on, the dropdown value inserted at index 0 becomes the final entry.
            ListText.Reverse();
            // For example, typed "3.000\n6.000" with grouping off returns "6.000", "3.000". With
            // grouping on and "±0.000" selected, it returns "6.000", "3.000", "±0.000".
            return ListText.ToArray();
        }

        /// <summary>
        /// Wired to all three text-source radio buttons. It reads the current checked state rather
        /// than the sender, so it gives the same result whichever button raised the event.
        /// </summary>
        private void rdoSingle_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoSingle.Checked)//单层
            {
                cboBaseLevel.Enabled = false;
                cboTopLevel.Enabled = false;
                cboKH.Enabled = false;
                txtLevelNames.Enabled = false;
                // Precision stays enabled in single mode because getLevelText formats the level
                // with Number.
                cboJD.Enabled = true;

            }
            else if (rdoMore.Checked)//读取多层
            {
                cboBaseLevel.Enabled = true;
                cboTopLevel.Enabled = true;
                cboKH.Enabled = true;
                // The custom text box stays disabled here; GetLevelText reads levels from the
                // document and does not read the typed lines.
                txtLevelNames.Enabled = false;
                cboJD.Enabled = true;
            }
            else if (rdoCustom.Checked)//自定义
            {
                cboBaseLevel.Enabled = false;
                cboTopLevel.Enabled = false;
                cboKH.Enabled = false;
                txtLevelNames.Enabled = true;
                // Custom text is used as typed, so the precision choice does not apply to it and
                // is disabled.
                cboJD.Enabled = false;
            }
        }

        private void DrawLevel_MouseLeave(object sender, EventArgs e)
        {
            // The value is read only for the side effect of FontSize, which normalizes the font
            // height text when the pointer leaves the form.
            double fontSize = this.FontSize;
        }

        private void txtLevelNames_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler is wired to KeyDown, which lets SuppressKeyPress stop the default
            // newline. When Return is pressed with the caret on the first line, a new empty line
            // is inserted at the top and the caret moves there. Because the custom list is
            // reversed later, that top line becomes the last mark.
            if (e.KeyData == Keys.Return && txtLevelNames.GetFirstCharIndexOfCurrentLine() == 0)
            {
                string val = txtLevelNames.Text;
                // IndexOf returns 0 only when the text already starts with a newline. It returns
                // -1 when there is no newline at all, and in that case a newline is still
                // prepended; for example, the designer default "±0.000" becomes "\n±0.000".
                int i = val.IndexOf("\n");
                // A newline is not prepended when the text already begins with one, so at most one
                // empty first line is kept.
                if (i != 0)
                {
                    val = "\n" + val;
                    txtLevelNames.Text = val;
                    // The caret is moved to the start so that it sits on the new empty first line.
                    txtLevelNames.SelectionStart = 0;
                    e.SuppressKeyPress = true;
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Custom-mode input, in which each non-blank line becomes one mark. Its designer text is
        /// "±0.000".
        /// </summary>
        private System.Windows.Forms.RichTextBox txtLevelNames;
        private System.Windows.Forms.RadioButton chkNormer;
        private System.Windows.Forms.RadioButton chkShiXing;
        private System.Windows.Forms.RadioButton chkYuanXing;
        private System.Windows.Forms.CheckBox chkUnderline;
        private System.Windows.Forms.CheckBox chkRefLine;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Decimal-places spin box with a range of 0 to 3 (NumericUpDown's default minimum and the
        /// designer maximum) and a starting value of 3.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtDigNum;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkIsGroup;
        /// <summary>
        /// Common-heights dropdown bound to LevelHeight entries; it is read only when custom mode
        /// has grouping checked.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpLevelNames;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Precision choice whose text decides Number: "0.00" gives F2 and anything else F3.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboJD;
        /// <summary>
        /// Parentheses choice read as text by HaveKH; it affects only multi-level output.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboKH;
        /// <summary>
        /// Top of the multi-level range; its text is looked up as a level name in GetLevelText.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboTopLevel;
        /// <summary>
        /// Base of the multi-level range; collection starts at the level with this name.
        /// </summary>
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboBaseLevel;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.RadioButton rdoMore;
        private System.Windows.Forms.RadioButton rdoSingle;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFontAngle;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx cboFontLocation;
        /// <summary>
        /// Font-height box whose text FontSize reads and rewrites with one decimal place.
        /// </summary>
        private ZENTANOR.DotNetDll.NumericTextBox txtFontHeight;
        private System.Windows.Forms.Label label6;
        private ZENTANOR.DotNetDll.WinForms.ComboBoxEx drpFontTypes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then always lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The defaults it sets are normal style with underline checked,
        /// single-level source, font height 3 and decimals 3. It wires the three style radios to
        /// CheckedChanged, the three source radios to rdoSingle_CheckedChanged, the text box's
        /// KeyDown to txtLevelNames_KeyUp, and the form's MouseLeave to DrawLevel_MouseLeave.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLevelNames = new System.Windows.Forms.RichTextBox();
            this.chkNormer = new System.Windows.Forms.RadioButton();
            this.chkShiXing = new System.Windows.Forms.RadioButton();
            this.chkYuanXing = new System.Windows.Forms.RadioButton();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkRefLine = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDigNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkIsGroup = new System.Windows.Forms.CheckBox();
            this.drpLevelNames = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboJD = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboKH = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboTopLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboBaseLevel = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.rdoMore = new System.Windows.Forms.RadioButton();
            this.rdoSingle = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cboFontAngle = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.cboFontLocation = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.txtFontHeight = new ZENTANOR.DotNetDll.NumericTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.drpFontTypes = new ZENTANOR.DotNetDll.WinForms.ComboBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDigNum)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLevelNames
            // 
            this.txtLevelNames.Location = new System.Drawing.Point(192, 49);
            this.txtLevelNames.Name = "txtLevelNames";
            this.txtLevelNames.Size = new System.Drawing.Size(101, 98);
            this.txtLevelNames.TabIndex = 0;
            this.txtLevelNames.Text = "±0.000";
            this.txtLevelNames.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLevelNames_KeyUp);
            // 
            // chkNormer
            // 
            this.chkNormer.AutoSize = true;
            this.chkNormer.Checked = true;
            this.chkNormer.Location = new System.Drawing.Point(7, 20);
            this.chkNormer.Name = "chkNormer";
            this.chkNormer.Size = new System.Drawing.Size(47, 16);
            this.chkNormer.TabIndex = 0;
            this.chkNormer.TabStop = true;
            this.chkNormer.Text = "普通";
            this.chkNormer.UseVisualStyleBackColor = true;
            this.chkNormer.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkShiXing
            // 
            this.chkShiXing.AutoSize = true;
            this.chkShiXing.Location = new System.Drawing.Point(60, 20);
            this.chkShiXing.Name = "chkShiXing";
            this.chkShiXing.Size = new System.Drawing.Size(47, 16);
            this.chkShiXing.TabIndex = 1;
            this.chkShiXing.Text = "实心";
            this.chkShiXing.UseVisualStyleBackColor = true;
            this.chkShiXing.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkYuanXing
            // 
            this.chkYuanXing.AutoSize = true;
            this.chkYuanXing.Location = new System.Drawing.Point(113, 20);
            this.chkYuanXing.Name = "chkYuanXing";
            this.chkYuanXing.Size = new System.Drawing.Size(47, 16);
            this.chkYuanXing.TabIndex = 2;
            this.chkYuanXing.Text = "圆心";
            this.chkYuanXing.UseVisualStyleBackColor = true;
            this.chkYuanXing.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkUnderline
            // 
            this.chkUnderline.AutoSize = true;
            this.chkUnderline.Checked = true;
            this.chkUnderline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnderline.Location = new System.Drawing.Point(166, 21);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(60, 16);
            this.chkUnderline.TabIndex = 3;
            this.chkUnderline.Text = "带基线";
            this.chkUnderline.UseVisualStyleBackColor = true;
            // 
            // chkRefLine
            // 
            this.chkRefLine.AutoSize = true;
            this.chkRefLine.Location = new System.Drawing.Point(232, 21);
            this.chkRefLine.Name = "chkRefLine";
            this.chkRefLine.Size = new System.Drawing.Size(60, 16);
            this.chkRefLine.TabIndex = 4;
            this.chkRefLine.Text = "引出线";
            this.chkRefLine.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUnderline);
            this.groupBox1.Controls.Add(this.chkYuanXing);
            this.groupBox1.Controls.Add(this.chkShiXing);
            this.groupBox1.Controls.Add(this.chkNormer);
            this.groupBox1.Controls.Add(this.chkRefLine);
            this.groupBox1.Location = new System.Drawing.Point(5, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 46);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标高形式";
            // 
            // txtDigNum
            // 
            this.txtDigNum.Location = new System.Drawing.Point(440, 187);
            this.txtDigNum.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.txtDigNum.Name = "txtDigNum";
            this.txtDigNum.Size = new System.Drawing.Size(50, 21);
            this.txtDigNum.TabIndex = 6;
            this.txtDigNum.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(352, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "保留几位小数：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkIsGroup);
            this.groupBox2.Controls.Add(this.drpLevelNames);
            this.groupBox2.Location = new System.Drawing.Point(348, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(292, 43);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "常用输入";
            // 
            // chkIsGroup
            // 
            this.chkIsGroup.AutoSize = true;
            this.chkIsGroup.Location = new System.Drawing.Point(185, 19);
            this.chkIsGroup.Name = "chkIsGroup";
            this.chkIsGroup.Size = new System.Drawing.Size(96, 16);
            this.chkIsGroup.TabIndex = 4;
            this.chkIsGroup.Text = "叠加当前标高";
            this.chkIsGroup.UseVisualStyleBackColor = true;
            // 
            // drpLevelNames
            // 
            this.drpLevelNames.AllowFireSelectedIndexChanged = true;
            this.drpLevelNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLevelNames.FormattingEnabled = true;
            this.drpLevelNames.HistoryDataCacheName = null;
            this.drpLevelNames.Location = new System.Drawing.Point(6, 17);
            this.drpLevelNames.MaxValue = null;
            this.drpLevelNames.MinValue = null;
            this.drpLevelNames.Name = "drpLevelNames";
            this.drpLevelNames.NumberOnly = false;
            this.drpLevelNames.Size = new System.Drawing.Size(158, 20);
            this.drpLevelNames.TabIndex = 0;
            this.drpLevelNames.Value = null;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.cboJD);
            this.groupBox3.Controls.Add(this.cboKH);
            this.groupBox3.Controls.Add(this.cboTopLevel);
            this.groupBox3.Controls.Add(this.cboBaseLevel);
            this.groupBox3.Controls.Add(this.rdoCustom);
            this.groupBox3.Controls.Add(this.rdoMore);
            this.groupBox3.Controls.Add(this.rdoSingle);
            this.groupBox3.Controls.Add(this.txtLevelNames);
            this.groupBox3.Location = new System.Drawing.Point(5, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(299, 154);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "标高文字";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "精      度";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "标高带括号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 13;
            this.label3.Text = "顶  标  高";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "底  标  高";
            // 
            // cboJD
            // 
            this.cboJD.AllowFireSelectedIndexChanged = true;
            this.cboJD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboJD.FormattingEnabled = true;
            this.cboJD.HistoryDataCacheName = null;
            this.cboJD.Location = new System.Drawing.Point(95, 127);
            this.cboJD.MaxValue = null;
            this.cboJD.MinValue = null;
            this.cboJD.Name = "cboJD";
            this.cboJD.NumberOnly = false;
            this.cboJD.Size = new System.Drawing.Size(85, 20);
            this.cboJD.TabIndex = 11;
            this.cboJD.Value = null;
            // 
            // cboKH
            // 
            this.cboKH.AllowFireSelectedIndexChanged = true;
            this.cboKH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKH.FormattingEnabled = true;
            this.cboKH.HistoryDataCacheName = null;
            this.cboKH.Location = new System.Drawing.Point(95, 101);
            this.cboKH.MaxValue = null;
            this.cboKH.MinValue = null;
            this.cboKH.Name = "cboKH";
            this.cboKH.NumberOnly = false;
            this.cboKH.Size = new System.Drawing.Size(85, 20);
            this.cboKH.TabIndex = 10;
            this.cboKH.Value = null;
            // 
            // cboTopLevel
            // 
            this.cboTopLevel.AllowFireSelectedIndexChanged = true;
            this.cboTopLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTopLevel.FormattingEnabled = true;
            this.cboTopLevel.HistoryDataCacheName = null;
            this.cboTopLevel.Location = new System.Drawing.Point(95, 75);
            this.cboTopLevel.MaxValue = null;
            this.cboTopLevel.MinValue = null;
            this.cboTopLevel.Name = "cboTopLevel";
            this.cboTopLevel.NumberOnly = false;
            this.cboTopLevel.Size = new System.Drawing.Size(85, 20);
            this.cboTopLevel.TabIndex = 9;
            this.cboTopLevel.Value = null;
            // 
            // cboBaseLevel
            // 
            this.cboBaseLevel.AllowFireSelectedIndexChanged = true;
            this.cboBaseLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaseLevel.FormattingEnabled = true;
            this.cboBaseLevel.HistoryDataCacheName = null;
            this.cboBaseLevel.Location = new System.Drawing.Point(95, 49);
            this.cboBaseLevel.MaxValue = null;
            this.cboBaseLevel.MinValue = null;
            this.cboBaseLevel.Name = "cboBaseLevel";
            this.cboBaseLevel.NumberOnly = false;
            this.cboBaseLevel.Size = new System.Drawing.Size(85, 20);
            this.cboBaseLevel.TabIndex = 8;
            this.cboBaseLevel.Value = null;
            // 
            // rdoCustom
            // 
            this.rdoCustom.AutoSize = true;
            this.rdoCustom.Location = new System.Drawing.Point(192, 21);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(59, 16);
            this.rdoCustom.TabIndex = 7;
            this.rdoCustom.TabStop = true;
            this.rdoCustom.Text = "自定义";
            this.rdoCustom.UseVisualStyleBackColor = true;
            this.rdoCustom.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // rdoMore
            // 
            this.rdoMore.AutoSize = true;
            this.rdoMore.Location = new System.Drawing.Point(95, 21);
            this.rdoMore.Name = "rdoMore";
            this.rdoMore.Size = new System.Drawing.Size(71, 16);
            this.rdoMore.TabIndex = 6;
            this.rdoMore.TabStop = true;
            this.rdoMore.Text = "读取多层";
            this.rdoMore.UseVisualStyleBackColor = true;
            this.rdoMore.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // rdoSingle
            // 
            this.rdoSingle.AutoSize = true;
            this.rdoSingle.Checked = true;
            this.rdoSingle.Location = new System.Drawing.Point(7, 21);
            this.rdoSingle.Name = "rdoSingle";
            this.rdoSingle.Size = new System.Drawing.Size(71, 16);
            this.rdoSingle.TabIndex = 5;
            this.rdoSingle.TabStop = true;
            this.rdoSingle.Text = "读取单层";
            this.rdoSingle.UseVisualStyleBackColor = true;
            this.rdoSingle.CheckedChanged += new System.EventHandler(this.rdoSingle_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.cboFontAngle);
            this.groupBox4.Controls.Add(this.cboFontLocation);
            this.groupBox4.Controls.Add(this.txtFontHeight);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.drpFontTypes);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(5, 220);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(299, 76);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "样式设置";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(150, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 30;
            this.label9.Text = "对齐位置";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(150, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 29;
            this.label10.Text = "文字位置";
            // 
            // cboFontAngle
            // 
            this.cboFontAngle.AllowFireSelectedIndexChanged = true;
            this.cboFontAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFontAngle.FormattingEnabled = true;
            this.cboFontAngle.HistoryDataCacheName = null;
            this.cboFontAngle.Location = new System.Drawing.Point(209, 47);
            this.cboFontAngle.MaxValue = null;
            this.cboFontAngle.MinValue = null;
            this.cboFontAngle.Name = "cboFontAngle";
            this.cboFontAngle.NumberOnly = false;
            this.cboFontAngle.Size = new System.Drawing.Size(85, 20);
            this.cboFontAngle.TabIndex = 28;
            this.cboFontAngle.Value = null;
            // 
            // cboFontLocation
            // 
            this.cboFontLocation.AllowFireSelectedIndexChanged = true;
            this.cboFontLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFontLocation.FormattingEnabled = true;
            this.cboFontLocation.HistoryDataCacheName = null;
            this.cboFontLocation.Location = new System.Drawing.Point(209, 21);
            this.cboFontLocation.MaxValue = null;
            this.cboFontLocation.MinValue = null;
            this.cboFontLocation.Name = "cboFontLocation";
            this.cboFontLocation.NumberOnly = false;
            this.cboFontLocation.Size = new System.Drawing.Size(85, 20);
            this.cboFontLocation.TabIndex = 27;
            this.cboFontLocation.Value = null;
            // 
            // txtFontHeight
            // 
            this.txtFontHeight.EnableContextMenu = true;
            this.txtFontHeight.EnablePaste = true;
            this.txtFontHeight.isintegral = false;
            this.txtFontHeight.IsNegativeNumber = false;
            this.txtFontHeight.Isreadonly = true;
            this.txtFontHeight.Location = new System.Drawing.Point(42, 21);
            this.txtFontHeight.MaxValue = null;
            this.txtFontHeight.MinValue = null;
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.PointNumber = -1;
            this.txtFontHeight.Size = new System.Drawing.Size(46, 21);
            this.txtFontHeight.TabIndex = 26;
            this.txtFontHeight.Text = "3";
            this.txtFontHeight.Value = 3D;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(88, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 25;
            this.label6.Text = "(mm)";
            // 
            // drpFontTypes
            // 
            this.drpFontTypes.AllowFireSelectedIndexChanged = true;
            this.drpFontTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFontTypes.FormattingEnabled = true;
            this.drpFontTypes.HistoryDataCacheName = null;
            this.drpFontTypes.Location = new System.Drawing.Point(42, 47);
            this.drpFontTypes.MaxValue = null;
            this.drpFontTypes.MinValue = null;
            this.drpFontTypes.Name = "drpFontTypes";
            this.drpFontTypes.NumberOnly = false;
            this.drpFontTypes.Size = new System.Drawing.Size(75, 20);
            this.drpFontTypes.TabIndex = 24;
            this.drpFontTypes.Value = null;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 23;
            this.label7.Text = "字体";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "字高";
            // 
            // DrawLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 299);
            this.Controls.Add(this.txtDigNum);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DrawLevel";
            this.Text = "标高标注";
            this.MouseLeave += new System.EventHandler(this.DrawLevel_MouseLeave);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDigNum)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
