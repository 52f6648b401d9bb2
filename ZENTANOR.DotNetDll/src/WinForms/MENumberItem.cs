/*
 * Wraps a NumericTextBox as a multi-editor item for a number that may have lower and upper bounds.
 * The bounds are stored on the item and passed to the control, and every text change in the box is
 * reported through Editor_ValueChanged. Reading Value when the box holds no number falls back to a
 * bound or to zero and writes that fallback into the box. Writing Value stores the number's text,
 * or "0" when the input is null or not numeric.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 多编辑器数值类型ITEM
    /// </summary>
    public class MENumberItem : MultiEditorItem
    {
        private NumericTextBox ctrl;

        /// <summary>
        /// 多编辑器数值类型ITEM
        /// </summary>
        public MENumberItem(string strLable, double value)
            : this(strLable, value, double.MinValue, double.MaxValue)
        {
        }

        /// <summary>
        /// 多编辑器数值类型ITEM
        /// </summary>
        /// <param name="strLable"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public MENumberItem(string strLable, double value, double? minValue, double? maxValue)
            : base(strLable, MEItemDataTypes.Number, 60)
        {
            ctrl = new NumericTextBox();
            // The bounds are kept on the item as well as on the control because the Value getter
            // reads them to choose a fallback.
            this.MinValue = minValue;
            this.MaxValue = maxValue;
            ctrl.MinValue = this.MinValue;
            ctrl.MaxValue = maxValue;
            // Hooked to TextChanged, so each edit of the text, including the Value assignment
            // below, reports a change.
            ctrl.TextChanged += new System.EventHandler(Editor_ValueChanged);
            this.Value = value;
        }

        public double? MinValue { get; private set; }
        public double? MaxValue { get; private set; }

        protected override void Editor_ValueChanged(object sender, EventArgs e)
        {
            base.Editor_ValueChanged(sender, e);
        }

        /// <summary>
        /// 获取控件
        /// </summary>
        public override Control Control
        {
            get { return this.ctrl; }
        }

        public override MEDataTypes MEDataType
        {
            get { return MEDataTypes.Double; }
        }

        public override object Value
        {
            get
            {
                // When the box is empty the fallback order is MinValue, then MaxValue, then 0, and
                // it is written back into the box; with the short constructor MinValue is
                // double.MinValue, so an empty box reads as double.MinValue.
                if (ctrl.Value != null)
                    return (double)ctrl.Value;
                if (this.MinValue != null)
                {
                    this.Value = this.MinValue.Value;
                    return this.MinValue.Value;
                }
                if (this.MaxValue != null)
                {
                    this.Value = this.MaxValue.Value;
                    return this.MaxValue.Value;
                }
                this.Value = 0;
                return 0;
            }
            set
            {
                double tempValue;
                // The value is round-tripped through its string form; null, or text such as "abc",
                // stores "0", while 12.5 stores "12.5".
                if (value != null && double.TryParse(value.ToString(), out tempValue))
                {
                    Text = tempValue.ToString();
                }
                else
                {
                    this.Text = 0.ToString();
                }
            }
        }
    }
}
