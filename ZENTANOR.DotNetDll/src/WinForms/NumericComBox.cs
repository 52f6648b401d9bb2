/*
 * ComboBoxEx preset in its constructor with NumberOnly on and an editable DropDown style.
 */
namespace ZENTANOR.DotNetDll.WinForms
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class NumericComBox : ComboBoxEx
    {
        public NumericComBox()
        {
            base.NumberOnly = true;
            this.DropDownStyle = ComboBoxStyle.DropDown;
        }
    }
}
