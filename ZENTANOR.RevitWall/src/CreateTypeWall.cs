/*
 * Wall-creation dialog that exposes its control values as read-only properties and, when loaded,
 * passes itself with the wrapper to CreateTypeWallBus. The constructor flag selects one of two
 * configuration names and the data set loaded in OnLoad. ChangeAlignState keeps the placement,
 * offset and length controls consistent with the chosen creation style, and it runs again whenever
 * a style button becomes checked.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.WinForms;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitWall
{
    public partial class CreateTypeWall : WallTypeBase
    {
        /// <summary>
        /// The flag is stored after InitializeComponent and AutoConfigForm, so during those calls
        /// ConfigName still returns "tsrswall", because the field's initial value is true.
        /// </summary>
        public CreateTypeWall(bool blnStruct)
        {
            InitializeComponent();
            AutoConfigForm();
            m_StCreate = blnStruct;
        }

        #region override
        private bool m_StCreate = true;
        public override string ConfigName { get { if (m_StCreate) return "tsrswall"; else return "tsrawall"; } }

        #endregion

        #region 界面交互属性
        /// <summary>
        /// 创建方式
        /// </summary>
        public CreateStyles CreateType { get { return pickCurveSelect1.CreateType; } }
        /// <summary>
        /// 偏移
        /// </summary>
        public double Offset { get { return nTextOffSet.Text.ToDouble(); } }
        /// <summary>
        /// Empty text gives 0; any other text goes through double.Parse, which throws
        /// FormatException on text that is not a number.
        /// </summary>
        public double WallLength
        {
            get
            {
                if (!string.IsNullOrEmpty(numericTxtLength.Text))
                { return double.Parse(numericTxtLength.Text); }
                else { return 0; }
            }
        }
        /// <summary>
        /// 墙的位置
        /// </summary>
        public SideTypes PlaceOption
        {
            get
            {
                // The buttons are tested in the order outer, center, inner; if none is checked,
                // center is returned.
                if (rdoOuter.Checked) { return SideTypes.Revit_Wall_Side_Finish_Ext; }
                if (rdoCenter.Checked) { return SideTypes.Revit_Wall_Located_Center; }
                if (rdoInner.Checked) { return SideTypes.Revit_Wall_Side_FinishFace_Ins; }
                return SideTypes.Revit_Wall_Located_Center;
            }
        }
        /// <summary>
        /// 遇到柱子是否打断
        /// </summary>
        public bool ColumnBreak
        {
            get { return chkColumnBreak.Checked; }
        }
        /// <summary>
        /// 遇梁是否打断
        /// </summary>
        public bool BeamBreak
        {
            get { return chkBeam.Checked; }
        }
        /// <summary>
        /// 遇到轴网是否打断
        /// </summary>
        public bool GridBreak
        {
            get { return chkGridBreak.Checked; }
        }
        /// <summary>
        /// 遇到楼板是否打断
        /// </summary>
        public bool FloorBreak
        {
            get { return chkFloor.Checked; }
        }

        /// <summary>
        /// 墙是否融合
        /// </summary>
        public bool WallBreak
        {
            get { return chkConnect.Checked; }
        }
        #endregion

        /// <summary>
        /// 改变对齐信息
        /// </summary>
        private void ChangeAlignState()
        {
            // Both boxes are disabled at the start of every call; each case below re-enables only
            // what its style needs, and unlisted styles change nothing else.
            numericTxtLength.Enabled = false;
            chkGridBreak.Enabled = false;
            switch (CreateType)
            {
                // Line and Arc force center placement, reset the offset and length to "0", and
                // disable the other placement choices.
                case CreateStyles.Line:
                case CreateStyles.Arc:                  
                    rdoOuter.Checked = false;
                    rdoInner.Checked = false;
                    rdoCenter.Checked = true;
                    rdoOuter.Enabled = false;
                    rdoInner.Enabled = false;
                    nTextOffSet.Enabled = false;
                    nTextOffSet.Text = "0";
                    numericTxtLength.Text = "0";
                    break;
                case CreateStyles.Straight_Line:
                    rdoOuter.Checked = false;
                    rdoInner.Checked = false;
                    rdoCenter.Checked = true;
                    rdoOuter.Enabled = false;
                    rdoInner.Enabled = false;
                    nTextOffSet.Enabled = false;
                    nTextOffSet.Text = "0";
                    numericTxtLength.Text = "0";
                    chkGridBreak.Enabled = true;
                    break;
                // Fixed_Horizontal is the only style that enables the length box. The offset stays
                // editable only for center placement; with outer or inner checked, it is disabled
                // and reset to "0".
                case CreateStyles.Fixed_Horizontal:
                    numericTxtLength.Enabled = true;
                    rdoOuter.Enabled = true;
                    rdoInner.Enabled = true;
                    if (rdoCenter.Checked)
                    {
                        nTextOffSet.Enabled = true;
                    }
                    else
                    {
                        nTextOffSet.Enabled = false;
                        nTextOffSet.Text = "0";
                    }
                    break;
                // These styles follow Fixed_Horizontal, but the length box stays disabled and is
                // reset to "0".
                case CreateStyles.Fixed_Vertical:
                case CreateStyles.Fixed_Horizontal_Top:
                    rdoOuter.Enabled = true;
                    rdoInner.Enabled = true;
                    if (rdoCenter.Checked)
                    {
                        nTextOffSet.Enabled = true;
                    }
                    else
                    {
                        nTextOffSet.Enabled = false;
                        nTextOffSet.Text = "0";
                    }
                    numericTxtLength.Text = "0";
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// ChangeAlignState runs after LoadData and LoadFormData, so the style rules override any
        /// loaded placement or offset that the current style does not allow. ExecuteCommand
        /// receives a lambda that builds CreateTypeWallBus and returns its Create result.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 读取配置信息
            LoadData(m_StCreate);
            //绑定事件
            pickCurveSelect1.SelectChanged += pickCurveSelect1_SelectChanged;
            cboPosType.SelectedIndex = 0;
            LoadFormData();
            RefreshThick();
            ChangeAlignState();
            ExecuteCommand(() =>
            {
                CreateTypeWallBus ctw = new CreateTypeWallBus(this.wrapper,this);
                return ctw.Create();
            });
        }

        /// <summary>
        /// Only a sender that is now checked triggers ChangeAlignState, so an event from a button
        /// being unchecked does nothing.
        /// </summary>
        private void pickCurveSelect1_SelectChanged(object sender, EventArgs e)
        {
            RadioButton temp = sender as RadioButton;
            if (temp.Checked == true)
            {
                ChangeAlignState();
            }
        }

    }
}
