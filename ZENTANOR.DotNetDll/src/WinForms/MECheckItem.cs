/*
 * A check-box editor item for MultiEditorItem that exposes its state as a Boolean value. Every
 * constructor chains to the three-argument one, which creates the CheckBox and hooks its
 * CheckedChanged event to Editor_ValueChanged. Because the hook is attached before the initial
 * state is set, passing isChecked true raises the handler once during construction.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class MECheckItem : MultiEditorItem
    {
        private CheckBox ctrl = null;

        public MECheckItem(string strLable)
            : this(strLable, string.Empty)
        {
        }
        public MECheckItem(string strLable, string strText)
            : this(strLable, strText, false)
        {
        }
        public MECheckItem(string strLable, bool isChecked)
            : this(strLable, string.Empty, isChecked)
        {
        }

        public MECheckItem(string strLable, string strText, bool isChecked)
            : base(strLable, MEItemDataTypes.Text, 60)
        {
            ctrl = new CheckBox();
            ctrl.CheckedChanged += new EventHandler(Editor_ValueChanged);
            ctrl.Checked = isChecked;
            this.Text = strText;
        }

        public override Control Control { get { return this.ctrl; } }
        public override MEDataTypes MEDataType { get { return MEDataTypes.Boolean; } }
        public override object Value
        {
            get
            {
                return ctrl.Checked;
            }
            set
            {
                if (value == null)
                {
                    ctrl.Checked = false;
                    return;
                }
                bool b;
                // Parsing goes through the value's string form and ignores case. For example,
                // "TRUE" checks the box, while "yes" or 1 leaves it unchecked.
                if (bool.TryParse(value.ToString(), out b))
                {
                    ctrl.Checked = b;
                }
                else
                {
                    ctrl.Checked = false;
                }
            }
        }
    }
}
