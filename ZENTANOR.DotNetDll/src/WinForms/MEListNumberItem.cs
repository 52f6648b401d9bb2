using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// Number entry with a drop-down of suggested values; any number may be typed. Value is the
    /// double shown, or null while the text is not a number.
    /// </summary>
    public class MEListNumberItem : MultiEditorItem
    {
        private NumericComBox ctrl;

        public MEListNumberItem(string strLable, double[] values)
            : this(strLable, values, 0)
        {
        }

        /// <summary>
        /// Starts with the value at intSelectedIndex in values.
        /// </summary>
        public MEListNumberItem(string strLable, double[] values, int intSelectedIndex)
            : base(strLable, MEItemDataTypes.Number, 60)
        {
            CreateControl(values);
            if (intSelectedIndex >= 0 && intSelectedIndex < ctrl.Items.Count)
            {
                ctrl.SelectedIndex = intSelectedIndex;
            }
        }

        /// <summary>
        /// Starts with value; typed numbers are kept within minValue and maxValue when given.
        /// </summary>
        public MEListNumberItem(string strLable, double[] values, double value, double? minValue = null, double? maxValue = null)
            : base(strLable, MEItemDataTypes.Number, 60)
        {
            CreateControl(values);
            ctrl.MinValue = minValue;
            ctrl.MaxValue = maxValue;
            ctrl.Value = value;
        }

        private void CreateControl(double[] values)
        {
            ctrl = new NumericComBox();
            ctrl.TextChanged += new EventHandler(Editor_ValueChanged);
            foreach (double v in values)
            {
                ctrl.Items.Add(v);
            }
        }

        public override Control Control
        {
            get { return ctrl; }
        }

        public override MEDataTypes MEDataType
        {
            get { return MEDataTypes.Double; }
        }

        public override object Value
        {
            get { return ctrl.Value; }
            set { ctrl.Value = value == null ? (double?)null : Convert.ToDouble(value); }
        }
    }
}
