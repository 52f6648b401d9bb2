using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 外部尺寸
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorOutDimension : DimensionTransactionCommand
    {
        protected override void Dimension()
        {
            new OutDimension(wrapper).CreateOutDWDimension();
        }
    }
}
