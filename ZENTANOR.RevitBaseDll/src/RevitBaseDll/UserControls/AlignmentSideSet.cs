/*
 * A three-option picker for lateral justification, built from three radio buttons in one group
 * box. SnapOption turns the checked button into a LateralJustification value and back. Every
 * CheckedChanged on any button is forwarded as the single SelectChanged event. Through
 * IControlDataAdapter the selection is read out as an int and restored from a boxed value.
 */
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 侧向对正控件
    /// </summary>
    public partial class AlignmentSideSet : UserControl,IAllowSendCmd, IControlDataAdapter
    {
        #region 构造函数
        /// <summary>
        /// 侧向对正控件构造函数
        /// </summary>
        public AlignmentSideSet()
        {
            InitializeComponent();
            // The buttons share one container, so moving the selection from one to another raises
            // CheckedChanged on both buttons. That means SelectChanged fires twice for each
            // switch: once for the button being cleared and once for the one being set.
            this.rdoSide1.CheckedChanged += new EventHandler(this.rdo_CheckedChanged);
            this.rdoSide2.CheckedChanged += new EventHandler(this.rdo_CheckedChanged);
            this.rdoCenterLine.CheckedChanged += new EventHandler(this.rdo_CheckedChanged);
        }

        #endregion

        #region 事件
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            this.OnSelectChanged(e);
        }
        /// <summary>
        /// 选择改变事件
        /// </summary>
        public event EventHandler SelectChanged;
        /// <summary>
        /// 改变焦点选项时发生
        /// </summary>
        /// <param name="e">事件数据</param>
        protected virtual void OnSelectChanged(EventArgs e)
        {
            // The delegate is copied to a local so that a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = this.SelectChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
        #region 属性
        /// <summary>
        /// 对齐选项
        /// </summary>
        [Description("对齐选项"), Category("数据")]
        public LateralJustification SnapOption
        {
            get
            {
                // The buttons are tested in a fixed order. If none is checked, for example after
                // SetControlChecked(Center, false), the getter falls through and reports Center.
                if (this.rdoSide1.Checked) { return LateralJustification.Side1; }
                if (this.rdoSide2.Checked) { return LateralJustification.Side2; }
                if (this.rdoCenterLine.Checked) { return LateralJustification.Center; }
                return LateralJustification.Center;
            }
            set
            {
                // Any value other than the three handled cases is ignored and the current
                // selection stays as it is. Setting one button checks it and clears its siblings,
                // which raises SelectChanged.
                switch (value)
                {
                    case LateralJustification.Side1:
                        this.rdoSide1.Checked = true;
                        break;
                    case LateralJustification.Side2:
                        this.rdoSide2.Checked = true;
                        break;
                    case LateralJustification.Center:
                        this.rdoCenterLine.Checked = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Disabling a button does not clear its Checked state, so SnapOption can still report a
        /// disabled option.
        /// </summary>
        public void SetControlEnabled(LateralJustification just, bool blnState)
        {
            switch (just)
            {
                case LateralJustification.Side1:
                    this.rdoSide1.Enabled = blnState;
                    break;
                case LateralJustification.Side2:
                    this.rdoSide2.Enabled = blnState;
                    break;
                case LateralJustification.Center:
                    this.rdoCenterLine.Enabled = blnState;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Passing false can leave no button checked, in which case SnapOption still reads as
        /// Center.
        /// </summary>
        public void SetControlChecked(LateralJustification just, bool blnState)
        {
            switch (just)
            {
                case LateralJustification.Side1:
                    this.rdoSide1.Checked = blnState;
                    break;
                case LateralJustification.Side2:
                    this.rdoSide2.Checked = blnState;
                    break;
                case LateralJustification.Center:
                    this.rdoCenterLine.Checked = blnState;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region IControlDataAdapter 成员
        /// <summary>
        /// 控件类型
        /// </summary>
        public Type ControlType
        {
            get { return typeof(AlignmentSideSet); }
        }
        public object GetCtrlData(Control control)
        {
            // The argument is not used; the value always comes from this control's own selection.
            return (int)SnapOption;
        }
        public bool SetCtrlData(Control control, object value)
        {
            try
            {
                if (value != null)
                {
                    // This cast unboxes the value, so it works for a boxed LateralJustification or
                    // a boxed value of its underlying type. Anything else throws, and the empty
                    // catch swallows it, leaving the selection unchanged.
                    this.SnapOption = (LateralJustification)value;
                }
            }
            catch { }
            // True is returned even when value is null or the cast failed.
            return true;
        }
        #endregion
    }
}
