using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 内墙标注
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorInDimension : DimensionTransactionCommand
    {
        protected override void Dimension()
        {
            new InDimension(wrapper).CreateDimension();
        }
    }
}
