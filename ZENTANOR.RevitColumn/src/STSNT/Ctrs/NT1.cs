/*
 * User control whose grouped numeric fields and level drop-down are built by InitializeComponent.
 */
using System.Windows.Forms;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.RevitColumn.STSNT.Ctrs
{
    public partial class NT1 : UserControl
    {


        public NT1()
        {
            InitializeComponent();
        }
    }
}
