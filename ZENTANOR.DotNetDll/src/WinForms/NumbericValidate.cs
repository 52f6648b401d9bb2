/*
 * KeyPress filter that keeps a TextBox or ComboBox to numeric input within optional bounds. The
 * public overloads bind a shared TextControl adapter to the control and hand it to the private
 * overload. That overload rebuilds the text the keystroke would produce, either inserted at the
 * caret or replacing the selection. It sets e.Handled to reject the key if that text would not
 * parse, has a bad leading character, or breaks the bound on its own sign. The adapter is a single
 * static instance that is rebound on every call.
 */
using System;
using System.Windows.Forms;

namespace ZENTANOR.DotNetDll.WinForms
{
    /// <summary>
    /// 合法性验证组件
    /// </summary>
    public class NumbericValidate
    {
        /// <summary>
        /// 输入框按键拦截方法，放到KeyPress事件中
        /// </summary>
        /// <param name="txtBox"></param>
        /// <param name="e"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public static void OnKeyPress(System.Windows.Forms.TextBox txtBox, System.Windows.Forms.KeyPressEventArgs e, double? minValue, double? maxValue)
        {
            // Bounds are passed as minValue then maxValue. Null disables a bound.
            OnKeyPress(TextControl.GetDefault(txtBox), e, minValue, maxValue);
        }

        public static void OnKeyPress(System.Windows.Forms.ComboBox comboBox, System.Windows.Forms.KeyPressEventArgs e, double? minValue, double? maxValue)
        {
            OnKeyPress(TextControl.GetDefault(comboBox), e, minValue, maxValue);
        }

        /// <summary>
        /// 输入框按键拦截方法，放到KeyPress事件中
        /// </summary>
        /// <param name="txtBox"></param>
        /// <param name="e"></param>
        private static void OnKeyPress(NumbericValidate.TextControl txtBox, System.Windows.Forms.KeyPressEventArgs e, double? minValue, double? maxValue)
        {
            //退格处理(8键退格)
            if (e.KeyChar == 8)
            {
                // Deletion is never range-checked, so removing characters can leave a value
                // outside the bounds.
                e.Handled = false;
                return;
            }
            //非数字
            if (!IsNumberChar(e.KeyChar))
            {
                // Only digits, '.' and '-' pass. Any other character, including control characters
                // such as Enter or Ctrl+V, is blocked.
                e.Handled = true;
                return;
            }
            //没有选择一段文字，只有光标
            if (txtBox.SelectionLength <= 0)
            {
                string text = txtBox.Text;
                // The candidate text is the key inserted at the caret.
                text = text.Insert(txtBox.SelectionStart, e.KeyChar.ToString());

                // Rejects a leading point, for example ".5".
                if (text.StartsWith("."))
                {
                    e.Handled = true;
                    return;
                }

                // Rejects a leading zero that is not followed by a point, so "05" and "00" are
                // blocked while "0.5" passes. "-05" is not covered here because it starts with
                // '-'.
                if (text.StartsWith("0") && text.Length > 1 && text[1] != '.')
                {
                    e.Handled = true;
                    return;
                }

                double v;
                // Parses with the current culture. A lone "-" is let through as the first step of
                // a negative number, while "--" or "1-" fail to parse.
                if (!(double.TryParse(text, out v) || text == "-"))
                {
                    e.Handled = true;
                    return;
                }
                if (text != "-")
                {
                    // Further digits only move the value away from zero, so only the bound on its
                    // side is checked: "3" on the way to "300" passes a minimum of 50.
                    ValidateMaxMinValue(v < 0 ? minValue : null, v > 0 ? maxValue : null, e, v);
                }
            }
            //有选择一段文字, 
            //只要换掉选择的文字就可以判断文本是否合法
            else
            {
                // A key typed over a selection replaces the selected text; the same parse and
                // range checks apply.
                string text = txtBox.Text;
                // The selected span is cut out and the key put in its place. Text "1234" with
                // selection start 1 and length 2 ("23"), typing '9', gives "1" + "9" + "4" =
                // "194".
                string textBefore = text.Substring(0, txtBox.SelectionStart);
                string sKeyChar = e.KeyChar.ToString(); ;
                string textAfter = String.Empty;
                // Index just past the selection. textAfter stays empty when the selection runs to the end
                // of the text.
                int selectionEnd = txtBox.SelectionStart + txtBox.SelectionLength;
                if (selectionEnd < text.Length)
                {
                    textAfter = text.Substring(selectionEnd);
                }

                text = textBefore + sKeyChar + textAfter;

                double d;
                if (!(double.TryParse(text, out d) || text == "-"))
                {
                    e.Handled = true;
                    return;
                }
                if (text != "-")
                {
                    // Same one-sided bound check as the caret branch. With a minimum of −50,
                    // replacing all of "-4" with a selection result of "-60" is blocked.
                    ValidateMaxMinValue(d < 0 ? minValue : null, d > 0 ? maxValue : null, e, d);
                }
            }
        }

        /// <summary>
        /// 是否允许键入的字符
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private static bool IsNumberChar(char ch)
        {
            // The allowed set: the ten digits, the point and the minus sign.
            switch (ch)
            {
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case '.':
                case '-':
                    return true;
                default:
                    return false;
            }
        }

        private static void ValidateMaxMinValue(double? minValue, double? maxValue, System.Windows.Forms.KeyPressEventArgs e, double v)
        {
            // The two checks are independent and only ever set Handled to true. With a maximum of
            // 100, a value of 150 is rejected.
            if (maxValue.HasValue && v > maxValue.Value)
            {
                e.Handled = true;
            }
            if (minValue.HasValue && v < minValue.Value)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Adapter that exposes Text, SelectionStart and SelectionLength from either a TextBox or a
        /// ComboBox, so one code path serves both.
        /// </summary>
        private class TextControl
        {
            private System.Windows.Forms.TextBox txtBox = null;
            private System.Windows.Forms.ComboBox comboBox = null;

            /// <summary>
            /// One instance shared by all calls, rebound to the current control by GetDefault.
            /// </summary>
            private static NumbericValidate.TextControl _Default;

            public static NumbericValidate.TextControl GetDefault(System.Windows.Forms.Control ctrl)
            {
                if (NumbericValidate.TextControl._Default == null)
                {
                    NumbericValidate.TextControl._Default = new TextControl();
                }

                if (ctrl is System.Windows.Forms.TextBox)
                {
                    NumbericValidate.TextControl._Default.txtBox = ctrl as System.Windows.Forms.TextBox;
                    // Clearing the other field stops the getters from reading the previously bound
                    // control.
                    NumbericValidate.TextControl._Default.comboBox = null;
                }
                else if (ctrl is System.Windows.Forms.ComboBox)
                {
                    NumbericValidate.TextControl._Default.comboBox = ctrl as System.Windows.Forms.ComboBox;
                    NumbericValidate.TextControl._Default.txtBox = null;
                }
                else
                {
                    // Reached only for a control that is neither a TextBox nor a ComboBox. The
                    // public overloads pass only those two.
                    throw new InvalidOperationException();
                }
                return _Default;
            }

            public string Text
            {
                get
                {
                    if (txtBox != null)
                    {
                        return txtBox.Text;
                    }
                    else if (comboBox != null)
                    {
                        return comboBox.Text;
                    }
                    else
                    {
                        // Thrown only when the adapter has never been bound to a control.
                        throw new InvalidOperationException();
                    }
                }
                // Unlike the getters, an unbound adapter silently ignores the assignment.
                set
                {
                    if (txtBox != null)
                    {
                        txtBox.Text = value;
                    }
                    else if (comboBox != null)
                    {
                        comboBox.Text = value;
                    }
                }
            }

            public int SelectionStart
            {
                get
                {
                    if (txtBox != null)
                    {
                        return txtBox.SelectionStart;
                    }
                    else if (comboBox != null)
                    {
                        return comboBox.SelectionStart;
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }

            public int SelectionLength
            {
                get
                {
                    if (txtBox != null)
                    {
                        return txtBox.SelectionLength;
                    }
                    else if (comboBox != null)
                    {
                        return comboBox.SelectionLength;
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }
        }
    }
}
