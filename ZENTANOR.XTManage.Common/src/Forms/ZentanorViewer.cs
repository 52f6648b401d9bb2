/*
 * Wraps one ActiveX viewer docked to fill the control, with no added behavior.
 */
using System.Windows.Forms;


using AxBRAVADTXLib;

namespace ZENTANOR.XTManage.Common.Forms
{
    public partial class ZentanorViewer : UserControl
    {
        public ZentanorViewer()
        {
            InitializeComponent();
        }
    }
}
