/*
 * Offers the grade strings C15 through C80 in a combo box that only allows picking from the list,
 * starting at C30. Selection changes are raised again as SelectChanged with this control as
 * sender. ConcreteText reads the selected text and sets the selection by exact text match, and the
 * IControlDataAdapter methods store and restore the value as that string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll.Configration;

namespace ZENTANOR.RevitBaseDll.UserControls
{
    public partial class ConcreteGrade : UserControl, IAllowSendCmd, IControlDataAdapter
    {
        public ConcreteGrade()
        {
            InitializeComponent();
            // DropDownList blocks typing, so the selection is always one of the listed strings or
            // none.
            this.cboCg.DropDownStyle = ComboBoxStyle.DropDownList;
            var sds = new Object[] { "C15", "C20", "C25", "C30", "C35", "C40", "C45", "C50", "C55", "C60", "C65", "C70", "C75", "C80" };
            this.cboCg.Items.AddRange(sds);
            // Index 3 is "C30", so every new control starts on C30.
            this.cboCg.SelectedIndex = 3;
            // Subscribers to SelectChanged see this control as the sender, not the inner combo
            // box.
            cboCg.SelectedIndexChanged += (s, e) =>
            {
                this.OnSelectChanged(e);

            };
        }

        public string ConcreteText
        {
            get
            {
                if (cboCg.SelectedItem != null)
                {

                    return cboCg.SelectedItem.ToString();
                }
                // With no selection the getter returns an empty string, never null.
                return "";
            }
            set
            {
                // Text not in the list, such as "C12" or "", gives -1, and the current selection
                // stays as it was.
                var sd = cboCg.FindStringExact(value);
                if (sd > -1)
                {
                    cboCg.SelectedIndex = sd;

                }
            }
        }
        #region IControlDataAdapter 成员

        public Type ControlType
        {
            get { return typeof(ConcreteGrade); }
        }

        public object GetCtrlData(System.Windows.Forms.Control control)
        {
            return this.ConcreteText;
        }

        public bool SetCtrlData(System.Windows.Forms.Control control, object value)
        {
            try
            {
                // A null value throws on ToString and is reported as false. Text that matches no
                // item still returns true, because the setter ignores it.
                this.ConcreteText = value.ToString();
            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        public event EventHandler SelectChanged;
        protected virtual void OnSelectChanged(EventArgs e)
        {
            // Copying to a local first means a handler removed between the check and the call
            // cannot cause a null invocation.
            EventHandler handler = SelectChanged;
            if (handler != null)
            {
                handler(this, e);

            }
        }
    }
}
