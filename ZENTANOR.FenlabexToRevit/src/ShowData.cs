/*
 * WPF user control base whose subclasses display a DataTable through Show; a helper passes a
 * string to CommonBusData at 200 by 20.
 */
using System.Data;
using System.Windows.Controls;
using ZENTANOR.PribeVo;

namespace ZENTANOR.FenlabexToRevit
{
    public abstract class ShowData : UserControl
    {
        public abstract void Show(DataTable dtTable);

        public void ConvertStringToBitmap(string s)
        {
            var g =
                CommonBusData.ConvertStringToBitmap(
                    new System.Drawing.Size(200, 20), s);
        }
    }
}
