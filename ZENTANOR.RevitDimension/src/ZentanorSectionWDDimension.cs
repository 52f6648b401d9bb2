using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZENTANOR.RevitDimension.Dimensions;

namespace ZENTANOR.RevitDimension
{
    /// <summary>
    /// 立面门窗标注
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class ZentanorSectionWDDimension : DimensionTransactionCommand
    {
        protected override void Dimension()
        {
            new SectionDimension(wrapper).WDDimension();
        }
    }
}
