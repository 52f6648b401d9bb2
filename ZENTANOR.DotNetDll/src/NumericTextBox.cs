using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll
{
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Defaults to true, which makes Enter move focus to the next control; it does not stop
        /// editing.
        /// </summary>
        private bool _isreadonly = true;

        /// <summary>
        /// 是否只读.
        /// </summary>
        [Description("是否只读。")]
        [Category("NumericTextBox属性")]
        public bool Isreadonly
        {
            get { return _isreadonly; }
            set { _isreadonly = value; }
        }

        private bool _isintegral;

        /// <summary>
        /// 是否整数.
        /// </summary>
        [Description("是否整数。")]
        [Category("NumericTextBox属性")]
        public bool isintegral
        {
            get { return _isintegral; }
            set { _isintegral = value; }
        }

        private bool _isnegativenumber;

        /// <summary>
        /// 是否允许输入负数.
        /// </summary>
        [Category("NumericTextBox属性")]
        [Description("是否允许输入负数。")]
        public bool IsNegativeNumber
        {
            get { return _isnegativenumber; }
            set { _isnegativenumber = value; }
        }

        private bool _EnPaste = true;

        /// <summary>
        /// -1 means any number of decimal places.
        /// </summary>
        private int _PointNumber = -1;

        /// <summary>
        /// 精度位数控制,-1时允许输入任意位小数.
        /// </summary>
        [Description("精度位数控制，-1时允许输入任意位小数。")]
        [Category("NumericTextBox属性")]
        public int PointNumber
        {
            get { return _PointNumber; }
            set { _PointNumber = value; }
        }

        /// <summary>
        /// 是否允许粘贴到输入框
        /// </summary>
        [Category("NumericTextBox属性")]
        [Description("是否允许粘贴。")]
        public bool EnablePaste
        {
            get { return _EnPaste; }
            set
            {
                _EnPaste = value;
                this.Invalidate();
            }
        }

        private bool _EnContextMenu = true;
        /// <summary>
        /// 是否允许右键菜单
        /// </summary>
        [Description("是否右键菜单。")]
        [Category("NumericTextBox属性")]
        public bool EnableContextMenu
        {
            get { return _EnContextMenu; }
            set
            {
                _EnContextMenu = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 控件构造函数
        /// </summary>
        public NumericTextBox()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 数值检查
        /// <summary>
        /// 获得数值
        /// </summary>
        public double? Value
        {
            get
            {
                double v;
                if (double.TryParse(this.Text.Trim(), out v))
                {
                    return v;
                }
                return null;
            }
            set
            {
                // Null clears the text, but the next line then sets it to the empty string again,
                // since a null double? turns into "".
                if (!value.HasValue)
                {
                    this.Text = string.Empty;
                }
                this.Text = value.ToString();
            }
        }

        public double GetDouble(double defaultValue = 0)
        {
            double? v = Value;
            if (v.HasValue) return v.Value;
            return defaultValue;
        }

        public double? MaxValue { get; set; }

        public double? MinValue { get; set; }

        /// <summary>
        /// Out-of-range values are rejected by marking the key press handled.
        /// </summary>
        private void ValidateMaxMinValue(KeyPressEventArgs e, double v)
        {
            if (MaxValue.HasValue)
            {
                if (v > MaxValue.Value)
                {
                    e.Handled = true;
                    return;
                }
            }
            if (MinValue.HasValue)
            {
                if (v < MinValue.Value)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 检验输入数字
        /// </summary>
        /// <param name="e"></param>
        /// <param name="KeyAsc"></param>
        /// <param name="CurPos"></param>
        private void ValidNumeric(KeyPressEventArgs e, int KeyAsc, int CurPos)
        {
            WinForms.NumbericValidate.OnKeyPress(this, e, MinValue, MaxValue);
        }

        #endregion

        /// <summary>
        /// 界面初始化函数
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region 重写

        /// <summary>
        /// Key filtering is left to NumbericValidate; KeyAsc and CurPos are computed but the
        /// validator does not take them.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            int KeyAsc = Convert.ToInt32(e.KeyChar);
            int CurPos = this.SelectionStart;
            ValidNumeric(e, KeyAsc, CurPos);
        }

        /// <summary>
        /// 重写OnKeyDown方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter is turned into a Tab by SendKeys, so focus moves on. The base OnKeyDown is
            // never called, so KeyDown subscribers are not raised.
            if (_isreadonly == true)
            {
                if (e.KeyCode == Keys.Return)
                {
                    SendKeys.SendWait("{TAB}");
                }
            }
        }

        /// <summary>
        /// 重写获得焦点
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Focus always selects the whole text so that typing replaces it.
            this.Select();
            this.SelectAll();
        }
        public delegate void InputNumberTextBoxEvent();
        public event InputNumberTextBoxEvent PasteEvent;
        /// <summary>
        /// 重写WndProc捕捉键盘及鼠标右键委托
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // 0x302 is WM_PASTE. Returning before base.WndProc cancels the paste.
                case 0x302:
                    {
                        if (!_EnPaste)
                        {
                            return;
                        }
                        IDataObject iData = Clipboard.GetDataObject();
                        if (iData.GetDataPresent(DataFormats.Text))
                        {
                            // Text containing anything other than the digits 0-9 is refused, so
                            // pasting "-1" or "1.5" fails even when typing such values is allowed.
                            string cbstr = (string)iData.GetData(typeof(String));
                            if (IsNumeric(cbstr) == false)
                            {
                                return;
                            }
                        }
                        // PasteEvent is raised before the base handler, so the pasted text has not
                        // yet been inserted.
                        if (PasteEvent != null)
                        {
                            PasteEvent();
                        }
                        break;
                    }
                // 0x7b is WM_CONTEXTMENU; returning early stops the menu from showing.
                case 0x7b://右键消息       
                    {
                        if (!_EnContextMenu)
                        {
                            return;
                        }
                        break;
                    }
            }
            base.WndProc(ref m);
        }

        #endregion

        /// <summary>
        /// 检验用户输入为数字
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public bool IsNumeric(string str)
        {
            // An empty string returns true. A null string throws.
            char[] C = new char[str.Length];
            C = str.ToCharArray();
            for (int i = 0; i < C.Length; i++)
            {
                if (C[i] < '0' || C[i] > '9')
                {
                    return false;
                }
            }
            return true;
        }



    }
}
