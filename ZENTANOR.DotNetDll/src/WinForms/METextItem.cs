/*
 * A text-box editor item for MultiEditorItem whose Value is a string. Both constructors set up the
 * TextBox, hook TextChanged to Editor_ValueChanged, and assign the initial text through the Text
 * property.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class METextItem : MultiEditorItem
    {
        private System.Windows.Forms.TextBox ctrl = null;

        public METextItem(string strLable)
            : this(strLable, string.Empty)
        {
        }

        public METextItem(string strLable, string strText)
            : base(strLable, MEItemDataTypes.Text, 60)
        {
            ctrl = new System.Windows.Forms.TextBox();
            ctrl.TextChanged += new EventHandler(Editor_ValueChanged);
            this.Text = strText;
        }

        public override Control Control { get { return this.ctrl; } }

        public override MEDataTypes MEDataType { get { return MEDataTypes.String; } }

        public override object Value
        {
            get
            {
                // Value reads and writes through the Text property and not the TextBox directly.
                return this.Text;
            }
            set
            {
                if (value == null)
                {
                    this.Text = string.Empty;
                    return;
                }
                // Non-string values are stored in their ToString form. For example, 42 becomes
                // "42".
                this.Text = value.ToString();
            }
        }
    }
}
