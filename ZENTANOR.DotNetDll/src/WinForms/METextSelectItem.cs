/*
 * Provides a multi-editor item around a TextSelect control, which pairs a text box with a button.
 * Text edits feed Editor_ValueChanged, and button clicks are raised again as ButtonClick with this
 * item as the sender. Value is simply the text box contents.
 */
using System;

namespace ZENTANOR.DotNetDll.WinForms
{
    public class METextSelectItem : MultiEditorItem
    {
        TextSelect ctrl;
        public METextSelectItem(string strLable) : this(strLable, string.Empty) { }
        public METextSelectItem(string strLable, string strText)
            : base(strLable, MEItemDataTypes.TextSelect, 60)
        {
            ctrl = new TextSelect();
            ctrl.TextBoxCtrl.TextChanged += new EventHandler(Editor_ValueChanged);
            ctrl.ButtonCtrl.Click += new EventHandler(ButtonCtrl_Click);
            Text = strText;
        }

        public override System.Windows.Forms.Control Control
        {
            get { return ctrl; }
        }

        public override MEDataTypes MEDataType
        {
            get { return MEDataTypes.String; }
        }

        public override string Text
        {
            get { return ctrl.TextBoxCtrl.Text; }
            set { ctrl.TextBoxCtrl.Text = value; }
        }

        public override object Value
        {
            get { return Text; }
            set
            {
                // Null becomes an empty string and any other object is stored through ToString, so
                // setting Value to 42 reads back as the string "42".
                if (value == null)
                {
                    Text = string.Empty;
                }
                else
                {
                    Text = value.ToString();
                }
            }
        }

        public event EventHandler ButtonClick;
        protected virtual void OnButtonClick(EventArgs e)
        {
            if (ButtonClick != null)
                ButtonClick(this, e);
        }

        /// <summary>
        /// Forwarding the click means ButtonClick handlers receive the editor item as the sender,
        /// not the inner button.
        /// </summary>
        void ButtonCtrl_Click(object sender, EventArgs e)
        {
            this.OnButtonClick(e);
        }
    }
}
