/*
 * Applies the ComboBoxDataAdapter read and write rules to ComboBoxEx controls, overriding each
 * member so that the type check and cast target ComboBoxEx. Reading returns the trimmed Text.
 * Writing selects the item whose KeyValueEntity Value matches when the first item is a
 * KeyValueEntity, then tries any item whose ToString matches, and otherwise writes the text unless
 * the style is DropDownList.
 */
using System;
using System.Windows.Forms;
using ZENTANOR.DotNetDll.WinForms;

namespace ZENTANOR.DotNetDll.Configration
{
    public class ComboBoxExDataAdapter : ComboBoxDataAdapter
    {
        private static readonly Type __ControlType = typeof(ComboBoxEx);
        public override Type ControlType
        {
            get { return __ControlType; }
        }

        public override object GetCtrlData(Control control)
        {
            if (control == null) { throw new ArgumentNullException(); }
            // A plain ComboBox is rejected here, even though the base adapter accepts it.
            if (!(control is ComboBoxEx)) { throw new InvalidOperationException(); }
            ComboBoxEx self = control as ComboBoxEx;

            return self.Text.Trim();
        }

        public override bool SetCtrlData(Control control, object value)
        {
            if (control == null) { throw new ArgumentNullException(); }
            if (!(control is ComboBoxEx)) { throw new InvalidOperationException(); }
            ComboBoxEx self = control as ComboBoxEx;
            // KeyValueEntity Value is tried first when the first item is one, then the ToString of
            // any item.
            if (self.Items.Count > 0)
            {
                if (self.Items[0].GetType() == typeof(KeyValueEntity))
                {
                    foreach (object entry in self.Items)
                    {
                        KeyValueEntity item = entry as KeyValueEntity;
                        if (value != null && item.Value == value.ToString())
                        {
                            self.SelectedItem = item;
                            return true;
                        }
                    }
                }
                foreach (var item in self.Items)
                {
                    if (item != null && value != null && item.ToString() == value.ToString())
                    {
                        self.SelectedItem = item;
                        return true;
                    }
                }
            }
            // With an unmatched value, a DropDownList returns false without change; other styles
            // take the text, with null written as an empty string.
            if (self.DropDownStyle == ComboBoxStyle.DropDownList) { return false; }

            self.Text = value == null ? string.Empty : value.ToString(); return true;
        }
    }
}
