using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 外包尺寸(墙外边标注)
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorEpibolyDimension : DimensionTransactionCommand
    {
        protected override void Dimension()
        {
            new EpibolyDimension(wrapper).CreateEpibolyDimension();
        }
    }
}
