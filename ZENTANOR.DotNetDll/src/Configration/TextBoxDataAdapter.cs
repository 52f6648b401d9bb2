/*
 * Converts a ColorTextBoxControl's Text and BackColor to and from a one-entry Dictionary<string,
 * Color>, with the text as key and the color as value. Both methods first reject a null control or
 * a control of another type, then read the control's fields or write them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic ;
using System.Drawing;

namespace ZENTANOR.DotNetDll.Configration
{
    /// <summary>
    /// TextBox
    /// </summary>
    public class TextBoxDataAdapter : IControlDataAdapter
    {
        #region IControlDataAdapter Members

        private static readonly Type __ControlType = typeof(ColorTextBoxControl );

        /// <summary>
        /// 控件的Type类型
        /// </summary>
        public virtual Type ControlType
        {
            get { return __ControlType; }
        }

        public virtual object GetCtrlData(Control control)
        {
            if (control == null)
            {
                throw new ArgumentNullException();
            }
            // The is check also accepts controls derived from ColorTextBoxControl.
            if (!(control is ColorTextBoxControl))
            {
                throw new InvalidOperationException();
            }

            ColorTextBoxControl  txtBox = control as ColorTextBoxControl ;
            // A new dictionary is built on every call; for example, Text "abc" with a red
            // background gives {"abc": Red}.
            return new Dictionary<string, Color>() { { txtBox.Text, txtBox.BackColor } };
        }

        public virtual bool SetCtrlData(Control control, object value)
        {
            if (control == null)
            {
                throw new ArgumentNullException();
            }
            if (!(control is ColorTextBoxControl))
            {
                throw new InvalidOperationException();
            }

            ColorTextBoxControl  txtBox = control as ColorTextBoxControl ;
            Dictionary<string, Color> dic = value as Dictionary<string, Color>;
            if (dic.Count > 0)
            {
                // Each entry overwrites the previous one, so with several entries the last one
                // enumerated wins. An empty dictionary leaves the control unchanged.
                foreach (KeyValuePair<string, Color> pair in dic)
                {
                    txtBox.Text = pair.Key .ToString();
                    txtBox.BackColor = pair.Value;
                }
            }
           
            // This returns true whenever no exception was thrown, including when nothing was
            // applied.
            return true;
        }

        #endregion
    }

}
