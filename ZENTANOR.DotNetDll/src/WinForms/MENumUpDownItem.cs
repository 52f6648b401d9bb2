/*
 * A MultiEditorItem that edits a number with a NumericUpDown. Text reads and writes the control's
 * decimal value as a string. Value exposes it as a double and accepts anything whose string form
 * parses. Edits reach Editor_ValueChanged through the control's ValueChanged event.
 */
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class MENumUpDownItem : MultiEditorItem
    {
        private NumericUpDown ctrl = null;
        public MENumUpDownItem(string strLable)
            : this(strLable, string.Empty)
        { }
        public MENumUpDownItem(string strLable, string strText)
            : base(strLable, MEItemDataTypes.NumUpDown, 60)
        {
            ctrl = new NumericUpDown();
            // Subscribed before the initial text is applied, so that change also reaches
            // Editor_ValueChanged when it alters the value.
            ctrl.ValueChanged += Editor_ValueChanged;
            this.Text = strText;
        }
        public MENumUpDownItem(string strLable, decimal minValue, decimal maxValue, string strText)
            : base(strLable, MEItemDataTypes.NumUpDown, 60)
        {
            ctrl = new NumericUpDown();
            ctrl.ValueChanged += Editor_ValueChanged;
            // Minimum is set before Maximum. If minValue exceeds the control's current Maximum,
            // NumericUpDown raises Maximum to match, and the next line then sets the intended one.
            ctrl.Minimum = minValue;
            ctrl.Maximum = maxValue;
            this.Text = strText;
        }
        public override string Text
        {
            get
            {
                return ctrl.Value.ToString();
            }
            set
            {
                decimal x;
                // Empty or unparsable text leaves the value unchanged, for example "" from the
                // two-argument constructor keeps 0. A parsed value outside Minimum..Maximum makes
                // the NumericUpDown setter throw.
                if (decimal.TryParse(value, out x))
                {
                    ctrl.Value = x;
                }
            }
        }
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
                // The decimal value is converted to a double to match the Double data type
                // reported above.
                return (double)ctrl.Value;
            }
            set
            {
                if (value!=null)
                {
                    // Goes through the string form, so a double that formats in exponent notation,
                    // such as 1E-05, fails decimal parsing and is ignored. Null is ignored too.
                    Text = value.ToString();
                }
            }
        }
    }
}
