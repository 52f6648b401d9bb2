/*
 * Dialog that collects the settings for a weld annotation: a weld type from the list, six flag
 * check boxes, nine numeric dimensions, a label text, a direction and a simple or complex form.
 * The public read-only properties expose these to callers as 0/1 ints, doubles, strings or enums.
 * On load the form fills any missing values and hands itself to WeldBeadOper through
 * ExecuteCommand. A change of list selection first resets every input and then enables only what
 * that weld type uses. The check box and radio handlers then keep the options that exclude one
 * another in step for the bevel types.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll.WinForms;
using ZENTANOR.FrameSection;

namespace ZENTANOR.RevitText.Text
{
    public partial class WeldBeadForm : ModelessForm
    {
        /// <summary>
        /// 焊缝类型
        /// </summary>
        public string WeldBeadType { get { return lbType.SelectedItem.ToString(); } }
        /// <summary>
        /// 是否为现场焊
        /// </summary>
        public int LocalWeld { get { return chkXCH.Checked ? 1 : 0; } }
        /// <summary>
        /// 双面焊
        /// </summary>
        public int DoubleFaceWeld { get { return chkSMH.Checked ? 1 : 0; } }
        /// <summary>
        /// 围焊或者角焊
        /// </summary>
        public int RoundOrCornerWeld { get { return chkWH.Checked ? 1 : 0; } }
        /// <summary>
        /// 相同焊
        /// </summary>
        public int SameWeld { get { return chkXTH.Checked ? 1 : 0; } }
        /// <summary>
        /// 三面围
        /// </summary>
        public int ThreeFaceWeld { get { return chkSMW.Checked ? 1 : 0; } }
        /// <summary>
        /// 是否有编号
        /// </summary>
        public int HasNumber { get { return chkYBH.Checked ? 1 : 0; } }
        /// <summary>
        /// 焊脚尺寸hf
        /// </summary>
        public double paramHF { get { return Convert.ToDouble(ntxtHF.Value); } }
        /// <summary>
        /// 钝边高度p
        /// </summary>
        public double paramP { get { return Convert.ToDouble(ntxtP.Value); } }
        /// <summary>
        /// 焊件间隙b
        /// </summary>
        public double paramB { get { return Convert.ToDouble(ntxtB.Value); } }
        /// <summary>
        /// 坡口角度a
        /// </summary>
        public double paramA { get { return Convert.ToDouble(ntxtA.Value); } }
        /// <summary>
        /// 左坡口角度a1
        /// </summary>
        public double paramA1 { get { return Convert.ToDouble(ntxtA1.Value); } }
        /// <summary>
        /// 右坡口角度a2
        /// </summary>
        public double paramA2 { get { return Convert.ToDouble(ntxtA2.Value); } }
        /// <summary>
        /// 焊缝长度l
        /// </summary>
        public double paramL { get { return Convert.ToDouble(ntxtL.Value); } }
        /// <summary>
        /// 焊缝间隙e
        /// </summary>
        public double paramE { get { return Convert.ToDouble(ntxtE.Value); } }
        /// <summary>
        /// 焊缝编号
        /// </summary>
        public string paramNumber { get { return txtNumber.Text; } }
        /// <summary>
        /// 是否按照指定横线长度进行标注
        /// </summary>
        public bool FixedLineLength { get { return chkLineLength.Checked; } }
        /// <summary>
        /// 焊缝横线长度
        /// </summary>
        public double LineLength { get { return Convert.ToDouble(ntxtLL.Value); } }
        /// <summary>
        /// 三面围焊方向
        /// </summary>
        public Dir dir
        {
            // Only one radio in gbDirection can be checked at a time, so the order of tests only
            // matters when none is checked; that case falls back to Dir.Up.
            get
            {
                if (rdoLeft.Checked) return Dir.Left;
                else if (rdoRight.Checked) return Dir.Right;
                else if (rdoUp.Checked) return Dir.Up;
                else if (rdoDown.Checked) return Dir.Down;
                else return Dir.Up;
            }
        }
        /// <summary>
        /// 是否看复杂形式
        /// </summary>
        public WeldFormEnum WeldForm
        {
            // Falls back to Simple when neither radio is checked.
            get
            {
                if (rdoSimple.Checked) return WeldFormEnum.Simple;
                else if (rdoComplex.Checked) return WeldFormEnum.Complex;
                else return WeldFormEnum.Simple;
            }
        }

        public WeldBeadForm()
        {
            // Setting SelectedIndex below raises lbType_SelectedIndexChanged, so the controls must
            // exist first.
            InitializeComponent();
            AutoConfigForm();

            // Selecting index 0 runs the type handler for the first list entry, which resets the
            // controls and enables that type's inputs; it also makes WeldBeadType readable, since
            // SelectedItem is null until something is selected.
            lbType.SelectedIndex = 0;
            rdoUp.Checked = true;
            rdoSimple.Checked = true;
            // Matches chkLineLength starting unchecked; chkLineLength_CheckedChanged enables the
            // box later.
            ntxtLL.Enabled = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // FirstLoadInit only fills values that are still empty, so it runs after LoadFormData
            // and keeps whatever that call left in the controls.
            LoadFormData();
            FirstLoadInit();

            // The form itself and the inherited wrapper go to WeldBeadOper; the lambda returns
            // whatever CreateWeldBeadTag returns to ExecuteCommand.
            ExecuteCommand(() =>
            {
                WeldBeadOper beadoper = new WeldBeadOper(this, this.wrapper);
                return beadoper.CreateWeldBeadTag();
            });
        }

        /// <summary>
        /// 第一次加载的初始化内容
        /// </summary>
        private void FirstLoadInit()
        {
            // Guards against an empty list or a lost selection, either of which would make the
            // type handlers throw when they read SelectedItem.
            if (lbType.Items.Count > 0 && lbType.SelectedItem == null)
                lbType.SelectedIndex = 0;
            // These defaults equal the designer values, for example HF 10, P 2, A 50 and A1/A2 55;
            // each one is written only when Value has no value.
            if (!ntxtHF.Value.HasValue) ntxtHF.Value = 10.0;
            if (!ntxtP.Value.HasValue) ntxtP.Value = 2.0;
            if (!ntxtB.Value.HasValue) ntxtB.Value = 2.0;
            if (!ntxtA.Value.HasValue) ntxtA.Value = 50;
            if (!ntxtA1.Value.HasValue) ntxtA1.Value = 55;
            if (!ntxtA2.Value.HasValue) ntxtA2.Value = 55;
            if (!ntxtL.Value.HasValue) ntxtL.Value = 10.0;
            if (!ntxtE.Value.HasValue) ntxtE.Value = 10.0;
            if (txtNumber.Text == string.Empty) txtNumber.Text = "B";
            if (!ntxtLL.Value.HasValue) ntxtLL.Value = 10.0;
            // The number box is editable only while chkYBH is checked, the same rule
            // chkYMH_CheckedChanged applies later.
            txtNumber.Enabled = chkYBH.Checked;

            if (!rdoUp.Checked && !rdoDown.Checked && !rdoLeft.Checked && !rdoRight.Checked)
            {
                rdoUp.Checked = true;
            }
            if (!rdoSimple.Checked && !rdoComplex.Checked)
            {
                rdoSimple.Checked = true;
            }
        }

        /// <summary>
        /// LineLength can still be read while this is unchecked; FixedLineLength tells the caller
        /// whether to use it.
        /// </summary>
        private void chkLineLength_CheckedChanged(object sender, EventArgs e)
        {
            ntxtLL.Enabled = chkLineLength.Checked;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void lbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resetting first gives every case the same baseline: numeric boxes disabled, the
            // gbOther check boxes enabled, and Up checked with all four direction radios disabled.
            // Checked states of the check boxes carry over from the previous type.
            ResetControl();

            string type = lbType.SelectedItem.ToString();
            // The same two check boxes carry different meanings per type, so only their captions
            // change and the int properties keep returning their checked state.
            chkSMW.Text = type == "角焊缝" ? "三面围" : "引弧板";
            chkWH.Text = type == "单边坡口焊缝" ? "角焊" : "围焊";
            // ResourceManager looks the image up by the list text; if no resource has that name,
            // GetObject returns null and the picture is cleared.
            this.pictureBox1.Image = (Properties.Resources.ResourceManager.GetObject(type) as System.Drawing.Image);

            switch (type)
            {
                case "角焊缝":
                    ntxtHF.Enabled = true;
                    // For this type a direction applies only with chkSMW checked;
                    // chkSMW_CheckedChanged updates the same four radios when the box is toggled.
                    rdoUp.Enabled = chkSMW.Checked;
                    rdoDown.Enabled = chkSMW.Checked;
                    rdoLeft.Enabled = chkSMW.Checked;
                    rdoRight.Enabled = chkSMW.Checked;
                    break;
                case "板转角焊缝":
                    ntxtA.Enabled = true;
                    // Unchecking before disabling matters: clearing Checked can fire that box's
                    // handler, which may re-enable other controls, and the Enabled lines that
                    // follow give the final state.
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkSMW.Checked = false;
                    chkSMW.Enabled = false;
                    break;
                case "对接焊缝":
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkWH.Checked = false;
                    chkWH.Enabled = false;
                    break;
                case "塞焊缝":
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkWH.Checked = false;
                    chkWH.Enabled = false;
                    chkSMW.Checked = false;
                    chkSMW.Enabled = false;
                    break;
                case "单边坡口焊缝":
                    ntxtA.Enabled = true;
                    ntxtP.Enabled = true;
                    ntxtB.Enabled = true;

                    // The options that exclude one another are settled by priority on the states
                    // carried over: chkSMH first, then chkWH, then chkSMW. For example, with chkWH
                    // and chkSMW both checked, chkWH wins and chkSMW is cleared and disabled.
                    rdoUp.Checked = true;
                    rdoUp.Enabled = !chkSMH.Checked;
                    rdoDown.Enabled = !chkSMH.Checked;

                    if (chkSMH.Checked)
                    {
                        chkWH.Checked = false;
                        chkSMW.Checked = false;
                        chkWH.Enabled = false;
                        chkSMW.Enabled = false;

                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    else if (chkWH.Checked)
                    {
                        chkSMH.Checked = false;
                        chkSMW.Checked = false;
                        chkSMH.Enabled = false;
                        chkSMW.Enabled = false;

                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    else if (chkSMW.Checked)
                    {
                        chkSMH.Checked = false;
                        chkWH.Checked = false;
                        chkSMH.Enabled = false;
                        chkWH.Enabled = false;
                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    break;
                case "双边对称坡口焊缝":
                    ntxtA.Enabled = true;
                    ntxtP.Enabled = true;
                    ntxtB.Enabled = true;
                    // Both double-bevel types drop chkWH entirely and let chkSMH or chkSMW, with
                    // chkSMH taking priority, lock the direction radios.
                    chkWH.Checked = false;
                    chkWH.Enabled = false;
                    rdoUp.Enabled = !chkSMH.Checked;
                    rdoDown.Enabled = !chkSMH.Checked;
                    if (chkSMH.Checked)
                    {
                        chkSMW.Checked = false;
                        chkSMW.Enabled = false;
                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    else if (chkSMW.Checked)
                    {
                        chkSMH.Checked = false;
                        chkSMH.Enabled = false;
                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    break;
                case "双边不对称坡口焊缝":
                    ntxtA1.Enabled = true;
                    ntxtA2.Enabled = true;
                    ntxtP.Enabled = true;
                    ntxtB.Enabled = true;
                    chkWH.Checked = false;
                    chkWH.Enabled = false;
                    rdoUp.Enabled = !chkSMH.Checked;
                    rdoDown.Enabled = !chkSMH.Checked;
                    if (chkSMH.Checked)
                    {
                        chkSMW.Checked = false;
                        chkSMW.Enabled = false;
                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    else if (chkSMW.Checked)
                    {
                        chkSMH.Checked = false;
                        chkSMH.Enabled = false;
                        rdoUp.Enabled = false;
                        rdoDown.Enabled = false;
                    }
                    break;
                case "不规则焊缝":
                    ntxtL.Enabled = true;
                    ntxtE.Enabled = true;
                    ntxtHF.Enabled = true;
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkSMW.Checked = false;
                    chkSMW.Enabled = false;
                    // Unlike the bevel types, Up and Down stay enabled here whatever the check
                    // boxes say.
                    rdoUp.Enabled = true;
                    rdoDown.Enabled = true;
                    break;
                case "钢筋与板焊接焊缝":
                    ntxtHF.Enabled = true;
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkSMW.Checked = false;
                    chkSMW.Enabled = false;
                    break;
                case "绘制对接坡口焊缝":
                    chkSMH.Checked = false;
                    chkSMH.Enabled = false;
                    chkSMW.Checked = false;
                    chkSMW.Enabled = false;
                    chkWH.Checked = false;
                    chkWH.Enabled = false;
                    rdoUp.Enabled = true;
                    rdoDown.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 重置控件
        /// </summary>
        private void ResetControl()
        {
            foreach (Control c in Controls)
            {
                // At the top level this disables the nine numeric boxes, ntxtLL included. Group
                // boxes, labels, check boxes and txtNumber are left alone, and the controls inside
                // group boxes are handled below.
                if (!(c is GroupBox || c is Label || c is CheckBox || c.Name == "txtNumber"))
                    c.Enabled = false;
            }

            foreach (Control c in gbOther.Controls)
            {
                // Relies on every child of gbOther being a CheckBox, which holds for the six boxes
                // added in InitializeComponent.
                CheckBox chk = c as CheckBox;
                chk.Enabled = true;
            }

            // Checking Up while the previous type is still selected can fire rdoUp_CheckedChanged
            // with that old type.
            rdoUp.Checked = true;
            rdoLeft.Enabled = false;
            rdoRight.Enabled = false;
            rdoUp.Enabled = false;
            rdoDown.Enabled = false;
        }

        private void chkYMH_CheckedChanged(object sender, EventArgs e)
        {
            txtNumber.Enabled = chkYBH.Checked;
        }

        /// <summary>
        /// For single-bevel, chkSMH excludes chkWH and chkSMW. For both double-bevel types it
        /// excludes only chkSMW. In all three bevel types it locks Up and Down while checked.
        /// </summary>
        private void chkSMH_CheckedChanged(object sender, EventArgs e)
        {
            string type = lbType.SelectedItem.ToString();
            if (type == "单边坡口焊缝")
            {
                chkWH.Enabled = !chkSMH.Checked;
                chkSMW.Enabled = !chkSMH.Checked;
            }
            else if (type == "双边对称坡口焊缝" || type == "双边不对称坡口焊缝")
            {
                chkSMW.Enabled = !chkSMH.Checked;
            }
            if (type == "双边对称坡口焊缝" || type == "双边不对称坡口焊缝" || type == "单边坡口焊缝")
            {
                rdoUp.Enabled = !chkSMH.Checked;
                rdoDown.Enabled = !chkSMH.Checked;
            }
        }

        /// <summary>
        /// Only single-bevel ties chkWH to other controls; for the other types chkWH changes
        /// nothing else.
        /// </summary>
        private void chkWH_CheckedChanged(object sender, EventArgs e)
        {
            string type = lbType.SelectedItem.ToString();
            if (type == "单边坡口焊缝")
            {
                chkSMH.Enabled = !chkWH.Checked;
                chkSMW.Enabled = !chkWH.Checked;
                rdoUp.Enabled = !chkWH.Checked;
                rdoDown.Enabled = !chkWH.Checked;
            }
        }

        /// <summary>
        /// For the bevel types, checking chkSMW locks the other options and the Up/Down radios. For
        /// the corner type it does the opposite and unlocks all four directions.
        /// </summary>
        private void chkSMW_CheckedChanged(object sender, EventArgs e)
        {
            string type = lbType.SelectedItem.ToString();
            if (type == "单边坡口焊缝")
            {
                chkWH.Enabled = !chkSMW.Checked;
                chkSMH.Enabled = !chkSMW.Checked;
                rdoUp.Enabled = !chkSMW.Checked;
                rdoDown.Enabled = !chkSMW.Checked;
            }
            else if (type == "双边对称坡口焊缝" || type == "双边不对称坡口焊缝")
            {
                chkSMH.Enabled = !chkSMW.Checked;
                rdoUp.Enabled = !chkSMW.Checked;
                rdoDown.Enabled = !chkSMW.Checked;
            }
            else if (type == "角焊缝")
            {
                rdoUp.Enabled = chkSMW.Checked;
                rdoDown.Enabled = chkSMW.Checked;
                rdoLeft.Enabled = chkSMW.Checked;
                rdoRight.Enabled = chkSMW.Checked;
            }
        }

        /// <summary>
        /// This handler fires both when Up gains and when it loses its check. Choosing Down
        /// therefore disables chkWH and chkSMW for single-bevel, and chkSMW for the double-bevel
        /// types.
        /// </summary>
        private void rdoUp_CheckedChanged(object sender, EventArgs e)
        {
            string type = lbType.SelectedItem.ToString();
            if (type == "单边坡口焊缝")
            {
                chkWH.Enabled = rdoUp.Checked;
                chkSMW.Enabled = rdoUp.Checked;
            }
            else if (type == "双边对称坡口焊缝" || type == "双边不对称坡口焊缝")
            {
                chkSMW.Enabled = rdoUp.Checked;
            }
        }

        /// <summary>
        /// Leaving Down is covered through rdoUp_CheckedChanged, which fires when Up regains its
        /// check.
        /// </summary>
        private void rdoDown_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
